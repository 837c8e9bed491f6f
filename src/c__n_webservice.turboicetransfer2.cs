/*
 * Records a two-sided stock transfer as two invoice documents in one call. It first checks the
 * company and user codes and fills in default quantities and a default product code, then connects
 * using d. It loops twice, and each pass takes a new SINV number from getautono and writes one
 * StkInvoiceH header row and one StkInvoiceD detail row. The first pass books the negated quantity
 * of the requested product against district; the second books qty2 of a fixed product against
 * district2. A failed insert rolls back and returns false.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
public partial class c__n_webservice:PBNonVisualObject
{
#region function
	[PBFunctionAttribute("turboicetransfer2",new string[]{"string","string","string","string","string","string","string","string"})]
	public virtual PBBoolean turboicetransfer2(PBString d, PBString comp, PBString u, PBString pcode, PBString district, PBString qty, PBString district2, PBString qty2)
	{
		// i is both the pass counter and the ItemNo bound into each detail row, so the first
		// detail row gets ItemNo 1 and the second gets 2.
		PBInt i = 0;
		PBString err_text = PBString.DefaultValue;
		PBString ls_rqsttype = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		PBString ls_pono = PBString.DefaultValue;
		PBString ls_salesperson = PBString.DefaultValue;
		PBString ls_cuscode = PBString.DefaultValue;
		PBString ls_cusname = PBString.DefaultValue;
		PBString ls_cusAddr = PBString.DefaultValue;
		PBString ls_address = PBString.DefaultValue;
		PBString ls_DeliverTo = PBString.DefaultValue;
		PBString ls_uom = PBString.DefaultValue;
		PBString ls_remark = PBString.DefaultValue;
		PBString ls_curr = PBString.DefaultValue;
		PBDateTime ldt_orderdate = PBDateTime.DefaultValue;
		PBDecimal ld_price = new PBDecimal(0);
		PBDecimal ld_discount = new PBDecimal(0);
		PBDecimal ld_discount2 = new PBDecimal(0);
		PBDecimal ld_amt = new PBDecimal(0);
		// Company and user are required: if either is null or blank, the method returns false
		// before it touches the database.
		if(PBSystemFunctions.IsNull(comp) | PBSystemFunctions.Trim(comp) == new PBString("")) 
		{
			return new PBBoolean(false);
		}
		if(PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim(u) == new PBString("")) 
		{
			return new PBBoolean(false);
		}
		// A null or blank quantity becomes "1".
		if(PBSystemFunctions.IsNull(qty) | PBSystemFunctions.Trim(qty) == new PBString("")) 
		{
			qty = new PBString("1");
		}
		// qty2 copies qty before the first pass negates it. For example, with qty "3" and qty2
		// blank, the two detail rows carry -3 and 3.
		if(PBSystemFunctions.IsNull(qty2) | PBSystemFunctions.Trim(qty2) == new PBString("")) 
		{
			qty2 = qty;
		}
		// The default product code applies only to the first pass, because the second pass always
		// replaces pcode.
		if(PBSystemFunctions.IsNull(pcode) | PBSystemFunctions.Trim(pcode) == new PBString("")) 
		{
			pcode = new PBString("包裝冰");
		}
		// A single timestamp built from today's date and the current time serves as the order,
		// create and modify date in both passes, and is also passed to getautono.
		ldt_orderdate = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));
		// The returned text is checked on each pass; only "1" or "Transaction already connected"
		// allow the inserts to run.
		err_text = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		for(i = 1; i <= 2; i = i + 1)
		{
			// getautono runs on each pass, so the outgoing and incoming documents get separate
			// order numbers.
			ls_pono = this.getautono(d, comp, new PBString("SINV"), ldt_orderdate);
			IPBValue[] selectKeys = new IPBValue[]{(IPBValue)comp, (IPBValue)pcode};
			IPBValue[] selectInto = new IPBValue[]{(IPBValue)ls_desc, (IPBValue)ls_uom};
			// Looks up the description and unit for comp and pcode. On the first pass the
			// description found here is the one written to the detail row's PDesc.
			DBStatement selectStatement = new DBStatement(new DBStatement(new string[]{"select DISTINCT PDesc,Unit     from StkPInf with (nolock)   WHERE (Comp_Code = ", ")AND (ProductCode = ", ")"}, selectKeys), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
			PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, selectStatement, selectKeys, selectInto, new PBDataType[]{PBDataType.String, PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
			ls_desc = (PBString)(object)selectInto[0];
			ls_uom = (PBString)(object)selectInto[1];
			// On the second pass this commit also makes the first pass's header and detail rows
			// permanent, so a later rollback only undoes the second pair.
			PBSQL.Commit(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
			// These fields are reset on every pass. The customer code is taken from the user code
			// u, and the currency is fixed to HKD.
			ld_discount = new PBDecimal(0);
			ls_remark = new PBString("");
			ls_salesperson = new PBString("");
			ld_amt = new PBDecimal(0);
			ld_price = new PBDecimal(0);
			ls_cuscode = u;
			ls_cusAddr = new PBString("");
			ls_address = new PBString("");
			ls_DeliverTo = new PBString("");
			ls_curr = new PBString("HKD");
			ls_uom = new PBString("PCS");
			ls_rqsttype = new PBString("COMP");
			if(i == new PBInt(1))
			{
				// This runs on the first pass only, so the quantity is negated once. For example,
				// "3" goes through Dec to 3, times -1 gives -3, and String turns it back into
				// "-3".
				qty = PBSystemFunctions.String(PBSystemFunctions.Dec(qty) * new PBDecimal(-1));
			}
			if(i == new PBInt(2))
			{
				// The second pass sets the product code, description and unit to fixed values,
				// whatever the lookup returned.
				pcode = new PBString("街市冰");
			}
			if(i == new PBInt(2))
			{
				ls_desc = new PBString("街市冰");
			}
			if(i == new PBInt(2))
			{
				ls_uom = new PBString("BOX");
			}
			// Any other connection result makes the first pass return false with nothing inserted.
			if(err_text == new PBString("1") | err_text == new PBString("Transaction already connected"))
			{
				if(i == new PBInt(1))
				{
					// Values are bound in order between the literal fragments of the statement, so
					// the array order must match the placeholder order. The first header carries
					// district in its last slot.
					IPBValue[] headerValues = new IPBValue[]{(IPBValue)comp, (IPBValue)ls_pono, (IPBValue)(object)ldt_orderdate, (IPBValue)ls_salesperson, (IPBValue)ls_DeliverTo, (IPBValue)ls_rqsttype, (IPBValue)ls_cusname, (IPBValue)ls_cuscode, (IPBValue)(object)ldt_orderdate, (IPBValue)u, (IPBValue)(object)ldt_orderdate, (IPBValue)ls_curr, (IPBValue)(object)ld_amt, (IPBValue)(object)ld_amt, (IPBValue)(object)ld_amt, (IPBValue)ls_remark, (IPBValue)(object)ld_discount, (IPBValue)ls_cusAddr, (IPBValue)ls_address, (IPBValue)district};
					// A negative SQLCode after any insert counts as failure, and the shared
					// transaction is rolled back before returning false.
					PBSQL.Insert(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new string[]{"insert into StkInvoiceH (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amount,SubTotal,TotalAmt,PaymentTerms,Remark,Discount1,cusdeladdr1,cusAddr1,cusDistrict)values (", ",'SINV',2014,1,", ",0,", ",'APPS',", ",", ",'HK',", ",", ",0,", ",", ",", ",", ",", ",", ",", ",", ",'COD',", ",", ",", ",", ",", ")"}, headerValues), headerValues, c__webservice.GetCurrentApplication().sqlca);
					if(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0))
					{
						PBSQL.Rollback(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
						return new PBBoolean(false);
					}
					// The first detail row uses the negated qty and ItemNo 1.
					IPBValue[] detailValues = new IPBValue[]{(IPBValue)comp, (IPBValue)ls_pono, (IPBValue)(object)ldt_orderdate, (IPBValue)ls_salesperson, (IPBValue)ls_DeliverTo, (IPBValue)ls_rqsttype, (IPBValue)ls_cusname, (IPBValue)ls_cuscode, (IPBValue)(object)ldt_orderdate, (IPBValue)u, (IPBValue)(object)ldt_orderdate, (IPBValue)ls_curr, (IPBValue)(object)ld_amt, (IPBValue)(object)i, (IPBValue)pcode, (IPBValue)pcode, (IPBValue)ls_desc, (IPBValue)qty, (IPBValue)(object)ld_price, (IPBValue)ls_uom, (IPBValue)(object)ld_discount, (IPBValue)(object)ld_discount2, (IPBValue)ls_remark};
					// Only this detail insert adds the Ref5 column, filled with the literal marker
					// at the end of the statement.
					PBSQL.Insert(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new string[]{"insert into StkInvoiceD (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amt,ItemNo,ProductID,ProductCode,PDesc,Qty,Price,Unit,Discount,Discount2,Remark,Ref5)values (", ",'SINV',2014,1,", ",0,", ",'APPS',", ",", ",'HK',", ",", ",0,", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",\"TRANSFERICE2\")"}, detailValues), detailValues, c__webservice.GetCurrentApplication().sqlca);
					if(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0))
					{
						PBSQL.Rollback(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
						return new PBBoolean(false);
					}
				}
				else
				{
					// The second header matches the first apart from its order number and its
					// final slot, which is district2.
					IPBValue[] headerValues = new IPBValue[]{(IPBValue)comp, (IPBValue)ls_pono, (IPBValue)(object)ldt_orderdate, (IPBValue)ls_salesperson, (IPBValue)ls_DeliverTo, (IPBValue)ls_rqsttype, (IPBValue)ls_cusname, (IPBValue)ls_cuscode, (IPBValue)(object)ldt_orderdate, (IPBValue)u, (IPBValue)(object)ldt_orderdate, (IPBValue)ls_curr, (IPBValue)(object)ld_amt, (IPBValue)(object)ld_amt, (IPBValue)(object)ld_amt, (IPBValue)ls_remark, (IPBValue)(object)ld_discount, (IPBValue)ls_cusAddr, (IPBValue)ls_address, (IPBValue)district2};
					PBSQL.Insert(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new string[]{"insert into StkInvoiceH (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amount,SubTotal,TotalAmt,PaymentTerms,Remark,Discount1,cusdeladdr1,cusAddr1,cusDistrict)values (", ",'SINV',2014,1,", ",0,", ",'APPS',", ",", ",'HK',", ",", ",0,", ",", ",", ",", ",", ",", ",", ",", ",'COD',", ",", ",", ",", ",", ")"}, headerValues), headerValues, c__webservice.GetCurrentApplication().sqlca);
					if(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0))
					{
						PBSQL.Rollback(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
						return new PBBoolean(false);
					}
					// The second detail row carries qty2, the fixed product and ItemNo 2.
					IPBValue[] detailValues = new IPBValue[]{(IPBValue)comp, (IPBValue)ls_pono, (IPBValue)(object)ldt_orderdate, (IPBValue)ls_salesperson, (IPBValue)ls_DeliverTo, (IPBValue)ls_rqsttype, (IPBValue)ls_cusname, (IPBValue)ls_cuscode, (IPBValue)(object)ldt_orderdate, (IPBValue)u, (IPBValue)(object)ldt_orderdate, (IPBValue)ls_curr, (IPBValue)(object)ld_amt, (IPBValue)(object)i, (IPBValue)pcode, (IPBValue)pcode, (IPBValue)ls_desc, (IPBValue)qty2, (IPBValue)(object)ld_price, (IPBValue)ls_uom, (IPBValue)(object)ld_discount, (IPBValue)(object)ld_discount2, (IPBValue)ls_remark};
					// This statement has no Ref5 column, so detailValues has the same 23 entries
					// as the first detail insert.
					PBSQL.Insert(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new string[]{"insert into StkInvoiceD (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amt,ItemNo,ProductID,ProductCode,PDesc,Qty,Price,Unit,Discount,Discount2,Remark)values (", ",'SINV',2014,1,", ",0,", ",'APPS',", ",", ",'HK',", ",", ",0,", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ")"}, detailValues), detailValues, c__webservice.GetCurrentApplication().sqlca);
					if(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0))
					{
						PBSQL.Rollback(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
						return new PBBoolean(false);
					}
					// Success is reported only after both pairs of inserts are committed.
					PBSQL.Commit(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
					return new PBBoolean(true);
				}
			}
			else
			{
				return new PBBoolean(false);
			}
		}
		return PBBoolean.DefaultValue;
	}
#endregion
}
