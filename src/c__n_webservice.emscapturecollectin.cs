/*
 * Takes a web-service request, checks its inputs, connects to the database named by d, and looks
 * up rows in MsEMsCollectH for the given company. It turns g (or b when g is blank) into a
 * comma-separated list of order numbers. When flag f is "Y", it writes one EMSCOLLECT/IN row into
 * SyEmsTrackingHistory for each list entry and commits after each insert. The result is always a
 * status or prompt string, never an error code.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using System;

[PBGroup("n_webservice", PBGroupType.ANVO, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public partial class c__n_webservice : PBNonVisualObject
{
	#region Instance Functions
	/// <summary>
	/// Parameters are d (passed to newconnectdb), c (company code), u (fallback user), b (barcode),
	/// g (order list) and f (flag). Input problems return a prompt text before any database work is
	/// done.
	/// </summary>
	[PBFunction("emscapturecollectin", new string[] {"string","string","string","string","string","string"}, PBModifier.None, PBFunctionType.Public)]
	public virtual PBString emscapturecollectin(PBString d, PBString c, PBString u, PBString b, PBString g, PBString f)
	{
		// Despite its name, every select here fills this slot with the agent_orderno column.
		PBString ls_packingQty = PBString.DefaultValue;
		PBDateTime ldt_today_datetime = PBDateTime.DefaultValue;
		
		PBString ls_source1 = PBString.DefaultValue;
		PBString ls_source2 = PBString.DefaultValue;
		PBString ls_source3 = PBString.DefaultValue;
		PBString ls_source4 = PBString.DefaultValue;
		PBString ls_source5 = PBString.DefaultValue;
		
		PBLong ll_pos = PBLong.DefaultValue;
		// Filled by f_parse with the split entries of g. It stays empty when nothing is parsed, so
		// the flag loop then runs zero times.
		PBArray dwv = new PBUnboundedStringArray();
		PBLong i = PBLong.DefaultValue;
		IPBValue[] lv_into;
		
		//db select
		
		if ((bool)(PBSystemFunctions.IsNull(c) | PBSystemFunctions.Trim(c) == new PBString(""))) {
			return new PBString("please select company first");
		}
		
		if ((bool)(PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim(u) == new PBString(""))) {
			return new PBString("please login first");
		}
		
		if ((bool)(PBSystemFunctions.IsNull(b) | PBSystemFunctions.Trim(b) == new PBString(""))) {
			return new PBString("please capture barcode");
		}
		
		// If no list is given, the captured barcode becomes the single order number.
		if ((bool)(PBSystemFunctions.IsNull(g) | PBSystemFunctions.Trim(g) == new PBString(""))) {
			g = b;
		}
		
		// Any blank flag becomes "N", which skips every insert and leads to the plain OK reply.
		if ((bool)(PBSystemFunctions.IsNull(f) | PBSystemFunctions.Trim(f) == new PBString(""))) {
			f = new PBString("N");
		}
		
		// All later SQL uses this shared sqlca transaction, so the connection must be made before
		// any select.
		newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		
		// Taken once, so every history row from this call gets the same createdatetime.
		ldt_today_datetime = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));
		
		// First lookup treats g as an agent order number. Its bind values are c and g.
		lv_into = new IPBValue[] {ls_source1, ls_source2, ls_source3, ls_source4, ls_source5, ls_packingQty};
		PBSQL.Select((nint)((PBSession)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[] {"select top (1)order_no,cus_code,cus_name,courierno,agent_name,agent_orderno     from MsEMsCollectH with (nolock)where comp_code = ", " and agent_orderno = ", @" "}, new IPBValue[] {c, g}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {c, g}, lv_into, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
		ls_source1 = (PBString)lv_into[0];
		ls_source2 = (PBString)lv_into[1];
		ls_source3 = (PBString)lv_into[2];
		ls_source4 = (PBString)lv_into[3];
		ls_source5 = (PBString)lv_into[4];
		ls_packingQty = (PBString)lv_into[5];
		
		
		PBSQL.Commit((nint)((PBSession)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
		
		// A blank cus_code means the first lookup found nothing usable, so g is tried again as an
		// internal order_no.
		if ((bool)(PBSystemFunctions.IsNull(ls_source2) | PBSystemFunctions.Trim(ls_source2) == new PBString(""))) {
			lv_into = new IPBValue[] {ls_source1, ls_source2, ls_source3, ls_source4, ls_source5, ls_packingQty};
			PBSQL.Select((nint)((PBSession)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[] {"select top (1)order_no,cus_code,cus_name,courierno,agent_name,agent_orderno     from MsEMsCollectH with (nolock)where comp_code = ", " and order_no = ", @" "}, new IPBValue[] {c, g}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {c, g}, lv_into, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
			ls_source1 = (PBString)lv_into[0];
			ls_source2 = (PBString)lv_into[1];
			ls_source3 = (PBString)lv_into[2];
			ls_source4 = (PBString)lv_into[3];
			ls_source5 = (PBString)lv_into[4];
			ls_packingQty = (PBString)lv_into[5];
			
			
			PBSQL.Commit((nint)((PBSession)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
		}
		
		//extra split string
		if ((bool)(PBSystemFunctions.Len(g) > (PBLong)new PBInt(0))) {
			// Each line feed (Char 10) becomes a comma. For example, "A1\nA2\n" becomes "A1,A2,".
			ll_pos = PBSystemFunctions.Pos(g, (PBString)PBSystemFunctions.Char((PBAny)new PBInt(10)));
			while ((bool)!(ll_pos <= (PBLong)new PBInt(0))) {
				g = PBSystemFunctions.Replace(g, ll_pos, (PBLong)new PBInt(1), new PBString(","));
				ll_pos = PBSystemFunctions.Pos(g, (PBString)PBSystemFunctions.Char((PBAny)new PBInt(10)));
			}
			// One trailing comma is dropped only when a comma exists, so "A1,A2," becomes "A1,A2"
			// before parsing.
			if ((bool)(PBSystemFunctions.Pos(g, new PBString(",")) > (PBLong)new PBInt(0) & PBSystemFunctions.Right(g, (PBLong)new PBInt(1)) == new PBString(","))) {
				g = PBSystemFunctions.Left(g, PBSystemFunctions.Len(g) - (PBLong)new PBInt(1));
			}
			f_parse(g, new PBString(","), ref dwv);
		}
		//split string end
		
		//set flag
		if ((bool)(f == new PBString("Y"))) {
			// PowerBuilder arrays are 1-based, so the loop runs from 1 to UpperBound.
			for (i = (PBLong)new PBInt(1); (bool)(i <= PBSystemFunctions.UpperBound(dwv)); i += (PBLong)1) {
				ls_source1 = ((PBString)dwv[i]);
				// The output slots are reset on each pass, so the previous entry's columns are not
				// reused. Slot 0 is never read back, so ls_source1 keeps the parsed entry itself.
				lv_into = new IPBValue[] {PBString.DefaultValue, PBString.DefaultValue, PBString.DefaultValue, PBString.DefaultValue, PBString.DefaultValue, PBString.DefaultValue};
				// Matches the entry against either agent_orderno or order_no in one query.
				PBSQL.Select((nint)((PBSession)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[] {"select top (1)order_no,cus_code,cus_name,courierno,agent_name,agent_orderno     from MsEMsCollectH with (nolock)where comp_code = ", " and (agent_orderno = ", " or order_no = ", @") "}, new IPBValue[] {c, ls_source1, ls_source1}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {c, ls_source1, ls_source1}, lv_into, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
				ls_source2 = (PBString)lv_into[1];
				ls_source3 = (PBString)lv_into[2];
				ls_source4 = (PBString)lv_into[3];
				ls_source5 = (PBString)lv_into[4];
				ls_packingQty = (PBString)lv_into[5];
				
				// When courierno is blank, the caller's user u is used. That value then fills both
				// CourierNo and createuser below.
				if ((bool)(PBSystemFunctions.IsNull(ls_source4) | PBSystemFunctions.Trim(ls_source4) == new PBString(""))) {
					ls_source4 = u;
				}
				// The entry is written to both order_no and ref_no. error_code and error_name are
				// empty, and the remark is a fixed literal.
				PBSQL.Insert((nint)((PBSession)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"insert INTO SyEmsTrackingHistory (comp_code,Type01,Type02,order_no,ref_no,cus_code,   cus_name,CourierNo,agent_name,agent_orderno,error_code,error_name,remark,   createuser,createdatetime)   VALUES (", @",'EMSCOLLECT','IN',", @",", @",", @",   ", @",", @",", @",", @",'','','入倉',", @",", @")"}, new IPBValue[] {c, ls_source1, ls_source1, ls_source2, ls_source3, ls_source4, ls_source5, ls_packingQty, ls_source4, ldt_today_datetime}), new IPBValue[] {c, ls_source1, ls_source1, ls_source2, ls_source3, ls_source4, ls_source5, ls_packingQty, ls_source4, ldt_today_datetime}, c__webservice.GetCurrentApplication().sqlca);
				
				
				// Committing inside the loop keeps rows already inserted even if a later entry
				// fails.
				PBSQL.Commit((nint)((PBSession)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
			}
			// Echoes the comma-joined list g, not the individual lookup results.
			return new PBString("單號: (") + PBSystemFunctions.String(g) + new PBString(") 入倉");
		}
		
		// Reached only when f is not "Y", so no tracking rows were written.
		return new PBString("OK --- IN Warehouse Capture Unlock OK");
	}
	#endregion
}
