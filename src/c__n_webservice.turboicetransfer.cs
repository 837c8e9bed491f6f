/*
 * Records a stock transfer as two SINV invoices, each a header row in StkInvoiceH plus one detail
 * row in StkInvoiceD. The company code and user must be non-blank, and missing quantities and
 * product code get defaults. One connection is opened from d and then a two-pass loop runs: pass 1
 * writes the quantity negated under district, and pass 2 writes qty2 under district2. Each pass
 * draws a fresh order number from getautono. It returns false on blank input, a failed connection
 * or any failed insert (after a rollback), and true only once pass 2 is committed.
 */
using Sybase.PowerBuilder;
using System;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject
{
	#region defined function turboicetransfer
	/// <summary>
	/// The eight parameters are all strings. comp and u are required, while qty, qty2 and pcode
	/// fall back to defaults when null or blank.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("turboicetransfer", new string[]{"string","string","string","string","string","string","string","string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBBoolean 
	turboicetransfer(Sybase.PowerBuilder.PBString d,Sybase.PowerBuilder.PBString comp,Sybase.PowerBuilder.PBString u,Sybase.PowerBuilder.PBString pcode,Sybase.PowerBuilder.PBString district,Sybase.PowerBuilder.PBString qty,Sybase.PowerBuilder.PBString district2,Sybase.PowerBuilder.PBString qty2)
	{

		PBString conn_status= PBString.DefaultValue ;

		// Reassigned on every pass, so the two invoices get different order numbers.
		PBString ordno= PBString.DefaultValue ;

		PBString pdesc= PBString.DefaultValue ;

		PBString remark= PBString.DefaultValue ;

		PBString unit= PBString.DefaultValue ;

		PBString warehouse= PBString.DefaultValue ;

		PBString cusdeladdr= PBString.DefaultValue ;

		PBString ref6= PBString.DefaultValue ;

		PBString ccycode= PBString.DefaultValue ;

		PBString sales= PBString.DefaultValue ;

		PBString cusname= PBString.DefaultValue ;

		PBString cusaddr= PBString.DefaultValue ;

		PBString state= PBString.DefaultValue ;

		PBDateTime orderdate= PBDateTime.DefaultValue ;

		PBDecimal amount= new PBDecimal(0m) ;

		PBDecimal discount= new PBDecimal(0m) ;

		PBDecimal price= new PBDecimal(0m) ;

		PBDecimal discount2= new PBDecimal(0m) ;

		// Pass counter, 1 or 2. It is also written to the detail ItemNo column, so pass 1 details
		// carry item 1 and pass 2 details carry item 2.
		PBInt cknull= PBInt.DefaultValue ;

		// The non-short-circuit | evaluates both tests. A blank or null company code ends the call
		// before any connection is attempted.
		if((bool)(PBSystemFunctions.IsNull(comp)|PBSystemFunctions.Trim(comp) == new PBString("")))
		{
			return new PBBoolean(false);
		}

		if((bool)(PBSystemFunctions.IsNull(u)|PBSystemFunctions.Trim(u) == new PBString("")))
		{
			return new PBBoolean(false);
		}

		// A missing quantity becomes "1". Pass 1 then writes it as -1.
		if((bool)(PBSystemFunctions.IsNull(qty)|PBSystemFunctions.Trim(qty) == new PBString("")))
		{
			qty = new PBString("1");
		}

		// Copies the quantity string before pass 1 negates qty. With qty "5" and qty2 blank, qty2
		// holds "5", pass 1 writes -5 and pass 2 writes 5.
		if((bool)(PBSystemFunctions.IsNull(qty2)|PBSystemFunctions.Trim(qty2) == new PBString("")))
		{
			qty2 = qty;
		}

		if((bool)(PBSystemFunctions.IsNull(pcode)|PBSystemFunctions.Trim(pcode) == new PBString("")))
		{
			pcode = new PBString("002");
		}

		// Today's date plus the current time. The same value fills OrderDate, Crt_date and
		// Modify_Date on every row, and it is passed to getautono.
		orderdate = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()),PBSystemFunctions.Time(PBSystemFunctions.Now()));

		// Its result is only inspected inside the loop, after the order number and product lookup
		// have run.
		conn_status = newconnectdb(ref c__webservice.GetCurrentApplication().sqlca,d);

		cknull = new PBInt(1);
		while((bool)(cknull <= new PBInt(2)))
		{
			// Called with the same company, SINV type and timestamp on both passes.
			ordno = getautono(d,comp,new PBString("SINV"),orderdate);

			IPBValue[] selout = new IPBValue[]{	pdesc,	unit };
			// Fills pdesc and unit from the product master for this company and product code. Only
			// pdesc reaches the inserts, because unit is reset to "PCS" below.
			PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[] {"select DISTINCT PDesc,Unit     from StkPInf with (nolock)   WHERE (Comp_Code = ",")AND (ProductCode = ",")"},new IPBValue[]{	comp,	pcode }),new DBOutputVarInfo[]{	new DBOutputVarInfo(false),	new DBOutputVarInfo(false)}),new IPBValue[]{	comp,	pcode } , selout ,new PBDataType[]{	PBDataType.PBString,	PBDataType.PBString }  , c__webservice.GetCurrentApplication().sqlca);
			pdesc = (PBString) selout[0];	unit = (PBString) selout[1];
			// Commits after the lookup; on pass 2 this also commits the pass 1 inserts, and the
			// pass 2 inserts are committed before returning true.
			PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);

			price = new PBDecimal(0m);

			ref6 = new PBString("");

			sales = new PBString("");

			ccycode = new PBString("HKD");

			remark = new PBString("");

			amount = new PBDecimal(0m);

			// The user id goes into the State column as well as the creator and modifier columns.
			state = u;

			discount = new PBDecimal(0m);

			cusaddr = new PBString("");

			cusdeladdr = new PBString("");

			unit = new PBString("PCS");

			warehouse = new PBString("COMP");

			if((bool)(cknull == new PBInt(1)))
			{
				// Runs only on pass 1. It parses qty as a decimal, multiplies by -1 and turns it
				// back into a string, so "5" becomes "-5".
				qty = PBSystemFunctions.String(PBSystemFunctions.Dec(qty) * new PBDecimal(-1m));
			}

			// Only these two status strings count as a usable connection. Any other status returns
			// false without writing anything.
			if((bool)(conn_status == new PBString("1")|conn_status == new PBString("Transaction already connected")))
			{
				if((bool)(cknull == new PBInt(1)))
				{
					// The order of this array must match the placeholder gaps in the SQL text
					// below. The literal columns (type, periods, version, department, customer
					// code, payment terms) are fixed in the statement itself.
					IPBValue[] hvals = new IPBValue[]{	comp,	ordno,	orderdate,	ref6,	sales,	warehouse,	cusname,	state,	orderdate,	u,	orderdate,	ccycode,	amount,	amount,	amount,	remark,	discount,	cusdeladdr,	cusaddr,	district };
					PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"insert into StkInvoiceH (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amount,SubTotal,TotalAmt,PaymentTerms,Remark,Discount1,cusdeladdr1,cusAddr1,cusDistrict)values (",",'SINV',2014,1,",",0,",",'APPS',",",",",'HK',",",",",0,",",",",",",",",",",",",",",",",'COD',",",",",",",",",",")"},hvals), hvals, c__webservice.GetCurrentApplication().sqlca);
					// A negative SQLCode means the insert failed. The rollback then discards any
					// uncommitted work on this connection before returning false.
					if(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0))
					{
						PBSQL.Rollback(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
						return new PBBoolean(false);
					}
					IPBValue[] dvals = new IPBValue[]{	comp,	ordno,	orderdate,	ref6,	sales,	warehouse,	cusname,	state,	orderdate,	u,	orderdate,	ccycode,	amount,	cknull,	pcode,	pcode,	pdesc,	qty,	price,	unit,	discount,	discount2,	remark };
					// Only the pass 1 detail row gets the TRANSFERICE1 marker in Ref5.
					PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"insert into StkInvoiceD (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amt,ItemNo,ProductID,ProductCode,PDesc,Qty,Price,Unit,Discount,Discount2,Remark,Ref5)values (",",'SINV',2014,1,",",0,",",'APPS',",",",",'HK',",",",",0,",",",",",",",",",",",",",",",",",",",",",",",",",",",",",",",",",",\"TRANSFERICE1\")"},dvals), dvals, c__webservice.GetCurrentApplication().sqlca);
					if(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0))
					{
						PBSQL.Rollback(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
						return new PBBoolean(false);
					}
				}
				else 
				{
					// Same header as pass 1, except that cusDistrict comes from district2 and the
					// row gets the new order number.
					IPBValue[] hvals = new IPBValue[]{	comp,	ordno,	orderdate,	ref6,	sales,	warehouse,	cusname,	state,	orderdate,	u,	orderdate,	ccycode,	amount,	amount,	amount,	remark,	discount,	cusdeladdr,	cusaddr,	district2 };
					PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"insert into StkInvoiceH (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amount,SubTotal,TotalAmt,PaymentTerms,Remark,Discount1,cusdeladdr1,cusAddr1,cusDistrict)values (",",'SINV',2014,1,",",0,",",'APPS',",",",",'HK',",",",",0,",",",",",",",",",",",",",",",",'COD',",",",",",",",",",")"},hvals), hvals, c__webservice.GetCurrentApplication().sqlca);
					if(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0))
					{
						PBSQL.Rollback(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
						return new PBBoolean(false);
					}
					// Writes qty2 unchanged, so its sign is whatever the caller sent, or the
					// original qty when qty2 was blank.
					IPBValue[] dvals = new IPBValue[]{	comp,	ordno,	orderdate,	ref6,	sales,	warehouse,	cusname,	state,	orderdate,	u,	orderdate,	ccycode,	amount,	cknull,	pcode,	pcode,	pdesc,	qty2,	price,	unit,	discount,	discount2,	remark };
					PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"insert into StkInvoiceD (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amt,ItemNo,ProductID,ProductCode,PDesc,Qty,Price,Unit,Discount,Discount2,Remark)values (",",'SINV',2014,1,",",0,",",'APPS',",",",",'HK',",",",",0,",",",",",",",",",",",",",",",",",",",",",",",",",",",",",",",",",")"},dvals), dvals, c__webservice.GetCurrentApplication().sqlca);
					if(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0))
					{
						PBSQL.Rollback(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
						return new PBBoolean(false);
					}
					// Makes the pass 2 rows durable. The pass 1 rows were already committed by the
					// commit after the lookup at the start of pass 2.
					PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
					return new PBBoolean(true);

				}


			}
			else 
			{
				return new PBBoolean(false);

			}

			// Reached only after pass 1 succeeds, moving the loop on to the second invoice.
			cknull += new PBInt(1);
		}

		return PBBoolean.DefaultValue ;
	}

	#endregion
}
