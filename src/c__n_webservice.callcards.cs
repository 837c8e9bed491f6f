/*
 * Three web-service functions handle call-card records and a sales-order check on the
 * application's shared SQLCA transaction, and each first connects through newconnectdb with the
 * database argument d. zenvedorcheckmodifyversion counts sales-order headers that match a company,
 * order number and version, and reports true only when there are none. loadcallcardheader builds a
 * call to the dbo.Pagination procedure, loads its rows into a temporary DataStore and returns them
 * as XML passed through wf_data. insertcallcard looks up the customer's English name, then inserts
 * a MstCallCard row stamped with the current date and time. A blank user id falls back to "admin"
 * in all three.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject {
    /// <summary>
    /// Returns true when no stksalesorderh row matches the company, order number and version. It
    /// returns false for a blank company or order number, for an existing match, or when the
    /// connection fails, so callers cannot tell these cases apart.
    /// </summary>
    [PBFunction("zenvedorcheckmodifyversion", new[] { "string", "string", "string", "string", "string"}, PBModifier.None, PBFunctionType.FunctionCustom)]
    public virtual PBBoolean zenvedorcheckmodifyversion(PBString d, PBString comp, PBString u, PBString sono, PBString ver) {
        PBString message = default; PBString p = default; PBString chkcmpcode = default; PBString condit = default; PBString ls_compcode = default; PBString ldt_date = default; PBString newui_endpoint = default; PBString newui_serviceid = default; PBString errmsg = default; PBLong rowcount = default; PBInt i = default; PBInt month = default; PBString pdb = default; PBString p_sql = default; PBString cus_code = default; PBString cus_name = default; PBString currency_code = default; PBString channel_id = default; PBString sales_code = default; PBLong newwh_gen_id = default; PBDateTime trans_datetime = default; PBInt rows = new(5);
        var ds_dbcompany = (PBDataStore)CreateInstance(typeof(PBDataStore));

        if(PBSystemFunctions.IsNull(comp) || comp.Trim() == "") {
            return false;
        }

        if(PBSystemFunctions.IsNull(u) || u.Trim() == "") {
            u = "admin";
        }

        if(PBSystemFunctions.IsNull(sono) || sono.Trim() == "") {
            return false;
        }

        // A blank version becomes "0", and every version is trimmed, so " 2 " and "2" look up the
        // same ref1.
        if(PBSystemFunctions.IsNull(ver) || ver.Trim() == "") {
            ver = "0";
        }
        ver = ((ver)).Trim();

        // Joins today's date with the current clock time into one datetime.
        trans_datetime = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));

        // newconnectdb returns "1" for a new connection or the text "Transaction already
        // connected"; both are treated as a usable connection.
        message = newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
        if(message == "1" || message == "Transaction already connected") {
            PBLong rowss = PBLong.DefaultValue;
            IPBValue[] resultArgs = new IPBValue[] { rowss };
            nint thispointer = ((PBSessionBase)PBSession.CurrentSession).RTThis;
            // The statement is stored as literal pieces, and comp, sono and ver from srcArgs are
            // bound in order between them, giving comp_code = comp, order_no = sono and ref1 =
            // ver.
            string[] srcSource = new string[] { "select count (order_no) from stksalesorderh with (nolock)" + "where comp_code = ", " and order_no = ", " and ref1 = ", " " }, destSource = srcSource;
            IPBValue[] srcArgs = new IPBValue[] { comp, sono, ver }, destArgs = srcArgs;
            DBStatement stm = new DBStatement(new DBStatement(destSource, destArgs), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
            PBDataType[] resultTypes = new PBDataType[] {PBDataType.Int};

            // Select writes the single count into resultArgs[0], which is read back on the next
            // line.
            PBSQL.Select(thispointer, stm, srcArgs, resultArgs, resultTypes, c__webservice.GetCurrentApplication().sqlca);
            rowss = (PBLong)resultArgs[0];

            PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
            // A null count is treated as zero, so in that case the method returns true.
            if(PBSystemFunctions.IsNull(rowss) || rowss <= 0) {
                rowss = 0;
            }

            if(rowss > 0) {
                return false;
            } else {
                return true;
            }
        } else {
            message = "error: " + message;
            return false;
        }


    }

    /// <summary>
    /// Returns one page of call cards for a company and customer as XML processed by wf_data, or a
    /// text starting with "error: ".
    /// </summary>
    [PBFunction("loadcallcardheader", new[] { "string", "string", "string", "string", "string","string","string"}, PBModifier.None, PBFunctionType.FunctionCustom)]
    public virtual PBString loadcallcardheader(PBString d, PBString comp, PBString u, PBString c, PBString search, PBString page, PBString pagesize) {
        PBString errmsg = default; PBString comp_code = default; PBString user_id = default; PBString cus_code = default; PBString searchtxt = default; PBString syn = default; PBString sql = default; PBString out_data = default; PBLong res = default; PBInt i = default; PBDataStore dw0 = default; PBString p_sql = default; PBString fieldinput = default; PBString tbl = default; PBString otherparam = default; PBString orderby = default; PBString strerr = default; PBString cond = default; PBString pdb = default; PBString pagesize_query_all = default; PBString order_all_query_str = default; PBString query_all_part = default;
        dw0 = (PBDataStore)(CreateInstance(typeof(PBDataStore)));

        if(PBSystemFunctions.IsNull(errmsg)) {
            errmsg = "";
        }

        if(PBSystemFunctions.IsNull(u) || u.Trim() == "") {
            u = "admin";
        }
        if(PBSystemFunctions.IsNull(search) || search.Trim() == "") {
            search = "";
        }
        if(PBSystemFunctions.IsNull(c) || c.Trim() == "") {
            c = "";
        }
        // The connection result is kept in errmsg and is only checked after the SQL text has been
        // built.
        errmsg = newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);

        pdb = " dbo.Pagination ";
        fieldinput = " CreateUser,CreateDateTime,Gen_Id,Description,Remark,CusCode,CusName ";
        orderby = " CreateDateTime Desc ";
        tbl = "MstCallCard";
        // comp, u, c and search go into cond and are passed "''''", while page and pagesize are
        // passed "''". Each setting matches how deeply that value sits inside the quoting of the
        // execute text.
        comp = of_escapequote(comp, "''''");
        u = of_escapequote(u, "''''");
        c = of_escapequote(c, "''''");
        search = of_escapequote(search, "''''");
        page = of_escapequote(page, "''");
        pagesize = of_escapequote(pagesize, "''");
        // An "admin" user, compared without regard to case, sees every creator's cards; any other
        // user is also filtered on CreateUser.
        if(PBSystemFunctions.Lower((u).Trim()) == "admin") {
            if(PBSystemFunctions.IsNull(search) || search.Trim() == "") {
                // With comp "C1" and c "K9", cond is " Comp_Code= ''C1'' and CusCode= ''K9'' ".
                // Each doubled quote becomes a single quote when cond is read as one quoted
                // argument in syn.
                cond = " Comp_Code=" + " ''" + comp + "'' " + " and CusCode=" + " ''" + c + "'' ";
            } else {
                // Wrapping search in % matches it anywhere in Remark.
                cond = " Comp_Code=" + " ''" + comp + "'' " + " and Remark Like " + " ''%" + search + "%'' " + " and CusCode=" + " ''" + c + "'' ";
            }
        } else {
            if(PBSystemFunctions.IsNull(search) || search.Trim() == "") {
                cond = " Comp_Code=" + " ''" + comp + "'' " + " and CreateUser=" + " ''" + u + "'' " + " and CusCode=" + " ''" + c + "'' ";
            } else {
                cond = " Comp_Code=" + " ''" + comp + "'' " + " and CreateUser=" + " ''" + u + "'' " + " and Remark Like " + " ''%" + search + "%'' " + " and CusCode=" + " ''" + c + "'' ";
            }
        }
        // These three values are passed unchanged as the last three procedure arguments.
        pagesize_query_all = "10000";
        query_all_part = "10000";
        order_all_query_str = "";

        // With page "1" and pagesize "20", this gives execute dbo.Pagination
        // '1','20','MstCallCard',' CreateUser,...',' CreateDateTime Desc
        // ','<cond>','10000','10000','', with each argument in single quotes.
        syn = "execute  " + pdb + " '" + page + "','" + pagesize + "','" + tbl + "','" + fieldinput + "','" + orderby + "','" + cond + "','" + pagesize_query_all + "','" + query_all_part + "','" + order_all_query_str + "' ";
        if(errmsg == "1") {
            // The DataStore's layout is generated at run time from the procedure call as a grid,
            // and any syntax error text goes into strerr.
            dw0.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(syn, "style(type=grid)," +
                "column(font.facename='arial',font.size=60))", ref strerr));
            dw0.SetTransObject(c__webservice.GetCurrentApplication().sqlca);

            // Retrieve's result is replaced by RowCount, so a failed retrieve and an empty page
            // both return "error: no row return".
            res = dw0.Retrieve();
            res = dw0.RowCount();
            if(res > 0) {
                out_data = dw0.Describe(new PBString("datawindow.data.XML"));
                // The DataWindow's rows are read out as XML and passed on to wf_data together with
                // the value 7.
                errmsg = wf_data(out_data, new PBLong(7));
            } else {
                errmsg = "error: no row return";
            }
        } else {
            errmsg = "error: " + errmsg;
        }

        ((IPBSession)PBSession.CurrentSession).DestroyObject(dw0);
        return errmsg;

    }


    /// <summary>
    /// Inserts one MstCallCard row and returns true only when the insert reports SQLCode 0. It
    /// returns false for a blank company, a failed connection or a failed insert.
    /// </summary>
    [PBFunction("insertcallcard", new[] { "string", "string", "string", "string", "string","string" }, PBModifier.None, PBFunctionType.FunctionCustom)]
    public virtual PBBoolean insertcallcard(PBString d, PBString comp, PBString u, PBString c, PBString description, PBString remark) {
        PBString err_msg = default; PBString r = default; PBString chkdup = default; PBString search = default; PBString cus_name = default; PBString insert_err = default; PBDateTime trans_datetime = default; PBString r1 = default; PBString last_error = default; PBString errmsg = default; PBString status_09 = default; PBString doc_sts = default; PBLong row = default; PBLong unpack_gen_id = default; PBString orderno = default; PBString y = default; PBLong m = default; PBLong newcounting = default; PBString running_no = default; PBString gendoc_prefix = default; PBString gendoc_year = default; PBString oldyear = default; PBString disp_desc = default; PBString upd_sql = default; PBString status_queue_insert = default; PBString assign_str = default; PBDateTime lttime = default; PBDateTime stmt = default; PBDataStore disp_ds = default; PBString strerr = default; PBDataStore q_create_status = default; PBLong rows = default;
        new PBInt(9);
        var ds_dbcompany = (PBDataStore)CreateInstance(typeof(PBDataStore));

        if(PBSystemFunctions.IsNull(comp) || comp.Trim() == "") {
            return false;
        }

        if(PBSystemFunctions.IsNull(u) || u.Trim() == "") {
            u = "admin";
        }
        // A blank description, remark or customer code is stored as an empty string instead of
        // null.
        if(PBSystemFunctions.IsNull(description) || description.Trim() == "") {
            description = "";
        }
        if(PBSystemFunctions.IsNull(remark) || remark.Trim() == "") {
            remark = "";
        }
        if(PBSystemFunctions.IsNull(c) || c.Trim() == "") {
            c = "";
        }
        trans_datetime = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));

        // The connection result r is checked only after the customer lookup below, so the lookup
        // runs even when the connection failed.
        r = newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);

        PBString stringss = new("");
        IPBValue[] resultArgs = new IPBValue[] { stringss };
        nint thispointer = ((PBSessionBase)PBSession.CurrentSession).RTThis;
        // Fetches the English name of the first customer with type 'C' that matches the company
        // and customer code.
        string[] srcSource = new string[] { "select top (1)Cus_NameE " +
            " from MsCust with (nolock)" +
            "where comp_code = ", " and cus_code = ", " and cus_type ='C' " }, destSource = srcSource;
        IPBValue[] srcArgs = new IPBValue[] { comp, c }, destArgs = srcArgs;
        DBStatement stm = new DBStatement(new DBStatement(destSource, destArgs), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
        PBDataType[] resultTypes = new PBDataType[] {PBDataType.String};

        PBSQL.Select(thispointer, stm, srcArgs, resultArgs, resultTypes, c__webservice.GetCurrentApplication().sqlca);
        stringss = (PBString)resultArgs[0];

        PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
        cus_name = stringss;

        // With no matching customer, the card is still inserted, but with an empty CusName.
        if(PBSystemFunctions.IsNull(cus_name) || cus_name.Trim() == "") {
            cus_name = "";
        }
        if(r == "1" || r == "Transaction already connected") {
            // AutoCommit is set on the shared transaction object, so it stays on for any later use
            // of that object.
            c__webservice.GetCurrentApplication().sqlca.AutoCommit = true;
            thispointer = ((PBSessionBase)PBSession.CurrentSession).RTThis;
            // The seven values bound between these pieces must stay in the same order as the
            // column list: company, timestamp, user, description, remark, customer code and
            // customer name.
            srcSource = new string[] { "insert into MstCallCard (Comp_Code,CreateDateTime,CreateUser,Description,Remark,CusCode,CusName) " +
                "  Values (", ",", ",", ",", ",", ",", ",", ")" }; destSource = srcSource;
            srcArgs = new IPBValue[] { comp, trans_datetime, u, description, remark, c, cus_name }; destArgs = srcArgs;
            stm = new DBStatement(destSource, destArgs);
            PBSQL.Insert(thispointer, stm, srcArgs, c__webservice.GetCurrentApplication().sqlca);
            // Any nonzero SQLCode, whether negative or not, makes the method return false before
            // the commit.
            if(c__webservice.GetCurrentApplication().sqlca.SQLCode != 0) {
                return false;
            }

            PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
            return true;
        } else {
            r = "error: " + r;
            return false;
        }
    }


}
