/*
 * Fills a transaction object from configuration settings keyed by a data source name and connects
 * it. It returns "1" on success or the database error text otherwise. f_jsondate2date and
 * f_send_email pass the application's shared transaction and also treat "transaction already
 * connected" as usable.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

namespace webservice
{
    [PBGroupAttribute("f_newconnectdb", PBGroupType.Function, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
    public class c__f_newconnectdb : PBFunction_Object 
    {
        [PBFunctionAttribute("f_newconnectdb", new string[]{"transaction","string"}, PBModifier.Public, PBFunctionType.Function)]
        public static PBString f_newconnectdb(PBTransaction atr_1, PBString as_dns)
        {
            // Once today's date is past the application's dt_demodate, no connection is attempted
            // and "error: " is returned.
            if ((bool)(PBSystemFunctions.Date((PBAny)PBSystemFunctions.Today()) > c__webservice.GetCurrentApplication().dt_demodate))
            {
                return new PBString("error: ");
            }

            // A null or blank name falls back to a fixed default name.
            if ((bool)(PBSystemFunctions.IsNull((PBAny)as_dns) | PBSystemFunctions.Trim(as_dns) == new PBString("")))
            {
                as_dns = new PBString("JALVEVAN");
            }

            // DBMS and login settings are global, while server, database and DBParm are read under
            // keys suffixed with the name, such as SERVERNAME_ followed by it.
            atr_1.DBMS       = PBSystemFunctions.GetConfigSetting(new PBString("DBMS"));
            atr_1.LogPass    = PBSystemFunctions.GetConfigSetting(new PBString("LOGPASS"));
            atr_1.LogID      = PBSystemFunctions.GetConfigSetting(new PBString("LOGID"));
            atr_1.AutoCommit = new PBBoolean(true);
            atr_1.ServerName = PBSystemFunctions.GetConfigSetting(new PBString("SERVERNAME_") + as_dns);
            atr_1.Database   = PBSystemFunctions.GetConfigSetting(new PBString("DATABASE_") + as_dns);
            atr_1.DBParm     = PBSystemFunctions.GetConfigSetting(new PBString("DBPARM_") + as_dns);
            // Connects with the properties set above; a nonzero SQLCode marks a failed connect,
            // and its SQLErrText becomes the return value.
            PBSQL.Start(((PBSessionBase)PBSession.CurrentSession).RTThis, atr_1, (bool)c__webservice.GetCurrentApplication().FreeDBLibraries);
            if ((bool)(atr_1.SQLCode != (PBLong)new PBInt(0)))
            {
                return atr_1.SQLErrText;
            }
            return new PBString("1");
        }

        public c__f_newconnectdb()
        {
        }
    }
}
