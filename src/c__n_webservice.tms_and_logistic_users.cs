/*
 * Web-service functions that read and update transport orders and user rows, each first calling
 * newconnectdb with the database argument d on the application's shared sqlca transaction. The
 * boolean functions either run one embedded statement and commit, or read a global setting. The
 * three list functions share one pipeline. It builds an execute call to dbo.Pagination with quoted
 * arguments, creates a grid DataStore from that statement with SyntaxFromSQL, and retrieves the
 * rows. It then hands the DataStore's XML to wf_data along with the number of output columns.
 * Because every method reuses sqlca, each one connects again before it touches the database.
 */
#pragma warning disable 1591

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

    public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject
    {
        
        /// <summary>
        /// Returns a null value unchanged. Otherwise it replaces every single quote with the given
        /// replacement, so "O'Neil" with "''" becomes "O''Neil" and with "''''" becomes
        /// "O''''Neil". The longer form is used for text that sits inside a quoted literal which is
        /// itself inside a quoted procedure argument, so each level of quoting needs its own
        /// doubling.
        /// </summary>
        private static Sybase.PowerBuilder.PBString EscapeQuotes(Sybase.PowerBuilder.PBString value, string replacement)
        {
            if (PBSystemFunctions.IsNull(value))
            {
                return value;
            }
            return value.ToString().Replace("'", replacement);
        }
        
        /// <summary>
        /// Returns true only when comp, u and userid are all non-blank and no syuser row matches
        /// comp_code and user_id. It returns false for any blank or null input and when a matching
        /// row exists. The u argument is checked for blankness but does not appear in the query.
        /// </summary>
        [Sybase.PowerBuilder.PBFunctionAttribute("checkduplicateuser", new string[] {
                "string",
                "string",
                "string",
                "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
        public virtual Sybase.PowerBuilder.PBBoolean checkduplicateuser(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString userid)
        {
            #region "Local variables"

            Sybase.PowerBuilder.PBString STR4 = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString P_S = PBString.DefaultValue;

            Sybase.PowerBuilder.PBLong Lvar_count = PBLong.DefaultValue;

            Sybase.PowerBuilder.PBDateTime ll_datetime = PBDateTime.DefaultValue;

            #endregion

            
            // Trim turns whitespace-only input such as "  " into "", so it is rejected the same
            // way as a null.
            if (PBSystemFunctions.IsNull(comp) || PBSystemFunctions.Trim(comp) == "")
            {
                return false;
            }
            if (PBSystemFunctions.IsNull(u) || PBSystemFunctions.Trim(u) == "")
            {
                return false;
            }
            if (PBSystemFunctions.IsNull(userid) || PBSystemFunctions.Trim(userid) == "")
            {
                return false;
            }
            PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));
            this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
            // The one-slot array receives the selected count from PBSQL.Select and is read back
            // into Lvar_count after the call.
            Sybase.PowerBuilder.IPBValue[] outputValues = new Sybase.PowerBuilder.IPBValue[1] {
                Lvar_count};
            // The statement text is the three fragments interleaved with the two bound values:
            // fragment one, then comp, then fragment two, then userid, then fragment three.
            PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[3] {
                        "select distinct count (user_id) from syuser with (nolock)" +
                            "where comp_code = ",
                        " and user_id = ",
                        " "}, new Sybase.PowerBuilder.IPBValue[2] {
                        comp,
                        userid}), new DBOutputVarInfo[1] {
                    new DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[2] {
                    comp,
                    userid}, outputValues, new PBDataType[1] {
                    PBDataType.Long}, c__webservice.GetCurrentApplication().sqlca);
            Lvar_count = (PBLong)outputValues[0];
            // The commit closes the read so the shared sqlca does not hold an open transaction for
            // the next call.
            PBSQL.Commit(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
            // A null count, for example when nothing is fetched, is treated like zero and means
            // the user id is free. A count of 1 or more returns false.
            if (((bool)(PBSystemFunctions.IsNull(Lvar_count))) || Lvar_count <= 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// Lists the company's TMSOrder rows that have OrdStatus 1, newest OrderDate first. The
        /// result is either the wf_data output or a string starting with "error: ".
        /// </summary>
        [Sybase.PowerBuilder.PBFunctionAttribute("tmsorderlisthistory", new string[] {
                "string",
                "string",
                "string",
                "string",
                "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
        public virtual Sybase.PowerBuilder.PBString tmsorderlisthistory(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString code, Sybase.PowerBuilder.PBString page, Sybase.PowerBuilder.PBString pagesize)
        {
            #region "Local variables"

            Sybase.PowerBuilder.PBString StrRet = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString Lstr_xml = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString lderrs = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString lstrerror = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString stmt = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString sqlSyntax = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString gs_sqlsyntax = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_last_update_cond = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_sqlsyntaxTmp = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_guresult = PBString.DefaultValue;

            Sybase.PowerBuilder.PBLong crow = PBLong.DefaultValue;

            Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore dsLastUpdate = null;
            Sybase.PowerBuilder.PBString ls_SP_Name = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_output_col = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_order = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_cond = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_table = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_page = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_pagesize = PBString.DefaultValue;

            #endregion

            
            // The DataStore is created before the connection attempt and destroyed just before the
            // return on every path, including the error paths.
            dsLastUpdate = ((Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)(base.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore))));
            if (PBSystemFunctions.IsNull(StrRet))
            {
                StrRet = "";
            }
            Lstr_xml = "APPS";
            // newconnectdb returns a status string, and only "1" lets the retrieval run. Any other
            // value is returned with "error: " in front of it.
            StrRet = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
            ls_SP_Name = " dbo.Pagination ";
            // These eight columns are the output columns, and the count of 8 is passed to wf_data
            // below.
            ls_output_col = " Order_No,OrderDate,Cus_NameE,Consignee,ConsigneePhone,Delivery_Info,OrdStatus,DriverName ";
            ls_order = " OrderDate desc ";
            ls_table = "TMSOrder";
            // For comp "AB" this gives " comp_code= ''AB''  and OrdStatus=1 ". The doubled quotes
            // become single quotes once the surrounding argument literal is read.
            ls_cond = " comp_code=" + " ''" + EscapeQuotes(comp, "''''") + "'' " + " and OrdStatus=1 ";
            // The procedure receives fixed values of "10000" as its seventh and eighth arguments,
            // after the caller's page and pagesize.
            ls_pagesize = "10000";
            ls_page = "10000";
            ls_guresult = "";
            // With page "1", pagesize "20" and comp "AB", the statement reads: execute
            // dbo.Pagination '1','20','TMSOrder',' Order_No,...,DriverName ',' OrderDate desc ','
            // comp_code= ''AB''  and OrdStatus=1 ','10000','10000',''. page and pagesize sit one
            // quoting level deep, so their quotes are doubled once.
            sqlSyntax = "execute  " + ls_SP_Name + " '" + EscapeQuotes(page, "''") + "','" + EscapeQuotes(pagesize, "''") + "','" + ls_table + "','" + ls_output_col + "','" + ls_order + "','" + ls_cond + "','" + ls_pagesize + "','" + ls_page + "','" + ls_guresult + "' ";
            if (StrRet == "1")
            {
                c__webservice.GetCurrentApplication().sqlca.AutoCommit = false;
                // SyntaxFromSQL derives grid DataWindow syntax from the result set of the execute
                // statement, and Create builds the DataStore from it. Any error text from
                // SyntaxFromSQL is written to lstrerror.
                dsLastUpdate.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlSyntax, "style(type=grid),column(font.facename='arial',font.size=60))", ref lstrerror));
                c__webservice.GetCurrentApplication().sqlca.AutoCommit = false;
                // SetTransObject binds the DataStore to the shared sqlca, so Retrieve runs on the
                // connection that newconnectdb just opened.
                dsLastUpdate.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
                crow = dsLastUpdate.Retrieve();
                // Only the row count from RowCount decides success. A retrieve that yields zero
                // rows or fails ends up in the "no row return" branch.
                crow = dsLastUpdate.RowCount();
                if (crow > 0)
                {
                    Lstr_xml = dsLastUpdate.Describe("datawindow.data.XML");
                    // The XML export of every retrieved row is passed on together with 8, the
                    // number of columns in ls_output_col.
                    StrRet = wf_data(Lstr_xml, 8);
                }
                else
                {
                    StrRet = "error: no row return";
                }
            }
            else
            {
                StrRet = "error: " + StrRet;
            }
            ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(dsLastUpdate);
            return StrRet;
        }
        
        /// <summary>
        /// Returns the detail lines of one order, selected by comp and Order_No equal to code. The
        /// lines are sorted by order number and then by ItemNo, and the output goes through the
        /// same Pagination and wf_data pipeline as the list functions.
        /// </summary>
        [Sybase.PowerBuilder.PBFunctionAttribute("loadtmsorderdetail2", new string[] {
                "string",
                "string",
                "string",
                "string",
                "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
        public virtual Sybase.PowerBuilder.PBString loadtmsorderdetail2(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString code, Sybase.PowerBuilder.PBString page, Sybase.PowerBuilder.PBString pagesize)
        {
            #region "Local variables"

            Sybase.PowerBuilder.PBString StrRet = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString Lstr_xml = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString lderrs = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString lstrerror = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString stmt = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString sqlSyntax = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString gs_sqlsyntax = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_last_update_cond = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_sqlsyntaxTmp = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_guresult = PBString.DefaultValue;

            Sybase.PowerBuilder.PBLong crow = PBLong.DefaultValue;

            Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore dsLastUpdate = null;
            Sybase.PowerBuilder.PBString ls_SP_Name = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_output_col = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_order = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_cond = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_table = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_page = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_pagesize = PBString.DefaultValue;

            #endregion

            
            dsLastUpdate = ((Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)(base.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore))));
            if (PBSystemFunctions.IsNull(StrRet))
            {
                StrRet = "";
            }
            Lstr_xml = "APPS";
            StrRet = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
            ls_SP_Name = " dbo.Pagination ";
            // This list holds 21 columns, which matches the 21 passed to wf_data below.
            ls_output_col = " Order_No,OrdStatus,Cus_NameE,addr_1e,delivery_info,deliveryman,deliveryphone,consignee,consigneephone,eta,podsigntime,rta,deliverynote,receiptnote, ProductCode, PDesc, Unit, QTY, Price, ItemNo,DriverName ";
            ls_order = " Order_No DESC,ItemNo  ";
            ls_table = "TMSOrder";
            // Both comp and code are doubled twice because they end up inside nested literals. For
            // comp "AB" and code "X1" the condition reads " comp_code= ''AB''  and Order_No=
            // ''X1'' ".
            ls_cond = " comp_code=" + " ''" + EscapeQuotes(comp, "''''") + "'' " + " and Order_No=" + " ''" + EscapeQuotes(code, "''''") + "'' ";
            ls_pagesize = "10000";
            ls_page = "10000";
            ls_guresult = "";
            sqlSyntax = "execute  " + ls_SP_Name + " '" + EscapeQuotes(page, "''") + "','" + EscapeQuotes(pagesize, "''") + "','" + ls_table + "','" + ls_output_col + "','" + ls_order + "','" + ls_cond + "','" + ls_pagesize + "','" + ls_page + "','" + ls_guresult + "' ";
            if (StrRet == "1")
            {
                c__webservice.GetCurrentApplication().sqlca.AutoCommit = false;
                dsLastUpdate.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlSyntax, "style(type=grid),column(font.facename='arial',font.size=60))", ref lstrerror));
                c__webservice.GetCurrentApplication().sqlca.AutoCommit = false;
                dsLastUpdate.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
                crow = dsLastUpdate.Retrieve();
                // A code that matches no order produces zero rows, so the caller receives "error:
                // no row return" rather than an empty result.
                crow = dsLastUpdate.RowCount();
                if (crow > 0)
                {
                    Lstr_xml = dsLastUpdate.Describe("datawindow.data.XML");
                    // The value 21 equals the number of columns in ls_output_col for this detail
                    // query.
                    StrRet = wf_data(Lstr_xml, 21);
                }
                else
                {
                    StrRet = "error: no row return";
                }
            }
            else
            {
                StrRet = "error: " + StrRet;
            }
            ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(dsLastUpdate);
            return StrRet;
        }
        
        /// <summary>
        /// Lists the company's orders that have OrdStatus 0 and an empty DriverName, newest first.
        /// The output uses the same eight columns as the history list.
        /// </summary>
        [Sybase.PowerBuilder.PBFunctionAttribute("tmsorderlistadmin", new string[] {
                "string",
                "string",
                "string",
                "string",
                "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
        public virtual Sybase.PowerBuilder.PBString tmsorderlistadmin(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString code, Sybase.PowerBuilder.PBString page, Sybase.PowerBuilder.PBString pagesize)
        {
            #region "Local variables"

            Sybase.PowerBuilder.PBString StrRet = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString Lstr_xml = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString lderrs = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString lstrerror = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString stmt = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString sqlSyntax = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString gs_sqlsyntax = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_last_update_cond = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_sqlsyntaxTmp = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_guresult = PBString.DefaultValue;

            Sybase.PowerBuilder.PBLong crow = PBLong.DefaultValue;

            Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore dsLastUpdate = null;
            Sybase.PowerBuilder.PBString ls_SP_Name = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_output_col = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_order = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_cond = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_table = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_page = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_pagesize = PBString.DefaultValue;

            #endregion

            
            dsLastUpdate = ((Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)(base.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore))));
            if (PBSystemFunctions.IsNull(StrRet))
            {
                StrRet = "";
            }
            Lstr_xml = "APPS";
            StrRet = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
            ls_SP_Name = " dbo.Pagination ";
            ls_output_col = " Order_No,OrderDate,Cus_NameE,Consignee,ConsigneePhone,Delivery_Info,OrdStatus,DriverName ";
            ls_order = " OrderDate desc ";
            ls_table = "TMSOrder";
            // Inside the argument literal, '''' is read as '', so the procedure receives
            // DriverName='' and matches rows whose driver name is an empty string.
            ls_cond = " comp_code=" + " ''" + EscapeQuotes(comp, "''''") + "'' " + " and OrdStatus=0 and DriverName='''' ";
            ls_pagesize = "10000";
            ls_page = "10000";
            ls_guresult = "";
            sqlSyntax = "execute  " + ls_SP_Name + " '" + EscapeQuotes(page, "''") + "','" + EscapeQuotes(pagesize, "''") + "','" + ls_table + "','" + ls_output_col + "','" + ls_order + "','" + ls_cond + "','" + ls_pagesize + "','" + ls_page + "','" + ls_guresult + "' ";
            if (StrRet == "1")
            {
                c__webservice.GetCurrentApplication().sqlca.AutoCommit = false;
                dsLastUpdate.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlSyntax, "style(type=grid),column(font.facename='arial',font.size=60))", ref lstrerror));
                c__webservice.GetCurrentApplication().sqlca.AutoCommit = false;
                dsLastUpdate.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
                crow = dsLastUpdate.Retrieve();
                crow = dsLastUpdate.RowCount();
                if (crow > 0)
                {
                    Lstr_xml = dsLastUpdate.Describe("datawindow.data.XML");
                    // The value 8 matches the eight output columns that this list shares with
                    // tmsorderlisthistory.
                    StrRet = wf_data(Lstr_xml, 8);
                }
                else
                {
                    StrRet = "error: no row return";
                }
            }
            else
            {
                StrRet = "error: " + StrRet;
            }
            ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(dsLastUpdate);
            return StrRet;
        }
        
        /// <summary>
        /// Connects to d, then answers from the global environment value "AppLogisticMode" alone.
        /// The comp, u and p arguments do not affect the result.
        /// </summary>
        [Sybase.PowerBuilder.PBFunctionAttribute("islogistic", new string[] {
                "string",
                "string",
                "string",
                "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
        public virtual Sybase.PowerBuilder.PBBoolean islogistic(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString p)
        {
            #region "Local variables"

            Sybase.PowerBuilder.PBString STR4 = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString stmt = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_err = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString lo_ldstrconds = PBString.DefaultValue;

            Sybase.PowerBuilder.PBLong k = PBLong.DefaultValue;

            Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ds = ((Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)(base.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore))));
            #endregion

            
            this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
            // The value is trimmed and upper-cased before the comparison, so " y " and "Y" both
            // return true. Any other value, such as "N", returns false.
            if (PBSystemFunctions.Upper(PBSystemFunctions.Trim((Sybase.PowerBuilder.PBString)c__f_get_globalenv.f_get_globalenv("AppLogisticMode", 2)))
                        == "Y")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// Writes a driver note into the remark of the stkinvoiceh row for comp and orderno and
        /// sets its state to 1. It returns false on blank required input or on a database error,
        /// and true after a commit.
        /// </summary>
        [Sybase.PowerBuilder.PBFunctionAttribute("insertlogistic", new string[] {
                "string",
                "string",
                "string",
                "string",
                "string",
                "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
        public virtual Sybase.PowerBuilder.PBBoolean insertlogistic(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString drivername, Sybase.PowerBuilder.PBString orderno, Sybase.PowerBuilder.PBString remark)
        {
            #region "Local variables"

            Sybase.PowerBuilder.PBString stmt = PBString.DefaultValue;

            Sybase.PowerBuilder.PBString ls_err = PBString.DefaultValue;

            Sybase.PowerBuilder.PBLong k = PBLong.DefaultValue;

            Sybase.PowerBuilder.PBDateTime ll_datetime = PBDateTime.DefaultValue;

            #endregion

            
            // comp, u and orderno are required. Missing values for drivername and remark are
            // replaced with "" further down instead of failing.
            if (PBSystemFunctions.IsNull(comp) || PBSystemFunctions.Trim(comp) == "")
            {
                return false;
            }
            if (PBSystemFunctions.IsNull(u) || PBSystemFunctions.Trim(u) == "")
            {
                return false;
            }
            if (PBSystemFunctions.IsNull(orderno) || PBSystemFunctions.Trim(orderno) == "")
            {
                return false;
            }
            if (PBSystemFunctions.IsNull(drivername) || PBSystemFunctions.Trim(drivername) == "")
            {
                drivername = "";
            }
            if (PBSystemFunctions.IsNull(remark) || PBSystemFunctions.Trim(remark) == "")
            {
                remark = "";
            }
            // For drivername "D1" and a null remark, the stored text becomes "Driver Name : D1 -
            // ". When both are blank it becomes "Driver Name :  - ".
            remark = "Driver Name : " + drivername + " - " + remark;
            PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));
            this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
            // The bound values are placed between the fragments in order: remark after "set remark
            // =", comp after "comp_code =", and orderno after "order_no =".
            PBSQL.Update(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new string[4] {
                        "update stkinvoiceh set remark = ",
                        ",state = 1 where comp_code = ",
                        " and order_no = ",
                        " "}, new Sybase.PowerBuilder.IPBValue[3] {
                        remark,
                        comp,
                        orderno}), new Sybase.PowerBuilder.IPBValue[3] {
                    remark,
                    comp,
                    orderno}, c__webservice.GetCurrentApplication().sqlca);
            // Only a negative SQLCode counts as failure. In PowerBuilder, an update that matches
            // no row sets SQLCode to 100, so it still commits and returns true.
            if (c__webservice.GetCurrentApplication().sqlca.SQLCode < 0)
            {
                // The rollback discards the failed statement's work on the shared sqlca before the
                // method returns false.
                PBSQL.Rollback(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
                return false;
            }
            PBSQL.Commit(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
            return true;
        }
    }
#pragma warning restore 1591
