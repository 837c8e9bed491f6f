/*
 * Writes a sales document, received as delimited strings, into the database. The
 * SYVIZOAppGenOrderTo global setting chooses sales-order, quotation or invoice tables.
 * insertinvoicecolorsize validates the arguments, connects through newconnectdb and loads customer
 * defaults with f_getcusinf. It then either takes a new number from getautono or deletes the rows
 * of the given order number so they can be rewritten. It inserts one header row and, when the
 * connection status allows it, one detail row per item parsed from str. For invoices it finally
 * runs a stored procedure whose text uses values escaped by QuoteSqlLiteral.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject
{

    /// <summary>
    /// Returns false when comp, u, str, amount or cc is null or blank, or when f_getcusinf fails.
    /// It also returns false when the connection status is neither "1" nor "Transaction already
    /// connected". Otherwise it returns true after the item loop. str carries cc item lines of 15
    /// pipe-separated fields each, read in the order of the variables assigned in the loop. A
    /// non-blank orderno names an existing document to replace.
    /// </summary>
    [PBFunction("insertinvoicecolorsize", new string[] {"string","string","string","string","string","string","string","string","string","string","string","string","string"}, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBBoolean insertinvoicecolorsize(PBString d, PBString comp, PBString u, PBString code, PBString createby, PBString amount, PBString discount, PBString deliverydate, PBString delivery, PBString remark, PBString cc, PBString orderno, PBString str)
    {
        PBString connectstatus = PBString.DefaultValue, no = PBString.DefaultValue, message = PBString.DefaultValue;
        PBString productcode = PBString.DefaultValue, productdesc = PBString.DefaultValue, qty = PBString.DefaultValue, price = PBString.DefaultValue;
        PBString itemamt = PBString.DefaultValue, itemdiscount = PBString.DefaultValue, itemdiscount2 = PBString.DefaultValue, itemremark = PBString.DefaultValue;
        // udf01 and ls_udf02 to ls_udf04 hold the four user-defined fields of the current line;
        // ls_udf03 and ls_udf04 may be replaced by lookups before the line is written.
        PBString unit = PBString.DefaultValue, udf01 = PBString.DefaultValue, ls_udf02 = PBString.DefaultValue, ls_udf03 = PBString.DefaultValue, ls_udf04 = PBString.DefaultValue;
        // total is never reset inside the loop, so once set it carries the running sum of item
        // amounts across lines.
        PBString total = PBString.DefaultValue, pcolor = PBString.DefaultValue, psize = PBString.DefaultValue;
        PBString deptcode = PBString.DefaultValue, ccycode = PBString.DefaultValue, salesman = PBString.DefaultValue, cusname = PBString.DefaultValue;
        PBString ls_unit = PBString.DefaultValue, ls_sql = PBString.DefaultValue;
        // conversion is the whole-number divisor applied to udf02 in the quantity formula; type01
        // is 1 or 0 depending on the company code and is bound to the header State column.
        PBLong conversion = PBLong.DefaultValue, type01 = PBLong.DefaultValue;
        PBInt i = PBInt.DefaultValue, count = PBInt.DefaultValue;
        PBArray strsplit = new PBUnboundedStringArray();
        PBDateTime todatetime = PBDateTime.DefaultValue;
        // prices holds the currency base rate read from mscur, not an item price; it is written to
        // every Ccy_Rate column of header and lines.
        PBDecimal prices = new PBDecimal(decimal.Zero);
        PBDateTime performancedate = PBDateTime.DefaultValue;
        PBDate today = PBDate.DefaultValue;
        PBDecimal udf02value = new PBDecimal(decimal.Zero);
        PBDecimal udf01value = new PBDecimal(decimal.Zero);
        PBDecimal localtotal = new PBDecimal(decimal.Zero);
        // outvalues is rebuilt before each single-row select and receives the selected column at
        // index 0, which is then copied back into the named variable.
        IPBValue[] outvalues;
        IPBValue[] headervalues;
        IPBValue[] linevalues;
        IPBValue[] totalvalues;

        // count is the fixed number of fields per item line in str; the loop uses it as the stride
        // between consecutive lines.
        count = new PBInt(15);
        // Each required argument is tested the same way: null or all-whitespace makes the call
        // fail before any connection or database work.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)comp) | PBSystemFunctions.Trim(comp) == new PBString("")))
        {
            return new PBBoolean(false);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)u) | PBSystemFunctions.Trim(u) == new PBString("")))
        {
            return new PBBoolean(false);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)str) | PBSystemFunctions.Trim(str) == new PBString("")))
        {
            return new PBBoolean(false);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)amount) | PBSystemFunctions.Trim(amount) == new PBString("")))
        {
            return new PBBoolean(false);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)cc) | PBSystemFunctions.Trim(cc) == new PBString("")))
        {
            return new PBBoolean(false);
        }
        // A missing delivery date falls back to today's date as a string, so the DateTime
        // conversion below has a value to parse.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)deliverydate) | PBSystemFunctions.Trim(deliverydate) == new PBString("")))
        {
            deliverydate = PBSystemFunctions.String((PBAny)PBSystemFunctions.Date((PBAny)PBSystemFunctions.Today()));
        }
        todatetime = PBSystemFunctions.DateTime((PBAny)deliverydate);
        // strsplit is set to null and then passed by reference to f_parse with str and the pipe
        // character; the loop reads its elements by the 1-based index formula below.
        strsplit.SetNull();
        f_parse(str, new PBString("|"), ref strsplit);
        // performancedate combines today's date with the current time and is used for the order
        // date, the creation and modification dates and the getautono call.
        performancedate = PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)PBSystemFunctions.Today()), PBSystemFunctions.Time((PBAny)PBSystemFunctions.Now()));
        // The status string is kept and tested only after the header insert; detail lines are
        // written only when it is "1" or "Transaction already connected".
        connectstatus = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
        // f_getcusinf fills salesman, deptcode, ccycode and cusname by reference for customer
        // code; a false result ends the call before any row is deleted or inserted.
        if ((bool)(this.f_getcusinf(d, comp, code, ref salesman, ref deptcode, ref ccycode, ref cusname) == new PBBoolean(false)))
        {
            return new PBBoolean(false);
        }
        // type01 is 1 only when comp trims and uppercases to YST; the same test later decides
        // whether header totals are updated after each line.
        if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim(comp)) == new PBString("YST")))
        {
            type01 = (PBLong)new PBInt(1);
        }
        else
        {
            type01 = (PBLong)new PBInt(0);
        }
        // The SYVIZOAppGenOrderTo setting is read again at every branch rather than stored; SO
        // selects the sales-order tables, QUOTATION the quotation tables, and any other value the
        // invoice tables.
        if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), new PBInt(2)))) == new PBString("SO")))
        {
            // With no order number a new one comes from getautono with the document-type prefix.
            // With one, the existing detail rows and then the header are deleted and that number
            // is reused. A repeat call with the same number therefore rewrites the document.
            if ((bool)(PBSystemFunctions.IsNull((PBAny)orderno) | PBSystemFunctions.Trim(orderno) == new PBString("")))
            {
                no = this.getautono(d, comp, new PBString("SO"), performancedate);
            }
            else
            {
                // Detail rows are deleted before their header, both matched by company code and
                // order number.
                PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"delete from StkSalesOrderD WHERE (Comp_Code = ", ")AND (Order_NO = ", ")"}, new IPBValue[] {comp, orderno}), new IPBValue[] {comp, orderno}, c__webservice.GetCurrentApplication().sqlca);

                PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"delete from StkSalesOrderH WHERE (Comp_Code = ", ")AND (Order_NO = ", ")"}, new IPBValue[] {comp, orderno}), new IPBValue[] {comp, orderno}, c__webservice.GetCurrentApplication().sqlca);
                no = PBSystemFunctions.Trim(orderno);
            }
        }
        else
        {
            if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), new PBInt(2)))) == new PBString("QUOTATION")))
            {
                if ((bool)(PBSystemFunctions.IsNull((PBAny)orderno) | PBSystemFunctions.Trim(orderno) == new PBString("")))
                {
                    // Quotations use the Q prefix for automatic numbering, against SO and SINV in
                    // the other branches.
                    no = this.getautono(d, comp, new PBString("Q"), performancedate);
                }
                else
                {
                    PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"delete from StkQuotationD WHERE (Comp_Code = ", ")AND (Order_NO = ", ")"}, new IPBValue[] {comp, orderno}), new IPBValue[] {comp, orderno}, c__webservice.GetCurrentApplication().sqlca);

                    PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"delete from StkQuotationH WHERE (Comp_Code = ", ")AND (Order_NO = ", ")"}, new IPBValue[] {comp, orderno}), new IPBValue[] {comp, orderno}, c__webservice.GetCurrentApplication().sqlca);
                    no = PBSystemFunctions.Trim(orderno);
                }
            }
            else
            {
                if ((bool)(PBSystemFunctions.IsNull((PBAny)orderno) | PBSystemFunctions.Trim(orderno) == new PBString("")))
                {
                    no = this.getautono(d, comp, new PBString("SINV"), performancedate);
                }
                else
                {
                    PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"delete from StkInvoiceD WHERE (Comp_Code = ", ")AND (Order_NO = ", ")"}, new IPBValue[] {comp, orderno}), new IPBValue[] {comp, orderno}, c__webservice.GetCurrentApplication().sqlca);

                    PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"delete from StkInvoiceH WHERE (Comp_Code = ", ")AND (Order_NO = ", ")"}, new IPBValue[] {comp, orderno}), new IPBValue[] {comp, orderno}, c__webservice.GetCurrentApplication().sqlca);
                    no = PBSystemFunctions.Trim(orderno);
                }
            }
        }
        // A blank salesman becomes admin, which the admin check below then turns into
        // Administrator. A blank currency becomes HKD, and a blank department or customer name
        // becomes an empty string rather than null.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)salesman) | PBSystemFunctions.Trim(salesman) == new PBString("")))
        {
            salesman = new PBString("admin");
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)deptcode) | PBSystemFunctions.Trim(deptcode) == new PBString("")))
        {
            deptcode = new PBString("");
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)cusname) | PBSystemFunctions.Trim(cusname) == new PBString("")))
        {
            cusname = new PBString("");
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ccycode) | PBSystemFunctions.Trim(ccycode) == new PBString("")))
        {
            ccycode = new PBString("HKD");
        }
        // The comparison goes through Lower, so ADMIN or Admin also map to Administrator; the
        // value is not trimmed, so one with surrounding spaces keeps its original form.
        if ((bool)(PBSystemFunctions.Lower(u) == new PBString("admin")))
        {
            u = new PBString("Administrator");
        }
        if ((bool)(PBSystemFunctions.Lower(createby) == new PBString("admin")))
        {
            createby = new PBString("Administrator");
        }
        if ((bool)(PBSystemFunctions.Lower(salesman) == new PBString("admin")))
        {
            salesman = new PBString("Administrator");
        }

        // The base rate for the customer currency is read from mscur; a null or non-positive
        // result is replaced by 1 before it is bound to the header and lines.
        outvalues = new IPBValue[] {prices};
        PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[] {"select top (1)base_rate  from mscur with (nolock)where comp_code = ", " and cur_code = ", " "}, new IPBValue[] {comp, ccycode}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {comp, ccycode}, outvalues, new PBDataType[] {PBDataType.Decimal}, c__webservice.GetCurrentApplication().sqlca);
        prices = (PBDecimal)outvalues[0];
        if ((bool)(PBSystemFunctions.IsNull((PBAny)prices) | prices <= new PBDecimal(decimal.Zero)))
        {
            prices.AssignFrom(new PBDecimal(new decimal(1)));
        }

        // Values fill the placeholders in column order. amount goes to Amount, SubTotal and
        // TotalAmt, and delivery goes to both cusdeladdr1 and cusAddr1. performancedate fills
        // OrderDate, Crt_date and Modify_Date, and type01 fills State. createby fills Crt_By and u
        // fills Modify_By. Type01, YPerd, MPerd, VerNo, Ref6, Warehouse and PaymentTerms are
        // literals in the statement text.
        headervalues = new IPBValue[] {comp, no, performancedate, deptcode, salesman, code, cusname, type01, createby, performancedate, u, performancedate, ccycode, amount, amount, amount, remark, discount, delivery, delivery, todatetime, prices};
        if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), new PBInt(2)))) == new PBString("SO")))
        {
            PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"insert into StkSalesOrderH (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amount,SubTotal,TotalAmt,PaymentTerms,Remark,Discount1,cusdeladdr1,cusAddr1,DeliveryDate,Ccy_rate)values (", ",'SO',2014,1,", ",1,", ",'APPS',", ",", ",'HK',",
                ",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
                ",'COD',",
                ",", ",", ",", ",", ",",
                ")"}, headervalues), headervalues, c__webservice.GetCurrentApplication().sqlca);
        }
        else
        {
            if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), new PBInt(2)))) == new PBString("QUOTATION")))
            {
                PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"insert into StkQuotationH (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amount,SubTotal,TotalAmt,PaymentTerms,Remark,Discount1,cusdeladdr1,cusAddr1,DeliveryDate,Ccy_Rate)values (", ",'QUOT',2014,1,", ",1,", ",'APPS',", ",", ",'HK',",
                    ",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
                    ",'COD',",
                    ",", ",", ",", ",", ",",
                    ")"}, headervalues), headervalues, c__webservice.GetCurrentApplication().sqlca);
            }
            else
            {
                // The invoice header differs from the other two in its Type01 literal SINV and its
                // VerNo of 0.
                PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"insert into StkInvoiceH (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amount,SubTotal,TotalAmt,PaymentTerms,Remark,Discount1,cusdeladdr1,cusAddr1,DeliveryDate,Ccy_Rate)values (", ",'SINV',2014,1,", ",0,", ",'APPS',", ",", ",'HK',",
                    ",", ",", ",", ",", ",", ",", ",", ",", ",", ",",
                    ",'COD',",
                    ",", ",", ",", ",", ",",
                    ")"}, headervalues), headervalues, c__webservice.GetCurrentApplication().sqlca);
            }
        }

        // Each iteration handles item line i from 1 to Integer(cc); the header insert above has
        // already run whatever the status turns out to be.
        if ((bool)(connectstatus == new PBString("1") | connectstatus == new PBString("Transaction already connected")))
        {
            i = new PBInt(1);
            for (; (bool)(i <= PBSystemFunctions.Integer((PBAny)cc)); i += new PBInt(1))
            {
                message = new PBString("");
                productcode = (PBString)strsplit[(PBLong)i * (PBLong)count - (PBLong)count + (PBLong)new PBInt(1)];
                productdesc = (PBString)strsplit[(PBLong)i * (PBLong)count - (PBLong)count + (PBLong)new PBInt(2)];
                qty = (PBString)strsplit[(PBLong)i * (PBLong)count - (PBLong)count + (PBLong)new PBInt(3)];
                price = (PBString)strsplit[(PBLong)i * (PBLong)count - (PBLong)count + (PBLong)new PBInt(4)];
                itemamt = (PBString)strsplit[(PBLong)i * (PBLong)count - (PBLong)count + (PBLong)new PBInt(5)];
                itemdiscount = (PBString)strsplit[(PBLong)i * (PBLong)count - (PBLong)count + (PBLong)new PBInt(6)];
                itemdiscount2 = (PBString)strsplit[(PBLong)i * (PBLong)count - (PBLong)count + (PBLong)new PBInt(7)];
                itemremark = (PBString)strsplit[(PBLong)i * (PBLong)count - (PBLong)count + (PBLong)new PBInt(8)];
                unit = (PBString)strsplit[(PBLong)i * (PBLong)count - (PBLong)count + (PBLong)new PBInt(9)];
                udf01 = (PBString)strsplit[(PBLong)i * (PBLong)count - (PBLong)count + (PBLong)new PBInt(10)];
                ls_udf02 = (PBString)strsplit[(PBLong)i * (PBLong)count - (PBLong)count + (PBLong)new PBInt(11)];
                ls_udf03 = (PBString)strsplit[(PBLong)i * (PBLong)count - (PBLong)count + (PBLong)new PBInt(12)];
                ls_udf04 = (PBString)strsplit[(PBLong)i * (PBLong)count - (PBLong)count + (PBLong)new PBInt(13)];
                pcolor = (PBString)strsplit[(PBLong)i * (PBLong)count - (PBLong)count + (PBLong)new PBInt(14)];
                psize = (PBString)strsplit[(PBLong)i * (PBLong)count - (PBLong)count + (PBLong)new PBInt(15)];

                // The lookups and recalculations below run only when the line carries a unit;
                // otherwise the parsed fields are written as received.
                if (!(bool)(PBSystemFunctions.IsNull((PBAny)unit) | PBSystemFunctions.Trim(unit) == new PBString("")))
                {
                    today = PBSystemFunctions.Date((PBAny)PBSystemFunctions.Today());
                    // With SYVIZOAppEnableUdfCalc set to Y, the received price is replaced by
                    // wf_get_udf for this company, customer, product and today's date.
                    if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppEnableUdfCalc"), new PBInt(2)))) == new PBString("Y")))
                    {
                        price = this.wf_get_udf(comp, code, productcode, today, new PBString("price"));
                    }
                    // ls_udf03 is resolved to a unit code. When blank, it is asked from
                    // wf_get_udf. Otherwise it is treated as a unit description and looked up in
                    // stkunitinf, with wf_get_udf as the fallback when no unit comes back.
                    if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_udf03) | PBSystemFunctions.Trim(ls_udf03) == new PBString("")))
                    {
                        ls_udf03 = this.wf_get_udf(comp, code, productcode, today, new PBString("udf03"));
                    }
                    else
                    {
                        outvalues = new IPBValue[] {ls_unit};
                        PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[] {"select top (1)unit  from stkunitinf with (nolock)where comp_code = ", " and description = ", " "}, new IPBValue[] {comp, ls_udf03}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {comp, ls_udf03}, outvalues, new PBDataType[] {PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
                        ls_unit = (PBString)outvalues[0];
                        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_unit) | PBSystemFunctions.Trim(ls_unit) == new PBString("")))
                        {
                            ls_udf03 = this.wf_get_udf(comp, code, productcode, today, new PBString("udf03"));
                        }
                        else
                        {
                            ls_udf03 = ls_unit;
                        }
                    }
                    // ls_udf04 is always taken from wf_get_udf, overwriting whatever the line
                    // carried in str.
                    ls_udf04 = this.wf_get_udf(comp, code, productcode, today, new PBString("udf04"));
                    // A price still blank or equal to "0" at this point is read from stkpinf for
                    // the product, as a string.
                    if ((bool)(PBSystemFunctions.IsNull((PBAny)price) | PBSystemFunctions.Trim(price) == new PBString("") | PBSystemFunctions.Trim(price) == new PBString("0")))
                    {
                        outvalues = new IPBValue[] {price};
                        PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[] {"select prices  from stkpinf with (nolock)where comp_code = ", " and productcode = ", " "}, new IPBValue[] {comp, productcode}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {comp, productcode}, outvalues, new PBDataType[] {PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
                        price = (PBString)outvalues[0];
                    }
                    // Quantity, item amount and the running total are recomputed only when both
                    // SYVIZOAppEnableUdfCalc and CalcMethodSKC are Y.
                    if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppEnableUdfCalc"), new PBInt(2)))) == new PBString("Y")) && (bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodSKC"), new PBInt(2)))) == new PBString("Y")))
                    {
                        // conversion divides udf02, so a blank value, "0", or a value converting
                        // to 0 all become 1 instead.
                        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_udf04) | PBSystemFunctions.Trim(ls_udf04) == new PBString("") | PBSystemFunctions.Trim(ls_udf04) == new PBString("0")))
                        {
                            conversion = (PBLong)new PBInt(1);
                        }
                        else
                        {
                            conversion = (PBLong)PBSystemFunctions.Dec((PBAny)ls_udf04);
                            if ((bool)(conversion == (PBLong)0))
                            {
                                conversion = (PBLong)new PBInt(1);
                            }
                        }
                        // Blank UDF strings count as zero rather than null so the quantity sum
                        // below has two numbers to add.
                        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_udf02) | PBSystemFunctions.Trim(ls_udf02) == new PBString("")))
                        {
                            udf02value.AssignFrom(new PBDecimal(decimal.Zero));
                        }
                        else
                        {
                            udf02value.AssignFrom(PBSystemFunctions.Dec((PBAny)ls_udf02));
                        }
                        if ((bool)(PBSystemFunctions.IsNull((PBAny)udf01) | PBSystemFunctions.Trim(udf01) == new PBString("")))
                        {
                            udf01value.AssignFrom(new PBDecimal(decimal.Zero));
                        }
                        else
                        {
                            udf01value.AssignFrom(PBSystemFunctions.Dec((PBAny)udf01));
                        }
                        // Division binds first, so qty = udf01 + udf02 / conversion. With udf01 3,
                        // udf02 6 and conversion 12, qty is 3.5, and at a price of 20 the item
                        // amount is 70.
                        qty = PBSystemFunctions.String((PBAny)(udf01value + udf02value / (PBDecimal)conversion));
                        itemamt = PBSystemFunctions.String((PBAny)(PBSystemFunctions.Dec((PBAny)qty) * PBSystemFunctions.Dec((PBAny)price)));
                        // A blank or "0" total starts at this item amount; otherwise the amount is
                        // added, so lines of 70 and 30 give 100.
                        if ((bool)(PBSystemFunctions.IsNull((PBAny)total) | PBSystemFunctions.Trim(total) == new PBString("") | PBSystemFunctions.Trim(total) == new PBString("0")))
                        {
                            total = PBSystemFunctions.String((PBAny)PBSystemFunctions.Dec((PBAny)itemamt));
                        }
                        else
                        {
                            total = PBSystemFunctions.String((PBAny)(PBSystemFunctions.Dec((PBAny)total) + PBSystemFunctions.Dec((PBAny)itemamt)));
                        }
                    }
                }
                // localtotal is the figure written by the YST header update: the running total
                // when one was computed, otherwise the amount argument for the whole document.
                if ((bool)(PBSystemFunctions.IsNull((PBAny)total) | PBSystemFunctions.Trim(total) == new PBString("")))
                {
                    localtotal.AssignFrom(PBSystemFunctions.Dec((PBAny)amount));
                }
                else
                {
                    localtotal.AssignFrom(PBSystemFunctions.Dec((PBAny)total));
                }
                // Amount, subtotal and TotalAmt all receive the same figure, followed by company
                // code, order number and customer code for the where clause.
                totalvalues = new IPBValue[] {localtotal, localtotal, localtotal, comp, no, code};

                if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), new PBInt(2)))) == new PBString("SO")))
                {
                    // Sales-order lines have no UDF, color or size columns. i becomes ItemNo, and
                    // productcode fills both ProductID and ProductCode.
                    linevalues = new IPBValue[] {comp, no, performancedate, deptcode, salesman, code, cusname, type01, createby, performancedate, u, performancedate, ccycode, itemamt, i, productcode, productcode, productdesc, qty, price, unit, itemdiscount, itemdiscount2, itemremark, todatetime, prices};
                    PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"insert into StkSalesOrderD (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amt,ItemNo,ProductID,ProductCode,PDesc,Qty,Price,Unit,Discount,Discount2,Remark,DeliveryDate,Ccy_Rate)values (", ",'SO',2014,1,", ",1,", ",'APPS',", ",", ",'HK',",
                        ",", ",", ",", ",", ",",
                        ",", ",", ",", ",", ",",
                        ",", ",", ",", ",", ",",
                        ",", ",", ",", ",", ",",
                        ")"}, linevalues), linevalues, c__webservice.GetCurrentApplication().sqlca);

                    // For YST the header totals are rewritten after every line, so after the last
                    // line they hold the final running total.
                    if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim(comp)) == new PBString("YST")))
                    {
                        PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"update StkSalesOrderH set amount = ", ",subtotal = ", ",TotalAmt = ", " where comp_code = ", " and order_no = ", " and cus_code = ", " "}, totalvalues), totalvalues, c__webservice.GetCurrentApplication().sqlca);
                    }
                }
                else
                {
                    if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), new PBInt(2)))) == new PBString("QUOTATION")))
                    {
                        // Quotation lines add Udf01 to Udf04 after Remark but carry no color or
                        // size.
                        linevalues = new IPBValue[] {comp, no, performancedate, deptcode, salesman, code, cusname, type01, createby, performancedate, u, performancedate, ccycode, itemamt, i, productcode, productcode, productdesc, qty, price, unit, itemdiscount, itemdiscount2, itemremark, udf01, ls_udf02, ls_udf03, ls_udf04, todatetime, prices};
                        PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"insert into StkQuotationD (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amt,ItemNo,ProductID,ProductCode,PDesc,Qty,Price,Unit,Discount,Discount2,Remark,Udf01,Udf02,Udf03,Udf04,DeliveryDate,Ccy_rate)values (", ",'QUOT',2014,1,", ",1,", ",'APPS',", ",", ",'HK',",
                            ",", ",", ",", ",", ",",
                            ",", ",", ",", ",", ",",
                            ",", ",", ",", ",", ",",
                            ",", ",", ",", ",", ",",
                            ",", ",", ",", ",",
                            ")"}, linevalues), linevalues, c__webservice.GetCurrentApplication().sqlca);

                        if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim(comp)) == new PBString("YST")))
                        {
                            PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"update StkQuotationH set amount = ", ",subtotal = ", ",TotalAmt = ", " where comp_code = ", " and order_no = ", " and cus_code = ", " "}, totalvalues), totalvalues, c__webservice.GetCurrentApplication().sqlca);
                        }
                    }
                    else
                    {
                        // Only invoice lines store pcolor and psize, bound after DeliveryDate and
                        // before the rate.
                        linevalues = new IPBValue[] {comp, no, performancedate, deptcode, salesman, code, cusname, type01, createby, performancedate, u, performancedate, ccycode, itemamt, i, productcode, productcode, productdesc, qty, price, unit, itemdiscount, itemdiscount2, itemremark, udf01, ls_udf02, ls_udf03, ls_udf04, todatetime, pcolor, psize, prices};
                        PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"insert into StkInvoiceD (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amt,ItemNo,ProductID,ProductCode,PDesc,Qty,Price,Unit,Discount,Discount2,Remark,Udf01,Udf02,Udf03,Udf04,DeliveryDate,PColor,PSize,ccy_rate)values (", ",'SINV',2014,1,", ",0,", ",'APPS',", ",", ",'HK',",
                            ",", ",", ",", ",", ",",
                            ",", ",", ",", ",", ",",
                            ",", ",", ",", ",", ",",
                            ",", ",", ",", ",", ",",
                            ",", ",", ",", ",", ",",
                            ",",
                            ")"}, linevalues), linevalues, c__webservice.GetCurrentApplication().sqlca);
                        if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim(comp)) == new PBString("YST")))
                        {
                            PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {"update StkInvoiceH set amount = ", ",subtotal = ", ",TotalAmt = ", " where comp_code = ", " and order_no = ", " and cus_code = ", " "}, totalvalues), totalvalues, c__webservice.GetCurrentApplication().sqlca);
                        }
                    }
                }
                // The notification goes out only on the iteration where i equals the upper bound
                // of strsplit. It uses i as text and message, which is reset to empty at the top
                // of each iteration.
                if ((bool)((PBLong)i == PBSystemFunctions.UpperBound((PBAny)strsplit)))
                {
                    c__f_send_email.f_send_email(new PBString("order.notify@mail.example"), PBSystemFunctions.String((PBAny)i), message);
                }
            }
            // Only the invoice target runs spAppOrderGenInvoice, after all lines are written. The
            // command is built as text, so comp and no go through QuoteSqlLiteral before being
            // placed inside the quotes.
            if (!(bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), new PBInt(2)))) == new PBString("SO")) && !(bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("SYVIZOAppGenOrderTo"), new PBInt(2)))) == new PBString("QUOTATION")))
            {
                ls_sql = new PBString("");
                ls_sql = new PBString("execute spAppOrderGenInvoice '") + QuoteSqlLiteral(comp) + new PBString("' , '") + QuoteSqlLiteral(no) + new PBString("' ");
                PBSQL.ExecuteDynamically1(((PBSessionBase)PBSession.CurrentSession).RTThis, ls_sql.Value, c__webservice.GetCurrentApplication().sqlca);
            }
            // true is returned whenever the connection status allowed the loop, including when cc
            // is 0 and no lines were written.
            return new PBBoolean(true);
        }
        // Reached when the connection status was neither accepted value; the header insert has
        // already been attempted by this point.
        return new PBBoolean(false);
    }

    /// <summary>
    /// Doubles each apostrophe so the value can sit inside a single-quoted SQL literal, for example
    /// ab'c becomes ab''c; a null PBString or one holding a null string is returned unchanged.
    /// </summary>
    private static PBString QuoteSqlLiteral(PBString value)
    {
        if ((bool)PBSystemFunctions.IsNull((PBAny)value) || value.Value == null)
        {
            return value;
        }
        return new PBString(value.Value.Replace("'", "''"));
    }
}
