/*
 * Takes an order sent as thirty string arguments and writes it into one of three document
 * families, chosen by the SYVIZOAppGenOrderTo setting: sales order, quotation or invoice. It
 * checks the required arguments and fills defaults. It opens the connection named by d, picks or
 * reuses a document number, and writes a header row plus a customer address-book row. Then it
 * splits the pipe-delimited item string into fixed groups of eleven fields and inserts one detail
 * row per line, keeping a running total. It finishes with a stored procedure for sales orders in
 * DN mode or for the INVOICE setting. Every statement runs on the application's shared sqlca
 * transaction.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{
	/// <summary>
	/// Registers the method with the PowerBuilder runtime under its script name, with one string
	/// type per parameter in order. The result is false when a required argument is blank or the
	/// connection result is not accepted, and true after all lines are written.
	/// </summary>
	[PBFunction("insertlogisticorder", new string[] {"string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string"}, PBModifier.None, PBFunctionType.FunctionAttribute)]
	virtual public PBBoolean insertlogisticorder (PBString d, PBString comp, PBString u, PBString code, PBString createby, PBString cuscontact, PBString custel, PBString cuscountry, PBString cusdistrict, PBString cuslocation, PBString cusaddr1, PBString cusdelcontact, PBString cusdeltel, PBString cusdelcountry, PBString cusdeldistrict, PBString cusdellocation, PBString cusdeladdr1, PBString deliverydate, PBString deliverytimeperiod, PBString paymentmethod, PBString collectmethod, PBString refno, PBString pickstockmethod, PBString deliveryagency, PBString deliveryno, PBString remark, PBString cc, PBString orderno, PBString str, PBString mode)
	{
		PBString connectresult = PBString.DefaultValue;
		PBString emailbody = PBString.DefaultValue;
		PBString docno = PBString.DefaultValue;
		PBString productcode = PBString.DefaultValue;
		PBString productdesc = PBString.DefaultValue;
		PBString qty = PBString.DefaultValue;
		PBString price = PBString.DefaultValue;
		PBString amount = PBString.DefaultValue;
		PBString discount = PBString.DefaultValue;
		PBString discount2 = PBString.DefaultValue;
		PBString lineremark = PBString.DefaultValue;
		PBString unit = PBString.DefaultValue;
		PBString udf01 = PBString.DefaultValue;
		PBString udf02 = PBString.DefaultValue;
		PBString udf03 = PBString.DefaultValue;
		PBString udf04 = PBString.DefaultValue;
		// Running order total kept as text. Each line's amount is added to it, and it is parsed
		// back into totalvalue for the header update.
		PBString totalamount = PBString.DefaultValue;
		PBLong state = PBLong.DefaultValue;
		// One-based line counter, from 1 up to the integer value of cc. It is written into each
		// detail row's ItemNo column.
		PBInt itemno = PBInt.DefaultValue;
		// Number of fields per order line in the parsed item string. The eleven offsets read
		// inside the loop depend on this value.
		PBInt fieldcount = PBInt.DefaultValue;
		PBString department = PBString.DefaultValue;
		PBString currency = PBString.DefaultValue;
		PBString sales = PBString.DefaultValue;
		PBString cusname = PBString.DefaultValue;
		// Flat string array filled by f_parse. It holds the fields of all lines back to back, not
		// one element per line.
		PBArray items = new PBUnboundedStringArray();
		PBString sqlstatement = PBString.DefaultValue;
		PBDateTime deliverydatetime = PBDateTime.DefaultValue;
		// Amount written three times into each new header row. For company YST it is later
		// replaced by the line total.
		PBString headeramount = PBString.DefaultValue;
		PBString discount1 = PBString.DefaultValue;
		PBString weight = PBString.DefaultValue;
		PBString weightunit = PBString.DefaultValue;
		PBString length = PBString.DefaultValue;
		PBString width = PBString.DefaultValue;
		PBString height = PBString.DefaultValue;
		// Written as ref5 on the header and every detail row, so the mode travels with the stored
		// document.
		PBString modeflag = PBString.DefaultValue;
		PBDateTime createtime = PBDateTime.DefaultValue;
		PBDate today = PBDate.DefaultValue;
		PBString unitcode = PBString.DefaultValue;
		// Divisor for the udf02 part of the quantity. It is forced to 1 whenever it would be 0, so
		// the division in the qty formula cannot be by zero.
		PBLong conversion = PBLong.DefaultValue;
		// Decimal working values for the unit calculation and the header update. They are
		// reassigned on each line, not accumulated.
		PBDecimal udf02value = new PBDecimal(0M);
		PBDecimal udf01value = new PBDecimal(0M);
		PBDecimal totalvalue = new PBDecimal(0M);
		// Each order line in str must supply exactly eleven pipe-separated fields. Changing this
		// without changing the offsets in the loop would misalign every field after the first
		// line.
		fieldcount = (PBInt)(11);
		// Company, user, item string and line count are required. The method returns false for a
		// null or all-blank value before any connection or database work.
		if ((bool)(PBSystemFunctions.IsNull(comp) | (PBSystemFunctions.Trim(comp) == (new PBString(""))))) {
			return (PBBoolean)(false);
		}

		if ((bool)(PBSystemFunctions.IsNull(u) | (PBSystemFunctions.Trim(u) == (new PBString(""))))) {
			return (PBBoolean)(false);
		}

		if ((bool)(PBSystemFunctions.IsNull(str) | (PBSystemFunctions.Trim(str) == (new PBString(""))))) {
			return (PBBoolean)(false);
		}

		// headeramount is a local, not a parameter, so this sets the header Amount, SubTotal and
		// TotalAmt to "0" unless it already holds text.
		if ((bool)(PBSystemFunctions.IsNull(headeramount) | (PBSystemFunctions.Trim(headeramount) == (new PBString(""))))) {
			headeramount = (PBString)(new PBString("0"));
		}

		// Same defaulting for the header Discount1 column.
		if ((bool)(PBSystemFunctions.IsNull(discount1) | (PBSystemFunctions.Trim(discount1) == (new PBString(""))))) {
			discount1 = (PBString)(new PBString("0"));
		}

		// cc is the number of order lines. It becomes the loop's upper bound through Integer(cc),
		// so a blank value stops the method here.
		if ((bool)(PBSystemFunctions.IsNull(cc) | (PBSystemFunctions.Trim(cc) == (new PBString(""))))) {
			return (PBBoolean)(false);
		}

		// A missing delivery date becomes today's date as a string. The header receives it
		// converted to a datetime, while detail rows receive the string itself.
		if ((bool)(PBSystemFunctions.IsNull(deliverydate) | (PBSystemFunctions.Trim(deliverydate) == (new PBString(""))))) {
			deliverydate = (PBString)(PBSystemFunctions.String(PBSystemFunctions.Date(PBSystemFunctions.Today())));
		}

		// A blank mode counts as "DN". That value produces modeflag "0" and, for sales orders, the
		// goods-received procedure after the lines are written.
		if ((bool)(PBSystemFunctions.IsNull(mode) | (PBSystemFunctions.Trim(mode) == (new PBString(""))))) {
			mode = (PBString)(new PBString("DN"));
		}

		// The comparison is exact, so only the text "DN" gives flag "0"; any other mode text gives
		// "1".
		if ((bool)(mode == (new PBString("DN")))) {
			modeflag = (PBString)(new PBString("0"));
		}
		else {
			modeflag = (PBString)(new PBString("1"));
		}

		// Converts the delivery date string once for the header's DeliveryDate column.
		deliverydatetime = (PBDateTime)(PBSystemFunctions.DateTime(deliverydate));
		// Clearing the array before the call means f_parse, which takes items by reference, fills
		// it from empty.
		items.SetNull();
		f_parse((PBString)str, (PBString)(new PBString("|")), ref  items);
		// Today's date joined with the current time of day. It serves as OrderDate, Crt_date and
		// Modify_Date on every row and as the date given to getautono.
		createtime = (PBDateTime)(PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now())));
		// Opens the connection for database d on the shared transaction. The result is only
		// examined later, so the deletes and header inserts below run before the connection
		// outcome is checked.
		connectresult = (PBString)(this.newconnectdb<PBTransaction>(ref  c__webservice.GetCurrentApplication().sqlca, (PBString)d));
		// Company YST (case-insensitive, trimmed) gets State 1 on its rows and, later, header
		// totals updated from the lines; every other company gets State 0.
		if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim(comp)) == (new PBString("YST")))) {
			state = (PBLong)(new PBInt(1));
		}
		else {
			state = (PBLong)(new PBInt(0));
		}

		// The SYVIZOAppGenOrderTo setting chooses the document kind. "SO" makes a sales order
		// and "QUOTATION" a quotation; any other value makes an invoice. The same test is repeated
		// below, so all branches must stay in step.
		if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), (PBInt)(2)))) == (new PBString("SO")))) {
			// No order number supplied: a new number is drawn from getautono with the sales-order
			// prefix and the creation time.
			if ((bool)(PBSystemFunctions.IsNull(orderno) | (PBSystemFunctions.Trim(orderno) == (new PBString(""))))) {
				docno = (PBString)(getautono((PBString)d, (PBString)comp, (PBString)(new PBString("SO")), (PBDateTime)createtime));
			}
			else {
				// An order number was supplied, so the existing document is replaced. Detail rows
				// are deleted before the header rows for the same company and number, then the
				// document is rewritten under that number.
				PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new string[] {"delete from StkSalesOrderD WHERE (Comp_Code = ", ")AND (Order_NO = ", ")"}, new IPBValue[] {comp, orderno})), new IPBValue[] {comp, orderno}, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new string[] {"delete from StkSalesOrderH WHERE (Comp_Code = ", ")AND (Order_NO = ", ")"}, new IPBValue[] {comp, orderno})), new IPBValue[] {comp, orderno}, c__webservice.GetCurrentApplication().sqlca);
				// The reused number is trimmed, so rows written below carry it without surrounding
				// spaces.
				docno = (PBString)(PBSystemFunctions.Trim(orderno));
			}
		}
		else if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), (PBInt)(2)))) == (new PBString("QUOTATION")))) {
			// Quotation branch: same choice between a new number with the "Q" prefix and replacing
			// the numbered quotation.
			if ((bool)(PBSystemFunctions.IsNull(orderno) | (PBSystemFunctions.Trim(orderno) == (new PBString(""))))) {
				docno = (PBString)(getautono((PBString)d, (PBString)comp, (PBString)(new PBString("Q")), (PBDateTime)createtime));
			}
			else {
				PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new string[] {"delete from StkQuotationD WHERE (Comp_Code = ", ")AND (Order_NO = ", ")"}, new IPBValue[] {comp, orderno})), new IPBValue[] {comp, orderno}, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new string[] {"delete from StkQuotationH WHERE (Comp_Code = ", ")AND (Order_NO = ", ")"}, new IPBValue[] {comp, orderno})), new IPBValue[] {comp, orderno}, c__webservice.GetCurrentApplication().sqlca);
				docno = (PBString)(PBSystemFunctions.Trim(orderno));
			}
		}
		else {
			// Invoice branch, also taken for any setting value other than SO or QUOTATION: prefix
			// "SINV" or replacement of the numbered invoice.
			if ((bool)(PBSystemFunctions.IsNull(orderno) | (PBSystemFunctions.Trim(orderno) == (new PBString(""))))) {
				docno = (PBString)(getautono((PBString)d, (PBString)comp, (PBString)(new PBString("SINV")), (PBDateTime)createtime));
			}
			else {
				PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new string[] {"delete from StkInvoiceD WHERE (Comp_Code = ", ")AND (Order_NO = ", ")"}, new IPBValue[] {comp, orderno})), new IPBValue[] {comp, orderno}, c__webservice.GetCurrentApplication().sqlca);
				PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new string[] {"delete from StkInvoiceH WHERE (Comp_Code = ", ")AND (Order_NO = ", ")"}, new IPBValue[] {comp, orderno})), new IPBValue[] {comp, orderno}, c__webservice.GetCurrentApplication().sqlca);
				docno = (PBString)(PBSystemFunctions.Trim(orderno));
			}
		}

		// sales, department, cusname and currency are locals not fed by any argument, so these
		// blocks give them their stored values. A blank sales value becomes "admin" here and then
		// "Administrator" below.
		if ((bool)(PBSystemFunctions.IsNull(sales) | (PBSystemFunctions.Trim(sales) == (new PBString(""))))) {
			sales = (PBString)(new PBString("admin"));
		}

		// A null department or customer name is replaced with a non-null value so the insert
		// receives text.
		if ((bool)(PBSystemFunctions.IsNull(department) | (PBSystemFunctions.Trim(department) == (new PBString(""))))) {
			department = (PBString)(new PBString(""));
		}

		if ((bool)(PBSystemFunctions.IsNull(cusname) | (PBSystemFunctions.Trim(cusname) == (new PBString(""))))) {
			cusname = (PBString)(new PBString(""));
		}

		// A blank currency code is written as "HKD" on header and detail rows.
		if ((bool)(PBSystemFunctions.IsNull(currency) | (PBSystemFunctions.Trim(currency) == (new PBString(""))))) {
			currency = (PBString)(new PBString("HKD"));
		}

		// A login of "admin" in any letter case is stored as "Administrator" for the user, the
		// creator and the salesperson. The salesperson check comes after the defaulting above, so
		// an empty sales value ends up as "Administrator".
		if ((bool)(PBSystemFunctions.Lower(u) == (new PBString("admin")))) {
			u = (PBString)(new PBString("Administrator"));
		}

		if ((bool)(PBSystemFunctions.Lower(createby) == (new PBString("admin")))) {
			createby = (PBString)(new PBString("Administrator"));
		}

		if ((bool)(PBSystemFunctions.Lower(sales) == (new PBString("admin")))) {
			sales = (PBString)(new PBString("Administrator"));
		}

		// Writes the sales-order header. Type01 is 'SO', VerNo 1, and fixed period, Ref6,
		// Warehouse and PaymentTerms literals are used. Location values fill the addr4 columns,
		// deliveryno fills Delivery_Info, and the four method and agency arguments fill ref1 to
		// ref4 in order.
		if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), (PBInt)(2)))) == (new PBString("SO")))) {
			PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new string[] {"insert into StkSalesOrderH (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amount,SubTotal,TotalAmt,PaymentTerms,Remark,Discount1,cusdelcontact,cusdeltel,cusdelcountry,cusdeldistrict,cusdeladdr4,cusdeladdr1,cuscontact,custel,cuscountry,cusdistrict,cusaddr4,cusAddr1,DeliveryDate,Ref_No,TimePeriod,Delivery_Info,ref1,ref2,ref3,ref4,ref5)values (", ",'SO',2014,1,", ",1,", ",'APPS',", ",", ",'HK',",
				",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
				",'COD',",
				",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
				",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
				",", ",",
				")"}, new IPBValue[] {comp, docno, createtime, department, sales, code, cusname, state, createby, createtime, u, createtime, currency, headeramount, headeramount, headeramount, remark, discount1, cusdelcontact, cusdeltel, cusdelcountry, cusdeldistrict, cusdellocation, cusdeladdr1, cuscontact, custel, cuscountry, cusdistrict, cuslocation, cusaddr1, deliverydatetime, refno, deliverytimeperiod, deliveryno, paymentmethod, collectmethod, pickstockmethod, deliveryagency, modeflag})), new IPBValue[] {comp, docno, createtime, department, sales, code, cusname, state, createby, createtime, u, createtime, currency, headeramount, headeramount, headeramount, remark, discount1, cusdelcontact, cusdeltel, cusdelcountry, cusdeldistrict, cusdellocation, cusdeladdr1, cuscontact, custel, cuscountry, cusdistrict, cuslocation, cusaddr1, deliverydatetime, refno, deliverytimeperiod, deliveryno, paymentmethod, collectmethod, pickstockmethod, deliveryagency, modeflag}, c__webservice.GetCurrentApplication().sqlca);
			// Adds a customer-type ('C') address-book row with both the customer and delivery
			// addresses. It runs on every call, including when an existing order number is being
			// replaced.
			PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new string[] {"insert into MsPublicAddressBook (comp_code,cus_code,cus_type,defaultv,addrcode,cusCountry,cusDistrict,cusAddr4,cusAddr1,cusTel,cusContact,cusdelCountry,cusdelDistrict,cusdelAddr4,cusdeladdr1,cusdelTel,cusdelContact,CreateDateTime,CreateUser,ModifyDateTime,ModifyUser)values (", ",", ",'C',1,'',",
				",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
				",", ",", ",", ",", ",",
				")"}, new IPBValue[] {comp, code, cuscountry, cusdistrict, cuslocation, cusaddr1, custel, cuscontact, cusdelcountry, cusdeldistrict, cusdellocation, cusdeladdr1, cusdeltel, cusdelcontact, createtime, u, createtime, u})), new IPBValue[] {comp, code, cuscountry, cusdistrict, cuslocation, cusaddr1, custel, cuscontact, cusdelcountry, cusdeldistrict, cusdellocation, cusdeladdr1, cusdeltel, cusdelcontact, createtime, u, createtime, u}, c__webservice.GetCurrentApplication().sqlca);
		}
		else if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), (PBInt)(2)))) == (new PBString("QUOTATION")))) {
			// Quotation header: the same column list and values as the sales order, with Type01
			// 'QUOT'.
			PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new string[] {"insert into StkQuotationH (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amount,SubTotal,TotalAmt,PaymentTerms,Remark,Discount1,cusdelcontact,cusdeltel,cusdelcountry,cusdeldistrict,cusdeladdr4,cusdeladdr1,cuscontact,custel,cuscountry,cusdistrict,cusaddr4,cusAddr1,DeliveryDate,Ref_No,TimePeriod,Delivery_Info,ref1,ref2,ref3,ref4,ref5)values (", ",'QUOT',2014,1,", ",1,", ",'APPS',", ",", ",'HK',",
				",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
				",'COD',",
				",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
				",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
				",", ",",
				")"}, new IPBValue[] {comp, docno, createtime, department, sales, code, cusname, state, createby, createtime, u, createtime, currency, headeramount, headeramount, headeramount, remark, discount1, cusdelcontact, cusdeltel, cusdelcountry, cusdeldistrict, cusdellocation, cusdeladdr1, cuscontact, custel, cuscountry, cusdistrict, cuslocation, cusaddr1, deliverydatetime, refno, deliverytimeperiod, deliveryno, paymentmethod, collectmethod, pickstockmethod, deliveryagency, modeflag})), new IPBValue[] {comp, docno, createtime, department, sales, code, cusname, state, createby, createtime, u, createtime, currency, headeramount, headeramount, headeramount, remark, discount1, cusdelcontact, cusdeltel, cusdelcountry, cusdeldistrict, cusdellocation, cusdeladdr1, cuscontact, custel, cuscountry, cusdistrict, cuslocation, cusaddr1, deliverydatetime, refno, deliverytimeperiod, deliveryno, paymentmethod, collectmethod, pickstockmethod, deliveryagency, modeflag}, c__webservice.GetCurrentApplication().sqlca);
			// Same address-book row as in the sales-order branch.
			PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new string[] {"insert into MsPublicAddressBook (comp_code,cus_code,cus_type,defaultv,addrcode,cusCountry,cusDistrict,cusAddr4,cusAddr1,cusTel,cusContact,cusdelCountry,cusdelDistrict,cusdelAddr4,cusdeladdr1,cusdelTel,cusdelContact,CreateDateTime,CreateUser,ModifyDateTime,ModifyUser)values (", ",", ",'C',1,'',",
				",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
				",", ",", ",", ",", ",",
				")"}, new IPBValue[] {comp, code, cuscountry, cusdistrict, cuslocation, cusaddr1, custel, cuscontact, cusdelcountry, cusdeldistrict, cusdellocation, cusdeladdr1, cusdeltel, cusdelcontact, createtime, u, createtime, u})), new IPBValue[] {comp, code, cuscountry, cusdistrict, cuslocation, cusaddr1, custel, cuscontact, cusdelcountry, cusdeldistrict, cusdellocation, cusdeladdr1, cusdeltel, cusdelcontact, createtime, u, createtime, u}, c__webservice.GetCurrentApplication().sqlca);
		}
		else {
			// Invoice header: the same column list with Type01 'SINV' and VerNo 0 instead of 1.
			PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new string[] {"insert into StkInvoiceH (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amount,SubTotal,TotalAmt,PaymentTerms,Remark,Discount1,cusdelcontact,cusdeltel,cusdelcountry,cusdeldistrict,cusdeladdr4,cusdeladdr1,cuscontact,custel,cuscountry,cusdistrict,cusaddr4,cusAddr1,DeliveryDate,Ref_No,TimePeriod,Delivery_Info,ref1,ref2,ref3,ref4,ref5)values (", ",'SINV',2014,1,", ",0,", ",'APPS',", ",", ",'HK',",
				",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
				",'COD',",
				",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
				",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
				",", ",",
				")"}, new IPBValue[] {comp, docno, createtime, department, sales, code, cusname, state, createby, createtime, u, createtime, currency, headeramount, headeramount, headeramount, remark, discount1, cusdelcontact, cusdeltel, cusdelcountry, cusdeldistrict, cusdellocation, cusdeladdr1, cuscontact, custel, cuscountry, cusdistrict, cuslocation, cusaddr1, deliverydatetime, refno, deliverytimeperiod, deliveryno, paymentmethod, collectmethod, pickstockmethod, deliveryagency, modeflag})), new IPBValue[] {comp, docno, createtime, department, sales, code, cusname, state, createby, createtime, u, createtime, currency, headeramount, headeramount, headeramount, remark, discount1, cusdelcontact, cusdeltel, cusdelcountry, cusdeldistrict, cusdellocation, cusdeladdr1, cuscontact, custel, cuscountry, cusdistrict, cuslocation, cusaddr1, deliverydatetime, refno, deliverytimeperiod, deliveryno, paymentmethod, collectmethod, pickstockmethod, deliveryagency, modeflag}, c__webservice.GetCurrentApplication().sqlca);
			// Same address-book row again. Every branch writes exactly one header and one
			// address-book row.
			PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new string[] {"insert into MsPublicAddressBook (comp_code,cus_code,cus_type,defaultv,addrcode,cusCountry,cusDistrict,cusAddr4,cusAddr1,cusTel,cusContact,cusdelCountry,cusdelDistrict,cusdelAddr4,cusdeladdr1,cusdelTel,cusdelContact,CreateDateTime,CreateUser,ModifyDateTime,ModifyUser)values (", ",", ",'C',1,'',",
				",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
				",", ",", ",", ",", ",",
				")"}, new IPBValue[] {comp, code, cuscountry, cusdistrict, cuslocation, cusaddr1, custel, cuscontact, cusdelcountry, cusdeldistrict, cusdellocation, cusdeladdr1, cusdeltel, cusdelcontact, createtime, u, createtime, u})), new IPBValue[] {comp, code, cuscountry, cusdistrict, cuslocation, cusaddr1, custel, cuscontact, cusdelcountry, cusdeldistrict, cusdellocation, cusdeladdr1, cusdeltel, cusdelcontact, createtime, u, createtime, u}, c__webservice.GetCurrentApplication().sqlca);
		}

		// Lines are written only when the connect call reported "1" or an already open
		// transaction. Otherwise the method returns false after the header work above.
		if ((bool)((connectresult == (new PBString("1"))) | (connectresult == (new PBString("Transaction already connected"))))) {
			// Runs cc times regardless of how many fields f_parse produced, so cc must match the
			// number of eleven-field groups in str.
			for (itemno = (PBInt)(1); (bool)(itemno <= PBSystemFunctions.Integer(cc)); itemno += (PBInt)((short)(1))) {
				emailbody = (PBString)(new PBString(""));
				productcode = (PBString)items[(PBLong)itemno * (PBLong)fieldcount - (PBLong)fieldcount + (PBLong)(new PBInt(1))];
				productdesc = (PBString)items[(PBLong)itemno * (PBLong)fieldcount - (PBLong)fieldcount + (PBLong)(new PBInt(2))];
				qty = (PBString)items[(PBLong)itemno * (PBLong)fieldcount - (PBLong)fieldcount + (PBLong)(new PBInt(3))];
				unit = (PBString)items[(PBLong)itemno * (PBLong)fieldcount - (PBLong)fieldcount + (PBLong)(new PBInt(4))];
				weight = (PBString)items[(PBLong)itemno * (PBLong)fieldcount - (PBLong)fieldcount + (PBLong)(new PBInt(5))];
				weightunit = (PBString)items[(PBLong)itemno * (PBLong)fieldcount - (PBLong)fieldcount + (PBLong)(new PBInt(6))];
				length = (PBString)items[(PBLong)itemno * (PBLong)fieldcount - (PBLong)fieldcount + (PBLong)(new PBInt(7))];
				width = (PBString)items[(PBLong)itemno * (PBLong)fieldcount - (PBLong)fieldcount + (PBLong)(new PBInt(8))];
				height = (PBString)items[(PBLong)itemno * (PBLong)fieldcount - (PBLong)fieldcount + (PBLong)(new PBInt(9))];
				price = (PBString)items[(PBLong)itemno * (PBLong)fieldcount - (PBLong)fieldcount + (PBLong)(new PBInt(10))];
				// The last field of each group is the caller's line amount. It is kept unless the
				// unit calculation below recomputes it.
				amount = (PBString)items[(PBLong)itemno * (PBLong)fieldcount - (PBLong)fieldcount + (PBLong)(new PBInt(11))];
				// Per-line values not present in the item string are reset on each pass, so
				// nothing from the previous line carries over into this row.
				discount = (PBString)(new PBString("0"));
				discount2 = (PBString)(new PBString("0"));
				lineremark = (PBString)(new PBString(""));
				udf01 = (PBString)(new PBString(""));
				udf02 = (PBString)(new PBString(""));
				udf03 = (PBString)(new PBString(""));
				udf04 = (PBString)(new PBString(""));
				// Price lookup and unit calculation run only for lines with a non-blank unit.
				// Lines without one are written with the price and amount as sent.
				if (!(bool)(PBSystemFunctions.IsNull(unit) | (PBSystemFunctions.Trim(unit) == (new PBString("")))))
				{
					// Date used for every wf_get_udf lookup on this line.
					today = (PBDate)(PBSystemFunctions.Date(PBSystemFunctions.Today()));
					// With SYVIZOAppEnableUdfCalc set to "Y", the price from wf_get_udf replaces
					// the price sent for the line.
					if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppEnableUdfCalc"), (PBInt)(2)))) == (new PBString("Y")))) {
						price = (PBString)(wf_get_udf((PBString)comp, (PBString)code, (PBString)productcode, (PBDate)today, (PBString)(new PBString("price"))));
					}

					// Fills udf03 through wf_get_udf when it is blank.
					if ((bool)(PBSystemFunctions.IsNull(udf03) | (PBSystemFunctions.Trim(udf03) == (new PBString(""))))) {
						udf03 = (PBString)(wf_get_udf((PBString)comp, (PBString)code, (PBString)productcode, (PBDate)today, (PBString)(new PBString("udf03"))));
					}
					else {
						Sybase.PowerBuilder.IPBValue[] unitresult;
						unitresult = new IPBValue[] {unitcode};
						// Looks up the first unit code whose description equals udf03 for this
						// company. If that finds nothing, the udf03 value from wf_get_udf is used
						// instead.
						PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new DBStatement(new string[] {"select top (1)unit  from stkunitinf with (nolock)where comp_code = ", " and description = ", " "}, new IPBValue[] {comp, udf03}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)})), new IPBValue[] {comp, udf03}, unitresult, new PBDataType[] {PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
						unitcode = (PBString)(unitresult[0]);
						if ((bool)(PBSystemFunctions.IsNull(unitcode) | (PBSystemFunctions.Trim(unitcode) == (new PBString(""))))) {
							udf03 = (PBString)(wf_get_udf((PBString)comp, (PBString)code, (PBString)productcode, (PBDate)today, (PBString)(new PBString("udf03"))));
						}
						else {
							udf03 = (PBString)(unitcode);
						}
					}

					// udf04 supplies the conversion divisor used in the quantity calculation
					// below.
					udf04 = (PBString)(wf_get_udf((PBString)comp, (PBString)code, (PBString)productcode, (PBDate)today, (PBString)(new PBString("udf04"))));
					// A null, blank or exactly "0" price falls back to the product's price in
					// stkpinf. Text such as "0.00" does not match "0" and is kept.
					if ((bool)(PBSystemFunctions.IsNull(price) | (PBSystemFunctions.Trim(price) == (new PBString("")))| (PBSystemFunctions.Trim(price) == (new PBString("0"))))) {
						Sybase.PowerBuilder.IPBValue[] priceresult;
						priceresult = new IPBValue[] {price};
						// Reads the prices column for this company and product code into price as
						// a string.
						PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new DBStatement(new string[] {"select prices  from stkpinf with (nolock)where comp_code = ", " and productcode = ", " "}, new IPBValue[] {comp, productcode}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)})), new IPBValue[] {comp, productcode}, priceresult, new PBDataType[] {PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
						price = (PBString)(priceresult[0]);
					}

					// The quantity and amount are recalculated only when both
					// SYVIZOAppEnableUdfCalc and CalcMethodSKC are "Y".
					if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppEnableUdfCalc"), (PBInt)(2)))) == (new PBString("Y"))) && (bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodSKC"), (PBInt)(2)))) == (new PBString("Y")))) {
						// A blank or "0" udf04 gives a divisor of 1.
						if ((bool)(PBSystemFunctions.IsNull(udf04) | (PBSystemFunctions.Trim(udf04) == (new PBString(""))) | (PBSystemFunctions.Trim(udf04) == (new PBString("0"))))) {
							conversion = (PBLong)(new PBInt(1));
						}
						else {
							// Converts udf04 to a long. If the result is 0, it falls back to 1 so
							// the division below always has a non-zero divisor.
							conversion = (PBLong)(PBSystemFunctions.Dec(udf04));
							if ((bool)(conversion == (PBLong)0)) {
								conversion = (PBLong)(new PBInt(1));
							}
						}

						// udf02 was reset to blank for this line, so its numeric value is taken as
						// 0 unless it holds text.
						if ((bool)(PBSystemFunctions.IsNull(udf02) | (PBSystemFunctions.Trim(udf02) == (new PBString(""))))) {
							udf02value.AssignFrom(new PBDecimal(0M));
						}
						else {
							udf02value.AssignFrom(PBSystemFunctions.Dec(udf02));
						}

						// The item string carries no udf01 or udf02, so the qty sent for the line
						// stands in for udf01 and is kept rather than zeroed.
						if ((bool)(PBSystemFunctions.IsNull(udf01) | (PBSystemFunctions.Trim(udf01) == (new PBString(""))))) {
							udf01value.AssignFrom(PBSystemFunctions.Dec(qty));
						}
						else {
							udf01value.AssignFrom(PBSystemFunctions.Dec(udf01));
						}

						// Division binds first: qty = udf01 + udf02 / conversion. With qty "5",
						// udf02 0 and conversion 12, the result is 5 + 0/12 = 5; with udf02 6 it
						// would be 5 + 0.5 = 5.5.
						qty = (PBString)(PBSystemFunctions.String(udf01value + udf02value / (PBDecimal)(conversion)));
						// The line amount is recomputed from the new quantity: 5.5 at price 10
						// gives 55.
						amount = (PBString)(PBSystemFunctions.String(PBSystemFunctions.Dec(qty) * PBSystemFunctions.Dec(price)));
					}
				}
				// The first line, or a total still at "0", starts the running total from this
				// line's amount; later lines add to it. Amounts 55 and 20 give "55" and then "75".
				if ((bool)(PBSystemFunctions.IsNull(totalamount) | (PBSystemFunctions.Trim(totalamount) == (new PBString(""))) | (PBSystemFunctions.Trim(totalamount) == (new PBString("0"))))) {
					totalamount = (PBString)(PBSystemFunctions.String(PBSystemFunctions.Dec(amount)));
				}
				else {
					totalamount = (PBString)(PBSystemFunctions.String((PBSystemFunctions.Dec(totalamount) + PBSystemFunctions.Dec(amount))));
				}

				// Decimal copy of the running total, written to the header by the YST updates
				// below.
				totalvalue.AssignFrom(PBSystemFunctions.Dec(totalamount));
				if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), (PBInt)(2)))) == (new PBString("SO")))) {
					// Sales-order detail row. Unlike the quotation and invoice details, it has no
					// Udf01 to Udf04 columns. ProductID and ProductCode both receive the product
					// code, and DeliveryDate receives the delivery date string.
					PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new string[] {"insert into StkSalesOrderD (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amt,ItemNo,ProductID,ProductCode,PDesc,Qty,Price,Unit,Discount,Discount2,Remark,DeliveryDate,lenght,width,height,weight,unit_w,ref1,ref2,ref3,ref4,timeperiod,Ref_No,ref5)values (", ",'SO',2014,1,", ",1,", ",'APPS',", ",", ",'HK',",
						",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
						",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
						",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
						",",
						")"}, new IPBValue[] {comp, docno, createtime, department, sales, code, cusname, state, createby, createtime, u, createtime, currency, amount, itemno, productcode, productcode, productdesc, qty, price, unit, discount, discount2, lineremark, deliverydate, length, width, height, weight, weightunit, paymentmethod, collectmethod, pickstockmethod, deliveryagency, deliverytimeperiod, refno, modeflag})), new IPBValue[] {comp, docno, createtime, department, sales, code, cusname, state, createby, createtime, u, createtime, currency, amount, itemno, productcode, productcode, productdesc, qty, price, unit, discount, discount2, lineremark, deliverydate, length, width, height, weight, weightunit, paymentmethod, collectmethod, pickstockmethod, deliveryagency, deliverytimeperiod, refno, modeflag}, c__webservice.GetCurrentApplication().sqlca);
					// For company YST, the header's Amount, SubTotal and TotalAmt are overwritten
					// with the running total after each line, so after the last line they hold the
					// sum of all line amounts.
					if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim(comp)) == (new PBString("YST")))) {
						PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new string[] {"update StkSalesOrderH set amount = ", ",subtotal = ", ",TotalAmt = ", " where comp_code = ", " and order_no = ", " and cus_code = ", " "}, new IPBValue[] {totalvalue, totalvalue, totalvalue, comp, docno, code})), new IPBValue[] {totalvalue, totalvalue, totalvalue, comp, docno, code}, c__webservice.GetCurrentApplication().sqlca);
					}
				}
				else if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), (PBInt)(2)))) == (new PBString("QUOTATION")))) {
					// Quotation detail row, also carrying udf01 to udf04 for the line.
					PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new string[] {"insert into StkQuotationD (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amt,ItemNo,ProductID,ProductCode,PDesc,Qty,Price,Unit,Discount,Discount2,Remark,Udf01,Udf02,Udf03,Udf04,DeliveryDate,lenght,width,height,weight,unit_w,ref1,ref2,ref3,ref4,timeperiod,Ref_no,ref5)values (", ",'QUOT',2014,1,", ",1,", ",'APPS',", ",", ",'HK',",
						",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
						",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
						",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
						",", ",", ",", ",", ",",
						")"}, new IPBValue[] {comp, docno, createtime, department, sales, code, cusname, state, createby, createtime, u, createtime, currency, amount, itemno, productcode, productcode, productdesc, qty, price, unit, discount, discount2, lineremark, udf01, udf02, udf03, udf04, deliverydate, length, width, height, weight, weightunit, paymentmethod, collectmethod, pickstockmethod, deliveryagency, deliverytimeperiod, refno, modeflag})), new IPBValue[] {comp, docno, createtime, department, sales, code, cusname, state, createby, createtime, u, createtime, currency, amount, itemno, productcode, productcode, productdesc, qty, price, unit, discount, discount2, lineremark, udf01, udf02, udf03, udf04, deliverydate, length, width, height, weight, weightunit, paymentmethod, collectmethod, pickstockmethod, deliveryagency, deliverytimeperiod, refno, modeflag}, c__webservice.GetCurrentApplication().sqlca);
					// Keeps the YST quotation header total in step with the lines written so far.
					if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim(comp)) == (new PBString("YST")))) {
						PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new string[] {"update StkQuotationH set amount = ", ",subtotal = ", ",TotalAmt = ", " where comp_code = ", " and order_no = ", " and cus_code = ", " "}, new IPBValue[] {totalvalue, totalvalue, totalvalue, comp, docno, code})), new IPBValue[] {totalvalue, totalvalue, totalvalue, comp, docno, code}, c__webservice.GetCurrentApplication().sqlca);
					}
				}
				else {
					// Invoice detail row, with the same columns as the quotation detail but Type01
					// 'SINV' and VerNo 0.
					PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new string[] {"insert into StkInvoiceD (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amt,ItemNo,ProductID,ProductCode,PDesc,Qty,Price,Unit,Discount,Discount2,Remark,Udf01,Udf02,Udf03,Udf04,DeliveryDate,lenght,width,height,weight,unit_w,ref1,ref2,ref3,ref4,timeperiod,Ref_No,ref5)values (", ",'SINV',2014,1,", ",0,", ",'APPS',", ",", ",'HK',",
						",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
						",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
						",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
						",", ",", ",", ",", ",",
						")"}, new IPBValue[] {comp, docno, createtime, department, sales, code, cusname, state, createby, createtime, u, createtime, currency, amount, itemno, productcode, productcode, productdesc, qty, price, unit, discount, discount2, lineremark, udf01, udf02, udf03, udf04, deliverydate, length, width, height, weight, weightunit, paymentmethod, collectmethod, pickstockmethod, deliveryagency, deliverytimeperiod, refno, modeflag})), new IPBValue[] {comp, docno, createtime, department, sales, code, cusname, state, createby, createtime, u, createtime, currency, amount, itemno, productcode, productcode, productdesc, qty, price, unit, discount, discount2, lineremark, udf01, udf02, udf03, udf04, deliverydate, length, width, height, weight, weightunit, paymentmethod, collectmethod, pickstockmethod, deliveryagency, deliverytimeperiod, refno, modeflag}, c__webservice.GetCurrentApplication().sqlca);
					// Keeps the YST invoice header total in step with the lines written so far.
					if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim(comp)) == (new PBString("YST")))) {
						PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, (DBStatement)(new DBStatement(new string[] {"update StkInvoiceH set amount = ", ",subtotal = ", ",TotalAmt = ", " where comp_code = ", " and order_no = ", " and cus_code = ", " "}, new IPBValue[] {totalvalue, totalvalue, totalvalue, comp, docno, code})), new IPBValue[] {totalvalue, totalvalue, totalvalue, comp, docno, code}, c__webservice.GetCurrentApplication().sqlca);
					}
				}

				// Compares the line counter with the upper bound of items, which counts parsed
				// fields rather than lines. With two eleven-field lines the bound is 22. The
				// message subject is the line number and the body is the empty emailbody.
				if ((bool)((PBLong)itemno == PBSystemFunctions.UpperBound(items))) {
					c__f_send_email.f_send_email((PBString)(new PBString("orders@mail.example")), (PBString)(PBSystemFunctions.String(itemno)), (PBString)emailbody);
				}
			}

			// Post-processing after all lines: sales orders run the goods-received procedure only
			// in DN mode.
			if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), (PBInt)(2)))) == (new PBString("SO")))) {
				if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim(mode)) == (new PBString("DN")))) {
					sqlstatement = (PBString)(new PBString(""));
					// Company and document number are passed through sqlquote inside single quotes
					// and run as a dynamic statement on the same transaction.
					sqlstatement = (PBString)((new PBString("execute spAppOrderFromSoGenGRN '")) + sqlquote(comp) + (new PBString("' , '")) + sqlquote(docno) + (new PBString("' ")));
					PBSQL.ExecuteDynamically1(((PBSessionBase)PBSession.CurrentSession).RTThis, (System.String)(sqlstatement.Value), c__webservice.GetCurrentApplication().sqlca);
				}
			}
			else if (!(bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), (PBInt)(2)))) == (new PBString("QUOTATION"))) && (bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), (PBInt)(2)))) == (new PBString("INVOICE")))) {
				// Only a setting of exactly "INVOICE" after trimming and upper-casing runs the
				// invoice procedure. Other values that fell into the invoice branch above get
				// invoice rows but no procedure call.
				sqlstatement = (PBString)(new PBString(""));
				sqlstatement = (PBString)((new PBString("execute spAppOrderGenInvoice '")) + sqlquote(comp) + (new PBString("' , '")) + sqlquote(docno) + (new PBString("' ")));
				PBSQL.ExecuteDynamically1(((PBSessionBase)PBSession.CurrentSession).RTThis, (System.String)(sqlstatement.Value), c__webservice.GetCurrentApplication().sqlca);
			}

			// Reached after every line and any post-processing statement has been issued on the
			// connected transaction.
			return (PBBoolean)(true);
		}
		else {
			// The connection result was not accepted. No lines were written, but the deletes and
			// header inserts above had already been issued.
			return (PBBoolean)(false);
		}
	}

}
