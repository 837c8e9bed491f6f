/*
 * Turns a domain name into an IP address through an OLE object, after a registration call on the
 * webservice module. If registration returns non-zero or the connection fails, a message box is
 * shown and an empty string is returned. A blank domain skips the lookup and also gives an empty
 * string.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using System;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroup("f_get_internetip", PBGroupType.Function, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl", null, "webservice")]
public class c__f_get_internetip : PBFunction_Object
{

#region Constructor

	public c__f_get_internetip () : base ()
	{
	}

#endregion


#region PowerBuilder Functions that have been converted to Methods


	[PBFunction("f_get_internetip", new string[] { "string" }, PBModifier.Public, PBFunctionType.Global)]
	public static PBString f_get_internetip ( PBString as_domain )
	{
		PBLong ll_ret = PBLong.DefaultValue ;
		PBString ls_ip = PBString.DefaultValue ;
		PBOleObject lole_dns = null;
		PBLong ll_init_return = PBLong.DefaultValue;
		ls_ip = new PBString("");
		// The lookup goes ahead only when this returns 0.
		ll_ret = c__webservice.dllregisterserver();
		if( (bool)(ll_ret != (PBLong)new PBInt( 0 )) )
		{
			Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Error") , new PBString("Please using this method to regsiter SYVIZODns.dll !!! regsvr32 SYVIZODns.dll") );
			return ls_ip;
		}
		// A domain made only of spaces counts as blank, so lole_dns is never created on that path.
		if( (bool)(PBSystemFunctions.Trim(as_domain) != new PBString("") ) )
		{
			lole_dns = (PBOleObject)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(PBOleObject));
			ll_init_return = (PBLong)lole_dns.connectToNewObject (new PBString("lyfdns.dns2ip"));
			if( (bool)(ll_init_return != (PBLong)new PBInt( 0 )) )
			{
				Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Error") , new PBString("Domain Name->IP error!") );
				((IPBSession)PBSession.CurrentSession).DestroyObject((object) lole_dns);
				return ls_ip;
			}
			// The trimmed domain is passed as the only argument to the object's getip method, and
			// the result is trimmed as well.
			ls_ip = PBSystemFunctions.Trim((PBString)lole_dns.__invoke_method(new PBString("getip"), new PBUInt( 1 ), (PBArray)new PBUnboundedAnyArray(new PBAny[] { (PBAny)PBSystemFunctions.Trim(as_domain) }), PBBoolean.True ));
			lole_dns.disconnectObject ();
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject((object) lole_dns);
		return ls_ip;
	}


#endregion


}
