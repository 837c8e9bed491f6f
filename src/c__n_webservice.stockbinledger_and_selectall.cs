/*
 * Exposes web-service functions that read stock bin ledger, customer and product data from the
 * database and approve invoices. Each function first connects the application's shared sqlca
 * transaction through newconnectdb, then builds SQL text in which every caller value goes through
 * of_escapequote. The ledger searches and the paged product list run the dbo.Pagination procedure,
 * and the other readers run a plain SELECT. Readers load the results into a temporary datastore,
 * export them as XML and pass that with the column count to wf_data, or return a string starting
 * "error: ". updateapproval instead updates invoice header rows and then detail rows, and reports
 * success as a boolean.
 */
using System;

public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Finds ledger rows of one company whose PDesc contains the code text, using the caller's page
    /// and pagesize. It returns the wf_data output, "error: no row return" when nothing is loaded,
    /// or "error: " plus the connection message when newconnectdb does not return "1".
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("searchstockbinledgerbydesc", new String[] {"string", "string", "string", "string", "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual Sybase.PowerBuilder.PBString searchstockbinledgerbydesc(Sybase.PowerBuilder.PBString ad_dbuse, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString code, Sybase.PowerBuilder.PBString page, Sybase.PowerBuilder.PBString pagesize) {
        Sybase.PowerBuilder.PBString ls_return = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_str = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_errors = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_table = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_filter = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_pagesize = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore lds_datastore = null;
        Sybase.PowerBuilder.PBString ls_data = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_tableprefix = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_tables = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_keyfield = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sorts = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_pagesizes = Sybase.PowerBuilder.PBString.DefaultValue;

        // create datastore
        lds_datastore = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) this.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_str)) {
            ls_str = "";
        }

        // connect database
        ls_str = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, ad_dbuse);

        // param for pagination function
        ls_tableprefix = " dbo.Pagination ";
        // These 16 columns are the column list passed to the procedure, and the 16 given to
        // wf_data below must stay equal to their count.
        ls_tables = " Order_NO, GRNDate, ProductCode, InWarehouse, Bin, GRNID, PDesc , CustCode, cus_name, Remark, QTY, Weight, CBM, CTNS, SO_NO, Job_NO  ";
        ls_keyfield = " GRNID ";
        ls_table = "StockBinLedgerSearch";
        // The filter is SQL text with its own string literals, and it is itself sent inside a
        // quoted argument, so quotes need two levels of escaping. For comp A'B, the outer
        // statement holds A''''B, the argument becomes A''B, and the filter literal 'A''B'
        // compares against A'B. With an empty code, the pattern is '%%', which matches every
        // non-null PDesc.
        ls_filter = " comp_code=" + " ''" + of_escapequote(comp, "''''") + "'' "+ " AND PDesc Like ''%" + of_escapequote(code, "''''") + "%'' ";
        // Both fixed values go into separate procedure arguments after the filter. The page size
        // the caller asked for goes in the second argument.
        ls_pagesizes = "10000";
        ls_pagesize = "10000";
        // An empty sort argument is passed, so no sort text is supplied to the procedure.
        ls_sorts = "";
        // Argument order is page, pagesize, table, columns, key field, filter, the two fixed
        // sizes, and then sort. page and pagesize sit in a single literal level, so their quotes
        // are only doubled.
        ls_sql = "execute  "+ls_tableprefix+" '"+of_escapequote(page, "''")+"','"+of_escapequote(pagesize, "''")+"','"+ls_table+"','"+ls_tables+"','"+ls_keyfield+"','"+ls_filter+"','"+ls_pagesizes+"','"+ls_pagesize+"','"+ls_sorts+"' ";
        // Only the exact text "1" from newconnectdb counts as connected. Any other text is
        // returned after "error: ", and in that case no query runs.
        if (ls_str == "1") {
            // SyntaxFromSQL derives the datastore's grid definition from the execute statement
            // itself. The procedure's result columns therefore shape the datastore, and
            // SetTransObject binds it to the same sqlca before Retrieve.
            lds_datastore.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, "style(type=grid),column(font.facename='arial',font.size=60))", ref ls_errors));
            lds_datastore.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
            ll_row = lds_datastore.Retrieve();
            // The row test uses the rows actually held rather than Retrieve's return value. A
            // retrieve that fails and loads nothing also ends in the "no row return" branch.
            ll_row = lds_datastore.RowCount();
            if (ll_row > 0) {
                ls_data = lds_datastore.Describe("datawindow.data.XML");
                ls_return = wf_data(ls_data, 16);
            } else {
                // An empty result is reported as this error text, not as empty XML.
                ls_return = "error: no row return";
            }
        } else {
            ls_return = "error: " + ls_str;
        }
        ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lds_datastore);
        // The datastore has already been destroyed on the success, empty and connection-error
        // paths, so the caller receives only the string.
        return ls_return;
    }
    /// <summary>
    /// Works like the description search and returns the same result strings, but it matches GRNID
    /// exactly instead of doing a contains match on PDesc.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("searchstockbinledgerbygrnid", new String[] {"string", "string", "string", "string", "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual Sybase.PowerBuilder.PBString searchstockbinledgerbygrnid(Sybase.PowerBuilder.PBString ad_dbuse, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString code, Sybase.PowerBuilder.PBString page, Sybase.PowerBuilder.PBString pagesize) {
        Sybase.PowerBuilder.PBString ls_return = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_str = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_errors = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_table = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_filter = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_pagesize = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore lds_datastore = null;
        Sybase.PowerBuilder.PBString ls_data = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_tableprefix = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_tables = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_keyfield = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sorts = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_pagesizes = Sybase.PowerBuilder.PBString.DefaultValue;

        // create datastore
        lds_datastore = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) this.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_str)) {
            ls_str = "";
        }

        // connect database
        ls_str = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, ad_dbuse);

        // param for pagination function
        ls_tableprefix = " dbo.Pagination ";
        ls_tables = " Order_NO, GRNDate, ProductCode, InWarehouse, Bin, GRNID, PDesc , CustCode, cus_name, Remark, QTY, Weight, CBM, CTNS, SO_NO, Job_NO  ";
        ls_keyfield = " GRNID ";
        ls_table = "StockBinLedgerSearch";
        // The equality test uses the same two-level quote escaping as the description filter. An
        // empty code compares GRNID with an empty string rather than dropping the condition.
        ls_filter = " comp_code=" + " ''" + of_escapequote(comp, "''''") + "'' "+ " AND GRNID =" + " ''" + of_escapequote(code, "''''") + "'' ";
        ls_pagesizes = "10000";
        ls_pagesize = "10000";
        ls_sorts = "";
        // Apart from the filter, this statement is the same one the description search sends, with
        // the same table, columns and key field.
        ls_sql = "execute  "+ls_tableprefix+" '"+of_escapequote(page, "''")+"','"+of_escapequote(pagesize, "''")+"','"+ls_table+"','"+ls_tables+"','"+ls_keyfield+"','"+ls_filter+"','"+ls_pagesizes+"','"+ls_pagesize+"','"+ls_sorts+"' ";
        if (ls_str == "1") {
            lds_datastore.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, "style(type=grid),column(font.facename='arial',font.size=60))", ref ls_errors));
            lds_datastore.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
            ll_row = lds_datastore.Retrieve();
            // As in the description search, the row count held after Retrieve decides between the
            // XML and the error branch.
            ll_row = lds_datastore.RowCount();
            if (ll_row > 0) {
                ls_data = lds_datastore.Describe("datawindow.data.XML");
                // The value 16 matches the sixteen columns named for the procedure.
                ls_return = wf_data(ls_data, 16);
            } else {
                ls_return = "error: no row return";
            }
        } else {
            ls_return = "error: " + ls_str;
        }
        ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lds_datastore);
        return ls_return;
    }
    /// <summary>
    /// Lists the distinct customers of type C for one company whose Sales value equals as_salecode,
    /// ordered by Cus_Code. It returns the same kinds of result strings as the searches.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("selectallcustomer", new String[] {"string", "string", "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual Sybase.PowerBuilder.PBString selectallcustomer(Sybase.PowerBuilder.PBString ad_dbuse, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString as_salecode) {
        Sybase.PowerBuilder.PBString ls_return = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_str = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_errors = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_data = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore lds_datastore = null;

        // create datastore
        lds_datastore = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) this.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));

        // connect database
        ls_str = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, ad_dbuse);
        // Values here sit in a single SQL literal, so doubling quotes is enough. A salecode of O'K
        // becomes 'O''K' in the statement.
        ls_sql = " SELECT DISTINCT Cus_Code, Cus_NameE, Contact, tel01, email, fax FROM dbo.MsCust WITH (nolock) WHERE comp_code = '" + of_escapequote(comp, "''") + "' AND Cus_Type ='C' AND Sales ='" + of_escapequote(as_salecode, "''") + "' ORDER BY Cus_Code ";
        if (ls_str == "1") {
            lds_datastore.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, "style(type=grid),column(font.facename='arial',font.size=60))", ref ls_errors));
            lds_datastore.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
            // Here Retrieve's own return decides the branch. PowerBuilder's Retrieve returns -1 on
            // error, and that value also lands in the "no row return" branch.
            ll_row = lds_datastore.Retrieve();
            if (ll_row > 0) {
                ls_data = lds_datastore.Describe("datawindow.data.XML");
                // The value 6 equals the six selected columns, Cus_Code through fax.
                ls_return = wf_data(ls_data, 6);
            } else {
                ls_return = "error: no row return";
            }
        } else {
            ls_return = "error: " + ls_str;
        }
        ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lds_datastore);
        return ls_return;
    }
    /// <summary>
    /// Reads every product of the company whose stop flag is 0 from the selectallproduct view, with
    /// no paging.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("selectallproduct", new String[] {"string", "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual Sybase.PowerBuilder.PBString selectallproduct(Sybase.PowerBuilder.PBString ad_dbuse, Sybase.PowerBuilder.PBString comp) {
        Sybase.PowerBuilder.PBString ls_return = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_str = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_errors = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_data = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore lds_datastore = null;

        // create datastore
        lds_datastore = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) this.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));

        // connect database
        ls_str = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, ad_dbuse);
        // WITH (nolock) reads without waiting on locks held by other sessions.
        ls_sql = "SELECT ProductID, Description, StockQTY, PriceS, WebImagePath FROM v_apps_selectallproduct WITH (nolock) WHERE Comp_Code = '" + of_escapequote(comp, "''") + "' and stop=0 ";
        if (ls_str == "1") {
            lds_datastore.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, "style(type=grid),column(font.facename='arial',font.size=60))", ref ls_errors));
            lds_datastore.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
            // As in selectallcustomer, the branch below tests this Retrieve return value directly
            // rather than RowCount.
            ll_row = lds_datastore.Retrieve();
            if (ll_row > 0) {
                ls_data = lds_datastore.Describe("datawindow.data.XML");
                // The value 5 matches the five columns ProductID through WebImagePath.
                ls_return = wf_data(ls_data, 5);
            } else {
                ls_return = "error: no row return";
            }
        } else {
            ls_return = "error: " + ls_str;
        }
        ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lds_datastore);
        return ls_return;
    }
    /// <summary>
    /// Pages the company's products through dbo.Pagination. The key field comes from a global
    /// setting and otherwise defaults to ProductID.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("selectallproductbypage", new String[] {"string", "string", "string", "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual Sybase.PowerBuilder.PBString selectallproductbypage(Sybase.PowerBuilder.PBString ad_dbuse, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString page, Sybase.PowerBuilder.PBString pagesize) {
        Sybase.PowerBuilder.PBString ls_return = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_str = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_errors = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_table = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_filter = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_pagesize = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore lds_datastore = null;
        Sybase.PowerBuilder.PBString ls_data = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_tableprefix = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_tables = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_keyfield = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sorts = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_pagesizes = Sybase.PowerBuilder.PBString.DefaultValue;

        // create datastore
        lds_datastore = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) this.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_str)) {
            ls_str = "";
        }

        // connect database
        ls_str = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, ad_dbuse);

        // param for pagination function
        ls_tableprefix = " dbo.Pagination ";
        // This list holds the same five columns as selectallproduct, which is why wf_data gets 5
        // here as well.
        ls_tables = " ProductID,Description,StockQTY,PriceS,WebImagePath ";
        // The AppSelectAllProductByPageSort setting is read, trimmed and uppercased, and a null or
        // blank result falls back to ProductID. For example, " stockqty " becomes " STOCKQTY " as
        // the key field argument. The condition is built from separate f_get_globalenv calls on
        // the same key.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(Sybase.PowerBuilder.PBSystemFunctions.Upper(Sybase.PowerBuilder.PBSystemFunctions.Trim((Sybase.PowerBuilder.PBString) c__f_get_globalenv.f_get_globalenv("AppSelectAllProductByPageSort", 2)))) | Sybase.PowerBuilder.PBSystemFunctions.Upper(Sybase.PowerBuilder.PBSystemFunctions.Trim((Sybase.PowerBuilder.PBString) c__f_get_globalenv.f_get_globalenv("AppSelectAllProductByPageSort", 2))) == "") {
            ls_keyfield = " ProductID ";
        } else {
            ls_keyfield = " " + Sybase.PowerBuilder.PBSystemFunctions.Upper(Sybase.PowerBuilder.PBSystemFunctions.Trim((Sybase.PowerBuilder.PBString) c__f_get_globalenv.f_get_globalenv("AppSelectAllProductByPageSort", 2))) + " ";
        }
        // This names a different view from the one selectallproduct reads.
        ls_table = "v_apps_selectallproductbypage";
        // Only the company condition is applied here, with the same two-level quote escaping as
        // the ledger searches.
        ls_filter = " comp_code=" + " ''" + of_escapequote(comp, "''''") + "'' ";
        ls_pagesizes = "10000";
        ls_pagesize = "10000";
        ls_sorts = "";
        ls_sql = "execute  "+ls_tableprefix+" '"+of_escapequote(page, "''")+"','"+of_escapequote(pagesize, "''")+"','"+ls_table+"','"+ls_tables+"','"+ls_keyfield+"','"+ls_filter+"','"+ls_pagesizes+"','"+ls_pagesize+"','"+ls_sorts+"' ";
        if (ls_str == "1") {
            lds_datastore.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, "style(type=grid),column(font.facename='arial',font.size=60))", ref ls_errors));
            lds_datastore.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
            ll_row = lds_datastore.Retrieve();
            // The row count held after Retrieve, not Retrieve's own return, decides the branch.
            ll_row = lds_datastore.RowCount();
            if (ll_row > 0) {
                ls_data = lds_datastore.Describe("datawindow.data.XML");
                // The value 5 matches the five columns in ls_tables.
                ls_return = wf_data(ls_data, 5);
            } else {
                ls_return = "error: no row return";
            }
        } else {
            ls_return = "error: " + ls_str;
        }
        ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lds_datastore);
        return ls_return;
    }
    /// <summary>
    /// Sets state 1, approver and approval date on the StkInvoiceH and StkInvoiceD rows for one
    /// company and order. It returns true only when both updates report no error.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("updateapproval", new String[] {"string", "string", "string", "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual Sybase.PowerBuilder.PBBoolean updateapproval(Sybase.PowerBuilder.PBString ad_dbuse, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString sales, Sybase.PowerBuilder.PBString orderno) {
        Sybase.PowerBuilder.PBString ls_str = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore lds_datastore = null;
        Sybase.PowerBuilder.PBDateTime ldt_timenow = Sybase.PowerBuilder.PBDateTime.DefaultValue;

        // create datastore
        lds_datastore = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) this.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));

        // A null or blank company ends the call with false before any connection or update.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(comp) | Sybase.PowerBuilder.PBSystemFunctions.Trim(comp) == "") {
            return false;
        }
        // A null or blank approver name is recorded as admin instead of failing.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(sales) | Sybase.PowerBuilder.PBSystemFunctions.Trim(sales) == "") {
            sales = "admin";
        }
        // A null or blank order number also returns false, since the updates filter on it.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(orderno) | Sybase.PowerBuilder.PBSystemFunctions.Trim(orderno) == "") {
            return false;
        }
        // The timestamp combines today's date with the current time. The updates below format only
        // the yyyy/mm/dd date part into Approval_date.
        ldt_timenow = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Today()), Sybase.PowerBuilder.PBSystemFunctions.Time(Sybase.PowerBuilder.PBSystemFunctions.Now()));

        // connect database
        ls_str = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, ad_dbuse);
        ls_sql = " update StkInvoiceH set state=1,Approval_by='" + of_escapequote(sales, "''") + "',Approval_date='" + Sybase.PowerBuilder.PBSystemFunctions.String(ldt_timenow, "yyyy/mm/dd") + "'  where comp_code='" + of_escapequote(comp, "''") + "' and order_no='" + of_escapequote(orderno, "''") + "' ";
        // Besides "1", this connection message is also accepted as usable. Any other message
        // returns false.
        if (ls_str == "1" | ls_str == "Transaction already connected") {
            Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, ls_sql.Value, c__webservice.GetCurrentApplication().sqlca);
            // A negative SQLCode means the header update failed. The method then returns false and
            // does not run the detail update.
            if (c__webservice.GetCurrentApplication().sqlca.SQLCode < 0) {
                return false;
            }
            // The detail update uses the same approver, date, company and order as the header
            // update. If it fails, false is returned without undoing the header change in this
            // method.
            ls_sql = " update StkInvoiceD set state=1,Approval_by='" + of_escapequote(sales, "''") + "',Approval_date='" + Sybase.PowerBuilder.PBSystemFunctions.String(ldt_timenow, "yyyy/mm/dd") + "'  where comp_code='" + of_escapequote(comp, "''") + "' and order_no='" + of_escapequote(orderno, "''") + "' ";
            Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, ls_sql.Value, c__webservice.GetCurrentApplication().sqlca);
            if (c__webservice.GetCurrentApplication().sqlca.SQLCode < 0) {
                return false;
            }
            // Success is judged only by SQLCode, so an order that matches no rows still returns
            // true.
            return true;
        } else {
            ls_str = "error: " + ls_str;
            return false;
        }
    }

    // doubles single quotes so a value stays inside its SQL string literal
    private static Sybase.PowerBuilder.PBString of_escapequote(Sybase.PowerBuilder.PBString as_value, String as_quote) {
        // A null value is returned unchanged, so a null argument reaches the SQL concatenation as
        // it came in.
        if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_value)) {
            return as_value;
        }
        String ls_value = as_value.Value;
        if (ls_value == null) {
            return as_value;
        }
        // Every single quote is replaced by as_quote. With "''''", a'b becomes a''''b, and with
        // "''" it becomes a''b.
        return new Sybase.PowerBuilder.PBString(ls_value.Replace("'", as_quote));
    }
}
