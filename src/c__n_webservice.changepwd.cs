/*
 * Changes a user's password through a web service call and returns the outcome as a string: "true"
 * on success, or a message starting with "false:" otherwise. It first passes d to newconnectdb
 * along with the application's shared sqlca transaction. It then checks the new and confirm values
 * and verifies the old password by counting matching syuser rows. Only after that does it update
 * the password and log the change in SyHistoryUse.
 */
using System;
using System.Data;

using Sybase.PowerBuilder;

using Sybase.PowerBuilder.DB;

using Sybase.PowerBuilder.Web;

using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;


public partial class c__n_webservice : PBNonVisualObject
{
    
        #region Functions

    #region changepwd

    [PBFunction("changepwd", new string[] {
            "string",
            "string",
            "string",
            "string",
            "string",
            "string"}, PBModifier.Public, PBFunctionType.ObjectFunction)]
    public virtual PBString changepwd(PBString d, PBString comp, PBString u, PBString p, PBString npwd, PBString cpwd)
    {
        // Receives the row count from the verification query and keeps its default value if the
        // select yields nothing.
        PBLong pblngnouse = PBLong.DefaultValue;

        PBDataStore pbpbpbpbds_check = (PBDataStore)CreateInstance(typeof(PBDataStore));
        this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
        // Lowercasing u and p lets them match the lower(...) columns in the query, so "Admin"
        // matches a stored "ADMIN".
        p = PBSystemFunctions.Lower(p);
        u = PBSystemFunctions.Lower(u);
        // Whitespace-only values count as empty here, but the trimmed text is used only for this
        // test.
        if (PBSystemFunctions.IsNull(npwd) | (PBSystemFunctions.Trim(npwd) == new PBString("")) | PBSystemFunctions.IsNull(cpwd) | (PBSystemFunctions.Trim(cpwd) == new PBString("")))
        {
            return new PBString("false: New password not allow null");
        }
        // The values are compared untrimmed, so "abc" and "abc " are rejected as unequal.
        if (npwd != cpwd)
        {
            return new PBString("false: Confirm password not equal to new password");
        }
        // PBSQL.Select writes the count into this one-slot array, which is read back after the
        // block.
        IPBValue[] sval = new IPBValue[1];
        sval[0] = (IPBValue) pblngnouse;
        {
            nint __rfid = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
            DBStatement stmt_0 = new DBStatement(new string[] {"select count \x28user_id\x29 from syuser with \x28nolock\x29where comp_code \x3d ", " and lower \x28user_id\x29\x3d ", " and lower \x28pwd\x29\x3d ", " "}, new IPBValue[] {(IPBValue) comp, (IPBValue) u, (IPBValue) p});
            DBStatement syncStmt = new DBStatement(stmt_0, new DBOutputVarInfo[] {new DBOutputVarInfo(false)});

            DBStatement stmt = syncStmt;
            IPBValue[] queryValues = new IPBValue[] {(IPBValue) comp, (IPBValue) u, (IPBValue) p};
            IPBValue[] resultVars = sval;
            PBDataType[] typeInfo = new Sybase.PowerBuilder.PBDataType[] {PBDataType.Long};
            PBSQL.Select(__rfid, stmt, queryValues, resultVars, typeInfo, c__webservice.GetCurrentApplication().sqlca);
        }
        pblngnouse = (PBLong) sval[0];
        // A null or zero count means no user in comp has that id and old password.
        if (PBSystemFunctions.IsNull(pblngnouse) | (pblngnouse <= (PBLong) new PBInt(0)))
        {
            return new PBString("false: Old password incorrect");
        }
        {
            nint __rfid = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
            // The new password is stored exactly as given, not lowercased like the old one was for
            // the check.
            DBStatement stmt_0 = new DBStatement(new string[] {"update syuser set pwd \x3d ", " where comp_code \x3d ", " and lower \x28user_id\x29\x3d ", " "}, new IPBValue[] {(IPBValue) npwd, (IPBValue) comp, (IPBValue) u});

            PBSQL.Update(__rfid, stmt_0, new IPBValue[] {(IPBValue) npwd, (IPBValue) comp, (IPBValue) u}, c__webservice.GetCurrentApplication().sqlca);
        }
        {
            nint __rfid = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
            // u fills both the User_ID and the UserPC columns of the history row.
            DBStatement stmt_0 = new DBStatement(new string[] {"insert INTO SyHistoryUse \x28comp_code,SyTime,ModuleName,User_ID,Description,UserPC,SOF\x29   VALUES \x28",
"\x2cgetdate \x28\x29\x2c\x27CHANGEPWD\x27\x2c",
"\x2c\x27Old password changed to new password\x27\x2c",
"\x2c1\x29"}, new IPBValue[] {(IPBValue) comp, (IPBValue) u, (IPBValue) u});

            PBSQL.Insert(__rfid, stmt_0, new IPBValue[] {(IPBValue) comp, (IPBValue) u, (IPBValue) u}, c__webservice.GetCurrentApplication().sqlca);
        }
        // Reached only after both the update and the insert calls return.
        return new PBString("true");
    }
    #endregion

    #endregion

}
