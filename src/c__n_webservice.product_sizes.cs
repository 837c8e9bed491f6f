/*
 * Returns a product's sizes as formatted data, and reports whether product color and size detail
 * is enabled. selectproductsize first reads the customer's level from MsCust, then queries a size
 * view filtered by company, product, color and that level. It builds a DataStore from the query,
 * retrieves the rows, and passes the XML export to wf_data. Every quoted value in the size query
 * goes through EscapeSqlLiteral. isenableproductcolorsize answers only from the global setting
 * AppEnableProductDetail.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

/// <summary>
/// PowerBuilder non-visual object n_webservice. 
/// </summary>
public partial class c__n_webservice : PBNonVisualObject
{
    #region Methods

    /// <summary>
    /// PowerBuilder non-visual object function selectproductsize.
    /// </summary>
    [PBFunction("selectproductsize", new string[] { "string", "string", "string", "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString selectproductsize(PBString d, PBString comp, PBString u, PBString cus, PBString pcode, PBString color, PBString lang)
    {
        // ret also receives any error text from SyntaxFromSQL before it is overwritten with the
        // final result.
        PBString ret = PBString.DefaultValue;
        PBString db_connect = PBString.DefaultValue;
        PBString prdstr = PBString.DefaultValue;
        PBString sqlprdstr = PBString.DefaultValue;
        PBString cus_lvl = PBString.DefaultValue;
        PBLong rtn = PBLong.DefaultValue;
        PBDataStore ds = null;

        ds = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
        // A null or blank customer becomes an empty string, so the level lookup below compares
        // against '' instead of NULL.
        if ((PBBoolean)((PBBoolean)(PBSystemFunctions.IsNull((PBAny)cus) | (PBSystemFunctions.Trim((PBString)cus) == new PBString(""))))) {
            cus = new PBString(""); }

        // A missing language falls back to "en", which selects the English view below.
        if ((PBBoolean)((PBBoolean)(PBSystemFunctions.IsNull((PBAny)lang) | (PBSystemFunctions.Trim((PBString)lang) == new PBString(""))))) {
            lang = new PBString("en"); }

        if ((PBBoolean)((PBBoolean)(PBSystemFunctions.IsNull((PBAny)color) | (PBSystemFunctions.Trim((PBString)color) == new PBString(""))))) {
            color = new PBString(""); }

        // The returned text is checked against "1" further down, and any other value is returned
        // after "error: ".
        db_connect = newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
        IPBValue[] selectOutput = new IPBValue[1];
        selectOutput[0] = (IPBValue)cus_lvl;
        IntPtr runtimeThis = ((PBSessionBase)PBSession.CurrentSession).RTThis;
        // The lookup passes comp and cus as bound values rather than splicing them into the text,
        // and it reads only a 'C'-type customer row.
        DBStatement selectStatement = new DBStatement(new string[] {"select top (1)cus_lvl " +
" from MsCust with (nolock)" +
"where comp_code = ", " and cus_code = ", " and cus_type =\'C\' "}, new IPBValue[] {(IPBValue)comp, (IPBValue)cus});
        DBStatement selectStatementWithOutput = new DBStatement(selectStatement, new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
        PBSQL.Select(runtimeThis, selectStatementWithOutput, new IPBValue[] {(IPBValue)comp, (IPBValue)cus}, selectOutput, new PBDataType[] {(PBDataType)PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
        // The output value is read back from the array after Select, because the call fills
        // selectOutput and not the cus_lvl local.
        cus_lvl = (PBString)selectOutput[0];
        // When no customer row matches, cus_lvl stays null or blank and is normalised to "" here.
        if ((PBBoolean)((PBBoolean)(PBSystemFunctions.IsNull((PBAny)cus_lvl) | (PBSystemFunctions.Trim((PBString)cus_lvl) == new PBString(""))))) {
            cus_lvl = new PBString(""); }

        // The comparison ignores case, so "EN" and "En" also pick v_apps_productsize_e, and any
        // other language picks v_apps_productsize.
        if ((PBBoolean)((PBBoolean)((PBString)PBSystemFunctions.Lower((PBString)lang) == new PBString("en"))))
        {
            // With no level, the query keeps only rows whose CusLvl is NULL or empty, meaning the
            // general price rows. Otherwise it needs an exact CusLvl match.
            if ((PBBoolean)((PBBoolean)(PBSystemFunctions.IsNull((PBAny)cus_lvl) | (PBSystemFunctions.Trim((PBString)cus_lvl) == new PBString(""))))) {
                sqlprdstr = new PBString(" SELECT  SizeCode,SizeName,Unit,PriceS,ProductCode,ColorCode FROM v_apps_productsize_e WITH (nolock) WHERE ") + 
                new PBString("Comp_Code =\'") + EscapeSqlLiteral(comp) + new PBString("\' AND ProductCode =\'") + EscapeSqlLiteral(pcode) + new PBString("\' AND ISNULL(CusLvl,\'\')=\'\' ") + 
                new PBString("AND ColorCode=\'") + EscapeSqlLiteral(color) + new PBString("\' AND SizeCode IS NOT NULL" + "") + 
                new PBString(" ORDER BY Seq "); }
            else { 
                sqlprdstr = new PBString(" SELECT  SizeCode,SizeName,Unit,PriceS,ProductCode,ColorCode FROM v_apps_productsize_e WITH (nolock) WHERE ") + 
                new PBString("Comp_Code =\'") + EscapeSqlLiteral(comp) + new PBString("\' AND ProductCode =\'") + EscapeSqlLiteral(pcode) + new PBString("\' AND CusLvl=\'") + 
                EscapeSqlLiteral(cus_lvl) + new PBString("\' AND ColorCode=\'") + EscapeSqlLiteral(color) + new PBString("\' AND SizeCode IS NOT NULL" + "") + 
                new PBString(" ORDER BY Seq "); }
		 }
        else
        {
           if ((PBBoolean)((PBBoolean)(PBSystemFunctions.IsNull((PBAny)cus_lvl) | (PBSystemFunctions.Trim((PBString)cus_lvl) == new PBString(""))))) {
           sqlprdstr = new PBString(" SELECT  SizeCode,SizeName,Unit,PriceS,ProductCode,ColorCode FROM v_apps_productsize WITH (nolock) WHERE ") + 
                new PBString("Comp_Code =\'") + EscapeSqlLiteral(comp) + new PBString("\' AND ProductCode =\'") + EscapeSqlLiteral(pcode) + new PBString("\' AND ISNULL(CusLvl,\'\')=\'\' ") + 
                new PBString("AND ColorCode=\'") + EscapeSqlLiteral(color) + new PBString("\' AND SizeCode IS NOT NULL" + "") + 
                new PBString(" ORDER BY Seq "); }
           else { 
            sqlprdstr = new PBString(" SELECT  SizeCode,SizeName,Unit,PriceS,ProductCode,ColorCode FROM v_apps_productsize WITH (nolock) WHERE ") + 
                new PBString("Comp_Code =\'") + EscapeSqlLiteral(comp) + new PBString("\' AND ProductCode =\'") + EscapeSqlLiteral(pcode) + new PBString("\' AND CusLvl=\'") + 
                EscapeSqlLiteral(cus_lvl) + new PBString("\' AND ColorCode=\'") + EscapeSqlLiteral(color) + new PBString("\' AND SizeCode IS NOT NULL" + "") + 
                new PBString(" ORDER BY Seq ");
           }
        }
		
        // The DataStore is built only when the connection result is exactly "1".
        if ((PBBoolean)((PBString)db_connect == new PBString("1")))
		{
            // SyntaxFromSQL derives grid DataWindow syntax from the assembled SELECT and writes
            // any error text into ret.
            ds.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlprdstr, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ret));
            ds.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
            // Retrieve returns the row count, or a negative value on failure, so both zero rows
            // and an error lead to "error: no row return".
            rtn = ds.Retrieve();
            if ((PBBoolean)((PBLong)rtn > (PBLong)new PBInt(0)))
            {
                // The whole result set is exported as DataWindow XML text.
                prdstr = ds.Describe(new PBString("datawindow.data.XML"));
                // The 6 equals the number of columns in the SELECT. For example, SizeCode through
                // ColorCode makes six.
                ret = wf_data(prdstr, (PBLong)new PBInt(6));
            } else ret = new PBString("error: no row return");
        } else ret = new PBString("error: ") + db_connect;
        ((IPBSession)PBSession.CurrentSession).DestroyObject(ds);

        // The DataStore has already been destroyed on every branch, so only the string is
        // returned.
        return ret;
    }

    /// <summary>
    /// PowerBuilder non-visual object function isenableproductcolorsize.
    /// </summary>
    [PBFunction("isenableproductcolorsize", new string[] { "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBBoolean isenableproductcolorsize(PBString d, PBString comp, PBString u, PBString p)
    {
        PBString db_connect = PBString.DefaultValue;
        PBDataStore ds = null;

        ds = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
        db_connect = newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
 
       // The answer depends only on the trimmed, upper-cased global value: " y " gives true, while
       // "N" or an empty value gives false.
       if ((PBBoolean)((PBString)PBSystemFunctions.Upper((PBString)PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("AppEnableProductDetail"), new PBInt(2)))) == new PBString("Y")))
       { return new PBBoolean(true); }

        return new PBBoolean(false);


    }

    /// <summary>
    /// Doubles single quotes so that a value can be placed inside a quoted SQL literal.
    /// </summary>
    private static PBString EscapeSqlLiteral(PBString value)
    {
        // A null value is returned as it is, because calling ToString on it would not be
        // meaningful.
        if ((bool)PBSystemFunctions.IsNull((PBAny)value)) {
            return value; }

        // Each single quote is doubled so the value stays inside its quoted literal. For example,
        // O'Neil becomes O''Neil.
        return new PBString(value.ToString().Replace("'", "''"));
    }


    #endregion
}
