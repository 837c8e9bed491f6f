/*
 * Declares tns__validate2, a structure with the same three string fields as tns__validate (comp, u
 * and p) but as a separate type. It converts to and from a positional any-array and to and from
 * packed ansi and unicode structs.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
[PBGroup("tns__validate2", PBGroupType.Structure, ""
, @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null
, "webservice"
)]
public class c__tns__validate2 : PBStructure
{
    public override object Clone()
    {
        // The copy from base.Clone gets comp, u and p assigned from this instance.
        c__tns__validate2 ret = (c__tns__validate2)base.Clone();
        ret.comp = this.comp;
        ret.u = this.u;
        ret.p = this.p;
        return ret;
    }
    public static explicit operator c__tns__validate2(PBAny v)
    {
        if ((v.Value is PBUnboundedArray))
        {
            PBUnboundedArray unboundedVal = (PBUnboundedArray)(PBArray)v;
            c__tns__validate2 typedVal = new c__tns__validate2();
            // Element 1 goes to comp, 2 to u and 3 to p, in the order ToUnboundedAnyArray writes
            // them.
            typedVal.comp = (PBString)(PBAny)unboundedVal[1];
            typedVal.u = (PBString)(PBAny)unboundedVal[2];
            typedVal.p = (PBString)(PBAny)unboundedVal[3];
            return typedVal;
        }
        // The cast accepts only c__tns__validate2: a c__tns__validate held in the PBAny throws
        // InvalidCastException despite having the same fields, while null gives null.
        return (c__tns__validate2)v.Value;
    }
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        // Fields are added in declaration order, which the PBAny conversion depends on.
        PBUnboundedAnyArray val0 = new PBUnboundedAnyArray();
        val0.Add(new PBAny(this.comp));
        val0.Add(new PBAny(this.u));
        val0.Add(new PBAny(this.p));
        return val0;
    }
    public PBString comp = PBString.DefaultValue;
    public PBString u = PBString.DefaultValue;
    public PBString p = PBString.DefaultValue;
    public c__tns__validate2()
    {
    }
}
/// <summary>
/// Packed sequential layout with the default Ansi CharSet, so the strings marshal as single-byte
/// strings.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__validate2")]
public struct c__tns__validate2_ansi
{
    public  string comp;
    public  string u;
    public  string p;
    public static implicit operator c__tns__validate2_ansi(c__tns__validate2 other)
    {
        return new c__tns__validate2_ansi() {comp = (string)other.comp, u = (string)other.u, p = (string)other.p};
    }
    public static implicit operator c__tns__validate2(c__tns__validate2_ansi other)
    {
        c__tns__validate2 ret = new c__tns__validate2();
        ret.comp = (PBString)other.comp;
        ret.u = (PBString)other.u;
        ret.p = (PBString)other.p;
        return ret;
    }
}
/// <summary>
/// Unicode twin of the ansi struct; the strings marshal as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
[PBStructureLayout("tns__validate2")]
public struct c__tns__validate2_unicode
{
    public  string comp;
    public  string u;
    public  string p;
    public static implicit operator c__tns__validate2_unicode(c__tns__validate2 other)
    {
        return new c__tns__validate2_unicode() {comp = (string)other.comp, u = (string)other.u, p = (string)other.p};
    }
    public static implicit operator c__tns__validate2(c__tns__validate2_unicode other)
    {
        c__tns__validate2 ret = new c__tns__validate2();
        ret.comp = (PBString)other.comp;
        ret.u = (PBString)other.u;
        ret.p = (PBString)other.p;
        return ret;
    }
}
