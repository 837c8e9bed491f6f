/*
 * Represents a three-string PowerBuilder structure and moves it between a PBStructure class, a
 * positional PBUnboundedAnyArray and two packed structs for native marshaling. The PBAny
 * conversion reads array elements in the same order that ToUnboundedAnyArray writes them (comp, u,
 * comments), so the two round-trip. The ansi and unicode structs copy all three fields each way
 * and differ only in string encoding.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
[PBGroup("tns__sendcomments", PBGroupType.Structure, ""
, @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null
, "webservice"
)]
public class c__tns__sendcomments : PBStructure
{
    public override object Clone()
    {
        // base.Clone supplies the new instance, and every field is then assigned from the source;
        // a field not assigned here stays at its default in the clone.
        c__tns__sendcomments ret = (c__tns__sendcomments)base.Clone();
        ret.comp = this.comp;
        ret.u = this.u;
        ret.comments = this.comments;
        return ret;
    }
    public static explicit operator c__tns__sendcomments(PBAny v)
    {
        if ((v.Value is PBUnboundedArray))
        {
            PBUnboundedArray unboundedVal = (PBUnboundedArray)(PBArray)v;
            c__tns__sendcomments typedVal = new c__tns__sendcomments();
            // Element 1 fills comp, 2 fills u and 3 fills comments, matching the Add order in
            // ToUnboundedAnyArray.
            typedVal.comp = (PBString)(PBAny)unboundedVal[1];
            typedVal.u = (PBString)(PBAny)unboundedVal[2];
            typedVal.comments = (PBString)(PBAny)unboundedVal[3];
            return typedVal;
        }
        // A value that is not an unbounded array goes through a plain cast: null comes back as
        // null and any other type throws InvalidCastException.
        return (c__tns__sendcomments)v.Value;
    }
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray val0 = new PBUnboundedAnyArray();
        val0.Add(new PBAny(this.comp));
        val0.Add(new PBAny(this.u));
        val0.Add(new PBAny(this.comments));
        return val0;
    }
    public PBString comp = PBString.DefaultValue;
    public PBString u = PBString.DefaultValue;
    public PBString comments = PBString.DefaultValue;
    public c__tns__sendcomments()
    {
    }
}
/// <summary>
/// Pack = 1 leaves no padding and the default CharSet is Ansi, so each string marshals as a pointer
/// to a single-byte string, in declaration order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__sendcomments")]
public struct c__tns__sendcomments_ansi
{
    public  string comp;
    public  string u;
    public  string comments;
    public static implicit operator c__tns__sendcomments_ansi(c__tns__sendcomments other)
    {
        return new c__tns__sendcomments_ansi() {comp = (string)other.comp, u = (string)other.u, comments = (string)other.comments};
    }
    public static implicit operator c__tns__sendcomments(c__tns__sendcomments_ansi other)
    {
        c__tns__sendcomments ret = new c__tns__sendcomments();
        ret.comp = (PBString)other.comp;
        ret.u = (PBString)other.u;
        ret.comments = (PBString)other.comments;
        return ret;
    }
}
/// <summary>
/// Identical layout, but CharSet.Unicode marshals the strings as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
[PBStructureLayout("tns__sendcomments")]
public struct c__tns__sendcomments_unicode
{
    public  string comp;
    public  string u;
    public  string comments;
    public static implicit operator c__tns__sendcomments_unicode(c__tns__sendcomments other)
    {
        return new c__tns__sendcomments_unicode() {comp = (string)other.comp, u = (string)other.u, comments = (string)other.comments};
    }
    public static implicit operator c__tns__sendcomments(c__tns__sendcomments_unicode other)
    {
        c__tns__sendcomments ret = new c__tns__sendcomments();
        ret.comp = (PBString)other.comp;
        ret.u = (PBString)other.u;
        ret.comments = (PBString)other.comments;
        return ret;
    }
}
