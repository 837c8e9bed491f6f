/// <summary>
/// Holds comp, u and name as PBString fields of a PowerBuilder structure, and converts the
/// structure to and from the untyped PBAny form. ToUnboundedAnyArray packs the fields into an
/// any-array in the order comp, u, name. The explicit cast from PBAny unpacks such an array by
/// position, 1 to 3, so the two methods must keep the same field order.
/// </summary>
[Sybase.PowerBuilder.PBGroup("tns__searchcustomer", Sybase.PowerBuilder.PBGroupType.Structure, "", @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null, "webservice")]
public class c__tns__searchcustomer : Sybase.PowerBuilder.PBStructure {
    public Sybase.PowerBuilder.PBString comp;
    public Sybase.PowerBuilder.PBString u;
    public Sybase.PowerBuilder.PBString name;
    /// <summary>
    /// Starts each field at PBString.DefaultValue instead of leaving it unassigned.
    /// </summary>
    public c__tns__searchcustomer() {
        comp = Sybase.PowerBuilder.PBString.DefaultValue;
        u = Sybase.PowerBuilder.PBString.DefaultValue;
        name = Sybase.PowerBuilder.PBString.DefaultValue;
    }

    /// <summary>
    /// base.Clone creates the copy, and the assignments then set each field from this instance, so
    /// a field added to the class also needs a line here.
    /// </summary>
    public override object Clone() {
        c__tns__searchcustomer value = (c__tns__searchcustomer)base.Clone(); 
        value.comp = this.comp;
        value.u = this.u;
        value.name = this.name;
        return value;
    }

    /// <summary>
    /// If the PBAny wraps an unbounded array, a new structure is filled from elements 1, 2 and 3;
    /// for example "X", "Y", "Z" give comp "X", u "Y" and name "Z". Any other value is cast
    /// straight to this type.
    /// </summary>
    public static explicit operator c__tns__searchcustomer(Sybase.PowerBuilder.PBAny v)
    {
        if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
        {
            Sybase.PowerBuilder.PBUnboundedArray array = (Sybase.PowerBuilder.PBUnboundedArray) (Sybase.PowerBuilder.PBArray)v;
            c__tns__searchcustomer value = new c__tns__searchcustomer();
            value.comp = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[1]);
            value.u = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[2]);
            value.name = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[3]);
            return value;
        }
        return (c__tns__searchcustomer)v.Value;
    }

    /// <summary>
    /// Each field is wrapped in its own PBAny, so the array always has three elements.
    /// </summary>
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
        Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        array.Add(new Sybase.PowerBuilder.PBAny(this.comp));
        array.Add(new Sybase.PowerBuilder.PBAny(this.u));
        array.Add(new Sybase.PowerBuilder.PBAny(this.name));
        return array;
    }

}
