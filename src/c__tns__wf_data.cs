/*
 * Holds a string, ls_data, and a PBLong, ls_col, as a PowerBuilder structure. It converts to and
 * from a two-element any-array and two packed marshaling structs in which ls_col becomes a 32-bit
 * int. Array position 1 is ls_data and position 2 is ls_col in both directions.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
[PBGroup("tns__wf_data", PBGroupType.Structure, ""
, @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null
, "webservice"
)]
public class c__tns__wf_data : PBStructure
{
    public override object Clone()
    {
        // Both fields are copied onto the instance that base.Clone returns.
        c__tns__wf_data ret = (c__tns__wf_data)base.Clone();
        ret.ls_data = this.ls_data;
        ret.ls_col = this.ls_col;
        return ret;
    }
    public static explicit operator c__tns__wf_data(PBAny v)
    {
        if ((v.Value is PBUnboundedArray))
        {
            PBUnboundedArray unboundedVal = (PBUnboundedArray)(PBArray)v;
            c__tns__wf_data typedVal = new c__tns__wf_data();
            typedVal.ls_data = (PBString)(PBAny)unboundedVal[1];
            // The second element is cast to PBLong rather than PBString.
            typedVal.ls_col = (PBLong)(PBAny)unboundedVal[2];
            return typedVal;
        }
        // Values other than unbounded arrays are cast directly: null gives null, and another type
        // throws InvalidCastException.
        return (c__tns__wf_data)v.Value;
    }
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray val0 = new PBUnboundedAnyArray();
        val0.Add(new PBAny(this.ls_data));
        val0.Add(new PBAny(this.ls_col));
        return val0;
    }
    public PBString ls_data = PBString.DefaultValue;
    public PBLong ls_col = PBLong.DefaultValue;
    public c__tns__wf_data()
    {
    }
}
/// <summary>
/// With Pack = 1 the int follows the string pointer with no padding, in declaration order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__wf_data")]
public struct c__tns__wf_data_ansi
{
    public  string ls_data;
    public  int ls_col;
    public static implicit operator c__tns__wf_data_ansi(c__tns__wf_data other)
    {
        // ls_col is cast from PBLong to int here and back to PBLong in the reverse operator.
        return new c__tns__wf_data_ansi() {ls_data = (string)other.ls_data, ls_col = (int)other.ls_col};
    }
    public static implicit operator c__tns__wf_data(c__tns__wf_data_ansi other)
    {
        c__tns__wf_data ret = new c__tns__wf_data();
        ret.ls_data = (PBString)other.ls_data;
        ret.ls_col = (PBLong)other.ls_col;
        return ret;
    }
}
/// <summary>
/// Same two fields, with ls_data marshaled as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
[PBStructureLayout("tns__wf_data")]
public struct c__tns__wf_data_unicode
{
    public  string ls_data;
    public  int ls_col;
    public static implicit operator c__tns__wf_data_unicode(c__tns__wf_data other)
    {
        return new c__tns__wf_data_unicode() {ls_data = (string)other.ls_data, ls_col = (int)other.ls_col};
    }
    public static implicit operator c__tns__wf_data(c__tns__wf_data_unicode other)
    {
        c__tns__wf_data ret = new c__tns__wf_data();
        ret.ls_data = (PBString)other.ls_data;
        ret.ls_col = (PBLong)other.ls_col;
        return ret;
    }
}
