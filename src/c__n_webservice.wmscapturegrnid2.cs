/*
 * Handles a scanner request that ties a barcode, matched against GRNID, to a bin in
 * StockBinLedgerSummary, in one of two modes chosen by f. LOCK is the default when f is blank and
 * marks the GRN as captured on its bin; any other value clears that capture. The code looks the
 * barcode up by GRN, then by the scanned bin, then by the pair. Those results decide between a
 * refusal, a capture or unlock on the same bin, or, in LOCK mode only, a swap. The swap moves the
 * GRN onto the scanned bin and moves that bin's previous GRN onto the bin the scanned one came
 * from. Each path returns message text, an input prompt or a result with an OK, ERROR or Tips
 * prefix, and every change is followed by a history entry and a wf_lock_grnid2 or wf_unlock_grnid2
 * call.
 */
#pragma warning disable 0626, 0649, 0612
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroup("n_webservice",Sybase.PowerBuilder.PBGroupType.TYPE_NVO,"","c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl",null,"webservice")]
public partial class c__n_webservice : PBNonVisualObject
{
    #region constructors
    #endregion
    #region properties and fields
    #endregion
    #region methods
    #endregion
    /// <summary>
    /// Parameters as used here: d selects the database for newconnectdb, c is the company code in
    /// every statement, u is the user written to history, b is the scanned bin, g is the scanned
    /// barcode and f is the mode. The result is always a message string, so callers must read its
    /// prefix to tell success from refusal.
    /// </summary>
    [PBFunction("wmscapturegrnid2",new string[] {"string","string","string","string","string","string"},
        Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual Sybase.PowerBuilder.PBString wmscapturegrnid2 (Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString c, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString b,
        Sybase.PowerBuilder.PBString g, Sybase.PowerBuilder.PBString f)
    {
        Sybase.PowerBuilder.PBString cs_grnid = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString cs_bin = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_grnidstatus = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_bin = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_bin_dnstatus = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_grnidcapturestatus = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_dnstatus = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_grnid = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_bin_grnid = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_old_grnid = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_warehouse = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString Lv_sql = PBString.DefaultValue;
        Sybase.PowerBuilder.IPBValue[] lv_out;
        // The input checks run in this order and the first failure is returned. Bin and barcode
        // are tested together and share one message.
        if (PBSystemFunctions.IsNull(c) || PBSystemFunctions.Trim(c) == "")
        {
            return "please select company first";
        }
        else
        {
        }
        if (PBSystemFunctions.IsNull(u) || PBSystemFunctions.Trim(u) == "")
        {
            return "please login first";
        }
        else
        {
        }
        if (PBSystemFunctions.IsNull(g) || PBSystemFunctions.Trim(g) == "" || PBSystemFunctions.IsNull(b) || PBSystemFunctions.Trim(b) == "")
        {
            return "please capture bin and barcode";
        }
        else
        {
        }
        // A blank mode becomes LOCK. Any other text that does not equal LOCK takes the unlock path
        // further down.
        if (PBSystemFunctions.IsNull(f) || PBSystemFunctions.Trim(f) == "")
        {
            f = "LOCK";
        }
        else
        {
        }
        cs_grnid = g;
        cs_bin = b;
        // Connects the application's shared sqlca for the database named by d, and every statement
        // in this function runs on that transaction.
        this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca,d);
        // The first lookup, by barcode, gives the barcode's current bin, DNStatus and warehouse.
        // The warehouse read here is the one written to every history entry below.
        lv_out = new Sybase.PowerBuilder.IPBValue[] {ls_dnstatus,ls_bin,ls_grnid,ls_warehouse};
        PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(
            new Sybase.PowerBuilder.DB.DBStatement(new string[] {
            "select Top (1)DNStatus,BIN,GRNID,Warehouse  from StockBinLedgerSummary with (nolock)   where comp_code = ",
            " and grnid = ",
            " "}, new Sybase.PowerBuilder.IPBValue[] {c,cs_grnid}),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),
            new Sybase.PowerBuilder.IPBValue[] {c,cs_grnid}
            ,lv_out
            ,new Sybase.PowerBuilder.PBDataType[]{PBDataType.STRING,PBDataType.STRING,PBDataType.STRING,PBDataType.STRING},c__webservice.GetCurrentApplication().sqlca);
        ls_dnstatus = (Sybase.PowerBuilder.PBString)lv_out[0];
        ls_bin = (Sybase.PowerBuilder.PBString)lv_out[1];
        ls_grnid = (Sybase.PowerBuilder.PBString)lv_out[2];
        ls_warehouse = (Sybase.PowerBuilder.PBString)lv_out[3];
        // A blank GRNID means this company has no ledger row for the barcode, so nothing else is
        // checked.
        if ((PBSystemFunctions.IsNull(ls_grnid) || PBSystemFunctions.Trim(ls_grnid) == ""))
        {
            return "ERROR --- Can not found barcode";
        }
        else
        {
        }
        // The second lookup is by the scanned bin. Its BIN column lands in ls_bin_grnid, and its
        // GRNID lands in ls_old_grnid, the GRN the target bin holds now.
        lv_out = new Sybase.PowerBuilder.IPBValue[] {ls_bin_dnstatus,ls_bin_grnid,ls_old_grnid,ls_grnidcapturestatus};
        PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(
            new Sybase.PowerBuilder.DB.DBStatement(new string[] {
            "select Top (1)DNStatus,BIN,GRNID,GRNIDCaptureStatus  from StockBinLedgerSummary with (nolock)   where comp_code = ",
            " and bin = ",
            " "}, new Sybase.PowerBuilder.IPBValue[] {c,cs_bin}),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),
            new Sybase.PowerBuilder.IPBValue[] {c,cs_bin}
            ,lv_out
            ,new Sybase.PowerBuilder.PBDataType[]{PBDataType.STRING,PBDataType.STRING,PBDataType.STRING,PBDataType.STRING},c__webservice.GetCurrentApplication().sqlca);
        ls_bin_dnstatus = (Sybase.PowerBuilder.PBString)lv_out[0];
        ls_bin_grnid = (Sybase.PowerBuilder.PBString)lv_out[1];
        ls_old_grnid = (Sybase.PowerBuilder.PBString)lv_out[2];
        ls_grnidcapturestatus = (Sybase.PowerBuilder.PBString)lv_out[3];
        // This tests the BIN column, so a blank value means the scanned bin has no ledger row for
        // this company.
        if ((PBSystemFunctions.IsNull(ls_bin_grnid) || PBSystemFunctions.Trim(ls_bin_grnid) == ""))
        {
            return "ERROR --- Can not found BIN";
        }
        else
        {
        }
        // In LOCK mode, a target bin whose row has both a non-blank GRNIDCaptureStatus and a
        // non-blank DNStatus is refused before anything is changed. In unlock mode this test never
        // fires.
        if ((PBSystemFunctions.Trim(ls_grnidcapturestatus) != "" || PBSystemFunctions.Trim(ls_grnidcapturestatus) == "Y")
            && (PBSystemFunctions.Trim(ls_bin_dnstatus) == "Y" || PBSystemFunctions.Trim(ls_bin_dnstatus) != "")
            && f =="LOCK" )
        {
            return "Tips --- Your target BIN:" + cs_bin + " ,can not use  because already done capture GRNID";
        }
        else
        {
            // The third lookup uses barcode and bin together. The output array starts from the
            // first lookup's values, so when the pair has no row, ls_bin still names the bin the
            // barcode sits on now.
            lv_out = new Sybase.PowerBuilder.IPBValue[] {ls_dnstatus,ls_bin,ls_grnid,ls_grnidstatus};
            PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(
                new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                "select Top (1)DNStatus,BIN,GRNID,GRNIDCaptureStatus  from StockBinLedgerSummary with (nolock)   where comp_code = ",
                " and grnid = ",
                " and bin = ",
                " "}, new Sybase.PowerBuilder.IPBValue[] {c,cs_grnid,cs_bin}),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),
                new Sybase.PowerBuilder.IPBValue[] {c,cs_grnid,cs_bin}
                ,lv_out
                ,new Sybase.PowerBuilder.PBDataType[]{PBDataType.STRING,PBDataType.STRING,PBDataType.STRING,PBDataType.STRING},c__webservice.GetCurrentApplication().sqlca);
            ls_dnstatus = (Sybase.PowerBuilder.PBString)lv_out[0];
            ls_bin = (Sybase.PowerBuilder.PBString)lv_out[1];
            ls_grnid = (Sybase.PowerBuilder.PBString)lv_out[2];
            ls_grnidstatus = (Sybase.PowerBuilder.PBString)lv_out[3];
            // A mismatch means the barcode's row belongs to another bin, and only LOCK mode is
            // allowed to move it.
            if (cs_bin != ls_bin)
            {
                if (f != "LOCK")
                {
                    return "ERROR --- Unlock capture grn is fail, GRNID:" + cs_grnid + " is not on BIN:" + cs_bin;
                }
                // The mode is always LOCK here. A barcode already captured on its own bin is not
                // moved, and the message names the bin it occupies.
                if ((PBSystemFunctions.Trim(ls_grnidstatus) != "" || PBSystemFunctions.Trim(ls_grnidstatus) == "Y")
                    && (PBSystemFunctions.Trim(ls_dnstatus) == "Y" || PBSystemFunctions.Trim(ls_dnstatus) != "" )
                    && f =="LOCK" )
                {
                    return "Tips --- GRNID:" + cs_grnid + " already capture on BIN:" + ls_bin + " ,can not exchange to your target BIN:" + cs_bin;
                }
                else
                {
                    // Reads the GRNID that StockIoD records for the target bin. This is the GRN
                    // that will be handed to the barcode's former bin.
                    lv_out = new Sybase.PowerBuilder.IPBValue[] {ls_old_grnid};
                    PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(
                        new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                        "select Top (1)GRNID  from StockIoD with (nolock)   where comp_code = ",
                        " and bin = ",
                        " "}, new Sybase.PowerBuilder.IPBValue[] {c,cs_bin}),
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),
                        new Sybase.PowerBuilder.IPBValue[] {c,cs_bin}
                        ,lv_out
                        ,new Sybase.PowerBuilder.PBDataType[]{PBDataType.STRING},c__webservice.GetCurrentApplication().sqlca);
                    ls_old_grnid = (Sybase.PowerBuilder.PBString)lv_out[0];
                    // A blank GRNID is turned into null, so the former bin is written with NULL
                    // rather than blank text.
                    if ((PBSystemFunctions.IsNull(ls_old_grnid) || PBSystemFunctions.Trim(ls_old_grnid) == ""))
                    {
                        ls_old_grnid.SetNull();
                    }
                    else
                    {
                    }
                    // The four updates swap the two bins together; if one fails, all are rolled back.
                    c__webservice.GetCurrentApplication().sqlca.AutoCommit = false;
                    // Swap example: barcode G1 sits on bin B2 and target bin B1 holds G0. These
                    // two StockIoD updates give B1 the GRN G1 and B2 the GRN G0; if B1 held
                    // nothing, B2 gets NULL.
                    PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                        "update StockIoD set grnid = ",
                        " where comp_code = ",
                        " and bin = ",
                        " "}, new Sybase.PowerBuilder.IPBValue[] {cs_grnid,c,cs_bin}),
                        new Sybase.PowerBuilder.IPBValue[] {cs_grnid,c,cs_bin},c__webservice.GetCurrentApplication().sqlca);
                    // of_rollbackfailed is checked after each of the four updates, and any failure
                    // ends the swap with the same message.
                    if (of_rollbackfailed())
                    {
                        return "ERROR --- Exchange bin to capture GRNID is fail from bin: " + ls_bin + " to bin: " + cs_bin;
                    }
                    PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                        "update StockIoD set grnid = ",
                        " where comp_code = ",
                        " and bin = ",
                        " "}, new Sybase.PowerBuilder.IPBValue[] {ls_old_grnid,c,ls_bin}),
                        new Sybase.PowerBuilder.IPBValue[] {ls_old_grnid,c,ls_bin},c__webservice.GetCurrentApplication().sqlca);
                    if (of_rollbackfailed())
                    {
                        return "ERROR --- Exchange bin to capture GRNID is fail from bin: " + ls_bin + " to bin: " + cs_bin;
                    }
                    // The target bin becomes captured with the scanned GRN: GRNIDCaptureStatus is
                    // set to 'Y' and the lock fields are cleared.
                    PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                        "update StockBinLedgerSummary set GRNIDLockStatus ='N',GRNIDLockUser = NULL,GRNIDLockDatetime = NULL,GRNIDCaptureStatus ='Y',GRNID = ",
                        "    where comp_code = ",
                        " and bin = ",
                        " "}, new Sybase.PowerBuilder.IPBValue[] {cs_grnid,c,cs_bin}),
                        new Sybase.PowerBuilder.IPBValue[] {cs_grnid,c,cs_bin},c__webservice.GetCurrentApplication().sqlca);
                    if (of_rollbackfailed())
                    {
                        return "ERROR --- Exchange bin to capture GRNID is fail from bin: " + ls_bin + " to bin: " + cs_bin;
                    }
                    // The barcode's former bin takes the displaced GRN with its capture status
                    // cleared, so only the target bin counts as captured after the swap.
                    PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                        "update StockBinLedgerSummary set GRNIDLockStatus ='N',GRNIDLockUser = NULL,GRNIDLockDatetime = NULL,GRNIDCaptureStatus = NULL,GRNID = ",
                        "    where comp_code = ",
                        " and bin = ",
                        " "}, new Sybase.PowerBuilder.IPBValue[] {ls_old_grnid,c,ls_bin}),
                        new Sybase.PowerBuilder.IPBValue[] {ls_old_grnid,c,ls_bin},c__webservice.GetCurrentApplication().sqlca);
                    if (of_rollbackfailed())
                    {
                        return "ERROR --- Exchange bin to capture GRNID is fail from bin: " + ls_bin + " to bin: " + cs_bin;
                    }
                    // The commit happens only once all four updates have passed, and auto-commit
                    // is then switched back on for later users of the shared sqlca.
                    PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis,c__webservice.GetCurrentApplication().sqlca);
                    c__webservice.GetCurrentApplication().sqlca.AutoCommit = true;
                    // History records the target bin with the scanned GRN under the DNI type, and
                    // wf_lock_grnid2 is then called for that GRN.
                    c__f_update_wms_history.f_update_wms_history( c,  u,  ls_warehouse,  cs_bin, cs_grnid, "DNI", "APP - EXCHANGE BIN AND CAPTURE");
                    wf_lock_grnid2( d,  c,  cs_grnid);
                    return "OK --- Exchange bin to capture GRNID is ok from bin: " + ls_bin + " to bin: " + cs_bin;
                }
            }
            else
            {
                // Barcode and bin already match here. In LOCK mode a row that is already captured
                // is left alone; in unlock mode this test never fires.
                if ((PBSystemFunctions.Trim(ls_grnidstatus) != "" || PBSystemFunctions.Trim(ls_grnidstatus) == "Y")
                    && (PBSystemFunctions.Trim(ls_dnstatus) == "Y" || PBSystemFunctions.Trim(ls_dnstatus) != "" )
                    && f =="LOCK" )
                {
                    return "Tips --- GRNID already capture,no need to capture again";
                }
                else
                {
                    if (f == "LOCK")
                    {
                        // A capture on the same bin sets GRNIDCaptureStatus to 'Y' and clears the
                        // lock fields. It affects only rows that match company, barcode and bin.
                        PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                            "update StockBinLedgerSummary set GRNIDLockStatus ='N',GRNIDLockUser = NULL,GRNIDLockDatetime = NULL,GRNIDCaptureStatus ='Y'    where comp_code = ",
                            " and grnid = ",
                            " and bin = ",
                            " "}, new Sybase.PowerBuilder.IPBValue[] {c,cs_grnid,cs_bin}),
                            new Sybase.PowerBuilder.IPBValue[] {c,cs_grnid,cs_bin},c__webservice.GetCurrentApplication().sqlca);
                        if (of_sqlfailed())
                        {
                            return "ERROR --- Capture GRN is fail";
                        }
                        // History and wf_lock_grnid2 use the bin and GRNID read back by the third
                        // lookup, and on this path these match the scanned values.
                        c__f_update_wms_history.f_update_wms_history( c,  u,  ls_warehouse,  ls_bin, ls_grnid, "DNI", "APP - CAPTURE");
                        wf_lock_grnid2( d,  c,  ls_grnid);
                        return "OK --- Capture GRN is OK";
                    }
                    else
                    {
                        // An unlock applies only to a row that is captured and not locked. The
                        // extra WHERE conditions make any other row count as not found.
                        lv_out = new Sybase.PowerBuilder.IPBValue[] {ls_dnstatus};
                        PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(
                            new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                            "select DNStatus  from StockBinLedgerSummary with (nolock)   where comp_code = ",
                            " and grnid = ",
                            " and bin = ",
                            " and GRNIDCaptureStatus ='Y' and (GRNIDLockStatus ='N' or GRNIDLockStatus is NULL)"}, new Sybase.PowerBuilder.IPBValue[] {c,cs_grnid,cs_bin}),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),
                            new Sybase.PowerBuilder.IPBValue[] {c,cs_grnid,cs_bin}
                            ,lv_out
                            ,new Sybase.PowerBuilder.PBDataType[]{PBDataType.STRING},c__webservice.GetCurrentApplication().sqlca);
                        ls_dnstatus = (Sybase.PowerBuilder.PBString)lv_out[0];
                        // A nonzero SQLCode covers both a database error and the not-found code
                        // 100. A GRN that is locked or was never captured therefore stops here.
                        if (c__webservice.GetCurrentApplication().sqlca.SQLCode != (PBLong)0)
                        {
                            return ("ERROR --- Unlock capture grn is fail, maybe doing markgrn and lock");
                        }
                        // Only a GRN whose DNStatus is null, blank or N in either letter case may
                        // be unlocked. Any other DNStatus is refused with the same message as a
                        // failed lookup.
                        if ((PBSystemFunctions.IsNull(ls_dnstatus) || PBSystemFunctions.Trim(ls_dnstatus) == "" || PBSystemFunctions.Upper(PBSystemFunctions.Trim(ls_dnstatus)) == "N"))
                        {
                            // Clears the capture status and the lock fields of the matching row,
                            // which undoes the capture made in LOCK mode.
                            PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis,new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                                "update StockBinLedgerSummary set GRNIDLockStatus ='N',GRNIDLockUser = NULL,GRNIDLockDatetime = NULL,GRNIDCaptureStatus = NULL    where comp_code = ",
                                " and grnid = ",
                                " and bin = ",
                                " "}, new Sybase.PowerBuilder.IPBValue[] {c,cs_grnid,cs_bin}),
                                new Sybase.PowerBuilder.IPBValue[] {c,cs_grnid,cs_bin},c__webservice.GetCurrentApplication().sqlca);
                            if (of_sqlfailed())
                            {
                                return "ERROR --- Unlock Capture GRN is fail";
                            }
                            c__f_update_wms_history.f_update_wms_history( c,  u,  ls_warehouse,  ls_bin, ls_grnid, "DNI", "APP - UNLOCKCAPTURE");
                            // wf_unlock_grnid2 is the counterpart of the wf_lock_grnid2 call made
                            // when the GRN was captured.
                            wf_unlock_grnid2( d,  c,  ls_grnid);
                            return "OK --- Unlock Capture GRN is OK";
                        }
                        else
                        {
                            return ("ERROR --- Unlock capture grn is fail, maybe doing markgrn and lock");
                        }
                    }
                }
            }
        }
    }
}
