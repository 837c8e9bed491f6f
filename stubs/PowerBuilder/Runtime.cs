// Stand-in for the PowerBuilder .NET runtime: objects, the application, sessions, runtime errors and the
// attributes and enumerations that the generated code names. Only what the project calls.
using System;
using System.Linq;
using System.Reflection;

namespace Sybase.PowerBuilder
{
    public enum PBModifier { @public, None, NONE, NO, NoModifier, Empty, Unspecified, Local, Public, PUBLIC, pbmPublic, Protected, PROTECTED, Private }
    public enum Modifier { Public, Protected, Private }
    public enum PBFunctionType
    {
        Event, External, FUNCTION, FuncType, Function, FunctionAttribute, FunctionCustom, FunctionReturn, FunctionReturnString, FunctionStructure,
        Global, INSTANCE, Instance, Integer, Local, Normal, ObjectFunction, PBFUNCTION, PBFunction, PBFunction_Event, PBMETHOD, PLAIN, PbFunction,
        Public, PublicFunc, PublicFunction, PublicMemberFunction, UNDEFINED, USER, User, UserDefined, UserFunction, UserMethod, eFunction, function,
        kObjectFunction, kUserFunction
    }
    public enum PBGroupType
    {
        ANVO, Application, FUNCTION_OBJECT, Function, Function_Object, LibraryGroup, NonVisual, NonVisualObject, Object, PBFunction, PBNVO,
        PBNonVisualObject, Structure, TYPE_NVO, Type, UserObject, UserObjects, Visual, WEBSERVICE, Web, WebControl, n_service, vdata
    }
    public enum VariableTypeKind { Instance, MEMBER, Object }
    public enum PBDataType
    {
        String, STRING, STRING_TYPE, StringType, TextType, eString, PBString, CHAR, PBChar, Int, INTEGER, Integer, Long, LONG, LONG_TYPE,
        Dec, Decimal, DECIMAL, DecimalType, PBDecimal, Double, DateTime, DATETIME, PBDateTime, Date, Time, Blob, Boolean, ULong, UInt, Real, Any
    }
    public enum RuntimeErrorCode
    {
        ArrayBoundsExceeded, ExtObjectFunctionFailed, DLLNotFound, DivideByZero, ExtFuncEntryNotFound, FunctionE_xx_NotFoundInDLL_yy, NoLoadLibrary, NullObjectReference,
        whoCE_DBZERO, whoCE_INDEX, whoCE_NULL
    }

