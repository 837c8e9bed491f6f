/*
 * Downloads the content at a URL and returns it as a string, reading it as ANSI or Unicode
 * depending on the second argument. The mode is trimmed and upper-cased, so "ansi" and " Unicode "
 * both match. Any other mode makes no request and returns an empty string. For a recognised mode,
 * a matching result object is created and handed to GetURL, and the text is then read from that
 * object's is_msg field. Both result variables and the internet object are destroyed before
 * returning.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using System;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroup("f_get_htmldata", PBGroupType.Function, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl", null, "webservice")]
public class c__f_get_htmldata : PBFunction_Object
{

#region Constructor

	public c__f_get_htmldata () : base ()
	{
	}

#endregion


#region PowerBuilder Functions that have been converted to Methods


	[PBFunction("f_get_htmldata", new string[] { "string", "string" }, PBModifier.Public, PBFunctionType.Global)]
	public static PBString f_get_htmldata ( PBString as_link,  PBString ansiunicode )
	{
		PBInt ll_REread = PBInt.DefaultValue ;
		PBInt ll_buflen = PBInt.DefaultValue ;
		PBInt ll_ioflags = PBInt.DefaultValue ;
		PBString ls_ret_string = PBString.DefaultValue ;
		PBInet p_inet = null;
		
		c__n_cst_internetresult lnv_result = null;
		c__n_cst_internetresult_unicode lnv_unicoderesult = null;
		ls_ret_string = new PBString("");
		// The internet object is created before the mode is checked, so it exists even when no
		// request is made.
		p_inet = (PBInet)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(PBInet));
		if( (bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim(ansiunicode)) == new PBString("ANSI") ) )
		{
			lnv_result = (c__n_cst_internetresult)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(c__n_cst_internetresult));
			// The mouse pointer is changed only while the blocking GetURL call runs and is set
			// back straight after it.
			Sybase.PowerBuilder.Web.PBSystemFunctions.SetPointer(new PBPointerValue((PBPointer)8));
			 p_inet.GetURL(as_link, (PBInternetResult)lnv_result);
			Sybase.PowerBuilder.Web.PBSystemFunctions.SetPointer(new PBPointerValue((PBPointer)0));
			// The GetURL return code is not checked, so after a failed request the caller gets
			// whatever is_msg holds.
			ls_ret_string = lnv_result.is_msg;
		}
		else if( (bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim(ansiunicode)) == new PBString("UNICODE") ) )
		{
			lnv_unicoderesult = (c__n_cst_internetresult_unicode)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(c__n_cst_internetresult_unicode));
			Sybase.PowerBuilder.Web.PBSystemFunctions.SetPointer(new PBPointerValue((PBPointer)8));
			 p_inet.GetURL(as_link, (PBInternetResult)lnv_unicoderesult);
			Sybase.PowerBuilder.Web.PBSystemFunctions.SetPointer(new PBPointerValue((PBPointer)0));
			ls_ret_string = lnv_unicoderesult.is_msg;
		}
		else{
			// Unrecognised mode, for example "UTF8" or an empty string: no request is made.
			ls_ret_string = new PBString("");
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject((object) lnv_result);
		((IPBSession)PBSession.CurrentSession).DestroyObject((object) lnv_unicoderesult);
		((IPBSession)PBSession.CurrentSession).DestroyObject((object) p_inet);
		return ls_ret_string;
	}


#endregion


}
