/// <summary>
/// Holds comp, code, page and pagesize as PBString fields of a PowerBuilder structure.
/// ToUnboundedAnyArray writes them in that order into an any-array. The explicit cast from PBAny
/// reads an array back from positions 1 to 4, so the two must stay aligned. page and pagesize are
/// kept as strings, so nothing here parses them or checks their range.
/// </summary>
[Sybase.PowerBuilder.PBGroup("tns__searchproductbycode", Sybase.PowerBuilder.PBGroupType.Structure, "", @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null, "webservice")]
public class c__tns__searchproductbycode : Sybase.PowerBuilder.PBStructure {
    public Sybase.PowerBuilder.PBString comp;
    public Sybase.PowerBuilder.PBString code;
    public Sybase.PowerBuilder.PBString page;
    public Sybase.PowerBuilder.PBString pagesize;
    /// <summary>
    /// Every field starts at PBString.DefaultValue.
    /// </summary>
    public c__tns__searchproductbycode() {
        comp = Sybase.PowerBuilder.PBString.DefaultValue;
        code = Sybase.PowerBuilder.PBString.DefaultValue;
        page = Sybase.PowerBuilder.PBString.DefaultValue;
        pagesize = Sybase.PowerBuilder.PBString.DefaultValue;
    }

    /// <summary>
    /// After base.Clone returns the new instance, all four fields are assigned from this one.
    /// </summary>
    public override object Clone() {
        c__tns__searchproductbycode value = (c__tns__searchproductbycode)base.Clone(); 
        value.comp = this.comp;
        value.code = this.code;
        value.page = this.page;
        value.pagesize = this.pagesize;
        return value;
    }

    /// <summary>
    /// An array value maps by position: for elements "C", "X9", "2", "50", comp is "C", code "X9",
    /// page "2" and pagesize "50". Any other value is cast directly to this type.
    /// </summary>
    public static explicit operator c__tns__searchproductbycode(Sybase.PowerBuilder.PBAny v)
    {
        if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
        {
            Sybase.PowerBuilder.PBUnboundedArray array = (Sybase.PowerBuilder.PBUnboundedArray) (Sybase.PowerBuilder.PBArray)v;
            c__tns__searchproductbycode value = new c__tns__searchproductbycode();
            value.comp = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[1]);
            value.code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[2]);
            value.page = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[3]);
            value.pagesize = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[4]);
            return value;
        }
        return (c__tns__searchproductbycode)v.Value;
    }

    /// <summary>
    /// The Add calls follow field declaration order, which the explicit cast relies on.
    /// </summary>
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
        Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        array.Add(new Sybase.PowerBuilder.PBAny(this.comp));
        array.Add(new Sybase.PowerBuilder.PBAny(this.code));
        array.Add(new Sybase.PowerBuilder.PBAny(this.page));
        array.Add(new Sybase.PowerBuilder.PBAny(this.pagesize));
        return array;
    }

}
