/*
 * Records batch pickup and delivery scans from a driver app for a comma-separated list of
 * delivery-note barcodes or reference numbers, and sends a status email for each item. For each
 * item it looks up the sales-order detail row, the order header and the customer email, then picks
 * an email template from the row's current state. Items in states 1 to 4 move to state 5, and
 * those in state 5 move to state 6. Each move updates both detail and header rows, writes a
 * checkpoint history row and calls the matching json_dalrivel API. A result string is built up in
 * l_con_send across all items and returned.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System;

public partial class c__n_webservice : PBNonVisualObject
{




#region "FUNCTIONS"

/// <summary>
/// Returns "ok" if the last email that was sent succeeded, or the connection result with "nodata1:
/// ", "nodata: " or "db connect error: " prefixed. Parameter d selects the database and is passed
/// on to the API calls, comp scopes every query, u is the scanning user, o is the item list, v the
/// app version and t the time period; s is overwritten for each item.
/// </summary>
[PBFunctionAttribute("json_setbatchorderstatus", new string[] { "string", "string", "string", "string", "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.UserFunction)]
public virtual PBString json_setbatchorderstatus(PBString d, PBString comp, PBString u, PBString o, PBString s, PBString r, PBString v, PBString t)
{
	// Holds the connection result first, and later becomes the returned status text, so its
	// prefixes can pile up across items.
	PBString l_con_send;
	// Subject line of the per-item email; each branch sets it from the customer name and the
	// scanned code in o.
	PBString l_email_subject;
	// Body of the per-item email, cleared for each item and then built line by line with CRLF
	// breaks.
	PBString l_emailbody;
	// Customer email address read from mscustmaddr; when found it is appended to the recipient
	// list in l_remark1.
	PBString l_emailto;
	// Car licence of the user, read once before the loop and written into the ref_no detail
	// updates and the history rows.
	PBString l_carlicense;
	PBString l_cuscode;
	PBString l_cusname;
	PBString l_orderno;
	PBString l_dnbarcode;
	PBString l_refno;
	PBLong l_qty;
	PBLong l_weight;
	PBLong l_cbm;
	PBString l_deliveryby;
	// Delivery timestamp from the detail row; set to 1900/01/01 when null so the body line still
	// prints a value.
	PBDateTime l_deliverydate;
	PBString l_pickupby;
	// Pickup timestamp; in the state-5 branch it is read again to enforce the ten-minute gap
	// between pickup and delivery.
	PBDateTime l_pickupdate;
	PBString l_rejectby;
	PBDateTime l_rejectdatetime;
	PBString l_rejectreason;
	// State read from the detail row. It is copied into s as text, and s picks both the email
	// template and the database action.
	PBLong l_state;
	// Recipient list passed to f_send_email: the global setting, then the customer email, with a
	// fixed alert address put in front.
	PBString l_remark1;
	// Holds the header's cusaddr1 value, which the collected email prints as the pickup address.
	PBString l_remark2;
	PBString l_consigneecode;
	PBString l_deliveryaddr1;
	// Filled by f_parse with the split item codes; the loop reads it from index 1 up to l_count.
	PBArray AL_orderno;
	// Current date and time, rebuilt just before each ten-minute comparison.
	PBDateTime l_today;
	// Number of items produced by f_parse. It stays at its default when the connection did not
	// return "1", which sends control to the "nodata1: " return.
	PBLong l_count;
	PBLong l_index;
	l_con_send = PBString.DefaultValue;
	l_email_subject = PBString.DefaultValue;
	l_emailbody = PBString.DefaultValue;
	l_emailto = PBString.DefaultValue;
	l_carlicense = PBString.DefaultValue;
	l_cuscode = PBString.DefaultValue;
	l_cusname = PBString.DefaultValue;
	l_orderno = PBString.DefaultValue;
	l_dnbarcode = PBString.DefaultValue;
	l_refno = PBString.DefaultValue;
	l_qty = PBLong.DefaultValue;
	l_weight = PBLong.DefaultValue;
	l_cbm = PBLong.DefaultValue;
	l_deliveryby = PBString.DefaultValue;
	l_deliverydate = PBDateTime.DefaultValue;
	l_pickupby = PBString.DefaultValue;
	l_pickupdate = PBDateTime.DefaultValue;
	l_rejectby = PBString.DefaultValue;
	l_rejectdatetime = PBDateTime.DefaultValue;
	l_rejectreason = PBString.DefaultValue;
	l_state = PBLong.DefaultValue;
	l_remark1 = PBString.DefaultValue;
	l_remark2 = PBString.DefaultValue;
	l_consigneecode = PBString.DefaultValue;
	l_deliveryaddr1 = PBString.DefaultValue;
	AL_orderno = new PBUnboundedStringArray();
	l_today = PBDateTime.DefaultValue;
	l_count = PBLong.DefaultValue;
	l_index = PBLong.DefaultValue;

	// The connection result is kept as a string, and the rest of the method treats only "1" as a
	// working connection.
	l_con_send = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
	// A missing app version is replaced by a fixed reminder text, so the "APP VER" line in every
	// email still shows something.
	if (PBSystemFunctions.IsNull(v) || (PBSystemFunctions.Trim(v) == new PBString("")))
	{
		v = new PBString("NO VERSION PLEASE UPDATE NEW APP");
	} // end if
	// A null time period becomes an empty string; this keeps null out of the email bodies and the
	// SQL parameters until the morning check below may set it.
	if (PBSystemFunctions.IsNull(t) || (PBSystemFunctions.Trim(t) == new PBString("")))
	{
		t = new PBString("");
	} // end if
	// The user's car licence is read only when the connection succeeded. It is read once here
	// because it is the same for every item in the batch.
	if (l_con_send == new PBString("1"))
	{
		{ IPBValue[] tempArgument1 = new IPBValue[1] ; tempArgument1[0] = l_carlicense; PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement((string[])(new string[3] { "select top (1)carlicense " + " from InfMobileMAC with (nolock)" + "where comp_code = ", " and userid = ", " " }), new IPBValue[2] { (IPBValue)comp, (IPBValue)u }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[2] { (IPBValue)comp, (IPBValue)u }, tempArgument1, new PBDataType[1] { PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);l_carlicense = (PBString)tempArgument1[0];}
		// A null item list becomes empty so the Trim, Left and Mid calls below work on a real
		// string.
		if (PBSystemFunctions.IsNull(o) || (PBSystemFunctions.Trim(o) == new PBString("")))
		{
			o = new PBString("");
		} // end if
		// A single leading comma is dropped before the split. For example ",A1,B2" has length 6,
		// so Mid(o, 2, 5) gives "A1,B2" and the split does not yield an empty first item.
		if (PBSystemFunctions.Left(PBSystemFunctions.Trim(o), new PBInt(1)) == new PBString(","))
		{
			o = PBSystemFunctions.Mid(o, new PBInt(2), PBSystemFunctions.Len(o) - new PBInt(1));
		} // end if
		// f_parse splits o on commas into AL_orderno. Its return value is used as the item count
		// for the loop.
		l_count = f_parse(o, new PBString(","), ref AL_orderno);
	} // end if
	// An unusable connection or an empty list ends the call here, with no updates and no emails.
	// For example, a connection result of "0" gives "nodata1: 0".
	if (l_count <= new PBInt(0))
	{
		return new PBString("nodata1: ") + l_con_send;
	} // end if
	if (l_con_send == new PBString("1"))
	{
		// Each item is handled on its own. A skipped item leaves l_con_send as it stands and goes
		// on to the next code.
		for (l_index = new PBInt(1);((bool)(l_index <= l_count));l_index += new PBInt(1)) {
			// o is reused to hold the current item. From here on it means one barcode or reference
			// number, not the whole list.
			o = (PBString)(AL_orderno[l_index]);
			// The per-item fields are reset at the top of each pass, so every item starts from the
			// same empty strings and zero quantities before its lookups.
			s = new PBString("0");
			l_emailbody = new PBString("");
			l_emailto = new PBString("");
			l_email_subject = new PBString("");
			l_cuscode = new PBString("");
			l_cusname = new PBString("");
			l_orderno = new PBString("");
			l_dnbarcode = new PBString("");
			l_refno = new PBString("");
			l_remark2 = new PBString("");
			l_consigneecode = new PBString("");
			l_deliveryaddr1 = new PBString("");
			l_qty = new PBInt(0);
			l_weight = new PBInt(0);
			l_cbm = new PBInt(0);
			// The recipient list is rebuilt from the global setting on every pass, so one item's
			// customer address is not carried into the next item's email.
			l_remark1 = PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("ApprovalByEmailSO"), new PBInt(2)));
			// Between midnight and noon an empty time period becomes "AM". After noon a blank t
			// stays empty, and the first value set also stays for the later items of the batch.
			if (((bool)(PBSystemFunctions.Time(PBSystemFunctions.Now()) >= PBSystemFunctions.Time(new PBString("00:00:00")))) && ((bool)(PBSystemFunctions.Time(PBSystemFunctions.Now()) < PBSystemFunctions.Time(new PBString("12:00:00")))) && ((bool)(PBSystemFunctions.IsNull(t) || (PBSystemFunctions.Trim(t) == new PBString(""))))) {
				// The value of t is then written into the TimePeriod columns and the history rows,
				// and printed on the TIMEPERIOD line of the emails.
				t = new PBString("AM");
			} // end if
			{ IPBValue[] tempArgument2 = new IPBValue[15] ; tempArgument2[0] = l_cuscode; tempArgument2[1] = l_cusname; tempArgument2[2] = l_orderno; tempArgument2[3] = l_dnbarcode; tempArgument2[4] = l_refno; tempArgument2[5] = (IPBValue)l_qty; tempArgument2[6] = (IPBValue)l_weight; tempArgument2[7] = (IPBValue)l_cbm; tempArgument2[8] = l_deliveryby; tempArgument2[9] = (IPBValue)l_deliverydate; tempArgument2[10] = l_pickupby; tempArgument2[11] = (IPBValue)l_pickupdate; tempArgument2[12] = l_rejectby; tempArgument2[13] = (IPBValue)l_rejectdatetime; tempArgument2[14] = l_rejectreason; PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement((string[])(new string[3] { "select top (1)cus_code" + ", " + "cus_name" + ", " + "order_no" + ", " + "dnbarcode" + ", " + "ref_no" + ", " + "qty" + ", " + "weight" + ", " + "cbm" + ", " + "deliveryby" + ", " + "deliverydate" + ", " + "pickupby" + ", " + "pickupdate" + ", " + "rejectby" + ", " + "rejectdatetime" + ", " + "rejectreason " + " from stksalesorderd with (nolock)" + "where comp_code = ", " and dnbarcode = ", " " }), new IPBValue[2] { (IPBValue)comp, (IPBValue)o }), new DBOutputVarInfo[15] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[2] { (IPBValue)comp, (IPBValue)o }, tempArgument2, new PBDataType[15] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime, PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);l_cuscode = (PBString)tempArgument2[0];l_cusname = (PBString)tempArgument2[1];l_orderno = (PBString)tempArgument2[2];l_dnbarcode = (PBString)tempArgument2[3];l_refno = (PBString)tempArgument2[4];l_qty = (PBLong)tempArgument2[5];l_weight = (PBLong)tempArgument2[6];l_cbm = (PBLong)tempArgument2[7];l_deliveryby = (PBString)tempArgument2[8];l_deliverydate = (PBDateTime)tempArgument2[9];l_pickupby = (PBString)tempArgument2[10];l_pickupdate = (PBDateTime)tempArgument2[11];l_rejectby = (PBString)tempArgument2[12];l_rejectdatetime = (PBDateTime)tempArgument2[13];l_rejectreason = (PBString)tempArgument2[14];}
			// The first lookup matched o as a delivery-note barcode. When it yields no customer
			// code, the same detail row is looked up again with o as a reference number.
			if (PBSystemFunctions.IsNull(l_cuscode) || (PBSystemFunctions.Trim(l_cuscode) == new PBString(""))) {
				{ IPBValue[] tempArgument4 = new IPBValue[15] ; tempArgument4[0] = l_cuscode; tempArgument4[1] = l_cusname; tempArgument4[2] = l_orderno; tempArgument4[3] = l_dnbarcode; tempArgument4[4] = l_refno; tempArgument4[5] = (IPBValue)l_qty; tempArgument4[6] = (IPBValue)l_weight; tempArgument4[7] = (IPBValue)l_cbm; tempArgument4[8] = l_deliveryby; tempArgument4[9] = (IPBValue)l_deliverydate; tempArgument4[10] = l_pickupby; tempArgument4[11] = (IPBValue)l_pickupdate; tempArgument4[12] = l_rejectby; tempArgument4[13] = (IPBValue)l_rejectdatetime; tempArgument4[14] = l_rejectreason; PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement((string[])(new string[3] { "select top (1)cus_code" + ", " + "cus_name" + ", " + "order_no" + ", " + "dnbarcode" + ", " + "ref_no" + ", " + "qty" + ", " + "weight" + ", " + "cbm" + ", " + "deliveryby" + ", " + "deliverydate" + ", " + "pickupby" + ", " + "pickupdate" + ", " + "rejectby" + ", " + "rejectdatetime" + ", " + "rejectreason " + " from stksalesorderd with (nolock)" + "where comp_code = ", " and ref_no = ", " " }), new IPBValue[2] { (IPBValue)comp, (IPBValue)o }), new DBOutputVarInfo[15] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[2] { (IPBValue)comp, (IPBValue)o }, tempArgument4, new PBDataType[15] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime, PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);l_cuscode = (PBString)tempArgument4[0];l_cusname = (PBString)tempArgument4[1];l_orderno = (PBString)tempArgument4[2];l_dnbarcode = (PBString)tempArgument4[3];l_refno = (PBString)tempArgument4[4];l_qty = (PBLong)tempArgument4[5];l_weight = (PBLong)tempArgument4[6];l_cbm = (PBLong)tempArgument4[7];l_deliveryby = (PBString)tempArgument4[8];l_deliverydate = (PBDateTime)tempArgument4[9];l_pickupby = (PBString)tempArgument4[10];l_pickupdate = (PBDateTime)tempArgument4[11];l_rejectby = (PBString)tempArgument4[12];l_rejectdatetime = (PBDateTime)tempArgument4[13];l_rejectreason = (PBString)tempArgument4[14];}
				// When neither lookup gives a customer, the placeholder text is used for the
				// email-address query and the history insert, so those columns are not left blank.
				if (PBSystemFunctions.IsNull(l_cuscode) || (PBSystemFunctions.Trim(l_cuscode) == new PBString(""))) {
					l_cuscode = new PBString("NO CUSTOMER");
				} // end if
			} // end if
			{ IPBValue[] tempArgument3 = new IPBValue[3] ; tempArgument3[0] = l_remark2; tempArgument3[1] = l_consigneecode; tempArgument3[2] = l_deliveryaddr1; PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement((string[])(new string[3] { "select top (1)cusaddr1" + ", " + "consigneecode" + ", " + "cusdeladdr1 " + " from stksalesorderh with (nolock)" + "where comp_code = ", " and order_no = ", " " }), new IPBValue[2] { (IPBValue)comp, (IPBValue)l_orderno }), new DBOutputVarInfo[3] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[2] { (IPBValue)comp, (IPBValue)l_orderno }, tempArgument3, new PBDataType[3] { PBDataType.String, PBDataType.String, PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);l_remark2 = (PBString)tempArgument3[0];l_consigneecode = (PBString)tempArgument3[1];l_deliveryaddr1 = (PBString)tempArgument3[2];}
			// The header lookup uses the order number found in the detail row, so it depends on
			// one of the two detail lookups having filled l_orderno.
			if (PBSystemFunctions.IsNull(l_remark2) || (PBSystemFunctions.Trim(l_remark2) == new PBString(""))) {
				l_remark2 = new PBString("");
			} // end if
			{ IPBValue[] tempArgument5 = new IPBValue[1] ; tempArgument5[0] = l_emailto; PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement((string[])(new string[3] { "select top (1)email " + " from mscustmaddr with (nolock)" + "where comp_code = ", " and cust_code = ", " and cus_type ='C' " }), new IPBValue[2] { (IPBValue)comp, (IPBValue)l_cuscode }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[2] { (IPBValue)comp, (IPBValue)l_cuscode }, tempArgument5, new PBDataType[1] { PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);l_emailto = (PBString)tempArgument5[0];}
			// The customer email is added only when present. For example, a setting of "x" and a
			// customer email of "y" give "x,y", and a blank setting gives just "y".
			if (!(PBSystemFunctions.IsNull(l_emailto) || (PBSystemFunctions.Trim(l_emailto) == new PBString("")))) {
				if (PBSystemFunctions.IsNull(l_remark1) || (PBSystemFunctions.Trim(l_remark1) == new PBString(""))) {
					l_remark1 = PBSystemFunctions.Trim(l_emailto);
				}
				else
				{
					l_remark1 = l_remark1 + new PBString(",") + PBSystemFunctions.Trim(l_emailto);
				} // end if
			} // end if
			// The fixed alert address is always a recipient: it stands alone when the list is
			// empty and is put in front otherwise, giving "alert,x,y" in the example above.
			if (PBSystemFunctions.IsNull(l_remark1) || (PBSystemFunctions.Trim(l_remark1) == new PBString(""))) {
				l_remark1 = new PBString("alert@belmeren.com");
			}
			else
			{
				l_remark1 = new PBString("alert@belmeren.com,") + l_remark1;
			} // end if
			// These checks turn null lookup results into empty strings, zeros or 1900/01/01. In a
			// PowerBuilder string expression a single null value makes the whole result null,
			// which would empty the email body.
			if (PBSystemFunctions.IsNull(l_cusname) || (PBSystemFunctions.Trim(l_cusname) == new PBString(""))) {
				l_cusname = new PBString("");
			} // end if
			if (PBSystemFunctions.IsNull(l_orderno) || (PBSystemFunctions.Trim(l_orderno) == new PBString(""))) {
				l_orderno = new PBString("");
			} // end if
			if (PBSystemFunctions.IsNull(l_dnbarcode) || (PBSystemFunctions.Trim(l_dnbarcode) == new PBString(""))) {
				l_dnbarcode = new PBString("");
			} // end if
			if (PBSystemFunctions.IsNull(l_refno) || (PBSystemFunctions.Trim(l_refno) == new PBString(""))) {
				l_refno = new PBString("");
			} // end if
			if (PBSystemFunctions.IsNull(l_remark2) || (PBSystemFunctions.Trim(l_remark2) == new PBString(""))) {
				l_remark2 = new PBString("");
			} // end if
			// Quantity, weight and volume are printed through String() in the "PCS/KG/CBM" line,
			// so nulls become 0 here.
			if (PBSystemFunctions.IsNull(l_weight)) {
				l_weight = new PBInt(0);
			} // end if
			if (PBSystemFunctions.IsNull(l_qty)) {
				l_qty = new PBInt(0);
			} // end if
			if (PBSystemFunctions.IsNull(l_cbm)) {
				l_cbm = new PBInt(0);
			} // end if
			if (PBSystemFunctions.IsNull(l_deliveryby) || (PBSystemFunctions.Trim(l_deliveryby) == new PBString(""))) {
				l_deliveryby = new PBString("");
			} // end if
			// The 1900/01/01 date stands for "no date". The state-5 branch compares against the
			// same date to decide whether a pickup time exists.
			if (PBSystemFunctions.IsNull(l_deliverydate)) {
				l_deliverydate = PBSystemFunctions.DateTime(new PBString("1900/01/01"));
			} // end if
			if (PBSystemFunctions.IsNull(l_pickupby) || (PBSystemFunctions.Trim(l_pickupby) == new PBString(""))) {
				l_pickupby = new PBString("");
			} // end if
			if (PBSystemFunctions.IsNull(l_pickupdate)) {
				l_pickupdate = PBSystemFunctions.DateTime(new PBString("1900/01/01"));
			} // end if
			if (PBSystemFunctions.IsNull(l_rejectby) || (PBSystemFunctions.Trim(l_rejectby) == new PBString(""))) {
				l_rejectby = new PBString("");
			} // end if
			if (PBSystemFunctions.IsNull(l_rejectdatetime)) {
				l_rejectdatetime = PBSystemFunctions.DateTime(new PBString("1900/01/01"));
			} // end if
			if (PBSystemFunctions.IsNull(l_rejectreason) || (PBSystemFunctions.Trim(l_rejectreason) == new PBString(""))) {
				l_rejectreason = new PBString("");
			} // end if
			// State is reset before the lookup so that no value from the previous item is used. It
			// is then read by barcode plus order number.
			l_state = new PBInt(0);
			{ IPBValue[] tempArgument6 = new IPBValue[1] ; tempArgument6[0] = (IPBValue)l_state; PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement((string[])(new string[4] { "select top (1)state" + " " + " from stksalesorderd with (nolock)" + "where comp_code = ", " and dnbarcode = ", " and order_no = ", " " }), new IPBValue[3] { (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[3] { (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }, tempArgument6, new PBDataType[1] { PBDataType.Long }, c__webservice.GetCurrentApplication().sqlca);l_state = (PBLong)tempArgument6[0];}
			// A missing or non-positive state leads to a second read by reference number plus
			// order number, like the customer lookup above.
			if (PBSystemFunctions.IsNull(l_state) || (PBSystemFunctions.Long(l_state) <= new PBInt(0))) {
				{ IPBValue[] tempArgument7 = new IPBValue[1] ; tempArgument7[0] = (IPBValue)l_state; PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement((string[])(new string[4] { "select top (1)state" + " " + " from stksalesorderd with (nolock)" + "where comp_code = ", " and ref_no = ", " and order_no = ", " " }), new IPBValue[3] { (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[3] { (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }, tempArgument7, new PBDataType[1] { PBDataType.Long }, c__webservice.GetCurrentApplication().sqlca);l_state = (PBLong)tempArgument7[0];}
				// With no usable state, s becomes "0", which matches none of the action branches
				// and ends in the "nodata: " path.
				if (PBSystemFunctions.IsNull(l_state) || (PBSystemFunctions.Long(l_state) <= new PBInt(0))) {
					s = new PBString("0");
				}
				else
				{
					s = PBSystemFunctions.String(l_state);
				} // end if
			}
			else
			{
				// s now holds the state as text. Both the template choice and the action choice
				// below compare against it.
				s = PBSystemFunctions.String(l_state);
			} // end if
			// The template is chosen from the state as read before any update in this pass. So an
			// item in state 3 gets the collected email showing "Status : 3", and its pickup fields
			// as they were before this scan.
			if (PBSystemFunctions.Long(s) < new PBInt(5)) {
				// The subject has the customer name and the scanned code, for example "BATCH
				// COLLECTED - name : A1".
				l_email_subject = new PBString("BATCH COLLECTED - ") + l_cusname + new PBString(" : ") + o;
				// The first four body lines show the state, time period, user and app version, and
				// are the same in all four templates.
				l_emailbody = l_emailbody + new PBString("Status : ") + PBSystemFunctions.String(s) + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("TIMEPERIOD : ") + t + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("DRIVER : ") + u + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("APP VER : ") + v + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("COLLECT BY : ") + l_pickupby + new PBString("\r\n");
				// The pickup date prints as 1900/01/01 when the row had none.
				l_emailbody = l_emailbody + new PBString("COLLECT DATE/TIME : ") + PBSystemFunctions.String(l_pickupdate) + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("COLLECTED") + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("Order No# : ") + l_orderno + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("DN No# : ") + l_dnbarcode + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("REF # : ") + l_refno + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("PICKUP FROM : ") + l_cusname + new PBString("\r\n");
				// The pickup address printed here is the header's cusaddr1 value read into
				// l_remark2.
				l_emailbody = l_emailbody + new PBString("PICKUP ADDRESS : ") + l_remark2 + new PBString("\r\n") + new PBString("\r\n");
				// The load summary puts quantity, weight and volume on one line, for example "10
				// PCS/250 KG/3 CBM".
				l_emailbody = l_emailbody + PBSystemFunctions.String(l_qty) + new PBString(" PCS/") + PBSystemFunctions.String(l_weight) + new PBString(" KG/") + PBSystemFunctions.String(l_cbm) + new PBString(" CBM") + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("Thanks You") + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("Best Regards,") + new PBString("\r\n");
				// The body ends with a fixed sign-off. No CRLF follows it.
				l_emailbody = l_emailbody + new PBString("Belmeren Limited");
			}
			else if (PBSystemFunctions.Long(s) == new PBInt(5)) {
				// The delivery template prints the consignee code and the header's delivery
				// address in place of the pickup address.
				l_email_subject = new PBString("BATCH DELIVERY COMPLETED - ") + l_cusname + new PBString(" : ") + o;
				l_emailbody = l_emailbody + new PBString("Status : ") + PBSystemFunctions.String(s) + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("TIMEPERIOD : ") + t + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("DRIVER : ") + u + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("APP VER : ") + v + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("DELIVERY BY : ") + l_deliveryby + new PBString("\r\n");
				// The delivery date comes from the row as read, so it shows the earlier delivery
				// value or 1900/01/01, not the time of this scan.
				l_emailbody = l_emailbody + new PBString("DELIVERY DATE/TIME : ") + PBSystemFunctions.String(l_deliverydate) + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("DELIVERY COMPLETED") + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("Order No# : ") + l_orderno + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("DN No# : ") + l_dnbarcode + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("REF # : ") + l_refno + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("DELIVERY TO+ : ") + l_consigneecode + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("DELIVERY ADDRESS : ") + l_deliveryaddr1 + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + PBSystemFunctions.String(l_qty) + new PBString(" PCS/") + PBSystemFunctions.String(l_weight) + new PBString(" KG/") + PBSystemFunctions.String(l_cbm) + new PBString(" CBM") + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("Thanks You") + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("Best Regards,") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("Belmeren Limited");
			}
			else if (PBSystemFunctions.Long(s) == new PBInt(7)) {
				// The reject fields were all read in the first detail lookup and set to empty
				// values or 1900/01/01 when null.
				l_email_subject = new PBString("BATCH REJECTED - ") + l_cusname + new PBString(" : ") + o;
				l_emailbody = l_emailbody + new PBString("Status : ") + PBSystemFunctions.String(s) + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("TIMEPERIOD : ") + t + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("DRIVER : ") + u + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("APP VER : ") + v + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("REJECT BY : ") + l_rejectby + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("REJECT DATE/TIME : ") + PBSystemFunctions.String(l_rejectdatetime) + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("REJECTED") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("REJECT REASON : ") + l_rejectreason + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("Order No# : ") + l_orderno + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("DN No# : ") + l_dnbarcode + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("REF # : ") + l_refno + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("DELIVERY TO+ : ") + l_consigneecode + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("DELIVERY ADDRESS : ") + l_deliveryaddr1 + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + PBSystemFunctions.String(l_qty) + new PBString(" PCS/") + PBSystemFunctions.String(l_weight) + new PBString(" KG/") + PBSystemFunctions.String(l_cbm) + new PBString(" CBM") + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("Thanks You") + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("Best Regards,") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("Belmeren Limited");
			}
			else {
				l_email_subject = new PBString("BATCH DONE - ") + l_cusname + new PBString(" : ") + o;
				l_emailbody = l_emailbody + new PBString("Status : ") + PBSystemFunctions.String(s) + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("TIMEPERIOD : ") + t + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("DRIVER : ") + u + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("APP VER : ") + v + new PBString("\r\n") + new PBString("\r\n");
				// This template has no stored timestamp, so it prints the current date and time.
				l_emailbody = l_emailbody + new PBString("DATE/TIME : ") + PBSystemFunctions.String(PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()))) + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("DONE") + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("Order No# : ") + l_orderno + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("DN No# : ") + l_dnbarcode + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("REF # : ") + l_refno + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("DELIVERY TO+ : ") + l_consigneecode + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("DELIVERY ADDRESS : ") + l_deliveryaddr1 + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + PBSystemFunctions.String(l_qty) + new PBString(" PCS/") + PBSystemFunctions.String(l_weight) + new PBString(" KG/") + PBSystemFunctions.String(l_cbm) + new PBString(" CBM") + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("Thanks You") + new PBString("\r\n") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("Best Regards,") + new PBString("\r\n");
				l_emailbody = l_emailbody + new PBString("Belmeren Limited");
			} // end if
			// States 1 to 4 are handled the same way. Only the from_state number written to the
			// history row differs.
			if (s == new PBString("1")) {
				// The first detail update matches o as a barcode and the second matches o as a
				// reference number, so the item reaches state 5 whichever code was scanned.
				PBSQL.Update(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[6] { "update stksalesorderd " + "set state = 5,pickupdate = getdate (),pickupby = ", ",TimePeriod = ", " where comp_code = ", " and dnbarcode = ", " and order_no = ", " " }), new IPBValue[5] { (IPBValue)u, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }), new IPBValue[5] { (IPBValue)u, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }, c__webservice.GetCurrentApplication().sqlca);
				// Only the reference-number update also writes the driver name and car licence,
				// both taken from u and the licence read before the loop.
				PBSQL.Update(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[8] { "update stksalesorderd " + "set state = 5,pickupdate = getdate (),pickupby = ", ",drivername = ", ",carlicense = ", ",TimePeriod = ", " where comp_code = ", " and ref_no = ", " and order_no = ", " " }), new IPBValue[7] { (IPBValue)u, (IPBValue)u, (IPBValue)l_carlicense, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }), new IPBValue[7] { (IPBValue)u, (IPBValue)u, (IPBValue)l_carlicense, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }, c__webservice.GetCurrentApplication().sqlca);
				// The whole order header is set to state 5 by order number, not only the line for
				// this item.
				PBSQL.Update(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[4] { "update stksalesorderh " + "set state = 5,TimePeriod = ", " where comp_code = ", " and order_no = ", " " }), new IPBValue[3] { (IPBValue)t, (IPBValue)comp, (IPBValue)l_orderno }), new IPBValue[3] { (IPBValue)t, (IPBValue)comp, (IPBValue)l_orderno }, c__webservice.GetCurrentApplication().sqlca);
				// The history row logs a PICKUP checkpoint from state 1 to 5 tagged 'BATCH'. u
				// fills the driver, create and modify user and vendor columns, and o fills the
				// dnbarcode column.
				PBSQL.Insert(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[14] { "insert into InfLogCheckPointHistory (comp_code,type01,order_no,ref_no,dnbarcode,drivername,carlicense,timeperiod,checkpointname," + "   createuser,createdatetime,modifyuser,modifydatetime,from_state,to_state,cus_code,cus_name,vend_code,vend_name,type02)   values (", ",'SO',", ",", ",", ",", ",", ",", ",'PICKUP',", ",getdate (),", ",getdate (),1,5,", ",", ",", ",", ",'BATCH')" }), new IPBValue[13] { (IPBValue)comp, (IPBValue)l_orderno, (IPBValue)l_refno, (IPBValue)o, (IPBValue)u, (IPBValue)l_carlicense, (IPBValue)t, (IPBValue)u, (IPBValue)u, (IPBValue)l_cuscode, (IPBValue)l_cusname, (IPBValue)u, (IPBValue)u }), new IPBValue[13] { (IPBValue)comp, (IPBValue)l_orderno, (IPBValue)l_refno, (IPBValue)o, (IPBValue)u, (IPBValue)l_carlicense, (IPBValue)t, (IPBValue)u, (IPBValue)u, (IPBValue)l_cuscode, (IPBValue)l_cusname, (IPBValue)u, (IPBValue)u }, c__webservice.GetCurrentApplication().sqlca);
				// After the database changes, the pickup is passed to json_dalrivel_pickup_api
				// with the resolved customer code and the scanned code.
				this.json_dalrivel_pickup_api(d, comp, l_cuscode, o, t, u);
			}
			else if (s == new PBString("2")) {
				PBSQL.Update(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[6] { "update stksalesorderd " + "set state = 5,pickupdate = getdate (),pickupby = ", ",TimePeriod = ", " where comp_code = ", " and dnbarcode = ", " and order_no = ", " " }), new IPBValue[5] { (IPBValue)u, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }), new IPBValue[5] { (IPBValue)u, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Update(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[8] { "update stksalesorderd " + "set state = 5,pickupdate = getdate (),pickupby = ", ",drivername = ", ",carlicense = ", ",TimePeriod = ", " where comp_code = ", " and ref_no = ", " and order_no = ", " " }), new IPBValue[7] { (IPBValue)u, (IPBValue)u, (IPBValue)l_carlicense, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }), new IPBValue[7] { (IPBValue)u, (IPBValue)u, (IPBValue)l_carlicense, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Update(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[4] { "update stksalesorderh " + "set state = 5,TimePeriod = ", " where comp_code = ", " and order_no = ", " " }), new IPBValue[3] { (IPBValue)t, (IPBValue)comp, (IPBValue)l_orderno }), new IPBValue[3] { (IPBValue)t, (IPBValue)comp, (IPBValue)l_orderno }, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Insert(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[14] { "insert into InfLogCheckPointHistory (comp_code,type01,order_no,ref_no,dnbarcode,drivername,carlicense,timeperiod,checkpointname," + "   createuser,createdatetime,modifyuser,modifydatetime,from_state,to_state,cus_code,cus_name,vend_code,vend_name,type02)   values (", ",'SO',", ",", ",", ",", ",", ",", ",'PICKUP',", ",getdate (),", ",getdate (),2,5,", ",", ",", ",", ",'BATCH')" }), new IPBValue[13] { (IPBValue)comp, (IPBValue)l_orderno, (IPBValue)l_refno, (IPBValue)o, (IPBValue)u, (IPBValue)l_carlicense, (IPBValue)t, (IPBValue)u, (IPBValue)u, (IPBValue)l_cuscode, (IPBValue)l_cusname, (IPBValue)u, (IPBValue)u }), new IPBValue[13] { (IPBValue)comp, (IPBValue)l_orderno, (IPBValue)l_refno, (IPBValue)o, (IPBValue)u, (IPBValue)l_carlicense, (IPBValue)t, (IPBValue)u, (IPBValue)u, (IPBValue)l_cuscode, (IPBValue)l_cusname, (IPBValue)u, (IPBValue)u }, c__webservice.GetCurrentApplication().sqlca);
				this.json_dalrivel_pickup_api(d, comp, l_cuscode, o, t, u);
			}
			else if (s == new PBString("3")) {
				PBSQL.Update(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[6] { "update stksalesorderd " + "set state = 5,pickupdate = getdate (),pickupby = ", ",TimePeriod = ", " where comp_code = ", " and dnbarcode = ", " and order_no = ", " " }), new IPBValue[5] { (IPBValue)u, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }), new IPBValue[5] { (IPBValue)u, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Update(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[8] { "update stksalesorderd " + "set state = 5,pickupdate = getdate (),pickupby = ", ",drivername = ", ",carlicense = ", ",TimePeriod = ", " where comp_code = ", " and ref_no = ", " and order_no = ", " " }), new IPBValue[7] { (IPBValue)u, (IPBValue)u, (IPBValue)l_carlicense, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }), new IPBValue[7] { (IPBValue)u, (IPBValue)u, (IPBValue)l_carlicense, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Update(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[4] { "update stksalesorderh " + "set state = 5,TimePeriod = ", " where comp_code = ", " and order_no = ", " " }), new IPBValue[3] { (IPBValue)t, (IPBValue)comp, (IPBValue)l_orderno }), new IPBValue[3] { (IPBValue)t, (IPBValue)comp, (IPBValue)l_orderno }, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Insert(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[14] { "insert into InfLogCheckPointHistory (comp_code,type01,order_no,ref_no,dnbarcode,drivername,carlicense,timeperiod,checkpointname," + "   createuser,createdatetime,modifyuser,modifydatetime,from_state,to_state,cus_code,cus_name,vend_code,vend_name,type02)   values (", ",'SO',", ",", ",", ",", ",", ",", ",'PICKUP',", ",getdate (),", ",getdate (),3,5,", ",", ",", ",", ",'BATCH')" }), new IPBValue[13] { (IPBValue)comp, (IPBValue)l_orderno, (IPBValue)l_refno, (IPBValue)o, (IPBValue)u, (IPBValue)l_carlicense, (IPBValue)t, (IPBValue)u, (IPBValue)u, (IPBValue)l_cuscode, (IPBValue)l_cusname, (IPBValue)u, (IPBValue)u }), new IPBValue[13] { (IPBValue)comp, (IPBValue)l_orderno, (IPBValue)l_refno, (IPBValue)o, (IPBValue)u, (IPBValue)l_carlicense, (IPBValue)t, (IPBValue)u, (IPBValue)u, (IPBValue)l_cuscode, (IPBValue)l_cusname, (IPBValue)u, (IPBValue)u }, c__webservice.GetCurrentApplication().sqlca);
				this.json_dalrivel_pickup_api(d, comp, l_cuscode, o, t, u);
			}
			else if (s == new PBString("4")) {
				PBSQL.Update(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[6] { "update stksalesorderd " + "set state = 5,pickupdate = getdate (),pickupby = ", ",TimePeriod = ", " where comp_code = ", " and dnbarcode = ", " and order_no = ", " " }), new IPBValue[5] { (IPBValue)u, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }), new IPBValue[5] { (IPBValue)u, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Update(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[8] { "update stksalesorderd " + "set state = 5,pickupdate = getdate (),pickupby = ", ",drivername = ", ",carlicense = ", ",TimePeriod = ", " where comp_code = ", " and ref_no = ", " and order_no = ", " " }), new IPBValue[7] { (IPBValue)u, (IPBValue)u, (IPBValue)l_carlicense, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }), new IPBValue[7] { (IPBValue)u, (IPBValue)u, (IPBValue)l_carlicense, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Update(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[4] { "update stksalesorderh " + "set state = 5,TimePeriod = ", " where comp_code = ", " and order_no = ", " " }), new IPBValue[3] { (IPBValue)t, (IPBValue)comp, (IPBValue)l_orderno }), new IPBValue[3] { (IPBValue)t, (IPBValue)comp, (IPBValue)l_orderno }, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Insert(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[14] { "insert into InfLogCheckPointHistory (comp_code,type01,order_no,ref_no,dnbarcode,drivername,carlicense,timeperiod,checkpointname," + "   createuser,createdatetime,modifyuser,modifydatetime,from_state,to_state,cus_code,cus_name,vend_code,vend_name,type02)   values (", ",'SO',", ",", ",", ",", ",", ",", ",'PICKUP',", ",getdate (),", ",getdate (),4,5,", ",", ",", ",", ",'BATCH')" }), new IPBValue[13] { (IPBValue)comp, (IPBValue)l_orderno, (IPBValue)l_refno, (IPBValue)o, (IPBValue)u, (IPBValue)l_carlicense, (IPBValue)t, (IPBValue)u, (IPBValue)u, (IPBValue)l_cuscode, (IPBValue)l_cusname, (IPBValue)u, (IPBValue)u }), new IPBValue[13] { (IPBValue)comp, (IPBValue)l_orderno, (IPBValue)l_refno, (IPBValue)o, (IPBValue)u, (IPBValue)l_carlicense, (IPBValue)t, (IPBValue)u, (IPBValue)u, (IPBValue)l_cuscode, (IPBValue)l_cusname, (IPBValue)u, (IPBValue)u }, c__webservice.GetCurrentApplication().sqlca);
				this.json_dalrivel_pickup_api(d, comp, l_cuscode, o, t, u);
			}
			else if (s == new PBString("5")) {
				{ IPBValue[] tempArgument8 = new IPBValue[1] ; tempArgument8[0] = (IPBValue)l_pickupdate; PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement((string[])(new string[4] { "select top (1)pickupdate " + " from stksalesorderd with (nolock)" + "where comp_code = ", " and dnbarcode = ", " and order_no = ", " " }), new IPBValue[3] { (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[3] { (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }, tempArgument8, new PBDataType[1] { PBDataType.DateTime }, c__webservice.GetCurrentApplication().sqlca);l_pickupdate = (PBDateTime)tempArgument8[0];}
				// With no pickup time by barcode, a second read uses the reference number. Only a
				// time found this way triggers the alert email before skipping.
				if (PBSystemFunctions.IsNull(l_pickupdate) || (PBSystemFunctions.Date(l_pickupdate) == PBSystemFunctions.Date(new PBString("1900/01/01")))) {
					{ IPBValue[] tempArgument9 = new IPBValue[1] ; tempArgument9[0] = (IPBValue)l_pickupdate; PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement((string[])(new string[4] { "select top (1)pickupdate " + " from stksalesorderd with (nolock)" + "where comp_code = ", " and ref_no = ", " and order_no = ", " " }), new IPBValue[3] { (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[3] { (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }, tempArgument9, new PBDataType[1] { PBDataType.DateTime }, c__webservice.GetCurrentApplication().sqlca);l_pickupdate = (PBDateTime)tempArgument9[0];}
					// When neither read gives a pickup time, no time check is made and the code
					// goes straight on to the delivery updates.
					if (!(PBSystemFunctions.IsNull(l_pickupdate) || (PBSystemFunctions.Date(l_pickupdate) == PBSystemFunctions.Date(new PBString("1900/01/01"))))) {
						l_today = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));
						// DaysAfter of zero or less means the pickup is dated today or later.
						// SecondsAfter compares only the time of day. For example, a pickup at
						// 10:00:00 and a scan at 10:08:00 give 480 seconds, which is 600 or less,
						// so the item is skipped, while a scan at 10:11:00 gives 660 and goes on.
						if ((PBSystemFunctions.DaysAfter(PBSystemFunctions.Date(l_pickupdate), PBSystemFunctions.Date(l_today)) <= new PBInt(0)) && (PBSystemFunctions.SecondsAfter(PBSystemFunctions.Time(l_pickupdate), PBSystemFunctions.Time(l_today)) <= new PBInt(600))) {
							// A short notice naming the code goes to the fixed alert address only,
							// with u as the third argument, before the item is skipped.
							c__f_send_email.f_send_email(new PBString("alert@belmeren.com"), o + new PBString(" batch order just pickup less than 10mins system not allow doing sign"), u);
							// Skipping here leaves the row in state 5, sends no status email and
							// leaves l_con_send unchanged.
							continue;
						} // end if
					} // end if
				}
				else
				{
					l_today = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));
					// Same ten-minute test for a pickup time found by barcode. This path skips
					// without sending an alert.
					if ((PBSystemFunctions.DaysAfter(PBSystemFunctions.Date(l_pickupdate), PBSystemFunctions.Date(l_today)) <= new PBInt(0)) && (PBSystemFunctions.SecondsAfter(PBSystemFunctions.Time(l_pickupdate), PBSystemFunctions.Time(l_today)) <= new PBInt(600))) {
						continue;
					} // end if
				} // end if
				// Both detail updates set state 6 with the delivery time and user, so the item is
				// covered whether o is a barcode or a reference number.
				PBSQL.Update(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[6] { "update stksalesorderd " + "set state = 6,deliverydate = getdate (),deliveryby = ", ",TimePeriod = ", " where comp_code = ", " and dnbarcode = ", " and order_no = ", " " }), new IPBValue[5] { (IPBValue)u, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }), new IPBValue[5] { (IPBValue)u, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Update(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[6] { "update stksalesorderd " + "set state = 6,deliverydate = getdate (),deliveryby = ", ",TimePeriod = ", " where comp_code = ", " and ref_no = ", " and order_no = ", " " }), new IPBValue[5] { (IPBValue)u, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }), new IPBValue[5] { (IPBValue)u, (IPBValue)t, (IPBValue)comp, (IPBValue)o, (IPBValue)l_orderno }, c__webservice.GetCurrentApplication().sqlca);
				// The order header moves to state 6 along with the detail rows.
				PBSQL.Update(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[4] { "update stksalesorderh " + "set state = 6,TimePeriod = ", " where comp_code = ", " and order_no = ", " " }), new IPBValue[3] { (IPBValue)t, (IPBValue)comp, (IPBValue)l_orderno }), new IPBValue[3] { (IPBValue)t, (IPBValue)comp, (IPBValue)l_orderno }, c__webservice.GetCurrentApplication().sqlca);
				// History logs a DELIVERY checkpoint from state 5 to 6, with the same column
				// filling as the pickup rows.
				PBSQL.Insert(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement((string[])(new string[14] { "insert into InfLogCheckPointHistory (comp_code,type01,order_no,ref_no,dnbarcode,drivername,carlicense,timeperiod,checkpointname," + "   createuser,createdatetime,modifyuser,modifydatetime,from_state,to_state,cus_code,cus_name,vend_code,vend_name,type02)   values (", ",'SO',", ",", ",", ",", ",", ",", ",'DELIVERY',", ",getdate (),", ",getdate (),5,6,", ",", ",", ",", ",'BATCH')" }), new IPBValue[13] { (IPBValue)comp, (IPBValue)l_orderno, (IPBValue)l_refno, (IPBValue)o, (IPBValue)u, (IPBValue)l_carlicense, (IPBValue)t, (IPBValue)u, (IPBValue)u, (IPBValue)l_cuscode, (IPBValue)l_cusname, (IPBValue)u, (IPBValue)u }), new IPBValue[13] { (IPBValue)comp, (IPBValue)l_orderno, (IPBValue)l_refno, (IPBValue)o, (IPBValue)u, (IPBValue)l_carlicense, (IPBValue)t, (IPBValue)u, (IPBValue)u, (IPBValue)l_cuscode, (IPBValue)l_cusname, (IPBValue)u, (IPBValue)u }, c__webservice.GetCurrentApplication().sqlca);
				// The delivery API gets the current date and time as text and the fixed status
				// "Delivered".
				this.json_dalrivel_delivery_api(d, comp, l_cuscode, o, PBSystemFunctions.String(PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()))), new PBString("Delivered"), u);
			}
			else if (!((s == new PBString("6")) || (s == new PBString("7")) || (s == new PBString("8")) || (s == new PBString("9")) || (s == new PBString("10")))) {
				// Each skipped item adds another prefix. For example, a result of "ok" followed by
				// two skipped items gives "nodata: nodata: ok".
				l_con_send = new PBString("nodata: ") + l_con_send;
				continue;
			} // end if
			// The email goes to the whole recipient list in l_remark1. Only a true result sets
			// "ok", which replaces any earlier prefixes, and a failed send leaves l_con_send as it
			// was.
			if (c__f_send_email.f_send_email(l_remark1, l_email_subject, l_emailbody) == new PBBoolean(true)) {
				l_con_send = new PBString("ok");
			} // end if
		} // end for
	}
	else
	{
		l_con_send = new PBString("db connect error: ") + l_con_send;
	} // end if
	// Returns the status text as left by the last item that changed it.
	return l_con_send;
}
#endregion
}
