/// <summary>
/// Holds the same four strings as the ANSI struct, marshaled as UTF-16 through CharSet.Unicode.
/// Implicit operators copy comp, code, page and pagesize to and from c__tns__searchproductbycode.
/// Sequential layout with Pack=1 keeps declaration order in memory.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode), Sybase.PowerBuilder.PBStructureLayout("tns__searchproductbycode")]
public struct c__tns__searchproductbycode_unicode {
    public string comp;
    public string code;
    public string page;
    public string pagesize;
    public static implicit operator c__tns__searchproductbycode_unicode(c__tns__searchproductbycode other)
    {
        return new c__tns__searchproductbycode_unicode() { comp = (string)other.comp, code = (string)other.code, page = (string)other.page, pagesize = (string)other.pagesize };
    }

    /// <summary>
    /// Builds a structure with default fields and then overwrites each one from the struct.
    /// </summary>
    public static implicit operator c__tns__searchproductbycode(c__tns__searchproductbycode_unicode other)
    {
        c__tns__searchproductbycode value = new c__tns__searchproductbycode();
        value.comp = (Sybase.PowerBuilder.PBString)other.comp;
        value.code = (Sybase.PowerBuilder.PBString)other.code;
        value.page = (Sybase.PowerBuilder.PBString)other.page;
        value.pagesize = (Sybase.PowerBuilder.PBString)other.pagesize;
        return value;
    }

}
