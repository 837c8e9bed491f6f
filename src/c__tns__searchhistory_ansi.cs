/// <summary>
/// Holds comp, u, s, e and code as plain strings for marshaling with the default ANSI character
/// set. Implicit operators copy the fields to and from c__tns__searchhistory. Sequential layout
/// with Pack=1 makes the field order part of the native layout.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1), Sybase.PowerBuilder.PBStructureLayout("tns__searchhistory")]
public struct c__tns__searchhistory_ansi {
    public string comp;
    public string u;
    public string s;
    public string e;
    public string code;
    /// <summary>
    /// Each PBString is cast to string, and every field of the structure is copied by name.
    /// </summary>
    public static implicit operator c__tns__searchhistory_ansi(c__tns__searchhistory other)
    {
        return new c__tns__searchhistory_ansi() { comp = (string)other.comp, u = (string)other.u, s = (string)other.s, e = (string)other.e, code = (string)other.code };
    }

    public static implicit operator c__tns__searchhistory(c__tns__searchhistory_ansi other)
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
