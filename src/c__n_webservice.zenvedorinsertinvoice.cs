    public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject
    {
        #region zenvedorinsertinvoice
        /// <summary>
        /// Registers zenvedorinsertinvoice as a public PowerBuilder user function that takes six
        /// strings. It turns one sales-order product line into a new single-line invoice, updates
        /// the related order rows, and returns the invoice number between &lt;string&gt; tags.
        /// Every early exit and every rejected case returns the empty pair
        /// "&lt;string&gt;&lt;/string&gt;".
        /// </summary>
        [Sybase.PowerBuilder.PBFunctionAttribute("zenvedorinsertinvoice", new string[] {"string", "string", "string", "string", "string", "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.kUserFunction)]
        public virtual Sybase.PowerBuilder.PBString zenvedorinsertinvoice(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString sono, Sybase.PowerBuilder.PBString qty, Sybase.PowerBuilder.PBString productcode) {
            // Holds the text that newconnectdb returns. The inserts and updates run only when it
            // is "1" or "Transaction already connected".
            Sybase.PowerBuilder.PBString connectResult = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString invoiceNo = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString itemCode = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString description = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString remark = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString unit = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString cusCode = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString delAddress = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString department = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString currency = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString sales = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString cusName = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString district = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString street = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString timePeriod = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString createdBy = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBDateTime docDate = Sybase.PowerBuilder.PBDateTime.DefaultValue;
            // The decimals start at zero, so a price that the lookup never sets leaves amount at
            // zero rather than null.
            Sybase.PowerBuilder.PBDecimal amount = new Sybase.PowerBuilder.PBDecimal(0);
            Sybase.PowerBuilder.PBDecimal discount = new Sybase.PowerBuilder.PBDecimal(0);
            Sybase.PowerBuilder.PBDecimal price = new Sybase.PowerBuilder.PBDecimal(0);
            Sybase.PowerBuilder.PBDecimal discount2 = new Sybase.PowerBuilder.PBDecimal(0);
            Sybase.PowerBuilder.PBDecimal qty2 = new Sybase.PowerBuilder.PBDecimal(0);
            Sybase.PowerBuilder.PBString lastInvoiceNo = Sybase.PowerBuilder.PBString.DefaultValue;
            // comp, u and productcode must each be non-null and non-blank after trimming, or the
            // call ends here before touching the database. d, sono and qty are not checked.
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(comp) | (Sybase.PowerBuilder.PBSystemFunctions.Trim(comp) == ""))) {
                return "<string>" + "" + "</string>";
            }
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(u) | (Sybase.PowerBuilder.PBSystemFunctions.Trim(u) == ""))) {
                return "<string>" + "" + "</string>";
            }
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(productcode) | (Sybase.PowerBuilder.PBSystemFunctions.Trim(productcode) == ""))) {
                return "<string>" + "" + "</string>";
            }
            // Builds one timestamp from today's date and the current time. The same value is
            // written as order, creation, modification and delivery date in both inserts, and as
            // InvDate on the order rows.
            docDate = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Today()), Sybase.PowerBuilder.PBSystemFunctions.Time(Sybase.PowerBuilder.PBSystemFunctions.Now()));
            // Opens or reuses the connection on the application's sqlca using d. The result is
            // tested only just before the writes, so both lookups below run whatever it returns.
            connectResult = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
            // One-slot output buffer: the select writes the found order_no into invoiceOut[0],
            // which is then copied back into invoiceNo.
            Sybase.PowerBuilder.IPBValue[] invoiceOut = new Sybase.PowerBuilder.IPBValue[] {invoiceNo};
            // Looks for an invoice header that already carries this company and sales-order
            // number. The SQL fragments are joined around comp and sono, which are passed as bound
            // values.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select top (1)order_no " +
                        " from stkinvoiceh with (nolock)" +
                        "where comp_code = ", " and so_no = ", " "}, new Sybase.PowerBuilder.IPBValue[] {comp, sono}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {comp, sono}, invoiceOut, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
            invoiceNo = ((Sybase.PowerBuilder.PBString)(invoiceOut[0]));
            Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
            // A new invoice is made only when none exists for the order. An existing one returns
            // empty tags. Because the check ignores productcode, a second call for the same sono
            // yields nothing, even for another product.
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(invoiceNo) | (Sybase.PowerBuilder.PBSystemFunctions.Trim(invoiceNo) == ""))) {
                // Reads the AppLastInvoiceNo setting and turns a null or blank result into an
                // empty string.
                lastInvoiceNo = (Sybase.PowerBuilder.PBString)c__f_get_globalenv.f_get_globalenv("AppLastInvoiceNo", 2);
                if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lastInvoiceNo) | (Sybase.PowerBuilder.PBSystemFunctions.Trim(lastInvoiceNo) == ""))) {
                    lastInvoiceNo = "";
                }
                // The new invoice number comes from getautono for this database, company, the
                // 'SINV' type and docDate.
                invoiceNo = this.getautono(d, comp, "SINV", docDate);
            } else {
                return "<string></string>";
            }
            // The order of this output array must match both the selected columns and the
            // PBDataType list. Price, the fifth column, is the only Decimal, and the other seven
            // are strings.
            Sybase.PowerBuilder.IPBValue[] detailOut = new Sybase.PowerBuilder.IPBValue[] {itemCode, description, cusCode, cusName, price, district, street, timePeriod};
            // The item, customer, price and address details come from the first matching
            // ZenveDorOrderDetail row for this company, order and product. If no row matches, these
            // variables keep their defaults: blank strings and a zero price, which makes the
            // amount zero.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select DISTINCT Top (1)ProductCode,Description,CusCode,CusName,Price,District,Street,TimePeriod" +
                        "     from ZenveDorOrderDetail with (nolock) " +
                        "  WHERE comp_code = ", " and sono = ", " and productcode = ", " "}, new Sybase.PowerBuilder.IPBValue[] {comp, sono, productcode}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {comp, sono, productcode}, detailOut, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Decimal, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
            // Copies each output slot back into its variable, in the same order as the select's
            // columns.
            itemCode = ((Sybase.PowerBuilder.PBString)(detailOut[0]));
            description = ((Sybase.PowerBuilder.PBString)(detailOut[1]));
            cusCode = ((Sybase.PowerBuilder.PBString)(detailOut[2]));
            cusName = ((Sybase.PowerBuilder.PBString)(detailOut[3]));
            price = ((Sybase.PowerBuilder.PBDecimal)(detailOut[4]));
            district = ((Sybase.PowerBuilder.PBString)(detailOut[5]));
            street = ((Sybase.PowerBuilder.PBString)(detailOut[6]));
            timePeriod = ((Sybase.PowerBuilder.PBString)(detailOut[7]));
            Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
            // Department, sales, remark and delivery address are written as empty strings.
            // Currency is fixed to HKD and unit to PCS.
            department = "";
            sales = "";
            currency = "HKD";
            remark = "";
            // Example: qty "3" and a looked-up price of 12.50 give an amount of 37.50. The header
            // writes this value into Amount, SubTotal and TotalAmt, and the detail row writes it
            // into Amt.
            amount = Sybase.PowerBuilder.PBSystemFunctions.Dec(qty) * Sybase.PowerBuilder.PBSystemFunctions.Dec(price);
            // Crt_By and Modify_By both receive u, because createdBy is set to it.
            createdBy = u;
            discount = new Sybase.PowerBuilder.PBDecimal(0);
            delAddress = "";
            unit = "PCS";
            // Only these two connection results allow the writes. Any other result falls through
            // to the empty tags at the end.
            if ((bool)((connectResult == ("1")) | (connectResult == ("Transaction already connected")))) {
                // Inserts the invoice header. Literal fragments fix Type01 'SINV', YPerd 2014,
                // MPerd 1, VerNo 0, Ref6 'APPS', Warehouse 'HK', State 9 and PaymentTerms 'COD'.
                // The 24 bound values fill the remaining columns in order. Both SO_NO and Ref_No
                // get sono, and street and district go to cusAddr1 and cusDistrict.
                Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"insert into StkInvoiceH (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amount,SubTotal,TotalAmt,PaymentTerms,Remark,Discount1,cusdeladdr1,cusAddr1,cusDistrict,SO_NO,Ref_No,DeliveryDate,TimePeriod)values (", 
                            ",'SINV',2014,1,", ",0,", ",'APPS',", ",", ",'HK',", ",", ",9,", ",", ",", ",", ",", ",", ",", ",", ",'COD',", ",", ",", ",", ",", ",", ",", ",", ",", ")"}, new Sybase.PowerBuilder.IPBValue[] {comp, invoiceNo, docDate, department, 
                            sales, cusCode, cusName, createdBy, 
                            docDate, u, docDate, currency, 
                            amount, amount, amount, remark, 
                            discount, delAddress, street, district, 
                            sono, sono, 
                            docDate, timePeriod}), new Sybase.PowerBuilder.IPBValue[] {comp, invoiceNo, docDate, department, 
                            sales, cusCode, cusName, createdBy, 
                            docDate, u, docDate, currency, 
                            amount, amount, amount, remark, 
                            discount, delAddress, street, district, 
                            sono, sono, 
                            docDate, timePeriod}, c__webservice.GetCurrentApplication().sqlca);
                // Inserts the single detail line with ItemNo fixed to 1. ProductID and ProductCode
                // both take itemCode from the lookup, which equals productcode when a row matched
                // and is blank otherwise. Qty is the caller's qty string, and Price is the
                // looked-up price.
                Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"insert into StkInvoiceD (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amt,ItemNo,ProductID,ProductCode,PDesc,Qty,Price,Unit,Discount,Discount2,Remark,SO_NO,Ref_No,DeliveryDate)values (", 
                            ",'SINV',2014,1,", ",0,", ",'APPS',", ",", ",'HK',", ",", ",9,", ",", ",", ",", ",", ",", ",1,", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ")"}, new Sybase.PowerBuilder.IPBValue[] {comp, invoiceNo, docDate, department, 
                            sales, cusCode, cusName, createdBy, 
                            docDate, u, docDate, currency, 
                            amount, itemCode, itemCode, description, 
                            qty, price, unit, discount, 
                            discount2, remark, sono, 
                            sono, docDate}), new Sybase.PowerBuilder.IPBValue[] {comp, invoiceNo, docDate, department, 
                            sales, cusCode, cusName, createdBy, 
                            docDate, u, docDate, currency, 
                            amount, itemCode, itemCode, description, 
                            qty, price, unit, discount, 
                            discount2, remark, sono, 
                            sono, docDate}, c__webservice.GetCurrentApplication().sqlca);
                // Stamps the other-sales-order lines of this company, order and customer with the
                // new invoice number, docDate and InvState 9. Because cusCode comes from the
                // lookup, a blank cusCode limits this to rows with a blank customer code.
                Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"update StkOtherSalesOrderD Set InvNo = ", ",InvDate = ", ",InvState = 9 Where comp_code = ", 
                            " and SO_No = ", " and cus_code = ", " "}, new Sybase.PowerBuilder.IPBValue[] {invoiceNo, docDate, comp, 
                            sono, cusCode}), new Sybase.PowerBuilder.IPBValue[] {invoiceNo, docDate, comp, 
                            sono, cusCode}, c__webservice.GetCurrentApplication().sqlca);
                // Sets State 9 on the matching order header, matched on order_no = sono and the
                // same customer code.
                Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"update StkOrderSalesOrderH Set State = 9 Where comp_code = ", " and order_no = ", " and cus_code = ", 
                            " "}, new Sybase.PowerBuilder.IPBValue[] {comp, sono, cusCode}), new Sybase.PowerBuilder.IPBValue[] {comp, sono, cusCode}, c__webservice.GetCurrentApplication().sqlca);
                // Output buffer for qty2, read back the same way as the other lookups.
                Sybase.PowerBuilder.IPBValue[] qty2Out = new Sybase.PowerBuilder.IPBValue[] {qty2};
                // Reads qty2 of this product line on the sales order. The commit that follows also
                // commits the two inserts and two updates above, which have had no commit of their
                // own.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select top (1)qty2 " +
                        " from stksalesorderd with (nolock)" +
                        "where comp_code = ", " and order_no = ", " and productcode = ", " "}, new Sybase.PowerBuilder.IPBValue[] {comp, sono, productcode}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {comp, sono, productcode}, qty2Out, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.Decimal}, c__webservice.GetCurrentApplication().sqlca);
                qty2 = ((Sybase.PowerBuilder.PBDecimal)(qty2Out[0]));
                Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
                // When qty2 is null or not positive, the line's current qty is first saved into
                // qty2, and only then are qty and amt overwritten. Example: qty 5 and qty2 0,
                // called with qty "3" at price 10, leave qty2 5, qty 3 and amt 30. A later call
                // that finds qty2 at 5 takes the else branch, so the first saved quantity is kept.
                if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(qty2) | (qty2 <= new Sybase.PowerBuilder.PBDecimal(0)))) {
                    // This copy must be committed before the overwrite below, so that qty2 holds
                    // the quantity from before this call.
                    Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"update StkSalesOrderD set qty2 = qty where comp_code = ", " and order_no = ", " and productcode = ", 
                                " "}, new Sybase.PowerBuilder.IPBValue[] {comp, sono, productcode}), new Sybase.PowerBuilder.IPBValue[] {comp, sono, productcode}, c__webservice.GetCurrentApplication().sqlca);
                    Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
                    Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"update StkSalesOrderD set qty = ", ",amt = ", " where comp_code = ", 
                                " and order_no = ", " and productcode = ", " "}, new Sybase.PowerBuilder.IPBValue[] {qty, amount, comp, 
                                sono, productcode}), new Sybase.PowerBuilder.IPBValue[] {qty, amount, comp, 
                                sono, productcode}, c__webservice.GetCurrentApplication().sqlca);
                    Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
                } else {
                    // With qty2 already positive, only qty and amt take the new values.
                    Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"update StkSalesOrderD set qty = ", ",amt = ", " where comp_code = ", 
                                " and order_no = ", " and productcode = ", " "}, new Sybase.PowerBuilder.IPBValue[] {qty, amount, comp, 
                                sono, productcode}), new Sybase.PowerBuilder.IPBValue[] {qty, amount, comp, 
                                sono, productcode}, c__webservice.GetCurrentApplication().sqlca);
                    Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
                }
                // Sets qty and amt on the invoice detail rows for this invoice and productcode to
                // the same values already inserted. A detail row whose ProductCode came back blank
                // from the lookup is not matched.
                Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {"update StkInvoiceD set qty = ", ",amt = ", " where comp_code = ", 
                            " and order_no = ", " and productcode = ", " "}, new Sybase.PowerBuilder.IPBValue[] {qty, amount, comp, 
                            invoiceNo, productcode}), new Sybase.PowerBuilder.IPBValue[] {qty, amount, comp, 
                            invoiceNo, productcode}, c__webservice.GetCurrentApplication().sqlca);
                Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
                // This is the only path that returns a non-empty result: the new invoice number
                // wrapped in string tags.
                return "<string>" + invoiceNo + "</string>";
            }
            // Reached when the connection result is neither accepted value. No invoice rows are
            // written in that case, but the invoice number from getautono has already been
            // requested.
            return "<string></string>";
        }
        #endregion
    }
