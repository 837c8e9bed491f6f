/*
 * Reconnects the application transaction through f_newconnectdb using d. It then loads header rows
 * from dw_stk_invh and detail rows from dw_stk_invd with the same retrieval arguments (c, the
 * literal "SINV", o), and recalculates each usable detail row through wf_recalc_udf. Both
 * datastores share that one transaction, so the connection must come before SetTransObject and
 * Retrieve. Header and detail changes are written back only after the loop, header first, and then
 * both datastores are destroyed.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

namespace webservice
{
    [PBGroupAttribute("f_recal_udf", PBGroupType.Function, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
    public class c__f_recal_udf : PBFunction_Object 
    {
        [PBFunctionAttribute("f_recal_udf", new string[]{"string","string","string"}, PBModifier.Public, PBFunctionType.Function)]
        public static void f_recal_udf(PBString d, PBString c, PBString o)
        {
            PBInt i = PBInt.DefaultValue;
            PBDataStore lds_1 = null;
            PBDataStore lds_2 = null;

            lds_1 = (PBDataStore)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(PBDataStore));
            lds_2 = (PBDataStore)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(PBDataStore));
            c__f_newconnectdb.f_newconnectdb(c__webservice.GetCurrentApplication().sqlca, d);
            lds_1.DataObject = new PBString("dw_stk_invh");
            lds_2.DataObject = new PBString("dw_stk_invd");
            lds_1.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
            lds_2.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
            // Both retrieves take identical arguments, so header and detail rows are selected by
            // the same key values.
            lds_1.Retrieve((PBAny)c, new PBAny[] { (PBAny)new PBString("SINV"), (PBAny)o });
            lds_2.Retrieve((PBAny)c, new PBAny[] { (PBAny)new PBString("SINV"), (PBAny)o });
            // An empty header or detail result ends the call with no recalculation and no Update.
            if ((bool)(lds_1.RowCount() <= (PBLong)new PBInt(0)))
            {
                return;
            }
            if ((bool)(lds_2.RowCount() <= (PBLong)new PBInt(0)))
            {
                return;
            }
            // DataWindow rows are 1-based, so i runs from 1 to RowCount inclusive; with 3 detail
            // rows it visits 1, 2 and 3.
            for (i = new PBInt(1); (bool)(i <= (PBInt)lds_2.RowCount()); i += new PBInt(1))
            {
                PBDWObject ldwo_detail = lds_2.Object;
                PBLong[] ll_row = new PBLong[] { (PBLong)i };
                PBBoolean lb_noproduct = PBSystemFunctions.IsNull(((PBExtObject)ldwo_detail)[new PBString("productcode"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(ll_row), PBBoolean.True]);
                // A row is skipped when productcode is null or trims to an empty string, e.g. "
                // " trims to "" and is skipped.
                if (!(bool)(lb_noproduct | PBSystemFunctions.Trim((PBString)((PBExtObject)ldwo_detail)[new PBString("productcode"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(ll_row), PBBoolean.True]) == new PBString("")))
                {
                    PBBoolean lb_nounit = PBSystemFunctions.IsNull(((PBExtObject)ldwo_detail)[new PBString("unit"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(ll_row), PBBoolean.True]);
                    // The same test is applied to unit, so only rows with both a product code and
                    // a unit reach the recalculation.
                    if (!(bool)(lb_nounit | PBSystemFunctions.Trim((PBString)((PBExtObject)ldwo_detail)[new PBString("unit"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(ll_row), PBBoolean.True]) == new PBString("")))
                    {
                        // wf_recalc_udf gets the row number, both datastores and c, so its edits
                        // stay in memory until the Update calls below.
                        c__wf_recalc_udf.wf_recalc_udf(i, lds_2, lds_1, c);
                    }
                }
            }
            // The first true accepts pending edits; the second resets row and item status flags
            // after a successful update.
            lds_1.Update(new PBBoolean(true), new PBBoolean(true));
            lds_2.Update(new PBBoolean(true), new PBBoolean(true));
            ((IPBSession)PBSession.CurrentSession).DestroyObject(lds_1);
            ((IPBSession)PBSession.CurrentSession).DestroyObject(lds_2);
        }

        public c__f_recal_udf()
        {
        }
    }
}
