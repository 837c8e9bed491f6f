/// <summary>
/// Same two fields as the ANSI struct, but marshaled as UTF-16 because of CharSet.Unicode. Implicit
/// operators copy comp and code to and from c__tns__searchproduct. Sequential layout with Pack=1
/// keeps comp before code.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode), Sybase.PowerBuilder.PBStructureLayout("tns__searchproduct")]
public struct c__tns__searchproduct_unicode {
    public string comp;
    public string code;
    public static implicit operator c__tns__searchproduct_unicode(c__tns__searchproduct other)
    {
        return new c__tns__searchproduct_unicode() { comp = (string)other.comp, code = (string)other.code };
    }

    public static implicit operator c__tns__searchproduct(c__tns__searchproduct_unicode other)
    {
        c__tns__searchproduct value = new c__tns__searchproduct();
        value.comp = (Sybase.PowerBuilder.PBString)other.comp;
        value.code = (Sybase.PowerBuilder.PBString)other.code;
        return value;
    }

}
