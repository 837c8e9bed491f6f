/// <summary>
/// Holds comp and code as PBString fields of a PowerBuilder structure. ToUnboundedAnyArray packs
/// them into a two-element any-array, comp first. The explicit cast from PBAny unpacks that shape
/// from positions 1 and 2, or else casts the wrapped value directly.
/// </summary>
[Sybase.PowerBuilder.PBGroup("tns__searchproduct", Sybase.PowerBuilder.PBGroupType.Structure, "", @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null, "webservice")]
public class c__tns__searchproduct : Sybase.PowerBuilder.PBStructure {
    public Sybase.PowerBuilder.PBString comp;
    public Sybase.PowerBuilder.PBString code;
    /// <summary>
    /// Both fields start at PBString.DefaultValue.
    /// </summary>
    public c__tns__searchproduct() {
        comp = Sybase.PowerBuilder.PBString.DefaultValue;
        code = Sybase.PowerBuilder.PBString.DefaultValue;
    }

    /// <summary>
    /// base.Clone makes the copy, and comp and code are then set from this instance.
    /// </summary>
    public override object Clone() {
        c__tns__searchproduct value = (c__tns__searchproduct)base.Clone(); 
        value.comp = this.comp;
        value.code = this.code;
        return value;
    }

    /// <summary>
    /// For an array value, element 1 becomes comp and element 2 becomes code; for example "P1",
    /// "Q7" give comp "P1" and code "Q7".
    /// </summary>
    public static explicit operator c__tns__searchproduct(Sybase.PowerBuilder.PBAny v)
    {
        if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
        {
            Sybase.PowerBuilder.PBUnboundedArray array = (Sybase.PowerBuilder.PBUnboundedArray) (Sybase.PowerBuilder.PBArray)v;
            c__tns__searchproduct value = new c__tns__searchproduct();
            value.comp = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[1]);
            value.code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[2]);
            return value;
        }
        return (c__tns__searchproduct)v.Value;
    }

    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
        Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        array.Add(new Sybase.PowerBuilder.PBAny(this.comp));
        array.Add(new Sybase.PowerBuilder.PBAny(this.code));
        return array;
    }

}
