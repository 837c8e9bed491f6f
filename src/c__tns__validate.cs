/*
 * Defines a PowerBuilder structure of three string fields, comp, u and p. It converts to and from
 * a positional any-array and to and from packed ansi and unicode structs, copying every field each
 * way.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
[PBGroup("tns__validate", PBGroupType.Structure, ""
, @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null
, "webservice"
)]
public class c__tns__validate : PBStructure
{
    public override object Clone()
    {
        // Each of the three fields is assigned from this instance onto the result of base.Clone.
        c__tns__validate ret = (c__tns__validate)base.Clone();
        ret.comp = this.comp;
        ret.u = this.u;
        ret.p = this.p;
        return ret;
    }
    public static explicit operator c__tns__validate(PBAny v)
    {
        // An unbounded array is turned into a new instance by position; any other held value is
        // cast straight to c__tns__validate.
        if ((v.Value is PBUnboundedArray))
        {
            PBUnboundedArray unboundedVal = (PBUnboundedArray)(PBArray)v;
            c__tns__validate typedVal = new c__tns__validate();
            // Indexes 1, 2 and 3 correspond to comp, u and p, the same order in which
            // ToUnboundedAnyArray adds them.
            typedVal.comp = (PBString)(PBAny)unboundedVal[1];
            typedVal.u = (PBString)(PBAny)unboundedVal[2];
            typedVal.p = (PBString)(PBAny)unboundedVal[3];
            return typedVal;
        }
        // Null yields null, and a value of another type throws InvalidCastException.
        return (c__tns__validate)v.Value;
    }
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray val0 = new PBUnboundedAnyArray();
        val0.Add(new PBAny(this.comp));
        val0.Add(new PBAny(this.u));
        val0.Add(new PBAny(this.p));
        return val0;
    }
    public PBString comp = PBString.DefaultValue;
    public PBString u = PBString.DefaultValue;
    public PBString p = PBString.DefaultValue;
    public c__tns__validate()
    {
    }
}
/// <summary>
/// Sequential layout, one-byte packing and default Ansi strings; the field order below is the
/// native order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__validate")]
public struct c__tns__validate_ansi
{
    public  string comp;
    public  string u;
    public  string p;
    public static implicit operator c__tns__validate_ansi(c__tns__validate other)
    {
        return new c__tns__validate_ansi() {comp = (string)other.comp, u = (string)other.u, p = (string)other.p};
    }
    public static implicit operator c__tns__validate(c__tns__validate_ansi other)
    {
        c__tns__validate ret = new c__tns__validate();
        ret.comp = (PBString)other.comp;
        ret.u = (PBString)other.u;
        ret.p = (PBString)other.p;
        return ret;
    }
}
/// <summary>
/// As the ansi struct, but each string is marshaled as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
[PBStructureLayout("tns__validate")]
public struct c__tns__validate_unicode
{
    public  string comp;
    public  string u;
    public  string p;
    public static implicit operator c__tns__validate_unicode(c__tns__validate other)
    {
        return new c__tns__validate_unicode() {comp = (string)other.comp, u = (string)other.u, p = (string)other.p};
    }
    public static implicit operator c__tns__validate(c__tns__validate_unicode other)
    {
        // Builds a new class instance and casts each string back to PBString.
        c__tns__validate ret = new c__tns__validate();
        ret.comp = (PBString)other.comp;
        ret.u = (PBString)other.u;
        ret.p = (PBString)other.p;
        return ret;
    }
}
