/*
 * Appends one row to the bin-ledger history table describing a stock movement, stamped with the
 * current date and time, then commits on the application's shared transaction object. The caller
 * passes the company code, user, warehouse, bin, receipt id, in/out type and flag as strings, and
 * no status comes back.
 */
using System;

namespace webservice {
    using global::System;
    using global::System.Collections;
    using global::System.ComponentModel;
    using global::System.Data;
    using global::System.Drawing;
    using global::System.Diagnostics;
    using global::System.Windows.Forms;
    using global::Sybase.PowerBuilder;
    using global::Sybase.PowerBuilder.DB;
    
    [PBGroupAttribute("f_update_wms_history", PBGroupType.Function, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl", null, "webservice")]
    public class c__f_update_wms_history : PBFunction_Object {
        
        [PBFunctionAttribute("f_update_wms_history", new string[] {
                "string",
                "string",
                "string",
                "string",
                "string",
                "string",
                "string"}, PBModifier.None, PBFunctionType.Function)]
        public static void f_update_wms_history(PBString c, PBString u, PBString as_wh, PBString as_bin, PBString as_grnid, PBString as_iotype, PBString as_flag) {
            #region Locals
            
            PBString ls_now = PBString.DefaultValue;
            
            #endregion
            
            #region Line #2
            
            // Today() supplies the date part and Now() the time part. Both are joined into one
            // DateTime and formatted to text, so the timestamp column receives a string in this
            // layout rather than a native datetime value.
            ls_now = PBSystemFunctions.String(PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now())), new PBString("yyyy/mm/dd hh:mm:ss"));
            #endregion
            #region Line #3
            
            // The nine SQL fragments surround the eight values, which fill the gaps in order, so
            // the value array must follow the column list. For example, c lands in Comp_code, but
            // u, the second parameter, lands in TransUser, the sixth column. Reordering either
            // list shifts data into the wrong columns.
            DBStatement obj_1 = new DBStatement(new string[] {
                        "insert INTO StockBinLedgerHistory (Comp_code,Warehouse,Bin,GRNID,IOType,TransUser,TransDateTime,Flag)   " +
                            "VALUES (", 
                        ",", 
                        ",", 
                        ",", 
                        ",", 
                        ",", 
                        ",", 
                        ",", 
                        ")"}, new IPBValue[] {c, as_wh, as_bin, as_grnid, as_iotype, u, ls_now, as_flag});
            PBSQL.Insert(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, obj_1, new IPBValue[] {c, as_wh, as_bin, as_grnid, as_iotype, u, ls_now, as_flag}, c__webservice.GetCurrentApplication ().sqlca);
            // Commit ends the unit of work on the shared sqlca connection, so anything else the
            // caller left pending on it is committed too.
            PBSQL.Commit(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication ().sqlca);
            #endregion
        }
    }
}
