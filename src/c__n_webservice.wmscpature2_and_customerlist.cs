/*
 * Web-service methods that first connect the shared application transaction sqlca to the database
 * named by d through newconnectdb, then query it and return status text rather than throwing.
 * wmscpature2 checks its inputs, finds the barcode's row in StockBinLedgerSummary, checks the bin
 * and DNStatus, clears the row's GRN fields, then writes WMS history and calls wf_lock_grnid.
 * customerlistbysales and getglobalenvir build SQL text, create a DataStore from it, retrieve rows
 * and pass the resulting XML to wf_data. EscapeSqlQuotes doubles quotes in caller values to match
 * how deeply each value sits inside quoted SQL literals.
 */
using System;
using PB = Sybase.PowerBuilder;
using PBWINWEB_DW = Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBDB = Sybase.PowerBuilder.DB;

public partial class c__n_webservice : PB.PBNonVisualObject {

	#region C# ordinary methods

	/// <summary>
	/// Replaces each single quote with 2^nesting quotes, so a value stays inside its literal
	/// however many quoting levels wrap it; a null value is returned unchanged.
	/// </summary>
	private static PB.PBString EscapeSqlQuotes(PB.PBString value, int nesting) {
		if (PB.PBSystemFunctions.IsNull(value)) {
			return value;
		}
		// For example, nesting 1 turns O'K into O''K, and nesting 2 turns it into O''''K.
		string quotes = new string('\'', 1 << nesting);
		return new PB.PBString(value.ToString().Replace("'", quotes));
	}

	#endregion

	#region C# event functions

	#endregion

	#region user events

	#endregion

	#region user functions

	#endregion

	#region PB Shared Variable Initializers

	#endregion
	#region user methods
	/// <summary>
	/// Checks run in a fixed order (company, user, then bin and barcode), and each one returns its
	/// own message; results start with "ERROR ---" or "OK ---" once the inputs pass.
	/// </summary>
	[PB.PBFunction("wmscpature2", new string[] { "string", "string", "string", "string", "string" }, PB.PBModifier.None, PB.PBFunctionType.UserMethod)]
	public virtual PB.PBString wmscpature2(PB.PBString d, PB.PBString c, PB.PBString u, PB.PBString b, PB.PBString g) {
		PB.PBString ls_bin;
		PB.PBString ls_barcode;
		PB.PBString ls_dnstatus;
		PB.PBString ls_grnid;
		PB.PBString ls_ledgerbin;
		PB.PBString ls_warehouse;
		ls_bin = PB.PBString.DefaultValue;
		ls_barcode = PB.PBString.DefaultValue;
		ls_dnstatus = PB.PBString.DefaultValue;
		ls_grnid = PB.PBString.DefaultValue;
		ls_ledgerbin = PB.PBString.DefaultValue;
		ls_warehouse = PB.PBString.DefaultValue;
		if ((PB.PBSystemFunctions.IsNull(c) | (PB.PBSystemFunctions.Trim(c) == new PB.PBString("")))) {
			return new PB.PBString("please select company first");
		}
		if ((PB.PBSystemFunctions.IsNull(u) | (PB.PBSystemFunctions.Trim(u) == new PB.PBString("")))) {
			return new PB.PBString("please login first");
		}
		if ((PB.PBSystemFunctions.IsNull(g) | (PB.PBSystemFunctions.Trim(g) == new PB.PBString("")) | PB.PBSystemFunctions.IsNull(b) | (PB.PBSystemFunctions.Trim(b) == new PB.PBString("")))) {
			return new PB.PBString("please capture bin and barcode");
		}
		// The barcode is matched against the grnid column, so a scanned barcode stands for a GRN
		// ID.
		ls_barcode = g;
		ls_bin = b;
		// Every statement below runs on this same sqlca connection.
		this.newconnectdb<PB.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);

