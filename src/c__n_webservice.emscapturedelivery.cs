/*
 * Marks scanned delivery orders as done or clears that mark, working on the MsEMsDeliveryH header
 * table of one company. The single method checks its inputs, opens the database connection named
 * by d on the application's shared SQLCA transaction, then looks up one header row by trying the
 * scanned code as agent order number, then order number, then reference number. With flag f equal
 * to "Y" it turns the code list g into an array, sets doneflag = 1 for each entry, writes a row to
 * SyEmsTrackingHistory and commits. With any other flag it sets doneflag = 0 for the whole code
 * and returns an unlock message.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{
	/// <summary>
	/// Callers send six strings in the order d, c, u, b, g, f and always get back a text message,
	/// whether the result is an error, a completion or an unlock. No exception is used to report
	/// failure.
	/// </summary>
	[PBFunctionAttribute("emscapturedelivery", new string[]{"string","string","string","string","string","string"}, PBModifier.PUBLIC, PBFunctionType.PBFUNCTION)]
	public virtual PBString emscapturedelivery(PBString d, PBString c, PBString u, PBString b, PBString g, PBString f)
	{
		PBString ls_ordno = new PBString();
		PBString ls_cusno = new PBString();
		PBString ls_cusname = new PBString();
		PBString ls_courier = new PBString();
		PBString ls_agentname = new PBString();
		PBString ls_agentorderno = new PBString();
		PBString ls_refno = new PBString();
		PBDateTime ldt_systime = new PBDateTime();
		PBLong ll_long = new PBLong();
		PBArray lsa_order = new PBUnboundedStringArray();
		PBLong ll_pos = new PBLong();
		IPBValue[] lva_into;
		// The checks run in the order company, user, barcode, and the first blank one decides the
		// message. Whitespace-only values count as blank because they are trimmed before the
		// compare.
		if( (PBBoolean)(PBSystemFunctions.IsNull(c) || (PBString)new PBString(PBSystemFunctions.Trim(c))== new PBString("")) ) {
			return new PBString("please select company first");
		}
		if( (PBBoolean)(PBSystemFunctions.IsNull(u) || (PBString)new PBString(PBSystemFunctions.Trim(u))== new PBString("")) ) {
			return new PBString("please login first");
		}
		if( (PBBoolean)(PBSystemFunctions.IsNull(b) || (PBString)new PBString(PBSystemFunctions.Trim(b))== new PBString("")) ) {
			return new PBString("please capture barcode");
		}
		// When g is blank it takes the barcode, so after this step g is always non-blank, because
		// b has already passed its own check.
		if( (PBBoolean)(PBSystemFunctions.IsNull(g) || (PBString)new PBString(PBSystemFunctions.Trim(g))== new PBString("")) ) {
			g = b;
		}
		// A missing flag becomes "N", which sends the call down the unlock branch rather than the
		// completion branch.
		if( (PBBoolean)(PBSystemFunctions.IsNull(f) || (PBString)new PBString(PBSystemFunctions.Trim(f))== new PBString("")) ) {
			f = new PBString("N");
		}
		// Every later select, update, insert and commit uses this same application SQLCA. The
		// connection must therefore be made before any of them.
		newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		// The timestamp is taken once here, so every history row written by one call gets the same
		// createdatetime.
		ldt_systime = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));
		lva_into = new IPBValue[]{ls_ordno, ls_cusno, ls_cusname, ls_courier, ls_agentname, ls_agentorderno, ls_refno, };
		// The first header lookup matches g as received, with any newlines still in it, against
		// agent_orderno. Each of the three lookups is followed by a commit on the same
		// transaction.
		PBSQL.Select(PBSession.CurrentSession.RTThis, new DBStatement(new DBStatement(new string[] {"select top (1)order_no,cus_code,cus_name,courierno,agent_name,agent_orderno,ref_no     from MsEMsDeliveryH with (nolock)where comp_code = "," and agent_orderno = "," "}, new IPBValue[]{c,g,}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), }), new IPBValue[]{c,g,}, lva_into, new PBDataType[] {PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, }, c__webservice.GetCurrentApplication().sqlca);
		ls_ordno = (PBString)lva_into[0];
		ls_cusno = (PBString)lva_into[1];
		ls_cusname = (PBString)lva_into[2];
		ls_courier = (PBString)lva_into[3];
		ls_agentname = (PBString)lva_into[4];
		ls_agentorderno = (PBString)lva_into[5];
		ls_refno = (PBString)lva_into[6];
		PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
		// A null or blank cus_code is taken to mean the agent-order lookup found nothing, so the
		// same query is retried with g matched against order_no.
		if( (PBBoolean)(PBSystemFunctions.IsNull(ls_cusno) || (PBString)new PBString(PBSystemFunctions.Trim(ls_cusno))== new PBString("")) ) {
			lva_into = new IPBValue[]{ls_ordno, ls_cusno, ls_cusname, ls_courier, ls_agentname, ls_agentorderno, ls_refno, };
			PBSQL.Select(PBSession.CurrentSession.RTThis, new DBStatement(new DBStatement(new string[] {"select top (1)order_no,cus_code,cus_name,courierno,agent_name,agent_orderno,ref_no     from MsEMsDeliveryH with (nolock)where comp_code = "," and order_no = "," "}, new IPBValue[]{c,g,}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), }), new IPBValue[]{c,g,}, lva_into, new PBDataType[] {PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, }, c__webservice.GetCurrentApplication().sqlca);
			ls_ordno = (PBString)lva_into[0];
			ls_cusno = (PBString)lva_into[1];
			ls_cusname = (PBString)lva_into[2];
			ls_courier = (PBString)lva_into[3];
			ls_agentname = (PBString)lva_into[4];
			ls_agentorderno = (PBString)lva_into[5];
			ls_refno = (PBString)lva_into[6];
			PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
		}
		// This is the last fallback: g is matched against ref_no. If this also leaves cus_code
		// blank, the code still goes on, using whatever values the lookups left behind.
		if( (PBBoolean)(PBSystemFunctions.IsNull(ls_cusno) || (PBString)new PBString(PBSystemFunctions.Trim(ls_cusno))== new PBString("")) ) {
			lva_into = new IPBValue[]{ls_ordno, ls_cusno, ls_cusname, ls_courier, ls_agentname, ls_agentorderno, ls_refno, };
			PBSQL.Select(PBSession.CurrentSession.RTThis, new DBStatement(new DBStatement(new string[] {"select top (1)order_no,cus_code,cus_name,courierno,agent_name,agent_orderno,ref_no     from MsEMsDeliveryH with (nolock)where comp_code = "," and ref_no = "," "}, new IPBValue[]{c,g,}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), }), new IPBValue[]{c,g,}, lva_into, new PBDataType[] {PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, }, c__webservice.GetCurrentApplication().sqlca);
			ls_ordno = (PBString)lva_into[0];
			ls_cusno = (PBString)lva_into[1];
			ls_cusname = (PBString)lva_into[2];
			ls_courier = (PBString)lva_into[3];
			ls_agentname = (PBString)lva_into[4];
			ls_agentorderno = (PBString)lva_into[5];
			ls_refno = (PBString)lva_into[6];
			PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
		}
		// This condition always holds here, because g was made non-blank above.
		if( (PBBoolean)(PBSystemFunctions.Len(g) > new PBInt(0)) ) {
			// Each line feed (Char(10)) is swapped for a comma one at a time until Pos finds none.
			// For example, "A\nB\n" becomes "A,B,".
			ll_pos = PBSystemFunctions.Pos(g, new PBString(PBSystemFunctions.Char(new PBInt(10))));
			for(; !(ll_pos <= new PBInt(0));ll_pos =  PBSystemFunctions.Pos(g, new PBString(PBSystemFunctions.Char(new PBInt(10))))) {
				g = new PBString(PBSystemFunctions.Replace(g, ll_pos, new PBLong(1), new PBString(",")));
			}
			// A trailing comma is dropped only when g contains a comma. For example, "A,B,"
			// becomes "A,B" and "A," becomes "A", so a final newline in the scan does not add an
			// empty entry.
			if( (PBBoolean)(PBSystemFunctions.Pos(g, new PBString(",")) > new PBInt(0) && new PBString(PBSystemFunctions.Right(g, new PBLong(1)))== new PBString(",")) ) {
				g = new PBString(PBSystemFunctions.Left(g, PBSystemFunctions.Len(g) - new PBInt(1)));
			}
			// f_parse fills lsa_order from g using a comma separator, and the completion loop
			// walks that array.
			f_parse(g, new PBString(","), ref lsa_order);
		}
		// The compare is exact, so only an uppercase "Y" marks deliveries as done.
		if( (PBBoolean)(f == new PBString("Y")) ) {
			for(ll_long = new PBInt(1);ll_long <= PBSystemFunctions.UpperBound(lsa_order);ll_long +=  new PBInt(1)) {
				// From here on ls_refno holds the current list entry rather than the ref_no
				// column, and that entry is what the updates and the history row use.
				ls_refno = (PBString)(lsa_order[ll_long]);
				// With more than one entry, each entry gets its own header lookup that matches any
				// of the three code columns. With a single entry, the values found by the earlier
				// lookups on g are reused.
				if( (PBBoolean)(PBSystemFunctions.UpperBound(lsa_order) > new PBInt(1)) ) {
					ls_ordno = new PBString();
					ls_cusno = new PBString();
					ls_cusname = new PBString();
					ls_courier = new PBString();
					ls_agentname = new PBString();
					ls_agentorderno = new PBString();
					// The seventh output goes into a throwaway string, so the select cannot
					// overwrite ls_refno.
					lva_into = new IPBValue[]{ls_ordno, ls_cusno, ls_cusname, ls_courier, ls_agentname, ls_agentorderno, new PBString(), };
					PBSQL.Select(PBSession.CurrentSession.RTThis, new DBStatement(new DBStatement(new string[] {"select top (1)order_no,cus_code,cus_name,courierno,agent_name,agent_orderno,ref_no     from MsEMsDeliveryH with (nolock)where comp_code = "," and (agent_orderno = "," or order_no = "," or ref_no = ",") "}, new IPBValue[]{c,ls_refno,ls_refno,ls_refno,}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), }), new IPBValue[]{c,ls_refno,ls_refno,ls_refno,}, lva_into, new PBDataType[] {PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, }, c__webservice.GetCurrentApplication().sqlca);
					ls_ordno = (PBString)lva_into[0];
					ls_cusno = (PBString)lva_into[1];
					ls_cusname = (PBString)lva_into[2];
					ls_courier = (PBString)lva_into[3];
					ls_agentname = (PBString)lva_into[4];
					ls_agentorderno = (PBString)lva_into[5];
				}
				// When the header has no courier, the logged-in user u is used. This value is then
				// written as both CourierNo and createuser.
				if( (PBBoolean)(PBSystemFunctions.IsNull(ls_courier) || (PBString)new PBString(PBSystemFunctions.Trim(ls_courier))== new PBString("")) ) {
					ls_courier = u;
				}
				// Three updates cover the entry as an agent order number, the entry as an order
				// number, and the order number found by the lookup.
				PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[] {"update msemsdeliveryh set doneflag = 1 where comp_code = "," and agent_orderno = "," "}, new IPBValue[]{c,ls_refno,}), new IPBValue[]{c,ls_refno,}, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[] {"update msemsdeliveryh set doneflag = 1 where comp_code = "," and order_no = "," "}, new IPBValue[]{c,ls_refno,}), new IPBValue[]{c,ls_refno,}, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[] {"update msemsdeliveryh set doneflag = 1 where comp_code = "," and order_no = "," "}, new IPBValue[]{c,ls_ordno,}), new IPBValue[]{c,ls_ordno,}, c__webservice.GetCurrentApplication().sqlca);
				// Type01, Type02, error_code, error_name and remark are fixed literals. The
				// remaining columns come from the lookup, the current entry, the courier and the
				// timestamp.
				PBSQL.Insert(PBSession.CurrentSession.RTThis, new DBStatement(new string[] {"insert INTO SyEmsTrackingHistory (comp_code,Type01,Type02,order_no,ref_no,cus_code,   cus_name,CourierNo,agent_name,agent_orderno,error_code,error_name,remark,   createuser,createdatetime)   VALUES (",",'EMSDELIVERY','DELIVERY',",",",",",",   ",",",",",",",",'','','派件完成',",",",")"}, new IPBValue[]{c,ls_ordno,ls_refno,ls_cusno,ls_cusname,ls_courier,ls_agentname,ls_agentorderno,ls_courier,ldt_systime,}), new IPBValue[]{c,ls_ordno,ls_refno,ls_cusno,ls_cusname,ls_courier,ls_agentname,ls_agentorderno,ls_courier,ldt_systime,}, c__webservice.GetCurrentApplication().sqlca);
				// The commit runs once per entry, so entries already processed stay committed even
				// if a later entry fails.
				PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
			}
			// The message echoes g after the newline-to-comma handling, not the original scan.
			return new PBString("單號: (") + PBSystemFunctions.String(g)+ new PBString(") 派件完成");
		}
		else {
			// Unlocking uses the whole normalised g as one value, without splitting it, and
			// matches it against agent_orderno and then order_no. No history row is written on
			// this path.
			PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[] {"update msemsdeliveryh set doneflag = 0 where comp_code = "," and agent_orderno = "," "}, new IPBValue[]{c,g,}), new IPBValue[]{c,g,}, c__webservice.GetCurrentApplication().sqlca);
			PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[] {"update msemsdeliveryh set doneflag = 0 where comp_code = "," and order_no = "," "}, new IPBValue[]{c,g,}), new IPBValue[]{c,g,}, c__webservice.GetCurrentApplication().sqlca);
			PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
			return new PBString("OK --- Delivery Capture Unlock OK");
		}
	}

}
