/*
 * Handles a driver app's batch "done" call: it connects to the database named by d, splits the
 * comma-separated list o into delivery-note or reference codes, and looks up each code's
 * sales-order detail, header, customer email and state. It then builds a plain-text email whose
 * subject and body depend on that state, and sends it to a recipient list. For state 6 it also
 * moves the detail and header rows to state 9. The return text comes from the connection result,
 * with "nodata" prefixes on some paths and "ok" after a successful send.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using System;
using System.ComponentModel;

public partial class c__n_webservice : PBNonVisualObject
{
	/// <summary>
	/// Exposed to PowerBuilder as a public function taking eight strings: d is passed to the
	/// connection helper, comp filters every query by company, u is the driver shown in the email,
	/// o is the comma list of codes, v is the app version and t is the time period. The caller's s
	/// is overwritten for every code.
	/// </summary>
	[PBFunction("json_setbatchorderdone", new string[] { "string", "string", "string", "string", "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.Function)]
	virtual public PBString json_setbatchorderdone(PBString d, PBString comp, PBString u, PBString o, PBString s, PBString r, PBString v, PBString t)
	{
		// Every local starts at its PowerBuilder default. The per-code fields are reset again at
		// the top of each loop pass, so one code's values never leak into the next code's email.
		PBString ls_result = PBString.DefaultValue;
		PBString ls_addr = PBString.DefaultValue;
		PBString ls_cusemail = PBString.DefaultValue;
		PBString ls_deladdr = PBString.DefaultValue;
		PBString ls_delivery = PBString.DefaultValue;
		PBString ls_deliveryby = PBString.DefaultValue;
		PBString ls_pickupby = PBString.DefaultValue;
		PBString ls_rejectby = PBString.DefaultValue;
		PBString ls_reject = PBString.DefaultValue;
		PBDateTime ld_date = PBDateTime.DefaultValue;
		PBDateTime ld_date_b = PBDateTime.DefaultValue;
		PBDateTime ld_date_rj = PBDateTime.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_i = PBLong.DefaultValue;
		PBLong ll_state = PBLong.DefaultValue;
		PBString ls_carlicense = PBString.DefaultValue;
		// Filled by f_parse with one string per comma-separated code. It is read with one-based
		// indexes 1..ll_count.
		PBArray lsa_parse = new PBUnboundedStringArray();
		PBString ls_subject = PBString.DefaultValue;
		PBString ls_data = PBString.DefaultValue;
		PBString ls_email2 = PBString.DefaultValue;
		PBString ls_cuscode = PBString.DefaultValue;
		PBString ls_cusname = PBString.DefaultValue;
		PBString ls_orderno = PBString.DefaultValue;
		PBString ls_dnno = PBString.DefaultValue;
		PBString ls_jobcode = PBString.DefaultValue;
		PBLong ll_qty = PBLong.DefaultValue;
		PBLong ll_weight = PBLong.DefaultValue;
		PBLong ll_cbm = PBLong.DefaultValue;
		// Scratch objects reused by every embedded SQL call: the runtime "this" pointer, the
		// output value slots, the statement text, the statement with its output descriptors, the
		// input values and the output data types.
		IntPtr lb_myThis;
		IPBValue[] lb_pbvs;
		DBStatement lb_stmt;
		DBStatement lb_dbs;
		IPBValue[] lb_values;
		PBDataType[] lb_dataTypes;

		// Opens the connection on the application's shared sqlca transaction. Only the text "1"
		// lets the lookups below run; any other text is carried into the returned message.
		ls_result = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// A blank or null version is replaced by a fixed prompt so the email's APP VER line is
		// never empty.
		if ((PBSystemFunctions.IsNull(v) | PBSystemFunctions.Trim(v) == new PBString("")))
		{
			v = new PBString("NO VERSION PLEASE UPDATE NEW APP");
		}
		// A null or blank period becomes an empty string, so t is non-null from here on.
		if ((PBSystemFunctions.IsNull(t) | PBSystemFunctions.Trim(t) == new PBString("")))
		{
			t = new PBString("");
		}
		// Reads one value from InfMobileMAC for this company and user into ls_carlicense. The
		// select writes into lb_pbvs, which is seeded with the current value first.
		if ((ls_result == new PBString("1")))
		{
			lb_pbvs = new IPBValue[1];
			lb_pbvs[0] = ls_carlicense;
			lb_myThis = ((PBSessionBase)PBSession.CurrentSession).RTThis;
			// The SQL text is split into fragments, and comp and u fall between them in order. The
			// same values are passed again in lb_values for execution.
			lb_stmt = new DBStatement(new string[] { "select top (1)carlicense  from InfMobileMAC with (nolock)where comp_code = ", " and userid = ", " " }, new IPBValue[] { comp, u });
			lb_dbs = new DBStatement(lb_stmt, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			lb_values = new IPBValue[] { comp, u };
			lb_dataTypes = new PBDataType[] { PBDataType.String };
			// lb_pbvs, the output descriptors and lb_dataTypes must all have the same count as the
			// selected columns (one here). The result is copied out of slot 0 afterwards.
			PBSQL.Select(lb_myThis, lb_dbs, lb_values, lb_pbvs, lb_dataTypes, c__webservice.GetCurrentApplication().sqlca);
			ls_carlicense = (PBString)lb_pbvs[0];
			// A null list is turned into an empty string so the Left/Mid/f_parse calls below get a
			// real value.
			if ((PBSystemFunctions.IsNull(o) | PBSystemFunctions.Trim(o) == new PBString("")))
			{
				o = new PBString("");
			}
			// Drops one leading comma so the split does not produce an empty first item. For
			// example, ",A,B" becomes Mid(o, 2, 4) = "A,B", which f_parse splits into 2 items.
			if ((PBSystemFunctions.Left(PBSystemFunctions.Trim(o), new PBInt(1)) == new PBString(",")))
			{
				o = PBSystemFunctions.Mid(o, new PBInt(2), (PBSystemFunctions.Len(o) - new PBInt(1)));
			}
			ll_count = f_parse(o, new PBString(","), ref lsa_parse);
		}
		// This runs whether or not the connection succeeded. If no codes were parsed, the call
		// ends here with "nodata1: " followed by the connection result.
		if ((ll_count <= new PBInt(0)))
		{
			return new PBString("nodata1: ") + ls_result;
		}
		if ((ls_result == new PBString("1")))
		{
			ll_i = new PBInt(1);
			// Processes each parsed code in turn. ls_result is rewritten inside the loop, so the
			// value returned reflects the last assignment made, not a summary of all codes.
			for (; (ll_i <= ll_count); ll_i = ll_i + new PBInt(1))
			{
				// The parameter o is reused to hold the current code. The SQL below matches it
				// against dnbarcode first and then against ref_no.
				o = (PBString)lsa_parse[ll_i];
				// s is reset to "0" and later set from the order state; it selects the email
				// template.
				s = new PBString("0");
				ls_data = new PBString("");
				ls_subject = new PBString("");
				ls_cuscode = new PBString("");
				ls_cusname = new PBString("");
				ls_orderno = new PBString("");
				ls_dnno = new PBString("");
				ls_jobcode = new PBString("");
				ls_email2 = new PBString("");
				ls_addr = new PBString("");
				ls_delivery = new PBString("");
				ls_deladdr = new PBString("");
				ls_cusemail = new PBString("");
				ll_qty = new PBInt(0);
				ll_weight = new PBInt(0);
				ll_cbm = new PBInt(0);
				// Starts the recipient list from the global setting "ApprovalByEmailSO" (argument
				// 2), trimmed. The customer address and a fixed alert address are added further
				// down.
				ls_email2 = PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("ApprovalByEmailSO"), new PBInt(2)));
				// & binds tighter than |, so this reads (morning and IsNull(t)) or Trim(t) = "".
				// Since t was already made non-null, a blank t becomes "AM" at any hour. Once set,
				// "AM" stays for the remaining codes.
				if ((PBSystemFunctions.Time(PBSystemFunctions.Now()) >= PBSystemFunctions.Time(new PBString("00:00:00")) & PBSystemFunctions.Time(PBSystemFunctions.Now()) < PBSystemFunctions.Time(new PBString("12:00:00")) & PBSystemFunctions.IsNull(t) | PBSystemFunctions.Trim(t) == new PBString("")))
				{
					t = new PBString("AM");
				}
				// Fifteen output slots, seeded with the current values, in the same order as the
				// fifteen selected columns and the fifteen data types below. Slots 5–7 are longs
				// and slots 9, 11 and 13 are datetimes.
				lb_pbvs = new IPBValue[15];
				lb_pbvs[0] = ls_cuscode;
				lb_pbvs[1] = ls_cusname;
				lb_pbvs[2] = ls_orderno;
				lb_pbvs[3] = ls_dnno;
				lb_pbvs[4] = ls_jobcode;
				lb_pbvs[5] = ll_qty;
				lb_pbvs[6] = ll_weight;
				lb_pbvs[7] = ll_cbm;
				lb_pbvs[8] = ls_deliveryby;
				lb_pbvs[9] = ld_date;
				lb_pbvs[10] = ls_pickupby;
				lb_pbvs[11] = ld_date_b;
				lb_pbvs[12] = ls_rejectby;
				lb_pbvs[13] = ld_date_rj;
				lb_pbvs[14] = ls_reject;
				lb_myThis = ((PBSessionBase)PBSession.CurrentSession).RTThis;
				// First attempt: the detail row whose dnbarcode equals the current code, within
				// this company.
				lb_stmt = new DBStatement(new string[] { "select top (1)cus_code,cus_name,order_no,dnbarcode,ref_no,qty,weight,cbm,deliveryby,deliverydate,pickupby,pickupdate,rejectby,rejectdatetime,rejectreason     from stksalesorderd with (nolock)where comp_code = ", " and dnbarcode = ", " " }, new IPBValue[] { comp, o });
				lb_dbs = new DBStatement(lb_stmt, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
				lb_values = new IPBValue[] { comp, o };
				lb_dataTypes = new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime, PBDataType.String };
				// After the select, every field is copied back from its slot. The index order here
				// must match the column list exactly.
				PBSQL.Select(lb_myThis, lb_dbs, lb_values, lb_pbvs, lb_dataTypes, c__webservice.GetCurrentApplication().sqlca);
				ls_cuscode = (PBString)lb_pbvs[0];
				ls_cusname = (PBString)lb_pbvs[1];
				ls_orderno = (PBString)lb_pbvs[2];
				ls_dnno = (PBString)lb_pbvs[3];
				ls_jobcode = (PBString)lb_pbvs[4];
				ll_qty = (PBLong)lb_pbvs[5];
				ll_weight = (PBLong)lb_pbvs[6];
				ll_cbm = (PBLong)lb_pbvs[7];
				ls_deliveryby = (PBString)lb_pbvs[8];
				ld_date = (PBDateTime)lb_pbvs[9];
				ls_pickupby = (PBString)lb_pbvs[10];
				ld_date_b = (PBDateTime)lb_pbvs[11];
				ls_rejectby = (PBString)lb_pbvs[12];
				ld_date_rj = (PBDateTime)lb_pbvs[13];
				ls_reject = (PBString)lb_pbvs[14];
				// An empty customer code means the code did not match a dnbarcode, so the same
				// fifteen columns are looked up again, this time matching ref_no.
				if ((PBSystemFunctions.IsNull(ls_cuscode) | PBSystemFunctions.Trim(ls_cuscode) == new PBString("")))
				{
					// The slots are re-seeded with the values from the first attempt before the
					// second select writes into them.
					lb_pbvs = new IPBValue[15];
					lb_pbvs[0] = ls_cuscode;
					lb_pbvs[1] = ls_cusname;
					lb_pbvs[2] = ls_orderno;
					lb_pbvs[3] = ls_dnno;
					lb_pbvs[4] = ls_jobcode;
					lb_pbvs[5] = ll_qty;
					lb_pbvs[6] = ll_weight;
					lb_pbvs[7] = ll_cbm;
					lb_pbvs[8] = ls_deliveryby;
					lb_pbvs[9] = ld_date;
					lb_pbvs[10] = ls_pickupby;
					lb_pbvs[11] = ld_date_b;
					lb_pbvs[12] = ls_rejectby;
					lb_pbvs[13] = ld_date_rj;
					lb_pbvs[14] = ls_reject;
					lb_myThis = ((PBSessionBase)PBSession.CurrentSession).RTThis;
					lb_stmt = new DBStatement(new string[] { "select top (1)cus_code,cus_name,order_no,dnbarcode,ref_no,qty,weight,cbm,deliveryby,deliverydate,pickupby,pickupdate,rejectby,rejectdatetime,rejectreason     from stksalesorderd with (nolock)where comp_code = ", " and ref_no = ", " " }, new IPBValue[] { comp, o });
					lb_dbs = new DBStatement(lb_stmt, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
					lb_values = new IPBValue[] { comp, o };
					lb_dataTypes = new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime, PBDataType.String };
					PBSQL.Select(lb_myThis, lb_dbs, lb_values, lb_pbvs, lb_dataTypes, c__webservice.GetCurrentApplication().sqlca);
					ls_cuscode = (PBString)lb_pbvs[0];
					ls_cusname = (PBString)lb_pbvs[1];
					ls_orderno = (PBString)lb_pbvs[2];
					ls_dnno = (PBString)lb_pbvs[3];
					ls_jobcode = (PBString)lb_pbvs[4];
					ll_qty = (PBLong)lb_pbvs[5];
					ll_weight = (PBLong)lb_pbvs[6];
					ll_cbm = (PBLong)lb_pbvs[7];
					ls_deliveryby = (PBString)lb_pbvs[8];
					ld_date = (PBDateTime)lb_pbvs[9];
					ls_pickupby = (PBString)lb_pbvs[10];
					ld_date_b = (PBDateTime)lb_pbvs[11];
					ls_rejectby = (PBString)lb_pbvs[12];
					ld_date_rj = (PBDateTime)lb_pbvs[13];
					ls_reject = (PBString)lb_pbvs[14];
					// If neither match gave a customer, the placeholder "NO CUSTOMER" is used. It
					// then flows into the customer-email lookup below.
					if ((PBSystemFunctions.IsNull(ls_cuscode) | PBSystemFunctions.Trim(ls_cuscode) == new PBString("")))
					{
						ls_cuscode = new PBString("NO CUSTOMER");
					}
				}
				// Reads the pickup address, consignee code and delivery address from the order
				// header. It is keyed by the order number taken from the detail row, so an
				// unmatched code looks up with whatever ls_orderno holds.
				lb_pbvs = new IPBValue[] { ls_addr, ls_delivery, ls_deladdr };
				lb_myThis = ((PBSessionBase)PBSession.CurrentSession).RTThis;
				lb_stmt = new DBStatement(new string[] { "select top (1)cusaddr1,consigneecode,cusdeladdr1  from stksalesorderh with (nolock)where comp_code = ", " and order_no = ", " " }, new IPBValue[] { comp, ls_orderno });
				lb_dbs = new DBStatement(lb_stmt, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
				lb_values = new IPBValue[] { comp, ls_orderno };
				lb_dataTypes = new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String };
				PBSQL.Select(lb_myThis, lb_dbs, lb_values, lb_pbvs, lb_dataTypes, c__webservice.GetCurrentApplication().sqlca);
				ls_addr = (PBString)lb_pbvs[0];
				ls_delivery = (PBString)lb_pbvs[1];
				ls_deladdr = (PBString)lb_pbvs[2];
				// Later string concatenation in PowerBuilder yields null if any operand is null,
				// so each email field is replaced by an empty string, zero or a 1900/01/01
				// datetime when null.
				if ((PBSystemFunctions.IsNull(ls_addr) | PBSystemFunctions.Trim(ls_addr) == new PBString("")))
				{
					ls_addr = new PBString("");
				}
				// Gets the email of the customer-type ('C') address row for this customer code.
				lb_pbvs = new IPBValue[1];
				lb_pbvs[0] = ls_cusemail;
				lb_myThis = ((PBSessionBase)PBSession.CurrentSession).RTThis;
				lb_stmt = new DBStatement(new string[] { "select top (1)email  from mscustmaddr with (nolock)where comp_code = ", " and cust_code = ", " and cus_type ='C' " }, new IPBValue[] { comp, ls_cuscode });
				lb_dbs = new DBStatement(lb_stmt, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
				lb_values = new IPBValue[] { comp, ls_cuscode };
				lb_dataTypes = new PBDataType[] { PBDataType.String };
				PBSQL.Select(lb_myThis, lb_dbs, lb_values, lb_pbvs, lb_dataTypes, c__webservice.GetCurrentApplication().sqlca);
				ls_cusemail = (PBString)lb_pbvs[0];
				// The customer email is appended only when it is non-blank. For example, setting
				// "A" plus customer "B" gives "A,B", and a blank setting with customer "B" gives
				// just "B".
				if ((PBSystemFunctions.IsNull(ls_cusemail) | PBSystemFunctions.Trim(ls_cusemail) == new PBString("")) == new PBBoolean(false))
				{
					if ((PBSystemFunctions.IsNull(ls_email2) | PBSystemFunctions.Trim(ls_email2) == new PBString("")))
					{
						ls_email2 = PBSystemFunctions.Trim(ls_cusemail);
					}
					else
					{
						ls_email2 = ls_email2 + new PBString(",") + PBSystemFunctions.Trim(ls_cusemail);
					}
				}
				// The fixed alert address is always placed first, alone if the list is still
				// blank. So "A,B" becomes the alert address followed by ",A,B".
				if ((PBSystemFunctions.IsNull(ls_email2) | PBSystemFunctions.Trim(ls_email2) == new PBString("")))
				{
					ls_email2 = new PBString("alert@belmeren.example");
				}
				else
				{
					ls_email2 = new PBString("alert@belmeren.example,") + ls_email2;
				}
				if ((PBSystemFunctions.IsNull(ls_cusname) | PBSystemFunctions.Trim(ls_cusname) == new PBString("")))
				{
					ls_cusname = new PBString("");
				}
				if ((PBSystemFunctions.IsNull(ls_orderno) | PBSystemFunctions.Trim(ls_orderno) == new PBString("")))
				{
					ls_orderno = new PBString("");
				}
				if ((PBSystemFunctions.IsNull(ls_dnno) | PBSystemFunctions.Trim(ls_dnno) == new PBString("")))
				{
					ls_dnno = new PBString("");
				}
				if ((PBSystemFunctions.IsNull(ls_jobcode) | PBSystemFunctions.Trim(ls_jobcode) == new PBString("")))
				{
					ls_jobcode = new PBString("");
				}
				if ((PBSystemFunctions.IsNull(ls_addr) | PBSystemFunctions.Trim(ls_addr) == new PBString("")))
				{
					ls_addr = new PBString("");
				}
				// Null numeric fields print as 0 in the "PCS/KG/CBM" line instead of nulling the
				// whole body.
				if (PBSystemFunctions.IsNull(ll_weight))
				{
					ll_weight = new PBInt(0);
				}
				if (PBSystemFunctions.IsNull(ll_qty))
				{
					ll_qty = new PBInt(0);
				}
				if (PBSystemFunctions.IsNull(ll_cbm))
				{
					ll_cbm = new PBInt(0);
				}
				if ((PBSystemFunctions.IsNull(ls_deliveryby) | PBSystemFunctions.Trim(ls_deliveryby) == new PBString("")))
				{
					ls_deliveryby = new PBString("");
				}
				// Null dates are set to 1900/01/01 so String() of the date still prints something.
				if (PBSystemFunctions.IsNull(ld_date))
				{
					ld_date = PBSystemFunctions.DateTime(new PBString("1900/01/01"));
				}
				if ((PBSystemFunctions.IsNull(ls_pickupby) | PBSystemFunctions.Trim(ls_pickupby) == new PBString("")))
				{
					ls_pickupby = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ld_date_b))
				{
					ld_date_b = PBSystemFunctions.DateTime(new PBString("1900/01/01"));
				}
				if ((PBSystemFunctions.IsNull(ls_rejectby) | PBSystemFunctions.Trim(ls_rejectby) == new PBString("")))
				{
					ls_rejectby = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ld_date_rj))
				{
					ld_date_rj = PBSystemFunctions.DateTime(new PBString("1900/01/01"));
				}
				if ((PBSystemFunctions.IsNull(ls_reject) | PBSystemFunctions.Trim(ls_reject) == new PBString("")))
				{
					ls_reject = new PBString("");
				}
				// Reads the state for the detail row matching both the code as dnbarcode and the
				// order number from the detail lookup.
				ll_state = new PBInt(0);
				lb_pbvs = new IPBValue[1];
				lb_pbvs[0] = ll_state;
				lb_myThis = ((PBSessionBase)PBSession.CurrentSession).RTThis;
				lb_stmt = new DBStatement(new string[] { "select top (1)state  from stksalesorderd with (nolock)where comp_code = ", " and dnbarcode = ", " and order_no = ", " " }, new IPBValue[] { comp, o, ls_orderno });
				lb_dbs = new DBStatement(lb_stmt, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
				lb_values = new IPBValue[] { comp, o, ls_orderno };
				lb_dataTypes = new PBDataType[] { PBDataType.Long };
				PBSQL.Select(lb_myThis, lb_dbs, lb_values, lb_pbvs, lb_dataTypes, c__webservice.GetCurrentApplication().sqlca);
				ll_state = (PBLong)lb_pbvs[0];
				// A null or non-positive state triggers a second try by ref_no with the same order
				// number. If that also gives null or ≤ 0, s becomes "0".
				if ((PBSystemFunctions.IsNull(ll_state) | PBSystemFunctions.Long(ll_state) <= new PBInt(0)))
				{
					lb_pbvs = new IPBValue[1];
					lb_pbvs[0] = ll_state;
					lb_myThis = ((PBSessionBase)PBSession.CurrentSession).RTThis;
					lb_stmt = new DBStatement(new string[] { "select top (1)state  from stksalesorderd with (nolock)where comp_code = ", " and ref_no = ", " and order_no = ", " " }, new IPBValue[] { comp, o, ls_orderno });
					lb_dbs = new DBStatement(lb_stmt, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
					lb_values = new IPBValue[] { comp, o, ls_orderno };
					lb_dataTypes = new PBDataType[] { PBDataType.Long };
					PBSQL.Select(lb_myThis, lb_dbs, lb_values, lb_pbvs, lb_dataTypes, c__webservice.GetCurrentApplication().sqlca);
					ll_state = (PBLong)lb_pbvs[0];
					if ((PBSystemFunctions.IsNull(ll_state) | PBSystemFunctions.Long(ll_state) <= new PBInt(0)))
					{
						s = new PBString("0");
					}
					else
					{
						s = PBSystemFunctions.String(ll_state);
					}
				}
				else
				{
					s = PBSystemFunctions.String(ll_state);
				}
				// Chooses the template by numeric state. Below 5, including the 0 fallback, the
				// email is "COLLECTED"; 5 is delivery completed; 6 is confirm order completed; 7
				// is rejected; anything else is "DONE". For example, state 3 gives the collected
				// email with the pickup fields.
				if ((PBSystemFunctions.Long(s) < new PBInt(5)))
				{
					// Subject ends with the raw code from the list, not the DN number from the
					// row.
					ls_subject = new PBString("BATCH COLLECTED - ") + ls_cusname + new PBString(" : ") + o;
					ls_data = ls_data + new PBString("Status : ") + PBSystemFunctions.String(s) + new PBString("\r\n");
					ls_data = ls_data + new PBString("TIMEPERIOD : ") + t + new PBString("\r\n");
					ls_data = ls_data + new PBString("DRIVER : ") + u + new PBString("\r\n");
					ls_data = ls_data + new PBString("APP VER : ") + v + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("COLLECT BY : ") + ls_pickupby + new PBString("\r\n");
					// Uses the pickup date, which is 1900/01/01 if the row had none.
					ls_data = ls_data + new PBString("COLLECT DATE/TIME : ") + PBSystemFunctions.String(ld_date_b) + new PBString("\r\n");
					ls_data = ls_data + new PBString("COLLECTED") + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Order No# : ") + ls_orderno + new PBString("\r\n");
					ls_data = ls_data + new PBString("DN No# : ") + ls_dnno + new PBString("\r\n");
					ls_data = ls_data + new PBString("REF # : ") + ls_jobcode + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("PICKUP FROM : ") + ls_cusname + new PBString("\r\n");
					ls_data = ls_data + new PBString("PICKUP ADDRESS : ") + ls_addr + new PBString("\r\n") + new PBString("\r\n");
					// Quantity, weight and CBM are whole numbers here, because they were fetched
					// as longs.
					ls_data = ls_data + PBSystemFunctions.String(ll_qty) + new PBString(" PCS/") + PBSystemFunctions.String(ll_weight) + new PBString(" KG/") + PBSystemFunctions.String(ll_cbm) + new PBString(" CBM") + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Thanks You") + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Best Regards,") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Belmeren Limited");
				}
				else if ((PBSystemFunctions.Long(s) == new PBInt(5)))
				{
					// States 5 and 6 share the same body and differ only in the subject. Both use
					// the delivery person, delivery date, consignee and delivery address.
					ls_subject = new PBString("BATCH DELIVERY COMPLETED - ") + ls_cusname + new PBString(" : ") + o;
					ls_data = ls_data + new PBString("Status : ") + PBSystemFunctions.String(s) + new PBString("\r\n");
					ls_data = ls_data + new PBString("TIMEPERIOD : ") + t + new PBString("\r\n");
					ls_data = ls_data + new PBString("DRIVER : ") + u + new PBString("\r\n");
					ls_data = ls_data + new PBString("APP VER : ") + v + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("DELIVERY BY : ") + ls_deliveryby + new PBString("\r\n");
					ls_data = ls_data + new PBString("DELIVERY DATE/TIME : ") + PBSystemFunctions.String(ld_date) + new PBString("\r\n");
					ls_data = ls_data + new PBString("DELIVERY COMPLETED") + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Order No# : ") + ls_orderno + new PBString("\r\n");
					ls_data = ls_data + new PBString("DN No# : ") + ls_dnno + new PBString("\r\n");
					ls_data = ls_data + new PBString("REF # : ") + ls_jobcode + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("DELIVERY TO+ : ") + ls_delivery + new PBString("\r\n");
					ls_data = ls_data + new PBString("DELIVERY ADDRESS : ") + ls_deladdr + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + PBSystemFunctions.String(ll_qty) + new PBString(" PCS/") + PBSystemFunctions.String(ll_weight) + new PBString(" KG/") + PBSystemFunctions.String(ll_cbm) + new PBString(" CBM") + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Thanks You") + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Best Regards,") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Belmeren Limited");
				}
				else if ((PBSystemFunctions.Long(s) == new PBInt(6)))
				{
					ls_subject = new PBString("BATCH CONFIRM ORDER COMPLETED - ") + ls_cusname + new PBString(" : ") + o;
					ls_data = ls_data + new PBString("Status : ") + PBSystemFunctions.String(s) + new PBString("\r\n");
					ls_data = ls_data + new PBString("TIMEPERIOD : ") + t + new PBString("\r\n");
					ls_data = ls_data + new PBString("DRIVER : ") + u + new PBString("\r\n");
					ls_data = ls_data + new PBString("APP VER : ") + v + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("DELIVERY BY : ") + ls_deliveryby + new PBString("\r\n");
					ls_data = ls_data + new PBString("DELIVERY DATE/TIME : ") + PBSystemFunctions.String(ld_date) + new PBString("\r\n");
					ls_data = ls_data + new PBString("DELIVERY COMPLETED") + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Order No# : ") + ls_orderno + new PBString("\r\n");
					ls_data = ls_data + new PBString("DN No# : ") + ls_dnno + new PBString("\r\n");
					ls_data = ls_data + new PBString("REF # : ") + ls_jobcode + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("DELIVERY TO+ : ") + ls_delivery + new PBString("\r\n");
					ls_data = ls_data + new PBString("DELIVERY ADDRESS : ") + ls_deladdr + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + PBSystemFunctions.String(ll_qty) + new PBString(" PCS/") + PBSystemFunctions.String(ll_weight) + new PBString(" KG/") + PBSystemFunctions.String(ll_cbm) + new PBString(" CBM") + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Thanks You") + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Best Regards,") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Belmeren Limited");
				}
				else if ((PBSystemFunctions.Long(s) == new PBInt(7)))
				{
					// The rejected email adds the reject person, reject time and reason, which
					// were normalised to empty text or 1900/01/01 above.
					ls_subject = new PBString("BATCH REJECTED - ") + ls_cusname + new PBString(" : ") + o;
					ls_data = ls_data + new PBString("Status : ") + PBSystemFunctions.String(s) + new PBString("\r\n");
					ls_data = ls_data + new PBString("TIMEPERIOD : ") + t + new PBString("\r\n");
					ls_data = ls_data + new PBString("DRIVER : ") + u + new PBString("\r\n");
					ls_data = ls_data + new PBString("APP VER : ") + v + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("REJECT BY : ") + ls_rejectby + new PBString("\r\n");
					ls_data = ls_data + new PBString("REJECT DATE/TIME : ") + PBSystemFunctions.String(ld_date_rj) + new PBString("\r\n");
					ls_data = ls_data + new PBString("REJECTED") + new PBString("\r\n");
					ls_data = ls_data + new PBString("REJECT REASON : ") + ls_reject + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Order No# : ") + ls_orderno + new PBString("\r\n");
					ls_data = ls_data + new PBString("DN No# : ") + ls_dnno + new PBString("\r\n");
					ls_data = ls_data + new PBString("REF # : ") + ls_jobcode + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("DELIVERY TO+ : ") + ls_delivery + new PBString("\r\n");
					ls_data = ls_data + new PBString("DELIVERY ADDRESS : ") + ls_deladdr + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + PBSystemFunctions.String(ll_qty) + new PBString(" PCS/") + PBSystemFunctions.String(ll_weight) + new PBString(" KG/") + PBSystemFunctions.String(ll_cbm) + new PBString(" CBM") + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Thanks You") + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Best Regards,") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Belmeren Limited");
				}
				else
				{
					// Any state above 7 gets a generic "DONE" email. Its timestamp is the server's
					// current date and time, not a stored date.
					ls_subject = new PBString("BATCH DONE - ") + ls_cusname + new PBString(" : ") + o;
					ls_data = ls_data + new PBString("Status : ") + PBSystemFunctions.String(s) + new PBString("\r\n");
					ls_data = ls_data + new PBString("TIMEPERIOD : ") + t + new PBString("\r\n");
					ls_data = ls_data + new PBString("DRIVER : ") + u + new PBString("\r\n");
					ls_data = ls_data + new PBString("APP VER : ") + v + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("DATE/TIME : ") + PBSystemFunctions.String(PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()))) + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("DONE") + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Order No# : ") + ls_orderno + new PBString("\r\n");
					ls_data = ls_data + new PBString("DN No# : ") + ls_dnno + new PBString("\r\n");
					ls_data = ls_data + new PBString("REF # : ") + ls_jobcode + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("DELIVERY TO+ : ") + ls_delivery + new PBString("\r\n");
					ls_data = ls_data + new PBString("DELIVERY ADDRESS : ") + ls_deladdr + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + PBSystemFunctions.String(ll_qty) + new PBString(" PCS/") + PBSystemFunctions.String(ll_weight) + new PBString(" KG/") + PBSystemFunctions.String(ll_cbm) + new PBString(" CBM") + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Thanks You") + new PBString("\r\n") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Best Regards,") + new PBString("\r\n");
					ls_data = ls_data + new PBString("Belmeren Limited");
				}
				// s holds String(ll_state) or "0", so only a state of exactly 6 reaches these
				// updates.
				if ((s == new PBString("6")))
				{
					lb_myThis = ((PBSessionBase)PBSession.CurrentSession).RTThis;
					// Both the dnbarcode match and the ref_no match are updated to state 9.
					// Whichever form the code took, its detail row under this order is covered.
					lb_stmt = new DBStatement(new string[] { "update stksalesorderd set state = 9 where comp_code = ", " and dnbarcode = ", " and order_no = ", " " }, new IPBValue[] { comp, o, ls_orderno });
					lb_values = new IPBValue[] { comp, o, ls_orderno };
					PBSQL.Update(lb_myThis, lb_stmt, lb_values, c__webservice.GetCurrentApplication().sqlca);
					lb_myThis = ((PBSessionBase)PBSession.CurrentSession).RTThis;
					lb_stmt = new DBStatement(new string[] { "update stksalesorderd set state = 9 where comp_code = ", " and ref_no = ", " and order_no = ", " " }, new IPBValue[] { comp, o, ls_orderno });
					lb_values = new IPBValue[] { comp, o, ls_orderno };
					PBSQL.Update(lb_myThis, lb_stmt, lb_values, c__webservice.GetCurrentApplication().sqlca);
					lb_myThis = ((PBSessionBase)PBSession.CurrentSession).RTThis;
					// The order header is also set to state 9 and flagged dnslipcollected = 1. No
					// commit is issued in this method.
					lb_stmt = new DBStatement(new string[] { "update stksalesorderh set state = 9,dnslipcollected = 1 where comp_code = ", " and order_no = ", " " }, new IPBValue[] { comp, ls_orderno });
					lb_values = new IPBValue[] { comp, ls_orderno };
					PBSQL.Update(lb_myThis, lb_stmt, lb_values, c__webservice.GetCurrentApplication().sqlca);
					// Marks the result with a "nodata: " prefix. A later successful send
					// overwrites it with "ok"; otherwise the prefix stays, for example "nodata:
					// 1", or "nodata: ok" after an earlier code succeeded.
					ls_result = new PBString("nodata: ") + ls_result;
				}
				// Sends the built subject and body to the comma-separated recipient list. Only a
				// true return changes the result to "ok", and a failed send leaves the earlier
				// result in place.
				if ((c__f_send_email.f_send_email(ls_email2, ls_subject, ls_data) == new PBBoolean(true)))
				{
					ls_result = new PBString("ok");
				}
			}
		}
		else
		{
			// Reached only if the code count was positive while the connection text was not "1".
			// The connection text is returned with a "db connect error: " prefix.
			ls_result = new PBString("db connect error: ") + ls_result;
		}
		// Returns the last value assigned: the connection text, "ok", or one of the prefixed forms
		// above.
		return ls_result;
	}
}
