// Stand-in for the PowerBuilder .NET runtime: the OLE object. ConnectToNewObject finds the class of a ProgId
// among .NET classes ([ProgId] or full name) in place of COM's registry; its methods are called by name.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Sybase.PowerBuilder
{
    /// <summary>An object reached by name: outside code, whose methods the code calls by name, or the columns of a
    /// DataStore (its Object property).</summary>
    public class PBExtObject : PBNonVisualObject
    {
        protected object target;

        /// <summary>A column's value: [column, buffer, rows, current]; only a DataStore's columns have one.</summary>
        public virtual PBAny this[PBString column, PBUInt buffer, PBArray rows, PBBoolean current = default]
        {
            get { PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference, column.ToString()); return default; }
            set => PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference, column.ToString());
        }

        /// <summary>A property of the outside object, by name.</summary>
        public PBAny this[PBString name]
        {
            get => new PBAny(Property(name)?.GetValue(target));
            set => Property(name)?.SetValue(target, ((IPBValue)value).Value);
        }

        PropertyInfo Property(PBString name)
        {
            var p = target?.GetType().GetProperties().FirstOrDefault(x => string.Equals(x.Name, name.ToString(), StringComparison.OrdinalIgnoreCase));
            if (p == null) PBRuntimeError.Throw(target == null ? RuntimeErrorCode.NullObjectReference : RuntimeErrorCode.ExtFuncEntryNotFound, name.ToString());
            return p;
        }

        /// <summary>Calls the method of that name with the first count arguments; its result comes back as an Any
        /// (a .NET string as a string, bytes as a blob). A method that isn't there is a runtime error.</summary>
        public PBAny __invoke_method(PBString name, PBUInt count, PBArray args, PBBoolean isFunction)
        {
            var values = args.Items.Take((int)count).Select(v => v?.Value).ToArray();
            var m = target?.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(x => string.Equals(x.Name, name.ToString(), StringComparison.OrdinalIgnoreCase) && x.GetParameters().Length == values.Length);
            if (m == null) PBRuntimeError.Throw(target == null ? RuntimeErrorCode.NullObjectReference : RuntimeErrorCode.ExtFuncEntryNotFound, name.ToString());
            var ps = m.GetParameters();
            object r = null;
            try { r = m.Invoke(target, values.Select((v, i) => v == null || ps[i].ParameterType.IsInstanceOfType(v) ? v : Convert.ChangeType(v, ps[i].ParameterType)).ToArray()); }
            catch (TargetInvocationException e) { PBRuntimeError.Throw(RuntimeErrorCode.ExtObjectFunctionFailed, name.ToString(), e.InnerException?.Message); }
            return r is string s ? new PBAny(new PBString(s)) : r is byte[] b ? new PBAny(new PBBlob(b)) : new PBAny(r);
        }
    }

    public class PBOleObject : PBExtObject
    {
        /// <summary>Creates the object of the class named by progId: 0, or -2 when no class has that name (a class
        /// not registered), -3 when it can't be created. Its assembly is loaded by the ProgId's first part.</summary>
        public PBInt connectToNewObject(PBString progId)
        {
            string id = progId.ToString();
            try { Assembly.Load(id.Split('.')[0]); } catch (Exception) { }
            var t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException) { return new Type[0]; } })
                .FirstOrDefault(x => x.FullName == id || x.IsDefined(typeof(ProgIdAttribute), false) && x.GetCustomAttribute<ProgIdAttribute>().Value == id);
            if (t == null) return new PBInt(-2);
            try { target = Activator.CreateInstance(t); }
            catch (Exception) { return new PBInt(-3); }
            return new PBInt(0);
        }

        public PBInt disconnectObject() { target = null; return new PBInt(0); }
    }
}
