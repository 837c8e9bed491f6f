/*
 * Exposes web-callable queries that return product, customer-order and master-list rows as text,
 * plus a routine that emails a user's login details. The three query methods follow the same path:
 * open the shared application transaction through newconnectdb, build an "execute dbo.Pagination"
 * call whose arguments are single-quoted literals, generate a grid DataStore from that SQL,
 * retrieve, and pass the XML export to wf_data. All of them share the one application-level sqlca
 * transaction, so a connection opened by one call is the one the following DataStore and embedded
 * select use. Inputs that reach SQL text are quoted through of_sqlquote; the email lookup binds
 * its values as statement parameters instead.
 */
using System;
using System.IO;

public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject {

	/// <summary>
	/// Doubles embedded quotes by replacing each single quote with the given replacement, and hands
	/// a null value back unchanged so IsNull checks downstream still see it. Callers pass "''" for
	/// values sitting directly inside one quoted argument of the execute string, and "''''" for
	/// values inside a literal that is itself nested in such an argument. Example: O'Neil with
	/// "''''" becomes O''''Neil, which the outer literal reduces to O''Neil and the inner literal
	/// to O'Neil.
	/// </summary>
	private static Sybase.PowerBuilder.PBString of_sqlquote(Sybase.PowerBuilder.PBString value, string quote) {
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(value)) {
			return value;
		}
		return new Sybase.PowerBuilder.PBString(value.ToString().Replace("'", quote));
	}

	/// <summary>
	/// Returns one page of products for a company, optionally narrowed by type03 and then type02,
	/// in English or the other language view. The result is the wf_data output of the XML export,
	/// "error: no row return" when nothing matches, or "error: " plus the connect result when the
	/// connection does not report "1".
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("selecttypeproductbypagebak", new string[] { "string", "string", "string", "string", "string", "string", "string" })]
	public virtual Sybase.PowerBuilder.PBString selecttypeproductbypagebak(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString type03, Sybase.PowerBuilder.PBString type02, Sybase.PowerBuilder.PBString page, Sybase.PowerBuilder.PBString pagesize, Sybase.PowerBuilder.PBString lang) {
		Sybase.PowerBuilder.PBString ls_return = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_syntax = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_data = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_url = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_table = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_column = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_orderby = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_where = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_currentpage = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_searching = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pagesize = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ld = null;

		Sybase.PowerBuilder.PBString ls_retrunxml = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_query = Sybase.PowerBuilder.PBString.DefaultValue;		
		Sybase.PowerBuilder.PBString ls_view = Sybase.PowerBuilder.PBString.DefaultValue;		
		Sybase.PowerBuilder.PBString ls_calldatabase = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_wWhere = Sybase.PowerBuilder.PBString.DefaultValue;

		// The DataStore is created before any checks and released by DestroyObject at the end;
		// this method has no early return, so every path reaches that release.
		ld = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));

		//Check param before process
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_return)) {
			ls_return = new Sybase.PowerBuilder.PBString("");
		}

		// A null or blank language falls back to "en", which selects the English view below.
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lang)||
		   Sybase.PowerBuilder.PBSystemFunctions.Trim(lang)==new Sybase.PowerBuilder.PBString("")) {
			lang = new Sybase.PowerBuilder.PBString("en");
		}


		
		// Connect DB
		ls_return = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		
		//Using Pagination 		
		ls_table = new Sybase.PowerBuilder.PBString(" dbo.Pagination "); 
		// Column list and sort key are fixed text passed to the procedure as-is; they are not
		// taken from input.
		ls_column = new Sybase.PowerBuilder.PBString(" ProductID, Description, StockQTY, PriceS, WebImagePath, Unit, Discount1, Discount2 ");		
		ls_orderby = new Sybase.PowerBuilder.PBString(" ProductID ");	
		
		// Check language for v_apps_selectallproductbypage
		if(Sybase.PowerBuilder.PBSystemFunctions.Lower(Sybase.PowerBuilder.PBSystemFunctions.Trim(lang))==new Sybase.PowerBuilder.PBString("en")) {
			// Only a trimmed, lower-cased "en" picks the _e view; any other value, such as "th" or
			// "EN " after trimming and lowering equals "en", so "EN " still gets the _e view.
			ls_view = new Sybase.PowerBuilder.PBString("v_apps_selectallproductbypage_e");	
		} else {
			ls_view = new Sybase.PowerBuilder.PBString("v_apps_selectallproductbypage");	
		}		
			
		// These two fixed values fill the procedure's seventh and eighth arguments; the caller's
		// page and pagesize go in the first two positions instead.
		ls_currentpage = new Sybase.PowerBuilder.PBString("10000");
		ls_pagesize = new Sybase.PowerBuilder.PBString("10000");			
		ls_searching = new Sybase.PowerBuilder.PBString("");	
		
		// Check type03 and type02
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(type03)||
				Sybase.PowerBuilder.PBSystemFunctions.Trim(type03)==new Sybase.PowerBuilder.PBString("")) {
			
			// Blank type03 filters by company alone, and type02 is then ignored even if supplied.
			ls_where = new Sybase.PowerBuilder.PBString(" comp_code=")+
						new Sybase.PowerBuilder.PBString(" ''")+of_sqlquote(comp, "''''")+new Sybase.PowerBuilder.PBString("'' ");
						
		} else if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(type02)||
				Sybase.PowerBuilder.PBSystemFunctions.Trim(type02)==new Sybase.PowerBuilder.PBString("")) {
			
			// type03 given but type02 blank: company and type03 filter.
			ls_where = new Sybase.PowerBuilder.PBString(" comp_code=")+
						new Sybase.PowerBuilder.PBString(" ''")+of_sqlquote(comp, "''''")+new Sybase.PowerBuilder.PBString("'' ")+
						new Sybase.PowerBuilder.PBString(" and type03=")+
						new Sybase.PowerBuilder.PBString(" ''")+of_sqlquote(type03, "''''")+new Sybase.PowerBuilder.PBString("'' ");		
						
		} else {
			// Both types given: company, type03 and type02 all filter.
			ls_where = new Sybase.PowerBuilder.PBString(" comp_code=")+
						new Sybase.PowerBuilder.PBString(" ''")+of_sqlquote(comp, "''''")+new Sybase.PowerBuilder.PBString("'' ")+
						new Sybase.PowerBuilder.PBString(" and type03=")+
						new Sybase.PowerBuilder.PBString(" ''")+of_sqlquote(type03, "''''")+new Sybase.PowerBuilder.PBString("'' ")+
						new Sybase.PowerBuilder.PBString(" and type02=")+
						new Sybase.PowerBuilder.PBString(" ''")+of_sqlquote(type02, "''''")+new Sybase.PowerBuilder.PBString("'' ");				
		}
		
		// Example with page "2", pagesize "20", comp "A1" and English: execute  dbo.Pagination
		// '2','20','v_apps_selectallproductbypage_e',' ProductID, ...',' ProductID ',' comp_code=
		// ''A1'' ','10000','10000',''. Nine quoted arguments are joined by "','" in a fixed order
		// that must match the procedure's parameters.
		ls_wWhere = new Sybase.PowerBuilder.PBString("execute  ")+
					ls_table+
					new Sybase.PowerBuilder.PBString(" '")+of_sqlquote(page, "''")+new Sybase.PowerBuilder.PBString("','")+
					of_sqlquote(pagesize, "''")+new Sybase.PowerBuilder.PBString("','")+
					ls_view+new Sybase.PowerBuilder.PBString("','")+
					ls_column+new Sybase.PowerBuilder.PBString("','")+
					ls_orderby+new Sybase.PowerBuilder.PBString("','")+
					ls_where+new Sybase.PowerBuilder.PBString("','")+
					ls_currentpage+new Sybase.PowerBuilder.PBString("','")+
					ls_pagesize+new Sybase.PowerBuilder.PBString("','")+
					ls_searching+new Sybase.PowerBuilder.PBString("' ");
		
		
		// newconnectdb signals success with "1"; anything else is passed back to the caller after
		// the "error: " prefix and no query is run.
		if(ls_return==new Sybase.PowerBuilder.PBString("1")) {
			
			// SyntaxFromSQL turns the execute statement into DataWindow grid syntax, writing any
			// error text into ls_data, and Create builds the DataStore from it.
			ld.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_wWhere,new Sybase.PowerBuilder.PBString("style(type=grid),column(font.facename='arial',font.size=60))"),ref ls_data));
			// The transaction must be attached before Retrieve, or the DataStore has no connection
			// to read through.
			ld.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			rowcount = ld.Retrieve();
			// The Retrieve result is overwritten; the branch below depends only on the row count
			// held in the DataStore.
			rowcount = ld.RowCount();
			if(rowcount>new Sybase.PowerBuilder.PBInt(0)) {		
			
				//Export to XML
				ls_url = ld.Describe(new Sybase.PowerBuilder.PBString("datawindow.data.XML"));	
				// The full XML export is handed to wf_data with 8 as its second argument, the same
				// value used by the customer-order query.
				ls_return = wf_data(ls_url,new Sybase.PowerBuilder.PBInt(8));
								
			} else {
				ls_return = new Sybase.PowerBuilder.PBString("error: no row return");
			}
		} else {
		    ls_return = new Sybase.PowerBuilder.PBString("error: ")+ls_return;
		}
		
		
		///Destroy Obj
		Sybase.PowerBuilder.Web.PBSession.CurrentSession.DestroyObject(ld);
	
		// The result is text in every case; callers tell failure apart by the "error: " prefix.
		return ls_return;
	}






	/// <summary>
	/// Returns order lines for one style number, filtered by company and customer unless the
	/// customer code is "admin", and optionally by a substring of KeySearch. Results and error
	/// strings follow the same pattern as the product query.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("selectcustomerorderbyproduct", new string[] { "string", "string", "string", "string", "string", "string", "string" })]
	public virtual Sybase.PowerBuilder.PBString selectcustomerorderbyproduct(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString c, Sybase.PowerBuilder.PBString s, Sybase.PowerBuilder.PBString search, Sybase.PowerBuilder.PBString page, Sybase.PowerBuilder.PBString pagesize) {
		Sybase.PowerBuilder.PBString ls_return = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_syntax = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_wWhere = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_data = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_url = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_table = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_column = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_orderby = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_where = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_currentpage = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_searching = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pagesize = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ld = null;

		Sybase.PowerBuilder.PBString ls_retrunxml = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_query = Sybase.PowerBuilder.PBString.DefaultValue;		
		Sybase.PowerBuilder.PBString ls_view = Sybase.PowerBuilder.PBString.DefaultValue;		
		Sybase.PowerBuilder.PBString ls_calldatabase = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_where1 = Sybase.PowerBuilder.PBString.DefaultValue;

		ld = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));

		//Check param before process
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_return)) {
			ls_return = new Sybase.PowerBuilder.PBString("");
		}

		// A null or blank customer code becomes an empty string, so it can never match "admin" and
		// ends up as Cus_Code='' in the filter.
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(c)||
		   Sybase.PowerBuilder.PBSystemFunctions.Trim(c)==new Sybase.PowerBuilder.PBString("")) {
			c = new Sybase.PowerBuilder.PBString("");
		}

		// A null or blank style number likewise becomes an empty string, giving StyleNo=''.
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(s)||
		   Sybase.PowerBuilder.PBSystemFunctions.Trim(s)==new Sybase.PowerBuilder.PBString("")) {
			s = new Sybase.PowerBuilder.PBString("");
		}

		// Connect DB
		ls_return = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		
		//Using Pagination 		
		ls_table = new Sybase.PowerBuilder.PBString(" dbo.Pagination "); 
		// Fixed column list from AppOrderView; sorting by StyleNo then Order_No descending puts
		// the newest order numbers first within each style.
		ls_column = new Sybase.PowerBuilder.PBString(" StyleNo, Description, Order_No, Order_Date, Order_Quantity, Amount, ShipDate, ShipQty  ");		
		ls_orderby = new Sybase.PowerBuilder.PBString(" StyleNo, Order_No Desc ");		
		ls_view = new Sybase.PowerBuilder.PBString("AppOrderView");		
		ls_currentpage = new Sybase.PowerBuilder.PBString("10000");
		ls_pagesize = new Sybase.PowerBuilder.PBString("10000");			
		ls_searching = new Sybase.PowerBuilder.PBString("");
		
		// Check Admin
		if(Sybase.PowerBuilder.PBSystemFunctions.Lower(Sybase.PowerBuilder.PBSystemFunctions.Trim(c))==new Sybase.PowerBuilder.PBString("admin")) {
			
			// The admin path drops the company and customer conditions and filters by style number
			// only.
			if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(search)||
				Sybase.PowerBuilder.PBSystemFunctions.Trim(search)==new Sybase.PowerBuilder.PBString("")) {
				
				// Example: s = "S-10" gives  StyleNo= ''S-10'' , which the outer execute literal
				// reduces to StyleNo= 'S-10'.
				ls_where = new Sybase.PowerBuilder.PBString(" StyleNo=")+
							new Sybase.PowerBuilder.PBString(" ''")+of_sqlquote(s, "''''")+new Sybase.PowerBuilder.PBString("'' ");
							
			} else {
				// The search text is wrapped in % on both sides, so KeySearch matches when it
				// contains the text anywhere.
				ls_where = new Sybase.PowerBuilder.PBString(" StyleNo=")+
							new Sybase.PowerBuilder.PBString(" ''")+of_sqlquote(s, "''''")+new Sybase.PowerBuilder.PBString("'' ")+
							new Sybase.PowerBuilder.PBString(" AND KeySearch Like ''%")+of_sqlquote(search, "''''")+new Sybase.PowerBuilder.PBString("%'' ");
			}			
			
		} else {
		
			// Non-admin callers are held to their own company and customer code in addition to the
			// style number.
			if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(search)||
				Sybase.PowerBuilder.PBSystemFunctions.Trim(search)==new Sybase.PowerBuilder.PBString("")) {
				
				// Blank search: company, customer and style filter only.
				ls_where = new Sybase.PowerBuilder.PBString(" Comp_Code=''")+of_sqlquote(comp, "''''")+new Sybase.PowerBuilder.PBString("'' ")+
							new Sybase.PowerBuilder.PBString(" AND Cus_Code=''")+of_sqlquote(c, "''''")+new Sybase.PowerBuilder.PBString("'' ")+
							new Sybase.PowerBuilder.PBString(" AND StyleNo=")+
							new Sybase.PowerBuilder.PBString(" ''")+of_sqlquote(s, "''''")+new Sybase.PowerBuilder.PBString("'' ");
							
			} else {
				// Non-blank search adds the same contains-match on KeySearch as the admin path.
				ls_where = new Sybase.PowerBuilder.PBString(" Comp_Code=''")+of_sqlquote(comp, "''''")+new Sybase.PowerBuilder.PBString("'' ")+
							new Sybase.PowerBuilder.PBString(" AND Cus_Code=''")+of_sqlquote(c, "''''")+new Sybase.PowerBuilder.PBString("'' ")+
							new Sybase.PowerBuilder.PBString(" AND StyleNo=")+
							new Sybase.PowerBuilder.PBString(" ''")+of_sqlquote(s, "''''")+new Sybase.PowerBuilder.PBString("'' ")+
							new Sybase.PowerBuilder.PBString(" AND KeySearch Like ''%")+of_sqlquote(search, "''''")+new Sybase.PowerBuilder.PBString("%'' ");
			}			
			
		}
		
		// Same nine-argument execute layout as the product query, with the caller's page and
		// pagesize quoted once because they sit directly inside the outer literals.
		ls_wWhere = new Sybase.PowerBuilder.PBString("execute  ")+
					ls_table+
					new Sybase.PowerBuilder.PBString(" '")+of_sqlquote(page, "''")+new Sybase.PowerBuilder.PBString("','")+
					of_sqlquote(pagesize, "''")+new Sybase.PowerBuilder.PBString("','")+
					ls_view+new Sybase.PowerBuilder.PBString("','")+
					ls_column+new Sybase.PowerBuilder.PBString("','")+
					ls_orderby+new Sybase.PowerBuilder.PBString("','")+
					ls_where+new Sybase.PowerBuilder.PBString("','")+
					ls_currentpage+new Sybase.PowerBuilder.PBString("','")+
					ls_pagesize+new Sybase.PowerBuilder.PBString("','")+
					ls_searching+new Sybase.PowerBuilder.PBString("' ");
					
		// Only a "1" from newconnectdb lets the query run; otherwise the connect message is
		// returned with an "error: " prefix.
		if(ls_return==new Sybase.PowerBuilder.PBString("1")) {
			
			// The grid syntax is generated from the execute statement itself, so the DataStore's
			// columns come from whatever the procedure returns.
			ld.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_wWhere,new Sybase.PowerBuilder.PBString("style(type=grid),column(font.facename='arial',font.size=60))"),ref ls_data));
			ld.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			rowcount = ld.Retrieve();
			rowcount = ld.RowCount();
			// Zero rows, including a retrieve that fetched nothing, leads to the "error: no row
			// return" text.
			if(rowcount>new Sybase.PowerBuilder.PBInt(0)) {
				//Export to XML
				ls_url = ld.Describe(new Sybase.PowerBuilder.PBString("datawindow.data.XML"));	
				ls_return = wf_data(ls_url,new Sybase.PowerBuilder.PBInt(8));
			
			} else {
				ls_return = new Sybase.PowerBuilder.PBString("error: no row return");
			}
		} else {
		    ls_return = new Sybase.PowerBuilder.PBString("error: ")+ls_return;
		}
		
		// Released on both the success and error branches because no path returns before this
		// line.
		Sybase.PowerBuilder.Web.PBSession.CurrentSession.DestroyObject(ld);
		
		return ls_return;
	}






	/// <summary>
	/// Looks up the login name and password of the user whose employee email matches e within
	/// company comp, and mails them to that address. Returns false for a blank address or when no
	/// user is found; otherwise it returns whatever f_send_email reports.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("forgetpwd", new string[] { "string", "string", "string" })]
	public virtual Sybase.PowerBuilder.PBBoolean forgetpwd(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString e) {
		Sybase.PowerBuilder.PBString ls_return = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_syntax = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_data = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_url = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_username = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_userpwd = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_return = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBString ls_email = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_header = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_body = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_query = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_calldatabase = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong li_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore uo_data_t = default(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore);

		// This DataStore is created here; the lookup below goes through an embedded select and
		// does not use it.
		uo_data_t = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));

		//Check param before process
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(e)||
		    Sybase.PowerBuilder.PBSystemFunctions.Trim(e)==new Sybase.PowerBuilder.PBString("")) {
			// Without an address there is nothing to look up or mail, so false is returned before
			// any database work.
			return new Sybase.PowerBuilder.PBBoolean(false);
		}

		// Connect DB
		this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// The trimmed copy becomes the mail recipient; the query below matches on e exactly as
		// passed.
		ls_email = Sybase.PowerBuilder.PBSystemFunctions.Trim(e);

		// The two slots receive user_id and pwd, in the order the select lists them.
		Sybase.PowerBuilder.IPBValue[] lv_into = new Sybase.PowerBuilder.IPBValue[2];
		lv_into[0] = ls_username;
		lv_into[1] = ls_userpwd;

		// The embedded-SQL calls need the current session's runtime handle.
		IntPtr lp_runtime = ((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;

		// The statement text is split around its two parameters: part 0, then comp, part 1, then
		// e, then part 2, so the values are bound rather than pasted into the text.
		string[] ls_sqlparts = new string[3];
		// top (1) keeps at most one user when several employees of the company share the same
		// email; the left join on comp_code and empid ties each login to its employee record.
		ls_sqlparts[0] = "select top (1)user_id,pwd  from syuser a with (nolock)left join infemp b with (nolock)on a.comp_code = b.comp_code and a.empid = b.empid    where a.comp_code = ";
		ls_sqlparts[1] = " and b.email = ";
		ls_sqlparts[2] = " ";

		Sybase.PowerBuilder.IPBValue[] lv_params = new Sybase.PowerBuilder.IPBValue[2];
		lv_params[0] = comp;
		lv_params[1] = e;

		// Pairs the text parts with the parameter values in the same order as the placeholders.
		Sybase.PowerBuilder.DB.DBStatement lo_statement = new Sybase.PowerBuilder.DB.DBStatement(ls_sqlparts, lv_params);
		// One output descriptor for each selected column; the count must match lv_into.
		Sybase.PowerBuilder.DB.DBOutputVarInfo[] lo_outinfo = new Sybase.PowerBuilder.DB.DBOutputVarInfo[2];
		lo_outinfo[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
		lo_outinfo[1] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);

		// Wraps the parameterized statement with its output descriptors to form the select that
		// PBSQL runs.
		Sybase.PowerBuilder.DB.DBStatement lo_select = new Sybase.PowerBuilder.DB.DBStatement(lo_statement, lo_outinfo);
		// Argument values and their types below must line up slot for slot: both comp and e are
		// bound as strings.
		Sybase.PowerBuilder.IPBValue[] lv_args = new Sybase.PowerBuilder.IPBValue[2];
		lv_args[0] = comp;
		lv_args[1] = e;

		Sybase.PowerBuilder.PBDataType[] lt_types = new Sybase.PowerBuilder.PBDataType[2];
		lt_types[0] = Sybase.PowerBuilder.PBDataType.String;
		lt_types[1] = Sybase.PowerBuilder.PBDataType.String;

		// Runs the select on the shared transaction and writes the fetched columns back into
		// lv_into.
		Sybase.PowerBuilder.DB.PBSQL.Select(lp_runtime, lo_select, lv_args, lv_into, lt_types, c__webservice.GetCurrentApplication().sqlca);
		// The results are read back out of the array; the locals assigned into it earlier do not
		// change by themselves.
		ls_username = (Sybase.PowerBuilder.PBString) lv_into[0];
		ls_userpwd = (Sybase.PowerBuilder.PBString) lv_into[1];
		// Commits to close the read transaction on the shared connection before the method
		// continues.
		Sybase.PowerBuilder.DB.PBSQL.Commit(((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);

		// No matching row leaves the user name null or blank, and the method returns false without
		// sending anything.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_username)||
		     Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_username)==new Sybase.PowerBuilder.PBString("")) {
		 	return new Sybase.PowerBuilder.PBBoolean(false);
		}

		// This string names the user and the address and is passed to f_send_email as its second
		// argument.
		ls_body = new Sybase.PowerBuilder.PBString("SYVIZO App User [")+
	ls_username+new Sybase.PowerBuilder.PBString("] [")+
	e+new Sybase.PowerBuilder.PBString("] Forget Password")
;
		// This string carries the login name and password and is passed as the third argument.
		ls_header = new Sybase.PowerBuilder.PBString("Your Login Name is [")+
	ls_username+new Sybase.PowerBuilder.PBString("] and password is [")+
	ls_userpwd+new Sybase.PowerBuilder.PBString("]")
;
		// The return value of the send call is returned unchanged as the method's result.
		lb_return = c__f_send_email.f_send_email(ls_email, ls_body, ls_header);

		return lb_return;
	}






	/// <summary>
	/// Returns the list of codes for one master: car licences for module "243", supplier codes for
	/// "32", customer codes for "1", and Field1 values from SyGlobalMasterDet for any other module
	/// id. The whole list comes back in a single call, since the page and row arguments are fixed
	/// rather than taken from input.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("selectglobalmaster", new string[] { "string", "string", "string", "string" })]
	public virtual Sybase.PowerBuilder.PBString selectglobalmaster(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString moduleid) {
		Sybase.PowerBuilder.PBString ls_return = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_syntax = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_data = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_url = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_table = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_column = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_orderby = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_where = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_currentpage = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_searching = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pagesize = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_page = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pagerows = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ld = null;

		Sybase.PowerBuilder.PBString ls_retrunxml = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_query = Sybase.PowerBuilder.PBString.DefaultValue;		
		Sybase.PowerBuilder.PBString ls_view = Sybase.PowerBuilder.PBString.DefaultValue;		
		Sybase.PowerBuilder.PBString ls_calldatabase = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_wWhere = Sybase.PowerBuilder.PBString.DefaultValue;

		ld = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));

		//Check param before process
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_return)) {
			ls_return = new Sybase.PowerBuilder.PBString("");
		}

		// A null or blank user becomes "admin", which later enables the MasterId filter for global
		// masters.
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(u)||
		   Sybase.PowerBuilder.PBSystemFunctions.Trim(u)==new Sybase.PowerBuilder.PBString("")) {
			u = new Sybase.PowerBuilder.PBString("admin");
		}

		// A null or blank module id defaults to "1", the customer-code branch.
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(moduleid)||
		   Sybase.PowerBuilder.PBSystemFunctions.Trim(moduleid)==new Sybase.PowerBuilder.PBString("")) {
			moduleid = new Sybase.PowerBuilder.PBString("1");
		}

		// Trimming here means " 32 " selects the supplier branch just as "32" does.
		moduleid = Sybase.PowerBuilder.PBSystemFunctions.Trim(moduleid);

		// Connect DB
		ls_return = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		
		//Using Pagination 		
		ls_table = new Sybase.PowerBuilder.PBString(" dbo.Pagination "); 		
		// Module ids are compared as exact strings, so "032" falls through to the global-master
		// branch.
		if(Sybase.PowerBuilder.PBSystemFunctions.Trim(moduleid)==new Sybase.PowerBuilder.PBString("243")) {
		    // Check for Taxi
		     
			ls_column = new Sybase.PowerBuilder.PBString(" CarLicense ");
			// Only the licence column is read from InfDriver, filtered by company.
			ls_orderby = new Sybase.PowerBuilder.PBString(" CarLicense ");
			ls_view = new Sybase.PowerBuilder.PBString(" InfDriver ");
			
			// Company is quoted twice over because this filter is itself a quoted argument of the
			// execute string.
			ls_where = new Sybase.PowerBuilder.PBString(" Comp_Code=")+
			 			 new Sybase.PowerBuilder.PBString(" ''")+of_sqlquote(comp, "''''")+new Sybase.PowerBuilder.PBString("'' ");
			 			 
			 			
		} else if(Sybase.PowerBuilder.PBSystemFunctions.Trim(moduleid)==new Sybase.PowerBuilder.PBString("32")) {
		   
		    // Check for Supplier
		    
			ls_column = new Sybase.PowerBuilder.PBString(" Cus_Code ");
			// Suppliers and customers share MsCust and differ only in the Cus_Type value, S here
			// and C below.
			ls_orderby = new Sybase.PowerBuilder.PBString(" Cus_Code ");
			ls_view = new Sybase.PowerBuilder.PBString(" MsCust ");
			
			// The fixed Cus_Type=''S'' reduces to Cus_Type='S' once the outer literal is read.
			ls_where = new Sybase.PowerBuilder.PBString(" Comp_Code=")+
			 			 new Sybase.PowerBuilder.PBString(" ''")+of_sqlquote(comp, "''''")+new Sybase.PowerBuilder.PBString("'' and Cus_Type=''S'' ");		    
		    
		} else if(Sybase.PowerBuilder.PBSystemFunctions.Trim(moduleid)==new Sybase.PowerBuilder.PBString("1")) {
		    
		    // Check for Customer
		    
			ls_column = new Sybase.PowerBuilder.PBString(" Cus_Code ");
			// Same columns and view as the supplier branch.
			ls_orderby = new Sybase.PowerBuilder.PBString(" Cus_Code ");
			ls_view = new Sybase.PowerBuilder.PBString(" MsCust ");
			
			// Customer rows are selected by Cus_Type='C' within the company.
			ls_where = new Sybase.PowerBuilder.PBString(" Comp_Code=")+
			 			 new Sybase.PowerBuilder.PBString(" ''")+of_sqlquote(comp, "''''")+new Sybase.PowerBuilder.PBString("'' and Cus_Type=''C'' ");		    
		    
		} else {

            // Check for Global Master            
			ls_column = new Sybase.PowerBuilder.PBString(" Field1 ");
			// Global master entries are listed by their Field1 value.
			ls_orderby = new Sybase.PowerBuilder.PBString(" Field1 ");
			// SyGlobalMasterDet holds entries for many masters; MasterId picks one by the module
			// id.
			ls_view = new Sybase.PowerBuilder.PBString(" SyGlobalMasterDet ");
			
			// Check Admin
			if(Sybase.PowerBuilder.PBSystemFunctions.Lower(Sybase.PowerBuilder.PBSystemFunctions.Trim(u))==new Sybase.PowerBuilder.PBString("admin")) {
			
				// The company and MasterId filter is set only for an admin user; other users leave
				// ls_where at its initial value.
				ls_where = new Sybase.PowerBuilder.PBString(" Comp_Code=")+
							new Sybase.PowerBuilder.PBString(" ''")+of_sqlquote(comp, "''''")+new Sybase.PowerBuilder.PBString("'' ")+
							new Sybase.PowerBuilder.PBString(" and MasterId=")+
							new Sybase.PowerBuilder.PBString(" ''")+of_sqlquote(moduleid, "''''")+new Sybase.PowerBuilder.PBString("'' ");
			}	
			
		}
		
		
		// These four fixed values replace caller-supplied paging: page "1" with 10000 rows per
		// page.
		ls_currentpage = new Sybase.PowerBuilder.PBString("10000");
		ls_pagesize = new Sybase.PowerBuilder.PBString("10000");			
		ls_searching = new Sybase.PowerBuilder.PBString("");	
		// ls_page and ls_pagerows take the first two argument positions that the other queries
		// fill from page and pagesize.
		ls_page = new Sybase.PowerBuilder.PBString("1");
		ls_pagerows = new Sybase.PowerBuilder.PBString("10000");	
						
					
		// Same nine-argument layout; here the first two values contain no quotes, so they are
		// inserted without of_sqlquote.
		ls_wWhere = new Sybase.PowerBuilder.PBString("execute  ")+
					ls_table+
					new Sybase.PowerBuilder.PBString(" '")+ls_page+
					new Sybase.PowerBuilder.PBString("','")+
					ls_pagerows+new Sybase.PowerBuilder.PBString("','")+
					ls_view+new Sybase.PowerBuilder.PBString("','")+
					ls_column+new Sybase.PowerBuilder.PBString("','")+
					ls_orderby+new Sybase.PowerBuilder.PBString("','")+
					ls_where+new Sybase.PowerBuilder.PBString("','")+
					ls_currentpage+new Sybase.PowerBuilder.PBString("','")+
					ls_pagesize+new Sybase.PowerBuilder.PBString("','")+
					ls_searching+new Sybase.PowerBuilder.PBString("' ");
		
		
		// Again, only a connect result of "1" runs the query.
		if(ls_return==new Sybase.PowerBuilder.PBString("1")) {
			
			// Builds and retrieves the grid DataStore just as the other two query methods do.
			ld.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_wWhere,new Sybase.PowerBuilder.PBString("style(type=grid),column(font.facename='arial',font.size=60))"),ref ls_data));
			ld.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			rowcount = ld.Retrieve();
			rowcount = ld.RowCount();
			if(rowcount>new Sybase.PowerBuilder.PBInt(0)) {		
			
				//Export to XML
				ls_url = ld.Describe(new Sybase.PowerBuilder.PBString("datawindow.data.XML"));	
				// Unlike the other queries, wf_data is called here with 1 as its second argument.
				ls_return = wf_data(ls_url,new Sybase.PowerBuilder.PBInt(1));
				
			} else {
				// An empty master list is reported with the same "error: no row return" text as
				// the other queries.
				ls_return = new Sybase.PowerBuilder.PBString("error: no row return");
			}				
				
			
		} else {
		    // The connect message is passed back with the "error: " prefix.
		    ls_return = new Sybase.PowerBuilder.PBString("error: ")+ls_return;
		}
		
		
		///Destroy Obj
		Sybase.PowerBuilder.Web.PBSession.CurrentSession.DestroyObject(ld);
	
		// The DataStore has been released by this point on every branch.
		return ls_return;
	}

}
