/*
 * Holds comp, sales and orderno as strings in a PowerBuilder structure and converts between the
 * PBStructure class, a three-element PBUnboundedAnyArray and ansi and unicode marshaling structs.
 * orderno stays text in every form. The array order is comp, sales, orderno in both directions.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
[PBGroup("tns__updateapproval", PBGroupType.Structure, ""
, @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null
, "webservice"
)]
public class c__tns__updateapproval : PBStructure
{
    public override object Clone()
    {
        // base.Clone creates the copy, and the three assignments carry the field values over.
        c__tns__updateapproval ret = (c__tns__updateapproval)base.Clone();
        ret.comp = this.comp;
        ret.sales = this.sales;
        ret.orderno = this.orderno;
        return ret;
    }
    public static explicit operator c__tns__updateapproval(PBAny v)
    {
        // The is-check picks the path: unbounded arrays are unpacked by position, and everything
        // else is cast.
        if ((v.Value is PBUnboundedArray))
        {
            PBUnboundedArray unboundedVal = (PBUnboundedArray)(PBArray)v;
            c__tns__updateapproval typedVal = new c__tns__updateapproval();
            // Indexes 1, 2 and 3 are read in the same order in which ToUnboundedAnyArray adds
            // comp, sales and orderno; the two stay inverse only while both orders match.
            typedVal.comp = (PBString)(PBAny)unboundedVal[1];
            typedVal.sales = (PBString)(PBAny)unboundedVal[2];
            typedVal.orderno = (PBString)(PBAny)unboundedVal[3];
            return typedVal;
        }
        // A null value passes through as null, and a value of any other type throws
        // InvalidCastException.
        return (c__tns__updateapproval)v.Value;
    }
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray val0 = new PBUnboundedAnyArray();
        val0.Add(new PBAny(this.comp));
        val0.Add(new PBAny(this.sales));
        val0.Add(new PBAny(this.orderno));
        return val0;
    }
    public PBString comp = PBString.DefaultValue;
    public PBString sales = PBString.DefaultValue;
    public PBString orderno = PBString.DefaultValue;
    public c__tns__updateapproval()
    {
    }
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__updateapproval")]
public struct c__tns__updateapproval_ansi
{
    public  string comp;
    public  string sales;
    public  string orderno;
    public static implicit operator c__tns__updateapproval_ansi(c__tns__updateapproval other)
    {
        // The three PBString fields are cast to string and copied into a new struct value.
        return new c__tns__updateapproval_ansi() {comp = (string)other.comp, sales = (string)other.sales, orderno = (string)other.orderno};
    }
    public static implicit operator c__tns__updateapproval(c__tns__updateapproval_ansi other)
    {
        c__tns__updateapproval ret = new c__tns__updateapproval();
        ret.comp = (PBString)other.comp;
        ret.sales = (PBString)other.sales;
        ret.orderno = (PBString)other.orderno;
        return ret;
    }
}
/// <summary>
/// Unicode counterpart of the ansi struct above: same fields and packing, with strings marshaled as
/// UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
[PBStructureLayout("tns__updateapproval")]
public struct c__tns__updateapproval_unicode
{
    public  string comp;
    public  string sales;
    public  string orderno;
    public static implicit operator c__tns__updateapproval_unicode(c__tns__updateapproval other)
    {
        return new c__tns__updateapproval_unicode() {comp = (string)other.comp, sales = (string)other.sales, orderno = (string)other.orderno};
    }
    public static implicit operator c__tns__updateapproval(c__tns__updateapproval_unicode other)
    {
        // Fields of the new instance begin at PBString.DefaultValue, and each is overwritten from
        // the struct.
        c__tns__updateapproval ret = new c__tns__updateapproval();
        ret.comp = (PBString)other.comp;
        ret.sales = (PBString)other.sales;
        ret.orderno = (PBString)other.orderno;
        return ret;
    }
}
