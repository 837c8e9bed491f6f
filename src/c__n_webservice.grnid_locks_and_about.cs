/*
 * Serves web-service calls for warehouse GRN capture and for three lookup queries, each connecting
 * the shared application transaction through newconnectdb with the comp argument before touching
 * the database. wmscapturegrnid validates a scan and reads StockBinLedgerSummary to find the
 * barcode's row and bin. It then either marks the row captured and locks the GRN in stockiod
 * through wf_lock_grnid2, or clears the capture and unlocks it through wf_unlock_grnid2, logging
 * each change with f_update_wms_history. The select methods build SQL text with wf_sqlquote, load
 * a DataStore from it and hand its XML to wf_data, reporting failures as returned text rather than
 * exceptions.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{
	/// <summary>
	/// Returns a status string instead of throwing: a prompt when input is missing, "ERROR --- ..."
	/// when the barcode or bin doesn't match, "Tips --- ..." when nothing needs doing, and "OK ---
	/// ..." after a capture or an unlock. The checks run in order, so the first blank argument
	/// decides the message.
	/// </summary>
	[PBFunction("wmscapturegrnid", new string[] {"string", "string", "string", "string", "string", "string"}, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString wmscapturegrnid(PBString comp, PBString company_code, PBString user_id, PBString bin, PBString barcode, PBString inputdocumentno) {
		PBString as_compCode = PBString.DefaultValue; 
		PBString ls_bin = PBString.DefaultValue; 
		PBString ls_grnid = PBString.DefaultValue; 
		PBString ls_warehouse = PBString.DefaultValue; 
		PBString ls_dnstatus = PBString.DefaultValue; 
		PBString as_barcode = PBString.DefaultValue; 
		PBString ls_grnIDCaptureStatus = PBString.DefaultValue; 
		
		if ((bool) (PBSystemFunctions.IsNull(company_code) | PBSystemFunctions.Trim(company_code) == new PBString(""))) {
		 	return new PBString("please select company first");
		}
		
		if ((bool) (PBSystemFunctions.IsNull(user_id) | PBSystemFunctions.Trim(user_id) == new PBString(""))) {
		 	return new PBString("please login first");
		}
		
		// A blank value in either barcode or bin gives the same message, so the caller cannot tell
		// which one is missing.
		if ((bool) (PBSystemFunctions.IsNull(barcode) | PBSystemFunctions.Trim(barcode) == new PBString("") | PBSystemFunctions.IsNull(bin) | PBSystemFunctions.Trim(bin) == new PBString(""))) {
		 	return new PBString("please capture bin and barcode");
		}
		
		//set default lock to true
		if ((bool) (PBSystemFunctions.IsNull(inputdocumentno) | PBSystemFunctions.Trim(inputdocumentno) == new PBString(""))) {
		 	inputdocumentno = new PBString("LOCK");
		}
		
		// From here on, as_compCode carries the scanned barcode and is compared with the grnid
		// column, and as_barcode carries the bin and is compared with the bin column.
		as_compCode = barcode;
		as_barcode = bin;
		
		//make connection
		this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, comp);
		
		//first check if barcode exist
		{
			// The array is seeded with the current values, and PBSQL.Select writes the results
			// back by position. Its order must match the select list DNStatus, BIN, GRNID,
			// Warehouse, and the reads below unpack it in that same order.
			IPBValue[] __params = new IPBValue[] {ls_dnstatus, ls_bin, ls_grnid, ls_warehouse};
			
			DBStatement __dbStmt = new DBStatement(new string[] {
				"select Top (1)DNStatus,BIN,GRNID,Warehouse  from StockBinLedgerSummary with (nolock)   where comp_code = ",
				" and grnid = ",
				" "},
				new IPBValue[] {company_code, as_compCode});
			__dbStmt = new DBStatement(__dbStmt, new DBOutputVarInfo[] {new DBOutputVarInfo(false),
													new DBOutputVarInfo(false),
													new DBOutputVarInfo(false),
													new DBOutputVarInfo(false)});
			IPBValue[] __sqlAdDBParam = new IPBValue[] {company_code, as_compCode};
			
			PBSQL.Select(((PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, __dbStmt, __sqlAdDBParam, __params, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
			
			ls_dnstatus = (PBString) __params[0];
			ls_bin = (PBString) __params[1];
			ls_grnid = (PBString) __params[2];
			ls_warehouse = (PBString) __params[3];
		}
		// This lookup is filtered only by company and grnid, so it proves the barcode exists
		// somewhere. ls_warehouse is kept from this query and is used later for the history rows.
		if ((bool) (PBSystemFunctions.IsNull(ls_grnid) | PBSystemFunctions.Trim(ls_grnid) == new PBString(""))) {
		 	return new PBString("ERROR --- Can not found barcode");
		}
		
		//get current grnid info when scan barcode
		
		{
			// The same lookup narrowed to the scanned bin. It also fetches GRNIDCaptureStatus,
			// which decides below whether the row is already captured.
			IPBValue[] __params = new IPBValue[] {ls_dnstatus, ls_bin, ls_grnid, ls_grnIDCaptureStatus};
			
			DBStatement __dbStmt = new DBStatement(new string[] {
				"select Top (1)DNStatus,BIN,GRNID,GRNIDCaptureStatus  from StockBinLedgerSummary with (nolock)   where comp_code = ",
				" and grnid = ",
				" and bin = ",
				" "},
				new IPBValue[] {company_code, as_compCode, as_barcode});
			__dbStmt = new DBStatement(__dbStmt, new DBOutputVarInfo[] {new DBOutputVarInfo(false),
													new DBOutputVarInfo(false),
													new DBOutputVarInfo(false),
													new DBOutputVarInfo(false)});
			IPBValue[] __sqlAdDBParam = new IPBValue[] {company_code, as_compCode, as_barcode};
			
			PBSQL.Select(((PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, __dbStmt, __sqlAdDBParam, __params, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
			
			ls_dnstatus = (PBString) __params[0];
			ls_bin = (PBString) __params[1];
			ls_grnid = (PBString) __params[2];
			ls_grnIDCaptureStatus = (PBString) __params[3];
		}
		
		// For example, scanning barcode G1 from bin A02 when the narrowed lookup returns bin A01
		// gives "ERROR --- your barcode should take from BIN: A01".
		if ((bool) (as_barcode != ls_bin)) {
		 	return new PBString("ERROR --- your barcode should take from BIN: ") + ls_bin;
		}
		
		//if current barcode already captured
		//then no need to capture again
		if ((bool) ((PBSystemFunctions.Trim(ls_grnIDCaptureStatus) != new PBString("") | PBSystemFunctions.Trim(ls_grnIDCaptureStatus) == new PBString("Y")) & (PBSystemFunctions.Trim(ls_dnstatus) == new PBString("Y") | PBSystemFunctions.Trim(ls_dnstatus) != new PBString("")) & inputdocumentno == new PBString("LOCK"))) {
		 	return new PBString("Tips --- GRNID already capture,no need to capture again");
		}
		
		// Only the exact text LOCK, which is also the default for a blank document number, takes
		// the capture path. Any other value falls through to the unlock path below.
		if ((bool) (inputdocumentno == new PBString("LOCK"))) {
			{
				DBStatement __dbStmt = new DBStatement(new string[] {
					"update StockBinLedgerSummary set GRNIDLockStatus ='N',GRNIDLockUser = NULL,GRNIDLockDatetime = NULL,GRNIDCaptureStatus ='Y'    where comp_code = ",
					" and grnid = ",
					" and bin = ",
					" "},
					new IPBValue[] {company_code, as_compCode, as_barcode});
				IPBValue[] __sqlAdDBParam = new IPBValue[] {company_code, as_compCode, as_barcode};
				
				PBSQL.Update(((PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, __dbStmt, __sqlAdDBParam, c__webservice.GetCurrentApplication().sqlca);
			}
			// The history row is written after the ledger update and before the stockiod lock.
			// Both use the ls_bin and ls_grnid values read back from the narrowed lookup.
			c__f_update_wms_history.f_update_wms_history(company_code, user_id, ls_warehouse, ls_bin, ls_grnid, new PBString("DNI"), new PBString("APP - CAPTURE"));
			
			//lock grn
			wf_lock_grnid2(comp, company_code, ls_grnid);
			return new PBString("OK --- Capture GRN is OK");
		}
		
		//check this grn is lock or not
		{
			// Only a row that is captured and not locked (GRNIDLockStatus 'N' or NULL) can be
			// unlocked. Any other state finds no row here.
			IPBValue[] __params = new IPBValue[] {ls_dnstatus};
			
			DBStatement __dbStmt = new DBStatement(new string[] {
				"select DNStatus  from StockBinLedgerSummary with (nolock)   where comp_code = ",
				" and grnid = ",
				" and bin = ",
				" and GRNIDCaptureStatus ='Y' and (GRNIDLockStatus ='N' or GRNIDLockStatus is NULL)"},
				new IPBValue[] {company_code, as_compCode, as_barcode});
			__dbStmt = new DBStatement(__dbStmt, new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
			IPBValue[] __sqlAdDBParam = new IPBValue[] {company_code, as_compCode, as_barcode};
			
			PBSQL.Select(((PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, __dbStmt, __sqlAdDBParam, __params, new PBDataType[] {PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
			
			ls_dnstatus = (PBString) __params[0];
			// Any nonzero SQLCode ends the call with this message. That covers the not-found
			// result (100) as well as database errors, so a locked or uncaptured row is rejected
			// here.
			if ((bool) (c__webservice.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))) {
				return new PBString("ERROR --- Unlock capture grn is fail, maybe doing markgrn and lock");
			}
		}
		// The comparison is case-insensitive after trimming, so DNStatus " n " or an empty value
		// allows the unlock. A value such as "Y" skips this block and reaches the final error.
		if ((bool) (PBSystemFunctions.IsNull(ls_dnstatus) | PBSystemFunctions.Trim(ls_dnstatus) == new PBString("") | PBSystemFunctions.Upper(PBSystemFunctions.Trim(ls_dnstatus)) == new PBString("N"))) {
			{
				DBStatement __dbStmt = new DBStatement(new string[] {
					"update StockBinLedgerSummary set GRNIDLockStatus ='N',GRNIDLockUser = NULL,GRNIDLockDatetime = NULL,GRNIDCaptureStatus = NULL    where comp_code = ",
					" and grnid = ",
					" and bin = ",
					" "},
					new IPBValue[] {company_code, as_compCode, as_barcode});
				IPBValue[] __sqlAdDBParam = new IPBValue[] {company_code, as_compCode, as_barcode};
				
				PBSQL.Update(((PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, __dbStmt, __sqlAdDBParam, c__webservice.GetCurrentApplication().sqlca);
			}
			// This records the unlock in history before stockiod is updated. It is the counterpart
			// of the "APP - CAPTURE" entry written on the lock path.
			c__f_update_wms_history.f_update_wms_history(company_code, user_id, ls_warehouse, ls_bin, ls_grnid, new PBString("DNI"), new PBString("APP - UNLOCKCAPTURE"));
			//unlock grn
			wf_unlock_grnid2(comp, company_code, ls_grnid);
			return new PBString("OK --- Unlock Capture GRN is OK");
		} 
		return new PBString("ERROR --- Unlock capture grn is fail, maybe doing markgrn and lock");
	}
	
	/// <summary>
	/// Sets LockCaptureGRN to 'Y' on every stockiod row with this company and grnid, with no bin
	/// filter. It returns silently on a blank grnid, opens its own connection through newconnectdb,
	/// and reports nothing back to the caller.
	/// </summary>
	[PBFunction("wf_lock_grnid2", new string[] {"string", "string", "string"}, PBModifier.Public, PBFunctionType.Function)]
	public virtual void wf_lock_grnid2(PBString comp, PBString company_code, PBString as_grnid) {
		if ((bool) (PBSystemFunctions.IsNull(as_grnid) | PBSystemFunctions.Trim(as_grnid) == new PBString(""))) {
		 	return;
		}
		
		//make connection to server
		this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, comp);
		{
			DBStatement __dbStmt = new DBStatement(new string[] {
				"update stockiod set LockCaptureGRN ='Y' where comp_code = ",
				" and grnid = ",
				" "},
				new IPBValue[] {company_code, as_grnid});
			IPBValue[] __sqlAdDBParam = new IPBValue[] {company_code, as_grnid};
			
			PBSQL.Update(((PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, __dbStmt, __sqlAdDBParam, c__webservice.GetCurrentApplication().sqlca);
		}
	}
	
	/// <summary>
	/// The mirror of wf_lock_grnid2: it sets LockCaptureGRN to 'N' on every stockiod row for the
	/// company and grnid. It returns silently on a blank grnid and opens its own connection.
	/// </summary>
	[PBFunction("wf_unlock_grnid2", new string[] {"string", "string", "string"}, PBModifier.Public, PBFunctionType.Function)]
	public virtual void wf_unlock_grnid2(PBString comp, PBString company_code, PBString as_grnid) {
		if ((bool) (PBSystemFunctions.IsNull(as_grnid) | PBSystemFunctions.Trim(as_grnid) == new PBString(""))) {
		 	return;
		}
		
		//make connection to server
		this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, comp);
		{
			DBStatement __dbStmt = new DBStatement(new string[] {
				"update stockiod set LockCaptureGRN ='N' where comp_code = ",
				" and grnid = ",
				" "},
				new IPBValue[] {company_code, as_grnid});
			IPBValue[] __sqlAdDBParam = new IPBValue[] {company_code, as_grnid};
			
			PBSQL.Update(((PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, __dbStmt, __sqlAdDBParam, c__webservice.GetCurrentApplication().sqlca);
		}
	}
	
	/// <summary>
	/// Returns product rows for a company as the text produced by wf_data, or "error: ..." text.
	/// The DataStore is created first and destroyed after the if/else, and there is no early return
	/// in between, so every path frees it.
	/// </summary>
	[PBFunction("selectwhatsnew", new string[] {"string", "string"}, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString selectwhatsnew(PBString comp, PBString company_code) {
		PBString ls_ret = PBString.DefaultValue; 
		PBString result_xml = PBString.DefaultValue; 
		PBString sql = PBString.DefaultValue; 
		PBString errors = PBString.DefaultValue; 
		PBLong row = PBLong.DefaultValue; 
		PBDataStore dw_1;
		
		dw_1 = (PBDataStore) CreateInstance(typeof(PBDataStore));
		// newconnectdb's result doubles as the return value. Only "1" counts as connected, and any
		// other text is passed back with an "error: " prefix.
		ls_ret = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, comp);
		// wf_sqlquote doubles embedded quotes, so the company code stays inside the '...' literal
		// it is pasted into.
		sql = new PBString(
			" SELECT DISTINCT ProductID, Type03, PriceS, PName, ART FROM dbo.StkPInf WITH (nolock) WHERE Comp_Code='") + wf_sqlquote(company_code) + new PBString("' AND Crt_Date >= '2009/4/1' ORDER BY ProductID, Type03 ");
		if ((bool) (ls_ret == new PBString("1"))) {
			c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			// SyntaxFromSQL builds a grid DataWindow definition from the query, and Create loads
			// it into the DataStore. SetTransObject then binds it to sqlca before Retrieve can
			// run.
			dw_1.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref errors));
			c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			dw_1.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			// Retrieve returns the row count, or -1 on failure. Both 0 and -1 take the "no row
			// return" branch.
			row = dw_1.Retrieve();
			if ((bool) (row > new PBInt(0))) {
				result_xml = dw_1.Describe(new PBString("datawindow.data.XML"));
				// The count passed is 5, equal to the five columns selected. The single-column
				// queries below pass 1.
				ls_ret = wf_data(result_xml, new PBLong(5));
			} else {
				ls_ret = new PBString("error: no row return");
			}
		} else {
			ls_ret = new PBString("error: ") + ls_ret;
		}
		((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(dw_1);
		return ls_ret;
	}
	
	/// <summary>
	/// Fetches the remark of one company row as wf_data text. It follows the same connect, build,
	/// retrieve and destroy sequence as selectwhatsnew.
	/// </summary>
	[PBFunction("selectcompabout", new string[] {"string", "string"}, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString selectcompabout(PBString comp, PBString comp_code) {
		PBString ls_ret = PBString.DefaultValue; 
		PBString result_xml = PBString.DefaultValue; 
		PBString sql = PBString.DefaultValue; 
		PBString errors = PBString.DefaultValue; 
		PBLong row = PBLong.DefaultValue; 
		PBDataStore dw_1;
		
		dw_1 = (PBDataStore) CreateInstance(typeof(PBDataStore));
		ls_ret = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, comp);
		// isnull(remark,'') turns a NULL remark into an empty string, so a matching company still
		// yields one row. Top (1) keeps the result to a single value.
		sql = new PBString(
			" SELECT top (1)  isnull(remark,'') FROM SyComp WITH (nolock) where Comp_Code='") + wf_sqlquote(comp_code) + new PBString("'  ");
		if ((bool) (ls_ret == new PBString("1"))) {
			c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			dw_1.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref errors));
			c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			dw_1.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			row = dw_1.Retrieve();
			if ((bool) (row > new PBInt(0))) {
				result_xml = dw_1.Describe(new PBString("datawindow.data.XML"));
				ls_ret = wf_data(result_xml, new PBLong(1));
			} else {
				ls_ret = new PBString("error: no row return");
			}
		} else {
			ls_ret = new PBString("error: ") + ls_ret;
		}
		((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(dw_1);
		return ls_ret;
	}
	
	/// <summary>
	/// Lists unit descriptions for a company in Unit order, although only Description is selected.
	/// Unlike the two methods above, it leaves sqlca's AutoCommit setting unchanged.
	/// </summary>
	[PBFunction("selectproductunit", new string[] {"string", "string"}, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString selectproductunit(PBString comp, PBString company_code) {
		PBString ls_ret = PBString.DefaultValue; 
		PBString result_xml = PBString.DefaultValue; 
		PBString sql = PBString.DefaultValue; 
		PBString errors = PBString.DefaultValue; 
		PBLong row = PBLong.DefaultValue; 
		PBDataStore dw_1;
		
		dw_1 = (PBDataStore) CreateInstance(typeof(PBDataStore));
		ls_ret = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, comp);
		sql = new PBString(
			" SELECT  Description FROM StkUnitInf WITH (nolock) WHERE comp_code='") + wf_sqlquote(company_code) + new PBString("' ORDER BY Unit ");
		if ((bool) (ls_ret == new PBString("1"))) {
			dw_1.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref errors));
			dw_1.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			row = dw_1.Retrieve();
			if ((bool) (row > new PBInt(0))) {
				result_xml = dw_1.Describe(new PBString("datawindow.data.XML"));
				ls_ret = wf_data(result_xml, new PBLong(1));
			} else {
				ls_ret = new PBString("error: no row return");
			}
		} else {
			ls_ret = new PBString("error: ") + ls_ret;
		}
		((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(dw_1);
		return ls_ret;
	}
	
	/// <summary>
	/// Escapes a value for use inside a single-quoted SQL literal by doubling each quote. For
	/// example, O'Brien becomes O''Brien. Null input, and a value whose text is null, are returned
	/// unchanged.
	/// </summary>
	private static PBString wf_sqlquote(PBString as_value) {
		if ((bool) PBSystemFunctions.IsNull(as_value)) {
			return as_value;
		}
		string ls_text = as_value.ToString();
		if (ls_text == null) {
			return as_value;
		}
		return new PBString(ls_text.Replace("'", "''"));
	}
	
}
