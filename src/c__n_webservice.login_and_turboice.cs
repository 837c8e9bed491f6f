/*
 * Login and lookup web methods. Each one opens the database named by d through newconnectdb on the
 * application's shared sqlca transaction, and only reads data when that call returns "1". validate
 * reads the stored user id and password with a bound SELECT and writes one SyHistoryUse audit row
 * for each outcome. issales only checks that a matching user row exists. selectcompany,
 * selectglobalenvir and selectturboiceorderdetail build a grid DataStore from SQL text, retrieve
 * it, and pass its XML to wf_data, otherwise returning an error string. Values spliced into SQL
 * text first go through EscapeQuotes.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{

	/// <summary>
	/// Returns true only when the connection succeeds and the stored user id and password match u
	/// and p. Every outcome, including a failed connection, inserts one SyHistoryUse row with
	/// module 'APP - LOGIN', where SOF is 1 on success and 0 on failure.
	/// </summary>
	[PBFunction("validate", new string[]{"string", "string", "string", "string"}, PBModifier.Public, PBFunctionType.UserFunction)]
	public virtual PBBoolean validate(PBString d, PBString comp, PBString u, PBString p)
	{
		PBString ls_ret = PBString.DefaultValue;
		PBString sqlstring = PBString.DefaultValue;
		PBString lc_user_id = PBString.DefaultValue;
		PBString comp3 = PBString.DefaultValue;
		PBString lc_pwd = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		PBLong ln_result = PBLong.DefaultValue;
		// Switches the shared sqlca to database d; "1" means connected, and any other text is kept
		// as the failure reason.
		ls_ret = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// The lowercased u is used both in the query and in every audit insert, so logs always
		// hold the lowercase id.
		u = PBSystemFunctions.Lower(u);
		IPBValue[] outputs = new IPBValue[]{lc_user_id, lc_pwd};
		// The SELECT runs before the connection result is checked; comp and u are bound as
		// parameters, and the two columns land in outputs, which the next lines copy back.
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,
			new DBStatement(new DBStatement(new string[]{"select user_id,pwd  from SyUser WITH (nolock)WHERE comp_code = ", " and lower (user_id)= ", " "}, new IPBValue[]{comp, u}), new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), new IPBValue[]{comp, u}, outputs, new PBDataType[]{PBDataType.String,PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
		lc_user_id = (PBString)outputs[0];
		lc_pwd = (PBString)outputs[1];
		if ((ls_ret == new PBString("1")))
		{
			// An id that is null or only blanks counts as "user not found", and it is logged with
			// that description.
			if ((PBSystemFunctions.IsNull(lc_user_id) | PBSystemFunctions.Trim(lc_user_id) == new PBString("")))
			{
				ls_ret = new PBString("error: no row return");
				// The parameter order is comp, u, u, so User_ID and UserPC both receive the login
				// name.
				PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis,
					new DBStatement(new string[]{"insert INTO SyHistoryUse (comp_code,SyTime,ModuleName,User_ID,Description,UserPC,SOF)   VALUES (", ",getdate (),'APP - LOGIN',", ",'Login fail, can not found user id',", ",0)"}, new IPBValue[]{comp, u, u}), new IPBValue[]{comp, u, u}, c__webservice.GetCurrentApplication().sqlca);
				return new PBBoolean(false);
			}
			// Both sides are lowercased, so a difference only in letter case in either the user id
			// or the password still counts as a match.
			if ((PBSystemFunctions.Lower(lc_user_id) == PBSystemFunctions.Lower(u) & PBSystemFunctions.Lower(lc_pwd) == PBSystemFunctions.Lower(p)))
			{
				PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis,
					new DBStatement(new string[]{"insert INTO SyHistoryUse (comp_code,SyTime,ModuleName,User_ID,Description,UserPC,SOF)   VALUES (", ",getdate (),'APP - LOGIN',", ",'Login successful',", ",1)"}, new IPBValue[]{comp, u, u}), new IPBValue[]{comp, u, u}, c__webservice.GetCurrentApplication().sqlca);
				return new PBBoolean(true);
			}
			else
			{
				PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis,
					new DBStatement(new string[]{"insert INTO SyHistoryUse (comp_code,SyTime,ModuleName,User_ID,Description,UserPC,SOF)   VALUES (", ",getdate (),'APP - LOGIN',", ",'Login fail, user id or password incorrect',", ",0)"}, new IPBValue[]{comp, u, u}), new IPBValue[]{comp, u, u}, c__webservice.GetCurrentApplication().sqlca);
				return new PBBoolean(false);
			}
		}
		else
		{
			// Example: a connect result of "timeout" becomes "error: timeout", and the SQL
			// expression 'Login fail - ' + value stores "Login fail - error: timeout" as the
			// Description.
			ls_ret = new PBString("error: ") + ls_ret;
			PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis,
				new DBStatement(new string[]{"insert INTO SyHistoryUse (comp_code,SyTime,ModuleName,User_ID,Description,UserPC,SOF)   VALUES (", ",getdate (),'APP - LOGIN',", ",'Login fail - ' + ", ",", ",0)"}, new IPBValue[]{comp, u, ls_ret, u}), new IPBValue[]{comp, u, ls_ret, u}, c__webservice.GetCurrentApplication().sqlca);
			return new PBBoolean(false);
		}
	}

	/// <summary>
	/// Lists each distinct comp_code in order. It returns wf_data's result for the XML, or "error:
	/// no row return" when nothing is found, or "error: " plus the connect result.
	/// </summary>
	[PBFunction("selectcompany", new string[]{"string", "string"}, PBModifier.Public, PBFunctionType.UserFunction)]
	public virtual PBString selectcompany(PBString d, PBString c)
	{
		PBString ls_result = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		PBString sqlstring = PBString.DefaultValue;
		PBString ls_errors = PBString.DefaultValue;
		PBLong ln_rows = PBLong.DefaultValue;
		PBDataStore ld_data = null;
		ld_data = (PBDataStore)CreateInstance(typeof(PBDataStore));
		ls_result = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		sqlstring = new PBString(" SELECT DISTINCT comp_code FROM SyComp WITH (nolock) ORDER BY comp_code ");
		if ((ls_result == new PBString("1")))
		{
			// SyntaxFromSQL turns the query into a grid DataWindow definition, and SetTransObject
			// must follow before Retrieve can use sqlca.
			ld_data.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlstring, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_errors));
			ld_data.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			ln_rows = ld_data.Retrieve();
			if ((ln_rows > new PBInt(0)))
			{
				ls_desc = ld_data.Describe(new PBString("datawindow.data.XML"));
				// The 1 passed here equals the number of columns the query selects.
				ls_result = wf_data(ls_desc, new PBInt(1));
			}
			else
			{
				ls_result = new PBString("error: no row return");
			}
		}
		else
		{
			ls_result = new PBString("error: ") + ls_result;
		}
		// The DataStore is destroyed on every path before returning.
		PBSession.CurrentSession.DestroyObject(ld_data);
		return ls_result;
	}

	/// <summary>
	/// True when a SyUser row exists for comp whose user_id and empid both equal u. Each return
	/// path destroys the DataStore first.
	/// </summary>
	[PBFunction("issales", new string[]{"string", "string", "string", "string"}, PBModifier.Public, PBFunctionType.UserFunction)]
	public virtual PBBoolean issales(PBString d, PBString comp, PBString u, PBString p)
	{
		PBString ls_result = PBString.DefaultValue;
		PBString sqlstring = PBString.DefaultValue;
		PBString ls_errors = PBString.DefaultValue;
		PBLong ln_rows = PBLong.DefaultValue;
		PBDataStore ld_data = null;
		ld_data = (PBDataStore)CreateInstance(typeof(PBDataStore));
		ls_result = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// u is escaped and used for both the user_id and empid tests, so a row matches only if the
		// two columns hold the same value.
		sqlstring = new PBString(" select user_id from SyUser with (nolock) where comp_code='") + EscapeQuotes(comp) + new PBString("' and user_id='") + EscapeQuotes(u) + new PBString("' and empid='") + EscapeQuotes(u) + new PBString("' ");
		if ((ls_result == new PBString("1")))
		{
			ld_data.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlstring, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_errors));
			ld_data.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			ln_rows = ld_data.Retrieve();
			if ((ln_rows > new PBInt(0)))
			{
				PBSession.CurrentSession.DestroyObject(ld_data);
				return new PBBoolean(true);
			}
			else
			{
				ls_result = new PBString("error: no row return");
				PBSession.CurrentSession.DestroyObject(ld_data);
				return new PBBoolean(false);
			}
		}
		else
		{
			ls_result = new PBString("error: ") + ls_result;
			PBSession.CurrentSession.DestroyObject(ld_data);
			return new PBBoolean(false);
		}
	}

	/// <summary>
	/// Returns one row of District, LicenseNO, ProductCode and Description from TurboIceOrderDetail
	/// for the company and login, converted by wf_data.
	/// </summary>
	[PBFunction("selectglobalenvir", new string[]{"string", "string", "string", "string"}, PBModifier.Public, PBFunctionType.UserFunction)]
	public virtual PBString selectglobalenvir(PBString d, PBString comp, PBString u, PBString p)
	{
		PBString ls_result = PBString.DefaultValue;
		PBString sqlstring = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		PBString ls_errors = PBString.DefaultValue;
		PBLong ln_rows = PBLong.DefaultValue;
		PBDataStore ld_data = null;
		ld_data = (PBDataStore)CreateInstance(typeof(PBDataStore));
		ls_result = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		sqlstring = new PBString(" SELECT DISTINCT Top (1) District, LicenseNO, ProductCode, Description from TurboIceOrderDetail WITH (nolock) where Comp_Code='") + EscapeQuotes(comp) + new PBString("' and LoginId='") + EscapeQuotes(u) + new PBString("' ");
		if ((ls_result == new PBString("1")))
		{
			ld_data.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlstring, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_errors));
			ld_data.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			ln_rows = ld_data.Retrieve();
			if ((ln_rows > new PBInt(0)))
			{
				ls_desc = ld_data.Describe(new PBString("datawindow.data.XML"));
				// The 4 passed here equals the number of columns the query selects.
				ls_result = wf_data(ls_desc, new PBInt(4));
			}
			else
			{
				ls_result = new PBString("error: no row return");
			}
		}
		else
		{
			ls_result = new PBString("error: ") + ls_result;
		}
		PBSession.CurrentSession.DestroyObject(ld_data);
		return ls_result;
	}

	/// <summary>
	/// Runs the dbo.Pagination procedure over today's TurboIceOrderDetail rows for company c and
	/// login u, optionally filtered by search, and returns the rows converted by wf_data.
	/// </summary>
	[PBFunction("selectturboiceorderdetail", new string[]{"string", "string", "string", "string", "string", "string"}, PBModifier.Public, PBFunctionType.UserFunction)]
	public virtual PBString selectturboiceorderdetail(PBString d, PBString c, PBString u, PBString page, PBString pagesize, PBString search)
	{
		PBString ls_result = PBString.DefaultValue;
		PBString sqlstring = PBString.DefaultValue;
		PBString ls_errors = PBString.DefaultValue;
		PBString ln_result = PBString.DefaultValue;
		PBString table = PBString.DefaultValue;
		PBString columns = PBString.DefaultValue;
		PBString orderby = PBString.DefaultValue;
		PBString where = PBString.DefaultValue;
		PBString totalrow = PBString.DefaultValue;
		PBString where_pagination = PBString.DefaultValue;
		PBString sqlpage = PBString.DefaultValue;
		PBString pcConn = PBString.DefaultValue;
		PBString schema = PBString.DefaultValue;
		PBString page_start = PBString.DefaultValue;
		PBString page_end = PBString.DefaultValue;
		PBString ls_schema = PBString.DefaultValue;
		PBString pagination_sp = PBString.DefaultValue;
		PBString pli_currentpage = PBString.DefaultValue;
		PBString pli_pagesize = PBString.DefaultValue;
		PBLong ln_rows = PBLong.DefaultValue;
		PBDataStore ld_data = null;
		PBDateTime datecheck = PBDateTime.DefaultValue;
		ld_data = (PBDataStore)CreateInstance(typeof(PBDataStore));
		// Today's date converted to a DateTime; its string form becomes both date bounds below.
		datecheck = PBSystemFunctions.DateTime(PBSystemFunctions.Today());
		ls_result = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// A failed connection returns the raw connect result here, without the "error: " prefix
		// the other methods add.
		if ((ls_result != new PBString("1")))
		{
			return ls_result;
		}
		pagination_sp = new PBString(" dbo.Pagination ");
		columns = new PBString(" TimePeriod, CusCode, CusName, District, Street, Description, QTY, Price, Amount,  LicenseNO ");
		orderby = new PBString(" OrderDate,ItemNo ");
		table = new PBString("TurboIceOrderDetail");
		// Null or blank search omits the KeySearch filter; otherwise the filter is a LIKE
		// '%search%' contains-match.
		if ((PBSystemFunctions.IsNull(search) | PBSystemFunctions.Trim(search) == new PBString("")))
		{
			where = new PBString(" comp_code=") + new PBString(" ''") + EscapeQuotes(EscapeQuotes(c)) + new PBString("'' AND OrderDate >=''") + PBSystemFunctions.String(datecheck) + new PBString("'' AND OrderDate <=''") + PBSystemFunctions.String(datecheck) + new PBString("'' AND LoginId=''") + EscapeQuotes(EscapeQuotes(u)) + new PBString("'' ");
		}
		else
		{
			where = new PBString(" comp_code=") + new PBString(" ''") + EscapeQuotes(EscapeQuotes(c)) + new PBString("'' AND OrderDate >=''") + PBSystemFunctions.String(datecheck) + new PBString("'' AND OrderDate <=''") + PBSystemFunctions.String(datecheck) + new PBString("'' AND LoginId=''") + EscapeQuotes(EscapeQuotes(u)) + new PBString("'' AND KeySearch LIKE  ''%") + EscapeQuotes(EscapeQuotes(search)) + new PBString("%'' ");
		}
		// These fixed values are sent as the procedure's seventh and eighth arguments, separate
		// from the caller's page and pagesize.
		pli_currentpage = new PBString("10000");
		pli_pagesize = new PBString("10000");
		sqlpage = new PBString("");
		// The call is: execute dbo.Pagination
		// 'page','pagesize','TurboIceOrderDetail',columns,orderby,where,'10000','10000',''. The
		// where text sits inside one of these quoted literals, so its quotes are written as '' and
		// its values are escaped twice. Example: c = O'Brien becomes O''Brien, then O''''Brien,
		// and the procedure receives the where text as comp_code= 'O''Brien'.
		sqlstring = new PBString("execute  ") + pagination_sp + new PBString(" '") + EscapeQuotes(page) + new PBString("','") + EscapeQuotes(pagesize) + new PBString("','") + table + new PBString("','") + columns + new PBString("','") + orderby + new PBString("','") + where + new PBString("','") + pli_currentpage + new PBString("','") + pli_pagesize + new PBString("','") + sqlpage + new PBString("' ");
		if ((ls_result == new PBString("1")))
		{
			// AutoCommit is turned off on the shared sqlca before the procedure is described and
			// retrieved.
			c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			ld_data.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlstring, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_errors));
			c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			ld_data.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			ln_rows = ld_data.Retrieve();
			// The count that is checked comes from RowCount on the retrieved buffer, replacing
			// Retrieve's return value.
			ln_rows = ld_data.RowCount();
			if ((ln_rows > new PBInt(0)))
			{
				ls_result = ld_data.Describe(new PBString("datawindow.data.XML"));
				// The 10 passed here equals the number of names in columns.
				ls_result = wf_data(ls_result, new PBInt(10));
			}
			else
			{
				ls_result = new PBString("error: no row return");
			}
		}
		else
		{
			ls_result = new PBString("error: ") + ls_result;
		}
		PBSession.CurrentSession.DestroyObject(ld_data);
		return ls_result;
	}

	/// <summary>
	/// Doubles every single quote so the value can sit inside a SQL string literal; for example,
	/// a'b becomes a''b.
	/// </summary>
	private static PBString EscapeQuotes(PBString value)
	{
		// A null value is returned unchanged.
		if (PBSystemFunctions.IsNull(value))
		{
			return value;
		}
		return new PBString(value.ToString().Replace("'", "''"));
	}
}
