/*
 * Records packing-list changes that arrive as pipe-delimited lists of gen_id/value pairs. Each
 * pair updates one StkInvoiceD line, adds a SyPackingHistory row and recomputes the packing-done
 * fields of the matching StkInvoiceH order. After both pair lists, it looks up the customer code
 * from the customer name. When a packing lock row matches, it inserts or updates that day's
 * total-pieces row and deletes the lock. Every statement runs on the application's shared sqlca
 * transaction, opened by newconnectdb, and the reply is a one-row confirmation rendered through a
 * datastore as XML or JSON, or an error text.
 */
#pragma warning disable 108,1591
[assembly: System.Reflection.AssemblyVersion("1.0.0.1")]

public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Reply outcomes: the customer-not-found message, "db connect error: " or "nodata: " followed
	/// by the connect result, or the confirmation row as XML or JSON. colvalue and colvalue2 are
	/// read as alternating gen_id and value pieces. colname chooses which StkInvoiceD column the
	/// first list sets, and colname2 does the same for the second list.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("json_update_packinglist",new string[]{"string","string","string","string","string","string","string","string","string","string","string","string","string","string"},Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBString json_update_packinglist(Sybase.PowerBuilder.PBString d , Sybase.PowerBuilder.PBString comp , Sybase.PowerBuilder.PBString u , Sybase.PowerBuilder.PBString df , Sybase.PowerBuilder.PBString dt , Sybase.PowerBuilder.PBString cus , Sybase.PowerBuilder.PBString dept , Sybase.PowerBuilder.PBString totalpcs , Sybase.PowerBuilder.PBString genid , Sybase.PowerBuilder.PBString colname , Sybase.PowerBuilder.PBString colvalue , Sybase.PowerBuilder.PBString colname2 , Sybase.PowerBuilder.PBString colvalue2 , Sybase.PowerBuilder.PBString dtype)
	{
		Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString errfilename = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_ret = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString syntax = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong result = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong i = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong cntbase = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ds_save = null;
		Sybase.PowerBuilder.PBString addrowno = Sybase.PowerBuilder.PBString.DefaultValue;
		// arr_item_blank is never filled; it serves only as an empty source that clears the two
		// working arrays before parsing.
		Sybase.PowerBuilder.PBArray arr_item = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBArray arr_item_blank = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBArray arr_item2 = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBLong i_int = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong num_rec = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong cnt_split = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong cnt_split2 = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString item_datachanged = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString item_orderno = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString item_productcode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString item_Type02 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString item_type03 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString tmp = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.IPBValue[] outputs = null;
		// A null or blank dtype defaults to XML. The value is upper-cased before it is compared,
		// so "json" and "JSON" both select JSON output.
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(dtype)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(dtype)==new Sybase.PowerBuilder.PBString("")))
		{
			dtype = new Sybase.PowerBuilder.PBString("XML");
		}
		// The pair width: each logical item takes two consecutive array slots. The loop bounds and
		// the index arithmetic below both divide or multiply by this value.
		i_int = new Sybase.PowerBuilder.PBInt(2);
		// The arrays are cleared before f_parse fills them, so they start empty when parsing
		// begins.
		arr_item.AssignFrom(arr_item_blank);
		arr_item2.AssignFrom(arr_item_blank);
		// The loops treat the return value as the number of pieces parsed into each array. For
		// example, "101|Y|102|N" is read as four pieces, which makes two pairs.
		cnt_split = f_parse(colvalue,new Sybase.PowerBuilder.PBString("|"),ref arr_item);
		cnt_split2 = f_parse(colvalue2,new Sybase.PowerBuilder.PBString("|"),ref arr_item2);
		// The datastore is created before any work, so the early customer-not-found return and the
		// final return both destroy it.
		ds_save = ((Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)base.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)));
		// Connects the shared application transaction using d. The returned string is kept in
		// ls_ret and checked only at the end: a value of exactly "1" lets the reply be built, and
		// any other value is returned behind an error prefix. The statements in between run
		// whatever it held.
		ls_ret = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca,d);
		// The first pair list is handled only when colvalue has non-blank text.
		if(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(colvalue)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(colvalue)==new Sybase.PowerBuilder.PBString(""))))
		{
			i = new Sybase.PowerBuilder.PBInt(1);
			// Runs once per pair: cnt_split is divided by 2 and converted back to a long. With
			// four pieces this gives i = 1 and i = 2.
			while(i<=(Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBDouble)cnt_split/(Sybase.PowerBuilder.PBDouble)i_int))
			{
				// The index i*2-2+1 equals 2i-1, which is the odd slot holding the gen_id. For i =
				// 2 this reads slot 3, so "102" from the example becomes 102 through Long after
				// trimming.
				cnt = Sybase.PowerBuilder.PBSystemFunctions.Long(Sybase.PowerBuilder.PBSystemFunctions.Trim((Sybase.PowerBuilder.PBString)arr_item[i*i_int-i_int+new Sybase.PowerBuilder.PBInt(1)]));
				// The even slot 2i holds the new column value. For i = 2 this is slot 4 ("N"). It
				// is trimmed and then written as-is into the chosen column.
				item_datachanged = Sybase.PowerBuilder.PBSystemFunctions.Trim((Sybase.PowerBuilder.PBString)arr_item[i*i_int-i_int+new Sybase.PowerBuilder.PBInt(2)]);
				// colname is trimmed and lower-cased before it is compared, so any casing or
				// padding of packitemdonestatus matches.
				if(Sybase.PowerBuilder.PBSystemFunctions.Lower(Sybase.PowerBuilder.PBSystemFunctions.Trim(colname))==new Sybase.PowerBuilder.PBString("packitemdonestatus"))
				{
					// Sets the done flag on the single detail line identified by gen_id and
					// company, and stamps the packing user and the server time. These stamps feed
					// the header recomputation further down.
					Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[]{"update StkInvoiceD SET PackItemDoneStatus = ",",lastpackuser = ",",lastpackdatetime = getdate ()   WHERE gen_id = ", " AND comp_code = ", " "},new Sybase.PowerBuilder.IPBValue[]{item_datachanged,u,cnt,comp}),new Sybase.PowerBuilder.IPBValue[]{item_datachanged,u,cnt,comp},c__webservice.GetCurrentApplication().sqlca);
				}
				else if(Sybase.PowerBuilder.PBSystemFunctions.Lower(colname)==new Sybase.PowerBuilder.PBString("isnoproduct"))
				{
					// This branch compares the lower-cased colname without trimming it, so padded
					// text does not match here. When neither name matches, no detail line changes,
					// but the history row and the header update still run.
					Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[]{"update StkInvoiceD SET PackItemOnProcess = ",",lastpackuser = ",",lastpackdatetime = getdate ()   WHERE gen_id = ", " AND comp_code = ", " "},new Sybase.PowerBuilder.IPBValue[]{item_datachanged,u,cnt,comp}),new Sybase.PowerBuilder.IPBValue[]{item_datachanged,u,cnt,comp},c__webservice.GetCurrentApplication().sqlca);
				}
				// Finds the order and product of the detail line just touched. The history row and
				// the header recomputation both need the order number.
				outputs = new Sybase.PowerBuilder.IPBValue[]{item_orderno,item_productcode};
				Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select top (1)order_no,productcode  from stkinvoiced with (nolock)where comp_code = "," and gen_id = "," "},new Sybase.PowerBuilder.IPBValue[]{comp,cnt}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{comp,cnt},outputs,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.STRING,Sybase.PowerBuilder.PBDataType.STRING},c__webservice.GetCurrentApplication().sqlca);
				item_orderno = (Sybase.PowerBuilder.PBString)outputs[0];
				item_productcode = (Sybase.PowerBuilder.PBString)outputs[1];
				// Null or blank lookup results are replaced with empty strings, so the insert and
				// the spliced SQL below always receive text rather than null.
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(item_orderno)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(item_orderno)==new Sybase.PowerBuilder.PBString("")))
				{
					item_orderno = new Sybase.PowerBuilder.PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(item_productcode)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(item_productcode)==new Sybase.PowerBuilder.PBString("")))
				{
					item_productcode = new Sybase.PowerBuilder.PBString("");
				}
				// The product's type03 and type02 are looked up so they can be copied into the
				// history row. A blank product code yields empty strings through the checks that
				// follow.
				outputs = new Sybase.PowerBuilder.IPBValue[]{item_type03,item_Type02};
				Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select top (1)type03,type02  from stkpinf with (nolock)where comp_code = "," and productcode = "," "},new Sybase.PowerBuilder.IPBValue[]{comp,item_productcode}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{comp,item_productcode},outputs,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.STRING,Sybase.PowerBuilder.PBDataType.STRING},c__webservice.GetCurrentApplication().sqlca);
				item_type03 = (Sybase.PowerBuilder.PBString)outputs[0];
				item_Type02 = (Sybase.PowerBuilder.PBString)outputs[1];
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(item_type03)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(item_type03)==new Sybase.PowerBuilder.PBString("")))
				{
					item_type03 = new Sybase.PowerBuilder.PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(item_Type02)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(item_Type02)==new Sybase.PowerBuilder.PBString("")))
				{
					item_Type02 = new Sybase.PowerBuilder.PBString("");
				}
				// Builds the free-text remark stored with the history row. It names the column,
				// the new value, the gen_id, the whole raw colvalue and the piece count, so one
				// request's remarks repeat the same list once per pair.
				tmp = colname+new Sybase.PowerBuilder.PBString(" data changed to ")+item_datachanged+new Sybase.PowerBuilder.PBString(" and the data gen_id is ")+Sybase.PowerBuilder.PBSystemFunctions.String(cnt)+new Sybase.PowerBuilder.PBString(" colvalue: ")+colvalue+new Sybase.PowerBuilder.PBString(" lenght: ")+Sybase.PowerBuilder.PBSystemFunctions.String(cnt_split);
				// One history row is written per pair, with type01 fixed to 'SINV' and the server
				// time as modifydatetime. Note that type02 takes item_Type02 and type03 takes
				// item_type03, matching the column order.
				Sybase.PowerBuilder.DB.PBSQL.Insert(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[]{"insert into SyPackingHistory (comp_code,order_no,productcode,modifyuser,modifydatetime,type01,type02,type03,remark)   values (",",",",",",",",getdate (),'SINV',",",",",",")"},new Sybase.PowerBuilder.IPBValue[]{comp,item_orderno,item_productcode,u,item_Type02,item_type03,tmp}),new Sybase.PowerBuilder.IPBValue[]{comp,item_orderno,item_productcode,u,item_Type02,item_type03,tmp},c__webservice.GetCurrentApplication().sqlca);
				// update order lastdonedatetime 
				ls_sql = new Sybase.PowerBuilder.PBString(" select 'update item ok' as returnval ");
				// syntax is first reset and then assigned the full statement. Later it is also
				// reused as the error-output argument of SyntaxFromSQL.
				syntax = new Sybase.PowerBuilder.PBString("");
				// Recomputes the order header from its 'SINV' detail lines that have a non-blank
				// product. cc counts those lines, donecount counts the ones whose done flag is
				// neither null nor 'N', and the header gets the latest packing user, the date part
				// of the latest packing time, and 'Y' only when donecount >= cc. For example,
				// three lines with two done give 'N', while three done give 'Y'. Company and order
				// number are passed through of_sqlliteral because they are spliced inside quoted
				// literals.
				syntax = new Sybase.PowerBuilder.PBString(" UPDATE a ")+
					new Sybase.PowerBuilder.PBString("	SET a.LastDoneDateTime=b.LastPackDateTime,a.LastDoneUser=b.LastPackUser,a.PackingDoneStatus=b.LastPackDoneStatus ")+
					new Sybase.PowerBuilder.PBString("	FROM StkInvoiceH a with (nolock)  ")+
					new Sybase.PowerBuilder.PBString("	INNER JOIN ")+
					new Sybase.PowerBuilder.PBString("	( ")+
					new Sybase.PowerBuilder.PBString("	select top (1)  z.comp_code,order_no,type01,cc,donecount,z.LastPackUser,z.LastPackDateTime,case when donecount>=cc then 'Y' else 'N' end as LastPackDoneStatus ")+
					new Sybase.PowerBuilder.PBString("	from( ")+
					new Sybase.PowerBuilder.PBString("	select distinct comp_code,Order_NO,type01,max(LastPackUser) as LastPackUser,COUNT(productcode) as cc,sum(case when ISNULL(packitemdonestatus,'N')='N' then 0 else 1 end) as donecount,convert(date,MAX(LastPackDateTime)) as LastPackDateTime ")+
					new Sybase.PowerBuilder.PBString("	from StkInvoiceD with (nolock) ")+
					new Sybase.PowerBuilder.PBString("	where Comp_Code='")+of_sqlliteral(comp)+new Sybase.PowerBuilder.PBString("'  ")+
					new Sybase.PowerBuilder.PBString("	and Order_NO='")+of_sqlliteral(item_orderno)+new Sybase.PowerBuilder.PBString("' ")+
					new Sybase.PowerBuilder.PBString("	and Type01='SINV' ")+
					new Sybase.PowerBuilder.PBString("	and LEN(ltrim(rtrim(isnull(productcode,''))))>0 ")+
					new Sybase.PowerBuilder.PBString("	group by comp_code,Order_NO,type01 ")+
					new Sybase.PowerBuilder.PBString("	) z ")+
					new Sybase.PowerBuilder.PBString("	) b on a.Comp_Code=b.Comp_Code and a.Order_NO=b.Order_NO and a.Type01=b.Type01 ");
				// The statement is executed as dynamic SQL, once per pair, so the header reflects
				// each line as soon as it changes.
				Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,syntax.Value,c__webservice.GetCurrentApplication().sqlca);
				i = i+new Sybase.PowerBuilder.PBInt(1);
			}
		}
		// Counters and lookup results are cleared so that nothing from the first list carries into
		// the second.
		i = new Sybase.PowerBuilder.PBInt(0);
		cnt = new Sybase.PowerBuilder.PBInt(0);
		item_datachanged = new Sybase.PowerBuilder.PBString("");
		item_orderno = new Sybase.PowerBuilder.PBString("");
		item_productcode = new Sybase.PowerBuilder.PBString("");
		item_type03 = new Sybase.PowerBuilder.PBString("");
		item_Type02 = new Sybase.PowerBuilder.PBString("");
		tmp = new Sybase.PowerBuilder.PBString("");
		// The second list runs on the same steps as the first, but the only column it can set is
		// PackItemOnProcess.
		if(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(colvalue2)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(colvalue2)==new Sybase.PowerBuilder.PBString(""))))
		{
			i = new Sybase.PowerBuilder.PBInt(1);
			// Uses the same pairing rule as the first loop, driven by cnt_split2 and arr_item2.
			while(i<=(Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBDouble)cnt_split2/(Sybase.PowerBuilder.PBDouble)i_int))
			{
				cnt = Sybase.PowerBuilder.PBSystemFunctions.Long(Sybase.PowerBuilder.PBSystemFunctions.Trim((Sybase.PowerBuilder.PBString)arr_item2[i*i_int-i_int+new Sybase.PowerBuilder.PBInt(1)]));
				item_datachanged = Sybase.PowerBuilder.PBSystemFunctions.Trim((Sybase.PowerBuilder.PBString)arr_item2[i*i_int-i_int+new Sybase.PowerBuilder.PBInt(2)]);
				// Unlike the first loop's second branch, colname2 is trimmed before it is
				// compared. Any other colname2 skips the update but still logs history and
				// refreshes the header.
				if(Sybase.PowerBuilder.PBSystemFunctions.Lower(Sybase.PowerBuilder.PBSystemFunctions.Trim(colname2))==new Sybase.PowerBuilder.PBString("isnoproduct"))
				{
					Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[]{"update StkInvoiceD SET PackItemOnProcess = ",",lastpackuser = ",",lastpackdatetime = getdate ()   WHERE gen_id = ", " AND comp_code = ", " "},new Sybase.PowerBuilder.IPBValue[]{item_datachanged,u,cnt,comp}),new Sybase.PowerBuilder.IPBValue[]{item_datachanged,u,cnt,comp},c__webservice.GetCurrentApplication().sqlca);
				}
				outputs = new Sybase.PowerBuilder.IPBValue[]{item_orderno,item_productcode};
				Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select top (1)order_no,productcode  from stkinvoiced with (nolock)where comp_code = "," and gen_id = "," "},new Sybase.PowerBuilder.IPBValue[]{comp,cnt}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{comp,cnt},outputs,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.STRING,Sybase.PowerBuilder.PBDataType.STRING},c__webservice.GetCurrentApplication().sqlca);
				item_orderno = (Sybase.PowerBuilder.PBString)outputs[0];
				item_productcode = (Sybase.PowerBuilder.PBString)outputs[1];
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(item_orderno)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(item_orderno)==new Sybase.PowerBuilder.PBString("")))
				{
					item_orderno = new Sybase.PowerBuilder.PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(item_productcode)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(item_productcode)==new Sybase.PowerBuilder.PBString("")))
				{
					item_productcode = new Sybase.PowerBuilder.PBString("");
				}
				outputs = new Sybase.PowerBuilder.IPBValue[]{item_type03,item_Type02};
				Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select top (1)type03,type02  from stkpinf with (nolock)where comp_code = "," and productcode = "," "},new Sybase.PowerBuilder.IPBValue[]{comp,item_productcode}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{comp,item_productcode},outputs,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.STRING,Sybase.PowerBuilder.PBDataType.STRING},c__webservice.GetCurrentApplication().sqlca);
				item_type03 = (Sybase.PowerBuilder.PBString)outputs[0];
				item_Type02 = (Sybase.PowerBuilder.PBString)outputs[1];
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(item_type03)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(item_type03)==new Sybase.PowerBuilder.PBString("")))
				{
					item_type03 = new Sybase.PowerBuilder.PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(item_Type02)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(item_Type02)==new Sybase.PowerBuilder.PBString("")))
				{
					item_Type02 = new Sybase.PowerBuilder.PBString("");
				}
				// Same remark layout as the first loop, but it quotes colvalue2 and cnt_split2.
				tmp = colname2+new Sybase.PowerBuilder.PBString(" data changed to ")+item_datachanged+new Sybase.PowerBuilder.PBString(" and the data gen_id is ")+Sybase.PowerBuilder.PBSystemFunctions.String(cnt)+new Sybase.PowerBuilder.PBString(" colvalue2: ")+colvalue2+new Sybase.PowerBuilder.PBString(" lenght: ")+Sybase.PowerBuilder.PBSystemFunctions.String(cnt_split2);
				Sybase.PowerBuilder.DB.PBSQL.Insert(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[]{"insert into SyPackingHistory (comp_code,order_no,productcode,modifyuser,modifydatetime,type01,type02,type03,remark)   values (",",",",",",",",getdate (),'SINV',",",",",",")"},new Sybase.PowerBuilder.IPBValue[]{comp,item_orderno,item_productcode,u,item_Type02,item_type03,tmp}),new Sybase.PowerBuilder.IPBValue[]{comp,item_orderno,item_productcode,u,item_Type02,item_type03,tmp},c__webservice.GetCurrentApplication().sqlca);
				// update order lastdonedatetime 
				ls_sql = new Sybase.PowerBuilder.PBString(" select 'update isnoproduct item ok' as returnval ");
				syntax = new Sybase.PowerBuilder.PBString("");
				syntax = new Sybase.PowerBuilder.PBString(" UPDATE a ")+
					new Sybase.PowerBuilder.PBString("	SET a.LastDoneDateTime=b.LastPackDateTime,a.LastDoneUser=b.LastPackUser,a.PackingDoneStatus=b.LastPackDoneStatus ")+
					new Sybase.PowerBuilder.PBString("	FROM StkInvoiceH a with (nolock)  ")+
					new Sybase.PowerBuilder.PBString("	INNER JOIN ")+
					new Sybase.PowerBuilder.PBString("	( ")+
					new Sybase.PowerBuilder.PBString("	select top (1)  z.comp_code,order_no,type01,cc,donecount,z.LastPackUser,z.LastPackDateTime,case when donecount>=cc then 'Y' else 'N' end as LastPackDoneStatus ")+
					new Sybase.PowerBuilder.PBString("	from( ")+
					new Sybase.PowerBuilder.PBString("	select distinct comp_code,Order_NO,type01,max(LastPackUser) as LastPackUser,COUNT(productcode) as cc,sum(case when ISNULL(packitemdonestatus,'N')='N' then 0 else 1 end) as donecount,convert(date,MAX(LastPackDateTime)) as LastPackDateTime ")+
					new Sybase.PowerBuilder.PBString("	from StkInvoiceD with (nolock) ")+
					new Sybase.PowerBuilder.PBString("	where Comp_Code='")+of_sqlliteral(comp)+new Sybase.PowerBuilder.PBString("'  ")+
					new Sybase.PowerBuilder.PBString("	and Order_NO='")+of_sqlliteral(item_orderno)+new Sybase.PowerBuilder.PBString("' ")+
					new Sybase.PowerBuilder.PBString("	and Type01='SINV' ")+
					new Sybase.PowerBuilder.PBString("	and LEN(ltrim(rtrim(isnull(productcode,''))))>0 ")+
					new Sybase.PowerBuilder.PBString("	group by comp_code,Order_NO,type01 ")+
					new Sybase.PowerBuilder.PBString("	) z ")+
					new Sybase.PowerBuilder.PBString("	) b on a.Comp_Code=b.Comp_Code and a.Order_NO=b.Order_NO and a.Type01=b.Type01 ");
				Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,syntax.Value,c__webservice.GetCurrentApplication().sqlca);
				i = i+new Sybase.PowerBuilder.PBInt(1);
			}
		}
		// Resolves the customer code from the customer name supplied in cus. The packing-list view
		// is tried first.
		outputs = new Sybase.PowerBuilder.IPBValue[]{addrowno};
		Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select top (1)cus_code  from ViewAppPackingListVELVEVIO with (nolock)where comp_code = "," and cus_name = "," "},new Sybase.PowerBuilder.IPBValue[]{comp,cus}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{comp,cus},outputs,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.STRING},c__webservice.GetCurrentApplication().sqlca);
		addrowno = (Sybase.PowerBuilder.PBString)outputs[0];
		// The customer master is consulted only when the view gives no code. There the lookup uses
		// cus_namet and is limited to cus_type 'C'.
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(addrowno)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(addrowno)==new Sybase.PowerBuilder.PBString("")))
		{
			outputs = new Sybase.PowerBuilder.IPBValue[]{addrowno};
			Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select top (1)cus_code  from mscust with (nolock)where comp_code = "," and cus_type ='C' and cus_namet = "," "},new Sybase.PowerBuilder.IPBValue[]{comp,cus}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{comp,cus},outputs,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.STRING},c__webservice.GetCurrentApplication().sqlca);
			addrowno = (Sybase.PowerBuilder.PBString)outputs[0];
			// With no code from either source, the datastore is freed and the method returns at
			// once. All the detail and history writes above have already been issued by this
			// point.
			if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(addrowno)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(addrowno)==new Sybase.PowerBuilder.PBString("")))
			{
				((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(ds_save);
				return new Sybase.PowerBuilder.PBString("can not found match customer code");
			}
		}
		// Looks for this user's packing lock on this customer, department and date. df is compared
		// with the date part of packdatetime. Only a positive gen_id continues into the totals
		// handling.
		outputs = new Sybase.PowerBuilder.IPBValue[]{result};
		Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select gen_id  from SyPackingOrderLockListVELVEVIO with (nolock)   where comp_code = "," and cus_code = "," and deptcode = "," and convert (date,packdatetime)= "," and modifyuser = "," "},new Sybase.PowerBuilder.IPBValue[]{comp,addrowno,dept,df,u}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{comp,addrowno,dept,df,u},outputs,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.LONG},c__webservice.GetCurrentApplication().sqlca);
		result = (Sybase.PowerBuilder.PBLong)outputs[0];
		if(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(result)|(result<=new Sybase.PowerBuilder.PBInt(0))))
		{
			outputs = new Sybase.PowerBuilder.IPBValue[]{cntbase};
			// The existing totals row is matched by customer name and department name, not by
			// code, using the same date and user.
			Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select top (1)gen_id  from InfPackingTotalPcsVELVEVIO with (nolock)   where comp_code = "," and cus_name = "," and deptname = "," and convert (date,packdatetime)= "," and user_id = "," "},new Sybase.PowerBuilder.IPBValue[]{comp,cus,dept,df,u}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{comp,cus,dept,df,u},outputs,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.LONG},c__webservice.GetCurrentApplication().sqlca);
			cntbase = (Sybase.PowerBuilder.PBLong)outputs[0];
			// A null or non-positive result is folded to 0, so the single test below decides
			// between inserting and updating.
			if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(cntbase)|(cntbase<=new Sybase.PowerBuilder.PBInt(0)))
			{
				cntbase = new Sybase.PowerBuilder.PBInt(0);
			}
			if(cntbase<=new Sybase.PowerBuilder.PBInt(0))
			{
				// A new totals row stores cus as both cus_code and cus_name, and dept as both
				// deptcode and deptname. Its packdatetime is df and its quantity is totalpcs.
				Sybase.PowerBuilder.DB.PBSQL.Insert(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[]{"insert into InfPackingTotalPcsVELVEVIO (comp_code,cus_code,cus_name,deptcode,deptname,packdatetime,qty,user_id)   values (",",",",",",",",",",",",",",",")"},new Sybase.PowerBuilder.IPBValue[]{comp,cus,cus,dept,dept,df,totalpcs,u}),new Sybase.PowerBuilder.IPBValue[]{comp,cus,cus,dept,dept,df,totalpcs,u},c__webservice.GetCurrentApplication().sqlca);
			}
			else
			{
				// An existing row has its quantity overwritten with totalpcs rather than increased
				// by it.
				Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[]{"update InfPackingTotalPcsVELVEVIO set qty = ","    where gen_id = "," "},new Sybase.PowerBuilder.IPBValue[]{totalpcs,cntbase}),new Sybase.PowerBuilder.IPBValue[]{totalpcs,cntbase},c__webservice.GetCurrentApplication().sqlca);
			}
			// The lock row is removed only after the totals row has been written. The delete is
			// limited to this company, this lock gen_id and this user.
			Sybase.PowerBuilder.DB.PBSQL.Delete(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[]{"delete from SyPackingOrderLockListVELVEVIO where comp_code = "," and gen_id = "," and modifyuser = "," "},new Sybase.PowerBuilder.IPBValue[]{comp,result,u}),new Sybase.PowerBuilder.IPBValue[]{comp,result,u},c__webservice.GetCurrentApplication().sqlca);
		}
		// The reply is built only when the connection result is exactly "1".
		if(ls_ret==new Sybase.PowerBuilder.PBString("1"))
		{
			// A grid datastore is built from ls_sql, the one-row select last assigned in the
			// loops. SyntaxFromSQL reports any error text through syntax.
			ds_save.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql,new Sybase.PowerBuilder.PBString("style(type=grid),column(font.facename='arial',font.size=60))"),ref syntax));
			ds_save.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			// Retrieves the confirmation row; the row count decides between rendering a reply and
			// returning "nodata: ".
			num_rec = ds_save.Retrieve();
			if(num_rec>new Sybase.PowerBuilder.PBInt(0))
			{
				// A dtype other than XML or JSON leaves ls_ret at the connect result "1", so the
				// caller receives "1".
				tmp = Sybase.PowerBuilder.PBSystemFunctions.Upper(dtype);
				if(tmp==new Sybase.PowerBuilder.PBString("XML"))
				{
					errfilename = ds_save.Describe(new Sybase.PowerBuilder.PBString("datawindow.data.XML"));
					ls_ret = errfilename;
				}
				else if(tmp==new Sybase.PowerBuilder.PBString("JSON"))
				{
					ls_ret = this.add_jsonbigdata(ds_save);
				}
			}
			else
			{
				// Zero rows, or a failed retrieve, returns the connect result behind the "nodata:
				// " prefix, for example "nodata: 1".
				ls_ret = new Sybase.PowerBuilder.PBString("nodata: ")+ls_ret;
			}
		}
		else
		{
			// Any connect result other than "1" is returned behind this prefix so the caller can
			// see it.
			ls_ret = new Sybase.PowerBuilder.PBString("db connect error: ")+ls_ret;
		}
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(ds_save);
		// Each path that reaches here has already destroyed the datastore, so only the reply
		// string is returned.
		return ls_ret;
	}

}
