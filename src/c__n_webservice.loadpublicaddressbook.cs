public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject {

	[Sybase.PowerBuilder.PBFunctionAttribute("loadpublicaddressbook", new string[]{"string", "string", "string", "string", "string", "string", "string", "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.function)]
	public virtual Sybase.PowerBuilder.PBString loadpublicaddressbook(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString cus, Sybase.PowerBuilder.PBString search, Sybase.PowerBuilder.PBString page, Sybase.PowerBuilder.PBString pagesize, Sybase.PowerBuilder.PBString lang) {
		// powerbuilder type local variables
		Sybase.PowerBuilder.PBString return_val = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_res = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_err = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_nrfields = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ds = null;
		Sybase.PowerBuilder.PBString ls_table = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_fields = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_select = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_wherefield = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_orderby = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_having = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_groupby = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_pagesize = Sybase.PowerBuilder.PBString.DefaultValue;

		// create the object instances used
		ds = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) (CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)));

		if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(return_val)).Value) {
			return_val = new Sybase.PowerBuilder.PBString("");
		}
		// A null or blank lang falls back to "en", so the test at 37 then picks the English view.
		if (((Sybase.PowerBuilder.PBSystemFunctions.IsNull(lang)) | (Sybase.PowerBuilder.PBSystemFunctions.Trim(lang) == "")).Value) {
			lang = new Sybase.PowerBuilder.PBString("en");
		}
		// newconnectdb runs on the application's shared transaction object with d. Only a result
		// of "1" leads to retrieval at 61; any other value is returned behind an "error: " prefix.
		return_val = newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);

		// ls_groupby holds the name of the stored procedure called by the execute statement at 59.
		// ls_fields and ls_select are passed to it as plain text arguments.
		ls_groupby = new Sybase.PowerBuilder.PBString(" dbo.Pagination ");
		ls_fields = new Sybase.PowerBuilder.PBString(" cusdelContact,cusdelTel,cusdelCountry, cusdelDistrict, cusdelLocation, cusdeladdr1 ");
		ls_select = new Sybase.PowerBuilder.PBString("  cusdelCountry,cusdelDistrict,cusdelLocation ");

		// lang is trimmed and lower-cased first, so " EN " also selects the view ending in _e.
		// Every other language uses the base view.
		if ((Sybase.PowerBuilder.PBSystemFunctions.Lower(Sybase.PowerBuilder.PBSystemFunctions.Trim(lang)) == "en").Value) {
			ls_table = new Sybase.PowerBuilder.PBString("v_apps_publicaddressbook_e");
		} else {
			ls_table = new Sybase.PowerBuilder.PBString("v_apps_publicaddressbook");
		}
		// The match on "admin" is exact and case-sensitive. That user is filtered by company only;
		// every other user is also filtered by cus.
		if ((u == "admin").Value) {
			if (((Sybase.PowerBuilder.PBSystemFunctions.IsNull(search)) | (Sybase.PowerBuilder.PBSystemFunctions.Trim(search) == "")).Value) {
				// The where clause travels inside a quoted argument, so its own quotes are doubled
				// and quotes in values are quadrupled. For example, comp O'Neil becomes O''''Neil
				// here; reading the outer literal turns it into O''Neil, which the clause then
				// reads as O'Neil.
				ls_wherefield = new Sybase.PowerBuilder.PBString(" comp_code=") + " ''" + escapequotes(comp, "''''") + "'' ";
			} else {
				// A non-blank search adds a LIKE test with wildcards on both sides, so the text
				// can match anywhere in KeySearch.
				ls_wherefield = new Sybase.PowerBuilder.PBString(" comp_code=") + " ''" + escapequotes(comp, "''''") + "'' " + " AND KeySearch Like ''%" + escapequotes(search, "''''") + "%'' ";
			}
		} else {
			if (((Sybase.PowerBuilder.PBSystemFunctions.IsNull(search)) | (Sybase.PowerBuilder.PBSystemFunctions.Trim(search) == "")).Value) {
				ls_wherefield = new Sybase.PowerBuilder.PBString(" comp_code=") + " ''" + escapequotes(comp, "''''") + "'' " + " and Cus_Code=" + " ''" + escapequotes(cus, "''''") + "''  ";
			} else {
				ls_wherefield = new Sybase.PowerBuilder.PBString(" comp_code=") + " ''" + escapequotes(comp, "''''") + "'' " + " and Cus_Code=" + " ''" + escapequotes(cus, "''''") + "'' " + " AND KeySearch Like ''%" + escapequotes(search, "''''") + "%'' ";
			}
		}
		ls_pagesize = new Sybase.PowerBuilder.PBString("10000");
		ls_orderby = new Sybase.PowerBuilder.PBString("10000");
		ls_having = new Sybase.PowerBuilder.PBString("");

		// page and pagesize sit directly in one literal, so they need only one level of doubling.
		// With page "1" and pagesize "20", the statement begins execute  dbo.Pagination
		// '1','20','v_apps_publicaddressbook_e', followed by the remaining quoted arguments.
		ls_sql = new Sybase.PowerBuilder.PBString("execute  ") + ls_groupby + " " + ("'" + escapequotes(page, "''") + "'") + "," + ("'" + escapequotes(pagesize, "''") + "'") + "," + ("'" + ls_table + "'") + "," + ("'" + ls_fields + "'") + "," + ("'" + ls_select + "'") + "," + ("'" + ls_wherefield + "'") + "," + ("'" + ls_pagesize + "'") + "," + ("'" + ls_orderby + "'") + "," + ("'" + ls_having + "'") + " ";

		if ((return_val == "1").Value) {
			// The grid DataWindow is built from the execute statement itself, so its columns
			// follow whatever the procedure returns.
			ds.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, "style(type=grid),column(font.facename='arial',font.size=60))", ref ls_err));
			ds.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			ll_nrfields = ds.Retrieve();
			// ll_nrfields is overwritten with the number of rows the datastore holds after
			// retrieval.
			ll_nrfields = ds.RowCount();

			// When no rows come back, the method returns an error string rather than empty XML.
			if ((ll_nrfields > new Sybase.PowerBuilder.PBInt(0)).Value) {
				ls_res = ds.Describe(new Sybase.PowerBuilder.PBString("datawindow.data.XML"));
				// All retrieved rows are taken as XML and passed to wf_data with 6. Its result
				// goes back to the caller.
				return_val = wf_data(ls_res, new Sybase.PowerBuilder.PBInt(6));
			} else {
				return_val = new Sybase.PowerBuilder.PBString("error: no row return");
			}
		} else {
			return_val = new Sybase.PowerBuilder.PBString("error: ") + return_val;
		}

		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(ds);

		return return_val;
	}

	/// <summary>
	/// Replaces every single quote in as_value with as_replacement. A null value is returned
	/// unchanged instead of being converted to text.
	/// </summary>
	private Sybase.PowerBuilder.PBString escapequotes(Sybase.PowerBuilder.PBString as_value, string as_replacement) {
		if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_value)).Value) {
			return as_value;
		}
		return new Sybase.PowerBuilder.PBString(as_value.ToString().Replace("'", as_replacement));
	}
	// end of powerscript
}
