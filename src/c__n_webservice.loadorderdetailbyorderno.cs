/*
 * Looks up the detail lines of one invoice and returns them as text. It connects through
 * newconnectdb and builds an execute statement for dbo.Pagination from a fixed column list, a sort
 * key, a view chosen by language and a filter on company and invoice number. SyntaxFromSQL turns
 * that statement into a grid DataStore, which is retrieved and whose XML is passed to wf_data.
 * Failures are returned as strings that start with "error: " rather than thrown. Quotes must be
 * escaped before the filter and the command are assembled.
 */
using System;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{
    /// <summary>
    /// Returns wf_data's result on success, "error: no row return" when nothing matches, or "error:
    /// " followed by the newconnectdb result when connecting does not return "1".
    /// </summary>
    [PBFunctionAttribute("loadorderdetailbyorderno", new string[]
	{
		"string",
		"string",
		"string",
		"string",
		"string",
		"string"
	}, PBModifier.None, PBFunctionType.FunctionReturnString)]
    public virtual PBString loadorderdetailbyorderno(PBString d, PBString comp, PBString code, PBString page, PBString pagesize, PBString lang)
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
        // A null or blank lang falls back to "en", so the English view is used unless the caller
        // passes some other non-blank code.
        if ((PBSystemFunctions.IsNull(lang) || PBSystemFunctions.Trim(lang) == new PBString("")))
        {
            lang = new PBString("en");
        }
        // Only the exact string "1" counts as success further down; any other value is kept and
        // prefixed with "error: ".
        lds_db = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
        pagination = new PBString(" dbo.Pagination ");
        ls_column = new PBString(" ProductCode,Description,Qty,Price,Unit,Amount,WebImagePath,Discount,Discount2,Remark,Udf01,Udf02,Udf03,Udf04,ColorCode,ColorName,SizeCode,SizeName,RGB ");
        ls_sortby = new PBString(" ProductCode ");

        // quote the values that go into the paging command
        comp = this.of_escapequotes(comp, "''''");
        // comp and code sit inside the filter, which is itself quoted inside an outer argument, so
        // each quote becomes four. page and pagesize sit one level deep and get two. For example,
        // O'Neil becomes O''''Neil.
        code = this.of_escapequotes(code, "''''");
        page = this.of_escapequotes(page, "''");
        pagesize = this.of_escapequotes(pagesize, "''");

        //if using english type
        if (PBSystemFunctions.Lower(PBSystemFunctions.Trim(lang)) == new PBString("en"))
        {
            bind_dw = new PBString("v_apps_orderhistory_e");
        }
        else
        {
            bind_dw = new PBString("v_apps_orderhistory");
        }

        /// filter condition comes from invoice no
        filter = new PBString(" comp_code=") + new PBString(" \'\'") + comp + new PBString("\'\' ") + new PBString(" and InvoiceNo=") + new PBString(" \'\'") + code + new PBString("\'\' ");

        // Both limits are fixed at 10000 and conname is empty; all nine values are passed to
        // dbo.Pagination by position.
        showmodeall = new PBString("10000");
        rowlimit = new PBString("10000");
        conname = new PBString("");

        // With page 1, pagesize 20, lang en, comp C1 and code INV1 this yields: execute
        // dbo.Pagination  '1','20','v_apps_orderhistory_e',' ProductCode,... ',' ProductCode ','
        // comp_code= ''C1''  and InvoiceNo= ''INV1'' ','10000','10000',''.
        commandbegin = new PBString("execute  ") + pagination + new PBString(" \'") + page + new PBString("\'") + "," + "\'" + pagesize + new PBString("\'") + "," + "\'" + bind_dw + new PBString("\'") + "," + "\'" + ls_column + new PBString("\'") + "," + "\'" + ls_sortby + new PBString("\'") + "," + "\'" + filter + new PBString("\'") + "," + "\'" + showmodeall + new PBString("\'") + "," + "\'" + rowlimit + new PBString("\'") + "," + "\'" + conname + new PBString("\'") + " ";
        //If all success
        if (lds_db == new PBString("1"))
        {
            uo_oh.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(commandbegin, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref errors));

            uo_oh.SetTransObject(c__webservice.GetCurrentApplication().sqlca);

            number = uo_oh.Retrieve();
            // The branch depends on RowCount, which replaces the value returned by Retrieve.
            number = uo_oh.RowCount();
            if (number > new PBInt(0))
            {
                lsXML = uo_oh.Describe(new PBString("datawindow.data.XML"));
                // 19 matches the number of names in ls_column.
                lds_db = this.wf_data(lsXML, new PBInt(19));
            }
            else
            {
                lds_db = new PBString("error: no row return");
            }
        }
        else
        {
            lds_db = new PBString("error: ") + lds_db;
        }

        ((IPBSession)PBSession.CurrentSession).DestroyObject(uo_oh);

        return lds_db;

    }
}
