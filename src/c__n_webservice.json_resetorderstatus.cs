/*
 * Undoes a sales order's progress through the pickup and delivery states for a mobile client and
 * returns a plain status string. It connects through newconnectdb on the application's shared
 * sqlca transaction. If the caller gives no state, it reads one from stksalesorderd, then looks up
 * the user's car license in InfMobileMAC and loads the order line matched by dnbarcode or, failing
 * that, by ref_no. States 2, 5, 6 and 7 rewrite the detail and header state, clear pickup or
 * delivery fields, delete the matching forward checkpoint rows from InfLogCheckPointHistory and
 * insert an 'UNDO' row; states 1, 3 and 4 write nothing. All statements run one after another on
 * sqlca, and the later ones depend on l_order_no and the customer fields the earlier lookups set.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject {
    /// <summary>
    /// Web-exposed entry point. d goes to newconnectdb, comp is the company code, u is the user id
    /// and o is the document key, matched against dnbarcode or ref_no. s is the state to undo; when
    /// it is blank it is recovered from the database. u also fills the driver, creator, modifier
    /// and vendor columns of the history row. The method returns "ok" after a handled state,
    /// "nodata: " plus the connection result when the state or connection is missing or the state
    /// is unknown, or "db connect error: " plus that result.
    /// </summary>
    [PBFunction("json_resetorderstatus",new String[] {"string","string","string","string","string","string"}, PBModifier.NONE, PBFunctionType.FUNCTION)]
    virtual public PBString json_resetorderstatus(PBString d, PBString comp, PBString u, PBString o, PBString s, PBString r) {
        // First holds the reply from newconnectdb, which the later checks compare against "1" or
        // the already-connected message. It is then overwritten with "ok" or used as the suffix of
        // an error reply.
        PBString result = PBString.DefaultValue;
        PBString l_dn = PBString.DefaultValue;
        // Filled only by the cus_code/timeperiod lookups inside the state branches. Those lookups
        // use it to decide whether to retry by ref_no; it never reaches the history insert, which
        // uses l_so_cus_code.
        PBString l_cus_code = PBString.DefaultValue;
        PBString l_state = PBString.DefaultValue;
        PBString l_cus_name = PBString.DefaultValue;
        PBDateTime l_deliverydatetime = PBDateTime.DefaultValue;
        PBString l_order_no = PBString.DefaultValue;
        PBString l_ref_no = PBString.DefaultValue;
        PBString l_carlicense = PBString.DefaultValue;
        // Nothing assigns it before the AM/PM step below, so it starts blank and takes the
        // checkpoint name there. The branch lookups may later replace it with the row's
        // timeperiod.
        PBString l_timeperiod = PBString.DefaultValue;
        PBString l_deliveryby = PBString.DefaultValue;
        PBString l_checkpointname = PBString.DefaultValue;
        // Set from the main order-line lookup and written as cus_code in every history row. It
        // becomes "NO CUSTOMER" when neither the dnbarcode nor the ref_no lookup finds a customer.
        PBString l_so_cus_code = PBString.DefaultValue;
        PBString l_pickupby = PBString.DefaultValue;
        PBString l_rejectby = PBString.DefaultValue;
        PBString l_rejectreason = PBString.DefaultValue;
        // The three decimals start at 0 and are overwritten by position from the order-line select
        // below. Nothing later in the method reads them.
        PBDecimal l_tot_qty = new PBDecimal(0);
        PBDecimal l_tot_outercase = new PBDecimal(0);
        PBDecimal l_tot_weight = new PBDecimal(0);
        PBDateTime l_pickupdate = PBDateTime.DefaultValue;
        PBDateTime l_rejectdatetime = PBDateTime.DefaultValue;

// method:		json_resetorderstatus
// arguments:
//					<CO>compcode</CO> required
//					<US>userid</US> required
//					<ST>state</ST> required Blank / Null / State >= 1

//		update dnbarcode,ref_no,order_no state=1 reset date to null
//
//		stksalesorderd
//		   		orderstatus="ok" write InfLogCheckPointHistory
//		   		== [s] = [1]:
//		 		== [s] = [2]: reset pickuup delivery date state=1
//				== [s] = [5]: reset delivery date state=2
//				== [s] = [6]: reset delivery date state=5
//				== [s] = [7]: reset delivery date state=5

		// check db connection
		result = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		// A null or whitespace-only state means the caller did not know it. The code then reads
		// the state from the first detail line of this company whose ref_no equals o. This runs
		// before the connection result is checked below.
		if (PBSystemFunctions.IsNull((PBAny)(s)) | PBSystemFunctions.Trim(s) == new PBString(""))
		{
			// Every statement in this method goes through the same application-wide sqlca
			// transaction that newconnectdb was given.
			PBTransaction pBConnection3 = c__webservice.GetCurrentApplication().sqlca;
			IPBValue[] iPBValue15 = new IPBValue[1];
			iPBValue15[0] = (IPBValue)s;
			string[] oBJECTValue10 = new string[3];
			// The statement is built as text fragments with the input values placed between them
			// in order: comp after "comp_code = " and o after "ref_no = ". The length tests skip
			// lines whose productcode or ref_no is blank or null.
			oBJECTValue10[0] = "select top (1)state  from stksalesorderd with (nolock)" + 
				"where comp_code = ";
			oBJECTValue10[1] = " and ref_no = ";
			oBJECTValue10[2] = " and len (ltrim (rtrim (isnull (productcode,''))))> 0 " + 
				"and len (ltrim (rtrim (isnull (ref_no,''))))> 0 ";

			string[] oBJECTValue10s = oBJECTValue10;
			IPBValue[] iPBValue16 = new IPBValue[2];
			iPBValue16[0] = (IPBValue)comp;
			iPBValue16[1] = (IPBValue)o;

			// Pairs the fragments with their two input values. The next DBStatement wraps it with
			// one output descriptor per selected column, here the single state column.
			DBStatement dBStatement7 = new DBStatement(oBJECTValue10s, iPBValue16);

			DBOutputVarInfo[] dBOutputVarInfo4 = new DBOutputVarInfo[1];
			dBOutputVarInfo4[0] = new DBOutputVarInfo(false);


			DBStatement dBStatement8 = new DBStatement(dBStatement7, dBOutputVarInfo4);
			IPBValue[] iPBValue17 = new IPBValue[2];
			iPBValue17[0] = (IPBValue)comp;
			iPBValue17[1] = (IPBValue)o;
			IPBValue[] inputValues2 = iPBValue17;
			IPBValue[] bindValues2 = iPBValue15;
			// One data type per selected column; the state is fetched as a string.
			PBDataType[] PBDataType4 = new PBDataType[1];
			PBDataType4[0] = PBDataType.STRING;
			PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement8, inputValues2, bindValues2, PBDataType4, pBConnection3);
			s = (PBString)(iPBValue15[0]);
			// If still no state is found, the method stops before any write. For example, a
			// connection result of "1" gives "nodata: 1".
			if ((PBSystemFunctions.IsNull((PBAny)(s)) | PBSystemFunctions.Trim(s) == new PBString("")))
			{
				return new PBString("nodata: ") + result;
			}
		}
		if (result == new PBString("1") | PBSystemFunctions.Lower(result) == new PBString("transaction already connected"))
		{
				// check username && carlicense
				PBTransaction pBConnection4 = c__webservice.GetCurrentApplication().sqlca;
				// Fetches the car license registered for this company and user in InfMobileMAC.
				// The state 2 update writes it to stksalesorderd, and every history insert writes
				// it as carlicense.
				IPBValue[] iPBValue18 = new IPBValue[1];
				iPBValue18[0] = (IPBValue)l_carlicense;
				string[] oBJECTValue11 = new string[3];
				oBJECTValue11[0] = "select top (1)carlicense  from InfMobileMAC with (nolock)" + 
					"where comp_code = ";
				oBJECTValue11[1] = " and userid = ";
				// The trailing single-space fragment closes the statement after the last input
				// value, u; the other statements here end the same way.
				oBJECTValue11[2] = " ";

				string[] oBJECTValue11s = oBJECTValue11;
				IPBValue[] iPBValue19 = new IPBValue[2];
				iPBValue19[0] = (IPBValue)comp;
				iPBValue19[1] = (IPBValue)u;

				DBStatement dBStatement9 = new DBStatement(oBJECTValue11s, iPBValue19);

				DBOutputVarInfo[] dBOutputVarInfo5 = new DBOutputVarInfo[1];
				dBOutputVarInfo5[0] = new DBOutputVarInfo(false);


				DBStatement dBStatement10 = new DBStatement(dBStatement9, dBOutputVarInfo5);
				IPBValue[] iPBValue20 = new IPBValue[2];
				iPBValue20[0] = (IPBValue)comp;
				iPBValue20[1] = (IPBValue)u;
				IPBValue[] inputValues3 = iPBValue20;
				IPBValue[] bindValues3 = iPBValue18;
				PBDataType[] PBDataType5 = new PBDataType[1];
				PBDataType5[0] = PBDataType.STRING;
				// If no InfMobileMAC row matches, l_carlicense keeps whatever the bind array held,
				// which began as the blank default.
				PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement10, inputValues3, bindValues3, PBDataType5, pBConnection4);
				l_carlicense = (PBString)(iPBValue18[0]);
		}
		else
		{
		
			// Reached when the connection step failed, so no lookup or write has been made yet.
			return new PBString("nodata: ") + result;
		}

		// The 15 bind slots must stay in the same order as the select's column list and the
		// PBDataType6 entries, because results are matched purely by position.
		IPBValue[] iPBValue21 = new IPBValue[15];
		iPBValue21[0] = (IPBValue)l_so_cus_code;
		iPBValue21[1] = (IPBValue)l_cus_name;
		iPBValue21[2] = (IPBValue)l_order_no;
		iPBValue21[3] = (IPBValue)l_dn;
		iPBValue21[4] = (IPBValue)l_ref_no;
		iPBValue21[5] = (IPBValue)(l_tot_qty);
		iPBValue21[6] = (IPBValue)(l_tot_outercase);
		iPBValue21[7] = (IPBValue)(l_tot_weight);
		iPBValue21[8] = (IPBValue)l_deliveryby;
		iPBValue21[9] = (IPBValue)(l_deliverydatetime);
		iPBValue21[10] = (IPBValue)l_pickupby;
		iPBValue21[11] = (IPBValue)(l_pickupdate);
		iPBValue21[12] = (IPBValue)l_rejectby;
		iPBValue21[13] = (IPBValue)(l_rejectdatetime);
		iPBValue21[14] = (IPBValue)l_rejectreason;

		DBOutputVarInfo[] dBOutputVarInfo6;

		// check dnbarcode exist in Stksalesorderd
		PBTransaction pBConnection5 = c__webservice.GetCurrentApplication().sqlca;
		string[] oBJECTValue12 = new string[3];
		// Looks up the order line whose dnbarcode equals o. By position, qty lands in l_tot_qty,
		// weight in l_tot_outercase and cbm in l_tot_weight; any change to the column list must
		// keep these three arrays aligned.
		oBJECTValue12[0] = "select top (1)cus_code,cus_name,order_no,dnbarcode,ref_no,qty,weight,cbm,deliveryby,deliverydate,pickupby,pickupdate,rejectby,rejectdatetime,rejectreason     from stksalesorderd with (nolock)where comp_code = ";
		oBJECTValue12[1] = " and dnbarcode = ";
		oBJECTValue12[2] = " ";

		string[] oBJECTValue12s = oBJECTValue12;
		IPBValue[] iPBValue23 = new IPBValue[2];
		iPBValue23[0] = (IPBValue)comp;
		iPBValue23[1] = (IPBValue)o;

		DBStatement dBStatement11 = new DBStatement(oBJECTValue12s, iPBValue23);

		// One output descriptor per selected column, 15 in all, matching the column list and the
		// bind array.
		dBOutputVarInfo6 = new DBOutputVarInfo[15];
		dBOutputVarInfo6[0] = new DBOutputVarInfo(false);
		dBOutputVarInfo6[1] = new DBOutputVarInfo(false);
		dBOutputVarInfo6[2] = new DBOutputVarInfo(false);
		dBOutputVarInfo6[3] = new DBOutputVarInfo(false);
		dBOutputVarInfo6[4] = new DBOutputVarInfo(false);
		dBOutputVarInfo6[5] = new DBOutputVarInfo(false);
		dBOutputVarInfo6[6] = new DBOutputVarInfo(false);
		dBOutputVarInfo6[7] = new DBOutputVarInfo(false);
		dBOutputVarInfo6[8] = new DBOutputVarInfo(false);
		dBOutputVarInfo6[9] = new DBOutputVarInfo(false);
		dBOutputVarInfo6[10] = new DBOutputVarInfo(false);
		dBOutputVarInfo6[11] = new DBOutputVarInfo(false);
		dBOutputVarInfo6[12] = new DBOutputVarInfo(false);
		dBOutputVarInfo6[13] = new DBOutputVarInfo(false);
		dBOutputVarInfo6[14] = new DBOutputVarInfo(false);

		DBStatement dBStatement12 = new DBStatement(dBStatement11, dBOutputVarInfo6);
		IPBValue[] iPBValue24 = new IPBValue[2];
		iPBValue24[0] = (IPBValue)comp;
		iPBValue24[1] = (IPBValue)o;
		IPBValue[] inputValues4 = iPBValue24;
		IPBValue[] bindValues4 = iPBValue21;
		// Per-column types in select order: five strings, three decimals, then
		// deliveryby/deliverydate, pickupby/pickupdate and rejectby/rejectdatetime as
		// string/datetime pairs, and rejectreason as a string.
		PBDataType[] PBDataType6 = new PBDataType[15];
		PBDataType6[0] = PBDataType.STRING;
		PBDataType6[1] = PBDataType.STRING;
		PBDataType6[2] = PBDataType.STRING;
		PBDataType6[3] = PBDataType.STRING;
		PBDataType6[4] = PBDataType.STRING;
		PBDataType6[5] = PBDataType.DECIMAL;
		PBDataType6[6] = PBDataType.DECIMAL;
		PBDataType6[7] = PBDataType.DECIMAL;
		PBDataType6[8] = PBDataType.STRING;
		PBDataType6[9] = PBDataType.DATETIME;
		PBDataType6[10] = PBDataType.STRING;
		PBDataType6[11] = PBDataType.DATETIME;
		PBDataType6[12] = PBDataType.STRING;
		PBDataType6[13] = PBDataType.DATETIME;
		PBDataType6[14] = PBDataType.STRING;
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement12, inputValues4, bindValues4, PBDataType6, pBConnection5);

		// Copies each fetched column back from its bind slot into the matching local. l_order_no
		// from here keys every update, delete and insert that follows.
		l_so_cus_code = (PBString)(iPBValue21[0]);
		l_cus_name = (PBString)(iPBValue21[1]);
		l_order_no = (PBString)(iPBValue21[2]);
		l_dn = (PBString)(iPBValue21[3]);
		l_ref_no = (PBString)(iPBValue21[4]);
		l_tot_qty = (PBDecimal)(iPBValue21[5]);
		l_tot_outercase = (PBDecimal)(iPBValue21[6]);
		l_tot_weight = (PBDecimal)(iPBValue21[7]);
		l_deliveryby = (PBString)(iPBValue21[8]);
		l_deliverydatetime = (PBDateTime)(iPBValue21[9]);
		l_pickupby = (PBString)(iPBValue21[10]);
		l_pickupdate = (PBDateTime)(iPBValue21[11]);
		l_rejectby = (PBString)(iPBValue21[12]);
		l_rejectdatetime = (PBDateTime)(iPBValue21[13]);
		l_rejectreason = (PBString)(iPBValue21[14]);

		// A blank customer means no line matched o as a dnbarcode, so the same lookup is repeated
		// with o matched against ref_no.
		if ((PBSystemFunctions.IsNull((PBAny)(l_so_cus_code)) | PBSystemFunctions.Trim(l_so_cus_code) == new PBString("")))
		{
			// check ref_no exist in Stksalesorderd
			iPBValue21 = new IPBValue[15];
			// The fresh array is pre-filled with the current locals, mostly still at their
			// defaults after the failed first lookup, so the Select can write its results into it.
			iPBValue21[0] = (IPBValue)l_so_cus_code;
			iPBValue21[1] = (IPBValue)l_cus_name;
			iPBValue21[2] = (IPBValue)l_order_no;
			iPBValue21[3] = (IPBValue)l_dn;
			iPBValue21[4] = (IPBValue)l_ref_no;
			iPBValue21[5] = (IPBValue)(l_tot_qty);
			iPBValue21[6] = (IPBValue)(l_tot_outercase);
			iPBValue21[7] = (IPBValue)(l_tot_weight);
			iPBValue21[8] = (IPBValue)l_deliveryby;
			iPBValue21[9] = (IPBValue)(l_deliverydatetime);
			iPBValue21[10] = (IPBValue)l_pickupby;
			iPBValue21[11] = (IPBValue)(l_pickupdate);
			iPBValue21[12] = (IPBValue)l_rejectby;
			iPBValue21[13] = (IPBValue)(l_rejectdatetime);
			iPBValue21[14] = (IPBValue)l_rejectreason;
			PBTransaction pBConnection6 = c__webservice.GetCurrentApplication().sqlca;
			string[] oBJECTValue13 = new string[3];
			oBJECTValue13[0] = "select top (1)cus_code,cus_name,order_no,dnbarcode,ref_no,qty,weight,cbm,deliveryby,deliverydate,pickupby,pickupdate,rejectby,rejectdatetime,rejectreason     from stksalesorderd with (nolock)where comp_code = ";
			oBJECTValue13[1] = " and ref_no = ";
			oBJECTValue13[2] = " ";

			string[] oBJECTValue13s = oBJECTValue13;
			IPBValue[] iPBValue26 = new IPBValue[2];
			iPBValue26[0] = (IPBValue)comp;
			iPBValue26[1] = (IPBValue)o;

			DBStatement dBStatement13 = new DBStatement(oBJECTValue13s, iPBValue26);

			dBOutputVarInfo6 = new DBOutputVarInfo[15];
			dBOutputVarInfo6[0] = new DBOutputVarInfo(false);
			dBOutputVarInfo6[1] = new DBOutputVarInfo(false);
			dBOutputVarInfo6[2] = new DBOutputVarInfo(false);
			dBOutputVarInfo6[3] = new DBOutputVarInfo(false);
			dBOutputVarInfo6[4] = new DBOutputVarInfo(false);
			dBOutputVarInfo6[5] = new DBOutputVarInfo(false);
			dBOutputVarInfo6[6] = new DBOutputVarInfo(false);
			dBOutputVarInfo6[7] = new DBOutputVarInfo(false);
			dBOutputVarInfo6[8] = new DBOutputVarInfo(false);
			dBOutputVarInfo6[9] = new DBOutputVarInfo(false);
			dBOutputVarInfo6[10] = new DBOutputVarInfo(false);
			dBOutputVarInfo6[11] = new DBOutputVarInfo(false);
			dBOutputVarInfo6[12] = new DBOutputVarInfo(false);
			dBOutputVarInfo6[13] = new DBOutputVarInfo(false);
			dBOutputVarInfo6[14] = new DBOutputVarInfo(false);

			DBStatement dBStatement14 = new DBStatement(dBStatement13, dBOutputVarInfo6);

			IPBValue[] iPBValue27 = new IPBValue[2];
			iPBValue27[0] = (IPBValue)comp;
			iPBValue27[1] = (IPBValue)o;
			IPBValue[] inputValues5 = iPBValue27;
			IPBValue[] bindValues5 = iPBValue21;
			PBDataType[] PBDataType7 = new PBDataType[15];
			PBDataType7[0] = PBDataType.STRING;
			PBDataType7[1] = PBDataType.STRING;
			PBDataType7[2] = PBDataType.STRING;
			PBDataType7[3] = PBDataType.STRING;
			PBDataType7[4] = PBDataType.STRING;
			PBDataType7[5] = PBDataType.DECIMAL;
			PBDataType7[6] = PBDataType.DECIMAL;
			PBDataType7[7] = PBDataType.DECIMAL;
			PBDataType7[8] = PBDataType.STRING;
			PBDataType7[9] = PBDataType.DATETIME;
			PBDataType7[10] = PBDataType.STRING;
			PBDataType7[11] = PBDataType.DATETIME;
			PBDataType7[12] = PBDataType.STRING;
			PBDataType7[13] = PBDataType.DATETIME;
			PBDataType7[14] = PBDataType.STRING;
			PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement14, inputValues5, bindValues5, PBDataType7, pBConnection6);
			l_so_cus_code = (PBString)(iPBValue21[0]);
			l_cus_name = (PBString)(iPBValue21[1]);
			l_order_no = (PBString)(iPBValue21[2]);
			l_dn = (PBString)(iPBValue21[3]);
			l_ref_no = (PBString)(iPBValue21[4]);
			l_tot_qty = (PBDecimal)(iPBValue21[5]);
			l_tot_outercase = (PBDecimal)(iPBValue21[6]);
			l_tot_weight = (PBDecimal)(iPBValue21[7]);
			l_deliveryby = (PBString)(iPBValue21[8]);
			l_deliverydatetime = (PBDateTime)(iPBValue21[9]);
			l_pickupby = (PBString)(iPBValue21[10]);
			l_pickupdate = (PBDateTime)(iPBValue21[11]);
			l_rejectby = (PBString)(iPBValue21[12]);
			l_rejectdatetime = (PBDateTime)(iPBValue21[13]);
			l_rejectreason = (PBString)(iPBValue21[14]);
			// If neither key finds a customer, the literal "NO CUSTOMER" becomes the cus_code of
			// the history row. l_order_no may then still be blank, so the updates below would
			// match no order.
			if ((PBSystemFunctions.IsNull((PBAny)(l_so_cus_code)) | PBSystemFunctions.Trim(l_so_cus_code) == new PBString("")))
			{
				l_so_cus_code = new PBString("NO CUSTOMER");
			}

		}

		// Checkpoint name defaults to "PM" and becomes "AM" only when the current time is from
		// 00:00:00 up to, but not including, 12:00:00. For example, 09:30 gives "AM" and 12:00
		// gives "PM".
		l_checkpointname = new PBString("PM");
		if (PBSystemFunctions.Time((PBAny)PBSystemFunctions.Now()) >= PBSystemFunctions.Time(new PBString("00:00:00")) & PBSystemFunctions.Time((PBAny)PBSystemFunctions.Now()) < PBSystemFunctions.Time(new PBString("12:00:00")))
		{
			l_checkpointname = new PBString("AM");
		}

		// Because l_timeperiod was never assigned above, this always copies the AM/PM value here.
		// The branch lookups may later overwrite it.
		if ((PBSystemFunctions.IsNull((PBAny)(l_timeperiod)) | PBSystemFunctions.Trim(l_timeperiod) == new PBString("")))
		{
			l_timeperiod = l_checkpointname;
		}

		// update

		if (result == new PBString("1") | PBSystemFunctions.Lower(result) == new PBString("transaction already connected"))
		{
			l_state = s;
			// new state
			if (l_state == new PBString("1"))
			{
				// State 1 is already the starting state, so the method replies "ok" without
				// touching the database.
				result = new PBString("ok");
			}
			else if (l_state == new PBString("2"))
			{
				// State 2 undo: the detail lines go back to state 1 with pickup and delivery
				// fields cleared, the header goes back to state 1, the PICKUP checkpoint rows are
				// removed and an UNDO row is logged.
				PBTransaction pBConnection7 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue14 = new string[4];
				// Matches the detail line by dnbarcode = o within the order found above; the next
				// update covers lines keyed by ref_no instead.
				oBJECTValue14[0] = "update stksalesorderd set state = 1,pickupdate = nu" + 
					"ll,pickupby = null,deliverydate = null,deliveryby = null where comp_code " + 
					"= ";
				oBJECTValue14[1] = " and dnbarcode = ";
				oBJECTValue14[2] = " and order_no = ";
				oBJECTValue14[3] = " ";

				string[] oBJECTValue14s = oBJECTValue14;
				IPBValue[] iPBValue28 = new IPBValue[3];
				iPBValue28[0] = (IPBValue)comp;
				iPBValue28[1] = (IPBValue)o;
				iPBValue28[2] = (IPBValue)l_order_no;

				DBStatement dBStatement15 = new DBStatement(oBJECTValue14s, iPBValue28);

				IPBValue[] iPBValue29 = new IPBValue[3];
				iPBValue29[0] = (IPBValue)comp;
				iPBValue29[1] = (IPBValue)o;
				iPBValue29[2] = (IPBValue)l_order_no;
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement15, iPBValue29, pBConnection7);
				PBTransaction pBConnection8 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue15 = new string[6];
				// This ref_no-keyed update also stamps drivername with the user id u and
				// carlicense with the InfMobileMAC value. The dnbarcode-keyed update above leaves
				// both untouched.
				oBJECTValue15[0] = "update stksalesorderd set state = 1,pickupdate = nu" + 
					"ll,pickupby = null,deliverydate = null,deliveryby = null,drivername = ";
				oBJECTValue15[1] = ",carlicense = ";
				oBJECTValue15[2] = " where comp_code = ";
				oBJECTValue15[3] = " and ref_no = ";
				oBJECTValue15[4] = " and order_no = ";
				oBJECTValue15[5] = " ";

				string[] oBJECTValue15s = oBJECTValue15;
				IPBValue[] iPBValue30 = new IPBValue[5];
				iPBValue30[0] = (IPBValue)u;
				iPBValue30[1] = (IPBValue)l_carlicense;
				iPBValue30[2] = (IPBValue)comp;
				iPBValue30[3] = (IPBValue)o;
				iPBValue30[4] = (IPBValue)l_order_no;

				DBStatement dBStatement16 = new DBStatement(oBJECTValue15s, iPBValue30);

				IPBValue[] iPBValue31 = new IPBValue[5];
				iPBValue31[0] = (IPBValue)u;
				iPBValue31[1] = (IPBValue)l_carlicense;
				iPBValue31[2] = (IPBValue)comp;
				iPBValue31[3] = (IPBValue)o;
				iPBValue31[4] = (IPBValue)l_order_no;
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement16, iPBValue31, pBConnection8);
				PBTransaction pBConnection9 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue16 = new string[3];
				// Header row in stksalesorderh is matched by company and order number alone, so
				// the whole order's header returns to state 1.
				oBJECTValue16[0] = "update stksalesorderh set state = 1 where comp_co" + 
					"de = ";
				oBJECTValue16[1] = " and order_no = ";
				oBJECTValue16[2] = " ";

				string[] oBJECTValue16s = oBJECTValue16;
				IPBValue[] iPBValue32 = new IPBValue[2];
				iPBValue32[0] = (IPBValue)comp;
				iPBValue32[1] = (IPBValue)l_order_no;

				DBStatement dBStatement17 = new DBStatement(oBJECTValue16s, iPBValue32);

				IPBValue[] iPBValue33 = new IPBValue[2];
				iPBValue33[0] = (IPBValue)comp;
				iPBValue33[1] = (IPBValue)l_order_no;
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement17, iPBValue33, pBConnection9);
				// write cp				
				iPBValue21 = new IPBValue[2];
				// Reads cus_code and timeperiod from the line matched by dnbarcode and order
				// number. A row found here replaces the AM/PM time period with the stored one
				// before the history row is written.
				iPBValue21[0] = (IPBValue)(l_cus_code);
				iPBValue21[1] = (IPBValue)(l_timeperiod);
				PBTransaction pBConnection10 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue17 = new string[4];
				oBJECTValue17[0] = "select top (1)cus_code,timeperiod  from s" + 
					"tksalesorderd with (nolock)where comp_code = ";
				oBJECTValue17[1] = " and dnbarcode = ";
				oBJECTValue17[2] = " and order_no = ";
				oBJECTValue17[3] = " ";

				string[] oBJECTValue17s = oBJECTValue17;
				IPBValue[] iPBValue34 = new IPBValue[3];
				iPBValue34[0] = (IPBValue)comp;
				iPBValue34[1] = (IPBValue)o;
				iPBValue34[2] = (IPBValue)l_order_no;

				DBStatement dBStatement18 = new DBStatement(oBJECTValue17s, iPBValue34);

				dBOutputVarInfo6 = new DBOutputVarInfo[2];
				dBOutputVarInfo6[0] = new DBOutputVarInfo(false);
				dBOutputVarInfo6[1] = new DBOutputVarInfo(false);

				DBStatement dBStatement19 = new DBStatement(dBStatement18, dBOutputVarInfo6);
				IPBValue[] iPBValue35 = new IPBValue[3];
				iPBValue35[0] = (IPBValue)comp;
				iPBValue35[1] = (IPBValue)o;
				iPBValue35[2] = (IPBValue)l_order_no;
				IPBValue[] inputValues6 = iPBValue35;
				IPBValue[] bindValues6 = iPBValue21;
				PBDataType[] PBDataType8 = new PBDataType[2];
				PBDataType8[0] = PBDataType.STRING;
				PBDataType8[1] = PBDataType.STRING;
				PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement19, inputValues6, bindValues6, PBDataType8, pBConnection10);

				l_cus_code = (PBString)(iPBValue21[0]);
				l_timeperiod = (PBString)(iPBValue21[1]);
				// No row by dnbarcode, so the same read is retried with o matched against ref_no,
				// as the original comment notes for orders keyed by ref_no.
				if ((PBSystemFunctions.IsNull((PBAny)(l_cus_code)) | PBSystemFunctions.Trim(l_cus_code) == new PBString("")))
				{
					// read again tiemperiod, make sure if the uk order using ref_no instead of dn no in this query
					iPBValue21 = new IPBValue[2];
					iPBValue21[0] = (IPBValue)(l_cus_code);
					iPBValue21[1] = (IPBValue)(l_timeperiod);
					PBTransaction pBConnection11 = c__webservice.GetCurrentApplication().sqlca;
					string[] oBJECTValue18 = new string[4];
					oBJECTValue18[0] = "select top (1)cus_code,timeperiod  from " + 
						"stksalesorderd with (nolock)where comp_code = ";
					oBJECTValue18[1] = " and ref_no = ";
					oBJECTValue18[2] = " and order_no = ";
					oBJECTValue18[3] = " ";

					string[] oBJECTValue18s = oBJECTValue18;
					IPBValue[] iPBValue36 = new IPBValue[3];
					iPBValue36[0] = (IPBValue)comp;
					iPBValue36[1] = (IPBValue)o;
					iPBValue36[2] = (IPBValue)l_order_no;

					DBStatement dBStatement20 = new DBStatement(oBJECTValue18s, iPBValue36);

					dBOutputVarInfo6 = new DBOutputVarInfo[2];
					dBOutputVarInfo6[0] = new DBOutputVarInfo(false);
					dBOutputVarInfo6[1] = new DBOutputVarInfo(false);

					DBStatement dBStatement21 = new DBStatement(dBStatement20, dBOutputVarInfo6);
					IPBValue[] iPBValue37 = new IPBValue[3];
					iPBValue37[0] = (IPBValue)comp;
					iPBValue37[1] = (IPBValue)o;
					iPBValue37[2] = (IPBValue)l_order_no;
					IPBValue[] inputValues7 = iPBValue37;
					IPBValue[] bindValues7 = iPBValue21;
					PBDataType[] PBDataType9 = new PBDataType[2];
					PBDataType9[0] = PBDataType.STRING;
					PBDataType9[1] = PBDataType.STRING;

					PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement21, inputValues7, bindValues7, PBDataType9, pBConnection11);
					l_cus_code = (PBString)(iPBValue21[0]);
					l_timeperiod = (PBString)(iPBValue21[1]);
					if ((PBSystemFunctions.IsNull((PBAny)(l_cus_code)) | PBSystemFunctions.Trim(l_cus_code) == new PBString("")))
					{
						// Normalises a null customer to an empty string. Only this variable is
						// touched; l_timeperiod keeps whatever the lookups left in it.
						l_cus_code = new PBString("");
					}

				}

				// Removes the forward history rows for this order where o is the ref_no: type
				// 'SO', checkpoint 'PICKUP', from state 2 to state 5. The undo row inserted next
				// then stands alone.
				PBTransaction pBConnection12 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue19 = new string[4];
				oBJECTValue19[0] = "delete from InfLogCheckPointHistory where comp_code = ";
				oBJECTValue19[1] = " and order_no = ";
				oBJECTValue19[2] = " and ref_no = ";
				oBJECTValue19[3] = " and type01 ='SO' and checkpointname ='PICKUP' and fro" + 
					"m_state = 2 and to_state = 5 ";

				string[] oBJECTValue19s = oBJECTValue19;
				IPBValue[] iPBValue38 = new IPBValue[3];
				iPBValue38[0] = (IPBValue)comp;
				iPBValue38[1] = (IPBValue)l_order_no;
				iPBValue38[2] = (IPBValue)o;

				DBStatement dBStatement22 = new DBStatement(oBJECTValue19s, iPBValue38);

				IPBValue[] iPBValue39 = new IPBValue[3];
				iPBValue39[0] = (IPBValue)comp;
				iPBValue39[1] = (IPBValue)l_order_no;
				iPBValue39[2] = (IPBValue)o;
				PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement22, iPBValue39, pBConnection12);


				// write cp
				PBTransaction pBConnection13 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue20 = new string[14];
				// There are 19 columns but only 13 bound values; the rest are literals. 'SO' fills
				// type01, 'UNDO' fills checkpointname, getdate() fills both datetimes, and the
				// from/to states are fixed. Traced in order: comp, order_no, ref_no, o as
				// dnbarcode, u as drivername, carlicense, timeperiod, u as createuser, u as
				// modifyuser, l_so_cus_code, cus_name, and u for both vend_code and vend_name.
				oBJECTValue20[0] = "insert into InfLogCheckPointHistory (comp_code,type01,o" + 
					"rder_no,ref_no,dnbarcode,drivername,carlicense,timeperiod,checkpointname,  " + 
					" createuser,createdatetime,modifyuser,modifydatetime,from_state,to_state," + 
					"cus_code,cus_name,vend_code,vend_name)   values (";
				oBJECTValue20[1] = ",'SO',";
				oBJECTValue20[2] = ",";
				oBJECTValue20[3] = ",";
				oBJECTValue20[4] = ",";
				oBJECTValue20[5] = ",";
				oBJECTValue20[6] = ",";
				oBJECTValue20[7] = ",'UNDO',";
				oBJECTValue20[8] = ",getdate (),";
				// Records the transition taken by this branch: from state 2 back to state 1.
				oBJECTValue20[9] = ",getdate (),2,1,";
				oBJECTValue20[10] = ",";
				oBJECTValue20[11] = ",";
				oBJECTValue20[12] = ",";
				oBJECTValue20[13] = ")";

				string[] oBJECTValue20s = oBJECTValue20;
				IPBValue[] iPBValue40 = new IPBValue[13];
				iPBValue40[0] = (IPBValue)comp;
				iPBValue40[1] = (IPBValue)l_order_no;
				iPBValue40[2] = (IPBValue)l_ref_no;
				iPBValue40[3] = (IPBValue)o;
				iPBValue40[4] = (IPBValue)u;
				iPBValue40[5] = (IPBValue)l_carlicense;
				iPBValue40[6] = (IPBValue)l_timeperiod;
				iPBValue40[7] = (IPBValue)u;
				iPBValue40[8] = (IPBValue)u;
				iPBValue40[9] = (IPBValue)l_so_cus_code;
				iPBValue40[10] = (IPBValue)l_cus_name;
				iPBValue40[11] = (IPBValue)u;
				iPBValue40[12] = (IPBValue)u;

				DBStatement dBStatement23 = new DBStatement(oBJECTValue20s, iPBValue40);

				IPBValue[] iPBValue41 = new IPBValue[13];
				iPBValue41[0] = (IPBValue)comp;
				iPBValue41[1] = (IPBValue)l_order_no;
				iPBValue41[2] = (IPBValue)l_ref_no;
				iPBValue41[3] = (IPBValue)o;
				iPBValue41[4] = (IPBValue)u;
				iPBValue41[5] = (IPBValue)l_carlicense;
				iPBValue41[6] = (IPBValue)l_timeperiod;
				iPBValue41[7] = (IPBValue)u;
				iPBValue41[8] = (IPBValue)u;
				iPBValue41[9] = (IPBValue)l_so_cus_code;
				iPBValue41[10] = (IPBValue)l_cus_name;
				iPBValue41[11] = (IPBValue)u;
				iPBValue41[12] = (IPBValue)u;
				PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement23, iPBValue41, pBConnection13);
				// "ok" is set without checking whether the updates, delete or insert affected any
				// row or raised a database error.
				result = new PBString("ok");
			}
			else if (l_state == new PBString("3"))
			{
				// State 3 is acknowledged with "ok" and no database change.
				result = new PBString("ok");
			}
			else if (l_state == new PBString("4"))
			{
				// State 4 is likewise acknowledged with "ok" and no database change.
				result = new PBString("ok");
			}
			else if (l_state == new PBString("5"))
			{
				// State 5 undo: the detail lines, matched by dnbarcode and then by ref_no, return
				// to state 2 with pickup and delivery fields cleared. The header also returns to
				// state 2, and an UNDO row from 5 to 2 is logged.
				PBTransaction pBConnection14 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue21 = new string[4];
				oBJECTValue21[0] = "update stksalesorderd set state = 2,pickupdate = null,pickupby = null,deliverydate = null,deliveryby = null where comp_code = ";
				oBJECTValue21[1] = " and dnbarcode = ";
				oBJECTValue21[2] = " and order_no = ";
				oBJECTValue21[3] = " ";

				string[] oBJECTValue21s = oBJECTValue21;
				IPBValue[] iPBValue42 = new IPBValue[3];
				iPBValue42[0] = (IPBValue)comp;
				iPBValue42[1] = (IPBValue)o;
				iPBValue42[2] = (IPBValue)l_order_no;

				DBStatement dBStatement24 = new DBStatement(oBJECTValue21s, iPBValue42);

				IPBValue[] iPBValue43 = new IPBValue[3];
				iPBValue43[0] = (IPBValue)comp;
				iPBValue43[1] = (IPBValue)o;
				iPBValue43[2] = (IPBValue)l_order_no;
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement24, iPBValue43, pBConnection14);
				PBTransaction pBConnection15 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue22 = new string[4];
				// Unlike the state 2 branch, this ref_no-keyed update does not set drivername or
				// carlicense.
				oBJECTValue22[0] = "update stksalesorderd set state = 2,pickupdate = null,pickupby = null,deliverydate = null,deliveryby = null where comp_code = ";
				oBJECTValue22[1] = " and ref_no = ";
				oBJECTValue22[2] = " and order_no = ";
				oBJECTValue22[3] = " ";

				string[] oBJECTValue22s = oBJECTValue22;
				IPBValue[] iPBValue44 = new IPBValue[3];
				iPBValue44[0] = (IPBValue)comp;
				iPBValue44[1] = (IPBValue)o;
				iPBValue44[2] = (IPBValue)l_order_no;

				DBStatement dBStatement25 = new DBStatement(oBJECTValue22s, iPBValue44);

				IPBValue[] iPBValue45 = new IPBValue[3];
				iPBValue45[0] = (IPBValue)comp;
				iPBValue45[1] = (IPBValue)o;
				iPBValue45[2] = (IPBValue)l_order_no;
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement25, iPBValue45, pBConnection15);
				PBTransaction pBConnection16 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue23 = new string[3];
				// Header for the whole order goes back to state 2.
				oBJECTValue23[0] = "update stksalesorderh set state = 2 where comp_code = ";
				oBJECTValue23[1] = " and order_no = ";
				oBJECTValue23[2] = " ";

				string[] oBJECTValue23s = oBJECTValue23;
				IPBValue[] iPBValue46 = new IPBValue[2];
				iPBValue46[0] = (IPBValue)comp;
				iPBValue46[1] = (IPBValue)l_order_no;

				DBStatement dBStatement26 = new DBStatement(oBJECTValue23s, iPBValue46);

				IPBValue[] iPBValue47 = new IPBValue[2];
				iPBValue47[0] = (IPBValue)comp;
				iPBValue47[1] = (IPBValue)l_order_no;
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement26, iPBValue47, pBConnection16);
				// write cp
				iPBValue21 = new IPBValue[2];
				// Same cus_code/timeperiod read as in the state 2 branch: first by dnbarcode, then
				// by ref_no if no customer comes back.
				iPBValue21[0] = (IPBValue)(l_cus_code);
				iPBValue21[1] = (IPBValue)(l_timeperiod);
				PBTransaction pBConnection17 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue24 = new string[4];
				oBJECTValue24[0] = "select top (1)cus_code,timeperiod  from stksalesorderd with (nolock)where comp_code = ";
				oBJECTValue24[1] = " and dnbarcode = ";
				oBJECTValue24[2] = " and order_no = ";
				oBJECTValue24[3] = " ";

				string[] oBJECTValue24s = oBJECTValue24;
				IPBValue[] iPBValue48 = new IPBValue[3];
				iPBValue48[0] = (IPBValue)comp;
				iPBValue48[1] = (IPBValue)o;
				iPBValue48[2] = (IPBValue)l_order_no;

				DBStatement dBStatement27 = new DBStatement(oBJECTValue24s, iPBValue48);

				dBOutputVarInfo6 = new DBOutputVarInfo[2];
				dBOutputVarInfo6[0] = new DBOutputVarInfo(false);
				dBOutputVarInfo6[1] = new DBOutputVarInfo(false);

				DBStatement dBStatement28 = new DBStatement(dBStatement27, dBOutputVarInfo6);
				IPBValue[] iPBValue49 = new IPBValue[3];
				iPBValue49[0] = (IPBValue)comp;
				iPBValue49[1] = (IPBValue)o;
				iPBValue49[2] = (IPBValue)l_order_no;
				IPBValue[] inputValues8 = iPBValue49;
				IPBValue[] bindValues8 = iPBValue21;
				PBDataType[] PBDataType10 = new PBDataType[2];
				PBDataType10[0] = PBDataType.STRING;
				PBDataType10[1] = PBDataType.STRING;
				PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement28, inputValues8, bindValues8, PBDataType10, pBConnection17);

				l_cus_code = (PBString)(iPBValue21[0]);
				l_timeperiod = (PBString)(iPBValue21[1]);
				if ((PBSystemFunctions.IsNull((PBAny)(l_cus_code)) | PBSystemFunctions.Trim(l_cus_code) == new PBString("")))
				{
					// Retry keyed by ref_no when the dnbarcode read found no customer.
					iPBValue21 = new IPBValue[2];
					iPBValue21[0] = (IPBValue)(l_cus_code);
					iPBValue21[1] = (IPBValue)(l_timeperiod);
					PBTransaction pBConnection18 = c__webservice.GetCurrentApplication().sqlca;
					string[] oBJECTValue25 = new string[4];
					oBJECTValue25[0] = "select top (1)cus_code,timeperiod  from stksalesorderd with (nolock)where comp_code = ";
					oBJECTValue25[1] = " and ref_no = ";
					oBJECTValue25[2] = " and order_no = ";
					oBJECTValue25[3] = " ";

					string[] oBJECTValue25s = oBJECTValue25;
					IPBValue[] iPBValue50 = new IPBValue[3];
					iPBValue50[0] = (IPBValue)comp;
					iPBValue50[1] = (IPBValue)o;
					iPBValue50[2] = (IPBValue)l_order_no;

					DBStatement dBStatement29 = new DBStatement(oBJECTValue25s, iPBValue50);

					dBOutputVarInfo6 = new DBOutputVarInfo[2];
					dBOutputVarInfo6[0] = new DBOutputVarInfo(false);
					dBOutputVarInfo6[1] = new DBOutputVarInfo(false);

					DBStatement dBStatement30 = new DBStatement(dBStatement29, dBOutputVarInfo6);
					IPBValue[] iPBValue51 = new IPBValue[3];
					iPBValue51[0] = (IPBValue)comp;
					iPBValue51[1] = (IPBValue)o;
					iPBValue51[2] = (IPBValue)l_order_no;
					IPBValue[] inputValues9 = iPBValue51;
					IPBValue[] bindValues9 = iPBValue21;
					PBDataType[] PBDataType11 = new PBDataType[2];
					PBDataType11[0] = PBDataType.STRING;
					PBDataType11[1] = PBDataType.STRING;

					PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement30, inputValues9, bindValues9, PBDataType11, pBConnection18);
					l_cus_code = (PBString)(iPBValue21[0]);
					l_timeperiod = (PBString)(iPBValue21[1]);
					if ((PBSystemFunctions.IsNull((PBAny)(l_cus_code)) | PBSystemFunctions.Trim(l_cus_code) == new PBString("")))
					{
						// Normalises a null customer to an empty string before the history rows
						// are written.
						l_cus_code = new PBString("");
					}

				}

				// Deletes DELIVERY history rows going from state 5 to 6 for this order and ref_no
				// = o before the undo row is logged.
				PBTransaction pBConnection19 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue26 = new string[4];
				oBJECTValue26[0] = "delete from InfLogCheckPointHistory where comp_code = ";
				oBJECTValue26[1] = " and order_no = ";
				oBJECTValue26[2] = " and ref_no = ";
				oBJECTValue26[3] = " and type01 ='SO' and checkpointname ='DELIVERY' and from_state = 5 and to_state = 6 ";

				string[] oBJECTValue26s = oBJECTValue26;
				IPBValue[] iPBValue52 = new IPBValue[3];
				iPBValue52[0] = (IPBValue)comp;
				iPBValue52[1] = (IPBValue)l_order_no;
				iPBValue52[2] = (IPBValue)o;

				DBStatement dBStatement31 = new DBStatement(oBJECTValue26s, iPBValue52);

				IPBValue[] iPBValue53 = new IPBValue[3];
				iPBValue53[0] = (IPBValue)comp;
				iPBValue53[1] = (IPBValue)l_order_no;
				iPBValue53[2] = (IPBValue)o;
				PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement31, iPBValue53, pBConnection19);

				// write cp
				PBTransaction pBConnection20 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue27 = new string[14];
				oBJECTValue27[0] = "insert into InfLogCheckPointHistory (comp_code,type01,order_no,ref_no,dnbarcode,drivername,carlicense,timeperiod,checkpointname,   createuser,createdatetime,modifyuser,modifydatetime,from_state,to_state,cus_code,cus_name,vend_code,vend_name)   values (";
				oBJECTValue27[1] = ",'SO',";
				oBJECTValue27[2] = ",";
				oBJECTValue27[3] = ",";
				oBJECTValue27[4] = ",";
				oBJECTValue27[5] = ",";
				oBJECTValue27[6] = ",";
				oBJECTValue27[7] = ",'UNDO',";
				oBJECTValue27[8] = ",getdate (),";
				// Logs the transition taken by this branch: from state 5 back to state 2.
				oBJECTValue27[9] = ",getdate (),5,2,";
				oBJECTValue27[10] = ",";
				oBJECTValue27[11] = ",";
				oBJECTValue27[12] = ",";
				oBJECTValue27[13] = ")";

				string[] oBJECTValue27s = oBJECTValue27;
				IPBValue[] iPBValue54 = new IPBValue[13];
				iPBValue54[0] = (IPBValue)comp;
				iPBValue54[1] = (IPBValue)l_order_no;
				iPBValue54[2] = (IPBValue)l_ref_no;
				iPBValue54[3] = (IPBValue)o;
				iPBValue54[4] = (IPBValue)u;
				iPBValue54[5] = (IPBValue)l_carlicense;
				iPBValue54[6] = (IPBValue)l_timeperiod;
				iPBValue54[7] = (IPBValue)u;
				iPBValue54[8] = (IPBValue)u;
				iPBValue54[9] = (IPBValue)l_so_cus_code;
				iPBValue54[10] = (IPBValue)l_cus_name;
				iPBValue54[11] = (IPBValue)u;
				iPBValue54[12] = (IPBValue)u;

				DBStatement dBStatement32 = new DBStatement(oBJECTValue27s, iPBValue54);

				IPBValue[] iPBValue55 = new IPBValue[13];
				iPBValue55[0] = (IPBValue)comp;
				iPBValue55[1] = (IPBValue)l_order_no;
				iPBValue55[2] = (IPBValue)l_ref_no;
				iPBValue55[3] = (IPBValue)o;
				iPBValue55[4] = (IPBValue)u;
				iPBValue55[5] = (IPBValue)l_carlicense;
				iPBValue55[6] = (IPBValue)l_timeperiod;
				iPBValue55[7] = (IPBValue)u;
				iPBValue55[8] = (IPBValue)u;
				iPBValue55[9] = (IPBValue)l_so_cus_code;
				iPBValue55[10] = (IPBValue)l_cus_name;
				iPBValue55[11] = (IPBValue)u;
				iPBValue55[12] = (IPBValue)u;
				PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement32, iPBValue55, pBConnection20);
				// Reply is "ok" once all statements have been issued, with no row-count check.
				result = new PBString("ok");
			}
			else if (l_state == new PBString("6"))
			{
				// State 6 undo: detail lines go back to state 5 and only the delivery fields are
				// cleared; pickupdate and pickupby keep their values. The header returns to state
				// 5.
				PBTransaction pBConnection21 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue28 = new string[4];
				oBJECTValue28[0] = "update stksalesorderd set state = 5,deliverydate = null,deliveryby = null where comp_code = ";
				oBJECTValue28[1] = " and dnbarcode = ";
				oBJECTValue28[2] = " and order_no = ";
				oBJECTValue28[3] = " ";

				string[] oBJECTValue28s = oBJECTValue28;
				IPBValue[] iPBValue56 = new IPBValue[3];
				iPBValue56[0] = (IPBValue)comp;
				iPBValue56[1] = (IPBValue)o;
				iPBValue56[2] = (IPBValue)l_order_no;

				DBStatement dBStatement33 = new DBStatement(oBJECTValue28s, iPBValue56);

				IPBValue[] iPBValue57 = new IPBValue[3];
				iPBValue57[0] = (IPBValue)comp;
				iPBValue57[1] = (IPBValue)o;
				iPBValue57[2] = (IPBValue)l_order_no;
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement33, iPBValue57, pBConnection21);
				PBTransaction pBConnection22 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue29 = new string[4];
				// Second update for lines keyed by ref_no, with the same state and cleared fields
				// as the dnbarcode update above.
				oBJECTValue29[0] = "update stksalesorderd set state = 5,deliverydate = null,deliveryby = null where comp_code = ";
				oBJECTValue29[1] = " and ref_no = ";
				oBJECTValue29[2] = " and order_no = ";
				oBJECTValue29[3] = " ";

				string[] oBJECTValue29s = oBJECTValue29;
				IPBValue[] iPBValue58 = new IPBValue[3];
				iPBValue58[0] = (IPBValue)comp;
				iPBValue58[1] = (IPBValue)o;
				iPBValue58[2] = (IPBValue)l_order_no;

				DBStatement dBStatement34 = new DBStatement(oBJECTValue29s, iPBValue58);

				IPBValue[] iPBValue59 = new IPBValue[3];
				iPBValue59[0] = (IPBValue)comp;
				iPBValue59[1] = (IPBValue)o;
				iPBValue59[2] = (IPBValue)l_order_no;
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement34, iPBValue59, pBConnection22);
				PBTransaction pBConnection23 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue30 = new string[3];
				// The whole order header returns to state 5.
				oBJECTValue30[0] = "update stksalesorderh set state = 5 where comp_code = ";
				oBJECTValue30[1] = " and order_no = ";
				oBJECTValue30[2] = " ";

				string[] oBJECTValue30s = oBJECTValue30;
				IPBValue[] iPBValue60 = new IPBValue[2];
				iPBValue60[0] = (IPBValue)comp;
				iPBValue60[1] = (IPBValue)l_order_no;

				DBStatement dBStatement35 = new DBStatement(oBJECTValue30s, iPBValue60);

				IPBValue[] iPBValue61 = new IPBValue[2];
				iPBValue61[0] = (IPBValue)comp;
				iPBValue61[1] = (IPBValue)l_order_no;
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement35, iPBValue61, pBConnection23);
				// write cp
				iPBValue21 = new IPBValue[2];
				// Re-reads cus_code and timeperiod for the history row, by dnbarcode first.
				iPBValue21[0] = (IPBValue)(l_cus_code);
				iPBValue21[1] = (IPBValue)(l_timeperiod);
				PBTransaction pBConnection24 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue31 = new string[4];
				oBJECTValue31[0] = "select top (1)cus_code,timeperiod  from stksalesorderd with (nolock)where comp_code = ";
				oBJECTValue31[1] = " and dnbarcode = ";
				oBJECTValue31[2] = " and order_no = ";
				oBJECTValue31[3] = " ";

				string[] oBJECTValue31s = oBJECTValue31;
				IPBValue[] iPBValue62 = new IPBValue[3];
				iPBValue62[0] = (IPBValue)comp;
				iPBValue62[1] = (IPBValue)o;
				iPBValue62[2] = (IPBValue)l_order_no;

				DBStatement dBStatement36 = new DBStatement(oBJECTValue31s, iPBValue62);

				dBOutputVarInfo6 = new DBOutputVarInfo[2];
				dBOutputVarInfo6[0] = new DBOutputVarInfo(false);
				dBOutputVarInfo6[1] = new DBOutputVarInfo(false);

				DBStatement dBStatement37 = new DBStatement(dBStatement36, dBOutputVarInfo6);
				IPBValue[] iPBValue63 = new IPBValue[3];
				iPBValue63[0] = (IPBValue)comp;
				iPBValue63[1] = (IPBValue)o;
				iPBValue63[2] = (IPBValue)l_order_no;
				IPBValue[] inputValues10 = iPBValue63;
				IPBValue[] bindValues10 = iPBValue21;
				PBDataType[] PBDataType12 = new PBDataType[2];
				PBDataType12[0] = PBDataType.STRING;
				PBDataType12[1] = PBDataType.STRING;
				PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement37, inputValues10, bindValues10, PBDataType12, pBConnection24);

				l_cus_code = (PBString)(iPBValue21[0]);
				l_timeperiod = (PBString)(iPBValue21[1]);
				if ((PBSystemFunctions.IsNull((PBAny)(l_cus_code)) | PBSystemFunctions.Trim(l_cus_code) == new PBString("")))
				{
					// Falls back to ref_no when the dnbarcode read returned no customer.
					iPBValue21 = new IPBValue[2];
					iPBValue21[0] = (IPBValue)(l_cus_code);
					iPBValue21[1] = (IPBValue)(l_timeperiod);
					PBTransaction pBConnection25 = c__webservice.GetCurrentApplication().sqlca;
					string[] oBJECTValue32 = new string[4];
					oBJECTValue32[0] = "select top (1)cus_code,timeperiod  from stksalesorderd with (nolock)where comp_code = ";
					oBJECTValue32[1] = " and ref_no = ";
					oBJECTValue32[2] = " and order_no = ";
					oBJECTValue32[3] = " ";

					string[] oBJECTValue32s = oBJECTValue32;
					IPBValue[] iPBValue64 = new IPBValue[3];
					iPBValue64[0] = (IPBValue)comp;
					iPBValue64[1] = (IPBValue)o;
					iPBValue64[2] = (IPBValue)l_order_no;

					DBStatement dBStatement38 = new DBStatement(oBJECTValue32s, iPBValue64);

					dBOutputVarInfo6 = new DBOutputVarInfo[2];
					dBOutputVarInfo6[0] = new DBOutputVarInfo(false);
					dBOutputVarInfo6[1] = new DBOutputVarInfo(false);

					DBStatement dBStatement39 = new DBStatement(dBStatement38, dBOutputVarInfo6);
					IPBValue[] iPBValue65 = new IPBValue[3];
					iPBValue65[0] = (IPBValue)comp;
					iPBValue65[1] = (IPBValue)o;
					iPBValue65[2] = (IPBValue)l_order_no;
					IPBValue[] inputValues11 = iPBValue65;
					IPBValue[] bindValues11 = iPBValue21;
					PBDataType[] PBDataType13 = new PBDataType[2];
					PBDataType13[0] = PBDataType.STRING;
					PBDataType13[1] = PBDataType.STRING;

					PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement39, inputValues11, bindValues11, PBDataType13, pBConnection25);
					l_cus_code = (PBString)(iPBValue21[0]);
					l_timeperiod = (PBString)(iPBValue21[1]);
					if ((PBSystemFunctions.IsNull((PBAny)(l_cus_code)) | PBSystemFunctions.Trim(l_cus_code) == new PBString("")))
					{
						// Normalises a null customer to an empty string.
						l_cus_code = new PBString("");
					}

				}

				// Removes DELIVERY rows going from state 5 to 6, the forward step this branch
				// undoes.
				PBTransaction pBConnection26 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue33 = new string[4];
				oBJECTValue33[0] = "delete from InfLogCheckPointHistory where comp_code = ";
				oBJECTValue33[1] = " and order_no = ";
				oBJECTValue33[2] = " and ref_no = ";
				oBJECTValue33[3] = " and type01 ='SO' and checkpointname ='DELIVERY' and from_state = 5 and to_state = 6 ";

				string[] oBJECTValue33s = oBJECTValue33;
				IPBValue[] iPBValue66 = new IPBValue[3];
				iPBValue66[0] = (IPBValue)comp;
				iPBValue66[1] = (IPBValue)l_order_no;
				iPBValue66[2] = (IPBValue)o;

				DBStatement dBStatement40 = new DBStatement(oBJECTValue33s, iPBValue66);

				IPBValue[] iPBValue67 = new IPBValue[3];
				iPBValue67[0] = (IPBValue)comp;
				iPBValue67[1] = (IPBValue)l_order_no;
				iPBValue67[2] = (IPBValue)o;
				PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement40, iPBValue67, pBConnection26);

				// write cp
				PBTransaction pBConnection27 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue34 = new string[14];
				oBJECTValue34[0] = "insert into InfLogCheckPointHistory (comp_code,type01,order_no,ref_no,dnbarcode,drivername,carlicense,timeperiod,checkpointname,   createuser,createdatetime,modifyuser,modifydatetime,from_state,to_state,cus_code,cus_name,vend_code,vend_name)   values (";
				oBJECTValue34[1] = ",'SO',";
				oBJECTValue34[2] = ",";
				oBJECTValue34[3] = ",";
				oBJECTValue34[4] = ",";
				oBJECTValue34[5] = ",";
				oBJECTValue34[6] = ",";
				oBJECTValue34[7] = ",'UNDO',";
				oBJECTValue34[8] = ",getdate (),";
				// Logs the transition taken by this branch: from state 6 back to state 5.
				oBJECTValue34[9] = ",getdate (),6,5,";
				oBJECTValue34[10] = ",";
				oBJECTValue34[11] = ",";
				oBJECTValue34[12] = ",";
				oBJECTValue34[13] = ")";

				string[] oBJECTValue34s = oBJECTValue34;
				IPBValue[] iPBValue68 = new IPBValue[13];
				iPBValue68[0] = (IPBValue)comp;
				iPBValue68[1] = (IPBValue)l_order_no;
				iPBValue68[2] = (IPBValue)l_ref_no;
				iPBValue68[3] = (IPBValue)o;
				iPBValue68[4] = (IPBValue)u;
				iPBValue68[5] = (IPBValue)l_carlicense;
				iPBValue68[6] = (IPBValue)l_timeperiod;
				iPBValue68[7] = (IPBValue)u;
				iPBValue68[8] = (IPBValue)u;
				iPBValue68[9] = (IPBValue)l_so_cus_code;
				iPBValue68[10] = (IPBValue)l_cus_name;
				iPBValue68[11] = (IPBValue)u;
				iPBValue68[12] = (IPBValue)u;

				DBStatement dBStatement41 = new DBStatement(oBJECTValue34s, iPBValue68);

				IPBValue[] iPBValue69 = new IPBValue[13];
				iPBValue69[0] = (IPBValue)comp;
				iPBValue69[1] = (IPBValue)l_order_no;
				iPBValue69[2] = (IPBValue)l_ref_no;
				iPBValue69[3] = (IPBValue)o;
				iPBValue69[4] = (IPBValue)u;
				iPBValue69[5] = (IPBValue)l_carlicense;
				iPBValue69[6] = (IPBValue)l_timeperiod;
				iPBValue69[7] = (IPBValue)u;
				iPBValue69[8] = (IPBValue)u;
				iPBValue69[9] = (IPBValue)l_so_cus_code;
				iPBValue69[10] = (IPBValue)l_cus_name;
				iPBValue69[11] = (IPBValue)u;
				iPBValue69[12] = (IPBValue)u;
				PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement41, iPBValue69, pBConnection27);
				// Reply is "ok" once the statements are issued.
				result = new PBString("ok");
			}
			else if (l_state == new PBString("7"))
			{
				// State 7 undo: same detail and header rewrite as state 6, back to 5 with delivery
				// fields cleared. It deletes two kinds of forward history rows before logging the
				// undo.
				PBTransaction pBConnection28 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue35 = new string[4];
				oBJECTValue35[0] = "update stksalesorderd set state = 5,deliverydate = null,deliveryby = null where comp_code = ";
				oBJECTValue35[1] = " and dnbarcode = ";
				oBJECTValue35[2] = " and order_no = ";
				oBJECTValue35[3] = " ";

				string[] oBJECTValue35s = oBJECTValue35;
				IPBValue[] iPBValue70 = new IPBValue[3];
				iPBValue70[0] = (IPBValue)comp;
				iPBValue70[1] = (IPBValue)o;
				iPBValue70[2] = (IPBValue)l_order_no;

				DBStatement dBStatement42 = new DBStatement(oBJECTValue35s, iPBValue70);

				IPBValue[] iPBValue71 = new IPBValue[3];
				iPBValue71[0] = (IPBValue)comp;
				iPBValue71[1] = (IPBValue)o;
				iPBValue71[2] = (IPBValue)l_order_no;
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement42, iPBValue71, pBConnection28);
				PBTransaction pBConnection29 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue36 = new string[4];
				// Second update for lines keyed by ref_no, with the same fields as the dnbarcode
				// update above.
				oBJECTValue36[0] = "update stksalesorderd set state = 5,deliverydate = null,deliveryby = null where comp_code = ";
				oBJECTValue36[1] = " and ref_no = ";
				oBJECTValue36[2] = " and order_no = ";
				oBJECTValue36[3] = " ";

				string[] oBJECTValue36s = oBJECTValue36;
				IPBValue[] iPBValue72 = new IPBValue[3];
				iPBValue72[0] = (IPBValue)comp;
				iPBValue72[1] = (IPBValue)o;
				iPBValue72[2] = (IPBValue)l_order_no;

				DBStatement dBStatement43 = new DBStatement(oBJECTValue36s, iPBValue72);

				IPBValue[] iPBValue73 = new IPBValue[3];
				iPBValue73[0] = (IPBValue)comp;
				iPBValue73[1] = (IPBValue)o;
				iPBValue73[2] = (IPBValue)l_order_no;
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement43, iPBValue73, pBConnection29);
				PBTransaction pBConnection30 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue37 = new string[3];
				// The order header returns to state 5.
				oBJECTValue37[0] = "update stksalesorderh set state = 5 where comp_code = ";
				oBJECTValue37[1] = " and order_no = ";
				oBJECTValue37[2] = " ";

				string[] oBJECTValue37s = oBJECTValue37;
				IPBValue[] iPBValue74 = new IPBValue[2];
				iPBValue74[0] = (IPBValue)comp;
				iPBValue74[1] = (IPBValue)l_order_no;

				DBStatement dBStatement44 = new DBStatement(oBJECTValue37s, iPBValue74);

				IPBValue[] iPBValue75 = new IPBValue[2];
				iPBValue75[0] = (IPBValue)comp;
				iPBValue75[1] = (IPBValue)l_order_no;
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement44, iPBValue75, pBConnection30);
				// write cp
				iPBValue21 = new IPBValue[2];
				// Re-reads cus_code and timeperiod for the history row, by dnbarcode first.
				iPBValue21[0] = (IPBValue)(l_cus_code);
				iPBValue21[1] = (IPBValue)(l_timeperiod);
				PBTransaction pBConnection31 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue38 = new string[4];
				oBJECTValue38[0] = "select top (1)cus_code,timeperiod  from stksalesorderd with (nolock)where comp_code = ";
				oBJECTValue38[1] = " and dnbarcode = ";
				oBJECTValue38[2] = " and order_no = ";
				oBJECTValue38[3] = " ";

				string[] oBJECTValue38s = oBJECTValue38;
				IPBValue[] iPBValue76 = new IPBValue[3];
				iPBValue76[0] = (IPBValue)comp;
				iPBValue76[1] = (IPBValue)o;
				iPBValue76[2] = (IPBValue)l_order_no;

				DBStatement dBStatement45 = new DBStatement(oBJECTValue38s, iPBValue76);

				dBOutputVarInfo6 = new DBOutputVarInfo[2];
				dBOutputVarInfo6[0] = new DBOutputVarInfo(false);
				dBOutputVarInfo6[1] = new DBOutputVarInfo(false);

				DBStatement dBStatement46 = new DBStatement(dBStatement45, dBOutputVarInfo6);
				IPBValue[] iPBValue77 = new IPBValue[3];
				iPBValue77[0] = (IPBValue)comp;
				iPBValue77[1] = (IPBValue)o;
				iPBValue77[2] = (IPBValue)l_order_no;
				IPBValue[] inputValues12 = iPBValue77;
				IPBValue[] bindValues12 = iPBValue21;
				PBDataType[] PBDataType14 = new PBDataType[2];
				PBDataType14[0] = PBDataType.STRING;
				PBDataType14[1] = PBDataType.STRING;
				PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement46, inputValues12, bindValues12, PBDataType14, pBConnection31);

				l_cus_code = (PBString)(iPBValue21[0]);
				l_timeperiod = (PBString)(iPBValue21[1]);
				if ((PBSystemFunctions.IsNull((PBAny)(l_cus_code)) | PBSystemFunctions.Trim(l_cus_code) == new PBString("")))
				{
					// Falls back to ref_no when the dnbarcode read returned no customer.
					iPBValue21 = new IPBValue[2];
					iPBValue21[0] = (IPBValue)(l_cus_code);
					iPBValue21[1] = (IPBValue)(l_timeperiod);
					PBTransaction pBConnection32 = c__webservice.GetCurrentApplication().sqlca;
					string[] oBJECTValue39 = new string[4];
					oBJECTValue39[0] = "select top (1)cus_code,timeperiod  from stksalesorderd with (nolock)where comp_code = ";
					oBJECTValue39[1] = " and ref_no = ";
					oBJECTValue39[2] = " and order_no = ";
					oBJECTValue39[3] = " ";

					string[] oBJECTValue39s = oBJECTValue39;
					IPBValue[] iPBValue78 = new IPBValue[3];
					iPBValue78[0] = (IPBValue)comp;
					iPBValue78[1] = (IPBValue)o;
					iPBValue78[2] = (IPBValue)l_order_no;

					DBStatement dBStatement47 = new DBStatement(oBJECTValue39s, iPBValue78);

					dBOutputVarInfo6 = new DBOutputVarInfo[2];
					dBOutputVarInfo6[0] = new DBOutputVarInfo(false);
					dBOutputVarInfo6[1] = new DBOutputVarInfo(false);

					DBStatement dBStatement48 = new DBStatement(dBStatement47, dBOutputVarInfo6);
					IPBValue[] iPBValue79 = new IPBValue[3];
					iPBValue79[0] = (IPBValue)comp;
					iPBValue79[1] = (IPBValue)o;
					iPBValue79[2] = (IPBValue)l_order_no;
					IPBValue[] inputValues13 = iPBValue79;
					IPBValue[] bindValues13 = iPBValue21;
					PBDataType[] PBDataType15 = new PBDataType[2];
					PBDataType15[0] = PBDataType.STRING;
					PBDataType15[1] = PBDataType.STRING;

					PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement48, inputValues13, bindValues13, PBDataType15, pBConnection32);
					l_cus_code = (PBString)(iPBValue21[0]);
					l_timeperiod = (PBString)(iPBValue21[1]);
					if ((PBSystemFunctions.IsNull((PBAny)(l_cus_code)) | PBSystemFunctions.Trim(l_cus_code) == new PBString("")))
					{
						// Normalises a null customer to an empty string.
						l_cus_code = new PBString("");
					}

				}

				// State 7 can be reached from state 5 or from state 6, so DELIVERY rows from 5 to
				// 7 are deleted here and rows from 6 to 7 by the next statement.
				PBTransaction pBConnection33 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue40 = new string[4];
				oBJECTValue40[0] = "delete from InfLogCheckPointHistory where comp_code = ";
				oBJECTValue40[1] = " and order_no = ";
				oBJECTValue40[2] = " and ref_no = ";
				oBJECTValue40[3] = " and type01 ='SO' and checkpointname ='DELIVERY' and from_state = 5 and to_state = 7 ";

				string[] oBJECTValue40s = oBJECTValue40;
				IPBValue[] iPBValue80 = new IPBValue[3];
				iPBValue80[0] = (IPBValue)comp;
				iPBValue80[1] = (IPBValue)l_order_no;
				iPBValue80[2] = (IPBValue)o;

				DBStatement dBStatement49 = new DBStatement(oBJECTValue40s, iPBValue80);

				IPBValue[] iPBValue81 = new IPBValue[3];
				iPBValue81[0] = (IPBValue)comp;
				iPBValue81[1] = (IPBValue)l_order_no;
				iPBValue81[2] = (IPBValue)o;
				PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement49, iPBValue81, pBConnection33);
				// Second delete, covering the 6 to 7 DELIVERY rows.
				PBTransaction pBConnection34 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue41 = new string[4];
				oBJECTValue41[0] = "delete from InfLogCheckPointHistory where comp_code = ";
				oBJECTValue41[1] = " and order_no = ";
				oBJECTValue41[2] = " and ref_no = ";
				oBJECTValue41[3] = " and type01 ='SO' and checkpointname ='DELIVERY' and from_state = 6 and to_state = 7 ";

				string[] oBJECTValue41s = oBJECTValue41;
				IPBValue[] iPBValue82 = new IPBValue[3];
				iPBValue82[0] = (IPBValue)comp;
				iPBValue82[1] = (IPBValue)l_order_no;
				iPBValue82[2] = (IPBValue)o;

				DBStatement dBStatement50 = new DBStatement(oBJECTValue41s, iPBValue82);

				IPBValue[] iPBValue83 = new IPBValue[3];
				iPBValue83[0] = (IPBValue)comp;
				iPBValue83[1] = (IPBValue)l_order_no;
				iPBValue83[2] = (IPBValue)o;
				PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement50, iPBValue83, pBConnection34);

				// write cp
				PBTransaction pBConnection35 = c__webservice.GetCurrentApplication().sqlca;
				string[] oBJECTValue42 = new string[14];
				oBJECTValue42[0] = "insert into InfLogCheckPointHistory (comp_code,type01,order_no,ref_no,dnbarcode,drivername,carlicense,timeperiod,checkpointname,   createuser,createdatetime,modifyuser,modifydatetime,from_state,to_state,cus_code,cus_name,vend_code,vend_name)   values (";
				oBJECTValue42[1] = ",'SO',";
				oBJECTValue42[2] = ",";
				oBJECTValue42[3] = ",";
				oBJECTValue42[4] = ",";
				oBJECTValue42[5] = ",";
				oBJECTValue42[6] = ",";
				oBJECTValue42[7] = ",'UNDO',";
				oBJECTValue42[8] = ",getdate (),";
				// Logs the transition taken by this branch: from state 7 back to state 5.
				oBJECTValue42[9] = ",getdate (),7,5,";
				oBJECTValue42[10] = ",";
				oBJECTValue42[11] = ",";
				oBJECTValue42[12] = ",";
				oBJECTValue42[13] = ")";

				string[] oBJECTValue42s = oBJECTValue42;
				IPBValue[] iPBValue84 = new IPBValue[13];
				iPBValue84[0] = (IPBValue)comp;
				iPBValue84[1] = (IPBValue)l_order_no;
				iPBValue84[2] = (IPBValue)l_ref_no;
				iPBValue84[3] = (IPBValue)o;
				iPBValue84[4] = (IPBValue)u;
				iPBValue84[5] = (IPBValue)l_carlicense;
				iPBValue84[6] = (IPBValue)l_timeperiod;
				iPBValue84[7] = (IPBValue)u;
				iPBValue84[8] = (IPBValue)u;
				iPBValue84[9] = (IPBValue)l_so_cus_code;
				iPBValue84[10] = (IPBValue)l_cus_name;
				iPBValue84[11] = (IPBValue)u;
				iPBValue84[12] = (IPBValue)u;

				DBStatement dBStatement51 = new DBStatement(oBJECTValue42s, iPBValue84);

				IPBValue[] iPBValue85 = new IPBValue[13];
				iPBValue85[0] = (IPBValue)comp;
				iPBValue85[1] = (IPBValue)l_order_no;
				iPBValue85[2] = (IPBValue)l_ref_no;
				iPBValue85[3] = (IPBValue)o;
				iPBValue85[4] = (IPBValue)u;
				iPBValue85[5] = (IPBValue)l_carlicense;
				iPBValue85[6] = (IPBValue)l_timeperiod;
				iPBValue85[7] = (IPBValue)u;
				iPBValue85[8] = (IPBValue)u;
				iPBValue85[9] = (IPBValue)l_so_cus_code;
				iPBValue85[10] = (IPBValue)l_cus_name;
				iPBValue85[11] = (IPBValue)u;
				iPBValue85[12] = (IPBValue)u;
				PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement51, iPBValue85, pBConnection35);
				// Reply is "ok" once the deletes and the insert are issued.
				result = new PBString("ok");
			}
			else
			{
				// Any other state, such as "8" or "abc", sends an alert with the order key o in
				// its subject text and u as the third argument. Nothing is written to the order
				// tables.
				c__f_send_email.f_send_email(new PBString("alert@belmeren.com"), o + new PBString(" order status is null or status>7"), u);
				// result still holds the connection reply here, so the caller receives, for
				// example, "nodata: 1" or "nodata: transaction already connected".
				result = new PBString("nodata: ") + result;
			}
		}
		else
		{
			// Sends an alert whose text joins o, " db connect error" and the connection reply. The
			// caller then gets that reply after "db connect error: ", for example "db connect
			// error: timeout".
			c__f_send_email.f_send_email(new PBString("alert@belmeren.com"), o + new PBString(" db connection error") + result, u);
			result = new PBString("db connect error: ") + result;
		}
		// Holds "ok" or one of the error strings built above. Database errors from the individual
		// statements do not change this reply.
		return result;
    }
}
