/// <summary>
/// Holds comp and u as plain strings marshaled with the default ANSI character set. Implicit
/// operators copy both fields to and from c__tns__selectallcustomer. Sequential layout with Pack=1
/// keeps comp before u.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1), Sybase.PowerBuilder.PBStructureLayout("tns__selectallcustomer")]
public struct c__tns__selectallcustomer_ansi {
    public string comp;
    public string u;
    public static implicit operator c__tns__selectallcustomer_ansi(c__tns__selectallcustomer other)
    {
        return new c__tns__selectallcustomer_ansi() { comp = (string)other.comp, u = (string)other.u };
    }

    public static implicit operator c__tns__selectallcustomer(c__tns__selectallcustomer_ansi other)
    {
        c__tns__selectallcustomer value = new c__tns__selectallcustomer();
        value.comp = (Sybase.PowerBuilder.PBString)other.comp;
        value.u = (Sybase.PowerBuilder.PBString)other.u;
        return value;
    }

}
