/// <summary>
/// Holds the same four strings as the ANSI struct, marshaled as UTF-16 through CharSet.Unicode.
/// Implicit operators copy comp, desc, page and pagesize to and from c__tns__searchproductbyname.
/// Sequential layout with Pack=1 keeps declaration order in memory.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode), Sybase.PowerBuilder.PBStructureLayout("tns__searchproductbyname")]
public struct c__tns__searchproductbyname_unicode {
    public string comp;
    public string desc;
    public string page;
    public string pagesize;
    public static implicit operator c__tns__searchproductbyname_unicode(c__tns__searchproductbyname other)
    {
        return new c__tns__searchproductbyname_unicode() { comp = (string)other.comp, desc = (string)other.desc, page = (string)other.page, pagesize = (string)other.pagesize };
    }

    /// <summary>
    /// Constructs a structure and then overwrites every field from the struct's strings.
    /// </summary>
    public static implicit operator c__tns__searchproductbyname(c__tns__searchproductbyname_unicode other)
    {
        c__tns__searchproductbyname value = new c__tns__searchproductbyname();
        value.comp = (Sybase.PowerBuilder.PBString)other.comp;
        value.desc = (Sybase.PowerBuilder.PBString)other.desc;
        value.page = (Sybase.PowerBuilder.PBString)other.page;
        value.pagesize = (Sybase.PowerBuilder.PBString)other.pagesize;
        return value;
    }

}
