/*
 * Records the recipient, subject and body as a row in SyHistoryUse; no message is sent. It
 * connects the shared application transaction to the fixed default data source through
 * f_newconnectdb. It then builds a description stamped with the current date and time, inserts it
 * with bound values and commits. It returns true once the insert and commit have run after a
 * usable connection, and false when the connection fails.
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
    [PBGroupAttribute("f_send_email", PBGroupType.Function, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
    public class c__f_send_email : PBFunction_Object 
    {
        [PBFunctionAttribute("f_send_email", new string[]{"string","string","string"}, PBModifier.Public, PBFunctionType.Function)]
        public static PBBoolean f_send_email(PBString as_sendto, PBString as_subject, PBString as_body)
        {
            PBString ls_desc = PBString.DefaultValue;
            PBString ls_error = PBString.DefaultValue;
            PBDateTime ld_today = PBDateTime.DefaultValue;

            // Today's date is combined with the current time so that SyTime and the description
            // both carry a full timestamp.
            ld_today = PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)PBSystemFunctions.Today()), PBSystemFunctions.Time((PBAny)PBSystemFunctions.Now()));
            ls_error = c__f_newconnectdb.f_newconnectdb(c__webservice.GetCurrentApplication().sqlca, new PBString("JALVEVAN"));
            if ((bool)(ls_error == new PBString("1") | PBSystemFunctions.Lower(ls_error) == new PBString("transaction already connected")))
            {
                // INSERT LOG as_sendto,as_subject,as_body
                ls_desc = new PBString("App Login OK - ") + PBSystemFunctions.String((PBAny)ld_today, new PBString("YYYY/MM/DD hh:mm:ss")) + new PBString(" - ") + as_sendto + new PBString(" - ") + as_subject + new PBString(" - ") + as_body;

                // The three literal parts surround two placeholders, filled in order by ls_desc
                // for Description and ld_today for SyTime, while ModuleName and User_ID are fixed
                // as 'APP' and 'Admin'. The description reads "App Login OK - YYYY/MM/DD hh:mm:ss
                // - recipient - subject - body".
                string[] ls_sqlparts = new string[]
                {
                    "insert INTO SyHistoryUse (ModuleName,User_ID,Description,SyTime)VALUES ('APP','Admin',",
                    ",",
                    ")"
                };
                IPBValue[] lv_statementargs = new IPBValue[] { (IPBValue)ls_desc, (IPBValue)(object)ld_today };
                IPBValue[] lv_insertargs = new IPBValue[] { (IPBValue)ls_desc, (IPBValue)(object)ld_today };
                DBStatement lst_insert = new DBStatement(ls_sqlparts, lv_statementargs);

                PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, lst_insert, lv_insertargs, c__webservice.GetCurrentApplication().sqlca);
                PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);

                return new PBBoolean(true);
            }
            // Reached whenever f_newconnectdb returns anything else, including the "error: "
            // string returned once dt_demodate has passed.
            return new PBBoolean(false);
        }

        public c__f_send_email()
        {
        }
    }
}
