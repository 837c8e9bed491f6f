/*
 * Validates one barcode scan against a delivery note for a web service call and, once every item
 * of that note has been scanned, closes the note and releases the scanned stock. wmscapture
 * connects with the first argument, then reads the note header from StockIoH and its item count
 * from StockIoD. Each accepted barcode becomes a row in TmpCaptureDNStatus, so that table carries
 * the running capture count from one call to the next. When that count reaches the item count, the
 * header state is set to 9, each captured ledger row in StockBinLedgerSummary is reset and logged
 * to history, and the temporary rows are deleted. Every outcome, success or failure, comes back as
 * a message string rather than an exception.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Handles one scan: c is matched against comp_code, b is the delivery note number, g is the
	/// scanned barcode (GRN id), and u is passed to the history writer. The required inputs are
	/// checked in the order c, u, g, b, so the first missing one decides the message.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute(@"wmscapture", new string[]{@"string", @"string", @"string", @"string", @"string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBString wmscapture(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString c, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString b, Sybase.PowerBuilder.PBString g)
	{
		PBString dnNo = PBString.DefaultValue;
		PBString grnId = PBString.DefaultValue;
		PBString dnStatus = PBString.DefaultValue;
		PBString orderNo = PBString.DefaultValue;
		PBInt state = PBInt.DefaultValue;
		PBInt dnItemCount = PBInt.DefaultValue;
		PBInt capturedCount = PBInt.DefaultValue;
		PBInt row = PBInt.DefaultValue;
		// Reused as the output of several different lookups, so its value is only meaningful right
		// after the query that last filled it.
		PBString foundGrnId = PBString.DefaultValue;
		PBString bin = PBString.DefaultValue;
		PBString warehouse = PBString.DefaultValue;
		// Holds the result of newconnectdb; only the value "1" lets the final step build the
		// DataStore, though the earlier queries run whatever it holds.
		PBString connectResult = PBString.DefaultValue;
		PBString sqlSelect = PBString.DefaultValue;
		PBString syntaxError = PBString.DefaultValue;
		Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore dataStore = null;
		PBLong retrievedRows = PBLong.DefaultValue;
		if ((PBSystemFunctions.IsNull(c) | PBSystemFunctions.Trim(c) == new PBString("")))
		{
			return new PBString("please select company first");
		}
		if ((PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim(u) == new PBString("")))
		{
			return new PBString("please login first");
		}
		if ((PBSystemFunctions.IsNull(g) | PBSystemFunctions.Trim(g) == new PBString("")))
		{
			return new PBString("please capture barcode");
		}
		if ((PBSystemFunctions.IsNull(b) | PBSystemFunctions.Trim(b) == new PBString("")))
		{
			return new PBString("please capture DN No first");
		}
		grnId = g;
		dnNo = b;
		// Opens the application's shared SQLCA transaction, which every embedded statement below
		// uses.
		connectResult = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		Sybase.PowerBuilder.IPBValue[] stateOutputs = new Sybase.PowerBuilder.IPBValue[]{(Sybase.PowerBuilder.IPBValue)(object)state, orderNo};
		// Reads the header; state and orderNo are copied back out of the output array afterwards,
		// because the select writes into the array slots and not into the locals.
		PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{@"select State,Order_No  from StockIoH where comp_code = ", @" and order_no = ", @" "}, new Sybase.PowerBuilder.IPBValue[]{c, dnNo}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{c, dnNo}, stateOutputs, new Sybase.PowerBuilder.PBDataType[]{PBDataType.Int, PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
		state = (PBInt)(object)stateOutputs[0];
		orderNo = (PBString)(object)stateOutputs[1];
		// An empty or null order number means no header row matched this company and note number.
		if ((PBSystemFunctions.IsNull(orderNo) | PBSystemFunctions.Trim(orderNo) == new PBString("")))
		{
			return new PBString("Can not found DN No: ") + dnNo + new PBString(" please capture other DN No again");
		}
		// State 9 is the value that the completion step further down writes, so a note that is
		// already closed is refused here.
		if ((state == new PBInt(9)))
		{
			return new PBString("This DN No already capture, please capture other DN No again");
		}
		Sybase.PowerBuilder.IPBValue[] itemCountOutputs = new Sybase.PowerBuilder.IPBValue[]{(Sybase.PowerBuilder.IPBValue)(object)dnItemCount};
		PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{@"select count (grnid) from StockIod with (nolock)where comp_code = ", @" and order_no = ", @" "}, new Sybase.PowerBuilder.IPBValue[]{c, dnNo}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{c, dnNo}, itemCountOutputs, new Sybase.PowerBuilder.PBDataType[]{PBDataType.Int}, c__webservice.GetCurrentApplication().sqlca);
		dnItemCount = (PBInt)(object)itemCountOutputs[0];
		// A null or non-positive count is turned into 0, so the comparisons below never see null.
		if ((PBSystemFunctions.IsNull(dnItemCount) | dnItemCount <= new PBInt(0)))
		{
			dnItemCount = new PBInt(0);
		}
		Sybase.PowerBuilder.IPBValue[] capturedCountOutputs = new Sybase.PowerBuilder.IPBValue[]{(Sybase.PowerBuilder.IPBValue)(object)capturedCount};
		PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{@"select count (grnid) from TmpCaptureDNStatus with (nolock)where comp_code = ", @" and DNNo = ", @" "}, new Sybase.PowerBuilder.IPBValue[]{c, dnNo}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{c, dnNo}, capturedCountOutputs, new Sybase.PowerBuilder.PBDataType[]{PBDataType.Int}, c__webservice.GetCurrentApplication().sqlca);
		capturedCount = (PBInt)(object)capturedCountOutputs[0];
		if ((PBSystemFunctions.IsNull(capturedCount) | capturedCount <= new PBInt(0)))
		{
			capturedCount = new PBInt(0);
		}
		// Work continues only while fewer barcodes have been captured than the note has items. For
		// example, 3 items with 2 captured goes ahead; 3 items with 3 captured falls through to
		// the error at the end.
		if ((dnItemCount > capturedCount))
		{
			Sybase.PowerBuilder.IPBValue[] ledgerOutputs = new Sybase.PowerBuilder.IPBValue[]{dnStatus, bin, foundGrnId, warehouse};
			// First check: the barcode must exist in the bin ledger for this company at all.
			PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{@"select Top (1)DNStatus,BIN,GRNID,Warehouse  from StockBinLedgerSummary with (nolock)   where comp_code = ", @" and grnid = ", @" "}, new Sybase.PowerBuilder.IPBValue[]{c, grnId}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{c, grnId}, ledgerOutputs, new Sybase.PowerBuilder.PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
			dnStatus = (PBString)(object)ledgerOutputs[0];
			bin = (PBString)(object)ledgerOutputs[1];
			foundGrnId = (PBString)(object)ledgerOutputs[2];
			warehouse = (PBString)(object)ledgerOutputs[3];
			if ((PBSystemFunctions.IsNull(foundGrnId) | PBSystemFunctions.Trim(foundGrnId) == new PBString("")))
			{
				return new PBString("ERROR --- Can not found this barcode");
			}
			Sybase.PowerBuilder.IPBValue[] orderGrnOutputs = new Sybase.PowerBuilder.IPBValue[]{foundGrnId};
			// Second check: the barcode must be a line of this particular note in StockIoD.
			PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{@"select Top (1)GRNID  from StockIoD with (nolock)where comp_code = ", @" and order_no = ", @" and grnid = ", @" "}, new Sybase.PowerBuilder.IPBValue[]{c, dnNo, grnId}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{c, dnNo, grnId}, orderGrnOutputs, new Sybase.PowerBuilder.PBDataType[]{PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
			foundGrnId = (PBString)(object)orderGrnOutputs[0];
			if ((PBSystemFunctions.IsNull(foundGrnId) | PBSystemFunctions.Trim(foundGrnId) == new PBString("")))
			{
				return new PBString("ERROR ---This is not DN No:") + dnNo + new PBString(" barcode, please capture correct barcode");
			}
			// Cleared so that, if the next query writes nothing back, a value left over from the
			// previous lookup cannot be read as a hit.
			foundGrnId.SetNull();
			Sybase.PowerBuilder.IPBValue[] capturedGrnOutputs = new Sybase.PowerBuilder.IPBValue[]{foundGrnId};
			PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{@"select top (1)GRNID  from TmpCaptureDNStatus with (nolock)where comp_code = ", @" and grnid = ", @" "}, new Sybase.PowerBuilder.IPBValue[]{c, grnId}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{c, grnId}, capturedGrnOutputs, new Sybase.PowerBuilder.PBDataType[]{PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
			foundGrnId = (PBString)(object)capturedGrnOutputs[0];
			// Because the two tests are joined with OR, any non-null result counts as a prior
			// capture, so a barcode already in TmpCaptureDNStatus under any note number for this
			// company is refused.
			if ((!PBSystemFunctions.IsNull(foundGrnId) | foundGrnId == grnId))
			{
				return new PBString("This barcode already capture, please capture other barcode");
			}
			Sybase.PowerBuilder.IPBValue[] statusOutputs = new Sybase.PowerBuilder.IPBValue[]{dnStatus, bin, foundGrnId, warehouse};
			// Reads the ledger row again and uses its DNStatus and BIN for the readiness check and
			// the insert.
			PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{@"select Top (1)DNStatus,BIN,GRNID,Warehouse  from StockBinLedgerSummary with (nolock)   where comp_code = ", @" and grnid = ", @" "}, new Sybase.PowerBuilder.IPBValue[]{c, grnId}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{c, grnId}, statusOutputs, new Sybase.PowerBuilder.PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
			dnStatus = (PBString)(object)statusOutputs[0];
			bin = (PBString)(object)statusOutputs[1];
			foundGrnId = (PBString)(object)statusOutputs[2];
			warehouse = (PBString)(object)statusOutputs[3];
			// A null, blank or "N" status means the barcode cannot be delivered yet; the
			// completion loop below writes 'N' back to released rows.
			if ((PBSystemFunctions.IsNull(dnStatus) | PBSystemFunctions.Trim(dnStatus) == new PBString("") | PBSystemFunctions.Trim(dnStatus) == new PBString("N")))
			{
				return new PBString("ERROR --- This barcode: ") + grnId + new PBString(" not ready to delivery,please capture GRN first");
			}
			// Records the accepted barcode together with its bin; this row is what the counts and
			// the final DataStore read.
			PBSQL.Insert(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[]{@"insert INTO TmpCaptureDNStatus (Comp_Code,DNNo,GRNID,BIN)values (", @",", @",", @",", @")"}, new Sybase.PowerBuilder.IPBValue[]{c, dnNo, grnId, bin}), new Sybase.PowerBuilder.IPBValue[]{c, dnNo, grnId, bin}, c__webservice.GetCurrentApplication().sqlca);
			Sybase.PowerBuilder.IPBValue[] recountOutputs = new Sybase.PowerBuilder.IPBValue[]{(Sybase.PowerBuilder.IPBValue)(object)capturedCount};
			// Recounts after the insert so the comparison below includes this scan. For example, 2
			// captured before plus this one gives 3, which equals 3 items.
			PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{@"select count (grnid) from TmpCaptureDNStatus with (nolock)where comp_code = ", @" and DNNo = ", @" "}, new Sybase.PowerBuilder.IPBValue[]{c, dnNo}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{c, dnNo}, recountOutputs, new Sybase.PowerBuilder.PBDataType[]{PBDataType.Int}, c__webservice.GetCurrentApplication().sqlca);
			capturedCount = (PBInt)(object)recountOutputs[0];
			if ((PBSystemFunctions.IsNull(capturedCount) | capturedCount <= new PBInt(0)))
			{
				capturedCount = new PBInt(0);
			}
			// Equality marks the last barcode of the note; any lower count returns the "continue
			// capture" message instead.
			if ((dnItemCount == capturedCount))
			{
				// Closes the header; the update only matches rows whose IO_TYPE is DNO in either
				// case.
				PBSQL.Update(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[]{@"update StockIoH SET state = 9    WHERE Comp_Code = ", @" AND (IO_TYPE ='DNO' or IO_TYPE ='dno')AND Order_No = ", @" "}, new Sybase.PowerBuilder.IPBValue[]{c, dnNo}), new Sybase.PowerBuilder.IPBValue[]{c, dnNo}, c__webservice.GetCurrentApplication().sqlca);
				// SyntaxFromSQL takes plain SQL text rather than bound values, so the company and
				// note number are put inside quotes after EscapeSqlText doubles any quote in them;
				// a value such as O'B becomes O''B.
				sqlSelect = new PBString(" SELECT DNNo,GRNID,BIN FROM TmpCaptureDNStatus WITH (nolock) WHERE (Comp_code = '") + EscapeSqlText(c) + new PBString("') AND (DNNo = '") + EscapeSqlText(dnNo) + new PBString("') ");
				if ((connectResult == new PBString("1")))
				{
					dataStore = ((Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore), new object[0]));
					c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					// Builds a grid DataStore straight from the SELECT text; the style string only
					// sets its layout.
					dataStore.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlSelect, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref syntaxError));
					c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					dataStore.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
					// Retrieve returns the number of rows read; a result of 0 or less falls to the
					// "no row return" message.
					retrievedRows = dataStore.Retrieve();
					if ((retrievedRows > new PBInt(0)))
					{
						row = new PBInt(1);
						for(; (row <= dataStore.RowCount()); row += new PBInt(1))
						{
							// Row numbers start at 1; the grnid column of the current row is read
							// through the DataStore's object property.
							grnId = (PBString)(((PBExtObject)dataStore.Object)[new PBString("grnid"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{(PBLong)row}), PBBoolean.True]);
							Sybase.PowerBuilder.IPBValue[] rowLedgerOutputs = new Sybase.PowerBuilder.IPBValue[]{bin, warehouse};
							// Bin and warehouse are fetched before the update on the next line,
							// because that update sets GRNID to NULL and a later lookup by this
							// grnid would no longer find the row.
							PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{@"select Top (1)BIN,Warehouse  from StockBinLedgerSummary with (nolock)   where comp_code = ", @" and grnid = ", @" "}, new Sybase.PowerBuilder.IPBValue[]{c, grnId}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{c, grnId}, rowLedgerOutputs, new Sybase.PowerBuilder.PBDataType[]{PBDataType.String, PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
							bin = (PBString)(object)rowLedgerOutputs[0];
							warehouse = (PBString)(object)rowLedgerOutputs[1];
							// Releases the ledger row: it clears the GRN link and the lock and
							// capture fields and sets both status flags to 'N'.
							PBSQL.Update(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[]{@"update StockBinLedgerSummary set GRNID = NULL,DNStatus ='N',GRNIDLockStatus = NULL,CaptureStatus ='N',GRNIDLockUser = NULL,GRNIDLockDatetime = NULL,GRNIDCaptureStatus = NULL    where comp_code = ", @" and grnid = ", @" "}, new Sybase.PowerBuilder.IPBValue[]{c, grnId}), new Sybase.PowerBuilder.IPBValue[]{c, grnId}, c__webservice.GetCurrentApplication().sqlca);
							// Logs the release with the user, warehouse, bin and barcode, tagged
							// as DNO and "APP - CAPTURE".
							c__f_update_wms_history.f_update_wms_history(c, u, warehouse, bin, grnId, new PBString("DNO"), new PBString("APP - CAPTURE"));
							wf_lock_grnid(d, c, grnId);
						}
						// Removes this note's capture rows only after every row has been
						// processed, so a second completed pass would not find them.
						PBSQL.Delete(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[]{@"delete from TmpCaptureDNStatus where comp_code = ", @" and DNNo = ", @" "}, new Sybase.PowerBuilder.IPBValue[]{c, dnNo}), new Sybase.PowerBuilder.IPBValue[]{c, dnNo}, c__webservice.GetCurrentApplication().sqlca);
						((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(dataStore);
						return new PBString("OK --- DN No: ") + dnNo + new PBString(" all capture done and ready to delivery now");
					}
					// Reached when the DataStore returned no rows even though the counts matched.
					connectResult = new PBString("error: TmpCaptureDNStatus table no row return");
					((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(dataStore);
					return connectResult;
				}
				// Reached when the connection result was not "1"; the result text is returned with
				// an "error: " prefix.
				connectResult = new PBString("error: ") + connectResult;
				((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(dataStore);
				return connectResult;
			}
			// Partial progress: the barcode is stored, and the note stays open until the remaining
			// items are scanned.
			return new PBString("Barcode: ") + grnId + new PBString(" capture OK but DN No: ") + dnNo + new PBString(" not yet done capture,please continue capture barcode");
		}
		// Reached whenever the captured count is not below the item count. This includes a note
		// with no items, where 0 > 0 is false, and any note with more capture rows than item
		// lines.
		return new PBString("ERROR --- DN No: ") + dnNo + new PBString(" no of barcode count < no of capture barcode,please check TmpCaptureDNStatus table to found out problem");
	}

	/// <summary>
	/// Doubles every single quote so the text can sit inside a quoted SQL literal; if the string
	/// conversion yields null, the input value is returned as it is.
	/// </summary>
	private static PBString EscapeSqlText(PBString value)
	{
		string text = value.ToString();
		if (text == null)
		{
			return value;
		}
		return new PBString(text.Replace("'", "''"));
	}
}
