/*
 * Exposes PowerBuilder web-service functions that read order and job-step rows through a paging
 * stored procedure, and one that records a worker's job step. Each read method connects the
 * application's shared sqlca through newconnectdb using d. It then builds an "execute
 * dbo.Pagination" call whose nine quoted arguments carry page, page size, a procedure name, column
 * list, sort order, filter, two fixed 10000 values and an empty string. That call is turned into
 * DataWindow syntax, retrieved into a temporary datastore, and the XML is passed to wf_data.
 * Filter values go through wf_escape_quote, built on wf_replace_str, so embedded quotes survive
 * nested SQL string literals. The insert method runs embedded delete-then-insert statements on the
 * same sqlca and reports a boolean.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{
    /// <summary>
    /// Replaces every occurrence of old_str in mystring with new_str, scanning left to right and
    /// returning the rewritten string.
    /// </summary>
    [PBFunction("wf_replace_str", new string[]{"string","string","string"}, PBModifier.Public, PBFunctionType.INSTANCE)]
    public virtual PBString wf_replace_str(PBString mystring, PBString old_str, PBString new_str)
    {
        PBLong pos_start = (PBLong)new PBInt(1);
        pos_start = PBSystemFunctions.Pos(mystring, old_str, pos_start);
        // Pos returns 0 once no further match exists, which ends the loop.
        while ((bool)(pos_start > (PBLong)new PBInt(0)))
        {
            mystring = PBSystemFunctions.Replace(mystring, pos_start, PBSystemFunctions.Len(old_str), new_str);
            // The next search starts just past the inserted text, so a new_str that contains
            // old_str is not matched again. Example: "a'b'c" with old "'" and new "''" matches at
            // 2, giving "a''b'c". The search resumes at 4 and matches at 5, giving "a''b''c". The
            // search from 7 finds nothing.
            pos_start = PBSystemFunctions.Pos(mystring, old_str, pos_start + PBSystemFunctions.Len(new_str));
        }
        return mystring;
    }

    /// <summary>
    /// Replaces each single quote in value with the given quote string. A null value is returned
    /// before any replacement, so it stays null.
    /// </summary>
    private PBString wf_escape_quote(PBString value, PBString quote)
    {
        if ((bool)PBSystemFunctions.IsNull(value))
            return value;
        return wf_replace_str(value, new PBString("'"), quote);
    }
    
    /// <summary>
    /// Returns the detail of order code for company comp as the output of wf_data, or a string
    /// starting with "error: ". The page and pagesize arguments are overwritten below, so every
    /// call asks the procedure for page 1 with one row.
    /// </summary>
    [PBFunction("loadtmsorderdetail", new string[]{"string","string","string","string","string"}, PBModifier.Public, PBFunctionType.INSTANCE)]
    public virtual PBString loadtmsorderdetail(PBString d, PBString comp, PBString code, PBString page, PBString pagesize)
    {
        PBString ls_connect_ret = PBString.DefaultValue;
        PBString ls_report_syntax = PBString.DefaultValue;
        PBString ldw_err_syntax = PBString.DefaultValue;
        PBString sqlsyntax = PBString.DefaultValue;
        PBString ls_select = PBString.DefaultValue;
        PBString sqlsyntax_table = PBString.DefaultValue;
        PBString ls_comp = PBString.DefaultValue;
        PBString sqlsyntax_column = PBString.DefaultValue;
        PBString sqlsyntax_order = PBString.DefaultValue;
        PBString sqlsyntax_where = PBString.DefaultValue;
        PBString sqlsyntax_rowid = PBString.DefaultValue;
        PBString sqlsyntax_qid = PBString.DefaultValue;
        PBString pagination_proc = PBString.DefaultValue;
        
        PBLong ll_row;
        PBDataStore ldw_datawindow = null;
        
        ldw_datawindow = (PBDataStore)CreateInstance(typeof(PBDataStore));

        if ((bool)PBSystemFunctions.IsNull(ls_connect_ret))
            ls_connect_ret = new PBString("");
        ls_comp = new PBString("APPS");
        page = new PBString("1");
        pagesize = new PBString("1");
        // The connection result decides the outcome further down: only "1" counts as connected,
        // and any other text is returned after an "error: " prefix.
        ls_connect_ret = newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
        
        sqlsyntax_table = new PBString(" dbo.Pagination ");
        //  ********* Column for DataWindow ********** //
        sqlsyntax_column = new PBString(" Order_No,OrdStatus,Cus_NameE,addr_1e,delivery_info,deliveryman,deliveryphone,consignee,consigneephone,eta,podsigntime,rta,deliverynote,receiptnote,DriverName ");
        sqlsyntax_order = new PBString(" Order_No DESC ");
        //  ********* Condition for DataWindow Filter ********** //
        pagination_proc = new PBString("TMSOrder");
        // The whole filter is itself one quoted argument of the procedure call, so its own
        // literals open with '' and each quote in comp or code becomes four quotes. Example: code
        // O'Neil becomes O''''Neil. The outer literal reads that as O''Neil, and the filter inside
        // the procedure reads O'Neil.
        sqlsyntax_where = new PBString(" comp_code=") 
            + new PBString(" ''") 
            + wf_escape_quote(comp, new PBString("''''")) 
            + new PBString("'' ") 
            + new PBString(" and Order_No=") 
            + new PBString(" ''") 
            + wf_escape_quote(code, new PBString("''''")) 
            + new PBString("'' ");
        sqlsyntax_qid = new PBString("10000");
        sqlsyntax_rowid = new PBString("10000");
        // The statement assembled next has the shape execute dbo.Pagination
        // 'page','pagesize','TMSOrder','columns','order','filter','10000','10000','', with every
        // argument passed as a quoted literal.
        sqlsyntax = new PBString("");
        //  ********* End of Filter Set up ********** //
        
        //  ********* Executing Pagination SQL Procedure ********** //
        ls_select = new PBString("execute  ") 
            + sqlsyntax_table 
            + new PBString(" '") 
            + page 
            + new PBString("','") 
            + pagesize 
            + new PBString("','") 
            + pagination_proc 
            + new PBString("','") 
            + sqlsyntax_column 
            + new PBString("','") 
            + sqlsyntax_order 
            + new PBString("','") 
            + sqlsyntax_where 
            + new PBString("','") 
            + sqlsyntax_qid 
            + new PBString("','") 
            + sqlsyntax_rowid 
            + new PBString("','") 
            + sqlsyntax 
            + new PBString("' ");
        //  ********* End Execution ********** //
        
        if ((bool)(ls_connect_ret == new PBString("1")))
        {
            c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            // SyntaxFromSQL derives grid-style DataWindow syntax from the result columns of the
            // execute statement, and Create builds the datastore from it. Any error text is
            // written to ldw_err_syntax.
            ldw_datawindow.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_select, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"),ref ldw_err_syntax));
            c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            // We must set the transaction object before retrieving
            ldw_datawindow.SetTransObject((PBTransaction)c__webservice.GetCurrentApplication().sqlca);
            // The value from Retrieve is replaced by RowCount, so the number of rows held in the
            // datastore decides which branch runs.
            ll_row = ldw_datawindow.Retrieve();
            ll_row = ldw_datawindow.RowCount();
            if ((bool)(ll_row > (PBLong)new PBInt(0)))
            {
                // The rows are described as XML and passed to wf_data together with 15, the number
                // of columns listed in sqlsyntax_column. The result of wf_data becomes the return
                // value.
                ls_report_syntax = ldw_datawindow.Describe(new PBString("datawindow.data.XML"));
                ls_connect_ret = wf_data(ls_report_syntax, (PBLong)new PBInt(15));
            }
            else
            {
                // An empty result and a failed connection both yield strings that start with
                // "error: ", which callers can test for.
                ls_connect_ret = new PBString("error: no row return");
            }
        }
        else
        {
            // error code 
            ls_connect_ret = new PBString("error: ") + ls_connect_ret;
        }
        ((IPBSession)PBSession.CurrentSession).DestroyObject(ldw_datawindow);
        // The temporary datastore has already been destroyed on both branches, so only the string
        // outlives the call.
        return ls_connect_ret;
    }
    /// <summary>
    /// Returns StyleNo, OrderNo, EventCode, PlanDate and CompleteDate rows for style s and order o,
    /// for the requested page and page size. The result is the output of wf_data or a string
    /// starting with "error: ".
    /// </summary>
    [PBFunction("selectgarmenteventbyorderno", new string[]{"string","string","string","string","string","string","string"}, PBModifier.Public, PBFunctionType.INSTANCE)]
    public virtual PBString selectgarmenteventbyorderno(PBString d, PBString comp, PBString c, PBString s, PBString o, PBString page, PBString pagesize)
    {            
        PBString ls_connect_ret = PBString.DefaultValue;
        PBString ls_report_syntax = PBString.DefaultValue;
        PBString ldw_err_syntax = PBString.DefaultValue;
        PBString sqlsyntax = PBString.DefaultValue;
        PBString ls_select = PBString.DefaultValue;
        PBString sqlsyntax_table = PBString.DefaultValue;
        PBString ls_comp = PBString.DefaultValue;
        PBString sqlsyntax_column = PBString.DefaultValue;
        PBString sqlsyntax_order = PBString.DefaultValue;
        PBString sqlsyntax_where = PBString.DefaultValue;
        PBString sqlsyntax_rowid = PBString.DefaultValue;
        PBString sqlsyntax_qid = PBString.DefaultValue;
        PBString pagination_proc = PBString.DefaultValue;
        PBLong ll_row;
        PBDataStore ldw_datawindow = null;
        
        ldw_datawindow = (PBDataStore)CreateInstance(typeof(PBDataStore));

        if ((bool)PBSystemFunctions.IsNull(ls_connect_ret))
            ls_connect_ret = new PBString("");
        // Null or blank c, s and o become empty strings, because concatenating a null in
        // PowerBuilder makes the whole string null. A blank s or o then filters on an empty value.
        if ((bool)(PBSystemFunctions.IsNull(c) | PBSystemFunctions.Trim(c) == new PBString("")))
            c = new PBString("");
        if ((bool)(PBSystemFunctions.IsNull(s) | PBSystemFunctions.Trim(s) == new PBString("")))
            s = new PBString("");
        if ((bool)(PBSystemFunctions.IsNull(o) | PBSystemFunctions.Trim(o) == new PBString("")))
            o = new PBString("");
        ls_connect_ret = newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
        
        sqlsyntax_table = new PBString(" dbo.Pagination ");
        //  ********* Column for DataWindow ********** //
        sqlsyntax_column = new PBString(" StyleNo, OrderNo, EventCode, PlanDate, CompleteDate ");
        sqlsyntax_order = new PBString(" StyleNo, OrderNo, EventCode ");
        //  ********* Condition for DataWindow Filter ********** //
        pagination_proc = new PBString("AppOrderEvent");
        // page and pagesize must be non-null numeric text. Otherwise the datastore is freed and
        // the same "error: no row return" text as an empty result is returned, so the caller sees
        // both cases alike.
        if ((bool)PBSystemFunctions.IsNull(page) || !(bool)PBSystemFunctions.IsNumber(page) || (bool)PBSystemFunctions.IsNull(pagesize) || !(bool)PBSystemFunctions.IsNumber(pagesize))
        {
            ((IPBSession)PBSession.CurrentSession).DestroyObject(ldw_datawindow);
            return new PBString("error: no row return");
        }
        sqlsyntax_qid = new PBString("10000");
        sqlsyntax_rowid = new PBString("10000");
        // Unlike the filter values, page and pagesize sit directly in the outer literal of the
        // statement below, so wf_escape_quote doubles their quotes only once.
        sqlsyntax = new PBString("");
        if ((bool)(c == new PBString("admin")))
        {
            // Each quote in s or o becomes four quotes, for the same two-level nesting used in
            // loadtmsorderdetail.
            sqlsyntax_where = new PBString(" StyleNo=") 
                + new PBString(" ''") 
                + wf_escape_quote(s, new PBString("''''")) 
                + new PBString("'' ") 
                + new PBString(" and OrderNo=") 
                + new PBString(" ''") 
                + wf_escape_quote(o, new PBString("''''")) 
                + new PBString("'' ");
        }
        else
        {
            sqlsyntax_where = new PBString(" StyleNo=") 
                + new PBString(" ''") 
                + wf_escape_quote(s, new PBString("''''")) 
                + new PBString("'' ") 
                + new PBString(" and OrderNo=") 
                + new PBString(" ''") 
                + wf_escape_quote(o, new PBString("''''")) 
                + new PBString("'' ");
        }
        //  ********* End of Filter Set up ********** //
        
        //  ********* Executing Pagination SQL Procedure ********** //
        ls_select = new PBString("execute  ") 
            + sqlsyntax_table 
            + new PBString(" '") 
            + wf_escape_quote(page, new PBString("''")) 
            + new PBString("','") 
            + wf_escape_quote(pagesize, new PBString("''")) 
            + new PBString("','") 
            + pagination_proc 
            + new PBString("','") 
            + sqlsyntax_column 
            + new PBString("','") 
            + sqlsyntax_order 
            + new PBString("','") 
            + sqlsyntax_where 
            + new PBString("','") 
            + sqlsyntax_qid 
            + new PBString("','") 
            + sqlsyntax_rowid 
            + new PBString("','") 
            + sqlsyntax 
            + new PBString("' ");
        //  ********* End Execution ********** //
        
        if ((bool)(ls_connect_ret == new PBString("1")))
        {
            // Syntax is generated and rows are retrieved only when newconnectdb returned "1".
            ldw_datawindow.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_select, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"),ref ldw_err_syntax));
            
            // We must set the transaction object before retrieving
            ldw_datawindow.SetTransObject((PBTransaction)c__webservice.GetCurrentApplication().sqlca);
            ll_row = ldw_datawindow.Retrieve();
            ll_row = ldw_datawindow.RowCount();
            if ((bool)(ll_row > (PBLong)new PBInt(0)))
            {
                ls_report_syntax = ldw_datawindow.Describe(new PBString("datawindow.data.XML"));
                // 5 matches the five columns listed in sqlsyntax_column.
                ls_connect_ret = wf_data(ls_report_syntax, (PBLong)new PBInt(5));
            }
            else
            {
                ls_connect_ret = new PBString("error: no row return");
            }
        }
        else
        {
            // error code 
            ls_connect_ret = new PBString("error: ") + ls_connect_ret;
        }
        ((IPBSession)PBSession.CurrentSession).DestroyObject(ldw_datawindow);
        return ls_connect_ret;
    }
    /// <summary>
    /// Follows the same flow as selectgarmenteventbyorderno, but reads through AppSampleStatus. It
    /// returns StyleNo, JobNo, StepId, WorkerId and ProcessDate, the same column names that
    /// inserttxjobworkstep writes to TxJobWorkStep.
    /// </summary>
    [PBFunction("selectsampleorderstatus", new string[]{"string","string","string","string","string","string","string"}, PBModifier.Public, PBFunctionType.INSTANCE)]
    public virtual PBString selectsampleorderstatus(PBString d, PBString comp, PBString c, PBString s, PBString o, PBString page, PBString pagesize)
    {
        PBString ls_connect_ret = PBString.DefaultValue;
        PBString ls_report_syntax = PBString.DefaultValue;
        PBString ldw_err_syntax = PBString.DefaultValue;
        PBString sqlsyntax = PBString.DefaultValue;
        PBString ls_select = PBString.DefaultValue;
        PBString sqlsyntax_table = PBString.DefaultValue;
        PBString ls_comp = PBString.DefaultValue;
        PBString sqlsyntax_column = PBString.DefaultValue;
        PBString sqlsyntax_order = PBString.DefaultValue;
        PBString sqlsyntax_where = PBString.DefaultValue;
        PBString sqlsyntax_rowid = PBString.DefaultValue;
        PBString sqlsyntax_qid = PBString.DefaultValue;
        PBString pagination_proc = PBString.DefaultValue;
        PBLong ll_row;
        PBDataStore ldw_datawindow = null;
        
        ldw_datawindow = (PBDataStore)CreateInstance(typeof(PBDataStore));

        if ((bool)PBSystemFunctions.IsNull(ls_connect_ret))
            ls_connect_ret = new PBString("");
        // Empty strings replace null or blank filters so the concatenation below stays non-null.
        if ((bool)(PBSystemFunctions.IsNull(c) | PBSystemFunctions.Trim(c) == new PBString("")))
            c = new PBString("");
        if ((bool)(PBSystemFunctions.IsNull(s) | PBSystemFunctions.Trim(s) == new PBString("")))
            s = new PBString("");
        if ((bool)(PBSystemFunctions.IsNull(o) | PBSystemFunctions.Trim(o) == new PBString("")))
            o = new PBString("");
        ls_connect_ret = newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
        
        sqlsyntax_table = new PBString(" dbo.Pagination ");
        //  ********* Column for DataWindow ********** //
        sqlsyntax_column = new PBString(" StyleNo, JobNo, StepId, WorkerId, ProcessDate ");
        sqlsyntax_order = new PBString(" StyleNo, JobNo, StepId ");
        //  ********* Condition for DataWindow Filter ********** //
        pagination_proc = new PBString("AppSampleStatus");
        // Non-numeric or null paging values end the call here with the datastore freed.
        if ((bool)PBSystemFunctions.IsNull(page) || !(bool)PBSystemFunctions.IsNumber(page) || (bool)PBSystemFunctions.IsNull(pagesize) || !(bool)PBSystemFunctions.IsNumber(pagesize))
        {
            ((IPBSession)PBSession.CurrentSession).DestroyObject(ldw_datawindow);
            return new PBString("error: no row return");
        }
        sqlsyntax_qid = new PBString("10000");
        sqlsyntax_rowid = new PBString("10000");
        sqlsyntax = new PBString("");
        if ((bool)(c == new PBString("admin")))
        {
            // Here o is compared with JobNo, not OrderNo, and each of its quotes becomes four
            // quotes inside the filter argument.
            sqlsyntax_where = new PBString(" StyleNo=") 
                + new PBString(" ''") 
                + wf_escape_quote(s, new PBString("''''")) 
                + new PBString("'' ") 
                + new PBString(" and JobNo=") 
                + new PBString(" ''") 
                + wf_escape_quote(o, new PBString("''''")) 
                + new PBString("'' ");
        }
        else
        {
            sqlsyntax_where = new PBString(" StyleNo=") 
                + new PBString(" ''") 
                + wf_escape_quote(s, new PBString("''''")) 
                + new PBString("'' ") 
                + new PBString(" and JobNo=") 
                + new PBString(" ''") 
                + wf_escape_quote(o, new PBString("''''")) 
                + new PBString("'' ");
        }
        //  ********* End of Filter Set up ********** //
        
        //  ********* Executing Pagination SQL Procedure ********** //
        ls_select = new PBString("execute  ") 
            + sqlsyntax_table 
            + new PBString(" '") 
            + wf_escape_quote(page, new PBString("''")) 
            + new PBString("','") 
            + wf_escape_quote(pagesize, new PBString("''")) 
            + new PBString("','") 
            + pagination_proc 
            + new PBString("','") 
            + sqlsyntax_column 
            + new PBString("','") 
            + sqlsyntax_order 
            + new PBString("','") 
            + sqlsyntax_where 
            + new PBString("','") 
            + sqlsyntax_qid 
            + new PBString("','") 
            + sqlsyntax_rowid 
            + new PBString("','") 
            + sqlsyntax 
            + new PBString("' ");
        //  ********* End Execution ********** //
        
        if ((bool)(ls_connect_ret == new PBString("1")))
        {
            ldw_datawindow.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_select, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"),ref ldw_err_syntax));
            
            // We must set the transaction object before retrieving
            ldw_datawindow.SetTransObject((PBTransaction)c__webservice.GetCurrentApplication().sqlca);
            ll_row = ldw_datawindow.Retrieve();
            ll_row = ldw_datawindow.RowCount();
            if ((bool)(ll_row > (PBLong)new PBInt(0)))
            {
                ls_report_syntax = ldw_datawindow.Describe(new PBString("datawindow.data.XML"));
                // 5 again matches the number of columns requested.
                ls_connect_ret = wf_data(ls_report_syntax, (PBLong)new PBInt(5));
            }
            else
            {
                ls_connect_ret = new PBString("error: no row return");
            }
        }
        else
        {
            // error code 
            ls_connect_ret = new PBString("error: ") + ls_connect_ret;
        }
        ((IPBSession)PBSession.CurrentSession).DestroyObject(ldw_datawindow);
        return ls_connect_ret;
    }
    /// <summary>
    /// Writes one TxJobWorkStep row for style s, job o, step stepid and worker workerid, stamped
    /// with the current date and time. Returns true only when both statements succeed and the
    /// connection result was "1" or "Transaction already connected".
    /// </summary>
    [PBFunction("inserttxjobworkstep", new string[]{"string","string","string","string","string","string","string"}, PBModifier.Public, PBFunctionType.INSTANCE)]
    public virtual PBBoolean inserttxjobworkstep(PBString d, PBString comp, PBString u, PBString s, PBString o, PBString stepid, PBString workerid)
    {
        PBString ls_connect_ret = PBString.DefaultValue;
        PBDateTime dttime = PBDateTime.DefaultValue;
        
        // comp, u, s, o, stepid and workerid must each be non-null and non-blank. Any failing
        // check returns false before a connection is attempted.
        if ((bool)(PBSystemFunctions.IsNull(comp) | PBSystemFunctions.Trim(comp) == new PBString("")))
            return (PBBoolean)new PBBoolean(false);
        if ((bool)(PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim(u) == new PBString("")))
            return (PBBoolean)new PBBoolean(false);
        if ((bool)(PBSystemFunctions.IsNull(s) | PBSystemFunctions.Trim(s) == new PBString("")))
            return (PBBoolean)new PBBoolean(false);
        if ((bool)(PBSystemFunctions.IsNull(o) | PBSystemFunctions.Trim(o) == new PBString("")))
            return (PBBoolean)new PBBoolean(false);
        if ((bool)(PBSystemFunctions.IsNull(stepid) | PBSystemFunctions.Trim(stepid) == new PBString("")))
            return (PBBoolean)new PBBoolean(false);
        if ((bool)(PBSystemFunctions.IsNull(workerid) | PBSystemFunctions.Trim(workerid) == new PBString("")))
            return (PBBoolean)new PBBoolean(false);
        
        
        // Joins the date from Today() with the time of day from Now() into one DateTime, which
        // becomes ProcessDate.
        dttime = PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)PBSystemFunctions.Today()), PBSystemFunctions.Time((PBAny)PBSystemFunctions.Now()));
        ls_connect_ret = newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
        
        nint Conn = ((PBSessionBase)PBSession.CurrentSession).RTThis;
        // The four key values fill the gaps between the text pieces in order. Deleting every row
        // with the same StyleNo, JobNo, StepId and WorkerId first means the insert below leaves
        // exactly one row for that combination, carrying the new ProcessDate.
        DBStatement myDeleteStatement = new DBStatement(new string[] {"delete from TxJobWorkStep WHERE (StyleNo = ",")AND (JobNo = ",")AND (StepId = ",")AND (WorkerId = ",")"},new IPBValue[] {(IPBValue)s,(IPBValue)o,(IPBValue)stepid,(IPBValue)workerid});
        PBSQL.Delete(Conn, myDeleteStatement, new IPBValue[] {(IPBValue)s,(IPBValue)o,(IPBValue)stepid,(IPBValue)workerid}, c__webservice.GetCurrentApplication().sqlca);
        // Only a negative SQLCode counts as failure and skips the insert. A delete that matched no
        // rows sets SQLCode to 100 and passes this check.
        if ((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < (PBLong)new PBInt(0)))
            return (PBBoolean)new PBBoolean(false);
        
        nint connIns = ((PBSessionBase)PBSession.CurrentSession).RTThis;
        // The five values, with the timestamp last, fill the gaps between the six text pieces in
        // order.
        DBStatement myInsertStatement = new DBStatement(new string[] {"insert into TxJobWorkStep (StyleNo,JobNo,StepId,WorkerId,ProcessDate)values (",",",",",",",",",")"},new IPBValue[] {(IPBValue)s,(IPBValue)o,(IPBValue)stepid,(IPBValue)workerid,(IPBValue)(object)dttime});
        PBSQL.Insert(connIns, myInsertStatement, new IPBValue[] {(IPBValue)s,(IPBValue)o,(IPBValue)stepid,(IPBValue)workerid,(IPBValue)(object)dttime}, c__webservice.GetCurrentApplication().sqlca);
        // A negative SQLCode from the insert returns false. The rows are not committed in this
        // method, so whether they persist depends on the AutoCommit setting of sqlca.
        if ((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < (PBLong)new PBInt(0)))
            return (PBBoolean)new PBBoolean(false);
        
        // The connection result is examined only after both statements have run. "Transaction
        // already connected" is accepted alongside "1", so a connection that was already open
        // still reports success.
        if ((bool)(ls_connect_ret == new PBString("1") | ls_connect_ret == new PBString("Transaction already connected")))
        {
            return (PBBoolean)new PBBoolean(true);
        }
        else
        {
            return (PBBoolean)new PBBoolean(false);
        }
    }
}
