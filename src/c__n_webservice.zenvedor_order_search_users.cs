/*
 * Web-service functions that query a SQL Server database through the application's shared sqlca
 * transaction and return the results as strings built by wf_data. Each public function first calls
 * newconnectdb with the caller's d argument. It builds and retrieves a DataStore only when that
 * call returns the string "1"; any other result is returned with "error: " in front. The two order
 * functions build a paged call to the dbo.Pagination procedure and take the district from the
 * user's department when the caller passes none, while selectdept and selectuser run a plain
 * DISTINCT select. Each result set is exported as XML, passed to wf_data, and the DataStore is
 * destroyed before the function returns, while of_sqlquote multiplies single quotes to match how
 * deeply a value sits inside SQL string literals.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;


public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject{
	#region Function n_webservice.zenvedororder ()
	/// <summary>
	/// Returns one page of today's open order lines for a company and district: rows with no
	/// invoice number, OrderStatus 0 and an order date of today, optionally narrowed by a SearchKey
	/// substring. dept may be null or blank and is then derived from user u. On success the result
	/// is wf_data's output; otherwise it is a string starting with "error: ".
	/// </summary>
	[PBFunctionAttribute("zenvedororder",new string[]{"string","string","string","string","string","string","string"},Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.FunctionReturn)]
	public virtual Sybase.PowerBuilder.PBString zenvedororder(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString dept, Sybase.PowerBuilder.PBString page, Sybase.PowerBuilder.PBString pagesize, Sybase.PowerBuilder.PBString search)
	{
		Sybase.PowerBuilder.PBString l_ret = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_xml = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_err = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_table = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_column = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_where = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sp = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pkey = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sortdir = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_search = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sort = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pkname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pkcol = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBDate adt_now = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ds_zenvedorordershow = null;
		Sybase.PowerBuilder.PBString ls_table2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_column2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pkey2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_where2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sortdir2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sort2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_search2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pkname2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pkcol2 = Sybase.PowerBuilder.PBString.DefaultValue;
		// The DataStore is created before any branch, so the success path and the error path both
		// reach the single DestroyObject call near the end.
		ds_zenvedorordershow = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)this.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.IPBValue)l_ret))
		{
			l_ret = new Sybase.PowerBuilder.PBString("");
		}
		//set the date
		adt_now = Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Today());
		//connect to the database
		l_ret = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		
		//allocate parameters
		ls_table2 = new Sybase.PowerBuilder.PBString(" dbo.Pagination ");
		// These 28 names are what dbo.Pagination is asked to return. The 28 passed to wf_data
		// below equals the number of names in this list, just as selectdept and selectuser pass 1
		// for their single column.
		ls_column2 = new Sybase.PowerBuilder.PBString(" TimePeriod, CusCode, CusName, Street, District, ProductCode, Description, Qty, Price, Amount, OrderDate, SoNo, InvNo, Status, LicenseNo, Tel, Address, Contact,FreeIceQty,PaymentMethod,InvState,BFQty,BFAmt,TotalAmt,TransferRemark,CreateDate,Version,SOStatus ");
		ls_sort2 = new Sybase.PowerBuilder.PBString(" TimePeriod, CusCode ");
		ls_table = new Sybase.PowerBuilder.PBString("ZenveDorOrderDetail");
		// ls_pkey and ls_pkname2 both hold the fixed text 10000 and ls_pkcol2 is empty; they fill
		// the last three procedure arguments in that order.
		ls_pkey = new Sybase.PowerBuilder.PBString("10000");
		ls_pkname2 = new Sybase.PowerBuilder.PBString("10000");
		ls_pkcol2 = new Sybase.PowerBuilder.PBString("");
		// A null or all-blank dept triggers a lookup. It comes after newconnectdb because the
		// embedded select runs on sqlca, the transaction that call sets up.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(dept) || Sybase.PowerBuilder.PBSystemFunctions.Trim(dept) == new Sybase.PowerBuilder.PBString(""))
		{
			Sybase.PowerBuilder.IPBValue[] args = new Sybase.PowerBuilder.IPBValue[1];
			args[0] = dept;
			// Embedded select: comp and u are supplied as host variables between the string
			// fragments rather than pasted into the text, and the single DeptNO column is read
			// back as a string into args[0]. The join matches the user's department name to
			// MsDept.DeptName within the same company.
			Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select DISTINCT b.DeptNO     from SyUser AS a WITH (nolock)LEFT OUTER JOIN MsDept AS b WITH (nolock)ON a.comp_code = b.Comp_Code AND a.department = b.DeptName    WHERE (a.comp_code = ",")AND (b.DeptNO IS NOT NULL)AND (a.user_id = ",")"},new Sybase.PowerBuilder.IPBValue[] {comp,u}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
			Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)PBSession.CurrentSession).RTThis,statement,new Sybase.PowerBuilder.IPBValue[] {comp,u},args,new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
			// dept takes whatever args[0] holds after the select; args[0] was seeded with the
			// incoming null or blank dept.
			dept = (Sybase.PowerBuilder.PBString)args[0];
			// The lookup ends with a commit on sqlca, the same transaction object the DataStore is
			// bound to later.
			Sybase.PowerBuilder.DB.PBSQL.Commit(((Sybase.PowerBuilder.PBSessionBase)PBSession.CurrentSession).RTThis,c__webservice.GetCurrentApplication().sqlca);
			// If dept is still null or blank after the lookup, for example when no non-null DeptNO
			// matches the user's department, it falls back to a fixed literal district value.
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(dept) || Sybase.PowerBuilder.PBSystemFunctions.Trim(dept) == new Sybase.PowerBuilder.PBString(""))
			{
				dept = new Sybase.PowerBuilder.PBString("屯門一車");
			}
		}
		// A null or blank search leaves out the SearchKey condition. Otherwise both branches build
		// the same filter, and the second one appends SearchKey LIKE '%search%'.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(search) || Sybase.PowerBuilder.PBSystemFunctions.Trim(search) == new Sybase.PowerBuilder.PBString(""))
		{
			// This filter becomes one quoted argument of the procedure call, so every quote inside
			// it is doubled: '' opens and closes the inner literals, and '''' is an empty inner
			// literal. The nested Convert with style 101 turns orderdate into a date-only string
			// and back, which drops the time of day, so a row matches when its calendar date
			// equals today's yyyy/mm/dd text. User values go through of_sqlquote with 4 because
			// they sit two literal levels deep.
			ls_search2 = new Sybase.PowerBuilder.PBString(" comp_code="+" ''")+of_sqlquote(comp, 4)+new Sybase.PowerBuilder.PBString("'' ")+new Sybase.PowerBuilder.PBString(" AND (InvNo='''' or len(InvNo)<=0 or InvNo IS NULL) ")+new Sybase.PowerBuilder.PBString(" AND OrderStatus=0 and Convert(DateTime, Convert(VarChar, orderdate, 101))=''")+Sybase.PowerBuilder.PBSystemFunctions.String(adt_now,new Sybase.PowerBuilder.PBString("yyyy/mm/dd"))+new Sybase.PowerBuilder.PBString("'' ")+new Sybase.PowerBuilder.PBString(" And District= ")+new Sybase.PowerBuilder.PBString(" ''")+of_sqlquote(dept, 4)+new Sybase.PowerBuilder.PBString("'' ");
		}
		else
		{
			// Worked example: comp A'B becomes A''''B here. The outer literal reduces that to A''B
			// inside the filter text, and the filter then reads it as A'B. The search text gets %
			// on both sides, so it matches anywhere in SearchKey.
			ls_search2 = new Sybase.PowerBuilder.PBString(" comp_code="+" ''")+of_sqlquote(comp, 4)+new Sybase.PowerBuilder.PBString("'' ")+new Sybase.PowerBuilder.PBString(" AND (InvNo='''' or len(InvNo)<=0 or InvNo IS NULL) ")+new Sybase.PowerBuilder.PBString(" AND OrderStatus=0 and Convert(DateTime, Convert(VarChar, orderdate, 101))=''")+Sybase.PowerBuilder.PBSystemFunctions.String(adt_now,new Sybase.PowerBuilder.PBString("yyyy/mm/dd"))+new Sybase.PowerBuilder.PBString("'' ")+new Sybase.PowerBuilder.PBString(" And District= ")+new Sybase.PowerBuilder.PBString(" ''")+of_sqlquote(dept, 4)+new Sybase.PowerBuilder.PBString("'' ")+new Sybase.PowerBuilder.PBString(" AND SearchKey Like ''%")+of_sqlquote(search, 4)+new Sybase.PowerBuilder.PBString("%'' ");
		}
		// Produces execute  dbo.Pagination
		// 'page','pagesize','ZenveDorOrderDetail','columns','sort','filter','10000','10000',''.
		// page and pagesize sit only one literal level deep, so of_sqlquote is called with 2 for
		// them. The fixed parts contain no quotes.
		ls_sql = new Sybase.PowerBuilder.PBString("execute  ")+ls_table2+new Sybase.PowerBuilder.PBString(" '")+of_sqlquote(page, 2)+new Sybase.PowerBuilder.PBString("','")+of_sqlquote(pagesize, 2)+new Sybase.PowerBuilder.PBString("','")+ls_table+new Sybase.PowerBuilder.PBString("','")+ls_column2+new Sybase.PowerBuilder.PBString("','")+ls_sort2+new Sybase.PowerBuilder.PBString("','")+ls_search2+new Sybase.PowerBuilder.PBString("','")+ls_pkey+new Sybase.PowerBuilder.PBString("','")+ls_pkname2+new Sybase.PowerBuilder.PBString("','")+ls_pkcol2+new Sybase.PowerBuilder.PBString("' ");
		// newconnectdb signals success with the exact string "1"; any other value is treated as an
		// error message.
		if (l_ret == new Sybase.PowerBuilder.PBString("1"))
		{
			// The DataStore definition is generated from the procedure call text, so its columns
			// follow what the procedure returns. ls_err receives SyntaxFromSQL's error text.
			ds_zenvedorordershow.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql,new Sybase.PowerBuilder.PBString("style(type=grid),column(font.facename='arial',font.size=60))"),ref ls_err));
			ds_zenvedorordershow.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			// Retrieve runs the procedure; the count tested below is taken from RowCount
			// afterwards.
			ll_rowcount = ds_zenvedorordershow.Retrieve();
			ll_rowcount = ds_zenvedorordershow.RowCount();
			if (ll_rowcount > new Sybase.PowerBuilder.PBInt(0))
			{
				// The retrieved rows are exported as XML, and wf_data's result becomes the return
				// value.
				ls_xml = ds_zenvedorordershow.Describe(new Sybase.PowerBuilder.PBString("datawindow.data.XML"));
				l_ret = this.wf_data(ls_xml, new Sybase.PowerBuilder.PBInt(28));
			}
			else
			{
				// An empty result gives this fixed message rather than empty data.
				l_ret = new Sybase.PowerBuilder.PBString("error: no row return");
			}
		}
		else
		{
			// When the connection fails, newconnectdb's own result is passed back after the
			// prefix.
			l_ret = new Sybase.PowerBuilder.PBString("error: ")+l_ret;
		}
		((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(ds_zenvedorordershow);
		// The DataStore has been destroyed on every path by this point; only the string leaves the
		// function.
		return l_ret;
	}
	#endregion
	
	#region Function n_webservice.zenvedorsearch ()
	/// <summary>
	/// This entry point has the same parameters and the same error convention as zenvedororder, but
	/// it returns invoiced rows instead of open ones.
	/// </summary>
	[PBFunctionAttribute("zenvedorsearch",new string[]{"string","string","string","string","string","string","string"},Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.FunctionReturn)]
	public virtual Sybase.PowerBuilder.PBString zenvedorsearch(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString dept, Sybase.PowerBuilder.PBString page, Sybase.PowerBuilder.PBString pagesize, Sybase.PowerBuilder.PBString search)
	{
		Sybase.PowerBuilder.PBString l_ret = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_xml = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_err = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_table = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_column = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_where = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sp = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pkey = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sortdir = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_search = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sort = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pkname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pkcol = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBDate adt_now = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ds_zenvedorordersearch = null;
		Sybase.PowerBuilder.PBString ls_table2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_column2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pkey2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_where2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sortdir2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sort2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_search2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pkname2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pkcol2 = Sybase.PowerBuilder.PBString.DefaultValue;
		ds_zenvedorordersearch = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)this.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_ret))
		{
			l_ret = new Sybase.PowerBuilder.PBString("");
		}
		//connect to the database
		l_ret = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		
		//allocate parameters
		ls_table2 = new Sybase.PowerBuilder.PBString(" dbo.Pagination ");
		ls_column2 = new Sybase.PowerBuilder.PBString(" TimePeriod, CusCode, CusName, Street, District, ProductCode, Description, Qty, Price, Amount, OrderDate, SoNo, InvNo, Status, LicenseNo, Tel, Address, Contact,FreeIceQty,PaymentMethod,InvState,BFQty,BFAmt,TotalAmt,TransferRemark,CreateDate,Version,SOStatus ");
		// SOStatus and Status sort first here, unlike zenvedororder, which sorts by TimePeriod and
		// CusCode only.
		ls_sort2 = new Sybase.PowerBuilder.PBString(" SOStatus, Status, TimePeriod, CusCode ");
		ls_table = new Sybase.PowerBuilder.PBString("ZenveDorOrderDetail");
		ls_pkey = new Sybase.PowerBuilder.PBString("10000");
		ls_pkname2 = new Sybase.PowerBuilder.PBString("10000");
		ls_pkcol2 = new Sybase.PowerBuilder.PBString("");
		// Same department fallback as zenvedororder. Here it runs before the date is read, and
		// swapping the two steps does not change the result.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(dept) || Sybase.PowerBuilder.PBSystemFunctions.Trim(dept) == new Sybase.PowerBuilder.PBString(""))
		{
			Sybase.PowerBuilder.IPBValue[] args = new Sybase.PowerBuilder.IPBValue[1];
			args[0] = dept;
			Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select DISTINCT b.DeptNO     from SyUser AS a WITH (nolock)LEFT OUTER JOIN MsDept AS b WITH (nolock)ON a.comp_code = b.Comp_Code AND a.department = b.DeptName    WHERE (a.comp_code = ",")AND (b.DeptNO IS NOT NULL)AND (a.user_id = ",")"},new Sybase.PowerBuilder.IPBValue[] {comp,u}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
			Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)PBSession.CurrentSession).RTThis,statement,new Sybase.PowerBuilder.IPBValue[] {comp,u},args,new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
			dept = (Sybase.PowerBuilder.PBString)args[0];
			Sybase.PowerBuilder.DB.PBSQL.Commit(((Sybase.PowerBuilder.PBSessionBase)PBSession.CurrentSession).RTThis,c__webservice.GetCurrentApplication().sqlca);
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(dept) || Sybase.PowerBuilder.PBSystemFunctions.Trim(dept) == new Sybase.PowerBuilder.PBString(""))
			{
				dept = new Sybase.PowerBuilder.PBString("屯門一車");
			}
		}
		//set the date
		adt_now = Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Today());
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(search) || Sybase.PowerBuilder.PBSystemFunctions.Trim(search) == new Sybase.PowerBuilder.PBString(""))
		{
			// Rows need a non-empty invoice number, plus either OrderStatus 9 with today's date or
			// OrderStatus 1 with any date up to today. For example, an order dated yesterday with
			// status 1 is included, but the same order with status 9 is not. Quotes are doubled
			// for the same nesting as in zenvedororder.
			ls_search2 = new Sybase.PowerBuilder.PBString(" comp_code=''")+of_sqlquote(comp, 4)+new Sybase.PowerBuilder.PBString("'' AND len(InvNo)>0 And District=''")+of_sqlquote(dept, 4)+new Sybase.PowerBuilder.PBString("'' And ( (OrderStatus=9 and Convert(DateTime, Convert(VarChar, orderdate, 101))=''")+Sybase.PowerBuilder.PBSystemFunctions.String(adt_now,new Sybase.PowerBuilder.PBString("yyyy/mm/dd"))+new Sybase.PowerBuilder.PBString("'') or (OrderStatus=1 and Convert(DateTime, Convert(VarChar, orderdate, 101))<=''")+Sybase.PowerBuilder.PBSystemFunctions.String(adt_now,new Sybase.PowerBuilder.PBString("yyyy/mm/dd"))+new Sybase.PowerBuilder.PBString("'') ) ");
		}
		else
		{
			// The SearchKey condition comes before the status and date group here. All top-level
			// conditions are joined by AND and the OR is parenthesized, so its position does not
			// change which rows are selected.
			ls_search2 = new Sybase.PowerBuilder.PBString(" comp_code=''")+of_sqlquote(comp, 4)+new Sybase.PowerBuilder.PBString("'' AND len(InvNo)>0 And District=''")+of_sqlquote(dept, 4)+new Sybase.PowerBuilder.PBString("'' AND SearchKey Like ''%")+of_sqlquote(search, 4)+new Sybase.PowerBuilder.PBString("%'' And ( (OrderStatus=9 and Convert(DateTime, Convert(VarChar, orderdate, 101))=''")+Sybase.PowerBuilder.PBSystemFunctions.String(adt_now,new Sybase.PowerBuilder.PBString("yyyy/mm/dd"))+new Sybase.PowerBuilder.PBString("'') or (OrderStatus=1 and Convert(DateTime, Convert(VarChar, orderdate, 101))<=''")+Sybase.PowerBuilder.PBSystemFunctions.String(adt_now,new Sybase.PowerBuilder.PBString("yyyy/mm/dd"))+new Sybase.PowerBuilder.PBString("'') ) ");
		}
		// The procedure call has the same layout as in zenvedororder; only the sort list and the
		// filter differ.
		ls_sql = new Sybase.PowerBuilder.PBString("execute  ")+ls_table2+new Sybase.PowerBuilder.PBString(" '")+of_sqlquote(page, 2)+new Sybase.PowerBuilder.PBString("','")+of_sqlquote(pagesize, 2)+new Sybase.PowerBuilder.PBString("','")+ls_table+new Sybase.PowerBuilder.PBString("','")+ls_column2+new Sybase.PowerBuilder.PBString("','")+ls_sort2+new Sybase.PowerBuilder.PBString("','")+ls_search2+new Sybase.PowerBuilder.PBString("','")+ls_pkey+new Sybase.PowerBuilder.PBString("','")+ls_pkname2+new Sybase.PowerBuilder.PBString("','")+ls_pkcol2+new Sybase.PowerBuilder.PBString("' ");
		if (l_ret == new Sybase.PowerBuilder.PBString("1"))
		{
			ds_zenvedorordersearch.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql,new Sybase.PowerBuilder.PBString("style(type=grid),column(font.facename='arial',font.size=60))"),ref ls_err));
			ds_zenvedorordersearch.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			ll_rowcount = ds_zenvedorordersearch.Retrieve();
			ll_rowcount = ds_zenvedorordersearch.RowCount();
			if (ll_rowcount > new Sybase.PowerBuilder.PBInt(0))
			{
				ls_xml = ds_zenvedorordersearch.Describe(new Sybase.PowerBuilder.PBString("datawindow.data.XML"));
				// 28 again equals the column count, since the column list is the same as in
				// zenvedororder.
				l_ret = this.wf_data(ls_xml, new Sybase.PowerBuilder.PBInt(28));
			}
			else
			{
				l_ret = new Sybase.PowerBuilder.PBString("error: no row return");
			}
		}
		else
		{
			l_ret = new Sybase.PowerBuilder.PBString("error: ")+l_ret;
		}
		((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(ds_zenvedorordersearch);
		return l_ret;
	}
	#endregion

	#region Function n_webservice.selectdept ()
	/// <summary>
	/// Returns the distinct non-null department numbers of company comp in ascending order, with
	/// the same connect check and "error: " convention as the order functions.
	/// </summary>
	[PBFunctionAttribute("selectdept",new string[]{"string","string"},Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.FunctionReturn)]
	public virtual Sybase.PowerBuilder.PBString selectdept(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp)
	{
		Sybase.PowerBuilder.PBString l_ret = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_xml = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_err = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ds_dept = null;
		ds_dept = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)this.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));
		l_ret = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		// comp sits directly inside one literal here, so of_sqlquote doubles its quotes with 2
		// rather than 4.
		ls_sql = new Sybase.PowerBuilder.PBString(" SELECT DISTINCT DeptNO FROM MsDept WITH (nolock) WHERE Comp_Code ='")+of_sqlquote(comp, 2)+new Sybase.PowerBuilder.PBString("' AND DeptNo IS NOT NULL ORDER BY DeptNO ");
		if (l_ret == new Sybase.PowerBuilder.PBString("1"))
		{
			ds_dept.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql,new Sybase.PowerBuilder.PBString("style(type=grid),column(font.facename='arial',font.size=60))"),ref ls_err));
			ds_dept.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			ll_rowcount = ds_dept.Retrieve();
			// This uses Retrieve's return value directly. Retrieve returns -1 on a database error,
			// so both an error and an empty result end in the no-row message.
			if (ll_rowcount > new Sybase.PowerBuilder.PBInt(0))
			{
				ls_xml = ds_dept.Describe(new Sybase.PowerBuilder.PBString("datawindow.data.XML"));
				// 1 matches the single DeptNO column selected.
				l_ret = this.wf_data(ls_xml, new Sybase.PowerBuilder.PBInt(1));
			}
			else
			{
				l_ret = new Sybase.PowerBuilder.PBString("error: no row return");
			}
		}
		else
		{
			l_ret = new Sybase.PowerBuilder.PBString("error: ")+l_ret;
		}
		((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(ds_dept);
		return l_ret;
	}
	#endregion
	
	#region Function n_webservice.selectuser ()
	/// <summary>
	/// Same shape as selectdept, but it lists the distinct non-null user_id values of company comp
	/// from SyUser; the DataStore keeps the name ds_dept.
	/// </summary>
	[PBFunctionAttribute("selectuser",new string[]{"string","string"},Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.FunctionReturn)]
	public virtual Sybase.PowerBuilder.PBString selectuser(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp)
	{
		Sybase.PowerBuilder.PBString l_ret = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_xml = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_err = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ds_dept = null;
		ds_dept = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)this.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));
		l_ret = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		// As in selectdept, comp is one literal level deep and so gets 2 quotes per quote.
		ls_sql = new Sybase.PowerBuilder.PBString(" SELECT DISTINCT user_id FROM SyUser WITH (nolock) WHERE comp_code ='")+of_sqlquote(comp, 2)+new Sybase.PowerBuilder.PBString("' AND user_id IS NOT NULL ORDER BY user_id ");
		if (l_ret == new Sybase.PowerBuilder.PBString("1"))
		{
			ds_dept.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql,new Sybase.PowerBuilder.PBString("style(type=grid),column(font.facename='arial',font.size=60))"),ref ls_err));
			ds_dept.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			ll_rowcount = ds_dept.Retrieve();
			if (ll_rowcount > new Sybase.PowerBuilder.PBInt(0))
			{
				ls_xml = ds_dept.Describe(new Sybase.PowerBuilder.PBString("datawindow.data.XML"));
				l_ret = this.wf_data(ls_xml, new Sybase.PowerBuilder.PBInt(1));
			}
			else
			{
				l_ret = new Sybase.PowerBuilder.PBString("error: no row return");
			}
		}
		else
		{
			l_ret = new Sybase.PowerBuilder.PBString("error: ")+l_ret;
		}
		((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(ds_dept);
		return l_ret;
	}
	#endregion

	/// <summary>
	/// Returns as_value with each single quote replaced by ai_quotes quotes. Use 2 for a value
	/// inside one SQL literal and 4 for a value inside a literal nested in another. Example: O'Neil
	/// with 4 gives O''''Neil. A count of 1 leaves the text unchanged and 0 removes its quotes.
	/// </summary>
	private static Sybase.PowerBuilder.PBString of_sqlquote(Sybase.PowerBuilder.PBString as_value, int ai_quotes)
	{
		// A null value is returned unchanged instead of being converted to text.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_value))
		{
			return as_value;
		}
		// The replacement works on the .NET string, and the result is wrapped in a new PBString.
		return new Sybase.PowerBuilder.PBString(as_value.ToString().Replace("'", new string('\'', ai_quotes)));
	}
	
}
