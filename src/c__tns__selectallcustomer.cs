/// <summary>
/// Holds comp and u as PBString fields of a PowerBuilder structure. ToUnboundedAnyArray packs them
/// into a two-element any-array, comp first. The explicit cast from PBAny reads that shape back
/// from positions 1 and 2, or else casts the wrapped value directly to this type.
/// </summary>
[Sybase.PowerBuilder.PBGroup("tns__selectallcustomer", Sybase.PowerBuilder.PBGroupType.Structure, "", @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null, "webservice")]
public class c__tns__selectallcustomer : Sybase.PowerBuilder.PBStructure {
    public Sybase.PowerBuilder.PBString comp;
    public Sybase.PowerBuilder.PBString u;
    /// <summary>
    /// Both fields start at PBString.DefaultValue.
    /// </summary>
    public c__tns__selectallcustomer() {
        comp = Sybase.PowerBuilder.PBString.DefaultValue;
        u = Sybase.PowerBuilder.PBString.DefaultValue;
    }

    /// <summary>
    /// base.Clone creates the copy, and comp and u are then assigned from this instance.
    /// </summary>
    public override object Clone() {
        c__tns__selectallcustomer value = (c__tns__selectallcustomer)base.Clone(); 
        value.comp = this.comp;
        value.u = this.u;
        return value;
    }

    /// <summary>
    /// For an array value, element 1 becomes comp and element 2 becomes u; for example "A", "B"
    /// give comp "A" and u "B".
    /// </summary>
    public static explicit operator c__tns__selectallcustomer(Sybase.PowerBuilder.PBAny v)
    {
        if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
        {
            Sybase.PowerBuilder.PBUnboundedArray array = (Sybase.PowerBuilder.PBUnboundedArray) (Sybase.PowerBuilder.PBArray)v;
            c__tns__selectallcustomer value = new c__tns__selectallcustomer();
            value.comp = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[1]);
            value.u = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[2]);
            return value;
        }
        return (c__tns__selectallcustomer)v.Value;
    }

    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
        Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        array.Add(new Sybase.PowerBuilder.PBAny(this.comp));
        array.Add(new Sybase.PowerBuilder.PBAny(this.u));
        return array;
    }

}
