/// <summary>
/// Holds comp, u and name as plain strings for marshaling with the default ANSI character set.
/// Implicit operators copy the values to and from c__tns__searchcustomer. Sequential layout with
/// Pack=1 makes field order part of the native layout.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1), Sybase.PowerBuilder.PBStructureLayout("tns__searchcustomer")]
public struct c__tns__searchcustomer_ansi {
    public string comp;
    public string u;
    public string name;
    public static implicit operator c__tns__searchcustomer_ansi(c__tns__searchcustomer other)
    {
        return new c__tns__searchcustomer_ansi() { comp = (string)other.comp, u = (string)other.u, name = (string)other.name };
    }

    /// <summary>
    /// Starts from a newly constructed structure and then overwrites all three fields.
    /// </summary>
    public static implicit operator c__tns__searchcustomer(c__tns__searchcustomer_ansi other)
    {
        c__tns__searchcustomer value = new c__tns__searchcustomer();
        value.comp = (Sybase.PowerBuilder.PBString)other.comp;
        value.u = (Sybase.PowerBuilder.PBString)other.u;
        value.name = (Sybase.PowerBuilder.PBString)other.name;
        return value;
    }

}
