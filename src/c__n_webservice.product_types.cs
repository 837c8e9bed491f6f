// Type: c__n_webservice

using System;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{
    [PBFunctionAttribute("selecttypeproductbypage", new string[]{"string", "string", "string", "string", "string", "string", "string", "string", "string", "string"}, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString selecttypeproductbypage(PBString d, PBString comp, PBString u, PBString cus, PBString pbrand, PBString type03, PBString type02, PBString page, PBString pagesize, PBString lang)
    {
        PBString ls_result = PBString.DefaultValue;
        PBString ls_xml = PBString.DefaultValue;
        PBString ls_error = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBLong l_Count = PBLong.DefaultValue;
        PBDataStore lds_source = null;
        PBString ls_view = PBString.DefaultValue;
        PBString ls_columns = PBString.DefaultValue;
        PBString ls_sort = PBString.DefaultValue;
        PBString ls_where = PBString.DefaultValue;
        PBString ls_param8 = PBString.DefaultValue;
        PBString ls_param9 = PBString.DefaultValue;
        PBString ls_procedure = PBString.DefaultValue;
        PBString ls_param7 = PBString.DefaultValue;

        lds_source = (PBDataStore)CreateInstance(typeof(PBDataStore));
        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_result))
        {
            ls_result = new PBString("");
        }
        // A null, empty or whitespace-only language falls back to "en". Every later check trims
        // and lowercases, so "EN " also picks the English views.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)lang) | PBSystemFunctions.Trim(lang) == new PBString("")))
        {
            lang = new PBString("en");
        }
        // The connection result is kept in ls_result, and the query runs only if it equals "1".
        // Any other value is returned with an "error: " prefix.
        ls_result = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
        ls_procedure = new PBString(" dbo.Pagination ");
        ls_columns = new PBString(" ProductID, Description, StockQTY, PriceS, WebImagePath, Unit, Discount1, Discount2,Udf01,Udf02,Udf03,Udf04 ");
        // The sort column comes from the global setting AppSelectAllProductByPageSort, trimmed,
        // uppercased and padded with spaces. When that setting is null or blank, the sort falls
        // back to ProductID. The setting is looked up again at each use.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("AppSelectAllProductByPageSort"), new PBInt(2))))) | PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("AppSelectAllProductByPageSort"), new PBInt(2)))) == new PBString("")))
        {
            ls_sort = new PBString(" ProductID ");
        }
        else
        {
            ls_sort = new PBString(" ") + PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("AppSelectAllProductByPageSort"), new PBInt(2)))) + new PBString(" ");
        }
        // This is the default view for the general catalogue. The multi-customer branch below
        // replaces it, so the language test is repeated in both branches.
        if ((bool)(PBSystemFunctions.Lower(PBSystemFunctions.Trim(lang)) == new PBString("en")))
        {
            ls_view = new PBString("v_apps_selectallproductbypage_e");
        }
        else
        {
            ls_view = new PBString("v_apps_selectallproductbypage");
        }
        ls_param7 = new PBString("10000");
        ls_param8 = new PBString("10000");
        ls_param9 = new PBString("");
        // A blank user becomes "guest", which turns off customer pricing further down. A
        // whitespace-only customer code becomes an exact empty string, so the `cus != ""` test
        // below can rely on it.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)u) | PBSystemFunctions.Trim(u) == new PBString("")))
        {
            u = new PBString("guest");
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)cus) | PBSystemFunctions.Trim(cus) == new PBString("")))
        {
            cus = new PBString("");
        }

        // Customer-specific filtering needs all three conditions: AppEnableMultiCusPrice is "Y",
        // the user is not "guest", and a customer code was given. If any one fails, the general
        // branch below runs instead.
        if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("AppEnableMultiCusPrice"), new PBInt(2)))) == new PBString("Y") & u != new PBString("guest") & cus != new PBString("")))
        {
            // Filter precedence: a product brand overrides both type filters, and type02 is used
            // only when type03 is also set. For example, pbrand="" with type03="A" and type02=""
            // gives comp_code plus type03 plus cus_code.
            if ((bool)(PBSystemFunctions.IsNull((PBAny)pbrand) | PBSystemFunctions.Trim(pbrand) == new PBString("")))
            {
                if ((bool)(PBSystemFunctions.IsNull((PBAny)type03) | PBSystemFunctions.Trim(type03) == new PBString("")))
                {
                    // The WHERE text is itself sent inside a quoted argument of the exec statement
                    // below. Its literals are therefore written with doubled quotes and its values
                    // escaped two levels deep. For example, O'Neil becomes O''''Neil here, which
                    // reads as O''Neil once the outer literal is parsed.
                    ls_where = new PBString(" comp_code=")
                    + new PBString(" ''") + sqlescape(comp, 2) + new PBString("'' ")
                    + new PBString(" and cus_code=")
                    + new PBString(" ''") + sqlescape(cus, 2) + new PBString("'' ");

                }
                else if ((bool)(PBSystemFunctions.IsNull((PBAny)type02) | PBSystemFunctions.Trim(type02) == new PBString("")))
                {
                    ls_where = new PBString(" comp_code=")
                    + new PBString(" ''") + sqlescape(comp, 2) + new PBString("'' ")
                    + new PBString(" and type03=")
                    + new PBString(" ''") + sqlescape(type03, 2) + new PBString("'' ")
                    + new PBString(" and cus_code=")
                    + new PBString(" ''") + sqlescape(cus, 2) + new PBString("'' ");
                }
                else
                {
                    ls_where = new PBString(" comp_code=")
                    + new PBString(" ''") + sqlescape(comp, 2) + new PBString("'' ")
                    + new PBString(" and type03=")
                    + new PBString(" ''") + sqlescape(type03, 2) + new PBString("'' ")
                    + new PBString(" and type02=")
                    + new PBString(" ''") + sqlescape(type02, 2) + new PBString("'' ")
                    + new PBString(" and cus_code=")
                    + new PBString(" ''") + sqlescape(cus, 2) + new PBString("'' ");
                }
            }
            else
            {
                ls_where = new PBString(" comp_code=")
                + new PBString(" ''") + sqlescape(comp, 2) + new PBString("'' ")
                + new PBString(" and PBrand=")
                + new PBString(" ''") + sqlescape(pbrand, 2) + new PBString("'' ")
                + new PBString(" and cus_code=")
                + new PBString(" ''") + sqlescape(cus, 2) + new PBString("'' ");
            }

            // Customer filtering switches to the by-customer views. This is presumably because
            // cus_code is filtered there, although the shown code only proves that these views are
            // queried with a cus_code condition.
            if ((bool)(PBSystemFunctions.Lower(PBSystemFunctions.Trim(lang)) == new PBString("en")))
            {
                ls_view = new PBString("v_apps_selectallproductbyCust_e");
            }
            else
            {
                ls_view = new PBString("v_apps_selectallproductbyCust");
            }
        }
        else
        {
            // This is the general catalogue branch. It applies the same brand and type precedence
            // as above, but has no cus_code condition.
            if ((bool)(PBSystemFunctions.IsNull((PBAny)pbrand) | PBSystemFunctions.Trim(pbrand) == new PBString("")))
            {
                if ((bool)(PBSystemFunctions.IsNull((PBAny)type03) | PBSystemFunctions.Trim(type03) == new PBString("")))
                {
                    ls_where = new PBString(" comp_code=")
                    + new PBString(" ''") + sqlescape(comp, 2) + new PBString("'' ");
                }
                else if ((bool)(PBSystemFunctions.IsNull((PBAny)type02) | PBSystemFunctions.Trim(type02) == new PBString("")))
                {
                    ls_where = new PBString(" comp_code=")
                    + new PBString(" ''") + sqlescape(comp, 2) + new PBString("'' ")
                    + new PBString(" and type03=")
                    + new PBString(" ''") + sqlescape(type03, 2) + new PBString("'' ");
                }
                else
                {
                    ls_where = new PBString(" comp_code=")
                    + new PBString(" ''") + sqlescape(comp, 2) + new PBString("'' ")
                    + new PBString(" and type03=")
                    + new PBString(" ''") + sqlescape(type03, 2) + new PBString("'' ")
                    + new PBString(" and type02=")
                    + new PBString(" ''") + sqlescape(type02, 2) + new PBString("'' ");
                }
            }
            else
            {
                ls_where = new PBString(" comp_code=")
                + new PBString(" ''") + sqlescape(comp, 2) + new PBString("'' ")
                + new PBString(" and PBrand=")
                + new PBString(" ''") + sqlescape(pbrand, 2) + new PBString("'' ");
            }

            if ((bool)(PBSystemFunctions.Lower(PBSystemFunctions.Trim(lang)) == new PBString("en")))
            {
                ls_view = new PBString("v_apps_selectallproductbypage_e");
            }
            else
            {
                ls_view = new PBString("v_apps_selectallproductbypage");
            }
        }

        // The statement passes nine positional quoted arguments: page, page size, view, column
        // list, sort, WHERE text and three fixed values. Page and page size sit directly in one
        // literal, so they are escaped one level deep. The view, columns and sort are fixed text
        // or configuration values and are not escaped.
        ls_sql = new PBString("execute  ")
         + ls_procedure + new PBString(" '")
         + sqlescape(page, 1) + new PBString("','")
         + sqlescape(pagesize, 1) + new PBString("','")
         + ls_view + new PBString("','")
         + ls_columns + new PBString("','")
         + ls_sort + new PBString("','")
         + ls_where + new PBString("','")
         + ls_param7 + new PBString("','")
         + ls_param8 + new PBString("','")
         + ls_param9 + new PBString("' ");


        if ((bool)(ls_result == new PBString("1")))
        {
            // A grid DataWindow definition is generated from the exec text, and the DataStore is
            // bound to the shared application transaction before retrieving. Any syntax error text
            // lands in ls_error.
            lds_source.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_error));
            lds_source.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
            l_Count = lds_source.Retrieve();
            // The row count reported by RowCount replaces the value returned by Retrieve. A failed
            // retrieve that returns a negative number still ends in the "no row return" message.
            l_Count = lds_source.RowCount();
            if ((bool)(l_Count > (PBLong)(new PBInt(0))))
            {
                ls_xml = lds_source.Describe(new PBString("datawindow.data.XML"));
                // The 12 passed to wf_data matches the twelve column names listed in ls_columns.
                ls_result = wf_data(ls_xml, (PBLong)(new PBInt(12)));
            }
            else
            {
                ls_result = new PBString("error: no row return");
            }
        }
        else
        {
            ls_result = new PBString("error: ") + ls_result;
        }
        ((IPBSession)PBSession.CurrentSession).DestroyObject(lds_source);
        return ls_result;
    }

    /// <summary>
    /// Returns the distinct, non-blank Type03 values for one company from the language-specific
    /// product view. The value 1 passed to wf_data matches the single selected column.
    /// </summary>
    [PBFunctionAttribute("selectalltype03", new string[]{"string", "string", "string"}, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString selectalltype03(PBString d, PBString comp, PBString lang)
    {
        PBString ls_result = PBString.DefaultValue;
        PBString ls_xml = PBString.DefaultValue;
        PBString ls_error = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBLong l_count = PBLong.DefaultValue;
        PBDataStore lds_source = null;

        lds_source = (PBDataStore)CreateInstance(typeof(PBDataStore));
        // A null or blank language defaults to "en", which selects the _e view, as in
        // selecttypeproductbypage.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)lang) | PBSystemFunctions.Trim(lang) == new PBString("")))
        {
            lang = new PBString("en");
        }
        ls_result = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);

        if ((bool)(PBSystemFunctions.Lower(PBSystemFunctions.Trim(lang)) == new PBString("en")))
        {
            // The company code sits in a single-level literal, so it is escaped one level deep.
            // `LEN(Type03) > 0` drops empty type names from the list.
            ls_sql = new PBString(" SELECT DISTINCT Type03 FROM v_apps_selectallproductbypage_e WITH (nolock)")
            + new PBString(" WHERE Comp_Code='") + sqlescape(comp, 1) + new PBString("' AND (LEN(Type03) > 0)")
            + new PBString(" ORDER BY Type03 ");
        }
        else
        {
            ls_sql = new PBString(" SELECT DISTINCT Type03 FROM v_apps_selectallproductbypage WITH (nolock)")
            + new PBString(" WHERE Comp_Code='") + sqlescape(comp, 1) + new PBString("' AND (LEN(Type03) > 0)")
            + new PBString(" ORDER BY Type03 ");
        }

        if ((bool)(ls_result == new PBString("1")))
        {
            lds_source.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_error));
            lds_source.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
            l_count = lds_source.Retrieve();
            // Here the Retrieve result is checked directly. Zero rows and a negative failure
            // result both give "no row return".
            if ((bool)(l_count > (PBLong)(new PBInt(0))))
            {
                ls_xml = lds_source.Describe(new PBString("datawindow.data.XML"));
                ls_result = wf_data(ls_xml, (PBLong)(new PBInt(1)));
            }
            else
            {
                ls_result = new PBString("error: no row return");
            }
        }
        else
        {
            // A failed connection returns its own result text, prefixed with "error: ", and no
            // query is run.
            ls_result = new PBString("error: ") + ls_result;
        }
        ((IPBSession)PBSession.CurrentSession).DestroyObject(lds_source);
        return ls_result;
    }

    /// <summary>
    /// Lists the distinct Type02 values beneath one Type03 for a company, reading from the same
    /// language-specific view. These values feed the type02 filter in selecttypeproductbypage.
    /// </summary>
    [PBFunctionAttribute("selectalltype02", new string[]{"string", "string", "string", "string"}, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString selectalltype02(PBString d, PBString comp, PBString type03, PBString lang)
    {
        PBString ls_result = PBString.DefaultValue;
        PBString ls_xml = PBString.DefaultValue;
        PBString ls_error = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBLong l_count = PBLong.DefaultValue;
        PBDataStore lds_source = null;

        lds_source = (PBDataStore)CreateInstance(typeof(PBDataStore));
        if ((bool)(PBSystemFunctions.IsNull((PBAny)lang) | PBSystemFunctions.Trim(lang) == new PBString("")))
        {
            lang = new PBString("en");
        }
        ls_result = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);

        if ((bool)(PBSystemFunctions.Lower(PBSystemFunctions.Trim(lang)) == new PBString("en")))
        {
            // Both values are escaped one level deep for a single literal. Unlike selectalltype03,
            // there is no LEN filter, so a blank Type02 can appear in the result.
            ls_sql = new PBString(" SELECT DISTINCT Type02 FROM v_apps_selectallproductbypage_e WITH (nolock)")
                + new PBString(" WHERE Comp_Code='") + sqlescape(comp, 1) + new PBString("' and Type03='") + sqlescape(type03, 1) + new PBString("' ORDER BY Type02 ");
        }
        else
        {
            ls_sql = new PBString(" SELECT DISTINCT Type02 FROM v_apps_selectallproductbypage WITH (nolock)")
                + new PBString(" WHERE Comp_Code='") + sqlescape(comp, 1) + new PBString("' and Type03='") + sqlescape(type03, 1) + new PBString("' ORDER BY Type02 ");
        }

        if ((bool)(ls_result == new PBString("1")))
        {
            lds_source.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_error));
            lds_source.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
            // Any count above zero is turned into XML, and wf_data is given one column. Otherwise
            // the "no row return" message is returned.
            l_count = lds_source.Retrieve();
            if ((bool)(l_count > (PBLong)(new PBInt(0))))
            {
                ls_xml = lds_source.Describe(new PBString("datawindow.data.XML"));
                ls_result = wf_data(ls_xml, (PBLong)(new PBInt(1)));
            }
            else
            {
                ls_result = new PBString("error: no row return");
            }
        }
        else
        {
            ls_result = new PBString("error: ") + ls_result;
        }
        ((IPBSession)PBSession.CurrentSession).DestroyObject(lds_source);
        return ls_result;
    }

    // Doubles single quotes once per level of SQL string literal nesting.
    private static PBString sqlescape(PBString value, int levels)
    {
        // A null value is passed back unchanged, so callers concatenating the result get
        // PowerBuilder null propagation rather than an exception here.
        if ((bool)PBSystemFunctions.IsNull((PBAny)value))
        {
            return value;
        }
        string text = (string)value;
        // This is a second guard, in case the conversion to a .NET string yields null even though
        // IsNull reported false.
        if (text == null)
        {
            return value;
        }
        // Each pass doubles every quote again, so the count grows as 2 to the power of levels.
        // With levels 1, a'b becomes a''b, and with levels 2 it becomes a''''b. With levels 0, a
        // new PBString holding the same text is returned.
        for (int level = 0; level < levels; level++)
        {
            text = text.Replace("'", "''");
        }
        return new PBString(text);
    }

}
