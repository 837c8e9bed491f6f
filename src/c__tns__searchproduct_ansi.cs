/// <summary>
/// Holds comp and code as plain strings marshaled with the default ANSI character set. Implicit
/// operators copy both fields to and from c__tns__searchproduct. Sequential layout with Pack=1
/// keeps comp before code in memory.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1), Sybase.PowerBuilder.PBStructureLayout("tns__searchproduct")]
public struct c__tns__searchproduct_ansi {
    public string comp;
    public string code;
    public static implicit operator c__tns__searchproduct_ansi(c__tns__searchproduct other)
    {
        return new c__tns__searchproduct_ansi() { comp = (string)other.comp, code = (string)other.code };
    }

    public static implicit operator c__tns__searchproduct(c__tns__searchproduct_ansi other)
    {
        c__tns__searchproduct value = new c__tns__searchproduct();
        value.comp = (Sybase.PowerBuilder.PBString)other.comp;
        value.code = (Sybase.PowerBuilder.PBString)other.code;
        return value;
    }

}
