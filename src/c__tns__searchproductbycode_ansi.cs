/// <summary>
/// Holds comp, code, page and pagesize as plain strings marshaled with the default ANSI character
/// set. Implicit operators copy all four fields to and from c__tns__searchproductbycode. Sequential
/// layout with Pack=1 makes field order part of the native layout.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1), Sybase.PowerBuilder.PBStructureLayout("tns__searchproductbycode")]
public struct c__tns__searchproductbycode_ansi {
    public string comp;
    public string code;
    public string page;
    public string pagesize;
    /// <summary>
    /// page and pagesize pass through as text, with no numeric conversion.
    /// </summary>
    public static implicit operator c__tns__searchproductbycode_ansi(c__tns__searchproductbycode other)
    {
        return new c__tns__searchproductbycode_ansi() { comp = (string)other.comp, code = (string)other.code, page = (string)other.page, pagesize = (string)other.pagesize };
    }

    public static implicit operator c__tns__searchproductbycode(c__tns__searchproductbycode_ansi other)
    {
        c__tns__searchproductbycode value = new c__tns__searchproductbycode();
        value.comp = (Sybase.PowerBuilder.PBString)other.comp;
        value.code = (Sybase.PowerBuilder.PBString)other.code;
        value.page = (Sybase.PowerBuilder.PBString)other.page;
        value.pagesize = (Sybase.PowerBuilder.PBString)other.pagesize;
        return value;
    }

}
