/*
 * Takes a recipient, subject and body as three strings and returns true on every call. None of the
 * arguments is read, so the result never depends on them.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_conwebservice", PBGroupType.FUNCTION_OBJECT, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public class c__f_conwebservice : PBFunction_Object
{
  [PBFunction("f_conwebservice", new string[] { "string", "string", "string" }, PBModifier.NONE, PBFunctionType.PLAIN)]
  public static PBBoolean f_conwebservice(PBString as_sendto, PBString as_subject, PBString as_body)
  {
    return (new PBBoolean(true));
  }
}
