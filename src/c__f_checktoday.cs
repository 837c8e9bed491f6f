/*
 * Stores the string returned by f_connectws_gettoday in the application's internettoday field. As
 * that function is shown, the stored value is always an empty string.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_checktoday", PBGroupType.FUNCTION_OBJECT, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public class c__f_checktoday : PBFunction_Object
{
  [PBFunction("f_checktoday", new string[] { }, PBModifier.NONE, PBFunctionType.PLAIN)]
  public static void f_checktoday()
  {
    c__webservice.GetCurrentApplication().internettoday = c__f_connectws_gettoday.f_connectws_gettoday();
  }
}
