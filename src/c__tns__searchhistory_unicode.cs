/// <summary>
/// Holds the same five strings as the ANSI struct, but with CharSet.Unicode, so they marshal as
/// UTF-16. Implicit operators convert to and from c__tns__searchhistory field by field. Sequential
/// layout with Pack=1 fixes the field order.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode), Sybase.PowerBuilder.PBStructureLayout("tns__searchhistory")]
public struct c__tns__searchhistory_unicode {
    public string comp;
    public string u;
    public string s;
    public string e;
    public string code;
    public static implicit operator c__tns__searchhistory_unicode(c__tns__searchhistory other)
    {
        return new c__tns__searchhistory_unicode() { comp = (string)other.comp, u = (string)other.u, s = (string)other.s, e = (string)other.e, code = (string)other.code };
    }

    /// <summary>
    /// Constructs a structure and then overwrites comp, u, s, e and code from the struct's strings.
    /// </summary>
    public static implicit operator c__tns__searchhistory(c__tns__searchhistory_unicode other)
    {
        c__tns__searchhistory value = new c__tns__searchhistory();
        value.comp = (Sybase.PowerBuilder.PBString)other.comp;
        value.u = (Sybase.PowerBuilder.PBString)other.u;
        value.s = (Sybase.PowerBuilder.PBString)other.s;
        value.e = (Sybase.PowerBuilder.PBString)other.e;
        value.code = (Sybase.PowerBuilder.PBString)other.code;
        return value;
    }

}
