/// <summary>
/// Holds comp, desc, page and pagesize as PBString fields of a PowerBuilder structure.
/// ToUnboundedAnyArray writes them in that order. The explicit cast from PBAny reads an array back
/// from positions 1 to 4, so both must keep the same order. page and pagesize stay strings, so
/// nothing here validates them.
/// </summary>
[Sybase.PowerBuilder.PBGroup("tns__searchproductbyname", Sybase.PowerBuilder.PBGroupType.Structure, "", @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null, "webservice")]
public class c__tns__searchproductbyname : Sybase.PowerBuilder.PBStructure {
    public Sybase.PowerBuilder.PBString comp;
    public Sybase.PowerBuilder.PBString desc;
    public Sybase.PowerBuilder.PBString page;
    public Sybase.PowerBuilder.PBString pagesize;
    /// <summary>
    /// All four fields start at PBString.DefaultValue.
    /// </summary>
    public c__tns__searchproductbyname() {
        comp = Sybase.PowerBuilder.PBString.DefaultValue;
        desc = Sybase.PowerBuilder.PBString.DefaultValue;
        page = Sybase.PowerBuilder.PBString.DefaultValue;
        pagesize = Sybase.PowerBuilder.PBString.DefaultValue;
    }

    /// <summary>
    /// base.Clone creates the instance, and each field is then copied from this one, so new fields
    /// need a line here.
    /// </summary>
    public override object Clone() {
        c__tns__searchproductbyname value = (c__tns__searchproductbyname)base.Clone(); 
        value.comp = this.comp;
        value.desc = this.desc;
        value.page = this.page;
        value.pagesize = this.pagesize;
        return value;
    }

    /// <summary>
    /// For an array value, element 1 is comp, 2 is desc, 3 is page and 4 is pagesize; with "C",
    /// "bolt", "1", "20", desc becomes "bolt". Any other value is cast straight to this type.
    /// </summary>
    public static explicit operator c__tns__searchproductbyname(Sybase.PowerBuilder.PBAny v)
    {
        if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
        {
            Sybase.PowerBuilder.PBUnboundedArray array = (Sybase.PowerBuilder.PBUnboundedArray) (Sybase.PowerBuilder.PBArray)v;
            c__tns__searchproductbyname value = new c__tns__searchproductbyname();
            value.comp = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[1]);
            value.desc = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[2]);
            value.page = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[3]);
            value.pagesize = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[4]);
            return value;
        }
        return (c__tns__searchproductbyname)v.Value;
    }

    /// <summary>
    /// Element order here must match the indices read by the explicit cast.
    /// </summary>
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
        Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        array.Add(new Sybase.PowerBuilder.PBAny(this.comp));
        array.Add(new Sybase.PowerBuilder.PBAny(this.desc));
        array.Add(new Sybase.PowerBuilder.PBAny(this.page));
        array.Add(new Sybase.PowerBuilder.PBAny(this.pagesize));
        return array;
    }

}