		IntPtr rt_this;
		PB.IPBValue[] select_outputs;
		string[] select_parts;
		PB.PBDataType[] select_types;
		// The output array is seeded with the current locals, and the selected values are read
		// back from it after the Select.
		select_outputs = new PB.IPBValue[] { ls_dnstatus, ls_ledgerbin, ls_grnid, ls_warehouse };
		rt_this = ((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis;
		// The parts interleave with the host values c and ls_barcode, so the text is part0, c,
		// part1, barcode, part2. This first lookup ignores the bin, so it only confirms that the
		// barcode exists and gets its warehouse.
		select_parts = new string[] {
			"select Top (1)DNStatus,BIN,GRNID,Warehouse  from StockBinLedgerSummary with (nolock)   where comp_code = ",
			" and grnid = ",
			" " };
		select_types = new PB.PBDataType[] { PB.PBDataType.String, PB.PBDataType.String, PB.PBDataType.String, PB.PBDataType.String };
		PB.DB.PBSQL.Select(rt_this,
			new PB.DB.DBStatement(new PB.DB.DBStatement(select_parts, new PB.IPBValue[] { c, ls_barcode }),
				new PB.DB.DBOutputVarInfo[] { new PB.DB.DBOutputVarInfo(false), new PB.DB.DBOutputVarInfo(false), new PB.DB.DBOutputVarInfo(false), new PB.DB.DBOutputVarInfo(false) }),
			new PB.IPBValue[] { c, ls_barcode }, select_outputs, select_types, c__webservice.GetCurrentApplication().sqlca);
		ls_dnstatus = (PB.PBString)select_outputs[0];
		ls_ledgerbin = (PB.PBString)select_outputs[1];
		ls_grnid = (PB.PBString)select_outputs[2];
		ls_warehouse = (PB.PBString)select_outputs[3];
		// If no row matched, ls_grnid keeps its empty default, and that is the not-found case.
		if ((PB.PBSystemFunctions.IsNull(ls_grnid) | (PB.PBSystemFunctions.Trim(ls_grnid) == new PB.PBString("")))) {
			return new PB.PBString("ERROR --- Can not found this barcode");
		}

		// Outputs are seeded with the first query's values. If no row matches the scanned bin,
		// they keep those values, so ls_ledgerbin still holds the bin where the barcode was found.
		select_outputs = new PB.IPBValue[] { ls_dnstatus, ls_ledgerbin, ls_grnid };
		rt_this = ((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis;
		select_parts = new string[] {
			"select Top (1)DNStatus,BIN,GRNID  from StockBinLedgerSummary with (nolock)   where comp_code = ",
			" and grnid = ",
			" and bin = ",
			" " };
		select_types = new PB.PBDataType[] { PB.PBDataType.String, PB.PBDataType.String, PB.PBDataType.String };
		PB.DB.PBSQL.Select(rt_this,
			new PB.DB.DBStatement(new PB.DB.DBStatement(select_parts, new PB.IPBValue[] { c, ls_barcode, ls_bin }),
				new PB.DB.DBOutputVarInfo[] { new PB.DB.DBOutputVarInfo(false), new PB.DB.DBOutputVarInfo(false), new PB.DB.DBOutputVarInfo(false) }),
			new PB.IPBValue[] { c, ls_barcode, ls_bin }, select_outputs, select_types, c__webservice.GetCurrentApplication().sqlca);
		ls_dnstatus = (PB.PBString)select_outputs[0];
		ls_ledgerbin = (PB.PBString)select_outputs[1];
		ls_grnid = (PB.PBString)select_outputs[2];
		// For example, scanning bin A1 when the ledger row is in B2 returns "ERROR --- your
		// barcode should take from BIN: B2".
		if ((ls_bin != ls_ledgerbin)) {
			return new PB.PBString("ERROR --- your barcode should take from BIN: ") + ls_ledgerbin;
		}
		// A DNStatus that is null, blank or "N" means the row is not marked ready for delivery.
		if ((PB.PBSystemFunctions.IsNull(ls_dnstatus) | (PB.PBSystemFunctions.Trim(ls_dnstatus) == new PB.PBString("")) | (PB.PBSystemFunctions.Trim(ls_dnstatus) == new PB.PBString("N")))) {
			return new PB.PBString("ERROR --- Not ready to delivery");
		}

		string[] update_parts;
		rt_this = ((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis;
		// Detaches the GRN from the bin: GRNID and the lock fields become NULL, and DNStatus and
		// CaptureStatus go back to 'N'. The WHERE clause is the same as in the second select.
		update_parts = new string[] {
			"update StockBinLedgerSummary set GRNID = NULL,DNStatus ='N',GRNIDLockStatus = NULL,CaptureStatus ='N',GRNIDLockUser = NULL,GRNIDLockDatetime = NULL,GRNIDCaptureStatus = NULL    where comp_code = ",
			" and grnid = ",
			" and bin = ",
			" " };
		PB.DB.PBSQL.Update(rt_this,
			new PB.DB.DBStatement(update_parts, new PB.IPBValue[] { c, ls_barcode, ls_bin }),
			new PB.IPBValue[] { c, ls_barcode, ls_bin }, c__webservice.GetCurrentApplication().sqlca);
		// A nonzero SQLCode returns the database error text, and history and locking are then
		// skipped.
		if ((c__webservice.GetCurrentApplication().sqlca.SQLCode != (PB.PBLong)new PB.PBInt(0))) {
			return new PB.PBString("ERROR --- ") + c__webservice.GetCurrentApplication().sqlca.SQLErrText;
		}
		// The warehouse comes from the first query, and the bin and GRN ID come from the second;
		// "DNO" and "APP - CAPTURE" label the history entry.
		c__f_update_wms_history.f_update_wms_history(c, u, ls_warehouse, ls_ledgerbin, ls_grnid, new PB.PBString("DNO"), new PB.PBString("APP - CAPTURE"));
		this.wf_lock_grnid(d, c, ls_grnid);
		return new PB.PBString("OK --- Ready to delivery");
	}

	/// <summary>
	/// Returns a page of customers for a company. A sales value of "admin" sees every customer of
	/// the company, and any other value is limited to rows whose Sales column matches it.
	/// </summary>
	[PB.PBFunction("customerlistbysales", new string[] { "string", "string", "string", "string", "string", "string" }, PB.PBModifier.None, PB.PBFunctionType.UserMethod)]
	public virtual PB.PBString customerlistbysales(PB.PBString d, PB.PBString comp, PB.PBString sales, PB.PBString
	search, PB.PBString page, PB.PBString pagesize) {
		PB.PBString ls_result;
		PB.PBString sql;
		PB.PBLong rc;
		PB.WinWebDataWindowCommon.PBDataStore ds_xml;
		PB.PBString ls_xml;
		PB.PBString ls_error;
		PB.PBString svc_table;
		PB.PBString svc_field;
		PB.PBString svc_keysearch;
		PB.PBString pagination;
		PB.PBString svc_keyfield;
		PB.PBString sqllimit;
		PB.PBString sqloffset;
		PB.PBString ls_mss;
		ls_result = PB.PBString.DefaultValue;
		sql = PB.PBString.DefaultValue;
		rc = PB.PBLong.DefaultValue;
		ds_xml = (PB.WinWebDataWindowCommon.PBDataStore)CreateInstance(typeof(PB.WinWebDataWindowCommon.PBDataStore), new object[0]);
		ls_xml = PB.PBString.DefaultValue;
		ls_error = PB.PBString.DefaultValue;
		svc_table = PB.PBString.DefaultValue;
		svc_field = PB.PBString.DefaultValue;
		svc_keyfield = PB.PBString.DefaultValue;
		pagination = PB.PBString.DefaultValue;
		svc_keysearch = PB.PBString.DefaultValue;
		sqllimit = PB.PBString.DefaultValue;
		sqloffset = PB.PBString.DefaultValue;
		ls_mss = PB.PBString.DefaultValue;
		if (PB.PBSystemFunctions.IsNull(ls_result)) {
			ls_result = new PB.PBString("");
		}
		// A result of "1" means the connection succeeded; any other text is passed back with an
		// "error: " prefix.
		ls_result = this.newconnectdb<PB.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		pagination = new PB.PBString(" dbo.Pagination ");
		svc_field = new PB.PBString(" CustCode,CustName_Eng,Tel,Fax,Contact ");
		svc_keyfield = new PB.PBString(" CustCode ");
		svc_table = new PB.PBString("v_apps_customerlist");
		if ((PB.PBSystemFunctions.Trim(sales) == new PB.PBString("admin"))) {
			if ((PB.PBSystemFunctions.IsNull(search) | (PB.PBSystemFunctions.Trim(search) == new PB.PBString("")))) {
				// Values sit inside a literal that is itself inside the procedure's quoted
				// argument, hence the doubled quotes and nesting 2. For comp AB the argument
				// arrives at the procedure as comp_code= 'AB'.
				svc_keysearch = new PB.PBString(" comp_code=") + new PB.PBString(" ''") + EscapeSqlQuotes(comp, 2) + new PB.PBString("'' ");
			}
			else {
				// The search text is wrapped in % on both sides, so KeySearch matches when it
				// contains the text anywhere.
				svc_keysearch = new PB.PBString(" comp_code=") + new PB.PBString(" ''") + EscapeSqlQuotes(comp, 2) + new PB.PBString("'' ") + new PB.PBString(" AND KeySearch Like ''%") + EscapeSqlQuotes(search, 2) + new PB.PBString("%'' ");
			}
		}
		else {
			if ((PB.PBSystemFunctions.IsNull(search) | (PB.PBSystemFunctions.Trim(search) == new PB.PBString("")))) {
				svc_keysearch = new PB.PBString(" comp_code=") + new PB.PBString(" ''") + EscapeSqlQuotes(comp, 2) + new PB.PBString("'' ") + new PB.PBString(" and Sales=") + new PB.PBString(" ''") + EscapeSqlQuotes(sales, 2) + new PB.PBString("'' ");
			}
			else {
				svc_keysearch = new PB.PBString(" comp_code=") + new PB.PBString(" ''") + EscapeSqlQuotes(comp, 2) + new PB.PBString("'' ") + new PB.PBString(" and Sales=") + new PB.PBString(" ''") + EscapeSqlQuotes(sales, 2) + new PB.PBString("'' ") + new PB.PBString(" AND KeySearch Like ''%") + EscapeSqlQuotes(search, 2) + new PB.PBString("%'' ");
			}
		}
		// Offset and limit are fixed at 10000 and the last argument is empty; only page and
		// pagesize come from the caller.
		sqloffset = new PB.PBString("10000");
		sqllimit = new PB.PBString("10000");
		ls_mss = new PB.PBString("");
		// Produces execute dbo.Pagination with nine quoted arguments: page, pagesize, table, field
		// list, key field, filter, offset, limit and the empty string. Page and pagesize sit
		// directly in one literal, so they are escaped once.
		sql = new PB.PBString("execute  ") + pagination + new PB.PBString(" '") + EscapeSqlQuotes(page, 1) + new PB.PBString("','") + EscapeSqlQuotes(pagesize, 1) + new PB.PBString("','") + svc_table + new PB.PBString("','") + svc_field + new PB.PBString("','") + svc_keyfield + new PB.PBString("','")
		+ svc_keysearch + new PB.PBString("','") + sqloffset + new PB.PBString("','") + sqllimit + new PB.PBString("','") + ls_mss + new PB.PBString("' ");
		if ((ls_result == new PB.PBString("1"))) {
			// SyntaxFromSQL derives a grid DataWindow definition from the statement's result set,
			// which lets the DataStore retrieve it.
			ds_xml.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sql, new PB.PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_error));
			ds_xml.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			// Retrieve's return value is overwritten by RowCount, so a failed retrieval also ends
			// in "error: no row return".
			rc = ds_xml.Retrieve();
			rc = ds_xml.RowCount();
			if ((rc > (PB.PBLong)new PB.PBInt(0))) {
				ls_xml = ds_xml.Describe(new PB.PBString("datawindow.data.XML"));
				// 5 equals the number of columns listed in svc_field.
				ls_result = this.wf_data(ls_xml, (PB.PBLong)new PB.PBInt(5));
			}
			else {
				// The same message is returned whether the filter matched nothing or the retrieval
				// failed.
				ls_result = new PB.PBString("error: no row return");
			}
		}
		else {
			// When the connection failed, the connect result text is returned behind the "error: "
			// prefix.
			ls_result = new PB.PBString("error: ") + ls_result;
		}
		((PB.IPBSession)PB.Web.PBSession.CurrentSession).DestroyObject(ds_xml);
		// The DataStore is destroyed on both branches before the result string is returned.
		return ls_result;
	}

	/// <summary>
	/// Reads the Col_09 value of one company from SyComp and returns it through wf_data.
	/// </summary>
	[PB.PBFunction("getglobalenvir", new string[] { "string", "string", "string", "string" }, PB.PBModifier.None, PB.PBFunctionType.UserMethod)]
	public virtual PB.PBString getglobalenvir(PB.PBString d, PB.PBString comp, PB.PBString u, PB.PBString p) {
		PB.PBString ls_result;
		PB.PBString ls_xml;
		PB.PBString ls_error;
		PB.PBString ls_sql;
		PB.PBLong rc;
		PB.WinWebDataWindowCommon.PBDataStore ds_get;
		ls_result = PB.PBString.DefaultValue;
		ls_xml = PB.PBString.DefaultValue;
		ls_error = PB.PBString.DefaultValue;
		ls_sql = PB.PBString.DefaultValue;
		rc = PB.PBLong.DefaultValue;
		ds_get = (PB.WinWebDataWindowCommon.PBDataStore)CreateInstance(typeof(PB.WinWebDataWindowCommon.PBDataStore), new object[0]);
		ls_result = this.newconnectdb<PB.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// The company code sits directly inside one literal, so it is escaped once.
		ls_sql = new PB.PBString(" SELECT DISTINCT Top (1) Col_09,Comp_Code from SyComp WITH (nolock) where Comp_Code='") + EscapeSqlQuotes(comp, 1) + new PB.PBString("' ");
		if ((ls_result == new PB.PBString("1"))) {
			ds_get.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new PB.PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_error));
			ds_get.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			// Here Retrieve's own return value is tested: a positive value is the row count, and 0
			// or a negative value means no data.
			rc = ds_get.Retrieve();
			if ((rc > (PB.PBLong)new PB.PBInt(0))) {
				ls_xml = ds_get.Describe(new PB.PBString("datawindow.data.XML"));
				// 2 equals the two selected columns, Col_09 and Comp_Code.
				ls_result = this.wf_data(ls_xml, (PB.PBLong)new PB.PBInt(2));
			}
			else {
				// Returned when the company code matches no SyComp row or the retrieval failed.
				ls_result = new PB.PBString("error: no row return");
			}
		}
		else {
			// When the connection failed, the connect result text is returned behind the "error: "
			// prefix.
			ls_result = new PB.PBString("error: ") + ls_result;
		}
		((PB.IPBSession)PB.Web.PBSession.CurrentSession).DestroyObject(ds_get);
		// The DataStore is destroyed before this return on every path.
		return ls_result;
	}

	#endregion

}
