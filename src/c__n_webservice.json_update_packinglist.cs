#pragma warning disable 108,1591
[assembly: System.Reflection.AssemblyVersion("1.0.0.1")]

public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject
{
	[Sybase.PowerBuilder.PBFunctionAttribute("json_update_packinglist",new string[]{"string","string","string","string","string","string","string","string","string","string","string","string","string","string"},Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBString json_update_packinglist(Sybase.PowerBuilder.PBString d , Sybase.PowerBuilder.PBString comp , Sybase.PowerBuilder.PBString u , Sybase.PowerBuilder.PBString df , Sybase.PowerBuilder.PBString dt , Sybase.PowerBuilder.PBString cus , Sybase.PowerBuilder.PBString dept , Sybase.PowerBuilder.PBString totalpcs , Sybase.PowerBuilder.PBString genid , Sybase.PowerBuilder.PBString colname , Sybase.PowerBuilder.PBString colvalue , Sybase.PowerBuilder.PBString colname2 , Sybase.PowerBuilder.PBString colvalue2 , Sybase.PowerBuilder.PBString dtype)
	{
		Sybase.PowerBuilder.PBString _nt_1_errtext = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString _nt_2_errfilename = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString _nt_4_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString _nt_5_syntax = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong _nt_6_result = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong _nt_7_i = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong _nt_8_cntbase = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong _nt_9_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore _nt_10_ds_save = null;
		Sybase.PowerBuilder.PBString _nt_11_addrowno = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBArray _nt_12_arr_item = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBArray _nt_13_arr_item_blank = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBArray _nt_14_arr_item2 = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBLong _nt_15_i_int = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong _nt_16_num_rec = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong _nt_17_cnt_split = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong _nt_19_cnt_split2 = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString _nt_21_item_datachanged = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString _nt_22_item_orderno = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString _nt_23_item_productcode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString _nt_24_item_Type02 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString _nt_25_item_type03 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString _nt_26_tmp = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.IPBValue[] _nt_27_outputs = null;
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(dtype)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(dtype)==new Sybase.PowerBuilder.PBString("")))
		{
			dtype = new Sybase.PowerBuilder.PBString("XML");
		}
		_nt_15_i_int = new Sybase.PowerBuilder.PBInt(2);
		_nt_12_arr_item.AssignFrom(_nt_13_arr_item_blank);
		_nt_14_arr_item2.AssignFrom(_nt_13_arr_item_blank);
		_nt_17_cnt_split = f_parse(colvalue,new Sybase.PowerBuilder.PBString("|"),ref _nt_12_arr_item);
		_nt_19_cnt_split2 = f_parse(colvalue2,new Sybase.PowerBuilder.PBString("|"),ref _nt_14_arr_item2);
		_nt_10_ds_save = ((Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)base.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)));
		_nt_4_sql = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca,d);
		if(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(colvalue)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(colvalue)==new Sybase.PowerBuilder.PBString(""))))
		{
			_nt_7_i = new Sybase.PowerBuilder.PBInt(1);
			while(_nt_7_i<=(Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBDouble)_nt_17_cnt_split/(Sybase.PowerBuilder.PBDouble)_nt_15_i_int))
			{
				_nt_9_cnt = Sybase.PowerBuilder.PBSystemFunctions.Long(Sybase.PowerBuilder.PBSystemFunctions.Trim((Sybase.PowerBuilder.PBString)_nt_12_arr_item[_nt_7_i*_nt_15_i_int-_nt_15_i_int+new Sybase.PowerBuilder.PBInt(1)]));
				_nt_21_item_datachanged = Sybase.PowerBuilder.PBSystemFunctions.Trim((Sybase.PowerBuilder.PBString)_nt_12_arr_item[_nt_7_i*_nt_15_i_int-_nt_15_i_int+new Sybase.PowerBuilder.PBInt(2)]);
				if(Sybase.PowerBuilder.PBSystemFunctions.Lower(Sybase.PowerBuilder.PBSystemFunctions.Trim(colname))==new Sybase.PowerBuilder.PBString("packitemdonestatus"))
				{
					Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[]{"update StkInvoiceD SET PackItemDoneStatus = ",",lastpackuser = ",",lastpackdatetime = getdate ()   WHERE gen_id = ", " AND comp_code = ", " "},new Sybase.PowerBuilder.IPBValue[]{_nt_21_item_datachanged,u,_nt_9_cnt,comp}),new Sybase.PowerBuilder.IPBValue[]{_nt_21_item_datachanged,u,_nt_9_cnt,comp},c__webservice.GetCurrentApplication().sqlca);
				}
				else if(Sybase.PowerBuilder.PBSystemFunctions.Lower(colname)==new Sybase.PowerBuilder.PBString("isnoproduct"))
				{
					Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[]{"update StkInvoiceD SET PackItemOnProcess = ",",lastpackuser = ",",lastpackdatetime = getdate ()   WHERE gen_id = ", " AND comp_code = ", " "},new Sybase.PowerBuilder.IPBValue[]{_nt_21_item_datachanged,u,_nt_9_cnt,comp}),new Sybase.PowerBuilder.IPBValue[]{_nt_21_item_datachanged,u,_nt_9_cnt,comp},c__webservice.GetCurrentApplication().sqlca);
				}
				_nt_27_outputs = new Sybase.PowerBuilder.IPBValue[]{_nt_22_item_orderno,_nt_23_item_productcode};
				Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select top (1)order_no,productcode  from stkinvoiced with (nolock)where comp_code = "," and gen_id = "," "},new Sybase.PowerBuilder.IPBValue[]{comp,_nt_9_cnt}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{comp,_nt_9_cnt},_nt_27_outputs,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.STRING,Sybase.PowerBuilder.PBDataType.STRING},c__webservice.GetCurrentApplication().sqlca);
				_nt_22_item_orderno = (Sybase.PowerBuilder.PBString)_nt_27_outputs[0];
				_nt_23_item_productcode = (Sybase.PowerBuilder.PBString)_nt_27_outputs[1];
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(_nt_22_item_orderno)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(_nt_22_item_orderno)==new Sybase.PowerBuilder.PBString("")))
				{
					_nt_22_item_orderno = new Sybase.PowerBuilder.PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(_nt_23_item_productcode)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(_nt_23_item_productcode)==new Sybase.PowerBuilder.PBString("")))
				{
					_nt_23_item_productcode = new Sybase.PowerBuilder.PBString("");
				}
				_nt_27_outputs = new Sybase.PowerBuilder.IPBValue[]{_nt_25_item_type03,_nt_24_item_Type02};
				Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select top (1)type03,type02  from stkpinf with (nolock)where comp_code = "," and productcode = "," "},new Sybase.PowerBuilder.IPBValue[]{comp,_nt_23_item_productcode}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{comp,_nt_23_item_productcode},_nt_27_outputs,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.STRING,Sybase.PowerBuilder.PBDataType.STRING},c__webservice.GetCurrentApplication().sqlca);
				_nt_25_item_type03 = (Sybase.PowerBuilder.PBString)_nt_27_outputs[0];
				_nt_24_item_Type02 = (Sybase.PowerBuilder.PBString)_nt_27_outputs[1];
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(_nt_25_item_type03)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(_nt_25_item_type03)==new Sybase.PowerBuilder.PBString("")))
				{
					_nt_25_item_type03 = new Sybase.PowerBuilder.PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(_nt_24_item_Type02)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(_nt_24_item_Type02)==new Sybase.PowerBuilder.PBString("")))
				{
					_nt_24_item_Type02 = new Sybase.PowerBuilder.PBString("");
				}
				_nt_26_tmp = colname+new Sybase.PowerBuilder.PBString(" data changed to ")+_nt_21_item_datachanged+new Sybase.PowerBuilder.PBString(" and the data gen_id is ")+Sybase.PowerBuilder.PBSystemFunctions.String(_nt_9_cnt)+new Sybase.PowerBuilder.PBString(" colvalue: ")+colvalue+new Sybase.PowerBuilder.PBString(" lenght: ")+Sybase.PowerBuilder.PBSystemFunctions.String(_nt_17_cnt_split);
				Sybase.PowerBuilder.DB.PBSQL.Insert(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[]{"insert into SyPackingHistory (comp_code,order_no,productcode,modifyuser,modifydatetime,type01,type02,type03,remark)   values (",",",",",",",",getdate (),'SINV',",",",",",")"},new Sybase.PowerBuilder.IPBValue[]{comp,_nt_22_item_orderno,_nt_23_item_productcode,u,_nt_24_item_Type02,_nt_25_item_type03,_nt_26_tmp}),new Sybase.PowerBuilder.IPBValue[]{comp,_nt_22_item_orderno,_nt_23_item_productcode,u,_nt_24_item_Type02,_nt_25_item_type03,_nt_26_tmp},c__webservice.GetCurrentApplication().sqlca);
				// update order lastdonedatetime 
				_nt_1_errtext = new Sybase.PowerBuilder.PBString(" select 'update item ok' as returnval ");
				_nt_5_syntax = new Sybase.PowerBuilder.PBString("");
				_nt_5_syntax = new Sybase.PowerBuilder.PBString(" UPDATE a ")+
					new Sybase.PowerBuilder.PBString("	SET a.LastDoneDateTime=b.LastPackDateTime,a.LastDoneUser=b.LastPackUser,a.PackingDoneStatus=b.LastPackDoneStatus ")+
					new Sybase.PowerBuilder.PBString("	FROM StkInvoiceH a with (nolock)  ")+
					new Sybase.PowerBuilder.PBString("	INNER JOIN ")+
					new Sybase.PowerBuilder.PBString("	( ")+
					new Sybase.PowerBuilder.PBString("	select top (1)  z.comp_code,order_no,type01,cc,donecount,z.LastPackUser,z.LastPackDateTime,case when donecount>=cc then 'Y' else 'N' end as LastPackDoneStatus ")+
					new Sybase.PowerBuilder.PBString("	from( ")+
					new Sybase.PowerBuilder.PBString("	select distinct comp_code,Order_NO,type01,max(LastPackUser) as LastPackUser,COUNT(productcode) as cc,sum(case when ISNULL(packitemdonestatus,'N')='N' then 0 else 1 end) as donecount,convert(date,MAX(LastPackDateTime)) as LastPackDateTime ")+
					new Sybase.PowerBuilder.PBString("	from StkInvoiceD with (nolock) ")+
					new Sybase.PowerBuilder.PBString("	where Comp_Code='")+of_sqlliteral(comp)+new Sybase.PowerBuilder.PBString("'  ")+
					new Sybase.PowerBuilder.PBString("	and Order_NO='")+of_sqlliteral(_nt_22_item_orderno)+new Sybase.PowerBuilder.PBString("' ")+
					new Sybase.PowerBuilder.PBString("	and Type01='SINV' ")+
					new Sybase.PowerBuilder.PBString("	and LEN(ltrim(rtrim(isnull(productcode,''))))>0 ")+
					new Sybase.PowerBuilder.PBString("	group by comp_code,Order_NO,type01 ")+
					new Sybase.PowerBuilder.PBString("	) z ")+
					new Sybase.PowerBuilder.PBString("	) b on a.Comp_Code=b.Comp_Code and a.Order_NO=b.Order_NO and a.Type01=b.Type01 ");
				Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,_nt_5_syntax.Value,c__webservice.GetCurrentApplication().sqlca);
				_nt_7_i = _nt_7_i+new Sybase.PowerBuilder.PBInt(1);
			}
		}
		_nt_7_i = new Sybase.PowerBuilder.PBInt(0);
		_nt_9_cnt = new Sybase.PowerBuilder.PBInt(0);
		_nt_21_item_datachanged = new Sybase.PowerBuilder.PBString("");
		_nt_22_item_orderno = new Sybase.PowerBuilder.PBString("");
		_nt_23_item_productcode = new Sybase.PowerBuilder.PBString("");
		_nt_25_item_type03 = new Sybase.PowerBuilder.PBString("");
		_nt_24_item_Type02 = new Sybase.PowerBuilder.PBString("");
		_nt_26_tmp = new Sybase.PowerBuilder.PBString("");
		if(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(colvalue2)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(colvalue2)==new Sybase.PowerBuilder.PBString(""))))
		{
			_nt_7_i = new Sybase.PowerBuilder.PBInt(1);
			while(_nt_7_i<=(Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBDouble)_nt_19_cnt_split2/(Sybase.PowerBuilder.PBDouble)_nt_15_i_int))
			{
				_nt_9_cnt = Sybase.PowerBuilder.PBSystemFunctions.Long(Sybase.PowerBuilder.PBSystemFunctions.Trim((Sybase.PowerBuilder.PBString)_nt_14_arr_item2[_nt_7_i*_nt_15_i_int-_nt_15_i_int+new Sybase.PowerBuilder.PBInt(1)]));
				_nt_21_item_datachanged = Sybase.PowerBuilder.PBSystemFunctions.Trim((Sybase.PowerBuilder.PBString)_nt_14_arr_item2[_nt_7_i*_nt_15_i_int-_nt_15_i_int+new Sybase.PowerBuilder.PBInt(2)]);
				if(Sybase.PowerBuilder.PBSystemFunctions.Lower(Sybase.PowerBuilder.PBSystemFunctions.Trim(colname2))==new Sybase.PowerBuilder.PBString("isnoproduct"))
				{
					Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[]{"update StkInvoiceD SET PackItemOnProcess = ",",lastpackuser = ",",lastpackdatetime = getdate ()   WHERE gen_id = ", " AND comp_code = ", " "},new Sybase.PowerBuilder.IPBValue[]{_nt_21_item_datachanged,u,_nt_9_cnt,comp}),new Sybase.PowerBuilder.IPBValue[]{_nt_21_item_datachanged,u,_nt_9_cnt,comp},c__webservice.GetCurrentApplication().sqlca);
				}
				_nt_27_outputs = new Sybase.PowerBuilder.IPBValue[]{_nt_22_item_orderno,_nt_23_item_productcode};
				Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select top (1)order_no,productcode  from stkinvoiced with (nolock)where comp_code = "," and gen_id = "," "},new Sybase.PowerBuilder.IPBValue[]{comp,_nt_9_cnt}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{comp,_nt_9_cnt},_nt_27_outputs,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.STRING,Sybase.PowerBuilder.PBDataType.STRING},c__webservice.GetCurrentApplication().sqlca);
				_nt_22_item_orderno = (Sybase.PowerBuilder.PBString)_nt_27_outputs[0];
				_nt_23_item_productcode = (Sybase.PowerBuilder.PBString)_nt_27_outputs[1];
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(_nt_22_item_orderno)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(_nt_22_item_orderno)==new Sybase.PowerBuilder.PBString("")))
				{
					_nt_22_item_orderno = new Sybase.PowerBuilder.PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(_nt_23_item_productcode)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(_nt_23_item_productcode)==new Sybase.PowerBuilder.PBString("")))
				{
					_nt_23_item_productcode = new Sybase.PowerBuilder.PBString("");
				}
				_nt_27_outputs = new Sybase.PowerBuilder.IPBValue[]{_nt_25_item_type03,_nt_24_item_Type02};
				Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select top (1)type03,type02  from stkpinf with (nolock)where comp_code = "," and productcode = "," "},new Sybase.PowerBuilder.IPBValue[]{comp,_nt_23_item_productcode}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{comp,_nt_23_item_productcode},_nt_27_outputs,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.STRING,Sybase.PowerBuilder.PBDataType.STRING},c__webservice.GetCurrentApplication().sqlca);
				_nt_25_item_type03 = (Sybase.PowerBuilder.PBString)_nt_27_outputs[0];
				_nt_24_item_Type02 = (Sybase.PowerBuilder.PBString)_nt_27_outputs[1];
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(_nt_25_item_type03)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(_nt_25_item_type03)==new Sybase.PowerBuilder.PBString("")))
				{
					_nt_25_item_type03 = new Sybase.PowerBuilder.PBString("");
				}
				if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(_nt_24_item_Type02)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(_nt_24_item_Type02)==new Sybase.PowerBuilder.PBString("")))
				{
					_nt_24_item_Type02 = new Sybase.PowerBuilder.PBString("");
				}
				_nt_26_tmp = colname2+new Sybase.PowerBuilder.PBString(" data changed to ")+_nt_21_item_datachanged+new Sybase.PowerBuilder.PBString(" and the data gen_id is ")+Sybase.PowerBuilder.PBSystemFunctions.String(_nt_9_cnt)+new Sybase.PowerBuilder.PBString(" colvalue2: ")+colvalue2+new Sybase.PowerBuilder.PBString(" lenght: ")+Sybase.PowerBuilder.PBSystemFunctions.String(_nt_19_cnt_split2);
				Sybase.PowerBuilder.DB.PBSQL.Insert(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[]{"insert into SyPackingHistory (comp_code,order_no,productcode,modifyuser,modifydatetime,type01,type02,type03,remark)   values (",",",",",",",",getdate (),'SINV',",",",",",")"},new Sybase.PowerBuilder.IPBValue[]{comp,_nt_22_item_orderno,_nt_23_item_productcode,u,_nt_24_item_Type02,_nt_25_item_type03,_nt_26_tmp}),new Sybase.PowerBuilder.IPBValue[]{comp,_nt_22_item_orderno,_nt_23_item_productcode,u,_nt_24_item_Type02,_nt_25_item_type03,_nt_26_tmp},c__webservice.GetCurrentApplication().sqlca);
				// update order lastdonedatetime 
				_nt_1_errtext = new Sybase.PowerBuilder.PBString(" select 'update isnoproduct item ok' as returnval ");
				_nt_5_syntax = new Sybase.PowerBuilder.PBString("");
				_nt_5_syntax = new Sybase.PowerBuilder.PBString(" UPDATE a ")+
					new Sybase.PowerBuilder.PBString("	SET a.LastDoneDateTime=b.LastPackDateTime,a.LastDoneUser=b.LastPackUser,a.PackingDoneStatus=b.LastPackDoneStatus ")+
					new Sybase.PowerBuilder.PBString("	FROM StkInvoiceH a with (nolock)  ")+
					new Sybase.PowerBuilder.PBString("	INNER JOIN ")+
					new Sybase.PowerBuilder.PBString("	( ")+
					new Sybase.PowerBuilder.PBString("	select top (1)  z.comp_code,order_no,type01,cc,donecount,z.LastPackUser,z.LastPackDateTime,case when donecount>=cc then 'Y' else 'N' end as LastPackDoneStatus ")+
					new Sybase.PowerBuilder.PBString("	from( ")+
					new Sybase.PowerBuilder.PBString("	select distinct comp_code,Order_NO,type01,max(LastPackUser) as LastPackUser,COUNT(productcode) as cc,sum(case when ISNULL(packitemdonestatus,'N')='N' then 0 else 1 end) as donecount,convert(date,MAX(LastPackDateTime)) as LastPackDateTime ")+
					new Sybase.PowerBuilder.PBString("	from StkInvoiceD with (nolock) ")+
					new Sybase.PowerBuilder.PBString("	where Comp_Code='")+of_sqlliteral(comp)+new Sybase.PowerBuilder.PBString("'  ")+
					new Sybase.PowerBuilder.PBString("	and Order_NO='")+of_sqlliteral(_nt_22_item_orderno)+new Sybase.PowerBuilder.PBString("' ")+
					new Sybase.PowerBuilder.PBString("	and Type01='SINV' ")+
					new Sybase.PowerBuilder.PBString("	and LEN(ltrim(rtrim(isnull(productcode,''))))>0 ")+
					new Sybase.PowerBuilder.PBString("	group by comp_code,Order_NO,type01 ")+
					new Sybase.PowerBuilder.PBString("	) z ")+
					new Sybase.PowerBuilder.PBString("	) b on a.Comp_Code=b.Comp_Code and a.Order_NO=b.Order_NO and a.Type01=b.Type01 ");
				Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,_nt_5_syntax.Value,c__webservice.GetCurrentApplication().sqlca);
				_nt_7_i = _nt_7_i+new Sybase.PowerBuilder.PBInt(1);
			}
		}
		_nt_27_outputs = new Sybase.PowerBuilder.IPBValue[]{_nt_11_addrowno};
		Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select top (1)cus_code  from ViewAppPackingListVELVEVIO with (nolock)where comp_code = "," and cus_name = "," "},new Sybase.PowerBuilder.IPBValue[]{comp,cus}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{comp,cus},_nt_27_outputs,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.STRING},c__webservice.GetCurrentApplication().sqlca);
		_nt_11_addrowno = (Sybase.PowerBuilder.PBString)_nt_27_outputs[0];
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(_nt_11_addrowno)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(_nt_11_addrowno)==new Sybase.PowerBuilder.PBString("")))
		{
			_nt_27_outputs = new Sybase.PowerBuilder.IPBValue[]{_nt_11_addrowno};
			Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select top (1)cus_code  from mscust with (nolock)where comp_code = "," and cus_type ='C' and cus_namet = "," "},new Sybase.PowerBuilder.IPBValue[]{comp,cus}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{comp,cus},_nt_27_outputs,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.STRING},c__webservice.GetCurrentApplication().sqlca);
			_nt_11_addrowno = (Sybase.PowerBuilder.PBString)_nt_27_outputs[0];
			if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(_nt_11_addrowno)|(Sybase.PowerBuilder.PBSystemFunctions.Trim(_nt_11_addrowno)==new Sybase.PowerBuilder.PBString("")))
			{
				((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(_nt_10_ds_save);
				return new Sybase.PowerBuilder.PBString("can not found match customer code");
			}
		}
		_nt_27_outputs = new Sybase.PowerBuilder.IPBValue[]{_nt_6_result};
		Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select gen_id  from SyPackingOrderLockListVELVEVIO with (nolock)   where comp_code = "," and cus_code = "," and deptcode = "," and convert (date,packdatetime)= "," and modifyuser = "," "},new Sybase.PowerBuilder.IPBValue[]{comp,_nt_11_addrowno,dept,df,u}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{comp,_nt_11_addrowno,dept,df,u},_nt_27_outputs,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.LONG},c__webservice.GetCurrentApplication().sqlca);
		_nt_6_result = (Sybase.PowerBuilder.PBLong)_nt_27_outputs[0];
		if(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(_nt_6_result)|(_nt_6_result<=new Sybase.PowerBuilder.PBInt(0))))
		{
			_nt_27_outputs = new Sybase.PowerBuilder.IPBValue[]{_nt_8_cntbase};
			Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select top (1)gen_id  from InfPackingTotalPcsVELVEVIO with (nolock)   where comp_code = "," and cus_name = "," and deptname = "," and convert (date,packdatetime)= "," and user_id = "," "},new Sybase.PowerBuilder.IPBValue[]{comp,cus,dept,df,u}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{comp,cus,dept,df,u},_nt_27_outputs,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.LONG},c__webservice.GetCurrentApplication().sqlca);
			_nt_8_cntbase = (Sybase.PowerBuilder.PBLong)_nt_27_outputs[0];
			if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(_nt_8_cntbase)|(_nt_8_cntbase<=new Sybase.PowerBuilder.PBInt(0)))
			{
				_nt_8_cntbase = new Sybase.PowerBuilder.PBInt(0);
			}
			if(_nt_8_cntbase<=new Sybase.PowerBuilder.PBInt(0))
			{
				Sybase.PowerBuilder.DB.PBSQL.Insert(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[]{"insert into InfPackingTotalPcsVELVEVIO (comp_code,cus_code,cus_name,deptcode,deptname,packdatetime,qty,user_id)   values (",",",",",",",",",",",",",",",")"},new Sybase.PowerBuilder.IPBValue[]{comp,cus,cus,dept,dept,df,totalpcs,u}),new Sybase.PowerBuilder.IPBValue[]{comp,cus,cus,dept,dept,df,totalpcs,u},c__webservice.GetCurrentApplication().sqlca);
			}
			else
			{
				Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[]{"update InfPackingTotalPcsVELVEVIO set qty = ","    where gen_id = "," "},new Sybase.PowerBuilder.IPBValue[]{totalpcs,_nt_8_cntbase}),new Sybase.PowerBuilder.IPBValue[]{totalpcs,_nt_8_cntbase},c__webservice.GetCurrentApplication().sqlca);
			}
			Sybase.PowerBuilder.DB.PBSQL.Delete(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[]{"delete from SyPackingOrderLockListVELVEVIO where comp_code = "," and gen_id = "," and modifyuser = "," "},new Sybase.PowerBuilder.IPBValue[]{comp,_nt_6_result,u}),new Sybase.PowerBuilder.IPBValue[]{comp,_nt_6_result,u},c__webservice.GetCurrentApplication().sqlca);
		}
		if(_nt_4_sql==new Sybase.PowerBuilder.PBString("1"))
		{
			_nt_10_ds_save.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(_nt_1_errtext,new Sybase.PowerBuilder.PBString("style(type=grid),column(font.facename='arial',font.size=60))"),ref _nt_5_syntax));
			_nt_10_ds_save.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			_nt_16_num_rec = _nt_10_ds_save.Retrieve();
			if(_nt_16_num_rec>new Sybase.PowerBuilder.PBInt(0))
			{
				_nt_26_tmp = Sybase.PowerBuilder.PBSystemFunctions.Upper(dtype);
				if(_nt_26_tmp==new Sybase.PowerBuilder.PBString("XML"))
				{
					_nt_2_errfilename = _nt_10_ds_save.Describe(new Sybase.PowerBuilder.PBString("datawindow.data.XML"));
					_nt_4_sql = _nt_2_errfilename;
				}
				else if(_nt_26_tmp==new Sybase.PowerBuilder.PBString("JSON"))
				{
					_nt_4_sql = this.add_jsonbigdata(_nt_10_ds_save);
				}
			}
			else
			{
				_nt_4_sql = new Sybase.PowerBuilder.PBString("nodata: ")+_nt_4_sql;
			}
		}
		else
		{
			_nt_4_sql = new Sybase.PowerBuilder.PBString("db connect error: ")+_nt_4_sql;
		}
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(_nt_10_ds_save);
		return _nt_4_sql;
	}

}
