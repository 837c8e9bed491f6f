/*
 * Gates and records a device's daily QR-code registration in the database reached through the
 * application's shared sqlca transaction. registeruserimei checks its inputs and confirms the
 * submitted code is one of today's rows in SyLoginKeyList. It then inserts a SyLoginKeyStatusList
 * row linking that code to the device imei and user for today. checktodayqrcode reads the
 * AppEnableCheckTodayQRCode setting: unless the setting is "Y" it returns true. When it is "Y", it
 * requires a key for today and a status row dated today for the given imei.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[Sybase.PowerBuilder.PBGroup("n_webservice", Sybase.PowerBuilder.PBGroupType.Object, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public partial class c__n_webservice:Sybase.PowerBuilder.PBNonVisualObject
{
#region checktodayqrcode
    
/// <summary>
/// Returns false for a blank company or imei before any database work and true when the setting is
/// off. Otherwise it returns true only when today has a key row and this imei has a status row
/// dated today.
/// </summary>
[Sybase.PowerBuilder.PBFunction("checktodayqrcode", new String[] {"string","string","string"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.UserDefined)]
    public virtual PBBoolean checktodayqrcode(PBString d, PBString c, PBString imei)
    {
        PBString currdate = PBString.DefaultValue;
        PBString country = PBString.DefaultValue;
        PBDateTime currentTime = PBDateTime.DefaultValue;
        PBDateTime validtime = PBDateTime.DefaultValue;
        PBDateTime exprytime = PBDateTime.DefaultValue;
        PBDateTime ldttoday = PBDateTime.DefaultValue;
        PBString ls_qr = PBString.DefaultValue;
        PBDate currdates = PBDate.DefaultValue;
        PBLong cnt = PBLong.DefaultValue;
        PBString northbond = PBString.DefaultValue;
        PBLong currweekday = PBLong.DefaultValue;
        ldttoday=PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.String(PBSystemFunctions.Date(PBSystemFunctions.Today()),new PBString("yyyy/mm/dd"))), PBSystemFunctions.Time(PBSystemFunctions.Now()));
        // currdates is today as a date, passed through its yyyy/mm/dd text form; it is the value
        // bound to every date comparison below.
        currdates=PBSystemFunctions.Date(PBSystemFunctions.String(PBSystemFunctions.Date(PBSystemFunctions.Today()),new PBString("yyyy/mm/dd")));
        if (
            (
		    	(
		    		PBSystemFunctions.IsNull(c) || PBSystemFunctions.Trim(c)==new PBString("")
		 		
		 		)
		    
		    
		    )
		)
		{
          	return new PBBoolean(false);
		}
        //get Enable Check Today Q R Code
        if (
            (
		    	(
		    		PBSystemFunctions.IsNull(imei) || PBSystemFunctions.Trim(imei)==new PBString("")
		 		
		 		)
		    
		    
		    )
		)
		{
          	return new PBBoolean(false);
		}
        // Passes the shared sqlca by reference, together with d, to newconnectdb; every select and
        // commit below runs on that transaction, so this call must come first.
        newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
        IPBValue[] flagValues = new IPBValue[]{northbond};
        PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,new DBStatement(new DBStatement(new string[]{@"select TVarchar255  from GlobalEnvir with (nolock)where Name ='AppEnableCheckTodayQRCode' "},null),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),null,flagValues, new PBDataType[]{PBDataType.STRING}, c__webservice.GetCurrentApplication().sqlca);
        northbond=(PBString)flagValues[0];
        PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
        // Only a value that trims and uppercases to "Y" enables the check: " y " goes on to the
        // key lookup, while null, blank, "N" or "YES" all return true and skip it.
        if (
            (
		    	(
		    		PBSystemFunctions.IsNull(northbond) || PBSystemFunctions.Trim(northbond)==new PBString("") || PBSystemFunctions.Upper(PBSystemFunctions.Trim(northbond))==new PBString("N") || PBSystemFunctions.Upper(PBSystemFunctions.Trim(northbond))!=new PBString("Y")
		 		
		 		)
		    
		    
		    )
		)
		{
          	return new PBBoolean(true);
		}
        //Get Register QR Code
        IPBValue[] keyValues = new IPBValue[]{currdate,exprytime,validtime};
        // Takes the first SyLoginKeyList row whose validdate, converted with style 111 (yyyy/mm/dd
        // text), matches currdates, so any time of day on today's date matches; the columns fill
        // keyValues in select order: qrcode, then the two dates.
        PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,new DBStatement(new DBStatement(new string[]{@"select top (1)qrcode,validdate,expirydate     from SyLoginKeyList WITH (nolock)   WHERE convert (varchar,validdate,111)= "," "},new IPBValue[]{currdates}),new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),new IPBValue[]{currdates},keyValues, new PBDataType[]{PBDataType.STRING,PBDataType.DATETIME,PBDataType.DATETIME}, c__webservice.GetCurrentApplication().sqlca);
        currdate=(PBString)keyValues[0];
        exprytime=(PBDateTime)keyValues[1];
        validtime=(PBDateTime)keyValues[2];
        // With no key row or an empty code for today, nothing can have been registered today, so
        // the check fails.
        if (
            (
		    	(
		    		PBSystemFunctions.IsNull(currdate) || PBSystemFunctions.Trim(currdate)==new PBString("")
		 		
		 		)
		    
		    
		    )
		)
		{
          	return new PBBoolean(false);
		}
        IPBValue[] countValues = new IPBValue[]{cnt};
        // Counts status rows with today's logindate and this imei whose qrcode also exists in
        // SyLoginKeyList, since the inner join drops unmatched codes. The result is one number:
        // for example 0 before registeruserimei has run today for this device and 1 after.
        PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,new DBStatement(new DBStatement(new string[]{@"select DISTINCT count (a.qrcode)    from SyLoginKeyStatusList AS a WITH (nolock)INNER JOIN    SyLoginKeyList AS b WITH (nolock)ON a.qrcode = b.qrcode    where convert (varchar,a.logindate,111)= "," and a.userimei = "," "},new IPBValue[]{currdates,imei}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[]{currdates,imei},countValues, new PBDataType[]{PBDataType.LONG}, c__webservice.GetCurrentApplication().sqlca);
        cnt=(PBLong)countValues[0];
        // A null or zero count returns false; any positive count, including one raised by repeated
        // registrations, falls through to true.
        if (
            (
		    	(
		    		PBSystemFunctions.IsNull(cnt) || cnt<=new PBInt(0)
		 		
		 		)
		    
		    
		    )
		)
		{
          	return new PBBoolean(false);
		}
        return new PBBoolean(true);
    }
    
#endregion
#region registeruserimei
    
/// <summary>
/// Returns message text instead of a flag: one of four input messages, a missing-certificate
/// message, or the register success or failure text.
/// </summary>
[Sybase.PowerBuilder.PBFunction("registeruserimei", new String[] {"string","string","string","string","string"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.UserDefined)]
    public virtual PBString registeruserimei(PBString d, PBString c, PBString u, PBString imei, PBString qrcode)
    {
        PBString currdate = PBString.DefaultValue;
        PBString country = PBString.DefaultValue;
        PBDateTime currentTime = PBDateTime.DefaultValue;
        PBDateTime validtime = PBDateTime.DefaultValue;
        PBDateTime exprytime = PBDateTime.DefaultValue;
        PBDateTime ldttoday = PBDateTime.DefaultValue;
        PBString ls_qr = PBString.DefaultValue;
        PBDate currdates = PBDate.DefaultValue;
        PBLong cnt = PBLong.DefaultValue;
        PBLong currweekday = PBLong.DefaultValue;
        ldttoday=PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.String(PBSystemFunctions.Date(PBSystemFunctions.Today()),new PBString("yyyy/mm/dd"))), PBSystemFunctions.Time(PBSystemFunctions.Now()));
        currdates=PBSystemFunctions.Date(PBSystemFunctions.String(PBSystemFunctions.Date(PBSystemFunctions.Today()),new PBString("yyyy/mm/dd")));
        // Inputs are checked in the order company, user, imei, qrcode, so the first blank one
        // decides the message, and no database work happens until all four pass.
        if (
            (
		    	(
		    		PBSystemFunctions.IsNull(c) || PBSystemFunctions.Trim(c)==new PBString("")
		 		
		 		)
		    
		    
		    )
		)
		{
          	return new PBString("Can not found login company");
		}
        if (
            (
		    	(
		    		PBSystemFunctions.IsNull(u) || PBSystemFunctions.Trim(u)==new PBString("")
		 		
		 		)
		    
		    
		    )
		)
		{
          	return new PBString("Can not found login user");
		}
        if (
            (
		    	(
		    		PBSystemFunctions.IsNull(imei) || PBSystemFunctions.Trim(imei)==new PBString("")
		 		
		 		)
		    
		    
		    )
		)
		{
          	return new PBString("Can not pass device imei");
		}
        if (
            (
		    	(
		    		PBSystemFunctions.IsNull(qrcode) || PBSystemFunctions.Trim(qrcode)==new PBString("")
		 		
		 		)
		    
		    
		    )
		)
		{
          	return new PBString("Please recapture QR Code again");
		}
        newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
        IPBValue[] countValues = new IPBValue[]{cnt};
        // Counts today's SyLoginKeyList rows with exactly this qrcode, again comparing validdate
        // as style-111 text against currdates, so a code valid only on another day gives 0.
        PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,new DBStatement(new DBStatement(new string[]{"select distinct count (qrcode)    from SyLoginKeyList with (nolock)   where CONVERT (varchar,validdate,111)= "," and qrcode = "," "},new IPBValue[]{currdates,qrcode}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[]{currdates,qrcode},countValues, new PBDataType[]{PBDataType.LONG}, c__webservice.GetCurrentApplication().sqlca);
        cnt=(PBLong)countValues[0];
        if (
            (
		    	(
		    		PBSystemFunctions.IsNull(cnt) || cnt<=new PBInt(0)
		 		
		 		)
		    
		    
		    )
		)
		{
          	return new PBString("Can not found today QR Code Certificate, Please ask vendor regenerate");
		}
        // Writes the row that checktodayqrcode's count looks for: this qrcode, today as logindate,
        // the device imei and the user id. No check for an existing row is made here, so a second
        // call on the same day attempts a second insert.
        PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis,new DBStatement(new string[]{"insert INTO SyLoginKeyStatusList (qrcode,logindate,userimei,user_id)   VALUES (",",",",",",",")"},new IPBValue[]{qrcode,currdates,imei,u}),new IPBValue[]{qrcode,currdates,imei,u}, c__webservice.GetCurrentApplication().sqlca);
        // A negative SQLCode after the insert returns the failure text; otherwise success is
        // reported.
        if (c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBInt(0))
        {
          	return new PBString("Today Register Failed");
        }
        return new PBString("Today Register Success");
    }

#endregion

}
