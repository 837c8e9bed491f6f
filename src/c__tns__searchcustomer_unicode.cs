/// <summary>
/// Same shape as the ANSI struct, but CharSet.Unicode marshals comp, u and name as UTF-16 strings.
/// Implicit operators convert to and from c__tns__searchcustomer field by field. Sequential layout
/// with Pack=1 fixes the field order in memory.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode), Sybase.PowerBuilder.PBStructureLayout("tns__searchcustomer")]
public struct c__tns__searchcustomer_unicode {
    public string comp;
    public string u;
    public string name;
    public static implicit operator c__tns__searchcustomer_unicode(c__tns__searchcustomer other)
    {
        return new c__tns__searchcustomer_unicode() { comp = (string)other.comp, u = (string)other.u, name = (string)other.name };
    }

    /// <summary>
    /// Assigns the three fields after construction, so the constructor defaults are replaced.
    /// </summary>
    public static implicit operator c__tns__searchcustomer(c__tns__searchcustomer_unicode other)
    {
        c__tns__searchcustomer value = new c__tns__searchcustomer();
        value.comp = (Sybase.PowerBuilder.PBString)other.comp;
        value.u = (Sybase.PowerBuilder.PBString)other.u;
        value.name = (Sybase.PowerBuilder.PBString)other.name;
        return value;
    }

}
