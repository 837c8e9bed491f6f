/*
 * Returns the distinct Name01 values from InfEmp for one company code as text built by wf_data, or
 * an "error: ..." string. It connects through newconnectdb on the application's shared sqlca,
 * builds a datastore from SQL-generated grid syntax, retrieves, and converts the datastore's XML
 * into the result.
 */
using PB = Sybase.PowerBuilder;

public partial class c__n_webservice : PB.PBNonVisualObject {
    [PB.PBFunction("selectallemp",new string[]{"string","string","string"},PB.PBModifier.Public,PB.PBFunctionType.kUserFunction)]
    public virtual PB.PBString selectallemp(PB.PBString d,PB.PBString comp,PB.PBString lang) {
        PB.PBString ls_ret = default(PB.PBString);
        PB.PBString b = default(PB.PBString);
        PB.PBString c = default(PB.PBString);
        PB.PBString e = default(PB.PBString);
        PB.PBLong f = default(PB.PBLong);
        
        PB.WinWebDataWindowCommon.PBDataStore g = null;
        g = (PB.WinWebDataWindowCommon.PBDataStore)(CreateInstance(typeof(PB.WinWebDataWindowCommon.PBDataStore), new object[0]));
        // A null or blank lang falls back to "en"; the two query branches differ only in
        // whitespace.
        if (PB.PBSystemFunctions.IsNull((PB.PBAny)(lang))  | (PB.PBSystemFunctions.Trim(lang) == new PB.PBString("")))
        {
            lang = "en";
        }
        // Only a result of exactly "1" allows retrieval; any other text is returned with "error: "
        // prefixed.
        ls_ret = newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
        if (PB.PBSystemFunctions.Lower(PB.PBSystemFunctions.Trim(lang)) == new PB.PBString("en"))
        {
            // comp is escaped before being placed inside the quoted literal.
            e = " SELECT DISTINCT Name01 FROM InfEmp WITH (nolock) WHERE Comp_Code='"  + EscapeSqlLiteral(comp)  + "' "+
            " ORDER BY Name01"+
            "  ";
        }
        else
        {
            e = " SELECT DISTINCT Name01 FROM InfEmp WITH (nolock) WHERE Comp_Code='"  + EscapeSqlLiteral(comp)  + "' "+
            "ORDER BY Name01"+
            "  ";
        }
        if (ls_ret == ("1"))
        {
            // SyntaxFromSQL writes any error text into c, which is not checked.
            g.Create((c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(e, "style(type=grid),column(font.facename='arial',font.size=60))",ref c)));
            g.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
            f = g.Retrieve();
            // Zero rows and negative error codes both produce "error: no row return".
            if (f > 0)
            {
                b = g.Describe("datawindow.data.XML");
                ls_ret = wf_data(b,1);
                
            }else {
                ls_ret = "error: no row return";
            }
        }else {
            ls_ret = "error: " + ls_ret;
        }
        ((PB.IPBSession)PB.Web.PBSession.CurrentSession).DestroyObject((System.Object)(g));
        return ls_ret;
    }

}
