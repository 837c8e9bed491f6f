/*
 * Changes the state of one sales order in stksalesorderh (header) and stksalesorderd (detail
 * lines), then writes a row to syhistoryuse and commits. The method first checks its required
 * inputs and fills in defaults, then connects through newconnectdb. It picks one pair of UPDATE
 * statements from the new state code s and from action. Every statement runs on the application's
 * shared sqlca transaction. The final Commit makes the two updates and the history insert durable
 * together.
 */
using Sybase.PowerBuilder.Common;

[Sybase.PowerBuilder.PBGroup("n_webservice", Sybase.PowerBuilder.PBGroupType.Web, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Returns false without touching the database when comp, u or sono is blank or when the
    /// connection fails. Otherwise it returns true after the updates, the history insert and the
    /// commit have been issued. s, remark, action, qty1 and qty2 are optional; blank values are
    /// replaced by defaults before any branch reads them. No SQLCode is read here, so true means
    /// the statements ran, not that any order row matched comp and sono.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("logisticmarkstatus", new string[] { "string", "string", "string", "string", "string", "string", "string", "string", "string" }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.FuncType)]
    public virtual Sybase.PowerBuilder.PBBoolean logisticmarkstatus(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString sono, Sybase.PowerBuilder.PBString s, Sybase.PowerBuilder.PBString remark, Sybase.PowerBuilder.PBString action, Sybase.PowerBuilder.PBString qty1, Sybase.PowerBuilder.PBString qty2) {
        Sybase.PowerBuilder.PBString str_error_return = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString datestr = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString statecode = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString carlicense = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString drivername = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBDateTime dt_datetime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.PBInt li_recseq = Sybase.PowerBuilder.PBInt.DefaultValue;

        // The company code, user and order number are required because every WHERE clause and the
        // history row use them. Trim is used only for this test; the untrimmed value is what gets
        // bound later, so " A01 " reaches SQL with its spaces.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(comp) | Sybase.PowerBuilder.PBSystemFunctions.Trim(comp) == (Sybase.PowerBuilder.PBString)"") {
            return (Sybase.PowerBuilder.PBBoolean)false;
        }

        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(u) | Sybase.PowerBuilder.PBSystemFunctions.Trim(u) == (Sybase.PowerBuilder.PBString)"") {
            return (Sybase.PowerBuilder.PBBoolean)false;
        }

        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(sono) | Sybase.PowerBuilder.PBSystemFunctions.Trim(sono) == (Sybase.PowerBuilder.PBString)"") {
            return (Sybase.PowerBuilder.PBBoolean)false;
        }

        // A blank state becomes "0". That matches none of 9, 6, 5, 3 or 1, so the call falls to
        // the generic branches further down, which write only state, remark and, for ACCEPT, the
        // modify fields.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s) | Sybase.PowerBuilder.PBSystemFunctions.Trim(s) == (Sybase.PowerBuilder.PBString)"") {
            s = (Sybase.PowerBuilder.PBString)"0";
        }

        // Null or whitespace-only remarks are stored as an empty string rather than NULL, so
        // TransRemark is overwritten with "" on every path that sets it.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(remark) | Sybase.PowerBuilder.PBSystemFunctions.Trim(remark) == (Sybase.PowerBuilder.PBString)"") {
            remark = (Sybase.PowerBuilder.PBString)"";
        }

        // Any blank action is treated as ACCEPT, so callers that omit it take the accept paths.
        // These paths set Modify_By, Modify_Date and DeliveryDate.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(action) | Sybase.PowerBuilder.PBSystemFunctions.Trim(action) == (Sybase.PowerBuilder.PBString)"") {
            action = (Sybase.PowerBuilder.PBString)"ACCEPT";
        }

        // Quantities default to the text "0"; they are bound as strings into ref1/ref2 or
        // udf01/udf02 depending on the branch.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(qty1) | Sybase.PowerBuilder.PBSystemFunctions.Trim(qty1) == (Sybase.PowerBuilder.PBString)"") {
            qty1 = (Sybase.PowerBuilder.PBString)"0";
        }

        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(qty2) | Sybase.PowerBuilder.PBSystemFunctions.Trim(qty2) == (Sybase.PowerBuilder.PBString)"") {
            qty2 = (Sybase.PowerBuilder.PBString)"0";
        }

        // Today's date is combined with the current time into one value. The updates and the
        // history row written by one call then all carry the same timestamp.
        dt_datetime = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Today()), Sybase.PowerBuilder.PBSystemFunctions.Time(Sybase.PowerBuilder.PBSystemFunctions.Now()));

        // d is passed straight to newconnectdb together with the shared transaction object. The
        // return text decides whether any SQL below runs.
        str_error_return = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
        // Both a fresh connection ("1") and an existing one count as success; any other text skips
        // straight to the final return false with nothing written.
        if (str_error_return == (Sybase.PowerBuilder.PBString)"1" | str_error_return == (Sybase.PowerBuilder.PBString)"Transaction already connected") {
            // States 9 and 6 are the only ones whose ACCEPT path stamps DeliveryDate with the
            // current timestamp; every other state clears it on ACCEPT.
            if (s == (Sybase.PowerBuilder.PBString)"9" | s == (Sybase.PowerBuilder.PBString)"6") {
                // ACCEPT records who changed the order and when; the non-ACCEPT path below writes
                // only state and remark on the header.
                if (action == (Sybase.PowerBuilder.PBString)"ACCEPT") {
                    // Only state 6 also stores the two quantities on the detail lines. State 9
                    // takes the else branch, whose detail update omits ref1/ref2.
                    if (s == (Sybase.PowerBuilder.PBString)"6") {
                        // The string fragments and the value array interleave: fragment, value,
                        // fragment, and so on. The fragment count is always one more than the
                        // value count. Both value arrays must list the same values in the same
                        // order, so adding a column means adding one fragment and one value to
                        // each array at the matching position.
                        Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update stksalesorderh set state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = ", ",TransRemark = ", "    WHERE comp_code = ", " AND order_no = ", " " } , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)remark, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)remark, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }, c__webservice.GetCurrentApplication().sqlca);

                        // The detail update only touches lines whose productcode is non-empty
                        // (ISNULL maps NULL to ''), so lines without a product code keep their old
                        // state. Example: s="6", qty1="3", qty2="1" sets state 6, DeliveryDate
                        // now, ref1 '3', ref2 '1' on each product line.
                        Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update stksalesorderd set state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = ", ",ref1 = ", ",ref2 = ", "    WHERE comp_code = ", " AND order_no = ", " AND LEN (ISNULL (productcode,''))> 0 "} , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)qty1, (Sybase.PowerBuilder.IPBValue)qty2, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)qty1, (Sybase.PowerBuilder.IPBValue)qty2, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }, c__webservice.GetCurrentApplication().sqlca);

                    } else {

                        // Same header update as the state 6 path, used here for state 9.
                        Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update stksalesorderh set state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = ", ",TransRemark = ", "    WHERE comp_code = ", " AND order_no = ", " " } , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)remark, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)remark, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }, c__webservice.GetCurrentApplication().sqlca);

                        // For state 9 the detail lines get state, modifier and DeliveryDate, and
                        // leave ref1/ref2 unchanged.
                        Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update stksalesorderd set state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = ", "    WHERE comp_code = ", " AND order_no = ", " AND LEN (ISNULL (productcode,''))> 0 "} , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }, c__webservice.GetCurrentApplication().sqlca);

                    }
                } else {
                    // Non-ACCEPT action with state 9 or 6: the header gets only state and remark.
                    // Modify_By, Modify_Date and DeliveryDate keep their previous values.
                    Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update stksalesorderh set state = ", ",TransRemark = ", "    WHERE comp_code = ", " AND order_no = ", " "} , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)remark, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)remark, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }, c__webservice.GetCurrentApplication().sqlca);


                    // udf06, udf07 and udf08 are reset to the literal '0' on each product line,
                    // along with the new state.
                    Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update stksalesorderd set state = ", ",udf06 ='0',udf07 ='0',udf08 ='0'    WHERE comp_code = ", " AND order_no = ", " AND LEN (ISNULL (productcode,''))> 0 "} , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }, c__webservice.GetCurrentApplication().sqlca);

                }
            } else {
                // All states other than 9 and 6 arrive here, including the default "0".
                if (action == (Sybase.PowerBuilder.PBString)"ACCEPT") {

                    // Under ACCEPT, state 5 differs from the other states only in also writing the
                    // quantities, into udf01/udf02 rather than ref1/ref2.
                    if (s == (Sybase.PowerBuilder.PBString)"5") {

                        // DeliveryDate is cleared to NULL here, in contrast to the 9/6 accept
                        // path, which sets it to the current timestamp.
                        Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update stksalesorderh set state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = NULL,TransRemark = ", "    WHERE comp_code = ", " AND order_no = ", " " } , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)remark, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)remark, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }, c__webservice.GetCurrentApplication().sqlca);

                        // qty1 and qty2 go to udf01 and udf02 for state 5. The non-ACCEPT state 5
                        // path below writes them to ref1 and ref2 instead.
                        Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update stksalesorderd set state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = NULL,udf01 = ", ",udf02 = ", "    WHERE comp_code = ", " AND order_no = ", " AND LEN (ISNULL (productcode,''))> 0 "} , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)qty1, (Sybase.PowerBuilder.IPBValue)qty2, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)qty1, (Sybase.PowerBuilder.IPBValue)qty2, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }, c__webservice.GetCurrentApplication().sqlca);
                    } else {
                        // Header update shared by every ACCEPT state other than 9, 6 and 5; it
                        // also clears DeliveryDate.
                        Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update stksalesorderh set state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = NULL,TransRemark = ", "    WHERE comp_code = ", " AND order_no = ", " " } , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)remark, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)remark, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }, c__webservice.GetCurrentApplication().sqlca);

                        // Detail lines get state, modifier and a NULL DeliveryDate; none of the
                        // quantity columns change.
                        Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update stksalesorderd set state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = NULL    WHERE comp_code = ", " AND order_no = ", " AND LEN (ISNULL (productcode,''))> 0 "} , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }, c__webservice.GetCurrentApplication().sqlca);

                    }
                } else {
                    // Without ACCEPT, states 5, 3 and 1 each reset a different set of columns; any
                    // other state changes only state and remark.
                    if (s == (Sybase.PowerBuilder.PBString)"5") {

                        // Header state and remark are set and deliverydate is cleared. No modify
                        // user or time is recorded on this path.
                        Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update stksalesorderh set state = ", ",TransRemark = ", ",deliverydate = null    WHERE comp_code = ", " AND order_no = ", " " } , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)remark, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)remark, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }, c__webservice.GetCurrentApplication().sqlca);

                        // Quantities go to ref1/ref2 here, and the line delivery dates are
                        // cleared.
                        Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update stksalesorderd set state = ", ",ref1 = ", ",ref2 = ", ",deliverydate = null    WHERE comp_code = ", " AND order_no = ", " AND LEN (ISNULL (productcode,''))> 0 "} , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)qty1, (Sybase.PowerBuilder.IPBValue)qty2, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)qty1, (Sybase.PowerBuilder.IPBValue)qty2, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }, c__webservice.GetCurrentApplication().sqlca);

                    } else if (s == (Sybase.PowerBuilder.PBString)"3") {
                        // State 3 keeps the header's delivery date and only updates state and
                        // remark.
                        Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update stksalesorderh set state = ", ",TransRemark = ", "    WHERE comp_code = ", " AND order_no = ", " " } , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)remark, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)remark, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }, c__webservice.GetCurrentApplication().sqlca);


                        // State 3 zeroes six quantity-style columns (ref1–ref4, udf01, udf02) on
                        // each product line with the literal '0'.
                        Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update stksalesorderd set state = ", ",ref1 ='0',ref2 ='0',ref3 ='0',ref4 ='0',udf01 ='0',udf02 ='0'    WHERE comp_code = ", " AND order_no = ", " AND LEN (ISNULL (productcode,''))> 0 "} , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }, c__webservice.GetCurrentApplication().sqlca);

                    } else if (s == (Sybase.PowerBuilder.PBString)"1") {
                        // State 1 clears drivername on the header as well as setting state and
                        // remark.
                        Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update stksalesorderh set state = ", ",TransRemark = ", ",drivername = null    WHERE comp_code = ", " AND order_no = ", " " } , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)remark, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)remark, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }, c__webservice.GetCurrentApplication().sqlca);


                        // State 1 clears carlicense on each product line; the other detail columns
                        // keep their values.
                        Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update stksalesorderd set state = ", ",carlicense = null    WHERE comp_code = ", " AND order_no = ", " AND LEN (ISNULL (productcode,''))> 0 "} , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }, c__webservice.GetCurrentApplication().sqlca);

                    } else {
                        // Fallback header update for any other state under a non-ACCEPT action,
                        // including the default "0".
                        Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update stksalesorderh set state = ", ",TransRemark = ", "    WHERE comp_code = ", " AND order_no = ", " " } , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)remark, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)remark, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }, c__webservice.GetCurrentApplication().sqlca);


                        // Fallback detail update: only the state column changes on the product
                        // lines.
                        Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update stksalesorderd set state = ", "    WHERE comp_code = ", " AND order_no = ", " AND LEN (ISNULL (productcode,''))> 0 "} , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)sono }, c__webservice.GetCurrentApplication().sqlca);

                    }

                }

            }

            // Every successful connection writes one history row, whichever branch ran. The
            // description is built in SQL from the bound values, so sono "SO1", s "6", action
            // "ACCEPT" gives "SO1 order set status to 6 And action is ACCEPT". u fills both
            // user_id and userpc.
            Sybase.PowerBuilder.DB.PBSQL.Insert(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "insert into syhistoryuse (comp_code,sytime,modulename,user_id,descirption,userpc,sof)   values (", ",", ",'APP',", ",", " +' order set status to ' + ", " +' And action is ' + ", ",", ",1)"} , new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)sono, (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)action, (Sybase.PowerBuilder.IPBValue)u }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)dt_datetime, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)sono, (Sybase.PowerBuilder.IPBValue)s, (Sybase.PowerBuilder.IPBValue)action, (Sybase.PowerBuilder.IPBValue)u }, c__webservice.GetCurrentApplication().sqlca);

            // The two updates and the history insert run on sqlca, and this Commit makes them
            // durable together.
            Sybase.PowerBuilder.DB.PBSQL.Commit(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);

            // Reached on every path that got past the connection check.
            return (Sybase.PowerBuilder.PBBoolean)true;

        }

        // Only reached when newconnectdb returned neither success value; no statement has run on
        // this path.
        return (Sybase.PowerBuilder.PBBoolean)false;

    }
}
