/*
 * Returns a new empty PBString on every call. It takes no arguments and reads no state, so
 * f_checktoday stores an empty value.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_connectws_gettoday", PBGroupType.FUNCTION_OBJECT, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public class c__f_connectws_gettoday : PBFunction_Object
{
  [PBFunction("f_connectws_gettoday", new string[] { }, PBModifier.NONE, PBFunctionType.PLAIN)]
  public static PBString f_connectws_gettoday()
  {
    return (new PBString(""));
  }
}
