/*
 * Packs four string fields (comp, code, page and pagesize) into a PowerBuilder structure and
 * converts it to and from a four-element any-array and two sequentially laid-out marshaling
 * structs. The array conversion and ToUnboundedAnyArray share one field order, and the struct
 * operators copy all four fields in both directions.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
[PBGroup("tns__tmsorderlist", PBGroupType.Structure, ""
, @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null
, "webservice"
)]
public class c__tns__tmsorderlist : PBStructure
{
    public override object Clone()
    {
        // Assigns all four fields onto the copy that base.Clone returns.
        c__tns__tmsorderlist ret = (c__tns__tmsorderlist)base.Clone();
        ret.comp = this.comp;
        ret.code = this.code;
        ret.page = this.page;
        ret.pagesize = this.pagesize;
        return ret;
    }
    public static explicit operator c__tns__tmsorderlist(PBAny v)
    {
        if ((v.Value is PBUnboundedArray))
        {
            PBUnboundedArray unboundedVal = (PBUnboundedArray)(PBArray)v;
            c__tns__tmsorderlist typedVal = new c__tns__tmsorderlist();
            // Positions 1 to 4 map to comp, code, page and pagesize. page and pagesize are read as
            // PBString like the other two, so no numeric conversion happens.
            typedVal.comp = (PBString)(PBAny)unboundedVal[1];
            typedVal.code = (PBString)(PBAny)unboundedVal[2];
            typedVal.page = (PBString)(PBAny)unboundedVal[3];
            typedVal.pagesize = (PBString)(PBAny)unboundedVal[4];
            return typedVal;
        }
        // When the value is not an unbounded array it is cast directly, so null gives null and a
        // different type throws InvalidCastException.
        return (c__tns__tmsorderlist)v.Value;
    }
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        // The Add order fixes each field's position for the reverse conversion above.
        PBUnboundedAnyArray val0 = new PBUnboundedAnyArray();
        val0.Add(new PBAny(this.comp));
        val0.Add(new PBAny(this.code));
        val0.Add(new PBAny(this.page));
        val0.Add(new PBAny(this.pagesize));
        return val0;
    }
    public PBString comp = PBString.DefaultValue;
    public PBString code = PBString.DefaultValue;
    public PBString page = PBString.DefaultValue;
    public PBString pagesize = PBString.DefaultValue;
    public c__tns__tmsorderlist()
    {
    }
}
/// <summary>
/// Pack = 1 with the default Ansi CharSet gives four single-byte string pointers with no padding,
/// in declaration order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__tmsorderlist")]
public struct c__tns__tmsorderlist_ansi
{
    public  string comp;
    public  string code;
    public  string page;
    public  string pagesize;
    public static implicit operator c__tns__tmsorderlist_ansi(c__tns__tmsorderlist other)
    {
        // Converts by casting each PBString field to string.
        return new c__tns__tmsorderlist_ansi() {comp = (string)other.comp, code = (string)other.code, page = (string)other.page, pagesize = (string)other.pagesize};
    }
    public static implicit operator c__tns__tmsorderlist(c__tns__tmsorderlist_ansi other)
    {
        c__tns__tmsorderlist ret = new c__tns__tmsorderlist();
        ret.comp = (PBString)other.comp;
        ret.code = (PBString)other.code;
        ret.page = (PBString)other.page;
        ret.pagesize = (PBString)other.pagesize;
        return ret;
    }
}
/// <summary>
/// Same four-field layout as the ansi struct, with strings marshaled as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
[PBStructureLayout("tns__tmsorderlist")]
public struct c__tns__tmsorderlist_unicode
{
    public  string comp;
    public  string code;
    public  string page;
    public  string pagesize;
    public static implicit operator c__tns__tmsorderlist_unicode(c__tns__tmsorderlist other)
    {
        return new c__tns__tmsorderlist_unicode() {comp = (string)other.comp, code = (string)other.code, page = (string)other.page, pagesize = (string)other.pagesize};
    }
    /// <summary>
    /// Builds a new class instance whose fields start at their defaults and are then overwritten
    /// from the struct.
    /// </summary>
    public static implicit operator c__tns__tmsorderlist(c__tns__tmsorderlist_unicode other)
    {
        c__tns__tmsorderlist ret = new c__tns__tmsorderlist();
        ret.comp = (PBString)other.comp;
        ret.code = (PBString)other.code;
        ret.page = (PBString)other.page;
        ret.pagesize = (PBString)other.pagesize;
        return ret;
    }
}
