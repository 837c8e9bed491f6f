/*
 * Returns one page of a customer's order headers, newest first, as text. Parameters are
 * quote-escaped and a view is chosen from lang. The filter on company and customer is then limited
 * to allowed State values and can be narrowed by a KeySearch substring. The global setting
 * AppShowNotApprovalOrder decides whether State 0 is allowed. The dbo.Pagination call is run
 * through a grid DataStore and its XML goes to wf_data. of_escapequotes, which the other paging
 * methods here also call, replaces each quote with a longer run that fits how deeply the value is
 * nested.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{
    /// <summary>
    /// Takes the connection key d, company, a sales value that the shown code never reads, customer
    /// code, an optional search text, the page, the page size and the language. Returns wf_data's
    /// result or an "error: " string.
    /// </summary>
    [PBFunctionAttribute("orderhistorybycuscode", new string[]
	{
		"string",
		"string",
		"string",
		"string",
		"string",
		"string",
		"string",
		"string"
	}, PBModifier.None, PBFunctionType.FunctionReturnString)]
    public virtual PBString orderhistorybycuscode(PBString d, PBString comp, PBString sales, PBString code, PBString search, PBString page, PBString pagesize, PBString lang)
    {
        PBString lds_db = PBString.DefaultValue;
        PBString lsXML = PBString.DefaultValue;
        PBString errors = PBString.DefaultValue;
        PBLong number = PBLong.DefaultValue;
        PBDataStore uo_oh = null;
        PBString bind_dw = PBString.DefaultValue;
        PBString ls_column = PBString.DefaultValue;
        PBString ls_sortby = PBString.DefaultValue;
        PBString filter = PBString.DefaultValue;
        PBString rowlimit = PBString.DefaultValue;
        PBString conname = PBString.DefaultValue;
        PBString commandbegin = PBString.DefaultValue;
        PBString pagination = PBString.DefaultValue;
        PBString showmodeall = PBString.DefaultValue;

        // body of function
        uo_oh = (PBDataStore)CreateInstance(typeof(PBDataStore), new object[0]);
        if (PBSystemFunctions.IsNull(lds_db))
        {
            lds_db = new PBString("");
        }
        if ((PBSystemFunctions.IsNull(lang) || PBSystemFunctions.Trim(lang) == new PBString("")))
        {
            lang = new PBString("en");
        }
        // A result of "1" is the only success value; anything else skips retrieval and is returned
        // with an "error: " prefix.
        lds_db = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
        pagination = new PBString(" dbo.Pagination ");
        ls_column = new PBString(" InvoiceNo,OrderDate,CustCode,Sales,Amount,CustName,CreateBy ");
        ls_sortby = new PBString(" OrderDate Desc ");

        // quote the values that go into the paging command
        comp = this.of_escapequotes(comp, "''''");
        // search is escaped to four quotes as well, because it ends up inside the nested LIKE
        // pattern of the filter.
        code = this.of_escapequotes(code, "''''");
        search = this.of_escapequotes(search, "''''");
        page = this.of_escapequotes(page, "''");
        pagesize = this.of_escapequotes(pagesize, "''");

        //if using english type
        if (PBSystemFunctions.Lower(PBSystemFunctions.Trim(lang)) == new PBString("en"))
        {
            // Lower(Trim(lang)) lets " EN " also select the English view; every other value
            // selects the other view.
            bind_dw = new PBString("v_apps_orderhistoryheader_e");
        }
        else
        {
            bind_dw = new PBString("v_apps_orderhistoryheader");
        }
        //if config for state show all
        if (PBSystemFunctions.Trim(PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("AppShowNotApprovalOrder"), new PBInt(2)))) == new PBString("Y"))
        {
            //if no search condition
            if (PBSystemFunctions.IsNull(search) || PBSystemFunctions.Trim(search) == new PBString(""))
            {
                ///show record all with valid state
                filter = new PBString(" comp_code=") + new PBString(" \'\'") + comp + new PBString("\'\' ") + new PBString(" and CustCode=") + new PBString(" \'\'") + code + new PBString("\'\' and (State=0 or State=1 or State=9) ");
            }
            else
            {
                ///show record all with seach name in valid state
                filter = new PBString(" comp_code=") + new PBString(" \'\'") + comp + new PBString("\'\' ") + new PBString(" and CustCode=") + new PBString(" \'\'") + code + new PBString("\'\' ") + new PBString(" and (State=0 or State=1 or State=9) ") + new PBString(" AND KeySearch Like \'\'%") + search + new PBString("%\'\' ");
            }
        }
        else
        {
            //if no search condition
            if (PBSystemFunctions.IsNull(search) || PBSystemFunctions.Trim(search) == new PBString(""))
            {
                ///show record all with  valid state
                filter = new PBString(" comp_code=") + new PBString(" \'\'") + comp + new PBString("\'\' ") + new PBString(" and CustCode=") + new PBString(" \'\'") + code + new PBString("\'\' and (State=1 or State=9) ");
            }
            else
            {
                ///show record all with  seach name and valid state
                filter = new PBString(" comp_code=") + new PBString(" \'\'") + comp + new PBString("\'\' ") + new PBString(" and CustCode=") + new PBString(" \'\'") + code + new PBString("\'\' ") + new PBString(" and (State=1 or State=9) ") + new PBString(" AND KeySearch Like \'\'%") + search + new PBString("%\'\' ");
            }
        }
        // filter now takes one of four forms. When the global setting trims and uppercases to "Y",
        // State 0, 1 and 9 are allowed; otherwise only State 1 and 9. A non-blank search also adds
        // KeySearch Like ''%text%''. For example, setting N, comp C1, code K7 and search ab give:
        // comp_code= ''C1''  and CustCode= ''K7''  and (State=1 or State=9)  AND KeySearch Like
        // ''%ab%''.
        showmodeall = new PBString("10000");
        rowlimit = new PBString("10000");
        conname = new PBString("");

        // Same nine-argument layout as the other paging calls. Only bind_dw, ls_column, ls_sortby
        // and filter differ here, and ls_sortby puts the newest OrderDate first.
        commandbegin = new PBString("execute  ") + pagination + new PBString(" \'") + page + new PBString("\'") + "," + "\'" + pagesize + new PBString("\'") + "," + "\'" + bind_dw + new PBString("\'") + "," + "\'" + ls_column + new PBString("\'") + "," + "\'" + ls_sortby + new PBString("\'") + "," + "\'" + filter + new PBString("\'") + "," + "\'" + showmodeall + new PBString("\'") + "," + "\'" + rowlimit + new PBString("\'") + "," + "\'" + conname + new PBString("\'") + " ";
        //If all success
        if (lds_db == new PBString("1"))
        {
            uo_oh.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(commandbegin, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref errors));

            uo_oh.SetTransObject(c__webservice.GetCurrentApplication().sqlca);

            number = uo_oh.Retrieve();
            // Rows are counted after Retrieve, and that count alone decides between XML output and
            // the no-row error.
            number = uo_oh.RowCount();
            if (number > new PBInt(0))
            {
                lsXML = uo_oh.Describe(new PBString("datawindow.data.XML"));
                // 7 matches the seven names in ls_column.
                lds_db = this.wf_data(lsXML, new PBInt(7));
            }
            else
            {
                lds_db = new PBString("error: no row return");
            }
        }
        else
        {
            lds_db = new PBString("error: ") + lds_db;
        }

        ((IPBSession)PBSession.CurrentSession).DestroyObject(uo_oh);

        return lds_db;

    }

    /// <summary>
    /// Returns a null value unchanged, so callers' later IsNull checks still see null. Otherwise
    /// every single quote is replaced by the given quote string.
    /// </summary>
    private PBString of_escapequotes(PBString value, string quote)
    {
        if (PBSystemFunctions.IsNull(value))
        {
            return value;
        }
        // With quote "''''" the value a'b becomes a''''b; with "''" it becomes a''b.
        return new PBString(value.ToString().Replace("'", quote));
    }
}
