using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBSession = Sybase.PowerBuilder.Web.PBSession;

public partial class c__n_webservice : PBNonVisualObject
{
	/// <summary>
	/// Writes one order from a web call. It checks the required inputs and looks up the customer.
	/// The SYVIZOAppGenOrderTo setting picks the target tables: sales order, quotation or invoice.
	/// For a supplied order number, its existing rows are deleted first. Then a header row is
	/// inserted, followed by one detail row per item read from str. Any failed statement returns
	/// false at once, and this method issues no rollback, so earlier statements stay applied. True
	/// is returned only after every line is written.
	/// </summary>
	[PBFunction("insertinvoice", new string[] { "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string" }, PBModifier.None, PBFunctionType.Function)]
	public virtual PBBoolean insertinvoice(PBString d, PBString comp, PBString u, PBString code, PBString createby, PBString amount, PBString discount, PBString deliverydate, PBString delivery, PBString remark, PBString cc, PBString orderno, PBString str)
	{
		// Holds the connection result from newconnectdb. It is checked only after the header
		// insert.
		PBString _ls_err = PBString.DefaultValue;
		PBString _ls_temp = PBString.DefaultValue;
		PBString _ls_udf01 = PBString.DefaultValue;
		PBString _ls_udf02 = PBString.DefaultValue;
		PBString _ls_udf03 = PBString.DefaultValue;
		PBString _ls_udf04 = PBString.DefaultValue;
		PBString _ls_pdesc = PBString.DefaultValue;
		PBString _ls_qty = PBString.DefaultValue;
		PBString _ls_prices = PBString.DefaultValue;
		PBString _ls_pharmclass = PBString.DefaultValue;
		PBString _ls_udf05 = PBString.DefaultValue;
		PBString _ls_opharmclass = PBString.DefaultValue;
		PBString _ls_SalesMan = PBString.DefaultValue;
		PBString _ls_CusName = PBString.DefaultValue;
		PBString _ls_DeliveryAddress = PBString.DefaultValue;
		PBString _ls_orderno = PBString.DefaultValue;
		PBString _ls_udf03_2 = PBString.DefaultValue;
		PBString _ls_ordertype = PBString.DefaultValue;
		PBInt _li_arraycounter = PBInt.DefaultValue;
		PBInt _li_strcount1 = PBInt.DefaultValue;
		PBString _ls_opl = PBString.DefaultValue;
		PBString _ls_prichk = PBString.DefaultValue;
		// Filled by f_parse from str. The detail loop reads it as 13 consecutive fields per item.
		PBArray _strarr = new PBUnboundedStringArray();
		// Declared as a long, so the divisor used in the quantity formula is a whole number.
		PBLong _ll_conversion = PBLong.DefaultValue;
		PBString _ls_amount = PBString.DefaultValue;
		PBString _ls_totalamt = PBString.DefaultValue;
		PBDateTime _ldt_dd = PBDateTime.DefaultValue;
		PBDateTime _ldt_now = PBDateTime.DefaultValue;
		PBDate _ld_today = PBDate.DefaultValue;
		PBString _ls_pdesc01 = PBString.DefaultValue;
		PBLong _ll_pstype = PBLong.DefaultValue;
		// These decimals start at 0. _ido_total is reloaded from the running total string on every
		// item and is used for the header total update.
		PBDecimal _udf02value = new PBDecimal(0);
		PBDecimal _udf01value = new PBDecimal(0);
		PBDecimal _ido_total = new PBDecimal(0);
		// The stride through _strarr: each item takes 13 fields, numbered 1 to 13 within the item.
		_li_arraycounter = new PBInt(13);
		IPBValue[] pBValues;
		string[] array;
		IPBValue[] pBValues2;
		// comp, u, str, amount and cc are required. A null value, or one that is blank after
		// trimming, rejects the call before any database work.
		if ((PBSystemFunctions.IsNull(comp) | PBSystemFunctions.Trim(comp) == new PBString("")).Value)
		{
			return new PBBoolean(false);
		}
		if ((PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim(u) == new PBString("")).Value)
		{
			return new PBBoolean(false);
		}
		if ((PBSystemFunctions.IsNull(str) | PBSystemFunctions.Trim(str) == new PBString("")).Value)
		{
			return new PBBoolean(false);
		}
		if ((PBSystemFunctions.IsNull(amount) | PBSystemFunctions.Trim(amount) == new PBString("")).Value)
		{
			return new PBBoolean(false);
		}
		if ((PBSystemFunctions.IsNull(cc) | PBSystemFunctions.Trim(cc) == new PBString("")).Value)
		{
			return new PBBoolean(false);
		}
		// A missing or blank delivery date defaults to today's date, turned into a string. The
		// conversion below then handles the default and a sent value the same way.
		if ((PBSystemFunctions.IsNull(deliverydate) | PBSystemFunctions.Trim(deliverydate) == new PBString("")).Value)
		{
			deliverydate = PBSystemFunctions.String(PBSystemFunctions.Date(PBSystemFunctions.Today()));
		}
		_ldt_dd = PBSystemFunctions.DateTime(deliverydate);
		// The array is cleared first and then filled by reference from str, split at the "|"
		// separator.
		_strarr.SetNull();
		f_parse(str, new PBString("|"), ref _strarr);
		// Today's date is combined with the current time. This one value stamps OrderDate,
		// Crt_date and Modify_Date on every row of the order, and it is passed to order number
		// generation.
		_ldt_now = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));
		// The connection result does not stop the method here. The header insert still runs
		// whatever _ls_err holds; the result only gates the detail loop further down.
		_ls_err = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// Fills salesman, delivery address, customer name and _ls_opharmclass through ref
		// parameters. A false result ends the call before anything is deleted or inserted.
		if ((f_getcusinf(d, comp, code, ref _ls_SalesMan, ref _ls_DeliveryAddress, ref _ls_CusName, ref _ls_opharmclass) == new PBBoolean(false)).Value)
		{
			return new PBBoolean(false);
		}
		// The test trims and upper-cases comp, so "yst " also matches. YST gives 1 and any other
		// company gives 0. The value is written into State on the header and every detail row, and
		// YST also turns on the header total update after each line.
		if ((PBSystemFunctions.Upper(PBSystemFunctions.Trim(comp)) == new PBString("YST")).Value)
		{
			_ll_pstype = (PBLong)new PBInt(1);
		}
		else
		{
			_ll_pstype = (PBLong)new PBInt(0);
		}
		// The setting is trimmed and upper-cased. "SO" selects the StkSalesOrder tables and
		// "QUOTATION" the StkQuotation tables; any other value, blank included, selects the
		// StkInvoice tables. The same three-way test is repeated for the header insert, each
		// detail insert and the final procedure call.
		if ((PBSystemFunctions.Upper(PBSystemFunctions.Trim(c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), new PBInt(2)))) == new PBString("SO")).Value)
		{
			if ((PBSystemFunctions.IsNull(orderno) | PBSystemFunctions.Trim(orderno) == new PBString("")).Value)
			{
				// With no order number supplied, a new number is generated from the "SO" argument,
				// the company and the current timestamp.
				_ls_orderno = getautono(d, comp, new PBString("SO"), _ldt_now);
			}
			else
			{
				// A supplied order number means the order is replaced. Its detail rows are deleted
				// first, then its header, and new rows are then written under the same number. A
				// failure in either delete returns false.
				IntPtr rTThis = PBSession.CurrentSession.RTThis;
				array = new string[3] { "delete from StkSalesOrderD WHERE (Comp_Code = ", ")AND (Order_NO = ", ")" };
				pBValues = new IPBValue[2] { comp, orderno };
				PBSQL.Delete(rTThis, new DBStatement(array, pBValues), pBValues, c__webservice.GetCurrentApplication().sqlca);
				if (of_sqlfailed())
				{
					return new PBBoolean(false);
				}
				IntPtr rTThis2 = PBSession.CurrentSession.RTThis;
				array = new string[3] { "delete from StkSalesOrderH WHERE (Comp_Code = ", ")AND (Order_NO = ", ")" };
				pBValues = new IPBValue[2] { comp, orderno };
				PBSQL.Delete(rTThis2, new DBStatement(array, pBValues), pBValues, c__webservice.GetCurrentApplication().sqlca);
				if (of_sqlfailed())
				{
					return new PBBoolean(false);
				}
				// The number kept for the inserts is the trimmed input.
				_ls_orderno = PBSystemFunctions.Trim(orderno);
			}
		}
		else if ((PBSystemFunctions.Upper(PBSystemFunctions.Trim(c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), new PBInt(2)))) == new PBString("QUOTATION")).Value)
		{
			if ((PBSystemFunctions.IsNull(orderno) | PBSystemFunctions.Trim(orderno) == new PBString("")).Value)
			{
				// New quotation numbers are generated with the "Q" argument.
				_ls_orderno = getautono(d, comp, new PBString("Q"), _ldt_now);
			}
			else
			{
				// The same replace-in-place sequence as for sales orders: quotation details first,
				// then the quotation header.
				IntPtr rTThis3 = PBSession.CurrentSession.RTThis;
				array = new string[3] { "delete from StkQuotationD WHERE (Comp_Code = ", ")AND (Order_NO = ", ")" };
				pBValues = new IPBValue[2] { comp, orderno };
				PBSQL.Delete(rTThis3, new DBStatement(array, pBValues), pBValues, c__webservice.GetCurrentApplication().sqlca);
				if (of_sqlfailed())
				{
					return new PBBoolean(false);
				}
				IntPtr rTThis4 = PBSession.CurrentSession.RTThis;
				array = new string[3] { "delete from StkQuotationH WHERE (Comp_Code = ", ")AND (Order_NO = ", ")" };
				pBValues = new IPBValue[2] { comp, orderno };
				PBSQL.Delete(rTThis4, new DBStatement(array, pBValues), pBValues, c__webservice.GetCurrentApplication().sqlca);
				if (of_sqlfailed())
				{
					return new PBBoolean(false);
				}
				_ls_orderno = PBSystemFunctions.Trim(orderno);
			}
		}
		else if ((PBSystemFunctions.IsNull(orderno) | PBSystemFunctions.Trim(orderno) == new PBString("")).Value)
		{
			// Any setting other than SO or QUOTATION generates an invoice number with the "SINV"
			// argument.
			_ls_orderno = getautono(d, comp, new PBString("SINV"), _ldt_now);
		}
		else
		{
			// Invoice replacement deletes detail rows before the header row, as the other two
			// paths do.
			IntPtr rTThis5 = PBSession.CurrentSession.RTThis;
			array = new string[3] { "delete from StkInvoiceD WHERE (Comp_Code = ", ")AND (Order_NO = ", ")" };
			pBValues = new IPBValue[2] { comp, orderno };
			PBSQL.Delete(rTThis5, new DBStatement(array, pBValues), pBValues, c__webservice.GetCurrentApplication().sqlca);
			if (of_sqlfailed())
			{
				return new PBBoolean(false);
			}
			IntPtr rTThis6 = PBSession.CurrentSession.RTThis;
			array = new string[3] { "delete from StkInvoiceH WHERE (Comp_Code = ", ")AND (Order_NO = ", ")" };
			pBValues = new IPBValue[2] { comp, orderno };
			PBSQL.Delete(rTThis6, new DBStatement(array, pBValues), pBValues, c__webservice.GetCurrentApplication().sqlca);
			if (of_sqlfailed())
			{
				return new PBBoolean(false);
			}
			_ls_orderno = PBSystemFunctions.Trim(orderno);
		}
		// A missing salesman falls back to "admin". The mapping below then turns that into
		// "Administrator".
		if ((PBSystemFunctions.IsNull(_ls_SalesMan) | PBSystemFunctions.Trim(_ls_SalesMan) == new PBString("")).Value)
		{
			_ls_SalesMan = new PBString("admin");
		}
		// Null or blank lookup results become empty strings, so the inserts bind "" rather than
		// null.
		if ((PBSystemFunctions.IsNull(_ls_DeliveryAddress) | PBSystemFunctions.Trim(_ls_DeliveryAddress) == new PBString("")).Value)
		{
			_ls_DeliveryAddress = new PBString("");
		}
		if ((PBSystemFunctions.IsNull(_ls_opharmclass) | PBSystemFunctions.Trim(_ls_opharmclass) == new PBString("")).Value)
		{
			_ls_opharmclass = new PBString("");
		}
		if ((PBSystemFunctions.IsNull(_ls_CusName) | PBSystemFunctions.Trim(_ls_CusName) == new PBString("")).Value)
		{
			_ls_CusName = new PBString("");
		}
		// The comparison is case-insensitive, so "Admin" and "ADMIN" also become "Administrator".
		// createby and the salesman follow the same rule. Example: a blank salesman becomes
		// "admin" here and then "Administrator".
		if ((PBSystemFunctions.Lower(u) == new PBString("admin")).Value)
		{
			u = new PBString("Administrator");
		}
		if ((PBSystemFunctions.Lower(createby) == new PBString("admin")).Value)
		{
			createby = new PBString("Administrator");
		}
		if ((PBSystemFunctions.Lower(_ls_SalesMan) == new PBString("admin")).Value)
		{
			_ls_SalesMan = new PBString("Administrator");
		}
		if ((PBSystemFunctions.Upper(PBSystemFunctions.Trim(c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), new PBInt(2)))) == new PBString("SO")).Value)
		{
			IntPtr rTThis7 = PBSession.CurrentSession.RTThis;
			// The statement is built from literal fragments with one bound value between each
			// adjacent pair, so 22 fragments take exactly 21 values in this order. The literals
			// 'SO', 2014, 1, VerNo 1, 'APPS', 'HK' and 'COD' sit inside the fragments and are not
			// bound. Adding a column means adding both a fragment and a value at the matching
			// position.
			array = new string[22]
			{
				"insert into StkSalesOrderH (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amount,SubTotal,TotalAmt,PaymentTerms,Remark,Discount1,cusdeladdr1,cusAddr1,DeliveryDate)values (",
				",'SO',2014,1,", ",1,", ",'APPS',", ",", ",'HK',", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
				",'COD',", ",", ",", ",", ",", ")"
			};
			// The same 21 values are built once for the statement and again as the bound
			// arguments, so both lists must stay identical. amount fills Amount, SubTotal and
			// TotalAmt, and delivery fills both address columns.
			pBValues2 = new IPBValue[21];
			pBValues2[0] = comp;
			pBValues2[1] = _ls_orderno;
			pBValues2[2] = _ldt_now;
			pBValues2[3] = _ls_DeliveryAddress;
			pBValues2[4] = _ls_SalesMan;
			pBValues2[5] = code;
			pBValues2[6] = _ls_opharmclass;
			pBValues2[7] = _ll_pstype;
			pBValues2[8] = createby;
			pBValues2[9] = _ldt_now;
			pBValues2[10] = u;
			pBValues2[11] = _ldt_now;
			pBValues2[12] = _ls_CusName;
			pBValues2[13] = amount;
			pBValues2[14] = amount;
			pBValues2[15] = amount;
			pBValues2[16] = remark;
			pBValues2[17] = discount;
			pBValues2[18] = delivery;
			pBValues2[19] = delivery;
			pBValues2[20] = _ldt_dd;
			PBSQL.Insert(rTThis7, new DBStatement(array, pBValues2), new IPBValue[21]
			{
				comp, _ls_orderno, _ldt_now, _ls_DeliveryAddress, _ls_SalesMan, code, _ls_opharmclass, _ll_pstype, createby, _ldt_now,
				u, _ldt_now, _ls_CusName, amount, amount, amount, remark, discount, delivery, delivery,
				_ldt_dd
			}, c__webservice.GetCurrentApplication().sqlca);
			// A failed header insert returns false. Any rows deleted above stay deleted.
			if (of_sqlfailed())
			{
				return new PBBoolean(false);
			}
		}
		else if ((PBSystemFunctions.Upper(PBSystemFunctions.Trim(c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), new PBInt(2)))) == new PBString("QUOTATION")).Value)
		{
			IntPtr rTThis8 = PBSession.CurrentSession.RTThis;
			// Same layout as the sales order header. Only the table name and the 'QUOT' type
			// literal differ.
			array = new string[22]
			{
				"insert into StkQuotationH (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amount,SubTotal,TotalAmt,PaymentTerms,Remark,Discount1,cusdeladdr1,cusAddr1,DeliveryDate)values (",
				",'QUOT',2014,1,", ",1,", ",'APPS',", ",", ",'HK',", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
				",'COD',", ",", ",", ",", ",", ")"
			};
			pBValues2 = new IPBValue[21];
			pBValues2[0] = comp;
			pBValues2[1] = _ls_orderno;
			pBValues2[2] = _ldt_now;
			pBValues2[3] = _ls_DeliveryAddress;
			pBValues2[4] = _ls_SalesMan;
			pBValues2[5] = code;
			pBValues2[6] = _ls_opharmclass;
			pBValues2[7] = _ll_pstype;
			pBValues2[8] = createby;
			pBValues2[9] = _ldt_now;
			pBValues2[10] = u;
			pBValues2[11] = _ldt_now;
			pBValues2[12] = _ls_CusName;
			pBValues2[13] = amount;
			pBValues2[14] = amount;
			pBValues2[15] = amount;
			pBValues2[16] = remark;
			pBValues2[17] = discount;
			pBValues2[18] = delivery;
			pBValues2[19] = delivery;
			pBValues2[20] = _ldt_dd;
			PBSQL.Insert(rTThis8, new DBStatement(array, pBValues2), new IPBValue[21]
			{
				comp, _ls_orderno, _ldt_now, _ls_DeliveryAddress, _ls_SalesMan, code, _ls_opharmclass, _ll_pstype, createby, _ldt_now,
				u, _ldt_now, _ls_CusName, amount, amount, amount, remark, discount, delivery, delivery,
				_ldt_dd
			}, c__webservice.GetCurrentApplication().sqlca);
			if (of_sqlfailed())
			{
				return new PBBoolean(false);
			}
		}
		else
		{
			IntPtr rTThis9 = PBSession.CurrentSession.RTThis;
			// The invoice header uses 'SINV' as the type and the literal 0 for VerNo, where the
			// other two paths use 1.
			array = new string[22]
			{
				"insert into StkInvoiceH (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amount,SubTotal,TotalAmt,PaymentTerms,Remark,Discount1,cusdeladdr1,cusAddr1,DeliveryDate)values (",
				",'SINV',2014,1,", ",0,", ",'APPS',", ",", ",'HK',", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
				",'COD',", ",", ",", ",", ",", ")"
			};
			pBValues = new IPBValue[21];
			pBValues[0] = comp;
			pBValues[1] = _ls_orderno;
			pBValues[2] = _ldt_now;
			pBValues[3] = _ls_DeliveryAddress;
			pBValues[4] = _ls_SalesMan;
			pBValues[5] = code;
			pBValues[6] = _ls_opharmclass;
			pBValues[7] = _ll_pstype;
			pBValues[8] = createby;
			pBValues[9] = _ldt_now;
			pBValues[10] = u;
			pBValues[11] = _ldt_now;
			pBValues[12] = _ls_CusName;
			pBValues[13] = amount;
			pBValues[14] = amount;
			pBValues[15] = amount;
			pBValues[16] = remark;
			pBValues[17] = discount;
			pBValues[18] = delivery;
			pBValues[19] = delivery;
			pBValues[20] = _ldt_dd;
			// pBValues3 refers to the same array, so here the statement and the bound arguments
			// share one list.
			IPBValue[] pBValues3 = pBValues;
			PBSQL.Insert(rTThis9, new DBStatement(array, pBValues), pBValues3, c__webservice.GetCurrentApplication().sqlca);
			if (of_sqlfailed())
			{
				return new PBBoolean(false);
			}
		}
		// Detail lines are written only when the connection result was "1" or "Transaction already
		// connected". Otherwise the method drops to the final return false, with the header
		// already inserted.
		if ((_ls_err == new PBString("1") | _ls_err == new PBString("Transaction already connected")).Value)
		{
			_li_strcount1 = new PBInt(1);
			// cc is converted to an integer and used as the item count, so str must carry at least
			// cc times 13 fields. If cc converts to 0, no lines are written and the call still
			// succeeds.
			while ((_li_strcount1 <= PBSystemFunctions.Integer(cc)).Value)
			{
				_ls_temp = new PBString("");
				// Field k of item i is at index i*13 - 13 + k. Example: item 2's quantity (k = 3)
				// is at 2*13 - 13 + 3 = 16, and item 1 uses indexes 1 to 13. Field 1 is the
				// product code, which goes into both ProductID and ProductCode.
				_ls_pdesc01 = (PBString)_strarr[(PBLong)_li_strcount1 * (PBLong)_li_arraycounter - (PBLong)_li_arraycounter + (PBLong)new PBInt(1)];
				_ls_pdesc = (PBString)_strarr[(PBLong)_li_strcount1 * (PBLong)_li_arraycounter - (PBLong)_li_arraycounter + (PBLong)new PBInt(2)];
				_ls_qty = (PBString)_strarr[(PBLong)_li_strcount1 * (PBLong)_li_arraycounter - (PBLong)_li_arraycounter + (PBLong)new PBInt(3)];
				_ls_prices = (PBString)_strarr[(PBLong)_li_strcount1 * (PBLong)_li_arraycounter - (PBLong)_li_arraycounter + (PBLong)new PBInt(4)];
				_ls_amount = (PBString)_strarr[(PBLong)_li_strcount1 * (PBLong)_li_arraycounter - (PBLong)_li_arraycounter + (PBLong)new PBInt(5)];
				_ls_udf05 = (PBString)_strarr[(PBLong)_li_strcount1 * (PBLong)_li_arraycounter - (PBLong)_li_arraycounter + (PBLong)new PBInt(6)];
				_ls_opl = (PBString)_strarr[(PBLong)_li_strcount1 * (PBLong)_li_arraycounter - (PBLong)_li_arraycounter + (PBLong)new PBInt(7)];
				_ls_prichk = (PBString)_strarr[(PBLong)_li_strcount1 * (PBLong)_li_arraycounter - (PBLong)_li_arraycounter + (PBLong)new PBInt(8)];
				_ls_pharmclass = (PBString)_strarr[(PBLong)_li_strcount1 * (PBLong)_li_arraycounter - (PBLong)_li_arraycounter + (PBLong)new PBInt(9)];
				_ls_udf01 = (PBString)_strarr[(PBLong)_li_strcount1 * (PBLong)_li_arraycounter - (PBLong)_li_arraycounter + (PBLong)new PBInt(10)];
				_ls_udf02 = (PBString)_strarr[(PBLong)_li_strcount1 * (PBLong)_li_arraycounter - (PBLong)_li_arraycounter + (PBLong)new PBInt(11)];
				_ls_udf03 = (PBString)_strarr[(PBLong)_li_strcount1 * (PBLong)_li_arraycounter - (PBLong)_li_arraycounter + (PBLong)new PBInt(12)];
				_ls_udf04 = (PBString)_strarr[(PBLong)_li_strcount1 * (PBLong)_li_arraycounter - (PBLong)_li_arraycounter + (PBLong)new PBInt(13)];
				// The recalculation block runs only when the item's ninth field is non-blank.
				// Otherwise price, quantity and amount are used exactly as sent.
				if (!(PBSystemFunctions.IsNull(_ls_pharmclass) | PBSystemFunctions.Trim(_ls_pharmclass) == new PBString("")).Value)
				{
					_ld_today = PBSystemFunctions.Date(PBSystemFunctions.Today());
					// When SYVIZOAppEnableUdfCalc is "Y", the sent price is replaced by what
					// wf_get_udf returns for this company, customer, product and today's date.
					if ((PBSystemFunctions.Upper(PBSystemFunctions.Trim(c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppEnableUdfCalc"), new PBInt(2)))) == new PBString("Y")).Value)
					{
						_ls_prices = wf_get_udf(comp, code, _ls_pdesc01, _ld_today, new PBString("price"));
					}
					// udf03 is resolved in order. A blank value comes from wf_get_udf. Otherwise
					// it is looked up as a description in stkunitinf and replaced by the first
					// matching unit. If that lookup gives a blank unit, wf_get_udf is used after
					// all.
					if ((PBSystemFunctions.IsNull(_ls_udf03) | PBSystemFunctions.Trim(_ls_udf03) == new PBString("")).Value)
					{
						_ls_udf03 = wf_get_udf(comp, code, _ls_pdesc01, _ld_today, new PBString("udf03"));
					}
					else
					{
						pBValues2 = new IPBValue[1] { _ls_udf03_2 };
						IntPtr rTThis10 = PBSession.CurrentSession.RTThis;
						array = new string[3] { "select top (1)unit  from stkunitinf with (nolock)where comp_code = ", " and description = ", " " };
						pBValues = new IPBValue[2] { comp, _ls_udf03 };
						PBSQL.Select(rTThis10, new DBStatement(new DBStatement(array, pBValues), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), pBValues, pBValues2, new PBDataType[1]
						{
							PBDataType.String
						}, c__webservice.GetCurrentApplication().sqlca);
						_ls_udf03_2 = (PBString)pBValues2[0];
						if ((PBSystemFunctions.IsNull(_ls_udf03_2) | PBSystemFunctions.Trim(_ls_udf03_2) == new PBString("")).Value)
						{
							_ls_udf03 = wf_get_udf(comp, code, _ls_pdesc01, _ld_today, new PBString("udf03"));
						}
						else
						{
							_ls_udf03 = _ls_udf03_2;
						}
					}
					// udf04 is always overwritten inside this block, whatever was sent. It then
					// serves as the conversion divisor below.
					_ls_udf04 = wf_get_udf(comp, code, _ls_pdesc01, _ld_today, new PBString("udf04"));
					// A price that is still null, blank or exactly "0" is read from stkpinf by
					// product code. Only the literal text "0" counts here, so "0.00" is kept as
					// sent.
					if ((PBSystemFunctions.IsNull(_ls_prices) | PBSystemFunctions.Trim(_ls_prices) == new PBString("") | PBSystemFunctions.Trim(_ls_prices) == new PBString("0")).Value)
					{
						pBValues2 = new IPBValue[1] { _ls_prices };
						IntPtr rTThis11 = PBSession.CurrentSession.RTThis;
						array = new string[3] { "select prices  from stkpinf with (nolock)where comp_code = ", " and productcode = ", " " };
						pBValues = new IPBValue[2] { comp, _ls_pdesc01 };
						PBSQL.Select(rTThis11, new DBStatement(new DBStatement(array, pBValues), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), pBValues, pBValues2, new PBDataType[1]
						{
							PBDataType.String
						}, c__webservice.GetCurrentApplication().sqlca);
						_ls_prices = (PBString)pBValues2[0];
					}
					// Quantity and amount are recomputed only when both SYVIZOAppEnableUdfCalc and
					// CalcMethodSKC are "Y".
					if ((PBSystemFunctions.Upper(PBSystemFunctions.Trim(c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppEnableUdfCalc"), new PBInt(2)))) == new PBString("Y")).Value && (PBSystemFunctions.Upper(PBSystemFunctions.Trim(c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodSKC"), new PBInt(2)))) == new PBString("Y")).Value)
					{
						// A blank or "0" udf04 gives a divisor of 1. A value that converts to 0 is
						// also reset to 1, so the division below never divides by zero.
						if ((PBSystemFunctions.IsNull(_ls_udf04) | PBSystemFunctions.Trim(_ls_udf04) == new PBString("") | PBSystemFunctions.Trim(_ls_udf04) == new PBString("0")).Value)
						{
							_ll_conversion = (PBLong)new PBInt(1);
						}
						else
						{
							_ll_conversion = (PBLong)PBSystemFunctions.Dec(_ls_udf04);
							if ((_ll_conversion == (PBLong)0).Value)
							{
								_ll_conversion = (PBLong)new PBInt(1);
							}
						}
						// Blank udf02 and udf01 count as 0 in the formula.
						if ((PBSystemFunctions.IsNull(_ls_udf02) | PBSystemFunctions.Trim(_ls_udf02) == new PBString("")).Value)
						{
							_udf02value.AssignFrom(new PBDecimal(0));
						}
						else
						{
							_udf02value.AssignFrom(PBSystemFunctions.Dec(_ls_udf02));
						}
						if ((PBSystemFunctions.IsNull(_ls_udf01) | PBSystemFunctions.Trim(_ls_udf01) == new PBString("")).Value)
						{
							_udf01value.AssignFrom(new PBDecimal(0));
						}
						else
						{
							_udf01value.AssignFrom(PBSystemFunctions.Dec(_ls_udf01));
						}
						// Division binds before addition, so qty = udf01 + udf02 / conversion.
						// Example: udf01 "2", udf02 "6" and udf04 "12" give 2 + 0.5 = 2.5. With a
						// price of "10", the amount on the next line becomes 25.
						_ls_qty = PBSystemFunctions.String(_udf01value + _udf02value / (PBDecimal)_ll_conversion);
						_ls_amount = PBSystemFunctions.String(PBSystemFunctions.Dec(_ls_qty) * PBSystemFunctions.Dec(_ls_prices));
					}
				}
				// The running total is kept as a string. When it is blank or exactly "0", it
				// restarts from this line's amount; otherwise the line amount is added. Example:
				// line amounts 10 then 25 give "10" and then "35". A total that reaches exactly 0
				// restarts on the next line.
				if ((PBSystemFunctions.IsNull(_ls_totalamt) | PBSystemFunctions.Trim(_ls_totalamt) == new PBString("") | PBSystemFunctions.Trim(_ls_totalamt) == new PBString("0")).Value)
				{
					_ls_totalamt = PBSystemFunctions.String(PBSystemFunctions.Dec(_ls_amount));
				}
				else
				{
					_ls_totalamt = PBSystemFunctions.String(PBSystemFunctions.Dec(_ls_totalamt) + PBSystemFunctions.Dec(_ls_amount));
				}
				_ido_total.AssignFrom(PBSystemFunctions.Dec(_ls_totalamt));
				// The detail table follows the same setting test as the header, so header and
				// lines always land in the same table family.
				if ((PBSystemFunctions.Upper(PBSystemFunctions.Trim(c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), new PBInt(2)))) == new PBString("SO")).Value)
				{
					IntPtr rTThis12 = PBSession.CurrentSession.RTThis;
					// The sales order detail row has 26 fragments and 25 values. Unlike quotation
					// and invoice details, it has no Udf01 to Udf04 columns. _li_strcount1 becomes
					// ItemNo, so items are numbered 1 to cc.
					array = new string[26]
					{
						"insert into StkSalesOrderD (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amt,ItemNo,ProductID,ProductCode,PDesc,Qty,Price,Unit,Discount,Discount2,Remark,DeliveryDate)values (",
						",'SO',2014,1,", ",1,", ",'APPS',", ",", ",'HK',", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
						",", ",", ",", ",", ",", ",", ",", ",", ",", ")"
					};
					pBValues2 = new IPBValue[25]
					{
						comp, _ls_orderno, _ldt_now, _ls_DeliveryAddress, _ls_SalesMan, code, _ls_opharmclass, _ll_pstype, createby, _ldt_now,
						u, _ldt_now, _ls_CusName, _ls_amount, _li_strcount1, _ls_pdesc01, _ls_pdesc01, _ls_pdesc, _ls_qty, _ls_prices,
						_ls_pharmclass, _ls_udf05, _ls_opl, _ls_prichk, _ldt_dd
					};
					PBSQL.Insert(rTThis12, new DBStatement(array, pBValues2), new IPBValue[25]
					{
						comp, _ls_orderno, _ldt_now, _ls_DeliveryAddress, _ls_SalesMan, code, _ls_opharmclass, _ll_pstype, createby, _ldt_now,
						u, _ldt_now, _ls_CusName, _ls_amount, _li_strcount1, _ls_pdesc01, _ls_pdesc01, _ls_pdesc, _ls_qty, _ls_prices,
						_ls_pharmclass, _ls_udf05, _ls_opl, _ls_prichk, _ldt_dd
					}, c__webservice.GetCurrentApplication().sqlca);
					if (of_sqlfailed())
					{
						return new PBBoolean(false);
					}
					// For YST only, the header's amount, subtotal and TotalAmt are overwritten
					// with the running total after each line. After the last line they hold the
					// sum of the line amounts, not the amount argument. The match also requires
					// the customer code.
					if ((PBSystemFunctions.Upper(PBSystemFunctions.Trim(comp)) == new PBString("YST")).Value)
					{
						IntPtr rTThis13 = PBSession.CurrentSession.RTThis;
						array = new string[7] { "update StkSalesOrderH set amount = ", ",subtotal = ", ",TotalAmt = ", " where comp_code = ", " and order_no = ", " and cus_code = ", " " };
						pBValues2 = new IPBValue[6] { _ido_total, _ido_total, _ido_total, comp, _ls_orderno, code };
						PBSQL.Update(rTThis13, new DBStatement(array, pBValues2), new IPBValue[6] { _ido_total, _ido_total, _ido_total, comp, _ls_orderno, code }, c__webservice.GetCurrentApplication().sqlca);
						if (of_sqlfailed())
						{
							return new PBBoolean(false);
						}
					}
				}
				else if ((PBSystemFunctions.Upper(PBSystemFunctions.Trim(c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), new PBInt(2)))) == new PBString("QUOTATION")).Value)
				{
					IntPtr rTThis14 = PBSession.CurrentSession.RTThis;
					// The quotation detail row adds udf01 to udf04 as values 25 to 28, giving 30
					// fragments and 29 values. These carry the values recalculated above when the
					// ninth field was set.
					array = new string[30]
					{
						"insert into StkQuotationD (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amt,ItemNo,ProductID,ProductCode,PDesc,Qty,Price,Unit,Discount,Discount2,Remark,Udf01,Udf02,Udf03,Udf04,DeliveryDate)values (",
						",'QUOT',2014,1,", ",1,", ",'APPS',", ",", ",'HK',", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
						",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ")"
					};
					pBValues2 = new IPBValue[29]
					{
						comp, _ls_orderno, _ldt_now, _ls_DeliveryAddress, _ls_SalesMan, code, _ls_opharmclass, _ll_pstype, createby, _ldt_now,
						u, _ldt_now, _ls_CusName, _ls_amount, _li_strcount1, _ls_pdesc01, _ls_pdesc01, _ls_pdesc, _ls_qty, _ls_prices,
						_ls_pharmclass, _ls_udf05, _ls_opl, _ls_prichk, _ls_udf01, _ls_udf02, _ls_udf03, _ls_udf04, _ldt_dd
					};
					PBSQL.Insert(rTThis14, new DBStatement(array, pBValues2), new IPBValue[29]
					{
						comp, _ls_orderno, _ldt_now, _ls_DeliveryAddress, _ls_SalesMan, code, _ls_opharmclass, _ll_pstype, createby, _ldt_now,
						u, _ldt_now, _ls_CusName, _ls_amount, _li_strcount1, _ls_pdesc01, _ls_pdesc01, _ls_pdesc, _ls_qty, _ls_prices,
						_ls_pharmclass, _ls_udf05, _ls_opl, _ls_prichk, _ls_udf01, _ls_udf02, _ls_udf03, _ls_udf04, _ldt_dd
					}, c__webservice.GetCurrentApplication().sqlca);
					if (of_sqlfailed())
					{
						return new PBBoolean(false);
					}
					// Same YST header total update as on the sales order path, against the
					// quotation header.
					if ((PBSystemFunctions.Upper(PBSystemFunctions.Trim(comp)) == new PBString("YST")).Value)
					{
						IntPtr rTThis15 = PBSession.CurrentSession.RTThis;
						array = new string[7] { "update StkQuotationH set amount = ", ",subtotal = ", ",TotalAmt = ", " where comp_code = ", " and order_no = ", " and cus_code = ", " " };
						pBValues2 = new IPBValue[6] { _ido_total, _ido_total, _ido_total, comp, _ls_orderno, code };
						PBSQL.Update(rTThis15, new DBStatement(array, pBValues2), new IPBValue[6] { _ido_total, _ido_total, _ido_total, comp, _ls_orderno, code }, c__webservice.GetCurrentApplication().sqlca);
						if (of_sqlfailed())
						{
							return new PBBoolean(false);
						}
					}
				}
				else
				{
					IntPtr rTThis16 = PBSession.CurrentSession.RTThis;
					// The invoice detail matches the quotation layout, with 'SINV' as the type and
					// VerNo 0.
					array = new string[30]
					{
						"insert into StkInvoiceD (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amt,ItemNo,ProductID,ProductCode,PDesc,Qty,Price,Unit,Discount,Discount2,Remark,Udf01,Udf02,Udf03,Udf04,DeliveryDate)values (",
						",'SINV',2014,1,", ",0,", ",'APPS',", ",", ",'HK',", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
						",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ")"
					};
					pBValues = new IPBValue[29]
					{
						comp, _ls_orderno, _ldt_now, _ls_DeliveryAddress, _ls_SalesMan, code, _ls_opharmclass, _ll_pstype, createby, _ldt_now,
						u, _ldt_now, _ls_CusName, _ls_amount, _li_strcount1, _ls_pdesc01, _ls_pdesc01, _ls_pdesc, _ls_qty, _ls_prices,
						_ls_pharmclass, _ls_udf05, _ls_opl, _ls_prichk, _ls_udf01, _ls_udf02, _ls_udf03, _ls_udf04, _ldt_dd
					};
					PBSQL.Insert(rTThis16, new DBStatement(array, pBValues), new IPBValue[29]
					{
						comp, _ls_orderno, _ldt_now, _ls_DeliveryAddress, _ls_SalesMan, code, _ls_opharmclass, _ll_pstype, createby, _ldt_now,
						u, _ldt_now, _ls_CusName, _ls_amount, _li_strcount1, _ls_pdesc01, _ls_pdesc01, _ls_pdesc, _ls_qty, _ls_prices,
						_ls_pharmclass, _ls_udf05, _ls_opl, _ls_prichk, _ls_udf01, _ls_udf02, _ls_udf03, _ls_udf04, _ldt_dd
					}, c__webservice.GetCurrentApplication().sqlca);
					if (of_sqlfailed())
					{
						return new PBBoolean(false);
					}
					// For YST, the invoice header totals follow the running total after each line.
					if ((PBSystemFunctions.Upper(PBSystemFunctions.Trim(comp)) == new PBString("YST")).Value)
					{
						IntPtr rTThis17 = PBSession.CurrentSession.RTThis;
						array = new string[7] { "update StkInvoiceH set amount = ", ",subtotal = ", ",TotalAmt = ", " where comp_code = ", " and order_no = ", " and cus_code = ", " " };
						pBValues = new IPBValue[6] { _ido_total, _ido_total, _ido_total, comp, _ls_orderno, code };
						PBSQL.Update(rTThis17, new DBStatement(array, pBValues), new IPBValue[6] { _ido_total, _ido_total, _ido_total, comp, _ls_orderno, code }, c__webservice.GetCurrentApplication().sqlca);
						if (of_sqlfailed())
						{
							return new PBBoolean(false);
						}
					}
				}
				if (((PBLong)_li_strcount1 == PBSystemFunctions.UpperBound(_strarr)).Value)
				{
					c__f_send_email.f_send_email(new PBString("notify@mail.example"), PBSystemFunctions.String(_li_strcount1), _ls_temp);
				}
				// Moves to the next group of 13 fields.
				_li_strcount1 = _li_strcount1 + new PBInt(1);
			}
			// Only the invoice path (setting neither "SO" nor "QUOTATION") runs
			// spAppOrderGenInvoice, after all lines are written. Company and order number pass
			// through wf_sqlquote into a dynamically built statement, and a failure returns false.
			if (!(PBSystemFunctions.Upper(PBSystemFunctions.Trim(c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), new PBInt(2)))) == new PBString("SO")).Value && !(PBSystemFunctions.Upper(PBSystemFunctions.Trim(c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), new PBInt(2)))) == new PBString("QUOTATION")).Value)
			{
				_ls_ordertype = new PBString("");
				_ls_ordertype = new PBString("execute spAppOrderGenInvoice '") + wf_sqlquote(comp) + new PBString("' , '") + wf_sqlquote(_ls_orderno) + new PBString("' ");
				PBSQL.ExecuteDynamically1(PBSession.CurrentSession.RTThis, _ls_ordertype.Value, c__webservice.GetCurrentApplication().sqlca);
				if (of_sqlfailed())
				{
					return new PBBoolean(false);
				}
			}
			// Reached only after the header, every line and, for invoices, the procedure have
			// succeeded.
			return new PBBoolean(true);
		}
		// Reached when the connection result was not accepted. The header row written above
		// remains in place.
		return new PBBoolean(false);
	}

}
