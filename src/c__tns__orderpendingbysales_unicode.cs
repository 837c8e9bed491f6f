/// <summary>
/// Mirrors the PowerBuilder structure c__tns__orderpendingbysales as a struct of plain .NET strings
/// marshaled as Unicode. Two implicit operators copy comp, sales, code, page and pagesize across by
/// name, in both directions. Sequential layout with Pack=1 keeps the fields in declaration order
/// with no padding, so reordering them changes the native layout.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode), Sybase.PowerBuilder.PBStructureLayout("tns__orderpendingbysales")]
public struct c__tns__orderpendingbysales_unicode {
    public string comp;
    public string sales;
    public string code;
    public string page;
    public string pagesize;
    /// <summary>
    /// Casts each PBString to string one field at a time, so a field added to either type also
    /// needs an entry here and in the reverse operator.
    /// </summary>
    public static implicit operator c__tns__orderpendingbysales_unicode(c__tns__orderpendingbysales other)
    {
        return new c__tns__orderpendingbysales_unicode() { comp = (string)other.comp, sales = (string)other.sales, code = (string)other.code, page = (string)other.page, pagesize = (string)other.pagesize };
    }

    /// <summary>
    /// Builds a fresh structure through its constructor and then overwrites all five fields from
    /// the struct.
    /// </summary>
    public static implicit operator c__tns__orderpendingbysales(c__tns__orderpendingbysales_unicode other)
    {
        c__tns__orderpendingbysales value = new c__tns__orderpendingbysales();
        value.comp = (Sybase.PowerBuilder.PBString)other.comp;
        value.sales = (Sybase.PowerBuilder.PBString)other.sales;
        value.code = (Sybase.PowerBuilder.PBString)other.code;
        value.page = (Sybase.PowerBuilder.PBString)other.page;
        value.pagesize = (Sybase.PowerBuilder.PBString)other.pagesize;
        return value;
    }

}
