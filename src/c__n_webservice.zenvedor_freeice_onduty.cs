
/*
 * Three web-service functions, all using the shared sqlca transaction, record free-ice and on-duty
 * data for a company. One appends a free-ice note and quantity to an invoice header. One sets the
 * total quantity on today's other-sales order for a car. One writes a new on-duty row for an
 * employee, copied from the calling user's row for today. Each rejects a blank company or user
 * first, connects through newconnectdb with the d argument, and reads before it writes; every
 * select and update is committed right after it runs, so the steps never form one transaction.
 */
using global::System;
using global::Sybase.PowerBuilder;
using global::Sybase.PowerBuilder.DB;
using global::Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{
	/// <summary>
	/// Returns inv when the connection reports success, otherwise an empty string. A blank comp or
	/// u returns empty before any database work, while a blank qty counts as 1 and a blank price as
	/// 0.
	/// </summary>
	[PBFunction("zenvedorfreeiceinvoice", new string[] {"string","string","string","string","string","string","string","string","string","string","string","string"}, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString zenvedorfreeiceinvoice( PBString d,  PBString comp,  PBString u,  PBString inv,  PBString pcode,  PBString pdesc,  PBString cus,  PBString cusname,  PBString car,  PBString timeperiod,  PBString qty,  PBString price )
	{
		PBString l_conn = PBString.DefaultValue;
		PBString l_wi = PBString.DefaultValue;
		PBString l_cur = PBString.DefaultValue;
		PBString l_remark = PBString.DefaultValue;
		PBString ls_car = PBString.DefaultValue;
		PBString ls_cusname = PBString.DefaultValue;
		PBString ls_newcode = PBString.DefaultValue;
		PBString ls_wi = PBString.DefaultValue;
		PBString ls_wino = PBString.DefaultValue;
		PBString ls_order_no = PBString.DefaultValue;
		PBString ls_currency = PBString.DefaultValue;
		PBDateTime ldt_orderdatetime = PBDateTime.DefaultValue;
		PBDecimal ldec_TotalAmount = new PBDecimal(0);
		PBDecimal ldec_marksubtotaltax = new PBDecimal(0);
		PBDecimal ldec_taxrate = new PBDecimal(0);
		PBDecimal ldec_money = new PBDecimal(0);
		PBDecimal ldec_mark = new PBDecimal(0);
		PBString ls_getInv = PBString.DefaultValue;
		// Blank means null or only spaces, since Trim is applied before comparing with an empty
		// string.
		if(PBSystemFunctions.IsNull(comp) || PBSystemFunctions.Trim(comp) == new PBString(""))
		{
			return new PBString("");
		}
		if(PBSystemFunctions.IsNull(u) || PBSystemFunctions.Trim(u) == new PBString(""))
		{
			return new PBString("");
		}
		if(PBSystemFunctions.IsNull(qty) || PBSystemFunctions.Trim(qty) == new PBString(""))
		{
			qty = new PBString("1");
		}
		if(PBSystemFunctions.IsNull(price) || PBSystemFunctions.Trim(price) == new PBString(""))
		{
			price = new PBString("0");
		}
		// Today's date joined with the current time; this value only feeds the Free Date text in
		// the remark.
		ldt_orderdatetime = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));
		// The connection result is checked only at the end, so the select and update below run
		// whatever newconnectdb returned; only the return value reflects it.
		l_conn = newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		ls_order_no = new PBString("");
		ls_currency = new PBString("HKD");
		IPBValue[] __PBValue_1 = new IPBValue[] { ls_getInv };
    	// Reads the existing HeaderRemark of invoice inv so the new note is appended to it rather
    	// than replacing it.
    	PBSQL.Select( ((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[]
		{
"select Top (1)HeaderRemark  from stkinvoiceh with (nolock)where comp_code = "," and order_no = "," ",}, new IPBValue[] { comp, inv }), new DBOutputVarInfo( false )), new IPBValue[] { comp, inv }, __PBValue_1, new PBDataType[] {PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);
		ls_getInv = (PBString)__PBValue_1[0];
		PBSQL.Commit( ((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
		// Example with u "U1" and qty "3": no existing remark gives "Free Ice By User: U1 and Free
		// Qty: 3", while an existing remark "R" gives "R | (Free Date: yyyy/mm/dd) Free Ice By
		// User: U1 and Free Qty: 3" with today's date filled in.
		if(PBSystemFunctions.IsNull(ls_getInv) || PBSystemFunctions.Trim(ls_getInv) == new PBString(""))
		{
			ls_cusname = new PBString("Free Ice By User: ") + u + new PBString(" and Free Qty: ") + qty;
		}
		else
		{
			ls_cusname = ls_getInv + new PBString(" | ") + new PBString("(Free Date: ") + PBSystemFunctions.String(ldt_orderdatetime, new PBString("yyyy/mm/dd")) + new PBString(") Free Ice By User: ") + u + new PBString(" and Free Qty: ") + qty;
		}
		ldec_TotalAmount.AssignFrom(PBSystemFunctions.Dec(qty) * PBSystemFunctions.Dec(price));
		ldec_mark.AssignFrom(PBSystemFunctions.Dec(price) * new PBDecimal(-1));
		ldec_marksubtotaltax.AssignFrom(new PBDecimal(0));
		l_wi = new PBString("");
		l_cur = new PBString("PCS");
		IPBValue[] __PBValue_2 = new IPBValue[] { ldec_taxrate };
    	PBSQL.Select( ((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[]
		{
"select Top (1)Amount  from stkinvoiceH with (nolock)where comp_code = "," and order_no = "," ",}, new IPBValue[] { comp, inv }), new DBOutputVarInfo( false )), new IPBValue[] { comp, inv }, __PBValue_2, new PBDataType[] {PBDataType.Decimal }, c__webservice.GetCurrentApplication().sqlca);
		ldec_taxrate = (PBDecimal)__PBValue_2[0];
		PBSQL.Commit( ((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
		if(PBSystemFunctions.IsNull(ldec_taxrate) || ldec_taxrate <= new PBDecimal(0))
		{
			ldec_taxrate.AssignFrom(new PBDecimal(0));
		}
		else
		{
			ldec_TotalAmount.AssignFrom(ldec_taxrate - ldec_TotalAmount);
		}
		// Writes the built remark and stores the qty string as PackingFee on the header matched by
		// comp and inv; if no header matches, nothing changes and no SQLCode check follows.
		PBSQL.Update( ((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[]
		{
"update StkInvoiceH set HeaderRemark = ",",PackingFee = "," where comp_code = "," and order_no = "," ",}, new IPBValue[] { ls_cusname, qty, comp, inv }), new IPBValue[] { ls_cusname, qty, comp, inv }, c__webservice.GetCurrentApplication().sqlca);
		PBSQL.Commit( ((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
		// Both "1" and "Transaction already connected" count as a usable connection.
		if((l_conn == new PBString("1")) || (l_conn == new PBString("Transaction already connected")))
		{
			return inv;
		}
		else
		{
			return new PBString("");
		}
	}
	/// <summary>
	/// Returns false for a blank comp, u or car, a failed connection, or no matching order; a blank
	/// totalqty is written as "0". u is checked for blankness but not used in the queries.
	/// </summary>
	[PBFunction("zenvedorupdatetotalqty", new string[] {"string","string","string","string","string"}, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBBoolean zenvedorupdatetotalqty( PBString d,  PBString comp,  PBString u,  PBString car,  PBString totalqty )
	{
		PBString l_conn = PBString.DefaultValue;
		PBString ls_order_no = PBString.DefaultValue;
		PBString ldt_createdate_text = PBString.DefaultValue;
		PBDateTime ldt_createdate = PBDateTime.DefaultValue;
		PBDate ldt_onduty_date = PBDate.DefaultValue;
		if(PBSystemFunctions.IsNull(comp) || PBSystemFunctions.Trim(comp) == new PBString(""))
		{
			return new PBBoolean(false);
		}
		if(PBSystemFunctions.IsNull(u) || PBSystemFunctions.Trim(u) == new PBString(""))
		{
			return new PBBoolean(false);
		}
		if(PBSystemFunctions.IsNull(car) || PBSystemFunctions.Trim(car) == new PBString(""))
		{
			return new PBBoolean(false);
		}
		if(PBSystemFunctions.IsNull(totalqty) || PBSystemFunctions.Trim(totalqty) == new PBString(""))
		{
			totalqty = new PBString("0");
		}
		ldt_createdate = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));
		// Date only, with no time part, so it can be compared with the day part of OrderDate
		// below.
		ldt_onduty_date = PBSystemFunctions.Date(PBSystemFunctions.Today());
		l_conn = newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		if((l_conn == new PBString("1")) || (l_conn == new PBString("Transaction already connected")))
		{
			IPBValue[] __PBValue_3 = new IPBValue[] { ls_order_no };
    		// Picks one order whose cusDistrict equals car and whose order date is today.
    		// Converting through VarChar style 101 (mm/dd/yyyy) and back to Date drops the time of
    		// day, so an order placed at any time today matches. If several orders match, the
    		// query does not fix which one is taken.
    		PBSQL.Select( ((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[]
			{
"select distinct top (1)order_no  from stkothersalesorderh where comp_code = "," and cusDistrict = "," and    Convert (Date,Convert (VarChar,OrderDate,101))= "," ",}, new IPBValue[] { comp, car, ldt_onduty_date }), new DBOutputVarInfo( false )), new IPBValue[] { comp, car, ldt_onduty_date }, __PBValue_3, new PBDataType[] {PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);
			ls_order_no = (PBString)__PBValue_3[0];
			PBSQL.Commit( ((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
			// No order for this car today ends the call with false before any update.
			if(PBSystemFunctions.IsNull(ls_order_no) || PBSystemFunctions.Trim(ls_order_no) == new PBString(""))
			{
				return new PBBoolean(false);
			}
			// Overwrites totalqty on the single order found above, matched again by comp and order
			// number.
			PBSQL.Update( ((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[]
			{
"update stkothersalesorderh set totalqty = "," where comp_code = "," and order_no = "," ",}, new IPBValue[] { totalqty, comp, ls_order_no }), new IPBValue[] { totalqty, comp, ls_order_no }, c__webservice.GetCurrentApplication().sqlca);
			PBSQL.Commit( ((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
			return new PBBoolean(true);
		}
		else
		{
			return new PBBoolean(false);
		}
	}
	/// <summary>
	/// Writes a new MsZenveDorOnDuty row for emp rather than deleting one. Returns false for a
	/// blank comp or u, a failed connection or a failed insert; emp itself is not checked.
	/// </summary>
	[PBFunction("zenvedordeleteonduty", new string[] {"string","string","string","string"}, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBBoolean zenvedordeleteonduty( PBString d,  PBString comp,  PBString u,  PBString emp )
	{
		PBString l_conn = PBString.DefaultValue;
		PBString ls_car = PBString.DefaultValue;
		PBString ls_carlicense = PBString.DefaultValue;
		PBString ls_mac_address = PBString.DefaultValue;
		PBDateTime ldt_createdate = PBDateTime.DefaultValue;
		PBDate ldt_onduty_date = PBDate.DefaultValue;
		PBString l_mac_list = PBString.DefaultValue;
		PBString ls_mac_address_text = PBString.DefaultValue;
		PBString l_var_mac = PBString.DefaultValue;
		if(PBSystemFunctions.IsNull(comp) || PBSystemFunctions.Trim(comp) == new PBString(""))
		{
			return new PBBoolean(false);
		}
		if(PBSystemFunctions.IsNull(u) || PBSystemFunctions.Trim(u) == new PBString(""))
		{
			return new PBBoolean(false);
		}
		ldt_createdate = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));
		// Today's date without time, used to find the calling user's on-duty record for the
		// current day.
		ldt_onduty_date = PBSystemFunctions.Date(PBSystemFunctions.Today());
		l_conn = newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		if((l_conn == new PBString("1")) || (l_conn == new PBString("Transaction already connected")))
		{
			IPBValue[] __PBValue_4 = new IPBValue[] { ls_car, ls_carlicense, ls_mac_address_text };
    		// Takes car, car licence and MAC address from u's on-duty record for today, using the
    		// same style-101 day comparison; these values are copied into the new row.
    		PBSQL.Select( ((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[]
			{
"select top (1)Car,CarLicense,MACAddress  from MsZenveDorOnDuty    where comp_code = "," and UserId = "," and Convert (Date,Convert (VarChar,OnDutyDateTime,101))= "," ",}, new IPBValue[] { comp, u, ldt_onduty_date }), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false )), new IPBValue[] { comp, u, ldt_onduty_date }, __PBValue_4, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);
			ls_car = (PBString)__PBValue_4[0];
			ls_carlicense = (PBString)__PBValue_4[1];
			ls_mac_address_text = (PBString)__PBValue_4[2];
			PBSQL.Commit( ((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
			// OnDutyDateTime and CreateDateTime both get the same current timestamp, UserId is
			// emp, CreateUser is u and Flag is 0. The insert runs whether or not the select above
			// found a row.
			PBSQL.Insert( ((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[]
			{
"insert into MsZenveDorOnDuty (Comp_Code,OnDutyDateTime,UserId,Car,CarLicense,MACAddress,CreateUser,CreateDateTime,Flag)   VALUES (",",",",",",",",",",",",",",",",0)",}, new IPBValue[] { comp, ldt_createdate, emp, ls_car, ls_carlicense, ls_mac_address_text, u, ldt_createdate }), new IPBValue[] { comp, ldt_createdate, emp, ls_car, ls_carlicense, ls_mac_address_text, u, ldt_createdate }, c__webservice.GetCurrentApplication().sqlca);
			// A nonzero SQLCode from the insert gives false; unlike the other writes, no commit
			// follows the insert here.
			if ((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))
			{
				return new PBBoolean(false);
			}
			return new PBBoolean(true);
		}
		else
		{
			return new PBBoolean(false);
		}
	}
}
