/// <summary>
/// Same two fields as the ANSI struct, but marshaled as UTF-16 because of CharSet.Unicode. Implicit
/// operators copy comp and u to and from c__tns__selectallcustomer. Sequential layout with Pack=1
/// keeps comp first in memory.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode), Sybase.PowerBuilder.PBStructureLayout("tns__selectallcustomer")]
public struct c__tns__selectallcustomer_unicode {
    public string comp;
    public string u;
    public static implicit operator c__tns__selectallcustomer_unicode(c__tns__selectallcustomer other)
    {
        return new c__tns__selectallcustomer_unicode() { comp = (string)other.comp, u = (string)other.u };
    }

    public static implicit operator c__tns__selectallcustomer(c__tns__selectallcustomer_unicode other)
    {
        c__tns__selectallcustomer value = new c__tns__selectallcustomer();
        value.comp = (Sybase.PowerBuilder.PBString)other.comp;
        value.u = (Sybase.PowerBuilder.PBString)other.u;
        return value;
    }

}
