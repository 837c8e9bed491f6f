/*
 * Updates one product line on an existing sales order and its invoice, and recalculates the header
 * totals, as a web-service call that returns the invoice number inside a `<string>` wrapper. It
 * validates the caller's inputs, connects to the database named by `d`, and picks an invoice
 * number. It then reads the product price for the sales order, plus the previous invoiced quantity
 * and invoice amount. From these it derives a new header amount and writes it to both headers,
 * then writes the new quantity and line amount to both detail tables. Each statement is committed
 * on its own, so a failure partway leaves the earlier writes in place.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{

	/// <summary>
	/// Takes seven strings and returns `&lt;string&gt;invoice-no&lt;/string&gt;` on success. On a
	/// failed check or connection it returns `&lt;string&gt;&lt;/string&gt;`. `qty` must parse as a
	/// decimal because it is used both in arithmetic through `Dec` and as a bound update value.
	/// </summary>
	[PBFunctionAttribute("zenvedormodifyinvoice", new string[] {"string","string","string","string","string","string","string"}, PBModifier.NoModifier, PBFunctionType.Function)]
	public virtual PBString zenvedormodifyinvoice(PBString d, PBString comp, PBString u, PBString productcode, PBString sono, PBString invno, PBString qty)
	{
		// Holds the status text from `newconnectdb`; only "1" or "Transaction already connected"
		// lets the updates run.
		PBString l__ret = PBString.DefaultValue;
		PBString l_s_order_no = PBString.DefaultValue;
		PBString l_s_cuscode = PBString.DefaultValue;
		PBString l_s_descripton = PBString.DefaultValue;
		PBString l_s_prod_code = PBString.DefaultValue;
		PBString l_s_cusname = PBString.DefaultValue;
		PBString l_s_district = PBString.DefaultValue;
		PBString l_s_street = PBString.DefaultValue;
		PBString l_s_timeperiod = PBString.DefaultValue;
		PBDateTime l_ldt_invdate = PBDateTime.DefaultValue;
		// Reused for two values: first the recalculated header amount, then, after the header
		// updates, the new line amount.
		PBDecimal l_l_amt = new PBDecimal(0);
		PBDecimal l_l_amt_last = new PBDecimal(0);
		PBDecimal l_l_price = new PBDecimal(0);
		PBDecimal l_ldc_qty_last = new PBDecimal(0);
		PBDecimal l_ldc_amt_last = new PBDecimal(0);
		PBDecimal l_ldc_qty_invoice = new PBDecimal(0);
		// `comp` and `u` must be non-null and non-blank, otherwise nothing is read or written.
		if ((PBSystemFunctions.IsNull(comp)) || (PBSystemFunctions.Trim(comp) == new PBString(""))) 
		{
			return (new PBString("<string>") + (new PBString("")) + (new PBString("</string>")));
		}
		if ((PBSystemFunctions.IsNull(u)) || (PBSystemFunctions.Trim(u) == new PBString(""))) 
		{
			return (new PBString("<string>") + (new PBString("")) + (new PBString("</string>")));
		}
		// The current date and time are combined into one timestamp; it is used only when an
		// invoice number has to be generated.
		l_ldt_invdate = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()),PBSystemFunctions.Time(PBSystemFunctions.Now()));
		l__ret = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// A blank or null `invno` gets a new number from `getautono` with the "SINV" prefix and
		// today's timestamp; otherwise the caller's invoice number is used as is.
		if ((PBSystemFunctions.IsNull(invno)) || (PBSystemFunctions.Trim(invno) == new PBString(""))) 
		{
			l_s_order_no = this.getautono(d, comp, new PBString("SINV"), l_ldt_invdate);
		}
		else
		{
			l_s_order_no = invno;
		}

		var __binding0 = new IPBValue[] {l_s_prod_code, l_s_descripton, l_s_cuscode, l_s_cusname, l_l_price, l_s_district, l_s_street, l_s_timeperiod} ;
		// Reads one row of product and customer details for the sales order; of these, only
		// `Price` feeds the later arithmetic. If no row matches, the bound variables keep their
		// defaults.
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[] {"select DISTINCT Top (1)ProductCode,Description,CusCode,CusName,Price,District,Street,TimePeriod     from ZenveDorOrderDetail with (nolock)   WHERE comp_code = ", " and sono = ", " "}, new IPBValue[] {(PBString) comp, (PBString) sono}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {(PBString) comp, (PBString) sono} , __binding0 ,  new PBDataType[] {PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType, PBDataType.DecimalType, PBDataType.StringType, PBDataType.StringType, PBDataType.StringType}, c__webservice.GetCurrentApplication().sqlca);
		l_s_prod_code = (PBString) __binding0[0];
		l_s_descripton = (PBString) __binding0[1];
		l_s_cuscode = (PBString) __binding0[2];
		l_s_cusname = (PBString) __binding0[3];
		l_l_price = (PBDecimal) __binding0[4];
		l_s_district = (PBString) __binding0[5];
		l_s_street = (PBString) __binding0[6];
		l_s_timeperiod = (PBString) __binding0[7];
		// Each read and write is followed by its own commit, so no statement in this method shares
		// a transaction with another.
		PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
		l_l_amt.AssignFrom(new PBDecimal(0));
		l_l_amt_last.AssignFrom(new PBDecimal(0));
		var __binding1 = new IPBValue[] {l_ldc_qty_last} ;
		// Reads the quantity currently invoiced for this product on the chosen invoice number.
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[] {"select top (1)qty  from stkinvoiced where comp_code = ", " and productcode = ", " and order_no = ", " "}, new IPBValue[] {(PBString) comp, (PBString) productcode, (PBString) l_s_order_no}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {(PBString) comp, (PBString) productcode, (PBString) l_s_order_no} , __binding1 ,  new PBDataType[] {PBDataType.DecimalType}, c__webservice.GetCurrentApplication().sqlca);
		l_ldc_qty_last = (PBDecimal) __binding1[0];
		PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
		// A missing or non-positive previous quantity counts as zero, so the difference below is
		// taken against 0.
		if ((PBSystemFunctions.IsNull(l_ldc_qty_last)) || (l_ldc_qty_last <= new PBDecimal(0))) 
		{
			l_ldc_qty_last.AssignFrom(new PBDecimal(0));
		}
		var __binding2 = new IPBValue[] {l_ldc_amt_last} ;
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[] {"select Top (1)Amount  from stkinvoiceH with (nolock)where comp_code = ", " and order_no = ", " "}, new IPBValue[] {(PBString) comp, (PBString) l_s_order_no}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {(PBString) comp, (PBString) l_s_order_no} , __binding2 ,  new PBDataType[] {PBDataType.DecimalType}, c__webservice.GetCurrentApplication().sqlca);
		l_ldc_amt_last = (PBDecimal) __binding2[0];
		PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
		// Without a positive existing invoice amount, the header amount stays 0. Otherwise the old
		// amount is shifted by the quantity change times price. For example, amount 500, old qty
		// 5, price 20: new qty 8 gives 500 + 3×20 = 560, and new qty 3 gives 500 − 2×20 = 460.
		if ((PBSystemFunctions.IsNull(l_ldc_amt_last)) || (l_ldc_amt_last <= new PBDecimal(0))) 
		{
			l_ldc_amt_last.AssignFrom(new PBDecimal(0));
		}
		else if (PBSystemFunctions.Dec(qty) > l_ldc_qty_last)
		{
			l_l_amt.AssignFrom(l_ldc_amt_last + ((PBSystemFunctions.Dec(qty) - l_ldc_qty_last) * l_l_price));
		}
		else
		{
			// Also reached when the new quantity equals the old one; the difference is then 0, so
			// the amount is unchanged.
			l_l_amt.AssignFrom(l_ldc_amt_last - ((l_ldc_qty_last - PBSystemFunctions.Dec(qty)) * l_l_price));
		}
		// Writes happen only when the connection step reported success or an already-open
		// transaction.
		if ((l__ret == new PBString("1")) || (l__ret == new PBString("Transaction already connected"))) 
		{
			// The sales order header is keyed by `sono`, while the invoice header below is keyed
			// by the invoice number. The same amount goes into `amount`, `subtotal` and `totalamt`
			// of both.
			PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"update StkSalesOrderH set amount = ", ",subtotal = ", ",totalamt = ", " where comp_code = ", " and order_no = ", " "}, new IPBValue[] {l_l_amt, l_l_amt, l_l_amt, (PBString) comp, (PBString) sono}), new IPBValue[] {l_l_amt, l_l_amt, l_l_amt, (PBString) comp, (PBString) sono} , c__webservice.GetCurrentApplication().sqlca);
			PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
			PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"update StkInvoiceH set amount = ", ",subtotal = ", ",totalamt = ", " where comp_code = ", " and order_no = ", " "}, new IPBValue[] {l_l_amt, l_l_amt, l_l_amt, (PBString) comp, (PBString) l_s_order_no}), new IPBValue[] {l_l_amt, l_l_amt, l_l_amt, (PBString) comp, (PBString) l_s_order_no} , c__webservice.GetCurrentApplication().sqlca);
			PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
			l_l_amt.AssignFrom(new PBDecimal(0));
			// From here `l_l_amt` is the line amount: for example, qty "8" at price 20 gives 160.
			l_l_amt.AssignFrom(PBSystemFunctions.Dec(qty) * l_l_price);
			var __binding3 = new IPBValue[] {l_ldc_qty_invoice} ;
			// `qty2` on the sales order line is read to see whether the line's quantity has been
			// saved before.
			PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[] {"select top (1)qty2  from stksalesorderd with (nolock)where comp_code = ", " and order_no = ", " and productcode = ", " "}, new IPBValue[] {(PBString) comp, (PBString) sono, (PBString) productcode}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {(PBString) comp, (PBString) sono, (PBString) productcode} , __binding3 ,  new PBDataType[] {PBDataType.DecimalType}, c__webservice.GetCurrentApplication().sqlca);
			l_ldc_qty_invoice = (PBDecimal) __binding3[0];
			PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
			// When `qty2` is empty or non-positive, the current `qty` is first copied into `qty2`,
			// and only then is `qty` overwritten. This order keeps the pre-change quantity;
			// reversing it would store the new quantity in `qty2`.
			if ((PBSystemFunctions.IsNull(l_ldc_qty_invoice)) || (l_ldc_qty_invoice <= new PBDecimal(0))) 
			{
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"update StkSalesOrderD set qty2 = qty where comp_code = ", " and order_no = ", " and productcode = ", " "}, new IPBValue[] {(PBString) comp, (PBString) sono, (PBString) productcode}), new IPBValue[] {(PBString) comp, (PBString) sono, (PBString) productcode} , c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"update StkSalesOrderD set qty = ", ",amt = ", " where comp_code = ", " and order_no = ", " and productcode = ", " "}, new IPBValue[] {qty, l_l_amt, comp, sono, productcode}), new IPBValue[] {qty, l_l_amt, comp, sono, productcode} , c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
			}
			else
			{
				// When `qty2` already holds a positive value, it is left as is and only the
				// quantity and amount change.
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"update StkSalesOrderD set qty = ", ",amt = ", " where comp_code = ", " and order_no = ", " and productcode = ", " "}, new IPBValue[] {qty, l_l_amt, comp, sono, productcode}), new IPBValue[] {qty, l_l_amt, comp, sono, productcode} , c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
			}
			// The invoice line for the same product receives the same quantity and line amount as
			// the sales order line.
			PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"update StkInvoiceD set qty = ", ",amt = ", " where comp_code = ", " and order_no = ", " and productcode = ", " "}, new IPBValue[] {qty, l_l_amt, comp, l_s_order_no, productcode}), new IPBValue[] {qty, l_l_amt, comp, l_s_order_no, productcode} , c__webservice.GetCurrentApplication().sqlca);
			PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
			return (new PBString("<string>") + (l_s_order_no) + (new PBString("</string>")));
		}
		// Reached when the connection status was anything else; no rows were written.
		return (new PBString("<string></string>"));
	}
}
