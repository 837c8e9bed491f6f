public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject
{

	/// <summary>
	/// Validates the inputs, looks up the sales order number linked to invoice invno for company
	/// comp, then sets a new state on the invoice header, one product line (productcode) and the
	/// linked sales order rows. The status value picks which columns are written. It returns false
	/// when a required input is null or blank, or when the connection result is not accepted.
	/// Otherwise it returns true without checking the outcome of any SQL statement.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("zenvedormarkstatuscheque", new string[] {"string", "string", "string", "string", "string", "string"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBBoolean zenvedormarkstatuscheque(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString invno, Sybase.PowerBuilder.PBString status, Sybase.PowerBuilder.PBString productcode)
	{
		Sybase.PowerBuilder.PBString connectResult = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBDateTime currentTime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		// Filled by the lookup below; it is the SO_No / Order_No key for every sales order update.
		Sybase.PowerBuilder.PBString salesOrderNo = Sybase.PowerBuilder.PBString.DefaultValue;
		// A value made only of spaces trims to "" and is rejected the same way as null, so "   "
		// returns false before any database work; the same rule holds for u, invno and
		// productcode.
		if((System.Boolean) (Sybase.PowerBuilder.PBSystemFunctions.IsNull(comp) | Sybase.PowerBuilder.PBSystemFunctions.Trim(comp) == new Sybase.PowerBuilder.PBString("")))
		{
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		if((System.Boolean) (Sybase.PowerBuilder.PBSystemFunctions.IsNull(u) | Sybase.PowerBuilder.PBSystemFunctions.Trim(u) == new Sybase.PowerBuilder.PBString("")))
		{
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		if((System.Boolean) (Sybase.PowerBuilder.PBSystemFunctions.IsNull(invno) | Sybase.PowerBuilder.PBSystemFunctions.Trim(invno) == new Sybase.PowerBuilder.PBString("")))
		{
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		// A missing status is not rejected but defaulted: null or "" becomes "0", which matches
		// neither "9" nor "1" and therefore takes the last branch.
		if((System.Boolean) (Sybase.PowerBuilder.PBSystemFunctions.IsNull(status) | Sybase.PowerBuilder.PBSystemFunctions.Trim(status) == new Sybase.PowerBuilder.PBString("")))
		{
			status = new Sybase.PowerBuilder.PBString("0");
		}

		// productcode is required even though only the StkInvoiceD updates use it, so a blank
		// product code stops the header updates too.
		if((System.Boolean) (Sybase.PowerBuilder.PBSystemFunctions.IsNull(productcode) | Sybase.PowerBuilder.PBSystemFunctions.Trim(productcode) == new Sybase.PowerBuilder.PBString("")))
		{
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		// Built once and reused for every date column below, so OrderDate, Modify_Date,
		// DeliveryDate and InvDate written in one call all carry the same timestamp.
		currentTime = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Today()), Sybase.PowerBuilder.PBSystemFunctions.Time(Sybase.PowerBuilder.PBSystemFunctions.Now()));
		// The returned text is only checked after the lookup query has already run against the
		// same sqlca transaction.
		connectResult = (Sybase.PowerBuilder.PBString) this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);

		{
			// The single output slot receives the selected SO_No and is copied back into
			// salesOrderNo after the select.
			Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[] {salesOrderNo};
			System.IntPtr rtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
			// The fragments alternate with the values passed in: "select ... comp_code = " + comp
			// + " and order_no = " + invno + " ". This gives three fragments around two values,
			// and each statement below follows the same one-more-fragment-than-values pattern.
			string[] sqlParts = new string[] {"select distinct top (1)SO_No  from stkinvoiceh where comp_code = ", " and order_no = ", " "};
			Sybase.PowerBuilder.DB.DBStatement inputStatement = new Sybase.PowerBuilder.DB.DBStatement(sqlParts, new Sybase.PowerBuilder.IPBValue[] {comp, invno});
			Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(inputStatement, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
			Sybase.PowerBuilder.DB.PBSQL.Select(rtThis, statement, new Sybase.PowerBuilder.IPBValue[] {comp, invno}, outputs, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
			// With top (1), at most one SO_No is taken even if several invoice rows for this order
			// carry different ones.
			salesOrderNo = (Sybase.PowerBuilder.PBString) outputs[0];
		}

		// This commit runs before and regardless of the connection check on the next line.
		Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
		// The updates run only when the connect call returned "1" or the exact text "Transaction
		// already connected". Any other result skips them all and reaches the final return false.
		if((System.Boolean) (connectResult == new Sybase.PowerBuilder.PBString("1") | connectResult == new Sybase.PowerBuilder.PBString("Transaction already connected")))
		{
			// status is compared exactly and was never trimmed, so " 9" fails this test, falls to
			// the last branch and is stored as " 9".
			if((System.Boolean) (status == new Sybase.PowerBuilder.PBString("9")))
			{

				{
					System.IntPtr rtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
					// Eight fragments around seven values. currentTime fills OrderDate,
					// Modify_Date and DeliveryDate, u goes into Modify_By, and PaymentTerms is set
					// to the literal 'CQ'. This affects every header row for comp and invno.
					string[] sqlParts = new string[] {"update StkInvoiceH SET OrderDate = ", ",state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = ", ",PaymentTerms ='CQ' WHERE comp_code = ", " AND order_no = ", " "};
					Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(sqlParts, new Sybase.PowerBuilder.IPBValue[] {currentTime, status, u, currentTime, currentTime, comp, invno});
					Sybase.PowerBuilder.DB.PBSQL.Update(rtThis, statement, new Sybase.PowerBuilder.IPBValue[] {currentTime, status, u, currentTime, currentTime, comp, invno}, c__webservice.GetCurrentApplication().sqlca);
				}

				// The header update is committed on its own before the line update runs.
				Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);

				{
					System.IntPtr rtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
					// Same column values as the header update, minus PaymentTerms, limited to the
					// single product line by the extra productcode condition.
					string[] sqlParts = new string[] {"update StkInvoiceD SET OrderDate = ", ",state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = ", " WHERE comp_code = ", " AND order_no = ", " and productcode = ", " "};
					Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(sqlParts, new Sybase.PowerBuilder.IPBValue[] {currentTime, status, u, currentTime, currentTime, comp, invno, productcode});
					Sybase.PowerBuilder.DB.PBSQL.Update(rtThis, statement, new Sybase.PowerBuilder.IPBValue[] {currentTime, status, u, currentTime, currentTime, comp, invno, productcode}, c__webservice.GetCurrentApplication().sqlca);
				}

				Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);

				{
					System.IntPtr rtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
					// Rows are matched by the looked-up salesOrderNo, not by invno. invno is
					// copied into InvNo and status into InvState. This statement is repeated
					// unchanged in all three branches.
					string[] sqlParts = new string[] {"update StkOtherSalesOrderD SET InvNo = ", ",InvDate = ", ",InvState = ", " Where comp_code = ", " and SO_No = ", " "};
					Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(sqlParts, new Sybase.PowerBuilder.IPBValue[] {invno, currentTime, status, comp, salesOrderNo});
					Sybase.PowerBuilder.DB.PBSQL.Update(rtThis, statement, new Sybase.PowerBuilder.IPBValue[] {invno, currentTime, status, comp, salesOrderNo}, c__webservice.GetCurrentApplication().sqlca);
				}


				{
					System.IntPtr rtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
					// Only the "9" branch updates the sales order header and detail dates. Both
					// use salesOrderNo against Order_No.
					string[] sqlParts = new string[] {"update StkSalesOrderH SET OrderDate = ", " Where comp_code = ", " and Order_No = ", " "};
					Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(sqlParts, new Sybase.PowerBuilder.IPBValue[] {currentTime, comp, salesOrderNo});
					Sybase.PowerBuilder.DB.PBSQL.Update(rtThis, statement, new Sybase.PowerBuilder.IPBValue[] {currentTime, comp, salesOrderNo}, c__webservice.GetCurrentApplication().sqlca);
				}


				{
					System.IntPtr rtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
					string[] sqlParts = new string[] {"update StkSalesOrderD SET OrderDate = ", " Where comp_code = ", " and Order_No = ", " "};
					Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(sqlParts, new Sybase.PowerBuilder.IPBValue[] {currentTime, comp, salesOrderNo});
					Sybase.PowerBuilder.DB.PBSQL.Update(rtThis, statement, new Sybase.PowerBuilder.IPBValue[] {currentTime, comp, salesOrderNo}, c__webservice.GetCurrentApplication().sqlca);
				}
				// No Commit call follows the three sales order updates in this branch before it
				// returns.
				return new Sybase.PowerBuilder.PBBoolean(true);
			}

			else if((System.Boolean) (status == new Sybase.PowerBuilder.PBString("1")))
			{

				{
					// Branch for status "1". It clears the columns that the "9" branch fills:
					// DeliveryDate becomes NULL and PaymentTerms becomes an empty string.
					// OrderDate is left unchanged.
					System.IntPtr rtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
					string[] sqlParts = new string[] {"update StkInvoiceH SET state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = NULL,PaymentTerms ='' WHERE comp_code = ", " AND order_no = ", " "};
					Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(sqlParts, new Sybase.PowerBuilder.IPBValue[] {status, u, currentTime, comp, invno});
					Sybase.PowerBuilder.DB.PBSQL.Update(rtThis, statement, new Sybase.PowerBuilder.IPBValue[] {status, u, currentTime, comp, invno}, c__webservice.GetCurrentApplication().sqlca);
				}

				Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);

				{
					System.IntPtr rtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
					// The line update clears DeliveryDate for the one product line, the same way
					// the header update does.
					string[] sqlParts = new string[] {"update StkInvoiceD SET state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = NULL WHERE comp_code = ", " AND order_no = ", " and productcode = ", " "};
					Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(sqlParts, new Sybase.PowerBuilder.IPBValue[] {status, u, currentTime, comp, invno, productcode});
					Sybase.PowerBuilder.DB.PBSQL.Update(rtThis, statement, new Sybase.PowerBuilder.IPBValue[] {status, u, currentTime, comp, invno, productcode}, c__webservice.GetCurrentApplication().sqlca);
				}

				Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);

				{
					System.IntPtr rtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
					// Unlike the "9" branch, this branch changes no sales order header or detail
					// dates; only the StkOtherSalesOrderD invoice link is refreshed.
					string[] sqlParts = new string[] {"update StkOtherSalesOrderD SET InvNo = ", ",InvDate = ", ",InvState = ", " Where comp_code = ", " and SO_No = ", " "};
					Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(sqlParts, new Sybase.PowerBuilder.IPBValue[] {invno, currentTime, status, comp, salesOrderNo});
					Sybase.PowerBuilder.DB.PBSQL.Update(rtThis, statement, new Sybase.PowerBuilder.IPBValue[] {invno, currentTime, status, comp, salesOrderNo}, c__webservice.GetCurrentApplication().sqlca);
				}
			}
			else
			{

				{
					// Any other status, including the defaulted "0", only writes state, Modify_By
					// and Modify_Date. Dates and payment terms are left as they were.
					System.IntPtr rtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
					string[] sqlParts = new string[] {"update StkInvoiceH SET state = ", ",Modify_By = ", ",Modify_Date = ", " WHERE comp_code = ", " AND order_no = ", " "};
					Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(sqlParts, new Sybase.PowerBuilder.IPBValue[] {status, u, currentTime, comp, invno});
					Sybase.PowerBuilder.DB.PBSQL.Update(rtThis, statement, new Sybase.PowerBuilder.IPBValue[] {status, u, currentTime, comp, invno}, c__webservice.GetCurrentApplication().sqlca);
				}

				Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);

				{
					System.IntPtr rtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
					// The same three columns are written for the single product line, matched by
					// comp, invno and productcode.
					string[] sqlParts = new string[] {"update StkInvoiceD SET state = ", ",Modify_By = ", ",Modify_Date = ", " WHERE comp_code = ", " AND order_no = ", " and productcode = ", " "};
					Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(sqlParts, new Sybase.PowerBuilder.IPBValue[] {status, u, currentTime, comp, invno, productcode});
					Sybase.PowerBuilder.DB.PBSQL.Update(rtThis, statement, new Sybase.PowerBuilder.IPBValue[] {status, u, currentTime, comp, invno, productcode}, c__webservice.GetCurrentApplication().sqlca);
				}

				Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);

				{
					System.IntPtr rtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
					string[] sqlParts = new string[] {"update StkOtherSalesOrderD SET InvNo = ", ",InvDate = ", ",InvState = ", " Where comp_code = ", " and SO_No = ", " "};
					Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(sqlParts, new Sybase.PowerBuilder.IPBValue[] {invno, currentTime, status, comp, salesOrderNo});
					Sybase.PowerBuilder.DB.PBSQL.Update(rtThis, statement, new Sybase.PowerBuilder.IPBValue[] {invno, currentTime, status, comp, salesOrderNo}, c__webservice.GetCurrentApplication().sqlca);
				}

			}
			// Reached after the "1" branch or the last branch. Like the "9" branch it reports true
			// without inspecting the update results.
			return new Sybase.PowerBuilder.PBBoolean(true);
		}

		// Only reached when the connection result was rejected, after the lookup select and its
		// commit have already run.
		return new Sybase.PowerBuilder.PBBoolean(false);
	}
}
