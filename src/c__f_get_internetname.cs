/*
 * Turns an IP address into a host name. It follows the same steps as the name-to-IP lookup: a
 * registration check, then a connection to the same OLE object, then a call to its getname method.
 * On a failed check, a failed connection or a blank input, it returns an empty string, and the
 * failure cases also show a message box.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using System;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroup("f_get_internetname", PBGroupType.Function, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl", null, "webservice")]
public class c__f_get_internetname : PBFunction_Object
{

#region Constructor

	public c__f_get_internetname () : base ()
	{
	}

#endregion


#region PowerBuilder Functions that have been converted to Methods


	[PBFunction("f_get_internetname", new string[] { "string" }, PBModifier.Public, PBFunctionType.Global)]
	public static PBString f_get_internetname ( PBString as_ip )
	{ 
		PBLong ll_ret = PBLong.DefaultValue ;
		PBString ls_ip = PBString.DefaultValue ;
		PBOleObject lole_dns = null;
		PBLong ll_init_return = PBLong.DefaultValue;
		ls_ip = new PBString("");
		// A non-zero result stops the lookup before any OLE object is created.
		ll_ret = c__webservice.dllregisterserver();
		if( (bool)(ll_ret != (PBLong)new PBInt( 0 )) )
		{
			Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Error") , new PBString("Please using this method to regsiter SYVIZODns.dll !!! regsvr32 SYVIZODns.dll") );
			return ls_ip;
		}
		// Only spaces counts as blank, so in that case no object is created.
		if( (bool)(PBSystemFunctions.Trim(as_ip) != new PBString("") ) )
		{
			lole_dns = (PBOleObject)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(PBOleObject));
			ll_init_return = (PBLong)lole_dns.connectToNewObject (new PBString("lyfdns.dns2ip"));
			if( (bool)(ll_init_return != (PBLong)new PBInt( 0 )) )
			{
				Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("IP->Domain Name error!") );
				((IPBSession)PBSession.CurrentSession).DestroyObject((object) lole_dns);
				return ls_ip;
			}
			// The trimmed IP is the only argument, and the returned name is trimmed too.
			ls_ip = PBSystemFunctions.Trim((PBString)lole_dns.__invoke_method(new PBString("getname"), new PBUInt( 1 ), (PBArray)new PBUnboundedAnyArray(new PBAny[] { (PBAny)PBSystemFunctions.Trim(as_ip) }), PBBoolean.True ));
			lole_dns.disconnectObject ();
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject((object) lole_dns);
		return ls_ip;
	} 


#endregion


}
