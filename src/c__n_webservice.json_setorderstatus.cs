/*
 * Moves a sales order through status steps chosen by the code s. Each step writes a new state to
 * the order's detail rows in stksalesorderd and to its header in stksalesorderh, adds a row to
 * InfLogCheckPointHistory, and calls json_dalrivel_pickup_api or json_dalrivel_delivery_api. The
 * one method first keeps the result string of newconnectdb for the shared application transaction
 * sqlca. When s is blank it takes a state from the database instead, and it goes on only if that
 * result is "1" or "transaction already connected". It then reads the carlicense for user u and
 * the order's customer, order number and reference, treating o first as a dnbarcode and then as a
 * ref_no; every later statement repeats that two-key match. Codes 1 to 5 update and log, 6 and 7
 * return "ok" without changes, and any other code sends an alert through f_send_email and returns
 * a "nodata: " message.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

/// <summary>
///Generated Source for n_webservice
///
///Version: 1.0.0.1
/// </summary>
public partial class c__n_webservice : PBNonVisualObject
{
    #region Method Definitions

    /// <summary>
    ///Generated function

    ///<para> function string json_setorderstatus (string d, string comp, string u, string o, string s, string r ) </para>
    ///</summary>

    [PBFunctionAttribute("json_setorderstatus", new string[]{"string", "string", "string", "string", "string", "string"}, PBModifier.Public, PBFunctionType.USER)]

    public virtual PBString json_setorderstatus(PBString d, PBString comp, PBString u, PBString o, PBString s, PBString r)
    {

        // The following variables were generated for you
        // in order to give the variables used in the embedded
        // SQL statements a home.
        PBString ls_errtext=PBString.DefaultValue;
        // ls_pmcode holds "AM" or "PM" from the server clock. It is passed to
        // json_dalrivel_pickup_api, and it also seeds ls_timeperiod before the row's own
        // timeperiod is read.
        PBString ls_pmcode=PBString.DefaultValue;
        PBString ls_carlicense=PBString.DefaultValue;
        // Filled only in the status 5 branch, from Today() and Now(), so it holds the local clock
        // reading. It is compared against the stored pickupdate to spot a repeated scan.
        PBDateTime ldt_time_utc=PBDateTime.DefaultValue;
        // Set first by the fifteen-column detail read, then overwritten in the status 5 branch by
        // a separate pickupdate lookup.
        PBDateTime ldt_pickup=PBDateTime.DefaultValue;
        // Customer code read after a status update and passed to the outbound calls. ls_cuscode,
        // read before any update, is the value written to the history row's cus_code column.
        PBString ls_detail_cuscode=PBString.DefaultValue;
        // Starts unassigned, takes ls_pmcode, and is then replaced by the timeperiod column in
        // each branch that writes a history row.
        PBString ls_timeperiod=PBString.DefaultValue;
        // Customer code from the first lookup, which becomes the text "NO CUSTOMER" when neither
        // key finds one.
        PBString ls_cuscode=PBString.DefaultValue;
        PBString ls_cusname=PBString.DefaultValue;
        // Order number from the first lookup. Together with o it narrows every update, so the
        // barcode or reference only touches rows of this one order.
        PBString ls_orderno=PBString.DefaultValue;
        PBString ls_dnbarcode=PBString.DefaultValue;
        PBString ls_refno=PBString.DefaultValue;
        PBString ls_deliveryby=PBString.DefaultValue;
        PBString ls_pickupby=PBString.DefaultValue;
        PBString ls_rejectby=PBString.DefaultValue;
        PBString ls_rejectreason=PBString.DefaultValue;
        PBDecimal ld_qty=new PBDecimal(0);
        PBDecimal ld_weight=new PBDecimal(0);
        PBDecimal ld_cbm=new PBDecimal(0);
        PBDateTime ldt_deliverydate=PBDateTime.DefaultValue;
        PBDateTime ldt_rejectdatetime=PBDateTime.DefaultValue;
        PBString ls_status=PBString.DefaultValue;
        // One reusable array that each PBSQL.Select writes its results into. Before each select it
        // is rebuilt to list the target variables in the same order as the selected columns, and
        // right after the select the values are copied back by index.
        IPBValue[] outputs;
        // Passes the application's shared sqlca by reference together with d, and keeps the
        // returned text. Every statement below runs on that same sqlca, and the text decides
        // whether the method continues and is also included in the "nodata: " results.
        ls_errtext=this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
        // When the caller sends no status (null, or only spaces after Trim), a stored state is
        // used in its place, so the status code can come from the database.
        if ((PBSystemFunctions.IsNull(s) | (PBSystemFunctions.Trim(s) == new PBString(""))))
        {
            // Single slot for the one state column. It starts out holding the blank s.
            outputs = new IPBValue[] {
                s};
            // Takes the state of a detail row for company comp whose ref_no equals o and whose
            // productcode and ref_no are both non-blank after trimming. Only the ref_no key is
            // tried here, not dnbarcode. Because TOP (1) has no ORDER BY, the row chosen is not
            // fixed when several match. This read runs on sqlca before the connect result is
            // tested.
            PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new[] {
                    "select top (1)state " +
                        " from stksalesorderd with (nolock)" +
                        "where comp_code = " ,
                        " and ref_no = " ,
                        " and len (ltrim (rtrim (isnull (productcode,''))))> 0 and len (ltrim (rtrim (isnull (ref_no,''))))> 0 "}, new IPBValue[] {
                    comp,
                    o}), new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false)}), new IPBValue[] {
                comp,
                o}, outputs, new PBDataType[] {
                PBDataType.STRING}, c__webservice.GetCurrentApplication().sqlca);
            // The stored state replaces s, and it is later compared as an exact string against "1"
            // to "7".
            s = (PBString)outputs[0];

            // Still blank means there is no usable status anywhere. The method returns "nodata: "
            // plus the connect result, e.g. "nodata: 1" when newconnectdb returned "1".
            if ((PBSystemFunctions.IsNull(s) | (PBSystemFunctions.Trim(s) == new PBString(""))))
            {
                return new PBString("nodata: ")+ls_errtext;
            }
        }

        // Continues only when the connect result is exactly "1" or, after Lower, equals
        // "transaction already connected". For example "Transaction Already Connected" passes,
        // while any other text takes the else branch.
        if ( (ls_errtext == new PBString("1")) | (PBSystemFunctions.Lower(ls_errtext) == new PBString("transaction already connected")) ) {
            // Single output slot for the carlicense column read next.
            outputs = new IPBValue[] {
                ls_carlicense};
            // Reads the carlicense recorded for user u under company comp in InfMobileMAC. The
            // pickup branches write this value to the detail rows on the ref_no match and every
            // checkpoint row stores it.
            PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new[] {
                    "select top (1)carlicense " +
                        " from InfMobileMAC with (nolock)" +
                        "where comp_code = " ,
                        " and userid = " ,
                        " "}, new IPBValue[] {
                    comp,
                    u}), new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false)}), new IPBValue[] {
                comp,
                u}, outputs, new PBDataType[] {
                PBDataType.STRING}, c__webservice.GetCurrentApplication().sqlca);
            ls_carlicense = (PBString)outputs[0];
        } else {
            // Any other connect result, such as error text, is returned as "nodata: " plus that
            // text before any update is made.
            return new PBString("nodata: ")+ls_errtext;
        }

        // These fifteen slots must stay in the same order as the column list of the select and the
        // PBDataType list, because values are copied back by position. Slots 5 to 7 are decimals,
        // 9, 11 and 13 are datetimes, and the rest are strings.
        outputs = new IPBValue[] {
            ls_cuscode,
            ls_cusname,
            ls_orderno,
            ls_dnbarcode,
            ls_refno,
            ld_qty,
            ld_weight,
            ld_cbm,
            ls_deliveryby,
            ldt_deliverydate,
            ls_pickupby,
            ldt_pickup,
            ls_rejectby,
            ldt_rejectdatetime,
            ls_rejectreason};
        // The first lookup treats o as a dnbarcode and reads the customer, order number, reference
        // and the pickup and delivery fields of one detail row for company comp. The order_no
        // found here is used with o in every later update.
        PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new[] {
                "select top (1)cus_code,cus_name,order_no,dnbarcode,ref_no,qty,weight,cbm,deliveryby,deliverydate,pickupby,pickupdate,rejectby,rejectdatetime,rejectreason " +
                    "    from stksalesorderd with (nolock)" +
                    "where comp_code = " ,
                    " and dnbarcode = " ,
                    " "}, new IPBValue[] {
                comp,
                o}), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)}), new IPBValue[] {
            comp,
            o}, outputs, new PBDataType[] {
            PBDataType.STRING,
            PBDataType.STRING,
            PBDataType.STRING,
            PBDataType.STRING,
            PBDataType.STRING,
            PBDataType.DECIMAL,
            PBDataType.DECIMAL,
            PBDataType.DECIMAL,
            PBDataType.STRING,
            PBDataType.DATETIME,
            PBDataType.STRING,
            PBDataType.DATETIME,
            PBDataType.STRING,
            PBDataType.DATETIME,
            PBDataType.STRING}, c__webservice.GetCurrentApplication().sqlca);
        // Copies back by position: index 0 is cus_code, 2 is order_no and 4 is ref_no. ls_orderno
        // and ls_refno feed every update and history insert that follows, so a change to the
        // select list needs matching changes here.
        ls_cuscode = (PBString)outputs[0];
        ls_cusname = (PBString)outputs[1];
        ls_orderno = (PBString)outputs[2];
        ls_dnbarcode = (PBString)outputs[3];
        ls_refno = (PBString)outputs[4];
        ld_qty = (PBDecimal)outputs[5];
        ld_weight = (PBDecimal)outputs[6];
        ld_cbm = (PBDecimal)outputs[7];
        ls_deliveryby = (PBString)outputs[8];
        ldt_deliverydate = (PBDateTime)outputs[9];
        ls_pickupby = (PBString)outputs[10];
        ldt_pickup = (PBDateTime)outputs[11];
        ls_rejectby = (PBString)outputs[12];
        ldt_rejectdatetime = (PBDateTime)outputs[13];
        ls_rejectreason = (PBString)outputs[14];

        // A null or blank cus_code after the barcode lookup counts as no match, so the same
        // columns are read again with o treated as a ref_no.
        if ((PBSystemFunctions.IsNull(ls_cuscode) | (PBSystemFunctions.Trim(ls_cuscode) == new PBString(""))))
        {
            outputs = new IPBValue[] {
                ls_cuscode,
                ls_cusname,
                ls_orderno,
                ls_dnbarcode,
                ls_refno,
                ld_qty,
                ld_weight,
                ld_cbm,
                ls_deliveryby,
                ldt_deliverydate,
                ls_pickupby,
                ldt_pickup,
                ls_rejectby,
                ldt_rejectdatetime,
                ls_rejectreason};
            // Uses the same fifteen columns in the same order as the barcode lookup; only the
            // where clause differs, so both copy-backs share one index mapping.
            PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new[] {
                    "select top (1)cus_code,cus_name,order_no,dnbarcode,ref_no,qty,weight,cbm,deliveryby,deliverydate,pickupby,pickupdate,rejectby,rejectdatetime,rejectreason " +
                        "    from stksalesorderd with (nolock)" +
                        "where comp_code = " ,
                        " and ref_no = " ,
                        " "}, new IPBValue[] {
                    comp,
                    o}), new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)}), new IPBValue[] {
                comp,
                o}, outputs, new PBDataType[] {
                PBDataType.STRING,
                PBDataType.STRING,
                PBDataType.STRING,
                PBDataType.STRING,
                PBDataType.STRING,
                PBDataType.DECIMAL,
                PBDataType.DECIMAL,
                PBDataType.DECIMAL,
                PBDataType.STRING,
                PBDataType.DATETIME,
                PBDataType.STRING,
                PBDataType.DATETIME,
                PBDataType.STRING,
                PBDataType.DATETIME,
                PBDataType.STRING}, c__webservice.GetCurrentApplication().sqlca);
            // Overwrites every value from the barcode lookup, including ls_orderno and ls_refno.
            ls_cuscode = (PBString)outputs[0];
            ls_cusname = (PBString)outputs[1];
            ls_orderno = (PBString)outputs[2];
            ls_dnbarcode = (PBString)outputs[3];
            ls_refno = (PBString)outputs[4];
            ld_qty = (PBDecimal)outputs[5];
            ld_weight = (PBDecimal)outputs[6];
            ld_cbm = (PBDecimal)outputs[7];
            ls_deliveryby = (PBString)outputs[8];
            ldt_deliverydate = (PBDateTime)outputs[9];
            ls_pickupby = (PBString)outputs[10];
            ldt_pickup = (PBDateTime)outputs[11];
            ls_rejectby = (PBString)outputs[12];
            ldt_rejectdatetime = (PBDateTime)outputs[13];
            ls_rejectreason = (PBString)outputs[14];

            // When neither key yields a customer, the text "NO CUSTOMER" is what the history rows
            // later store in cus_code.
            if ((PBSystemFunctions.IsNull(ls_cuscode) | (PBSystemFunctions.Trim(ls_cuscode) == new PBString(""))))
            {
                ls_cuscode = new PBString("NO CUSTOMER");
            }
        }

        //PM AM判断
        ls_pmcode = new PBString("PM");
        // A time from 00:00:00 up to but not including 12:00:00 gives "AM", so 11:59:59 is AM and
        // 12:00:00 stays PM. Now() is called once for each bound.
        if ((PBSystemFunctions.Time(PBSystemFunctions.Now()) >= PBSystemFunctions.Time(new PBString("00:00:00"))) & (PBSystemFunctions.Time(PBSystemFunctions.Now()) < PBSystemFunctions.Time(new PBString("12:00:00"))))
        {
            ls_pmcode = new PBString("AM");
        }

        //默认PM
        if ((PBSystemFunctions.IsNull(ls_timeperiod) | (PBSystemFunctions.Trim(ls_timeperiod) == new PBString(""))))
        {
            // Nothing has set ls_timeperiod yet at this point, so it starts as the AM/PM code. The
            // lookups inside each status branch then replace it with the row's timeperiod column.
            ls_timeperiod = ls_pmcode;
        }

        // This tests the same condition as the earlier connect check. ls_status is s, either as
        // passed in or as read from the state column. Codes are compared as exact strings, so
        // values such as " 1" or "01" go to the final else branch.
        if ( (ls_errtext == new PBString("1")) | (PBSystemFunctions.Lower(ls_errtext) == new PBString("transaction already connected")) ) {
            //pickup 操作 s 1：3 people;2：own vehicle ; 3：customer service pickup; 4：发车时自动更新
            ls_status = s;
            // Status "1" sets state 2 on the detail rows and the header, and logs an ACCEPT
            // checkpoint from 1 to 2.
            if (ls_status == new PBString("1"))
            {
                // Barcode match: sets state 2, the pickup time from getdate() and pickupby u on
                // the detail rows where o is the dnbarcode of order ls_orderno. When o was a
                // ref_no this update matches nothing and the next one does the work.
                PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "update stksalesorderd set state = 2,pickupdate = getdate (),pickupby = " ,
                        " where comp_code = " ,
                        " and dnbarcode = " ,
                        " and order_no = " ,
                        " "}, new IPBValue[] {
                    u,
                    comp,
                    o,
                    ls_orderno}), new IPBValue[] {
                    u,
                    comp,
                    o,
                    ls_orderno}, c__webservice.GetCurrentApplication().sqlca);

                // Same change matched on ref_no, which also stamps drivername with u and
                // carlicense with the value read for u. Running both updates covers o being either
                // key. Rows that match only by barcode keep their old drivername and carlicense.
                PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "update stksalesorderd set state = 2,pickupdate = getdate (),pickupby = " ,
                        ",drivername = " ,
                        ",carlicense = " ,
                        " where comp_code = " ,
                        " and ref_no = " ,
                        " and order_no = " ,
                        " "}, new IPBValue[] {
                    u,
                    u,
                    ls_carlicense,
                    comp,
                    o,
                    ls_orderno}), new IPBValue[] {
                    u,
                    u,
                    ls_carlicense,
                    comp,
                    o,
                    ls_orderno}, c__webservice.GetCurrentApplication().sqlca);

                // The header row is keyed only by company and ls_orderno, so the whole order gets
                // state 2 even if only one detail line was scanned.
                PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "update stksalesorderh set state = 2 where comp_code = " ,
                        " and order_no = " ,
                        " "}, new IPBValue[] {
                    comp,
                    ls_orderno}), new IPBValue[] {
                    comp,
                    ls_orderno}, c__webservice.GetCurrentApplication().sqlca);

                // Two slots for cus_code and timeperiod, read from the row just updated.
                outputs = new IPBValue[] {
                    ls_detail_cuscode,
                    ls_timeperiod};
                // Re-reads customer and timeperiod with o as a dnbarcode within order ls_orderno.
                // When no row matches, the values already in the slots are what the copy-back
                // finds.
                PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new[] {
                        "select top (1)cus_code,timeperiod " +
                            " from stksalesorderd with (nolock)" +
                            "where comp_code = " ,
                            " and dnbarcode = " ,
                            " and order_no = " ,
                            " "}, new IPBValue[] {
                        comp,
                        o,
                        ls_orderno}), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false)}), new IPBValue[] {
                    comp,
                    o,
                    ls_orderno}, outputs, new PBDataType[] {
                    PBDataType.STRING,
                    PBDataType.STRING}, c__webservice.GetCurrentApplication().sqlca);
                ls_detail_cuscode = (PBString)outputs[0];
                ls_timeperiod = (PBString)outputs[1];

                // No customer under the barcode key, so the read is repeated with o as a ref_no of
                // the same order.
                if ((PBSystemFunctions.IsNull(ls_detail_cuscode) | (PBSystemFunctions.Trim(ls_detail_cuscode) == new PBString(""))))
                {
                    outputs = new IPBValue[] {
                        ls_detail_cuscode,
                        ls_timeperiod};
                    PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new[] {
                            "select top (1)cus_code,timeperiod " +
                                " from stksalesorderd with (nolock)" +
                                "where comp_code = " ,
                                " and ref_no = " ,
                                " and order_no = " ,
                                " "}, new IPBValue[] {
                            comp,
                            o,
                            ls_orderno}), new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false)}), new IPBValue[] {
                        comp,
                        o,
                        ls_orderno}, outputs, new PBDataType[] {
                        PBDataType.STRING,
                        PBDataType.STRING}, c__webservice.GetCurrentApplication().sqlca);
                    ls_detail_cuscode = (PBString)outputs[0];
                    ls_timeperiod = (PBString)outputs[1];

                    if ((PBSystemFunctions.IsNull(ls_detail_cuscode) | (PBSystemFunctions.Trim(ls_detail_cuscode) == new PBString(""))))
                    {
                        // A blank or null customer becomes an empty string before it is passed to
                        // json_dalrivel_pickup_api. The history row does not use it; it stores
                        // ls_cuscode, which falls back to "NO CUSTOMER" instead.
                        ls_detail_cuscode = new PBString("");
                    }
                }

                // Adds one checkpoint row. The dnbarcode column gets o whichever key it matched.
                // drivername, createuser, modifyuser, vend_code and vend_name all get u, both
                // timestamps come from getdate(), and from_state and to_state are the literals 1
                // and 2. The thirteen values in each list must line up with the thirteen gaps in
                // the SQL text.
                PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "insert into InfLogCheckPointHistory (comp_code,type01,order_no,ref_no,dnbarcode,drivername,carlicense,timeperiod,checkpointname,   createuser,createdatetime,modifyuser,modifydatetime,from_state,to_state,cus_code,cus_name,vend_code,vend_name)   values (" ,
                        ",'SO'," ,
                        "," ,
                        "," ,
                        "," ,
                        "," ,
                        "," ,
                        ",'ACCEPT'," ,
                        ",getdate ()," ,
                        ",getdate (),1,2," ,
                        "," ,
                        "," ,
                        "," ,
                        ")"}, new IPBValue[] {
                    comp,
                    ls_orderno,
                    ls_refno,
                    o,
                    u,
                    ls_carlicense,
                    ls_timeperiod,
                    u,
                    u,
                    ls_cuscode,
                    ls_cusname,
                    u,
                    u}), new IPBValue[] {
                    comp,
                    ls_orderno,
                    ls_refno,
                    o,
                    u,
                    ls_carlicense,
                    ls_timeperiod,
                    u,
                    u,
                    ls_cuscode,
                    ls_cusname,
                    u,
                    u}, c__webservice.GetCurrentApplication().sqlca);

                // Passes the detail customer code and the AM/PM code, not ls_timeperiod. Its
                // return value is not checked, so the method reports "ok" whatever the call
                // returns.
                json_dalrivel_pickup_api(d, comp, ls_detail_cuscode, o, ls_pmcode, u);

                // Success text that the final return hands to the caller.
                ls_errtext = new PBString("ok");

            } else if ((ls_status == new PBString("2")))
            {
                // Status "2" sets state 5 instead of 2, using the same pair of barcode and ref_no
                // updates as status 1.
                PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "update stksalesorderd set state = 5,pickupdate = getdate (),pickupby = " ,
                        " where comp_code = " ,
                        " and dnbarcode = " ,
                        " and order_no = " ,
                        " "}, new IPBValue[] {
                    u,
                    comp,
                    o,
                    ls_orderno}), new IPBValue[] {
                    u,
                    comp,
                    o,
                    ls_orderno}, c__webservice.GetCurrentApplication().sqlca);

                // The ref_no match also records u as drivername and the carlicense read for u.
                PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "update stksalesorderd set state = 5,pickupdate = getdate (),pickupby = " ,
                        ",drivername = " ,
                        ",carlicense = " ,
                        " where comp_code = " ,
                        " and ref_no = " ,
                        " and order_no = " ,
                        " "}, new IPBValue[] {
                    u,
                    u,
                    ls_carlicense,
                    comp,
                    o,
                    ls_orderno}), new IPBValue[] {
                    u,
                    u,
                    ls_carlicense,
                    comp,
                    o,
                    ls_orderno}, c__webservice.GetCurrentApplication().sqlca);

                // The header of order ls_orderno moves to state 5 as well.
                PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "update stksalesorderh set state = 5 where comp_code = " ,
                        " and order_no = " ,
                        " "}, new IPBValue[] {
                    comp,
                    ls_orderno}), new IPBValue[] {
                    comp,
                    ls_orderno}, c__webservice.GetCurrentApplication().sqlca);

                //判断客户信息 begin
                outputs = new IPBValue[] {
                    ls_detail_cuscode,
                    ls_timeperiod};
                // Same customer and timeperiod read as in the ACCEPT branch, with the barcode key
                // first.
                PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new[] {
                        "select top (1)cus_code,timeperiod " +
                            " from stksalesorderd with (nolock)" +
                            "where comp_code = " ,
                            " and dnbarcode = " ,
                            " and order_no = " ,
                            " "}, new IPBValue[] {
                        comp,
                        o,
                        ls_orderno}), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false)}), new IPBValue[] {
                    comp,
                    o,
                    ls_orderno}, outputs, new PBDataType[] {
                    PBDataType.STRING,
                    PBDataType.STRING}, c__webservice.GetCurrentApplication().sqlca);
                ls_detail_cuscode = (PBString)outputs[0];
                ls_timeperiod = (PBString)outputs[1];

                // Falls back to the ref_no key when the barcode read gives no customer.
                if ((PBSystemFunctions.IsNull(ls_detail_cuscode) | (PBSystemFunctions.Trim(ls_detail_cuscode) == new PBString(""))))
                {
                    outputs = new IPBValue[] {
                        ls_detail_cuscode,
                        ls_timeperiod};
                    PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new[] {
                            "select top (1)cus_code,timeperiod " +
                                " from stksalesorderd with (nolock)" +
                                "where comp_code = " ,
                                " and ref_no = " ,
                                " and order_no = " ,
                                " "}, new IPBValue[] {
                            comp,
                            o,
                            ls_orderno}), new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false)}), new IPBValue[] {
                        comp,
                        o,
                        ls_orderno}, outputs, new PBDataType[] {
                        PBDataType.STRING,
                        PBDataType.STRING}, c__webservice.GetCurrentApplication().sqlca);
                    ls_detail_cuscode = (PBString)outputs[0];
                    ls_timeperiod = (PBString)outputs[1];

                    if ((PBSystemFunctions.IsNull(ls_detail_cuscode) | (PBSystemFunctions.Trim(ls_detail_cuscode) == new PBString(""))))
                    {
                        // Empty customer code for json_dalrivel_pickup_api when neither key finds
                        // one.
                        ls_detail_cuscode = new PBString("");
                    }
                }

                // Holds the same thirteen values as the ACCEPT row, but checkpointname is 'PICKUP'
                // and the logged states are 2 to 5. The from_state written is the status code
                // itself, not a state read from the row.
                PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "insert into InfLogCheckPointHistory (comp_code,type01,order_no,ref_no,dnbarcode,drivername,carlicense,timeperiod,checkpointname,   createuser,createdatetime,modifyuser,modifydatetime,from_state,to_state,cus_code,cus_name,vend_code,vend_name)   values (" ,
                        ",'SO'," ,
                        "," ,
                        "," ,
                        "," ,
                        "," ,
                        "," ,
                        ",'PICKUP'," ,
                        ",getdate ()," ,
                        ",getdate (),2,5," ,
                        "," ,
                        "," ,
                        "," ,
                        ")"}, new IPBValue[] {
                    comp,
                    ls_orderno,
                    ls_refno,
                    o,
                    u,
                    ls_carlicense,
                    ls_timeperiod,
                    u,
                    u,
                    ls_cuscode,
                    ls_cusname,
                    u,
                    u}), new IPBValue[] {
                    comp,
                    ls_orderno,
                    ls_refno,
                    o,
                    u,
                    ls_carlicense,
                    ls_timeperiod,
                    u,
                    u,
                    ls_cuscode,
                    ls_cusname,
                    u,
                    u}, c__webservice.GetCurrentApplication().sqlca);

                // Same outbound call and arguments as in status 1, and again its result is
                // ignored.
                json_dalrivel_pickup_api(d, comp, ls_detail_cuscode, o, ls_pmcode, u);

                ls_errtext = new PBString("ok");

            } else if ((ls_status == new PBString("3")))
            {
                // Status "3" runs the same statements as status 2; only the logged from_state, 3,
                // differs.
                PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "update stksalesorderd set state = 5,pickupdate = getdate (),pickupby = " ,
                        " where comp_code = " ,
                        " and dnbarcode = " ,
                        " and order_no = " ,
                        " "}, new IPBValue[] {
                    u,
                    comp,
                    o,
                    ls_orderno}), new IPBValue[] {
                    u,
                    comp,
                    o,
                    ls_orderno}, c__webservice.GetCurrentApplication().sqlca);

                // The ref_no match sets state 5 and stamps drivername and carlicense, as in status
                // 2.
                PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "update stksalesorderd set state = 5,pickupdate = getdate (),pickupby = " ,
                        ",drivername = " ,
                        ",carlicense = " ,
                        " where comp_code = " ,
                        " and ref_no = " ,
                        " and order_no = " ,
                        " "}, new IPBValue[] {
                    u,
                    u,
                    ls_carlicense,
                    comp,
                    o,
                    ls_orderno}), new IPBValue[] {
                    u,
                    u,
                    ls_carlicense,
                    comp,
                    o,
                    ls_orderno}, c__webservice.GetCurrentApplication().sqlca);

                // The header of the order moves to state 5.
                PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "update stksalesorderh set state = 5 where comp_code = " ,
                        " and order_no = " ,
                        " "}, new IPBValue[] {
                    comp,
                    ls_orderno}), new IPBValue[] {
                    comp,
                    ls_orderno}, c__webservice.GetCurrentApplication().sqlca);

                //判断客户信息 begin
                outputs = new IPBValue[] {
                    ls_detail_cuscode,
                    ls_timeperiod};
                // Reads customer and timeperiod for the history row and the outbound call, barcode
                // key first.
                PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new[] {
                        "select top (1)cus_code,timeperiod " +
                            " from stksalesorderd with (nolock)" +
                            "where comp_code = " ,
                            " and dnbarcode = " ,
                            " and order_no = " ,
                            " "}, new IPBValue[] {
                        comp,
                        o,
                        ls_orderno}), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false)}), new IPBValue[] {
                    comp,
                    o,
                    ls_orderno}, outputs, new PBDataType[] {
                    PBDataType.STRING,
                    PBDataType.STRING}, c__webservice.GetCurrentApplication().sqlca);
                ls_detail_cuscode = (PBString)outputs[0];
                ls_timeperiod = (PBString)outputs[1];

                // Falls back to the ref_no key of the same order when no customer is found.
                if ((PBSystemFunctions.IsNull(ls_detail_cuscode) | (PBSystemFunctions.Trim(ls_detail_cuscode) == new PBString(""))))
                {
                    outputs = new IPBValue[] {
                        ls_detail_cuscode,
                        ls_timeperiod};
                    PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new[] {
                            "select top (1)cus_code,timeperiod " +
                                " from stksalesorderd with (nolock)" +
                                "where comp_code = " ,
                                " and ref_no = " ,
                                " and order_no = " ,
                                " "}, new IPBValue[] {
                            comp,
                            o,
                            ls_orderno}), new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false)}), new IPBValue[] {
                        comp,
                        o,
                        ls_orderno}, outputs, new PBDataType[] {
                        PBDataType.STRING,
                        PBDataType.STRING}, c__webservice.GetCurrentApplication().sqlca);
                    ls_detail_cuscode = (PBString)outputs[0];
                    ls_timeperiod = (PBString)outputs[1];

                    if ((PBSystemFunctions.IsNull(ls_detail_cuscode) | (PBSystemFunctions.Trim(ls_detail_cuscode) == new PBString(""))))
                    {
                        ls_detail_cuscode = new PBString("");
                    }
                }

                // PICKUP checkpoint logged as 3 to 5, with the same column layout as the other
                // history rows.
                PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "insert into InfLogCheckPointHistory (comp_code,type01,order_no,ref_no,dnbarcode,drivername,carlicense,timeperiod,checkpointname,   createuser,createdatetime,modifyuser,modifydatetime,from_state,to_state,cus_code,cus_name,vend_code,vend_name)   values (" ,
                        ",'SO'," ,
                        "," ,
                        "," ,
                        "," ,
                        "," ,
                        "," ,
                        ",'PICKUP'," ,
                        ",getdate ()," ,
                        ",getdate (),3,5," ,
                        "," ,
                        "," ,
                        "," ,
                        ")"}, new IPBValue[] {
                    comp,
                    ls_orderno,
                    ls_refno,
                    o,
                    u,
                    ls_carlicense,
                    ls_timeperiod,
                    u,
                    u,
                    ls_cuscode,
                    ls_cusname,
                    u,
                    u}), new IPBValue[] {
                    comp,
                    ls_orderno,
                    ls_refno,
                    o,
                    u,
                    ls_carlicense,
                    ls_timeperiod,
                    u,
                    u,
                    ls_cuscode,
                    ls_cusname,
                    u,
                    u}, c__webservice.GetCurrentApplication().sqlca);

                // Passes the AM/PM code from the clock; its result is not used.
                json_dalrivel_pickup_api(d, comp, ls_detail_cuscode, o, ls_pmcode, u);

                ls_errtext = new PBString("ok");

                //4；Ops发车更新
            } else if ((ls_status == new PBString("4")))
            {
                // Status "4" repeats the status 2 and 3 updates to state 5; only the logged
                // from_state differs.
                PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "update stksalesorderd set state = 5,pickupdate = getdate (),pickupby = " ,
                        " where comp_code = " ,
                        " and dnbarcode = " ,
                        " and order_no = " ,
                        " "}, new IPBValue[] {
                    u,
                    comp,
                    o,
                    ls_orderno}), new IPBValue[] {
                    u,
                    comp,
                    o,
                    ls_orderno}, c__webservice.GetCurrentApplication().sqlca);

                // The ref_no match also writes u as drivername and the user's carlicense.
                PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "update stksalesorderd set state = 5,pickupdate = getdate (),pickupby = " ,
                        ",drivername = " ,
                        ",carlicense = " ,
                        " where comp_code = " ,
                        " and ref_no = " ,
                        " and order_no = " ,
                        " "}, new IPBValue[] {
                    u,
                    u,
                    ls_carlicense,
                    comp,
                    o,
                    ls_orderno}), new IPBValue[] {
                    u,
                    u,
                    ls_carlicense,
                    comp,
                    o,
                    ls_orderno}, c__webservice.GetCurrentApplication().sqlca);

                // The header follows the detail rows to state 5.
                PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "update stksalesorderh set state = 5 where comp_code = " ,
                        " and order_no = " ,
                        " "}, new IPBValue[] {
                    comp,
                    ls_orderno}), new IPBValue[] {
                    comp,
                    ls_orderno}, c__webservice.GetCurrentApplication().sqlca);

                //判断客户信息 begin
                outputs = new IPBValue[] {
                    ls_detail_cuscode,
                    ls_timeperiod};
                // Customer and timeperiod lookup, barcode key first.
                PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new[] {
                        "select top (1)cus_code,timeperiod " +
                            " from stksalesorderd with (nolock)" +
                            "where comp_code = " ,
                            " and dnbarcode = " ,
                            " and order_no = " ,
                            " "}, new IPBValue[] {
                        comp,
                        o,
                        ls_orderno}), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false)}), new IPBValue[] {
                    comp,
                    o,
                    ls_orderno}, outputs, new PBDataType[] {
                    PBDataType.STRING,
                    PBDataType.STRING}, c__webservice.GetCurrentApplication().sqlca);
                ls_detail_cuscode = (PBString)outputs[0];
                ls_timeperiod = (PBString)outputs[1];

                // Falls back to the ref_no key when the barcode read gives no customer.
                if ((PBSystemFunctions.IsNull(ls_detail_cuscode) | (PBSystemFunctions.Trim(ls_detail_cuscode) == new PBString(""))))
                {
                    outputs = new IPBValue[] {
                        ls_detail_cuscode,
                        ls_timeperiod};
                    PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new[] {
                            "select top (1)cus_code,timeperiod " +
                                " from stksalesorderd with (nolock)" +
                                "where comp_code = " ,
                                " and ref_no = " ,
                                " and order_no = " ,
                                " "}, new IPBValue[] {
                            comp,
                            o,
                            ls_orderno}), new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false)}), new IPBValue[] {
                        comp,
                        o,
                        ls_orderno}, outputs, new PBDataType[] {
                        PBDataType.STRING,
                        PBDataType.STRING}, c__webservice.GetCurrentApplication().sqlca);
                    ls_detail_cuscode = (PBString)outputs[0];
                    ls_timeperiod = (PBString)outputs[1];

                    if ((PBSystemFunctions.IsNull(ls_detail_cuscode) | (PBSystemFunctions.Trim(ls_detail_cuscode) == new PBString(""))))
                    {
                        ls_detail_cuscode = new PBString("");
                    }
                }

                // PICKUP checkpoint logged as 4 to 5.
                PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "insert into InfLogCheckPointHistory (comp_code,type01,order_no,ref_no,dnbarcode,drivername,carlicense,timeperiod,checkpointname,   createuser,createdatetime,modifyuser,modifydatetime,from_state,to_state,cus_code,cus_name,vend_code,vend_name)   values (" ,
                        ",'SO'," ,
                        "," ,
                        "," ,
                        "," ,
                        "," ,
                        "," ,
                        ",'PICKUP'," ,
                        ",getdate ()," ,
                        ",getdate (),4,5," ,
                        "," ,
                        "," ,
                        "," ,
                        ")"}, new IPBValue[] {
                    comp,
                    ls_orderno,
                    ls_refno,
                    o,
                    u,
                    ls_carlicense,
                    ls_timeperiod,
                    u,
                    u,
                    ls_cuscode,
                    ls_cusname,
                    u,
                    u}), new IPBValue[] {
                    comp,
                    ls_orderno,
                    ls_refno,
                    o,
                    u,
                    ls_carlicense,
                    ls_timeperiod,
                    u,
                    u,
                    ls_cuscode,
                    ls_cusname,
                    u,
                    u}, c__webservice.GetCurrentApplication().sqlca);

                // Same pickup notification as the other pickup codes; its return value is ignored.
                json_dalrivel_pickup_api(d, comp, ls_detail_cuscode, o, ls_pmcode, u);

                // Reports success to the caller.
                ls_errtext = new PBString("ok");

                //5；客户自取
            } else if ((ls_status == new PBString("5")))
            {
                //此订单已完成取货后，再扫描时不需要更新数据库，
                //get last scan date time from database
                outputs = new IPBValue[] {
                    ldt_pickup};
                // Status "5" first reads the stored pickupdate, with o as a dnbarcode of the
                // order, to detect a repeated scan before anything is written.
                PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new[] {
                        "select top (1)pickupdate " +
                            " from stksalesorderd with (nolock)" +
                            "where comp_code = " ,
                            " and dnbarcode = " ,
                            " and order_no = " ,
                            " "}, new IPBValue[] {
                        comp,
                        o,
                        ls_orderno}), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false)}), new IPBValue[] {
                    comp,
                    o,
                    ls_orderno}, outputs, new PBDataType[] {
                    PBDataType.DATETIME}, c__webservice.GetCurrentApplication().sqlca);
                ldt_pickup = (PBDateTime)outputs[0];

                // A null pickupdate, or one that falls on the fixed date in this comparison,
                // counts as not picked up under the barcode key, so the ref_no key is tried.
                if ((PBSystemFunctions.IsNull(ldt_pickup) | (PBSystemFunctions.Date(ldt_pickup) == PBSystemFunctions.Date(new PBString("1900/01/01")))))
                {
                    outputs = new IPBValue[] {
                        ldt_pickup};
                    // Reads pickupdate with o as a ref_no of the same order.
                    PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new[] {
                            "select top (1)pickupdate " +
                                " from stksalesorderd with (nolock)" +
                                "where comp_code = " ,
                                " and ref_no = " ,
                                " and order_no = " ,
                                " "}, new IPBValue[] {
                            comp,
                            o,
                            ls_orderno}), new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false)}), new IPBValue[] {
                        comp,
                        o,
                        ls_orderno}, outputs, new PBDataType[] {
                        PBDataType.DATETIME}, c__webservice.GetCurrentApplication().sqlca);
                    ldt_pickup = (PBDateTime)outputs[0];

                    // Only a real pickupdate found under the ref_no key gets the repeat-scan test.
                    // If both keys give none, the delivery update below runs without any test.
                    if ( !(PBSystemFunctions.IsNull(ldt_pickup) | (PBSystemFunctions.Date(ldt_pickup) == PBSystemFunctions.Date(new PBString("1900/01/01"))))) {
                        //dt_time_utc 时间只可相差600S，不进行后面的事实插入
                        ldt_time_utc = PBSystemFunctions.DateTime ( PBSystemFunctions.Date ( PBSystemFunctions.Today()) , PBSystemFunctions.Time ( PBSystemFunctions.Now()) );
                        // Returns "ok" with nothing changed when the pickup day is not before
                        // today and its time of day is at most 600 seconds before now. For
                        // example, a pickup today at 10:00:00 checked at 10:08:00 gives 480
                        // seconds, so the scan is ignored; at 10:11:00 it is 660 and delivery is
                        // recorded. A pickup yesterday gives DaysAfter 1, so delivery is recorded.
                        // A pickup time later than now gives a negative count and is also ignored.
                        if (!(PBSystemFunctions.DaysAfter ( PBSystemFunctions.Date(ldt_pickup) , PBSystemFunctions.Date(ldt_time_utc) ) > new PBInt(0)) & (PBSystemFunctions.SecondsAfter ( PBSystemFunctions.Time(ldt_pickup) , PBSystemFunctions.Time(ldt_time_utc) ) <= new PBInt(600)))
                        {
                            // Early exit that skips the updates, the history row and the delivery
                            // call.
                            return new PBString("ok");
                        }
                    }
                } else
                {
                    //dt_time_utc 时间只可相差600S，不进行后面的事实插入
                    ldt_time_utc = PBSystemFunctions.DateTime ( PBSystemFunctions.Date ( PBSystemFunctions.Today()) , PBSystemFunctions.Time ( PBSystemFunctions.Now()) );
                    // The same test, for a pickupdate found under the barcode key.
                    if (!(PBSystemFunctions.DaysAfter ( PBSystemFunctions.Date(ldt_pickup) , PBSystemFunctions.Date(ldt_time_utc) ) > new PBInt(0)) & (PBSystemFunctions.SecondsAfter ( PBSystemFunctions.Time(ldt_pickup) , PBSystemFunctions.Time(ldt_time_utc) ) <= new PBInt(600)))
                    {
                        // Early "ok" for a repeat scan matched by barcode.
                        return new PBString("ok");
                    }
                }

                // Delivery: sets state 6, deliverydate from getdate() and deliveryby u on the
                // detail rows where o is the dnbarcode of the order.
                PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "update stksalesorderd set state = 6,deliverydate = getdate (),deliveryby = " ,
                        " where comp_code = " ,
                        " and dnbarcode = " ,
                        " and order_no = " ,
                        " "}, new IPBValue[] {
                    u,
                    comp,
                    o,
                    ls_orderno}), new IPBValue[] {
                    u,
                    comp,
                    o,
                    ls_orderno}, c__webservice.GetCurrentApplication().sqlca);

                // Same columns matched on ref_no. Unlike the pickup branches, drivername and
                // carlicense are not touched here.
                PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "update stksalesorderd set state = 6,deliverydate = getdate (),deliveryby = " ,
                        " where comp_code = " ,
                        " and ref_no = " ,
                        " and order_no = " ,
                        " "}, new IPBValue[] {
                    u,
                    comp,
                    o,
                    ls_orderno}), new IPBValue[] {
                    u,
                    comp,
                    o,
                    ls_orderno}, c__webservice.GetCurrentApplication().sqlca);

                // The header of order ls_orderno moves to state 6.
                PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "update stksalesorderh set state = 6 where comp_code = " ,
                        " and order_no = " ,
                        " "}, new IPBValue[] {
                    comp,
                    ls_orderno}), new IPBValue[] {
                    comp,
                    ls_orderno}, c__webservice.GetCurrentApplication().sqlca);

                //判断客户信息 begin
                outputs = new IPBValue[] {
                    ls_detail_cuscode,
                    ls_timeperiod};
                // Reads customer and timeperiod for the DELIVERY row and the delivery call,
                // barcode key first.
                PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new[] {
                        "select top (1)cus_code,timeperiod " +
                            " from stksalesorderd with (nolock)" +
                            "where comp_code = " ,
                            " and dnbarcode = " ,
                            " and order_no = " ,
                            " "}, new IPBValue[] {
                        comp,
                        o,
                        ls_orderno}), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false)}), new IPBValue[] {
                    comp,
                    o,
                    ls_orderno}, outputs, new PBDataType[] {
                    PBDataType.STRING,
                    PBDataType.STRING}, c__webservice.GetCurrentApplication().sqlca);
                ls_detail_cuscode = (PBString)outputs[0];
                ls_timeperiod = (PBString)outputs[1];

                // Falls back to the ref_no key when no customer comes back.
                if ((PBSystemFunctions.IsNull(ls_detail_cuscode) | (PBSystemFunctions.Trim(ls_detail_cuscode) == new PBString(""))))
                {
                    outputs = new IPBValue[] {
                        ls_detail_cuscode,
                        ls_timeperiod};
                    PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new[] {
                            "select top (1)cus_code,timeperiod " +
                                " from stksalesorderd with (nolock)" +
                                "where comp_code = " ,
                                " and ref_no = " ,
                                " and order_no = " ,
                                " "}, new IPBValue[] {
                            comp,
                            o,
                            ls_orderno}), new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false)}), new IPBValue[] {
                        comp,
                        o,
                        ls_orderno}, outputs, new PBDataType[] {
                        PBDataType.STRING,
                        PBDataType.STRING}, c__webservice.GetCurrentApplication().sqlca);
                    ls_detail_cuscode = (PBString)outputs[0];
                    ls_timeperiod = (PBString)outputs[1];

                    if ((PBSystemFunctions.IsNull(ls_detail_cuscode) | (PBSystemFunctions.Trim(ls_detail_cuscode) == new PBString(""))))
                    {
                        ls_detail_cuscode = new PBString("");
                    }
                }

                // DELIVERY checkpoint logged as 5 to 6, with the same thirteen-value layout as the
                // pickup rows.
                PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new[] {
                        "insert into InfLogCheckPointHistory (comp_code,type01,order_no,ref_no,dnbarcode,drivername,carlicense,timeperiod,checkpointname,   createuser,createdatetime,modifyuser,modifydatetime,from_state,to_state,cus_code,cus_name,vend_code,vend_name)   values (" ,
                        ",'SO'," ,
                        "," ,
                        "," ,
                        "," ,
                        "," ,
                        "," ,
                        ",'DELIVERY'," ,
                        ",getdate ()," ,
                        ",getdate (),5,6," ,
                        "," ,
                        "," ,
                        "," ,
                        ")"}, new IPBValue[] {
                    comp,
                    ls_orderno,
                    ls_refno,
                    o,
                    u,
                    ls_carlicense,
                    ls_timeperiod,
                    u,
                    u,
                    ls_cuscode,
                    ls_cusname,
                    u,
                    u}), new IPBValue[] {
                    comp,
                    ls_orderno,
                    ls_refno,
                    o,
                    u,
                    ls_carlicense,
                    ls_timeperiod,
                    u,
                    u,
                    ls_cuscode,
                    ls_cusname,
                    u,
                    u}, c__webservice.GetCurrentApplication().sqlca);

                // Passes the current date and time, turned into text by String(), and the fixed
                // word "Delivered". As with the pickup calls, its result is not checked.
                json_dalrivel_delivery_api(d, comp, ls_detail_cuscode, o, PBSystemFunctions.String(PBSystemFunctions.DateTime ( PBSystemFunctions.Date ( PBSystemFunctions.Today()) , PBSystemFunctions.Time ( PBSystemFunctions.Now()) )), new PBString("Delivered"), u);

                // Success for the delivery path.
                ls_errtext = new PBString("ok");

            } else if ((ls_status == new PBString("6")))
            {
                // Status "6" returns "ok" without reading or writing anything more.
                ls_errtext = new PBString("ok");

            } else if ((ls_status == new PBString("7")))
            {
                // Status "7" is handled the same way as "6": "ok" with no database change.
                ls_errtext = new PBString("ok");

            } else
            {
                // Any other code, such as "8", "0" or " 1" with a leading space, sends an alert
                // through f_send_email to a fixed address. The second argument is o plus a note
                // about the status, and the third is u.
                c__f_send_email.f_send_email(new PBString("alert@orders.example"), o+new PBString(" order status is null or status>7"), u);

                // The result is "nodata: " plus the connect text still held in ls_errtext, for
                // example "nodata: 1" when newconnectdb returned "1".
                ls_errtext = new PBString("nodata: ")+ls_errtext;
            }
        } else
        {
            c__f_send_email.f_send_email(new PBString("alert@orders.example"), o+new PBString(" db connection error")+ls_errtext, u);

            ls_errtext = new PBString("db connect error: ")+ls_errtext;
        }

        // Returns "ok" for codes 1 to 7 or the "nodata: " text from the unknown-code branch. The
        // blank-status, failed-connect and repeat-scan cases have already returned directly.
        return ls_errtext;
    }

    #endregion Method Definitions
}
