/*
 * Exposes three web-service events: two paged product searches and a user self-registration. Both
 * searches connect through newconnectdb using d, build a filter and an execute statement for
 * dbo.Pagination, and run it through a temporary DataStore on the application's shared sqlca. They
 * return the DataWindow XML passed through wf_data, or an "error: " text. insertregister uses the
 * same shared sqlca, looks the user id up in SyUser, and then inserts a SyUser row and an MsCust
 * row that are committed together. CurrentRuntime supplies the session runtime handle that every
 * embedded PBSQL call needs.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;

public partial class c__n_webservice : PBNonVisualObject
{
	/// <summary>
	/// On success this returns the wf_data result for the requested page. It returns "error: no row
	/// return" when the page is empty, or "error: " plus the connect result when newconnectdb does
	/// not return "1". desc is matched against both Description and ProductId.
	/// </summary>
	[PBFunction(@"searchproductbyname", new string[] { "string", "string", "string", "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.Event)]
	public virtual PBString searchproductbyname(PBString d, PBString comp, PBString u, PBString cus, PBString desc, PBString page, PBString pagesize)
	{
		var loc_connect = PBString.DefaultValue;
		var loc_xml = PBString.DefaultValue;
		var loc_syntaxerror = PBString.DefaultValue;
		var loc_rc = PBLong.DefaultValue;
		PBDataStore loc_ds = null;
		var loc_query_table = PBString.DefaultValue;
		var loc_displacementcolumn = PBString.DefaultValue;
		var loc_condition = PBString.DefaultValue;
		var loc_sqlsentence = PBString.DefaultValue;
		var loc_displayrange = PBString.DefaultValue;
		var loc_startrecordnum = PBString.DefaultValue;
		var loc_returnmessage = PBString.DefaultValue;
		var loc_totalrecord = PBString.DefaultValue;
		var loc_totalpage = PBString.DefaultValue;
		// The DataStore is created before any branch and destroyed just before the single return,
		// so every path releases it; an early return added in between would skip that.
		loc_ds = (PBDataStore)CreateInstance(typeof(PBDataStore), new object[0]);
		if (PBSystemFunctions.IsNull(loc_connect))
		{
			loc_connect = @"";
		}
		// Connects the application-wide sqlca with the settings named by d. Only the exact result
		// "1" lets the query run; any other text is passed back behind "error: ".
		loc_connect = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		loc_displayrange = @" dbo.Pagination ";
		// Twelve columns are requested here, and the 12 passed to wf_data below matches this
		// count.
		loc_displacementcolumn = @" ProductID, Description, StockQTY, PriceS, WebImagePath, Unit, Discount1, Discount2, Udf01, Udf02, Udf03, Udf04 ";
		// The sort column comes from the AppSelectAllProductByPageSort setting, trimmed and
		// upper-cased, and a null or blank setting falls back to ProductID. It is padded with
		// spaces because it is spliced into the statement text.
		if ((PBSystemFunctions.IsNull(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv((PBString)"AppSelectAllProductByPageSort", (PBInt)2)))) ||
			 PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv((PBString)"AppSelectAllProductByPageSort", (PBInt)2))) == ""))
		{
			loc_startrecordnum = @" ProductID ";
		}
		else
		{
			loc_startrecordnum = @" " + PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv((PBString)"AppSelectAllProductByPageSort", (PBInt)2))) + @" ";
		}
		loc_query_table = @"v_apps_selectallproductbypage";
		// Fixed values sent as the total-record, total-page and return-message arguments of
		// dbo.Pagination.
		loc_totalrecord = @"10000";
		loc_totalpage = @"10000";
		loc_returnmessage = @"";
		// A blank or null user becomes guest, and a guest never reaches the per-customer branch
		// below. A whitespace-only cus is reduced to empty so that it fails the cus != "" test.
		if ((PBSystemFunctions.IsNull(u) || PBSystemFunctions.Trim(u) == ""))
		{
			u = @"guest";
		}
		if ((PBSystemFunctions.IsNull(cus) || PBSystemFunctions.Trim(cus) == ""))
		{
			cus = @"";
		}
		// Customer-specific data is used only when AppEnableMultiCusPrice is Y and both a real
		// user and a customer code are given. In that case the query reads
		// v_apps_selectallproductbyCust and also filters by cus_code.
		if ((PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv((PBString)"AppEnableMultiCusPrice", (PBInt)2))) == @"Y" &&
			 u != @"guest" &&
			 cus != @""))
		{
			// The condition is sent inside a single-quoted argument, so its own quotes are written
			// doubled. For comp A01 and desc pen, the server receives comp_code= 'A01' AND
			// (Description Like '%pen%' or ProductId Like '%pen%').
			loc_condition = @" comp_code=" + @" ''" + EscapeQuotes(comp, "''''") + @"'' " + @" AND cus_code=" + @" ''" + EscapeQuotes(cus, "''''") + @"'' " + @" AND (Description Like ''%" + EscapeQuotes(desc, "''''") + @"%'' " + @" or ProductId Like ''%" + EscapeQuotes(desc, "''''") + @"%'' " + @" ) ";
			loc_query_table = @"v_apps_selectallproductbyCust";
		}
		else
		{
			loc_condition = @" comp_code=" + @" ''" + EscapeQuotes(comp, "''''") + @"'' " + @" AND (Description Like ''%" + EscapeQuotes(desc, "''''") + @"%'' " + @" or ProductId Like ''%" + EscapeQuotes(desc, "''''") + @"%'' " + @" ) ";
			loc_query_table = @"v_apps_selectallproductbypage";
		}
		// Arguments are positional: page, pagesize, view name, column list, sort column,
		// condition, the two totals and the message. Reordering them changes what the procedure
		// receives.
		loc_sqlsentence = @"execute  " + loc_displayrange + @" '" + EscapeQuotes(page, "''") + @"','" + EscapeQuotes(pagesize, "''") + @"','" + loc_query_table + @"','" + loc_displacementcolumn + @"','" + loc_startrecordnum + @"','" + loc_condition + @"','" + loc_totalrecord + @"','" + loc_totalpage + @"','" + loc_returnmessage + @"' ";
		if ((PBString)loc_connect == "1")
		{
			// The DataStore definition is generated from the execute statement itself in grid
			// style, then bound to sqlca before Retrieve.
			loc_ds.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL((PBString)loc_sqlsentence, @"style(type=grid),column(font.facename='arial',font.size=60))", ref loc_syntaxerror));
			loc_ds.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			loc_rc = loc_ds.Retrieve();
			// The Retrieve result is overwritten by RowCount, so only the number of rows held
			// decides between XML output and the no-row error.
			loc_rc = loc_ds.RowCount();
			if ((PBLong)loc_rc > (PBLong)0)
			{
				loc_xml = (PBString)loc_ds.Describe(@"datawindow.data.XML");
				loc_connect = (PBString)this.wf_data((PBString)loc_xml, (PBLong)12);
			}
			else
			{
				loc_connect = @"error: no row return";
			}
		}
		else
		{
			loc_connect = @"error: " + loc_connect;
		}
		((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object)loc_ds);
		return loc_connect;
	}
	
	/// <summary>
	/// Follows the same flow as searchproductbyname, but code is matched only against ProductID.
	/// Five columns are returned, matching the 5 passed to wf_data.
	/// </summary>
	[PBFunction(@"searchproductbycode", new string[] { "string", "string", "string", "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.Event)]
	public virtual PBString searchproductbycode(PBString d, PBString comp, PBString u, PBString cus, PBString code, PBString page, PBString pagesize)
	{
		var loc_connect = PBString.DefaultValue;
		var loc_xml = PBString.DefaultValue;
		var loc_syntaxerror = PBString.DefaultValue;
		var loc_rc = PBLong.DefaultValue;
		PBDataStore loc_ds = null;
		var loc_query_table = PBString.DefaultValue;
		var loc_displacementcolumn = PBString.DefaultValue;
		var loc_condition = PBString.DefaultValue;
		var loc_sqlsentence = PBString.DefaultValue;
		var loc_displayrange = PBString.DefaultValue;
		var loc_startrecordnum = PBString.DefaultValue;
		var loc_returnmessage = PBString.DefaultValue;
		var loc_totalrecord = PBString.DefaultValue;
		var loc_totalpage = PBString.DefaultValue;
		loc_ds = (PBDataStore)CreateInstance(typeof(PBDataStore), new object[0]);
		if (PBSystemFunctions.IsNull(loc_connect))
		{
			loc_connect = @"";
		}
		loc_connect = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		loc_displayrange = @" dbo.Pagination ";
		loc_displacementcolumn = @" ProductID,Description,StockQTY,PriceS,WebImagePath ";
		if ((PBSystemFunctions.IsNull(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv((PBString)"AppSelectAllProductByPageSort", (PBInt)2)))) ||
			 PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv((PBString)"AppSelectAllProductByPageSort", (PBInt)2))) == ""))
		{
			loc_startrecordnum = @" ProductID ";
		}
		else
		{
			loc_startrecordnum = @" " + PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv((PBString)"AppSelectAllProductByPageSort", (PBInt)2))) + @" ";
		}
		loc_query_table = @"v_apps_selectallproductbypage";
		loc_totalrecord = @"10000";
		loc_totalpage = @"10000";
		loc_returnmessage = @"";
		if ((PBSystemFunctions.IsNull(u) || PBSystemFunctions.Trim(u) == ""))
		{
			u = @"guest";
		}
		if ((PBSystemFunctions.IsNull(cus) || PBSystemFunctions.Trim(cus) == ""))
		{
			cus = @"";
		}
		if ((PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv((PBString)"AppEnableMultiCusPrice", (PBInt)2))) == @"Y" &&
			 u != @"guest" &&
			 cus != @""))
		{
			loc_condition = @" comp_code=" + @" ''" + EscapeQuotes(comp, "''''") + @"'' " + @" AND cus_code=" + @" ''" + EscapeQuotes(cus, "''''") + @"'' " + @" AND ProductID Like ''%" + EscapeQuotes(code, "''''") + @"%'' ";
			loc_query_table = @"v_apps_selectallproductbyCust";
		}
		else
		{
			loc_condition = @" comp_code=" + @" ''" + EscapeQuotes(comp, "''''") + @"'' " + @" AND ProductID Like ''%" + EscapeQuotes(code, "''''") + @"%'' ";
			loc_query_table = @"v_apps_selectallproductbypage";
		}
		loc_sqlsentence = @"execute  " + loc_displayrange + @" '" + EscapeQuotes(page, "''") + @"','" + EscapeQuotes(pagesize, "''") + @"','" + loc_query_table + @"','" + loc_displacementcolumn + @"','" + loc_startrecordnum + @"','" + loc_condition + @"','" + loc_totalrecord + @"','" + loc_totalpage + @"','" + loc_returnmessage + @"' ";
		if ((PBString)loc_connect == "1")
		{
			loc_ds.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL((PBString)loc_sqlsentence, @"style(type=grid),column(font.facename='arial',font.size=60))", ref loc_syntaxerror));
			loc_ds.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			loc_rc = loc_ds.Retrieve();
			loc_rc = loc_ds.RowCount();
			if ((PBLong)loc_rc > (PBLong)0)
			{
				loc_xml = (PBString)loc_ds.Describe(@"datawindow.data.XML");
				loc_connect = (PBString)this.wf_data((PBString)loc_xml, (PBLong)5);
			}
			else
			{
				loc_connect = @"error: no row return";
			}
		}
		else
		{
			loc_connect = @"error: " + loc_connect;
		}
		((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object)loc_ds);
		return loc_connect;
	}
	
	/// <summary>
	/// Returns true only when a new user and a new customer row were both inserted and committed.
	/// It returns false for a missing comp, u or userid, a failed connection, an insert error, or a
	/// user id that already exists in comp.
	/// </summary>
	[PBFunction(@"insertregister", new string[] { "string", "string", "string", "string", "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.Event)]
	public virtual PBBoolean insertregister(PBString d, PBString comp, PBString u, PBString userid, PBString password, PBString fullname, PBString mobile, PBString email)
	{
		var loc_count = PBLong.DefaultValue;
		var loc_now = PBDateTime.DefaultValue;
		if ((PBSystemFunctions.IsNull(comp) || PBSystemFunctions.Trim(comp) == ""))
		{
			return (PBBoolean)false;
		}
		if ((PBSystemFunctions.IsNull(u) || PBSystemFunctions.Trim(u) == ""))
		{
			return (PBBoolean)false;
		}
		if ((PBSystemFunctions.IsNull(userid) || PBSystemFunctions.Trim(userid) == ""))
		{
			return (PBBoolean)false;
		}
		// Optional fields are set to empty strings so that null values never reach the inserts.
		if ((PBSystemFunctions.IsNull(password) || PBSystemFunctions.Trim(password) == ""))
		{
			password = @"";
		}
		if ((PBSystemFunctions.IsNull(fullname) || PBSystemFunctions.Trim(fullname) == ""))
		{
			fullname = @"";
		}
		if ((PBSystemFunctions.IsNull(mobile) || PBSystemFunctions.Trim(mobile) == ""))
		{
			mobile = @"";
		}
		if ((PBSystemFunctions.IsNull(email) || PBSystemFunctions.Trim(email) == ""))
		{
			email = @"";
		}
		// Built once so that crt_date and openningdate in the customer row carry the same
		// timestamp.
		loc_now = PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)PBSystemFunctions.Today()), PBSystemFunctions.Time((PBAny)PBSystemFunctions.Now()));
		PBString loc_connect = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// Unlike the searches, this method also accepts a transaction that is already connected.
		if (!(bool)(loc_connect == "1" | loc_connect == "Transaction already connected"))
		{
			return (PBBoolean)false;
		}
		IPBValue[] loc_into = new IPBValue[] { (IPBValue)(object)loc_count };
		// Text fragments alternate with the bound values, comp then userid, so the count only
		// looks for this user id within this company.
		DBStatement loc_select = new DBStatement(
			new DBStatement(new string[] { @"select distinct count (user_id) from syuser with (nolock)where comp_code = ", @" and user_id = ", @" " }, new IPBValue[] { (IPBValue)comp, (IPBValue)userid }),
			new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
		PBSQL.Select(CurrentRuntime(), loc_select, new IPBValue[] { (IPBValue)comp, (IPBValue)userid }, loc_into, new PBDataType[] { PBDataType.Long }, c__webservice.GetCurrentApplication().sqlca);
		loc_count = (PBLong)(object)loc_into[0];
		// This commit closes the transaction opened by the lookup before the inserts start.
		PBSQL.Commit(CurrentRuntime(), c__webservice.GetCurrentApplication().sqlca);
		// A null count is treated like zero, so registration goes ahead.
		if (PBSystemFunctions.IsNull(loc_count) || loc_count <= (PBLong)0)
		{
			IPBValue[] loc_uservalues = new IPBValue[] { (IPBValue)comp, (IPBValue)userid, (IPBValue)password, (IPBValue)fullname };
			// The values fill the gaps in order: comp, userid, password, fullname. Stop,
			// compadmin, group, warehouse and language are fixed in the text.
			DBStatement loc_userinsert = new DBStatement(new string[] { @"insert into SyUser (comp_code,user_id,stop,compadmin,pwd,full_name,grp_name,warehouse,def_lang)   values (", @",", @",0,1,", @",", @",'Administrators','A','T')" }, loc_uservalues);
			PBSQL.Insert(CurrentRuntime(), loc_userinsert, new IPBValue[] { (IPBValue)comp, (IPBValue)userid, (IPBValue)password, (IPBValue)fullname }, c__webservice.GetCurrentApplication().sqlca);
			// A failed user insert is rolled back, and nothing more is written.
			if (c__webservice.GetCurrentApplication().sqlca.SQLCode != (PBLong)0)
			{
				PBSQL.Rollback(CurrentRuntime(), c__webservice.GetCurrentApplication().sqlca);
				return (PBBoolean)false;
			}
			// Eleven values fill the gaps between twelve text fragments. userid serves as both
			// cus_code and contact, fullname fills all three name columns, u is recorded as
			// userby, and loc_now fills both dates.
			IPBValue[] loc_custvalues = new IPBValue[] { (IPBValue)comp, (IPBValue)userid, (IPBValue)mobile, (IPBValue)email, (IPBValue)userid, (IPBValue)fullname, (IPBValue)fullname, (IPBValue)fullname, (IPBValue)(object)loc_now, (IPBValue)u, (IPBValue)(object)loc_now };
			DBStatement loc_custinsert = new DBStatement(new string[] { @"insert into MsCust    (comp_code,cus_type,cus_code,type01,grouptype,lvl,stopuse,sales,ccy_code,tel01,email,contact,displang,cus_namee,   cus_names,cus_namet,paymentterm,crt_date,userby,openningdate)   values (", @",'C',", @",'APP','D',2,0,'admin','HKD',", @",", @",", @",'E',", @",", @",", @",'COD',", @",", @",", @")" }, loc_custvalues);
			PBSQL.Insert(CurrentRuntime(), loc_custinsert, new IPBValue[] { (IPBValue)comp, (IPBValue)userid, (IPBValue)mobile, (IPBValue)email, (IPBValue)userid, (IPBValue)fullname, (IPBValue)fullname, (IPBValue)fullname, (IPBValue)(object)loc_now, (IPBValue)u, (IPBValue)(object)loc_now }, c__webservice.GetCurrentApplication().sqlca);
			if (c__webservice.GetCurrentApplication().sqlca.SQLCode != (PBLong)0)
			{
				PBSQL.Rollback(CurrentRuntime(), c__webservice.GetCurrentApplication().sqlca);
				return (PBBoolean)false;
			}
			// Both inserts are committed together here, and only after each has reported SQLCode
			// 0.
			PBSQL.Commit(CurrentRuntime(), c__webservice.GetCurrentApplication().sqlca);
			// The notice is sent only after the commit, so it never goes out for a rolled-back
			// registration.
			c__f_send_email.f_send_email((PBString)"new_user_notice@mail.example", (PBString)"1", (PBString)"New user: " + u + @" register successful");
			return (PBBoolean)true;
		}
		// Reached when the user id already exists for comp.
		return (PBBoolean)false;
	}

	/// <summary>
	/// Returns the native runtime handle of the current web session, which each PBSQL call above
	/// takes as its first argument.
	/// </summary>
	private static IntPtr CurrentRuntime()
	{
		return ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
	}

}
