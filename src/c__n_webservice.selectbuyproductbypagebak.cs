/*
 * Returns one page of products for a company as text, limited by the caller value c and optional
 * type03 and type02 values. When c equals "admin" no cus_code condition is added. For any other c
 * the rows are restricted to cus_code = c. type02 is only applied when type03 is non-blank. The
 * assembled dbo.Pagination call is sorted by Cus_Code and then ProductID, run through a grid
 * DataStore, and its XML is handed to wf_data.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{
    /// <summary>
    /// d selects the connection through newconnectdb. c is either "admin" or a customer code.
    /// type03 and type02 are optional filters. Returns wf_data's result or an "error: " string.
    /// </summary>
    [PBFunctionAttribute("selectbuyproductbypagebak", new string[]
	{
		"string",
		"string",
		"string",
		"string",
		"string",
		"string",
		"string",
		"string"
	}, PBModifier.None, PBFunctionType.FunctionReturnString)]
    public virtual PBString selectbuyproductbypagebak(PBString d, PBString comp, PBString c, PBString type03, PBString type02, PBString page, PBString pagesize, PBString lang)
    {
        PBString lds_db = PBString.DefaultValue;
        PBString lsXML = PBString.DefaultValue;
        PBString errors = PBString.DefaultValue;
        PBLong number = PBLong.DefaultValue;
        PBDataStore uo_oh = null;
        PBString bind_dw = PBString.DefaultValue;
        PBString ls_column = PBString.DefaultValue;
        PBString ls_sortby = PBString.DefaultValue;
        PBString filter = PBString.DefaultValue;
        PBString rowlimit = PBString.DefaultValue;
        PBString conname = PBString.DefaultValue;
        PBString commandbegin = PBString.DefaultValue;
        PBString pagination = PBString.DefaultValue;
        PBString showmodeall = PBString.DefaultValue;

        // body of function
        uo_oh = (PBDataStore)CreateInstance(typeof(PBDataStore), new object[0]);
        if (PBSystemFunctions.IsNull(lds_db))
        {
            lds_db = new PBString("");
        }
        // A null or whitespace-only c becomes "", so it takes the customer path and filters on
        // cus_code= ''''.
        if ((PBSystemFunctions.IsNull(c) || PBSystemFunctions.Trim(c) == new PBString("")))
        {
            c = new PBString("");
        }
        if ((PBSystemFunctions.IsNull(lang) || PBSystemFunctions.Trim(lang) == new PBString("")))
        {
            lang = new PBString("en");
        }
        // Connection success is signalled only by "1", which is checked after the command has been
        // built.
        lds_db = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
        pagination = new PBString(" dbo.Pagination ");
        ls_column = new PBString(" ProductID, Description, StockQTY, PriceS, WebImagePath, Unit, Discount1, Discount2 ");
        ls_sortby = new PBString(" Cus_Code,ProductID ");

        //if using english type
        if (PBSystemFunctions.Lower(PBSystemFunctions.Trim(lang)) == new PBString("en"))
        {
            bind_dw = new PBString("v_apps_selectproductbycust_e");
        }
        else
        {
            bind_dw = new PBString("v_apps_selectproductbycust");
        }
        showmodeall = new PBString("10000");
        rowlimit = new PBString("10000");
        conname = new PBString("");

        // quote the values that go into the paging command
        comp = this.of_escapequotes(comp, "''''");
        // Escaping runs before the "admin" comparison. That word contains no quotes, so it
        // compares unchanged, while a c holding quotes is compared in its escaped form.
        c = this.of_escapequotes(c, "''''");
        type03 = this.of_escapequotes(type03, "''''");
        type02 = this.of_escapequotes(type02, "''''");
        page = this.of_escapequotes(page, "''");
        pagesize = this.of_escapequotes(pagesize, "''");

        //if its management
        if (c == new PBString("admin"))
        {
            //if type03 had no value
            if (PBSystemFunctions.IsNull(type03) || PBSystemFunctions.Trim(type03) == new PBString(""))
            {
                // For admin a blank type03 filters on company alone, and type02 is then ignored
                // even when it is set.
                filter = new PBString(" comp_code=") + new PBString(" \'\'") + comp + new PBString("\'\' ");
                //else if type02 had no value
            }
            else if (PBSystemFunctions.IsNull(type02) || PBSystemFunctions.Trim(type02) == new PBString(""))
            {
                ///all condition we use
                filter = new PBString(" comp_code=") + new PBString(" \'\'") + comp + new PBString("\'\' ") + new PBString(" and type03=") + new PBString(" \'\'") + type03 + new PBString("\'\' ");
                //else not had null value
            }
            else
            {
                ///all condition we use
                filter = new PBString(" comp_code=") + new PBString(" \'\'") + comp + new PBString("\'\' ") + new PBString(" and type03=") + new PBString(" \'\'") + type03 + new PBString("\'\' ") + new PBString(" and type02=") + new PBString(" \'\'") + type02 + new PBString("\'\' ");
            }
        }
        else if (PBSystemFunctions.IsNull(type03) || PBSystemFunctions.Trim(type03) == new PBString(""))
        {
            /// Customer Login use only cus_code condition
            filter = new PBString(" comp_code=") + new PBString(" \'\'") + comp + new PBString("\'\' ") + new PBString(" and cus_code=") + new PBString(" \'\'") + c + new PBString("\'\' ");
        }
        else if (PBSystemFunctions.IsNull(type02) || PBSystemFunctions.Trim(type02) == new PBString(""))
        {
            ///customer login use all condition we use
            filter = new PBString(" comp_code=") + new PBString(" \'\'") + comp + new PBString("\'\' ") + new PBString(" and type03=") + new PBString(" \'\'") + type03 + new PBString("\'\' ") + new PBString(" and cus_code=") + new PBString(" \'\'") + c + new PBString("\'\' ");
        }
        else
        {
            ///customer login use all condition we use
            filter = new PBString(" comp_code=") + new PBString(" \'\'") + comp + new PBString("\'\' ") + new PBString(" and type03=") + new PBString(" \'\'") + type03 + new PBString("\'\' ") + new PBString(" and type02=") + new PBString(" \'\'") + type02 + new PBString("\'\' ") + new PBString(" and cus_code=") + new PBString(" \'\'") + c + new PBString("\'\' ");
        }

        // Customer paths add cus_code last. For example, c K7, type03 T3 and blank type02 give the
        // filter comp_code= ''C1''  and type03= ''T3''  and cus_code= ''K7'' , which is placed as
        // the sixth quoted argument after page, pagesize, view, columns and sort.
        commandbegin = new PBString("execute  ") + pagination + new PBString(" \'") + page + new PBString("\'") + "," + "\'" + pagesize + new PBString("\'") + "," + "\'" + bind_dw + new PBString("\'") + "," + "\'" + ls_column + new PBString("\'") + "," + "\'" + ls_sortby + new PBString("\'") + "," + "\'" + filter + new PBString("\'") + "," + "\'" + showmodeall + new PBString("\'") + "," + "\'" + rowlimit + new PBString("\'") + "," + "\'" + conname + new PBString("\'") + " ";
        //If all success
        if (lds_db == new PBString("1"))
        {
            uo_oh.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(commandbegin, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref errors));

            uo_oh.SetTransObject(c__webservice.GetCurrentApplication().sqlca);

            number = uo_oh.Retrieve();
            // The count comes from RowCount after Retrieve, and that count alone decides the
            // branch.
            number = uo_oh.RowCount();
            if (number > new PBInt(0))
            {
                lsXML = uo_oh.Describe(new PBString("datawindow.data.XML"));
                // 8 matches the eight names in ls_column.
                lds_db = this.wf_data(lsXML, new PBInt(8));
            }
            else
            {
                lds_db = new PBString("error: no row return");
            }
        }
        else
        {
            // A failed connection returns "error: " followed by whatever newconnectdb produced.
            // The DataStore is still destroyed below on every path.
            lds_db = new PBString("error: ") + lds_db;
        }

        ((IPBSession)PBSession.CurrentSession).DestroyObject(uo_oh);

        return lds_db;

    }
}
