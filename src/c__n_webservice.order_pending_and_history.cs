/*
 * Three web-service entry points each return one page of order headers as text: pending orders for
 * a salesperson, pending orders for a customer, and order history for a salesperson. Each method
 * escapes its inputs with of_sqlescape and connects through newconnectdb on the application's
 * shared sqlca transaction. It then builds one execute statement for dbo.Pagination, whose
 * arguments name a language-dependent view, a fixed column list, an ordering and a WHERE fragment.
 * That statement becomes the source of a temporary DataStore, and the retrieved rows are exported
 * as XML and reshaped by wf_data. A failed connection or an empty result instead yields a string
 * beginning with "error: ", and the DataStore is destroyed before the single return.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;





public partial class c__n_webservice : PBNonVisualObject{
	/// <summary>
	/// Lists pending orders (State=0) for one company, limited to one salesperson unless code is
	/// admin, and optionally to rows whose KeySearch contains search.
	/// </summary>
	[PBFunctionAttribute("orderpendingbysales", new String[]{"string","string","string","string","string","string","string","string"}, PBModifier.NONE, PBFunctionType.UNDEFINED)]
	public virtual PBString orderpendingbysales(PBString d, PBString comp, PBString sales, PBString code, PBString search, PBString page, PBString pagesize, PBString lang) {
		PBString v_conn = PBString.DefaultValue;
		PBString ls_xml = PBString.DefaultValue;
		PBString ls_data = PBString.DefaultValue;
		PBString sErrText = PBString.DefaultValue;
		PBLong rows = PBLong.DefaultValue;
		PBDataStore dw_data = null;
		PBString lcproc = PBString.DefaultValue;
		PBString lcattribute = PBString.DefaultValue;
		PBString lcorderby = PBString.DefaultValue;
		PBString lcma2 = PBString.DefaultValue;
		PBString lcwithout = PBString.DefaultValue;
		PBString lcwith = PBString.DefaultValue;
		PBString lcma1 = PBString.DefaultValue;
		PBString lcsearch = PBString.DefaultValue;
		PBString lcsql = PBString.DefaultValue;
		
		dw_data = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
		
		if (PBSystemFunctions.IsNull(v_conn)) {
			v_conn = new PBString("");
		}
		// A null, empty or all-blank lang falls back to English, so the view choice below always
		// has a value to test.
		if (PBSystemFunctions.IsNull(lang) || PBSystemFunctions.Trim(lang) == new PBString("")) {
			lang = new PBString("en");
		}

		// The two escape levels follow the nesting. page and pagesize sit directly inside a quoted
		// execute argument, so each quote is doubled once. comp, sales and search sit inside a
		// literal that is itself inside the WHERE argument, so each quote becomes four. For
		// example, O'Neil becomes O''''Neil, which the procedure receives as O''Neil inside its
		// WHERE text.
		page = of_sqlescape(page, "''");
		pagesize = of_sqlescape(pagesize, "''");
		comp = of_sqlescape(comp, "''''");
		sales = of_sqlescape(sales, "''''");
		search = of_sqlescape(search, "''''");
		
		// Only the exact result "1" counts as connected; any other text is appended after "error:
		// " in the returned string.
		v_conn = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);

		lcproc = new PBString(" dbo.Pagination ");
		lcattribute = new PBString(" InvoiceNo,OrderDate,CustCode,Sales,Amount,CustName,CreateBy ");
		lcorderby = new PBString(" OrderDate Desc ");
		
		// Comparison is trimmed and case-insensitive. A lang of " EN " selects the _e view, while
		// "th" or any other value selects the plain view.
		if (PBSystemFunctions.Lower(PBSystemFunctions.Trim(lang)) == new PBString("en")) {
			lcwith = new PBString("v_apps_orderhistoryheader_e");
		}
		else {
			lcwith = new PBString("v_apps_orderhistoryheader");
		}
		// code is lowered but not trimmed, so "Admin" drops the Sales filter while " admin" does
		// not.
		if (PBSystemFunctions.Lower(code) == new PBString("admin")) {
			// The test runs on the escaped value, so a search of only spaces adds no KeySearch
			// clause.
			if (PBSystemFunctions.IsNull(search) || PBSystemFunctions.Trim(search) == new PBString("")) {
				lcwithout = (new PBString(" comp_code=")) + (new PBString(" ''")) + comp + (new PBString("'' ")) + (new PBString(" and State=0 "));
			}
			else {
				lcwithout = (new PBString(" comp_code=")) + (new PBString(" ''")) + comp + (new PBString("'' ")) + (new PBString(" and State=0 ")) + (new PBString(" AND KeySearch Like ''%")) + search + (new PBString("%'' "));
			}
		}
		else {
			if (PBSystemFunctions.IsNull(search) || PBSystemFunctions.Trim(search) == new PBString("")) {
				lcwithout = (new PBString(" comp_code=")) + (new PBString(" ''")) + comp + (new PBString("'' ")) + (new PBString(" and Sales=")) + (new PBString(" ''")) + sales + (new PBString("'' and State=0 "));
			}
			else {
				lcwithout = (new PBString(" comp_code=")) + (new PBString(" ''")) + comp + (new PBString("'' ")) + (new PBString(" and Sales=")) + (new PBString(" ''")) + sales + (new PBString("'' ")) + (new PBString(" and State=0 ")) + (new PBString(" AND KeySearch Like ''%")) + search + (new PBString("%'' "));
			}
		}
		
		lcma2 = new PBString("10000");

		lcma1 = new PBString("10000");

		lcsearch = new PBString("");

		// Sample trace with page 1, pagesize 20, comp C1, sales S01, no search and lang en:
		// execute dbo.Pagination '1','20','v_apps_orderhistoryheader_e',' InvoiceNo,... ','
		// OrderDate Desc ',' comp_code= ''C1''  and Sales= ''S01'' and State=0
		// ','10000','10000',''.
		lcsql = new PBString("execute  ") + lcproc + (new PBString(" '")) + page + (new PBString("','")) + pagesize + (new PBString("','")) + lcwith + (new PBString("','")) + lcattribute + (new PBString("','")) + lcorderby + (new PBString("','")) + lcwithout + (new PBString("','")) + lcma2 + (new PBString("','")) + lcma1 + (new PBString("','")) + lcsearch + (new PBString("' "));

		if (v_conn == new PBString("1")) {
			// SyntaxFromSQL turns the execute statement into grid DataWindow syntax, and Create
			// gives the empty DataStore those columns. This must happen before SetTransObject and
			// Retrieve.
			dw_data.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(lcsql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref sErrText));
			
			dw_data.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			rows = dw_data.Retrieve();
			// The retrieve result is replaced by the row count, so a failed retrieve and an empty
			// page both take the no-rows branch.
			rows = dw_data.RowCount();

			if (rows > (PBLong)new PBInt(0)) {
				
				ls_xml = dw_data.Describe(new PBString("datawindow.data.XML"));

				// The 7 matches the seven columns named in lcattribute.
				ls_data = wf_data(ls_xml, (PBLong)new PBInt(7));
			}
			else {
				ls_data = new PBString("error: no row return");
			}
		}
		else {
			ls_data = new PBString("error: ") + v_conn;
		}

		((IPBSession)PBSession.CurrentSession).DestroyObject(dw_data);
		return ls_data;

	}
	/// <summary>
	/// Same flow as orderpendingbysales, but the filter is on the customer code in code, with no
	/// admin case. The sales parameter is not used.
	/// </summary>
	[PBFunctionAttribute("orderpendingbycuscode", new String[]{"string","string","string","string","string","string","string","string"}, PBModifier.NONE, PBFunctionType.UNDEFINED)]
	public virtual PBString orderpendingbycuscode(PBString d, PBString comp, PBString sales, PBString code, PBString search, PBString page, PBString pagesize, PBString lang) {
		PBString v_conn = PBString.DefaultValue;
		PBString ls_xml = PBString.DefaultValue;
		PBString ls_data = PBString.DefaultValue;
		PBString sErrText = PBString.DefaultValue;
		PBLong rows = PBLong.DefaultValue;
		PBDataStore dw_data = null;
		PBString lcproc = PBString.DefaultValue;
		PBString lcattribute = PBString.DefaultValue;
		PBString lcorderby = PBString.DefaultValue;
		PBString lcma2 = PBString.DefaultValue;
		PBString lcwithout = PBString.DefaultValue;
		PBString lcwith = PBString.DefaultValue;
		PBString lcma1 = PBString.DefaultValue;
		PBString lcsearch = PBString.DefaultValue;
		PBString lcsql = PBString.DefaultValue;
		
		dw_data = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
		
		if (PBSystemFunctions.IsNull(v_conn)) {
			v_conn = new PBString("");
		}
		if (PBSystemFunctions.IsNull(lang) || PBSystemFunctions.Trim(lang) == new PBString("")) {
			lang = new PBString("en");
		}

		page = of_sqlescape(page, "''");
		pagesize = of_sqlescape(pagesize, "''");
		comp = of_sqlescape(comp, "''''");
		// code is escaped at the four-quote level because, unlike in orderpendingbysales, it is
		// embedded in the nested CustCode literal.
		code = of_sqlescape(code, "''''");
		search = of_sqlescape(search, "''''");
		
		v_conn = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);

		lcproc = new PBString(" dbo.Pagination ");
		lcattribute = new PBString(" InvoiceNo,OrderDate,CustCode,Sales,Amount,CustName,CreateBy ");
		lcorderby = new PBString(" OrderDate Desc ");

		if (PBSystemFunctions.Lower(PBSystemFunctions.Trim(lang)) == new PBString("en")) {
			lcwith = new PBString("v_apps_orderhistoryheader_e");
		}
		else {
			lcwith = new PBString("v_apps_orderhistoryheader");
		}

		// Each request is limited to one customer's pending rows within comp, plus an optional
		// KeySearch match.
		if (PBSystemFunctions.IsNull(search) || PBSystemFunctions.Trim(search) == new PBString("")) {
			lcwithout = (new PBString(" comp_code=")) + (new PBString(" ''")) + comp + (new PBString("'' ")) + (new PBString(" and CustCode=")) + (new PBString(" ''")) + code + (new PBString("'' and State=0 "));
		}
		else {
			lcwithout = (new PBString(" comp_code=")) + (new PBString(" ''")) + comp + (new PBString("'' ")) + (new PBString(" and CustCode=")) + (new PBString(" ''")) + code + (new PBString("'' ")) + (new PBString(" and State=0 ")) + (new PBString(" AND KeySearch Like ''%")) + search + (new PBString("%'' "));
		}

		lcma2 = new PBString("10000");
		lcma1 = new PBString("10000");
		lcsearch = new PBString("");
		lcsql = new PBString("execute  ") + lcproc + (new PBString(" '")) + page + (new PBString("','")) + pagesize + (new PBString("','")) + lcwith + (new PBString("','")) + lcattribute + (new PBString("','")) + lcorderby + (new PBString("','")) + lcwithout + (new PBString("','")) + lcma2 + (new PBString("','")) + lcma1 + (new PBString("','")) + lcsearch + (new PBString("' "));

		if (v_conn == new PBString("1")) {
			dw_data.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(lcsql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref sErrText));
			
			dw_data.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			rows = dw_data.Retrieve();
			rows = dw_data.RowCount();

			if (rows > (PBLong)new PBInt(0)) {
				
				ls_xml = dw_data.Describe(new PBString("datawindow.data.XML"));

				ls_data = wf_data(ls_xml, (PBLong)new PBInt(7));
			}
			else {
				ls_data = new PBString("error: no row return");
			}
		}
		else {
			ls_data = new PBString("error: ") + v_conn;
		}

		((IPBSession)PBSession.CurrentSession).DestroyObject(dw_data);
		return ls_data;

	}
	/// <summary>
	/// Lists order history for a company and salesperson. It follows the same admin and search
	/// rules as orderpendingbysales, but selects states 1 and 9, and also 0 when the
	/// AppShowNotApprovalOrder setting is Y.
	/// </summary>
	[PBFunctionAttribute("orderhistorybysales", new String[]{"string","string","string","string","string","string","string","string"}, PBModifier.NONE, PBFunctionType.UNDEFINED)]
	public virtual PBString orderhistorybysales(PBString d, PBString comp, PBString sales, PBString code, PBString search, PBString page, PBString pagesize, PBString lang) {
		PBString v_conn = PBString.DefaultValue;
		PBString ls_xml = PBString.DefaultValue;
		PBString ls_data = PBString.DefaultValue;
		PBString sErrText = PBString.DefaultValue;
		PBLong rows = PBLong.DefaultValue;
		PBDataStore dw_data = null;
		PBString lcproc = PBString.DefaultValue;
		PBString lcattribute = PBString.DefaultValue;
		PBString lcorderby = PBString.DefaultValue;
		PBString lcma2 = PBString.DefaultValue;
		PBString lcwithout = PBString.DefaultValue;
		PBString lcwith = PBString.DefaultValue;
		PBString lcma1 = PBString.DefaultValue;
		PBString lcsearch = PBString.DefaultValue;
		PBString lcsql = PBString.DefaultValue;
		
		dw_data = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
		
		if (PBSystemFunctions.IsNull(v_conn)) {
			v_conn = new PBString("");
		}
		if (PBSystemFunctions.IsNull(lang) || PBSystemFunctions.Trim(lang) == new PBString("")) {
			lang = new PBString("en");
		}

		page = of_sqlescape(page, "''");
		pagesize = of_sqlescape(pagesize, "''");
		comp = of_sqlescape(comp, "''''");
		sales = of_sqlescape(sales, "''''");
		search = of_sqlescape(search, "''''");
		
		v_conn = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);

		lcproc = new PBString(" dbo.Pagination ");
		lcattribute = new PBString(" InvoiceNo,OrderDate,CustCode,Sales,Amount,CustName,CreateBy ");
		lcorderby = new PBString(" OrderDate desc ");

		if (PBSystemFunctions.Lower(PBSystemFunctions.Trim(lang)) == new PBString("en")) {
			lcwith = new PBString("v_apps_orderhistoryheader_e");
		}
		else {
			lcwith = new PBString("v_apps_orderhistoryheader");
		}

		// The setting is upper-cased and trimmed, so "y" and " Y " also enable it. Any other
		// value, including an empty one, takes the else branch.
		if (PBSystemFunctions.Trim(PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("AppShowNotApprovalOrder"), (PBInt)new PBInt(2)))) == new PBString("Y")) {
			if (PBSystemFunctions.Lower(code) == new PBString("admin")) {
				if (PBSystemFunctions.IsNull(search) || PBSystemFunctions.Trim(search) == new PBString("")) {
					// The state list is wrapped in parentheses so the ORs stay grouped under the
					// comp_code condition. Without them, a row in the listed states from another
					// company would match.
					lcwithout = (new PBString(" comp_code=")) + (new PBString(" ''")) + comp + (new PBString("'' and (State=0 or State=1 or State=9) "));
				}
				else {
					lcwithout = (new PBString(" comp_code=")) + (new PBString(" ''")) + comp + (new PBString("'' ")) + (new PBString(" and (State=0 or State=1 or State=9) ")) + (new PBString(" AND KeySearch Like ''%")) + search + (new PBString("%'' "));
				}
			}
			else {
				if (PBSystemFunctions.IsNull(search) || PBSystemFunctions.Trim(search) == new PBString("")) {
					lcwithout = (new PBString(" comp_code=")) + (new PBString(" ''")) + comp + (new PBString("'' ")) + (new PBString(" and Sales=")) + (new PBString(" ''")) + sales + (new PBString("'' and (State=0 or State=1 or State=9) "));
				}
				else {
					lcwithout = (new PBString(" comp_code=")) + (new PBString(" ''")) + comp + (new PBString("'' ")) + (new PBString(" and Sales=")) + (new PBString(" ''")) + sales + (new PBString("'' ")) + (new PBString(" and (State=0 or State=1 or State=9) ")) + (new PBString(" AND KeySearch Like ''%")) + search + (new PBString("%'' "));
				}
			}
		}
		else {
			if (PBSystemFunctions.Lower(code) == new PBString("admin")) {
				if (PBSystemFunctions.IsNull(search) || PBSystemFunctions.Trim(search) == new PBString("")) {
					// Without the setting, history leaves out State=0 rows, which are the ones the
					// pending methods return.
					lcwithout = (new PBString(" comp_code=")) + (new PBString(" ''")) + comp + (new PBString("'' and (State=1 or State=9) "));
				}
				else {
					lcwithout = (new PBString(" comp_code=")) + (new PBString(" ''")) + comp + (new PBString("'' ")) + (new PBString(" and (State=1 or State=9) ")) + (new PBString(" AND KeySearch Like ''%")) + search + (new PBString("%'' "));
				}
			}
			else {
				if (PBSystemFunctions.IsNull(search) || PBSystemFunctions.Trim(search) == new PBString("")) {
					lcwithout = (new PBString(" comp_code=")) + (new PBString(" ''")) + comp + (new PBString("'' ")) + (new PBString(" and Sales=")) + (new PBString(" ''")) + sales + (new PBString("'' and (State=1 or State=9) "));
				}
				else {
					lcwithout = (new PBString(" comp_code=")) + (new PBString(" ''")) + comp + (new PBString("'' ")) + (new PBString(" and Sales=")) + (new PBString(" ''")) + sales + (new PBString("'' ")) + (new PBString(" and (State=1 or State=9) ")) + (new PBString(" AND KeySearch Like ''%")) + search + (new PBString("%'' "));
				}
			}
		}

		lcma2 = new PBString("10000");
		lcma1 = new PBString("10000");
		lcsearch = new PBString("");
		lcsql = new PBString("execute  ") + lcproc + (new PBString(" '")) + page + (new PBString("','")) + pagesize + (new PBString("','")) + lcwith + (new PBString("','")) + lcattribute + (new PBString("','")) + lcorderby + (new PBString("','")) + lcwithout + (new PBString("','")) + lcma2 + (new PBString("','")) + lcma1 + (new PBString("','")) + lcsearch + (new PBString("' "));

		if (v_conn == new PBString("1")) {
			dw_data.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(lcsql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref sErrText));
			
			dw_data.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			rows = dw_data.Retrieve();
			rows = dw_data.RowCount();

			if (rows > (PBLong)new PBInt(0)) {
				
				ls_xml = dw_data.Describe(new PBString("datawindow.data.XML"));

				ls_data = wf_data(ls_xml, (PBLong)new PBInt(7));
			}
			else {
				ls_data = new PBString("error: no row return");
			}
		}
		else {
			ls_data = new PBString("error: ") + v_conn;
		}

		((IPBSession)PBSession.CurrentSession).DestroyObject(dw_data);
		return ls_data;

	}

	// Doubles single quotes so a value stays a literal inside the generated statement.
	private static PBString of_sqlescape(PBString value, String quote) {
		// A null value is returned as it is, so it is concatenated into the statement unchanged.
		if (PBSystemFunctions.IsNull(value)) {
			return value;
		}
		// Every single quote is replaced by the given quote string. With "''" the value O'Neil
		// becomes O''Neil, and with "''''" it becomes O''''Neil.
		return new PBString(value.ToString().Replace("'", quote));
	}
}
