/*
 * Three web methods that share one pattern: fill in defaults for blank inputs, connect through
 * newconnectdb, run SQL on the shared sqlca transaction, and reply with text. The two list methods
 * build a select string, load it into a temporary DataStore, and return its rows as XML or JSON.
 * The release method only deletes rows and returns "true" or "false". Each method creates its
 * DataStore after the input checks and destroys it before every later return, so a new exit path
 * must also destroy it.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;

public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject 
{
#pragma warning disable

	/// <summary>
	/// Doubles each single quote so the value can sit inside a quoted SQL literal. For example, a'b
	/// becomes a''b. A null value comes back unchanged.
	/// </summary>
	private PBString of_sqlstring(PBString as_value)
	{
		if ((bool)((PBBoolean)(PBSystemFunctions.IsNull(as_value))))
		{
			return as_value;
		}
		return new PBString(as_value.ToString().Replace("'", "''"));
	}

	/// <summary>
	/// Returns the customers that still have packing items not marked 'Y' for one company and
	/// packing type, within a date range.
	/// </summary>
	[PBFunction(@"json_getpackingcustomernotdone", new string[] { @"STRING",@"STRING",@"STRING",@"STRING",@"STRING",@"STRING",@"STRING" }, Modifier.Public, PBFunctionType.eFunction)]
	public virtual PBString json_getpackingcustomernotdone(PBString d, PBString comp, PBString u, PBString df, PBString dt, PBString dept, PBString dtype)
	{
		var json = PBString.DefaultValue;
		var xml = PBString.DefaultValue;
		var r1 = PBString.DefaultValue;
		var Cust_list = PBString.DefaultValue;
		var ls_msg = PBString.DefaultValue;
		var li_rowcount = PBLong.DefaultValue;
		var li_rtn = PBInt.DefaultValue;
		PBDataStore dsdb = null;
		var jsonstr = PBLong.DefaultValue;
		var txtstr = PBString.DefaultValue;
		var blnclear = true;
		var dfrom = PBDateTime.DefaultValue;
		var dto = PBDateTime.DefaultValue;
		var Pstatus = PBString.DefaultValue;
		var dpacktype = PBString.DefaultValue;
		// A null, blank or 1900/01/01 start date is replaced with a fixed default. The end date
		// below follows the same rule.
		if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(df)) || (PBSystemFunctions.Trim(df) == "") || (df == "1900/01/01"))))
		{
			 df = new PBString("2020/01/01");
		}
		if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(dt)) || (PBSystemFunctions.Trim(dt) == "") || (dt == "1900/01/01"))))
		{
			 dt = new PBString("2025/12/31");
		}
		if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(dtype)) || (PBSystemFunctions.Trim(dtype) == ""))))
		{
			 dtype = new PBString("XML");
		}
		// A packing type name is required. The call stops here, before any DataStore or connection
		// exists.
		if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(dept)) || (PBSystemFunctions.Trim(dept) == ""))))
		{
			 return new PBString("no department found");
		}

		dsdb = (PBDataStore)base.CreateInstance(typeof(PBDataStore), new object[0]);
		// r1 keeps the connect helper's result. Only "1" counts as connected at the check further
		// down; anything else is returned behind a "db connect error: " prefix.
		r1 = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		
		IPBValue[] outValues1 = new IPBValue[] {txtstr};
		// The packing type name must match an msdept row for the company. If none matches, the
		// call stops with a message.
		DBStatement stmtText1 = new DBStatement(new string[] {@"select top (1)DeptNO  from msdept with (nolock)where comp_code = ",@" and deptname = ",@" "}, new IPBValue[] {comp,dept});
		DBOutputVarInfo[] outInfo1 = new DBOutputVarInfo[1];
		outInfo1[0] = new DBOutputVarInfo(false);
		DBStatement selectStmt1 = new DBStatement(stmtText1, outInfo1);
		PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, selectStmt1, new IPBValue[] {comp,dept}, outValues1, new PBDataType[] {PBDataType.eString}, c__webservice.GetCurrentApplication().sqlca);
		txtstr=(PBString)outValues1[0];
		if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(txtstr)) || (PBSystemFunctions.Trim(txtstr) == ""))))
		{
			((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(dsdb);
			return new PBString("no department code found");
		}

		if ((bool)((PBBoolean)((PBSystemFunctions.Lower(u) == "admin") || (PBSystemFunctions.Lower(u) == "jsmith") || (PBSystemFunctions.Lower(u) == "js"))))
		{
			// The view's Packingtype column is compared with the name passed in dept, not with the
			// code found above. Only the date part of orderdate is compared, so both ends of the
			// range are inclusive whole days.
			Pstatus =new PBString(" SELECT   distinct  cus_code,cus_name FROM ViewAppPackingListVELVEVIO where Packingtype ='")+of_sqlstring(dept)+new PBString("' and comp_code='")+of_sqlstring(comp)+new PBString("' ")+new PBString(" and convert(date,orderdate) between '")+of_sqlstring(df)+new PBString("' and '")+of_sqlstring(dt)+new PBString("'  and packitemdonestatus<>'Y' order by cus_code ");
		}
		else
		{
			Pstatus =new PBString(" SELECT   distinct  cus_code,cus_name FROM ViewAppPackingListVELVEVIO where Packingtype ='")+of_sqlstring(dept)+new PBString("' and comp_code='")+of_sqlstring(comp)+new PBString("' ")+new PBString(" and convert(date,orderdate) between '")+of_sqlstring(df)+new PBString("' and '")+of_sqlstring(dt)+new PBString("' and packitemdonestatus<>'Y'  order by cus_code ");
		}


		if ((bool)((PBBoolean)(r1 == "1")))
		{
		// The DataStore's columns come from the select text, so the reply fields are cus_code and
		// cus_name.
		dsdb.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(Pstatus ,new PBString(@"style(type=grid),column(font.facename='arial',font.size=60))"),ref Cust_list));
		dsdb.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
		li_rowcount=dsdb.Retrieve();
		if ((bool)(li_rowcount > 0))
		{
			// The format match ignores letter case. A value other than XML or JSON leaves r1 at
			// "1", so the reply is just "1".
			var ls_type = PBSystemFunctions.Upper(dtype);
			if ((bool)((PBBoolean)(ls_type == "XML")))
			{
				//XML
				xml=dsdb.Describe(new PBString(@"datawindow.data.XML"));
				r1=xml;
			}
			else if ((bool)((PBBoolean)(ls_type == "JSON")))
			{
				//JSON
				r1=add_jsonbigdata(dsdb);
			}
		}
		 else
		{
			// With a good connection r1 is still "1" here, so an empty result reads "nodata: 1".
			r1=new PBString("nodata: ")+r1;
		}
		}
		 else
		{
			r1=new PBString("db connect error: ")+r1;
		}

		((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(dsdb);
		return r1;
		
	}

	/// <summary>
	/// Returns the newest order in ViewTmsOrderList for one company and reference number, in XML or
	/// JSON.
	/// </summary>
	[PBFunction(@"json_tms_orderdetails", new string[] { @"STRING",@"STRING",@"STRING",@"STRING",@"STRING" }, Modifier.Public, PBFunctionType.eFunction)]
	public virtual PBString json_tms_orderdetails(PBString d, PBString comp, PBString u, PBString o, PBString dtype)
	{
		var json = PBString.DefaultValue;
		var xml = PBString.DefaultValue;
		var r1 = PBString.DefaultValue;
		var Cust_list = PBString.DefaultValue;
		var ls_msg = PBString.DefaultValue;
		var li_rowcount = PBLong.DefaultValue;
		var li_rtn = PBInt.DefaultValue;
		PBDataStore dsdb = null;
		var jsonstr = PBLong.DefaultValue;
		var txtstr = PBString.DefaultValue;
		var blnclear = true;
		var dfrom = PBDateTime.DefaultValue;
		var dto = PBDateTime.DefaultValue;
		var Pstatus = PBString.DefaultValue;
		if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(dtype)) || (PBSystemFunctions.Trim(dtype) == ""))))
		{
			 dtype = new PBString("XML");
		}
		// A reference number is required. The call stops before any DataStore is created.
		if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(o)) || (PBSystemFunctions.Trim(o) == ""))))
		{
			 return new PBString("no refno pass");
		}

		dsdb = (PBDataStore)base.CreateInstance(typeof(PBDataStore), new object[0]);
		r1 = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		
		IPBValue[] outValues1 = new IPBValue[] {txtstr};
		// Looks up the user's department in lower case. A missing or blank result becomes an empty
		// string.
		DBStatement stmtText1 = new DBStatement(new string[] {@"select top (1)lower (department) from syuser with (nolock)where comp_code = ",@" and lower (user_id)= ",@" "}, new IPBValue[] {comp,u});
		DBOutputVarInfo[] outInfo1 = new DBOutputVarInfo[1];
		outInfo1[0] = new DBOutputVarInfo(false);
		DBStatement selectStmt1 = new DBStatement(stmtText1, outInfo1);
		PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, selectStmt1, new IPBValue[] {comp,u}, outValues1, new PBDataType[] {PBDataType.eString}, c__webservice.GetCurrentApplication().sqlca);
		txtstr=(PBString)outValues1[0];
		if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(txtstr)) || (PBSystemFunctions.Trim(txtstr) == ""))))
		{
			txtstr = new PBString("");
		}

		if ((bool)((PBBoolean)(PBSystemFunctions.Pos(u,new PBString("@")) > 0)))
		{
			PBSystemFunctions.Right(u,PBSystemFunctions.Len(u) - PBSystemFunctions.Pos(u,new PBString("@")));
		}
		 else if ((bool)((PBBoolean)(PBSystemFunctions.Lower(u) == "admin")))
		{
			new PBString("");
		}

		// The three listed user names may see any order with status '0' through '12'. Every other
		// user sees only orders with status '2' through '8' where drivername equals u.
		if ((bool)((PBBoolean)((PBSystemFunctions.Lower(u) == "admin") || (PBSystemFunctions.Lower(u) == "jsmith") || (PBSystemFunctions.Lower(u) == "js"))))
		{
			// top (1) with plandeliverydate desc keeps only the order with the latest planned
			// delivery date when several match.
			Pstatus =new PBString(" SELECT top (1) comp_code, plandeliverydate, addrcode, pickupcontact, pickupaddr, pickupdistrict, pickupcountry, cusdelcode, cusdelcontact, cusdeladdr, ")+new PBString(" cusdeldistrict, cusdelcountry, ref_no, pickupdate, pickuptime, cusdeldate, ")+new PBString(" cusdeltime, orderstatus, drivername, carlicense, orderno, pickuptel, cusdeltel, orderissuedate, orderissuetime ")+new PBString(" FROM         ViewTmsOrderList ")+new PBString(" WHERE     (comp_code = '")+of_sqlstring(comp)+new PBString("') and isnull(ref_no,'')='")+of_sqlstring(o)+new PBString("' ")+new PBString(" and orderstatus between '0' and '12' ")+new PBString(" ORDER BY comp_code, plandeliverydate desc ");
		}
		else
		{
			Pstatus =new PBString(" SELECT top (1) comp_code, plandeliverydate, addrcode, pickupcontact, pickupaddr, pickupdistrict, pickupcountry, cusdelcode, cusdelcontact, cusdeladdr, ")+new PBString(" cusdeldistrict, cusdelcountry, ref_no, pickupdate, pickuptime, cusdeldate, ")+new PBString(" cusdeltime, orderstatus, drivername, carlicense, orderno, pickuptel, cusdeltel, orderissuedate, orderissuetime ")+new PBString(" FROM         ViewTmsOrderList ")+new PBString(" WHERE     (comp_code = '")+of_sqlstring(comp)+new PBString("') and isnull(ref_no,'')='")+of_sqlstring(o)+new PBString("' ")+new PBString(" and orderstatus between '2' and '8' and drivername='")+of_sqlstring(u)+new PBString("' ")+new PBString(" ORDER BY comp_code, plandeliverydate desc ");
		}


		// The reply follows the same rules as the customer list: XML or JSON on rows, "nodata: 1"
		// on none, and a prefixed connect result on failure.
		if ((bool)((PBBoolean)(r1 == "1")))
		{
		dsdb.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(Pstatus ,new PBString(@"style(type=grid),column(font.facename='arial',font.size=60))"),ref Cust_list));
		dsdb.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
		li_rowcount=dsdb.Retrieve();
		if ((bool)(li_rowcount > 0))
		{
			var ls_type = PBSystemFunctions.Upper(dtype);
			if ((bool)((PBBoolean)(ls_type == "XML")))
			{
				//XML
				xml=dsdb.Describe(new PBString(@"datawindow.data.XML"));
				r1=xml;
			}
			else if ((bool)((PBBoolean)(ls_type == "JSON")))
			{
				//JSON
				r1=add_jsonbigdata(dsdb);
			}
		}
		 else
		{
			r1=new PBString("nodata: ")+r1;
		}
		}
		 else
		{
			r1=new PBString("db connect error: ")+r1;
		}

		((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(dsdb);
		return r1;
		
	}

	/// <summary>
	/// Removes the packing order lock rows a user holds for one company and one day.
	/// </summary>
	[PBFunction(@"json_releasepackorder", new string[] { @"STRING",@"STRING",@"STRING",@"STRING",@"STRING",@"STRING" }, Modifier.Public, PBFunctionType.eFunction)]
	public virtual PBString json_releasepackorder(PBString d, PBString comp, PBString u, PBString df, PBString dt, PBString dtype)
	{
		var xml = PBString.DefaultValue;
		var r1 = PBString.DefaultValue;
		var Cust_list = PBString.DefaultValue;
		var li_rowcount = PBLong.DefaultValue;
		var li_rtn = PBInt.DefaultValue;
		PBDataStore dsdb = null;
		var jsonstr = PBLong.DefaultValue;
		var Pstatus = PBString.DefaultValue;
		if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(dtype)) || (PBSystemFunctions.Trim(dtype) == ""))))
		{
			 dtype = new PBString("XML");
		}

		dsdb = (PBDataStore)base.CreateInstance(typeof(PBDataStore), new object[0]);
		r1 = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		
		// Only the date part of packdatetime is compared with df, so every lock the user made that
		// day is removed. The delete runs before the connect result is checked.
		DBStatement deleteStmt1 = new DBStatement(new string[] {@"delete from SyPackingOrderLockListVELVEVIO where comp_code = ",@" and modifyuser = ",@" and convert (date,packdatetime)= ",@" "}, new IPBValue[] {comp,u,df});
		PBSQL.Delete(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, deleteStmt1, new IPBValue[] {comp,u,df}, c__webservice.GetCurrentApplication().sqlca);
		// A negative SQLCode means the delete failed. A delete that matches no rows gives SQLCode
		// 100, which is not negative and still counts as success.
		if ((bool)((PBBoolean)(r1 == "1")) && !(bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < (PBLong)new PBInt(0)))
		{
			// Both formats give the same "true". Any other format leaves r1 at the connect result
			// "1".
			var ls_type = PBSystemFunctions.Upper(dtype);
			if ((bool)((PBBoolean)(ls_type == "XML")))
			{
				//XML
				r1=new PBString("true");
			}
			else if ((bool)((PBBoolean)(ls_type == "JSON")))
			{
				//JSON
				r1=new PBString("true");
			}
		}
		 else
		{
			// This is the reply when the connection failed or the delete returned an error.
			r1=new PBString("false");
		}

		((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(dsdb);
		return r1;
		
	}

#pragma warning restore
}