    /// <summary>A PowerBuilder runtime error, raised as an exception.</summary>
    public class PBRuntimeError : Exception
    {
        public RuntimeErrorCode Code { get; }
        public PBRuntimeError(RuntimeErrorCode code, string text) : base(code + (string.IsNullOrEmpty(text) ? "" : ": " + text)) { Code = code; }
        /// <summary>Raises the error. An external function whose library or entry point can't be loaded is the
        /// exception: the error goes to the trace and the call gives its type's empty value, as its wrapper says.</summary>
        public static void Throw(RuntimeErrorCode code, params object[] args)
        {
            var e = new PBRuntimeError(code, string.Join(", ", (args ?? new object[0]).SelectMany(a => a is object[] o ? o : new[] { a })));
            switch (code)
            {
                case RuntimeErrorCode.NoLoadLibrary: case RuntimeErrorCode.DLLNotFound:
                case RuntimeErrorCode.ExtFuncEntryNotFound: case RuntimeErrorCode.FunctionE_xx_NotFoundInDLL_yy:
                    System.Diagnostics.Trace.WriteLine(e.Message);
                    return;
                default: throw e;
            }
        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class PBAttribute : Attribute { public PBAttribute(params object[] args) { } }
    public class PBGroupAttribute : PBAttribute { public PBGroupAttribute(params object[] a) { } }
    public class PBFunctionAttribute : PBAttribute
    {
        public PBFunctionAttribute(params object[] a) { }
        public string Name { get; set; }
        public PBFunctionType PBType { get; set; }
        public string[] PBArgumentDataTypes { get; set; }
        public PBModifier PBModifier { get; set; }
    }
    public class PBVariableAttribute : PBAttribute { public PBVariableAttribute(params object[] a) { } }
    public class PBConstantAttribute : PBAttribute { public PBConstantAttribute(params object[] a) { } }
    public class PBReadOnlyAttribute : PBAttribute { public PBReadOnlyAttribute(params object[] a) { } }
    public class PBArrayAttribute : PBAttribute { public PBArrayAttribute(params object[] a) { } }
    public class PBFieldInfoCollectionAttribute : PBAttribute { public PBFieldInfoCollectionAttribute(params object[] a) { } }
    public class PBStructureLayoutAttribute : PBAttribute { public PBStructureLayoutAttribute(params object[] a) { } }
    public class PBAutoInstantiateAttribute : PBAttribute { public PBAutoInstantiateAttribute(params object[] a) { } }
    public class PBNoImplementAttribute : PBAttribute { public PBNoImplementAttribute(params object[] a) { } }
    public class PBEventTokenAttribute : PBAttribute { public PBEventTokenAttribute(params object[] a) { } }
    public enum PBEventTokens { NoArgs, pbm_constructor }
    /// <summary>Names the PowerBuilder event that a method implements; TriggerEvent finds it by this name.</summary>
    public class PBEventAttribute : PBAttribute
    {
        public string Name { get; }
        public PBEventAttribute(params object[] a) { Name = a.Length > 0 ? a[0] as string : null; }
    }

    public class PBClass_Base { }

    /// <summary>A PowerBuilder exception object.</summary>
    public class PBThrowable : PBClass_Base
    {
        readonly string text;
        public PBThrowable(string text) { this.text = text; }
        public PBString GetMessage() => new PBString(text);
    }

    /// <summary>The .NET exception that carries a thrown PowerBuilder exception object.</summary>
    public class PBThrowableE : Exception
    {
        public PBThrowable E { get; }
        public PBThrowableE(PBThrowable e) : base(e.GetMessage()) { E = e; }
    }

    /// <summary>The base of every PowerBuilder object.</summary>
    public class PBPowerObject : PBClass_Base
    {
        protected void _init() { InitUnInitedVariables(); }
        public virtual void InitUnInitedVariables() { }
        public virtual void create() { }
        public virtual void destroy() { }
        protected object CreateInstance(Type t, params object[] args) => PBSessionBase.GetCurrentSession().CreateInstance(t, false);
        /// <summary>Runs the event script of that name; 1 when it ran, -1 when the object has none.</summary>
        public PBInt TriggerEvent(PBString name)
        {
            var m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.GetParameters().Length == 0 && x.GetCustomAttributes<PBEventAttribute>().Any(e => string.Equals(e.Name, name.ToString(), StringComparison.OrdinalIgnoreCase)));
            if (m == null) return new PBInt(-1);
            m.Invoke(this, null);
            return new PBInt(1);
        }
        [PBEvent("constructor")] public virtual PBLong constructor() => new PBLong(0);
        public virtual object Clone() => MemberwiseClone();
        /// <summary>Fills the instance variables, in declaration order, from an Any array; 1 on success.</summary>
        public int FromUnboundedAnyArray(PBUnboundedAnyArray a)
        {
            var fields = GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => typeof(IPBValue).IsAssignableFrom(f.FieldType)).ToArray();
            if (a == null || a.Count > fields.Length) return -1;
            int i = 1;
            foreach (var f in fields.Take(a.Count))
                f.SetValue(this, Convert(a[i++], f.FieldType));
            return 1;
        }
        static object Convert(IPBValue v, Type t)
        {
            if (v != null && t.IsInstanceOfType(v)) return v;
            var op = t.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m => (m.Name == "op_Explicit" || m.Name == "op_Implicit") && m.ReturnType == t && m.GetParameters()[0].ParameterType == typeof(PBAny));
            return op.Invoke(null, new object[] { new PBAny(v) });
        }
    }
    public class PBNonVisualObject : PBPowerObject, IDisposable
    {
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        public virtual void Dispose(bool disposing) { }
    }

    /// <summary>A structure: its fields in declaration order, as an Any array.</summary>
    public abstract class PBStructure
    {
        public virtual object Clone() => MemberwiseClone();
        public abstract PBUnboundedAnyArray ToUnboundedAnyArray();
    }
    /// <summary>An OLE custom control (an ActiveX control on a visual target); a web target has none to load.</summary>
    public class PBOleCustomControl : PBPowerObject { protected string _clsid; }
    public class PBFunction_Object : PBNonVisualObject { }

    public class PBMessage : PBNonVisualObject { }
    public class PBError : PBNonVisualObject { }
    public class PBDynamicDescriptionArea : PBNonVisualObject { }
    public class PBDynamicStagingArea : PBNonVisualObject { }

    /// <summary>The application object; the running one is <see cref="CurrentApplication"/>.</summary>
    public abstract class PBApplication : PBNonVisualObject
    {
        public static PBApplication CurrentApplication { get; private set; }
        public static string ApplicationName;
        protected PBApplication() { CurrentApplication = this; }
        public PBString AppName = PBString.DefaultValue;
        public PBBoolean FreeDBLibraries = PBBoolean.False;
        public virtual PBError Error { get; set; }
        public virtual PBMessage Message { get; set; }
        public virtual void open(PBString commandline) { }
        public virtual void close() { }
    }

    public interface IPBSession
    {
        object CreateInstance(Type t, bool autoInstantiate = false);
        void DestroyObject(object o);
    }

    /// <summary>A session: objects are created and destroyed through it. One is current on a thread at a time.</summary>
    public class PBSessionBase : IPBSession, IDisposable
    {
        [ThreadStatic] static PBSessionBase current;
        readonly PBSessionBase outer;
        public static bool HasPBExtensions;
        public static Assembly MainAssembly;
        public PBSessionBase() { outer = current; current = this; }
        public static PBSessionBase GetCurrentSession() => current ?? throw new InvalidOperationException("no PowerBuilder session is active");
        /// <summary>The runtime context that embedded SQL is run in.</summary>
        public IntPtr RTThis => new IntPtr(GetHashCode());
        public object CreateInstance(Type t, bool autoInstantiate = false)
        {
            var o = Activator.CreateInstance(t);
            (o as PBPowerObject)?.create();
            return o;
        }
        public void DestroyObject(object o) => (o as PBPowerObject)?.destroy();
        public void Dispose() { if (current == this) current = outer; }
    }
}

namespace Sybase.PowerBuilder.Web
{
    public class PBSession : PBSessionBase
    {
        public static string SLibraryList;
        public static PBSession CurrentSession => (PBSession)GetCurrentSession();
    }
}

namespace Sybase.PowerBuilder.Interop
{
    // The runtime's interop namespace: the project imports it and calls nothing in it.
    static class NamespaceMarker { }
}

// Namespaces of the runtime that the project imports and calls nothing in.
namespace Sybase.PowerBuilder.Common { static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Threading { static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.PBRuntime { static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.TypeSupport { static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.WebDataWindow { static class NamespaceMarker { } }
