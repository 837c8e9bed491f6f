/*
 * Pulls eight named fields out of a JSON text by hosting a JScript engine through the
 * MSScriptControl.ScriptControl OLE object. A getValue script function is added once and then run
 * for each key in turn. Each result is shown in its own message box. A PowerBuilder throwable
 * raised while running is reported in a box titled "Err", and after the handlers the OLE object is
 * destroyed.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;
using System.ComponentModel;

[PBGroup("f_getjsonstring", PBGroupType.FUNCTION_OBJECT, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public class c__f_getjsonstring : PBFunction_Object
{
  [PBFunction("f_getjsonstring", new string[] { "string" }, PBModifier.NONE, PBFunctionType.PLAIN)]
  public static void f_getjsonstring(PBString jstr)
  {
    // lole_js holds the script engine for the whole call and is released with DestroyObject at the
    // end.
    PBOleObject lole_js = null;

    PBString lstr_code = PBString.DefaultValue;
    PBString lstr_ret = PBString.DefaultValue;

    PBThrowable lthr_error = null;
    lole_js = (PBOleObject) (((IPBSession) (PBSession.CurrentSession)).CreateInstance(typeof(PBOleObject)));
    // The language is set to JScript before addcode because the added function is written in
    // JScript.
    lole_js.connectToNewObject(new PBString("MSScriptControl.ScriptControl"));
    (lole_js)[new PBString("language")] = (PBAny) (new PBString("JScript"));
    // getValue strips escapes, string literals, keywords and numbers from the text and throws
    // "invalid JSON text" if anything besides brackets, commas, colons and whitespace remains.
    // Only then does it eval the text and then "jsonobj." plus the key, so a dotted key such as
    // a.b reaches a nested field.
    lole_js.__invoke_method(new PBString("addcode"), new PBUInt((ushort) (1)), new PBUnboundedAnyArray(new PBAny[] { (PBAny) (new PBString(@"function getValue(s,key) { var t = String(s).replace(/\\(?:[""'\\\/bfnrt]|u[0-9a-fA-F]{4})/g, ""@"").replace(/""[^""\\\n\r]*""|'[^'\\\n\r]*'|true|false|null|-?\d+(?:\.\d*)?(?:[eE][+\-]?\d+)?/g, ""]"").replace(/(?:^|:|,)(?:\s*\[)+/g, """"); if (!/^[\],:{}\s]*$/.test(t)) { throw new Error(""invalid JSON text""); } eval(""jsonobj="" + s); return eval(""jsonobj."" + key) ; }")) }), PBBoolean.True);
    // The input is copied once and passed unchanged to each run call.
    lstr_code = jstr;
// The outer handler takes PowerBuilder throwables and shows their message, while the inner
// handlers map .NET exceptions to runtime error codes.
try
{
  try
  {
    // run receives three values here: the script function name, the JSON text and the key. The
    // returned value is cast to a string.
    lstr_ret = (PBString) (lole_js.__invoke_method(new PBString("run"), new PBUInt((ushort) (3)), new PBUnboundedAnyArray(new PBAny[] { (PBAny) (new PBString("getValue")), (PBAny) (lstr_code), (PBAny) (new PBString("createTime")) }), PBBoolean.True));
    // Each value is shown before the next key is looked up, so a failure partway skips the
    // remaining lookups and boxes.
    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString(""), lstr_ret);
    lstr_ret = (PBString) (lole_js.__invoke_method(new PBString("run"), new PBUInt((ushort) (3)), new PBUnboundedAnyArray(new PBAny[] { (PBAny) (new PBString("getValue")), (PBAny) (lstr_code), (PBAny) (new PBString("humidity")) }), PBBoolean.True));
    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString(""), lstr_ret);
    lstr_ret = (PBString) (lole_js.__invoke_method(new PBString("run"), new PBUInt((ushort) (3)), new PBUnboundedAnyArray(new PBAny[] { (PBAny) (new PBString("getValue")), (PBAny) (lstr_code), (PBAny) (new PBString("id")) }), PBBoolean.True));
    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString(""), lstr_ret);
    lstr_ret = (PBString) (lole_js.__invoke_method(new PBString("run"), new PBUInt((ushort) (3)), new PBUnboundedAnyArray(new PBAny[] { (PBAny) (new PBString("getValue")), (PBAny) (lstr_code), (PBAny) (new PBString("temperature")) }), PBBoolean.True));
    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString(""), lstr_ret);
    lstr_ret = (PBString) (lole_js.__invoke_method(new PBString("run"), new PBUInt((ushort) (3)), new PBUnboundedAnyArray(new PBAny[] { (PBAny) (new PBString("getValue")), (PBAny) (lstr_code), (PBAny) (new PBString("code")) }), PBBoolean.True));
    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString(""), lstr_ret);
    lstr_ret = (PBString) (lole_js.__invoke_method(new PBString("run"), new PBUInt((ushort) (3)), new PBUnboundedAnyArray(new PBAny[] { (PBAny) (new PBString("getValue")), (PBAny) (lstr_code), (PBAny) (new PBString("mac")) }), PBBoolean.True));
    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString(""), lstr_ret);
    lstr_ret = (PBString) (lole_js.__invoke_method(new PBString("run"), new PBUInt((ushort) (3)), new PBUnboundedAnyArray(new PBAny[] { (PBAny) (new PBString("getValue")), (PBAny) (lstr_code), (PBAny) (new PBString("power")) }), PBBoolean.True));
    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString(""), lstr_ret);
    lstr_ret = (PBString) (lole_js.__invoke_method(new PBString("run"), new PBUInt((ushort) (3)), new PBUnboundedAnyArray(new PBAny[] { (PBAny) (new PBString("getValue")), (PBAny) (lstr_code), (PBAny) (new PBString("total")) }), PBBoolean.True));
    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString(""), lstr_ret);
  }
  catch (System.DivideByZeroException)
  {
    // Divide-by-zero, null-reference and index errors are raised again as PowerBuilder runtime
    // errors with the matching codes.
    PBRuntimeError.Throw(RuntimeErrorCode.whoCE_DBZERO);
    throw new System.Exception();
  }
  catch (System.NullReferenceException)
  {
    PBRuntimeError.Throw(RuntimeErrorCode.whoCE_NULL);
    throw new System.Exception();
  }
  catch (System.IndexOutOfRangeException)
  {
    PBRuntimeError.Throw(RuntimeErrorCode.whoCE_INDEX);
    throw new System.Exception();
  }
}
catch (PBThrowableE ex)
{
  // The throwable's message is shown in a box titled "Err", and execution then continues to the
  // destroy call.
  lthr_error = ex.E;
  Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Err"), lthr_error.GetMessage());
}
  ((IPBSession) (PBSession.CurrentSession)).DestroyObject((PBClass_Base) (lole_js));
  }
}
