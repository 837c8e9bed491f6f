/*
 * Sets the delivery state of one invoice line and of the sales order linked to it. The method
 * checks its inputs, connects through newconnectdb, and reads the sales order number stored on the
 * invoice header. It then updates invoice header and detail rows, and the matching sales order
 * rows, according to the status code. Status "9" stamps order and delivery dates and also touches
 * the sales order header and detail. Status "1" clears the delivery date. Any other value only
 * records state and modifier.
 */
using global::System;
using global::System.Collections;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Text;
using global::System.Threading.Tasks;
using global::Sybase.PowerBuilder;
using global::Sybase.PowerBuilder.DB;
using global::Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{
	/// <summary>
	/// Registers the method under its lowercase name as a public function with six string
	/// arguments, in the same order as the C# parameters.
	/// </summary>
	[PBFunction("zenvedormarkstatus", new string[]
	{
		"string",
		"string",
		"string",
		"string",
		"string",
		"string"
	}, PBModifier.Empty, PBFunctionType.PublicFunc)]
	public virtual PBBoolean zenvedormarkstatus(PBString d, PBString comp, PBString u, PBString invno, PBString status, PBString productcode)
	{
		PBString connectResult = PBString.DefaultValue;
		PBString salesOrderNo = PBString.DefaultValue;
		// comp, u, invno and productcode are required: a null or whitespace-only value returns
		// false before any connection or query.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)comp) | PBSystemFunctions.Trim(comp) == new PBString("")))
		{
			return new PBBoolean(value: false);
		}
		if ((bool)(PBSystemFunctions.IsNull((PBAny)u) | PBSystemFunctions.Trim(u) == new PBString("")))
		{
			return new PBBoolean(value: false);
		}
		if ((bool)(PBSystemFunctions.IsNull((PBAny)invno) | PBSystemFunctions.Trim(invno) == new PBString("")))
		{
			return new PBBoolean(value: false);
		}
		// A blank status is not rejected but becomes "0", which falls through to the final else
		// branch.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)status) | PBSystemFunctions.Trim(status) == new PBString("")))
		{
			status = new PBString("0");
		}
		if ((bool)(PBSystemFunctions.IsNull((PBAny)productcode) | PBSystemFunctions.Trim(productcode) == new PBString("")))
		{
			return new PBBoolean(value: false);
		}
		// One timestamp is built from today's date and the current time and reused for every date
		// column, so all rows written in one call carry the same value.
		PBDateTime now = PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)PBSystemFunctions.Today()), PBSystemFunctions.Time((PBAny)PBSystemFunctions.Now()));
		// d is passed to newconnectdb along with the application's shared sqlca transaction; the
		// result is tested only after the lookup below has run.
		connectResult = newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// ins is the output buffer for the single string column returned by the select, read back
		// from slot 0 afterwards.
		IPBValue[] ins = new IPBValue[1] { salesOrderNo };
		// comp and invno are bound between the SQL fragments; distinct with top (1) yields at most
		// one SO_No for the company and invoice.
		PBSQL.Select(PBSession.CurrentSession.RTThis, new DBStatement(new DBStatement(new string[3] { "select distinct top (1)SO_No  from stkinvoiceh where comp_code = ", " and order_no = ", " " }, new IPBValue[2] { comp, invno }), new DBOutputVarInfo[1]
		{
			new DBOutputVarInfo(@byte: false)
		}), new IPBValue[2] { comp, invno }, ins, new PBDataType[1] { PBDataType.PBString }, c__webservice.GetCurrentApplication().sqlca);
		salesOrderNo = (PBString)ins[0];
		PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
		// Both "1" and "Transaction already connected" count as a usable connection; any other
		// result skips every update and returns false.
		if ((bool)(connectResult == new PBString("1") | connectResult == new PBString("Transaction already connected")))
		{
			if ((bool)(status == new PBString("9")))
			{
				// Status "9" sets OrderDate, Modify_Date and DeliveryDate on the invoice header to
				// the same timestamp.
				PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[8] { "update StkInvoiceH SET OrderDate = ", ",state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = ", " WHERE comp_code = ", " AND order_no = ", " " }, new IPBValue[7] { now, status, u, now, now, comp, invno }), new IPBValue[7] { now, status, u, now, now, comp, invno }, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
				// The detail update is also filtered by productcode, so only that product's line
				// changes while the header update covers the whole invoice.
				PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[9] { "update StkInvoiceD SET OrderDate = ", ",state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = ", " WHERE comp_code = ", " AND order_no = ", " and productcode = ", " " }, new IPBValue[8] { now, status, u, now, now, comp, invno, productcode }), new IPBValue[8] { now, status, u, now, now, comp, invno, productcode }, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
				// The sales order tables are keyed on salesOrderNo from the lookup rather than
				// invno; these three updates are not followed by a commit in this method.
				PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[6] { "update StkOtherSalesOrderD SET InvNo = ", ",InvDate = ", ",InvState = ", " Where comp_code = ", " and SO_No = ", " " }, new IPBValue[5] { invno, now, status, comp, salesOrderNo }), new IPBValue[5] { invno, now, status, comp, salesOrderNo }, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[4] { "update StkSalesOrderH SET OrderDate = ", " Where comp_code = ", " and Order_No = ", " " }, new IPBValue[3] { now, comp, salesOrderNo }), new IPBValue[3] { now, comp, salesOrderNo }, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[4] { "update StkSalesOrderD SET OrderDate = ", " Where comp_code = ", " and Order_No = ", " " }, new IPBValue[3] { now, comp, salesOrderNo }), new IPBValue[3] { now, comp, salesOrderNo }, c__webservice.GetCurrentApplication().sqlca);
			}
			else if ((bool)(status == new PBString("1")))
			{
				// Status "1" sets DeliveryDate to NULL and empties PaymentTerms on the header
				// instead of stamping dates.
				PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[6] { "update StkInvoiceH SET state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = NULL,PaymentTerms ='' WHERE comp_code = ", " AND order_no = ", " " }, new IPBValue[5] { status, u, now, comp, invno }), new IPBValue[5] { status, u, now, comp, invno }, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
				// The detail line gets the same NULL delivery date but has no PaymentTerms change.
				PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[7] { "update StkInvoiceD SET state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = NULL WHERE comp_code = ", " AND order_no = ", " and productcode = ", " " }, new IPBValue[6] { status, u, now, comp, invno, productcode }), new IPBValue[6] { status, u, now, comp, invno, productcode }, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[6] { "update StkOtherSalesOrderD SET InvNo = ", ",InvDate = ", ",InvState = ", " Where comp_code = ", " and SO_No = ", " " }, new IPBValue[5] { invno, now, status, comp, salesOrderNo }), new IPBValue[5] { invno, now, status, comp, salesOrderNo }, c__webservice.GetCurrentApplication().sqlca);
			}
			else
			{
				// Any other status, including the "0" default, updates only state, Modify_By and
				// Modify_Date.
				PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[6] { "update StkInvoiceH SET state = ", ",Modify_By = ", ",Modify_Date = ", " WHERE comp_code = ", " AND order_no = ", " " }, new IPBValue[5] { status, u, now, comp, invno }), new IPBValue[5] { status, u, now, comp, invno }, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[7] { "update StkInvoiceD SET state = ", ",Modify_By = ", ",Modify_Date = ", " WHERE comp_code = ", " AND order_no = ", " and productcode = ", " " }, new IPBValue[6] { status, u, now, comp, invno, productcode }), new IPBValue[6] { status, u, now, comp, invno, productcode }, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
				// Every branch writes the invoice number, date and status onto the linked sales
				// order detail.
				PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[6] { "update StkOtherSalesOrderD SET InvNo = ", ",InvDate = ", ",InvState = ", " Where comp_code = ", " and SO_No = ", " " }, new IPBValue[5] { invno, now, status, comp, salesOrderNo }), new IPBValue[5] { invno, now, status, comp, salesOrderNo }, c__webservice.GetCurrentApplication().sqlca);
			}
			// The result reflects only the connection check; the outcome of each update is not
			// examined here.
			return new PBBoolean(value: true);
		}
		return new PBBoolean(value: false);
	}
}
