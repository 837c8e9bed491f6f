/*
 * Returns one customer's packing list as XML or JSON text, after taking a per-day lock row in
 * SyPackingOrderLockListSKC for the calling user. It connects through newconnectdb and clears the
 * caller's own lock rows for the start day. It then resolves the customer name to a code and
 * inserts, claims or refreshes the lock row, or finds it held by another user. When the lock is
 * held and the connection returned "1", a grid DataStore is built from a generated SELECT over
 * ViewAppPackingListSKC and its rows are serialized. Otherwise the result is a "nodata", "editing
 * now" or "db connect error" message.
 */
using System;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[global::Sybase.PowerBuilder.PBGroup("n_webservice",global::Sybase.PowerBuilder.PBGroupType.NonVisualObject, @"", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", (string)null, @"webservice")]
public partial class c__n_webservice : global::Sybase.PowerBuilder.PBNonVisualObject {
		/// <summary>
		/// d goes to newconnectdb; comp is matched to comp_code; u is stored as modifyuser; df and
		/// dt bound orderdate, and df also picks the lock day; cus is matched to customer names;
		/// ptype is matched to deptcode and packingtype; dtype chooses the output format.
		/// </summary>
		[global::Sybase.PowerBuilder.PBFunction("json_getpackinglist", new string[]{"string","string","string","string","string","string","string","string"}, global::Sybase.PowerBuilder.PBModifier.None, global::Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual global::Sybase.PowerBuilder.PBString json_getpackinglist(global::Sybase.PowerBuilder.PBString d, global::Sybase.PowerBuilder.PBString comp, global::Sybase.PowerBuilder.PBString u, global::Sybase.PowerBuilder.PBString df, global::Sybase.PowerBuilder.PBString dt, global::Sybase.PowerBuilder.PBString cus, global::Sybase.PowerBuilder.PBString ptype, global::Sybase.PowerBuilder.PBString dtype) {
		// Holds the connection result until it is replaced by the serialized data or a message.
		global::Sybase.PowerBuilder.PBString lstr_ret=PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString my_str=PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString my_errtext=PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString my_sqlselect=PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBLong rows=PBLong.DefaultValue;
		global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore my_ds=default(global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore);
		global::Sybase.PowerBuilder.PBLong li_list=PBLong.DefaultValue;
		// Becomes true only when u ends up owning the lock row, and only then is the SELECT text
		// built.
		global::Sybase.PowerBuilder.PBBoolean insertlist=new PBBoolean(false);
		global::Sybase.PowerBuilder.PBString checkcus=PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString lockuser=PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBLong gen_id=PBLong.DefaultValue;

		// A null, blank or placeholder start date is replaced by a fixed default, so the range
		// filter and lock-day match always get a value.
		if (PBSystemFunctions.IsNull(df)|PBSystemFunctions.Trim(df)==@""|df==@"1900/01/01") {
			df=@"2020/01/01";
		}
		
		if (PBSystemFunctions.IsNull(dt)|PBSystemFunctions.Trim(dt)==@""|dt==@"1900/01/01") {
			dt=@"2025/12/31";
		}
		
		// Matched case-insensitively later; a value other than XML or JSON leaves the result as
		// the connection string even when rows are found.
		if (PBSystemFunctions.IsNull(dtype)|PBSystemFunctions.Trim(dtype)==@"") {
			dtype=@"XML";
		}
		
		// "--" matches the isnull(packingtype,'--') term in the query, so an empty ptype selects
		// rows whose packingtype is null.
		if (PBSystemFunctions.IsNull(ptype)|PBSystemFunctions.Trim(ptype)==@"") {
			ptype=@"--";
		}
		
		my_ds=((global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)(base.CreateInstance(typeof(global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore))));
		// The SQL below runs on sqlca whatever this returns; only the later check against "1"
		// decides whether data is retrieved.
		lstr_ret=newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// Lowercased so the stored modifyuser and the comparison with lockuser agree regardless of
		// caller casing.
		u=PBSystemFunctions.Lower(u);
		{
			// Removes all of this user's lock rows for the company on the df day, across every
			// customer and deptcode, so the count below can only find rows of other users.
			string[] sqlcommand_0_0=new string[]{@"delete from SyPackingOrderLockListSKC where comp_code = ",@" and lower (modifyuser)= ",@" and convert (date,packdatetime)= ",@" "};
			global::Sybase.PowerBuilder.IPBValue[] strParam_0=new global::Sybase.PowerBuilder.IPBValue[3]{comp,u,df};
			PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, new global::Sybase.PowerBuilder.DB.DBStatement(sqlcommand_0_0, strParam_0), new IPBValue[]{comp,u,df}, c__webservice.GetCurrentApplication().sqlca) ;
		}
		
		{
			global::Sybase.PowerBuilder.IPBValue[] outValues=new global::Sybase.PowerBuilder.IPBValue[1]{checkcus};
			// Matches cus against both customer name columns for type 'C' customers; top (1) keeps
			// a single code when several names match.
			string[] sqlcommand_1_0=new string[]{@"select top (1)cus_code  from mscust with (nolock)where comp_code = ",@" and cus_type ='C' and (cus_namee = ",@" or cus_namet = ",@")"};
			global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] varInfo=new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
			varInfo[0]=new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			global::Sybase.PowerBuilder.DB.DBStatement selectStmt=new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(sqlcommand_1_0, new IPBValue[]{comp,cus,cus}), varInfo);
			PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, selectStmt, new IPBValue[]{comp,cus,cus}, outValues, new PBDataType[]{PBDataType.String}, c__webservice.GetCurrentApplication().sqlca) ;
			checkcus=((global::Sybase.PowerBuilder.PBString)(outValues[0]));
		}
		
		if (PBSystemFunctions.IsNull(checkcus)|PBSystemFunctions.Trim(checkcus)==@"") {
				global::Sybase.PowerBuilder.IPBValue[] outValues=new global::Sybase.PowerBuilder.IPBValue[1]{checkcus};
				// Fallback lookup by name in the packing view; if this also finds nothing, the
				// method returns the message at once.
				string[] sqlcommand_1_0=new string[]{@"select top (1)cus_code  from ViewAppPackingListSKC with (nolock)where comp_code = ",@" and cus_name = ",@" "};
				global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] varInfo=new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
				varInfo[0]=new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
				global::Sybase.PowerBuilder.DB.DBStatement selectStmt=new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(sqlcommand_1_0, new IPBValue[]{comp,cus}), varInfo);
				PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, selectStmt, new IPBValue[]{comp,cus}, outValues, new PBDataType[]{PBDataType.String}, c__webservice.GetCurrentApplication().sqlca) ;
				checkcus=((global::Sybase.PowerBuilder.PBString)(outValues[0]));
				if (PBSystemFunctions.IsNull(checkcus)|PBSystemFunctions.Trim(checkcus)==@"") {
					return (PBString)( @"can not found match customer code");
				}
		}
		
		{
			global::Sybase.PowerBuilder.IPBValue[] outValues=new global::Sybase.PowerBuilder.IPBValue[1]{li_list};
			// Counts lock rows for this customer code, deptcode equal to ptype and the df day.
			string[] sqlcommand_1_0=new string[]{@"select count (comp_code) from SyPackingOrderLockListSKC with (nolock)   where comp_code = ",@" and cus_code = ",@" and deptcode = ",@" and convert (date,packdatetime)= ",@" "};
			global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] varInfo=new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
			varInfo[0]=new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			global::Sybase.PowerBuilder.DB.DBStatement selectStmt=new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(sqlcommand_1_0, new IPBValue[]{comp,checkcus,ptype,df}), varInfo);
			PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, selectStmt, new IPBValue[]{comp,checkcus,ptype,df}, outValues, new PBDataType[]{PBDataType.Long}, c__webservice.GetCurrentApplication().sqlca) ;
			li_list=((global::Sybase.PowerBuilder.PBLong)(outValues[0]));
		}
		
		// No lock exists, so a new one is written for u; ptype fills both deptcode and deptname,
		// and cus_name gets the raw cus text.
		if (PBSystemFunctions.IsNull(li_list)|li_list<=new PBInt(0)) {
				string[] sqlcommand_1_0=new string[]{@"insert into SyPackingOrderLockListSKC (comp_code,cus_code,cus_name,deptcode,deptname,packdatetime,modifyuser,modifydatetime)   values (",@",",@",",@",",@",",@",",@",",@",getdate ())"};
				PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, new global::Sybase.PowerBuilder.DB.DBStatement(sqlcommand_1_0, new IPBValue[]{comp,checkcus,cus,ptype,ptype,df,u}), new IPBValue[]{comp,checkcus,cus,ptype,ptype,df,u}, c__webservice.GetCurrentApplication().sqlca) ;
				insertlist=new PBBoolean(true);
		}
		else
		{
			{
				global::Sybase.PowerBuilder.IPBValue[] outValues=new global::Sybase.PowerBuilder.IPBValue[2]{lockuser,gen_id};
				// Reads the owner and gen_id of the existing lock so it can be claimed, refreshed
				// or left alone.
				string[] sqlcommand_1_0=new string[]{@"select modifyuser,gen_id  from SyPackingOrderLockListSKC with (nolock)   where comp_code = ",@" and cus_code = ",@" and deptcode = ",@" and convert (date,packdatetime)= ",@" "};
				global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] varInfo=new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[2];
				varInfo[0]=new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
				varInfo[1]=new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
				global::Sybase.PowerBuilder.DB.DBStatement selectStmt=new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(sqlcommand_1_0, new IPBValue[]{comp,checkcus,ptype,df}), varInfo);
				PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, selectStmt, new IPBValue[]{comp,checkcus,ptype,df}, outValues, new PBDataType[]{PBDataType.String,PBDataType.Long}, c__webservice.GetCurrentApplication().sqlca) ;
				lockuser=((global::Sybase.PowerBuilder.PBString)(outValues[0]));
				gen_id=((global::Sybase.PowerBuilder.PBLong)(outValues[1]));
			}
			
			// A lock row with no owner is claimed by setting modifyuser to u.
			if (PBSystemFunctions.IsNull(lockuser)|PBSystemFunctions.Trim(lockuser)==@"") {
					string[] sqlcommand_1_0=new string[]{@"update SyPackingOrderLockListSKC set modifyuser = ",@",modifydatetime = getdate ()where gen_id = ",@" and comp_code = ",@" "};
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new global::Sybase.PowerBuilder.DB.DBStatement(sqlcommand_1_0, new IPBValue[]{u,gen_id,comp}), new IPBValue[]{u,gen_id,comp}, c__webservice.GetCurrentApplication().sqlca) ;
					insertlist=new PBBoolean(true);
			}
			else if (PBSystemFunctions.Lower(lockuser)!=PBSystemFunctions.Lower(u)) {
					insertlist=new PBBoolean(false);
			}
			else
			{
					// u already owns the lock, so only its timestamp is refreshed.
					string[] sqlcommand_1_0=new string[]{@"update SyPackingOrderLockListSKC set modifydatetime = getdate ()where gen_id = ",@" and comp_code = ",@" "};
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new global::Sybase.PowerBuilder.DB.DBStatement(sqlcommand_1_0, new IPBValue[]{gen_id,comp}), new IPBValue[]{gen_id,comp}, c__webservice.GetCurrentApplication().sqlca) ;
					insertlist=new PBBoolean(true);
			}
		}
		
		if (insertlist) {
				if (PBSystemFunctions.Lower(u)==@"admin"|PBSystemFunctions.Lower(u)==@"supervisor"|PBSystemFunctions.Lower(u)==@"sv") {
					// Each value passes through of_sqlquote inside quotes; cus uses an N'' literal
					// for Unicode names, and orderdate is compared by date so both df and dt are
					// inclusive.
					my_sqlselect=(@" SELECT     productcode, pdesc, Unit, convert(decimal(18,2),qty) as qty, order_no, packitemdonestatus, isnoproduct, deptname, packingtype, gen_id, totalpcs ")+(@" FROM         ViewAppPackingListSKC with (nolock) ")+(@" where comp_code='")+of_sqlquote(comp)+(@"' and isnull(packingtype,'--')='")+of_sqlquote(ptype)+(@"' and cus_name=N'")+of_sqlquote(cus)+(@"' ")+(@" and convert(date,orderdate) between '")+of_sqlquote(df)+(@"' and '")+of_sqlquote(dt)+(@"' ")+(@" order by order_no,productcode ");
				} else {
					my_sqlselect=(@" SELECT     productcode, pdesc, Unit,  convert(decimal(18,2),qty) as qty, order_no, packitemdonestatus, isnoproduct, deptname, packingtype, gen_id, totalpcs ")+(@" FROM         ViewAppPackingListSKC with (nolock) ")+(@" where comp_code='")+of_sqlquote(comp)+(@"' and isnull(packingtype,'--')='")+of_sqlquote(ptype)+(@"' and cus_name=N'")+of_sqlquote(cus)+(@"' ")+(@" and convert(date,orderdate) between '")+of_sqlquote(df)+(@"' and '")+of_sqlquote(dt)+(@"' ")+(@" order by order_no,productcode ");
				}
		}
		
		if (lstr_ret==@"1") {
					// Generates grid DataWindow syntax from the SELECT text; any syntax error text
					// lands in my_errtext.
					my_ds.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(my_sqlselect, @"style(type=grid),column(font.facename='arial',font.size=60))", ref my_errtext)) ;
					my_ds.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
					// Retrieve gives the row count, or a negative value on failure, which falls to
					// the branches below.
					rows=my_ds.Retrieve();
					if (rows>new PBInt(0)) {
						PBString upperdtype= PBSystemFunctions.Upper(dtype);
						if (upperdtype==@"XML") {
							// Returns the retrieved rows as XML text.
							my_str=my_ds.Describe(@"datawindow.data.XML");
							lstr_ret=my_str;
						}
						else if (upperdtype==@"JSON")
						{
							// add_jsonbigdata builds the JSON text from the DataStore.
							lstr_ret=add_jsonbigdata(my_ds);
						}
					}
					else if (PBSystemFunctions.IsNull(lockuser)|PBSystemFunctions.Trim(lockuser)==@"") {
						lstr_ret=(PBString)( (@"nodata: ")+lstr_ret);
					}
					else
					{
						// Reached when the lock row had an owner and no rows came back, e.g.
						// another user "bob" gives "bob user editing now...".
						lstr_ret=(PBString)( lockuser+(@" user editing now..."));
					}
		}
		else
		{
			// Prefixes whatever newconnectdb returned, e.g. a returned "0" becomes "db connect
			// error: 0".
			lstr_ret=(PBString)( (@"db connect error: ")+lstr_ret);
		}
		((global::Sybase.PowerBuilder.IPBSession)(PBSession.CurrentSession)).DestroyObject(my_ds);
		
		// Holds serialized rows, a message, or the bare connection result when dtype is neither
		// XML nor JSON.
		return lstr_ret;
	}

}
