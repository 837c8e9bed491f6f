/*
 * Converts a millisecond count passed as text into a date-time string by having the database do
 * the arithmetic. It first connects the shared application transaction through f_newconnectdb,
 * using the caller's name d. It then builds a one-row SELECT around the count and reads the result
 * through a temporary datastore, which is destroyed before the single return. A null or blank
 * as_type asks for the bare result or a fixed fallback date string. Any other as_type asks for a
 * labelled diagnostic string that includes the connection result.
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
    [PBGroupAttribute("f_jsondate2date", PBGroupType.Function, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
    public class c__f_jsondate2date : PBFunction_Object 
    {
        [PBFunctionAttribute("f_jsondate2date", new string[]{"string","string","string"}, PBModifier.Public, PBFunctionType.Function)]
        public static PBString f_jsondate2date(PBString d, PBString jsondate, PBString as_type)
        {
            PBDateTime l_date = PBDateTime.DefaultValue;
            PBDataStore lds_Create = null;
            PBString ls_result = PBString.DefaultValue;
            PBString ls_sql = PBString.DefaultValue;
            PBString ls_error = PBString.DefaultValue;
            PBLong ll_counts = PBLong.DefaultValue;
            // Extra milliseconds added together with the sub-second remainder in the query; the
            // value is written into the SQL as text.
            PBDecimal ldc_offset = new PBDecimal(28800000m);
            PBString ls_jsondate = jsondate;

            ls_result = new PBString("");
            lds_Create = (PBDataStore)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(PBDataStore));
            ls_result = c__f_newconnectdb.f_newconnectdb(c__webservice.GetCurrentApplication().sqlca, d);

            if (!(bool)PBSystemFunctions.IsNull((PBAny)jsondate))
            {
                // Doubling single quotes keeps the value inside the quoted literals of the query;
                // a null value skips this step and is used as it is.
                ls_jsondate = new PBString(((string)jsondate).Replace("'", "''"));
            }

            // Whole seconds are added to the base date first, then the remainder modulo 1000 plus
            // the offset is added as milliseconds. For "1500", one second is added because DATEADD
            // drops the fraction of 1.5, and then 500 plus the offset milliseconds. sycomp only
            // supplies a row to select against.
            ls_sql = new PBString(" SELECT TOP (1)  DATEADD(MILLISECOND, (convert(decimal(18,0), '") + ls_jsondate +
                new PBString("') % 1000) + convert(int,'") + PBSystemFunctions.String((PBAny)ldc_offset) + new PBString("') , ") +
                new PBString(" DATEADD(SECOND, convert(decimal(18,0), '") + ls_jsondate +
                new PBString("') / 1000, '19700101')) as rtn ") +
                new PBString(" FROM sycomp WITH (NOLOCK) ");

            // Both a fresh connection ("1") and an already open one count as usable; any other
            // result skips the query entirely.
            if ((bool)(ls_result == new PBString("1") | PBSystemFunctions.Lower(ls_result) == new PBString("transaction already connected")))
            {
                lds_Create.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_error));
                lds_Create.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
                ll_counts = lds_Create.Retrieve();
                // With no row, for example when sycomp is empty, the fixed date string or the
                // "nodata" string is returned instead.
                if ((bool)(ll_counts > (PBLong)new PBInt(0)))
                {
                    PBDWObject ldwo_create = lds_Create.Object;
                    PBLong[] ll_rows = new PBLong[] { (PBLong)new PBInt(1) };
                    l_date = PBSystemFunctions.DateTime(((PBExtObject)ldwo_create)[new PBString("rtn"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(ll_rows), PBBoolean.True]);
                    if ((bool)(PBSystemFunctions.IsNull((PBAny)as_type) | PBSystemFunctions.Trim(as_type) == new PBString("")))
                    {
                        ls_result = PBSystemFunctions.String((PBAny)PBSystemFunctions.DateTime((PBAny)l_date));
                    }
                    else
                    {
                        // ls_result still holds the connection result at this point, so the
                        // diagnostic shows it ahead of the converted value.
                        ls_result = new PBString("ls_ret:") + ls_result + new PBString(",return:") + PBSystemFunctions.String((PBAny)PBSystemFunctions.DateTime((PBAny)l_date));
                    }
                }
                else if ((bool)(PBSystemFunctions.IsNull((PBAny)as_type) | PBSystemFunctions.Trim(as_type) == new PBString("")))
                {
                    ls_result = new PBString("1997/01/01");
                }
                else
                {
                    ls_result = new PBString("nodata: ") + ls_result;
                }
            }
            else if ((bool)(PBSystemFunctions.IsNull((PBAny)as_type) | PBSystemFunctions.Trim(as_type) == new PBString("")))
            {
                ls_result = new PBString("1997/01/02");
            }
            else
            {
                ls_result = new PBString("db connect error: ") + ls_result;
            }

            ((IPBSession)PBSession.CurrentSession).DestroyObject(lds_Create);
            return ls_result;
        }

        public c__f_jsondate2date()
        {
        }
    }
}
