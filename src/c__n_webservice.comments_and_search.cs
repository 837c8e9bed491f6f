public partial class c__n_webservice : global::Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// PBFunctionAttribute( name = "loadcommentsdetail", arguments = { "string","string","string" }, access = Sybase.PowerBuilder.PBModifier.Public, type = Sybase.PowerBuilder.PBFunctionType.Function, returnType = "string" )
    /// </summary>
    [global::Sybase.PowerBuilder.PBFunctionAttribute("loadcommentsdetail", new string[] {
            "string",
            "string",
            "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual global::Sybase.PowerBuilder.PBString loadcommentsdetail(global::Sybase.PowerBuilder.PBString d, global::Sybase.PowerBuilder.PBString comp, global::Sybase.PowerBuilder.PBString gid) {
        // Returns the comments of one thread, the SyComments rows whose Gen_Id equals gid, newest
        // first. On success the result is the string wf_data builds from the DataStore XML; on
        // failure it is a message starting with 'error: '. comp is accepted but not used in the
        // query. Every method below follows the same steps: connect with d, build the SQL text,
        // create a DataStore from it, retrieve, turn the rows into the result, then destroy the
        // DataStore.
        global::Sybase.PowerBuilder.PBString addresult_0 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString  xml_1 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlerr_2 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlstring_3 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString syntax_4 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString err_5 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString ErrorMessage_6 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqldemo_7 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString mid_8 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString mid_9 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBLong RowCount_10 = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBString timediff_11 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString maxrows_12 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString parmname_13 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ldw_data_14 = null;
        global::Sybase.PowerBuilder.PBString sqlserver_15 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_1_16 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_2_17 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_3_18 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_4_19 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_5_20 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_6_21 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_7_22 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_8_23 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        // n_webservice.Function: public function string loadcommentsdetail (string d,string comp,string gid)
        {
            // Created before the connection attempt. Both branches below reach the single
            // DestroyObject call, which releases it.
            ldw_data_14 = ((global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) (this.CreateInstance(typeof(global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore))) );
            if (((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(((global::Sybase.PowerBuilder.PBAny) (addresult_0)))))) {
                addresult_0 = ((global::Sybase.PowerBuilder.PBString) ("") );
            }
            // newconnectdb returns '1' when sqlca is connected to database d. Any other text is
            // treated as the failure reason, and here even 'Transaction already connected' counts
            // as a failure.
            addresult_0 = this.newconnectdb<global::Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
            sqlserver_15 = ((global::Sybase.PowerBuilder.PBString) (" dbo.Pagination ") );
            sqlserver_1_16 = ((global::Sybase.PowerBuilder.PBString) (" CreateUser,CreateDateTime,Comments ") );
            sqlserver_2_17 = ((global::Sybase.PowerBuilder.PBString) (" CreateDateTime Desc ") );
            sqlserver_6_21 = ((global::Sybase.PowerBuilder.PBString) ("SyComments") );
            // The filter travels inside a quoted procedure argument, so its own quotes are
            // doubled: ''value'' arrives as 'value' once the argument literal is parsed. Quotes
            // inside gid are therefore escaped four-fold. Example: A'B is written as A''''B and
            // reaches the procedure as A''B.
            sqlserver_3_18 = ((global::Sybase.PowerBuilder.PBString) (" Gen_Id=" + " ''" + escapesqlliteral(gid, "''''") + "'' ") );
            sqlserver_7_22 = ((global::Sybase.PowerBuilder.PBString) ("10000") );
            sqlserver_4_19 = ((global::Sybase.PowerBuilder.PBString) ("10000") );
            sqlserver_5_20 = ((global::Sybase.PowerBuilder.PBString) ("") );
            sqlserver_8_23 = ((global::Sybase.PowerBuilder.PBString) ("1") );
            // By position these two values fill the page and page-size arguments, which
            // loadcommentsheader takes from its caller. Here they are fixed at '1' and '9'.
            maxrows_12 = ((global::Sybase.PowerBuilder.PBString) ("9") );
            // dbo.Pagination takes its arguments by position, so the order in this string decides
            // what each value means, not the variable numbering. The order is page, page size,
            // table, columns, order by, filter, '10000', '10000' and ''. Example start: execute
            // dbo.Pagination '1','9','SyComments',...
            sqldemo_7 = ((global::Sybase.PowerBuilder.PBString) ("execute  " + sqlserver_15 + " '" + sqlserver_8_23 + "','" + maxrows_12 + "','" + sqlserver_6_21 + "','" + sqlserver_1_16 + "','" + sqlserver_2_17 + "','" + sqlserver_3_18 + "','" + sqlserver_7_22 + "','" + sqlserver_4_19 + "','" + sqlserver_5_20 + "' ") );
            {
                // Only an exact '1' runs the query. Any other connection text goes to the else
                // branch.
                if (((bool) ((addresult_0 == ((global::Sybase.PowerBuilder.PBString) ("1")) )))) {
                    // SyntaxFromSQL derives a grid DataWindow definition from the statement's
                    // result columns, and any error text goes to syntax_4 by ref. SetTransObject
                    // then binds the DataStore to the same sqlca the connection used.
                    ldw_data_14.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqldemo_7, ((global::Sybase.PowerBuilder.PBString) ("style(type=grid),column(font.facename='arial',font.size=60))") ), ref syntax_4));
                    ldw_data_14.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
                    RowCount_10 = ldw_data_14.Retrieve();
                    {
                        // Retrieve returns the row count, or -1 on a database error. RowCount is 0
                        // after a failed retrieve, so a query error and an empty result both end
                        // in 'error: no row return'.
                        RowCount_10 = ldw_data_14.RowCount();
                    }
                    {
                        if (((bool) ((RowCount_10 > ((global::Sybase.PowerBuilder.PBLong) (0) )))) ) {
                            xml_1 = ((global::Sybase.PowerBuilder.PBString) (ldw_data_14.Describe("datawindow.data.XML")) );
                            // The 3 equals the number of selected columns (CreateUser,
                            // CreateDateTime, Comments). Keep it in step if the column list
                            // changes.
                            addresult_0 = this.wf_data(xml_1, ((global::Sybase.PowerBuilder.PBLong) (3)));
                        }
                        else {
                            addresult_0 = ((global::Sybase.PowerBuilder.PBString) ("error: no row return") );
                        }
                    }
                }
                else {
                    // addresult_0 still holds the text returned by newconnectdb, so the caller
                    // sees the connection message after the prefix.
                    addresult_0 = ((global::Sybase.PowerBuilder.PBString) ("error: " + addresult_0) );
                }
            }
            ((global::Sybase.PowerBuilder.IPBSession) (Sybase.PowerBuilder.Web.PBSession.CurrentSession)).DestroyObject(ldw_data_14);
        }
        // Failure results start with 'error: '. On success, wf_data's output is returned
        // unchanged.
        return addresult_0;
    }
    
    /// <summary>
    /// PBFunctionAttribute( name = "loadcommentsheader", arguments = { "string","string","string","string" }, access = Sybase.PowerBuilder.PBModifier.Public, type = Sybase.PowerBuilder.PBFunctionType.Function, returnType = "string" )
    /// </summary>
    [global::Sybase.PowerBuilder.PBFunctionAttribute("loadcommentsheader", new string[] {
            "string",
            "string",
            "string",
            "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual global::Sybase.PowerBuilder.PBString loadcommentsheader(global::Sybase.PowerBuilder.PBString d, global::Sybase.PowerBuilder.PBString comp, global::Sybase.PowerBuilder.PBString page, global::Sybase.PowerBuilder.PBString pagesize) {
        // Lists company comp's SyComments rows, filtered on Comp_Code and ordered newest first,
        // one page at a time. The caller's page and pagesize are forwarded to dbo.Pagination. The
        // result and error shapes match loadcommentsdetail.
        global::Sybase.PowerBuilder.PBString addresult_31 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString  xml_32 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlerr_33 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlstring_34 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString syntax_35 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString err_36 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString ErrorMessage_37 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqldemo_38 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString mid_39 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString mid_40 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBLong RowCount_41 = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBString timediff_42 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString maxrows_43 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString parmname_44 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ldw_data_45 = null;
        global::Sybase.PowerBuilder.PBString sqlserver_46 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_1_47 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_2_48 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_3_49 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_4_50 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_5_51 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_6_52 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_7_53 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_8_54 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        // n_webservice.Function: public function string loadcommentsheader (string d,string comp,string page,string pagesize)
        {
            ldw_data_45 = ((global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) (this.CreateInstance(typeof(global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore))) );
            if (((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(((global::Sybase.PowerBuilder.PBAny) (addresult_31)))))) {
                addresult_31 = ((global::Sybase.PowerBuilder.PBString) ("") );
            }
            addresult_31 = this.newconnectdb<global::Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
            sqlserver_46 = ((global::Sybase.PowerBuilder.PBString) (" dbo.Pagination ") );
            sqlserver_1_47 = ((global::Sybase.PowerBuilder.PBString) (" CreateUser,CreateDateTime,Gen_Id ") );
            sqlserver_2_48 = ((global::Sybase.PowerBuilder.PBString) (" CreateDateTime Desc ") );
            sqlserver_3_49 = ((global::Sybase.PowerBuilder.PBString) ("SyComments") );
            // comp sits inside the quoted filter argument, so each quote in it is escaped
            // four-fold. Example: a comp of X becomes Comp_Code= ''X''.
            sqlserver_4_50 = ((global::Sybase.PowerBuilder.PBString) (" Comp_Code=" + " ''" + escapesqlliteral(comp, "''''") + "'' ") );
            sqlserver_5_51 = ((global::Sybase.PowerBuilder.PBString) ("10000") );
            sqlserver_6_52 = ((global::Sybase.PowerBuilder.PBString) ("10000") );
            sqlserver_7_53 = ((global::Sybase.PowerBuilder.PBString) ("") );
            // page and pagesize go straight into their own literals, so doubling each quote once
            // is enough: 1'2 becomes '1''2'. Here the table is in sqlserver_3 and the filter in
            // sqlserver_4, the reverse of the numbering in loadcommentsdetail. Only their place in
            // this string matters.
            sqldemo_38 = ((global::Sybase.PowerBuilder.PBString) ("execute  " + sqlserver_46 + " '" + escapesqlliteral(page, "''") + "','" + escapesqlliteral(pagesize, "''") + "','" + sqlserver_3_49 + "','" + sqlserver_1_47 + "','" + sqlserver_2_48 + "','" + sqlserver_4_50 + "','" + sqlserver_5_51 + "','" + sqlserver_6_52 + "','" + sqlserver_7_53 + "' ") );
            {
                if (((bool) ((addresult_31 == ((global::Sybase.PowerBuilder.PBString) ("1")) )))) {
                    ldw_data_45.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqldemo_38, ((global::Sybase.PowerBuilder.PBString) ("style(type=grid),column(font.facename='arial',font.size=60))") ), ref syntax_35));
                    ldw_data_45.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
                    RowCount_41 = ldw_data_45.Retrieve();
                    {
                        RowCount_41 = ldw_data_45.RowCount();
                    }
                    {
                        if (((bool) ((RowCount_41 > ((global::Sybase.PowerBuilder.PBLong) (0) )))) ) {
                            xml_32 = ((global::Sybase.PowerBuilder.PBString) (ldw_data_45.Describe("datawindow.data.XML")) );
                            // The 3 matches the three columns CreateUser, CreateDateTime and
                            // Gen_Id.
                            addresult_31 = this.wf_data(xml_32, ((global::Sybase.PowerBuilder.PBLong) (3)));
                        }
                        else {
                            addresult_31 = ((global::Sybase.PowerBuilder.PBString) ("error: no row return") );
                        }
                    }
                }
                else {
                    // The connection message from newconnectdb follows the prefix.
                    addresult_31 = ((global::Sybase.PowerBuilder.PBString) ("error: " + addresult_31) );
                }
            }
            ((global::Sybase.PowerBuilder.IPBSession) (Sybase.PowerBuilder.Web.PBSession.CurrentSession)).DestroyObject(ldw_data_45);
        }
        return addresult_31;
    }
    
    /// <summary>
    /// PBFunctionAttribute( name = "searchcustomer", arguments = { "string","string","string","string" }, access = Sybase.PowerBuilder.PBModifier.Public, type = Sybase.PowerBuilder.PBFunctionType.Function, returnType = "string" )
    /// </summary>
    [global::Sybase.PowerBuilder.PBFunctionAttribute("searchcustomer", new string[] {
            "string",
            "string",
            "string",
            "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual global::Sybase.PowerBuilder.PBString searchcustomer(global::Sybase.PowerBuilder.PBString d, global::Sybase.PowerBuilder.PBString comp, global::Sybase.PowerBuilder.PBString u, global::Sybase.PowerBuilder.PBString name) {
        // Finds company comp's customers with Cus_Type 'C' whose Sales field equals u and whose
        // English name contains name, ordered by code. It uses a plain SELECT and no pagination
        // procedure.
        global::Sybase.PowerBuilder.PBString addresult_55 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString  xml_56 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlerr_57 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlstring_58 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString syntax_59 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString err_60 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString ErrorMessage_61 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqldemo_62 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString mid_63 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString mid_64 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBLong RowCount_65 = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBString timediff_66 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString maxrows_67 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString parmname_68 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ldw_data_69 = null;
        // n_webservice.Function: public function string searchcustomer (string d,string comp,string u,string name)
        {
            ldw_data_69 = ((global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) (this.CreateInstance(typeof(global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore))) );
            {
                addresult_55 = this.newconnectdb<global::Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
                // Every caller value sits in a single-quoted literal, so each quote is doubled
                // once. name is wrapped in % on both sides: Lee becomes like '%Lee%'. An empty
                // name therefore matches all of that salesperson's customers, and any % or _ typed
                // into name acts as a LIKE wildcard. DISTINCT drops rows that repeat all six
                // columns.
                sqldemo_62 = ((global::Sybase.PowerBuilder.PBString) (" SELECT DISTINCT Cus_Code, Cus_NameE, Contact, tel01, email, fax FROM dbo.MsCust WITH (nolock) WHERE comp_code = '" + escapesqlliteral(comp, "''") + "' AND Cus_Type ='C' AND Sales ='" + escapesqlliteral(u, "''") + "' AND Cus_NameE like '%" + escapesqlliteral(name, "''") + "%' ORDER BY Cus_Code ") );
                {
                    if (((bool) ((addresult_55 == ((global::Sybase.PowerBuilder.PBString) ("1")) )))) {
                        ldw_data_69.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqldemo_62, ((global::Sybase.PowerBuilder.PBString) ("style(type=grid),column(font.facename='arial',font.size=60))") ), ref syntax_59));
                        ldw_data_69.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
                        // Here the Retrieve return value itself is tested. Both -1 on error and 0
                        // for no match fall through to 'error: no row return'.
                        RowCount_65 = ldw_data_69.Retrieve();
                        {
                            if (((bool) ((RowCount_65 > ((global::Sybase.PowerBuilder.PBLong) (0) )))) ) {
                                xml_56 = ((global::Sybase.PowerBuilder.PBString) (ldw_data_69.Describe("datawindow.data.XML")) );
                                // The 6 matches the six selected columns, Cus_Code through fax.
                                addresult_55 = this.wf_data(xml_56, ((global::Sybase.PowerBuilder.PBLong) (6)));
                            }
                            else {
                                addresult_55 = ((global::Sybase.PowerBuilder.PBString) ("error: no row return") );
                            }
                        }
                    }
                    else {
                        addresult_55 = ((global::Sybase.PowerBuilder.PBString) ("error: " + addresult_55) );
                    }
                }
            }
            ((global::Sybase.PowerBuilder.IPBSession) (Sybase.PowerBuilder.Web.PBSession.CurrentSession)).DestroyObject(ldw_data_69);
        }
        return addresult_55;
    }
    
    /// <summary>
    /// PBFunctionAttribute( name = "searchhistory", arguments = { "string","string","string","string","string","string" }, access = Sybase.PowerBuilder.PBModifier.Public, type = Sybase.PowerBuilder.PBFunctionType.Function, returnType = "string" )
    /// </summary>
    [global::Sybase.PowerBuilder.PBFunctionAttribute("searchhistory", new string[] {
            "string",
            "string",
            "string",
            "string",
            "string",
            "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual global::Sybase.PowerBuilder.PBString searchhistory(global::Sybase.PowerBuilder.PBString d, global::Sybase.PowerBuilder.PBString comp, global::Sybase.PowerBuilder.PBString u, global::Sybase.PowerBuilder.PBString s, global::Sybase.PowerBuilder.PBString e, global::Sybase.PowerBuilder.PBString code) {
        // Returns company comp's order lines for customer u, matched on cus_code, from
        // v_apps_yourhistory. It keeps lines between the start and end datetimes built below, with
        // Stop = 0 and a Description containing code. No paging is applied.
        global::Sybase.PowerBuilder.PBString addresult_70 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString  xml_71 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlerr_72 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlstring_73 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString syntax_74 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString err_75 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString ErrorMessage_76 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqldemo_77 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString mid_78 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString mid_79 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBLong RowCount_80 = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBString timediff_81 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString maxrows_82 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString parmname_83 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBDateTime ldt_begindatetime_84 = global::Sybase.PowerBuilder.PBDateTime.DefaultValue;
        global::Sybase.PowerBuilder.PBDateTime ldt_enddatetime_85 = global::Sybase.PowerBuilder.PBDateTime.DefaultValue;
        global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ldw_data_86 = null;
        // n_webservice.Function: public function string searchhistory (string d,string comp,string u,string s,string e,string code)
        {
            // The start is midnight of date s, and the query tests OrderDate > start. An order
            // stamped exactly 00:00:00 on day s is therefore left out, while the rest of that day
            // is included. An s that Date cannot read gives 1900-01-01.
            ldt_begindatetime_84 = ((global::Sybase.PowerBuilder.PBDateTime) (global::Sybase.PowerBuilder.PBSystemFunctions.DateTime(global::Sybase.PowerBuilder.PBSystemFunctions.Date(s), global::Sybase.PowerBuilder.PBSystemFunctions.Time(((global::Sybase.PowerBuilder.PBString) ("00:00:00")))) ));
            // Without an end date, the range runs up to the moment of the call.
            ldt_enddatetime_85 = ((global::Sybase.PowerBuilder.PBDateTime) (global::Sybase.PowerBuilder.PBSystemFunctions.DateTime(global::Sybase.PowerBuilder.PBSystemFunctions.Date(((global::Sybase.PowerBuilder.PBAny) (global::Sybase.PowerBuilder.PBSystemFunctions.Today()))), global::Sybase.PowerBuilder.PBSystemFunctions.Time(((global::Sybase.PowerBuilder.PBAny) (global::Sybase.PowerBuilder.PBSystemFunctions.Now()))))) );
            if (!((bool) ((global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(((global::Sybase.PowerBuilder.PBAny) (e))) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(e) == ((global::Sybase.PowerBuilder.PBString) ("")))))) {
                // When e is given, the end is the last second of that day and the test is <=.
                // Example: with s and e on the same day, the range covers 00:00:01 through
                // 23:59:59.
                ldt_enddatetime_85 = ((global::Sybase.PowerBuilder.PBDateTime) (global::Sybase.PowerBuilder.PBSystemFunctions.DateTime(global::Sybase.PowerBuilder.PBSystemFunctions.Date(e), global::Sybase.PowerBuilder.PBSystemFunctions.Time(((global::Sybase.PowerBuilder.PBString) ("23:59:59")))) ));
            }
            ldw_data_86 = ((global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) (this.CreateInstance(typeof(global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore))) );
            {
                addresult_70 = this.newconnectdb<global::Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
                // Both datetimes are written into the SQL text through String() with no format
                // argument, so the database receives whatever text String() produces.
                sqldemo_77 = ((global::Sybase.PowerBuilder.PBString) (" SELECT ProductID, Description, Qty, Price, OrderDate, Order_NO FROM v_apps_yourhistory WITH (nolock) WHERE (Comp_code = '" + escapesqlliteral(comp, "''") + "') AND (cus_code = '" + escapesqlliteral(u, "''") + "') AND (OrderDate >'" + global::Sybase.PowerBuilder.PBSystemFunctions.String(((global::Sybase.PowerBuilder.PBAny) (ldt_begindatetime_84))) + "') AND (OrderDate <= '" + global::Sybase.PowerBuilder.PBSystemFunctions.String(((global::Sybase.PowerBuilder.PBAny) (ldt_enddatetime_85))) + "') AND (Stop = 0) and Description Like '%" + escapesqlliteral(code, "''") + "%' ") );
                {
                    if (((bool) ((addresult_70 == ((global::Sybase.PowerBuilder.PBString) ("1")) )))) {
                        ldw_data_86.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqldemo_77, ((global::Sybase.PowerBuilder.PBString) ("style(type=grid),column(font.facename='arial',font.size=60))") ), ref syntax_74));
                        ldw_data_86.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
                        RowCount_80 = ldw_data_86.Retrieve();
                        {
                            if (((bool) ((RowCount_80 > ((global::Sybase.PowerBuilder.PBLong) (0) )))) ) {
                                xml_71 = ((global::Sybase.PowerBuilder.PBString) (ldw_data_86.Describe("datawindow.data.XML")) );
                                // The 6 matches the six selected columns, ProductID through
                                // Order_NO.
                                addresult_70 = this.wf_data(xml_71, ((global::Sybase.PowerBuilder.PBLong) (6)));
                            }
                            else {
                                addresult_70 = ((global::Sybase.PowerBuilder.PBString) ("error: no row return") );
                            }
                        }
                    }
                    else {
                        addresult_70 = ((global::Sybase.PowerBuilder.PBString) ("error: " + addresult_70) );
                    }
                }
            }
            ((global::Sybase.PowerBuilder.IPBSession) (Sybase.PowerBuilder.Web.PBSession.CurrentSession)).DestroyObject(ldw_data_86);
        }
        return addresult_70;
    }
    
    /// <summary>
    /// PBFunctionAttribute( name = "searchproduct", arguments = { "string","string","string" }, access = Sybase.PowerBuilder.PBModifier.Public, type = Sybase.PowerBuilder.PBFunctionType.Function, returnType = "string" )
    /// </summary>
    [global::Sybase.PowerBuilder.PBFunctionAttribute("searchproduct", new string[] {
            "string",
            "string",
            "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual global::Sybase.PowerBuilder.PBString searchproduct(global::Sybase.PowerBuilder.PBString d, global::Sybase.PowerBuilder.PBString comp, global::Sybase.PowerBuilder.PBString code) {
        // Looks up company comp's products whose Description contains code and returns ProductID,
        // Description, StockQTY and PriceS through wf_data, with no paging. An empty code lists
        // every product of the company.
        global::Sybase.PowerBuilder.PBString addresult_87 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString  xml_88 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlerr_89 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlstring_90 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString syntax_91 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString err_92 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString ErrorMessage_93 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqldemo_94 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString mid_95 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString mid_96 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBLong RowCount_97 = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBString timediff_98 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString maxrows_99 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString parmname_100 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ldw_data_101 = null;
        // n_webservice.Function: public function string searchproduct (string d,string comp,string code)
        {
            ldw_data_101 = ((global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) (this.CreateInstance(typeof(global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore))) );
            {
                addresult_87 = this.newconnectdb<global::Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
                // Both values sit in single-quoted literals and have their quotes doubled once.
                // code is wrapped in % wildcards on both sides.
                sqldemo_94 = ((global::Sybase.PowerBuilder.PBString) (" SELECT ProductID, Description, StockQTY, PriceS FROM v_apps_searchproduct WITH (nolock) WHERE (Comp_code = '" + escapesqlliteral(comp, "''") + "') AND (Description Like '%" + escapesqlliteral(code, "''") + "%') ") );
                {
                    if (((bool) ((addresult_87 == ((global::Sybase.PowerBuilder.PBString) ("1")) )))) {
                        ldw_data_101.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqldemo_94, ((global::Sybase.PowerBuilder.PBString) ("style(type=grid),column(font.facename='arial',font.size=60))") ), ref syntax_91));
                        ldw_data_101.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
                        RowCount_97 = ldw_data_101.Retrieve();
                        {
                            if (((bool) ((RowCount_97 > ((global::Sybase.PowerBuilder.PBLong) (0) )))) ) {
                                xml_88 = ((global::Sybase.PowerBuilder.PBString) (ldw_data_101.Describe("datawindow.data.xml")) );
                                // The 4 matches the four selected columns.
                                addresult_87 = this.wf_data(xml_88, ((global::Sybase.PowerBuilder.PBLong) (4)));
                            }
                            else {
                                addresult_87 = ((global::Sybase.PowerBuilder.PBString) ("error: no row return") );
                            }
                        }
                    }
                    else {
                        addresult_87 = ((global::Sybase.PowerBuilder.PBString) ("error: " + addresult_87) );
                    }
                }
            }
            ((global::Sybase.PowerBuilder.IPBSession) (Sybase.PowerBuilder.Web.PBSession.CurrentSession)).DestroyObject(ldw_data_101);
        }
        return addresult_87;
    }
    
    /// <summary>
    /// PBFunctionAttribute( name = "searchstockbinledgerbybin", arguments = { "string","string","string","string","string" }, access = Sybase.PowerBuilder.PBModifier.Public, type = Sybase.PowerBuilder.PBFunctionType.Function, returnType = "string" )
    /// </summary>
    [global::Sybase.PowerBuilder.PBFunctionAttribute("searchstockbinledgerbybin", new string[] {
            "string",
            "string",
            "string",
            "string",
            "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual global::Sybase.PowerBuilder.PBString searchstockbinledgerbybin(global::Sybase.PowerBuilder.PBString d, global::Sybase.PowerBuilder.PBString comp, global::Sybase.PowerBuilder.PBString code, global::Sybase.PowerBuilder.PBString page, global::Sybase.PowerBuilder.PBString pagesize) {
        // Pages through StockBinLedgerSearch rows for company comp whose BIN equals code, ordered
        // by GRNID. The caller's page and pagesize are forwarded to dbo.Pagination.
        global::Sybase.PowerBuilder.PBString addresult_102 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString  xml_103 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlerr_104 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlstring_105 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString syntax_106 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString err_107 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString ErrorMessage_108 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqldemo_109 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString mid_110 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString mid_111 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBLong RowCount_112 = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBString timediff_113 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString maxrows_114 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString parmname_115 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ldw_data_116 = null;
        global::Sybase.PowerBuilder.PBString sqlserver_117 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_1_118 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_2_119 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_3_120 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_4_121 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_5_122 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_6_123 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_7_124 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        global::Sybase.PowerBuilder.PBString sqlserver_8_125 = global::Sybase.PowerBuilder.PBString.DefaultValue;
        // n_webservice.Function: public function string searchstockbinledgerbybin (string d,string comp,string code,string page,string pagesize)
        {
            ldw_data_116 = ((global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) (this.CreateInstance(typeof(global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore))) );
            if (((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(((global::Sybase.PowerBuilder.PBAny) (addresult_102)))))) {
                addresult_102 = ((global::Sybase.PowerBuilder.PBString) ("") );
            }
            addresult_102 = this.newconnectdb<global::Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
            sqlserver_117 = ((global::Sybase.PowerBuilder.PBString) (" dbo.Pagination ") );
            // Sixteen columns, which is why wf_data below is given 16.
            sqlserver_1_118 = ((global::Sybase.PowerBuilder.PBString) (" Order_NO, GRNDate, ProductCode, InWarehouse, Bin, GRNID, PDesc , CustCode, cus_name, Remark, QTY, Weight, CBM, CTNS, SO_NO, Job_NO  ") );
            sqlserver_2_119 = ((global::Sybase.PowerBuilder.PBString) (" GRNID ") );
            sqlserver_6_123 = ((global::Sybase.PowerBuilder.PBString) ("StockBinLedgerSearch") );
            // Both values sit inside the quoted filter argument, so each is escaped four-fold. The
            // argument reaches the procedure as comp_code='X' AND BIN='Y'.
            sqlserver_3_120 = ((global::Sybase.PowerBuilder.PBString) (" comp_code=" + " ''" + escapesqlliteral(comp, "''''") + "'' " + " AND BIN =" + " ''" + escapesqlliteral(code, "''''") + "'' ") );
            sqlserver_7_124 = ((global::Sybase.PowerBuilder.PBString) ("10000") );
            sqlserver_4_121 = ((global::Sybase.PowerBuilder.PBString) ("10000") );
            sqlserver_5_122 = ((global::Sybase.PowerBuilder.PBString) ("") );
            // Same positional order as loadcommentsheader: page, page size, table, columns, order
            // by, filter, '10000', '10000' and ''.
            sqldemo_109 = ((global::Sybase.PowerBuilder.PBString) ("execute  " + sqlserver_117 + " '" + escapesqlliteral(page, "''") + "','" + escapesqlliteral(pagesize, "''") + "','" + sqlserver_6_123 + "','" + sqlserver_1_118 + "','" + sqlserver_2_119 + "','" + sqlserver_3_120 + "','" + sqlserver_7_124 + "','" + sqlserver_4_121 + "','" + sqlserver_5_122 + "' ") );
            {
                if (((bool) ((addresult_102 == ((global::Sybase.PowerBuilder.PBString) ("1")) )))) {
                    ldw_data_116.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqldemo_109, ((global::Sybase.PowerBuilder.PBString) ("style(type=grid),column(font.facename='arial',font.size=60))") ), ref syntax_106));
                    ldw_data_116.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
                    RowCount_112 = ldw_data_116.Retrieve();
                    {
                        RowCount_112 = ldw_data_116.RowCount();
                    }
                    {
                        if (((bool) ((RowCount_112 > ((global::Sybase.PowerBuilder.PBLong) (0) )))) ) {
                            xml_103 = ((global::Sybase.PowerBuilder.PBString) (ldw_data_116.Describe("datawindow.data.XML")) );
                            addresult_102 = this.wf_data(xml_103, ((global::Sybase.PowerBuilder.PBLong) (16)));
                        }
                        else {
                            addresult_102 = ((global::Sybase.PowerBuilder.PBString) ("error: no row return") );
                        }
                    }
                }
                else {
                    addresult_102 = ((global::Sybase.PowerBuilder.PBString) ("error: " + addresult_102) );
                }
            }
            ((global::Sybase.PowerBuilder.IPBSession) (Sybase.PowerBuilder.Web.PBSession.CurrentSession)).DestroyObject(ldw_data_116);
        }
        return addresult_102;
    }
    
    /// <summary>
    /// Replaces each single quote in value with quote. Callers pass '' for a value placed directly
    /// in an SQL literal, and '''' for a value nested inside a quoted procedure argument. Example:
    /// A'B gives A''B with '' and A''''B with ''''. A null reference or a PowerBuilder null string
    /// is returned unchanged.
    /// </summary>
    private static global::Sybase.PowerBuilder.PBString escapesqlliteral(global::Sybase.PowerBuilder.PBString value, string quote) {
        if (((object) (value)) == null || ((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(((global::Sybase.PowerBuilder.PBAny) (value)))))) {
            return value;
        }
        string text = value.ToString();
        if (text == null) {
            return value;
        }
        return ((global::Sybase.PowerBuilder.PBString) (text.Replace("'", quote)) );
    }
}
