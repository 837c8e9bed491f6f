/// <summary>
/// Holds five PBString fields, comp, u, s, e and code, as a PowerBuilder structure and moves them
/// to and from the PBAny form. ToUnboundedAnyArray writes the fields in declaration order. The
/// explicit cast from PBAny reads them back from array positions 1 to 5. Any change to the fields
/// has to be made in the constructor, Clone, the cast and ToUnboundedAnyArray together.
/// </summary>
[Sybase.PowerBuilder.PBGroup("tns__searchhistory", Sybase.PowerBuilder.PBGroupType.Structure, "", @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null, "webservice")]
public class c__tns__searchhistory : Sybase.PowerBuilder.PBStructure {
    public Sybase.PowerBuilder.PBString comp;
    public Sybase.PowerBuilder.PBString u;
    public Sybase.PowerBuilder.PBString s;
    public Sybase.PowerBuilder.PBString e;
    public Sybase.PowerBuilder.PBString code;
    /// <summary>
    /// Each field starts at PBString.DefaultValue, so a new instance has no unassigned members.
    /// </summary>
    public c__tns__searchhistory() {
        comp = Sybase.PowerBuilder.PBString.DefaultValue;
        u = Sybase.PowerBuilder.PBString.DefaultValue;
        s = Sybase.PowerBuilder.PBString.DefaultValue;
        e = Sybase.PowerBuilder.PBString.DefaultValue;
        code = Sybase.PowerBuilder.PBString.DefaultValue;
    }

    /// <summary>
    /// base.Clone produces the instance, and the five assignments then copy this object's fields
    /// onto it.
    /// </summary>
    public override object Clone() {
        c__tns__searchhistory value = (c__tns__searchhistory)base.Clone(); 
        value.comp = this.comp;
        value.u = this.u;
        value.s = this.s;
        value.e = this.e;
        value.code = this.code;
        return value;
    }

    /// <summary>
    /// An unbounded-array value is read by position: element 1 goes to comp, 2 to u, 3 to s, 4 to e
    /// and 5 to code. With elements "A" to "E", s becomes "C". Any other value is cast directly to
    /// this type.
    /// </summary>
    public static explicit operator c__tns__searchhistory(Sybase.PowerBuilder.PBAny v)
    {
        if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
        {
            Sybase.PowerBuilder.PBUnboundedArray array = (Sybase.PowerBuilder.PBUnboundedArray) (Sybase.PowerBuilder.PBArray)v;
            c__tns__searchhistory value = new c__tns__searchhistory();
            value.comp = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[1]);
            value.u = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[2]);
            value.s = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[3]);
            value.e = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[4]);
            value.code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[5]);
            return value;
        }
        return (c__tns__searchhistory)v.Value;
    }

    /// <summary>
    /// The order of these Add calls must match the array indices used by the explicit cast above.
    /// </summary>
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
        Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        array.Add(new Sybase.PowerBuilder.PBAny(this.comp));
        array.Add(new Sybase.PowerBuilder.PBAny(this.u));
        array.Add(new Sybase.PowerBuilder.PBAny(this.s));
        array.Add(new Sybase.PowerBuilder.PBAny(this.e));
        array.Add(new Sybase.PowerBuilder.PBAny(this.code));
        return array;
    }

}
