/*
 * Makes a copy of an existing sales order under a new numbered suffix and assigns it to an
 * employee. logistictransfer first validates its inputs and connects. It then finds the highest
 * "-NN" copy of the order and builds the next number, and resolves the employee from InfEmp.
 * Inside one manual transaction it replaces any rows that already carry that number, copies the
 * header and the detail lines, and commits. of_rollbackfailed is the shared failure step: it rolls
 * back and restores AutoCommit, so an early return never leaves the transaction open with
 * AutoCommit off.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{
    [PBFunctionAttribute("logistictransfer", new string[] { "string", "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBBoolean
    logistictransfer(PBString d, PBString comp, PBString u, PBString orderno, PBString transferto)
    {
        PBString l_output_status = PBString.DefaultValue, l_print_orderno = PBString.DefaultValue, l_updated_orderno = PBString.DefaultValue, l_orderno2 = PBString.DefaultValue;
        PBInt i = PBInt.DefaultValue;
        PBString l_empid1 = PBString.DefaultValue, l_empname1 = PBString.DefaultValue, l_department1 = PBString.DefaultValue, l_tel011 = PBString.DefaultValue;
        PBLong l_counter = PBLong.DefaultValue;
        l_counter = (PBLong)new PBInt(0);
        // All four arguments are required; none is defaulted, so a blank transferto fails the call
        // instead of falling back to the user.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)comp) | PBSystemFunctions.Trim(comp) == new PBString("")))
        {
            return new PBBoolean(false);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)u) | PBSystemFunctions.Trim(u) == new PBString("")))
        {
            return new PBBoolean(false);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)orderno) | PBSystemFunctions.Trim(orderno) == new PBString("")))
        {
            return new PBBoolean(false);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)transferto) | PBSystemFunctions.Trim(transferto) == new PBString("")))
        {
            return new PBBoolean(false);
        }
        // The connect result is only tested later, so the max-number and employee selects below
        // run even when the connection attempt failed.
        l_output_status = newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
        l_orderno2 = orderno;
        // The loop runs exactly once, with i = 1, so the i == 1 test further down always holds and
        // every path returns from inside the body.
        for (i = new PBInt(1); (bool)(i <= new PBInt(1)); i += new PBInt(1))
        {
            // The "-%" suffix turns the order number into a LIKE pattern for its copies; for
            // example "SO100" becomes "SO100-%", which matches "SO100-01" and "SO100-12".
            l_orderno2 += new PBString("-%");
            IPBValue[] l_max_inputs = new IPBValue[] { comp, l_orderno2 };
            IPBValue[] l_max_outputs = new IPBValue[] { l_print_orderno };
            PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,
                new DBStatement(new DBStatement(new string[] { "select max (order_no) from stksalesorderh with (nolock)   where comp_code = ", " and type01 ='SO'    and order_no like ", " " }, l_max_inputs), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                l_max_inputs, l_max_outputs, new PBDataType[] { PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);
            // The select writes into the outputs array rather than the local, so the highest
            // matching order number is read back from slot 0.
            l_print_orderno = (PBString)l_max_outputs[0];
            // A dash in the result means an earlier copy exists and its suffix must be
            // incremented.
            if ((bool)(PBSystemFunctions.Pos(l_print_orderno, new PBString("-")) > (PBLong)new PBInt(0)))
            {
                // Only the last two characters are read as the counter, plus one. For example,
                // "SO100-04" gives 4 + 1 = 5, and "SO100-99" gives "100", whose last two
                // characters read as "00" on a later call.
                l_print_orderno = PBSystemFunctions.String((PBAny)(PBSystemFunctions.Long((PBAny)PBSystemFunctions.Right(l_print_orderno, (PBLong)new PBInt(2))) + (PBLong)new PBInt(1)));
                // A single digit is padded so the suffix keeps two characters, for example 5
                // becomes "05" and the new number is "SO100-05".
                if ((bool)(PBSystemFunctions.Len(l_print_orderno) == (PBLong)new PBInt(1)))
                {
                    l_print_orderno = new PBString("0") + PBSystemFunctions.String((PBAny)l_print_orderno);
                }
                l_updated_orderno = orderno + new PBString("-") + l_print_orderno;
            }
            else
            {
                // With no existing copy, numbering starts at "-01".
                l_updated_orderno = orderno + new PBString("-01");
            }
            // The target employee is looked up by transferto within the same company.
            IPBValue[] l_emp_inputs = new IPBValue[] { comp, transferto };
            IPBValue[] l_emp_outputs = new IPBValue[] { l_empid1, l_empname1, l_department1, l_tel011 };
            PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,
                new DBStatement(new DBStatement(new string[] { "select distinct empid,name01,department,tel01  from InfEmp    with (nolock)where comp_code = ", " and empid = ", " " }, l_emp_inputs), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                l_emp_inputs, l_emp_outputs, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);
            l_empid1 = (PBString)l_emp_outputs[0];
            l_empname1 = (PBString)l_emp_outputs[1];
            l_department1 = (PBString)l_emp_outputs[2];
            l_tel011 = (PBString)l_emp_outputs[3];
            // When transferto matches no employee, the calling user's own InfEmp row is used
            // instead. In that case l_empid1 becomes the user's id, as stored in the copy.
            if ((bool)(PBSystemFunctions.IsNull((PBAny)l_empid1) | PBSystemFunctions.Trim(l_empid1) == new PBString("")))
            {
                IPBValue[] l_user_inputs = new IPBValue[] { comp, u };
                IPBValue[] l_user_outputs = new IPBValue[] { l_empid1, l_empname1, l_department1, l_tel011 };
                PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,
                    new DBStatement(new DBStatement(new string[] { "select distinct empid,name01,department,tel01  from InfEmp with (nolock)where comp_code = ", " and empid = ", " " }, l_user_inputs), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                    l_user_inputs, l_user_outputs, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);
                l_empid1 = (PBString)l_user_outputs[0];
                l_empname1 = (PBString)l_user_outputs[1];
                l_department1 = (PBString)l_user_outputs[2];
                l_tel011 = (PBString)l_user_outputs[3];
            }
            // Only "1" or an already connected transaction lets the copy proceed; any other
            // connect result returns false before anything is written.
            if ((bool)(l_output_status == new PBString("1") | l_output_status == new PBString("Transaction already connected")))
            {
                if ((bool)(i == new PBInt(1)))
                {
                    // Existing rows under the new number are counted so they are replaced rather
                    // than duplicated by the inserts below.
                    IPBValue[] l_count_inputs = new IPBValue[] { comp, l_updated_orderno };
                    IPBValue[] l_count_outputs = new IPBValue[] { l_counter };
                    PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,
                        new DBStatement(new DBStatement(new string[] { "select count (order_no) from stksalesorderh with (nolock)where comp_code = ", " and order_no = ", " " }, l_count_inputs), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                        l_count_inputs, l_count_outputs, new PBDataType[] { PBDataType.Long }, c__webservice.GetCurrentApplication().sqlca);
                    l_counter = (PBLong)l_count_outputs[0];
                    // The deletes and inserts are committed together; if one fails, all are rolled back.
                    c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                    if ((bool)(l_counter > (PBLong)new PBInt(0)))
                    {
                        // Detail lines are deleted before the header, and each delete is checked
                        // at once so a failure rolls back before the next statement.
                        IPBValue[] l_detail_delete_inputs = new IPBValue[] { comp, l_updated_orderno };
                        PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis,
                            new DBStatement(new string[] { "delete from stksalesorderd where comp_code = ", " and order_no = ", " " }, l_detail_delete_inputs),
                            l_detail_delete_inputs, c__webservice.GetCurrentApplication().sqlca);
                        if (of_rollbackfailed())
                        {
                            return new PBBoolean(false);
                        }
                        IPBValue[] l_header_delete_inputs = new IPBValue[] { comp, l_updated_orderno };
                        PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis,
                            new DBStatement(new string[] { "delete from stksalesorderh where comp_code = ", " and order_no = ", " " }, l_header_delete_inputs),
                            l_header_delete_inputs, c__webservice.GetCurrentApplication().sqlca);
                        if (of_rollbackfailed())
                        {
                            return new PBBoolean(false);
                        }
                    }
                    // The header is copied column by column from the source order. The new number
                    // goes into Order_NO, the source number into Ref_NO and the resolved employee
                    // id into DriverName; every other column keeps the source value.
                    IPBValue[] l_header_inputs = new IPBValue[] { l_updated_orderno, orderno, l_empid1, comp, orderno };
                    PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis,
                        new DBStatement(new string[] {
                            "insert INTO StkSalesOrderH (Comp_Code,Type01,Type02,Type03,YPerd,MPerd,Order_NO,VerH,VerNo,OrderDate,DeliveryDate,KeepStock,Qot_NO,Qot_VerH,Qot_VerNo,Cust_PO,Cust_POVerH,   Cust_POVerNo,INV_NO,Ref_NO,Job_NO,ref1,ref2,ref3,ref4,ref5,ref6,Department,Sales,Warehouse,Expire,SignLocation,cus_code,cus_name,State,Bank,LatterOfCredit,Crt_By,Crt_Date,   Modify_By,Modify_Date,TransRemark,Approval_By,Approval_Date,Ccy_Code,Amount,Discount1,Discount2,Discount3,SubTotal,Tariff,TariffAmt,ShipBy,PortOfLoading,PortOfDischarge,   Destination,ShipNO,ShippingDate,Origin,Factory,ShipAmt,ShipAmtBy,TotalAmt,DepositRate,DepositAmt,AmtStr,Cost,PrePayNO,PrePayAmount,Ccy_Rate,Ccy_Amt,Ccy_Cost,PaymentTerms,   PackingTerms,Delivery_terms,Delivery_Info,HeaderRemark,FooterRemark,cusCountry,cusDistrict,cusAddr1,cusAddr2,cusAddr3,cusAddr4,cusTel,cusFax,cusEMail,cusContact,cusCC_to,   cusdelCountry,cusdelDistrict,cusdeladdr1,cusdelAddr2,cusdelAddr3,cusdelAddr4,cusdelTel,cusdelFax,cusdelEmail,cusdelContact,Remark,TradeMark,Cr_Day,Cr_Unit,Cr_Lmt,Cus_Lvl,   iono_list,OtherAmt01,OtherAmt02,OtherAmt03,OtherCcyCode1,OtherCcyCode2,OtherCcyRate1,OtherCcyRate2,CommissionFee,TransportFee,PackingFee,ExpiryDate,LockStock,WHTransferTo,   TotalQty,TimePeriod,PrintingCount,SCHeading,DriverName,TimeZoneType,Cus_Type,AddrCode,ContactCode,Udf01,Udf02,Udf03,Udf04,Udf05,Udf06,Udf07,Udf08,Udf09,Udf10,   PostingCode,PostingName)   SELECT Comp_Code,Type01,Type02,Type03,YPerd,MPerd,",
                            ",VerH,VerNo,OrderDate,DeliveryDate,KeepStock,Qot_NO,Qot_VerH,Qot_VerNo,Cust_PO,Cust_POVerH,   Cust_POVerNo,INV_NO,",
                            ",Job_NO,ref1,ref2,ref3,ref4,ref5,ref6,Department,Sales,Warehouse,Expire,SignLocation,cus_code,cus_name,State,Bank,LatterOfCredit,Crt_By,Crt_Date,   Modify_By,Modify_Date,TransRemark,Approval_By,Approval_Date,Ccy_Code,Amount,Discount1,Discount2,Discount3,SubTotal,Tariff,TariffAmt,ShipBy,PortOfLoading,PortOfDischarge,   Destination,ShipNO,ShippingDate,Origin,Factory,ShipAmt,ShipAmtBy,TotalAmt,DepositRate,DepositAmt,AmtStr,Cost,PrePayNO,PrePayAmount,Ccy_Rate,Ccy_Amt,Ccy_Cost,PaymentTerms,   PackingTerms,Delivery_terms,Delivery_Info,HeaderRemark,FooterRemark,cusCountry,cusDistrict,cusAddr1,cusAddr2,cusAddr3,cusAddr4,cusTel,cusFax,cusEMail,cusContact,cusCC_to,   cusdelCountry,cusdelDistrict,cusdeladdr1,cusdelAddr2,cusdelAddr3,cusdelAddr4,cusdelTel,cusdelFax,cusdelEmail,cusdelContact,Remark,TradeMark,Cr_Day,Cr_Unit,Cr_Lmt,Cus_Lvl,   iono_list,OtherAmt01,OtherAmt02,OtherAmt03,OtherCcyCode1,OtherCcyCode2,OtherCcyRate1,OtherCcyRate2,CommissionFee,TransportFee,PackingFee,ExpiryDate,LockStock,WHTransferTo,   TotalQty,TimePeriod,PrintingCount,SCHeading,",
                            ",TimeZoneType,Cus_Type,AddrCode,ContactCode,Udf01,Udf02,Udf03,Udf04,Udf05,Udf06,Udf07,Udf08,Udf09,Udf10,   PostingCode,PostingName    FROM StkSalesOrderH with (nolock)where comp_code = ",
                            " and order_no = ",
                            " " }, l_header_inputs),
                        l_header_inputs, c__webservice.GetCurrentApplication().sqlca);
                    if (of_rollbackfailed())
                    {
                        return new PBBoolean(false);
                    }
                    // Detail lines are copied the same way, with the new number in Order_NO, the
                    // source number in Ref_NO, the calling user in Udf08 and the employee id in
                    // Udf09. Lines with a NULL productcode are not copied.
                    IPBValue[] l_detail_inputs = new IPBValue[] { l_updated_orderno, orderno, u, l_empid1, comp, orderno };
                    PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis,
                        new DBStatement(new string[] {
                            "insert INTO StkSalesOrderD (Comp_Code,ItemNo,Type01,Type02,Type03,YPerd,MPerd,Order_NO,VerH,VerNo,OrderDate,DeliveryDate,KeepStock,Qot_NO,Qot_VerH,Qot_VerNo,Cust_PO,   Cust_POVerH,Cust_POVerNo,INV_NO,Ref_NO,Job_NO,ref1,ref2,ref3,ref4,ref5,ref6,Department,Sales,Warehouse,Expire,SignLocation,cus_code,cus_name,State,Crt_By,Crt_Date,   Modify_By,Modify_Date,TransRemark,Approval_By,Approval_Date,ProductID,ProductCode,RefCode1,RefCode2,RefCode3,RefCode4,RefCode5,RefCode6,RefCode7,PLot,PBrand,PColor,   PSize,PModel,PComponent,BarCode,PName,PDesc,Ccy_Code,Price,Discount,Disc_Amt,Amt,CostPrice,Cost,Ccy_Rate,Ccy_Amt,Ccy_Cost,Prepack_QTY,Pack_QTY,QTY,Unit,QTY2,Unit2,   Lenght,Width,Height,PrePackLenght,PrePackWidth,PrePackHeight,PackLenght,PackWidth,PackHeight,Unit_M,CBM,PrePackCBM,PackCBM,TCBM,Unit_CBM,PrePackCTNS,CTNS,Weight,   WeightT,PrePackWeight,PrePackWeightT,PackWeight,PackWeightT,TWeight,TWeightT,Unit_W,Remark,TradeMark,Wastage,Udf01,Udf02,Udf03,Udf04,Udf05,Udf06,Udf07,Udf08,Udf09,   Udf10,ExpiryDateTime,LastPrice,WholeQty,WarehouseQty,PriceLvl,Price2,WHTransferTo,isWHTransferTo,WHTransferToOrderNo,clearprice,ReserveQty,InvQty,AvailReserve,TimePeriod,   District,CarLicense,Zone,Discount2,pdesc2,pdesc3,pdesc4,pdesc5,unit3,unit4,unit5,cus_remark,cus_tel,cus_contact)   SELECT Comp_Code,ItemNo,Type01,Type02,Type03,YPerd,MPerd,",
                            ",VerH,VerNo,OrderDate,DeliveryDate,KeepStock,Qot_NO,Qot_VerH,Qot_VerNo,Cust_PO,   Cust_POVerH,Cust_POVerNo,INV_NO,",
                            ",Job_NO,ref1,ref2,ref3,ref4,ref5,ref6,Department,Sales,Warehouse,Expire,SignLocation,cus_code,cus_name,State,Crt_By,Crt_Date,   Modify_By,Modify_Date,TransRemark,Approval_By,Approval_Date,ProductID,ProductCode,RefCode1,RefCode2,RefCode3,RefCode4,RefCode5,RefCode6,RefCode7,PLot,PBrand,PColor,   PSize,PModel,PComponent,BarCode,PName,PDesc,Ccy_Code,Price,Discount,Disc_Amt,Amt,CostPrice,Cost,Ccy_Rate,Ccy_Amt,Ccy_Cost,Prepack_QTY,Pack_QTY,QTY,Unit,QTY2,Unit2,   Lenght,Width,Height,PrePackLenght,PrePackWidth,PrePackHeight,PackLenght,PackWidth,PackHeight,Unit_M,CBM,PrePackCBM,PackCBM,TCBM,Unit_CBM,PrePackCTNS,CTNS,Weight,   WeightT,PrePackWeight,PrePackWeightT,PackWeight,PackWeightT,TWeight,TWeightT,Unit_W,Remark,TradeMark,Wastage,Udf01,Udf02,Udf03,Udf04,Udf05,Udf06,Udf07,",
                            ",",
                            ",   Udf10,ExpiryDateTime,LastPrice,WholeQty,WarehouseQty,PriceLvl,Price2,WHTransferTo,isWHTransferTo,WHTransferToOrderNo,clearprice,ReserveQty,InvQty,AvailReserve,TimePeriod,   District,CarLicense,Zone,Discount2,pdesc2,pdesc3,pdesc4,pdesc5,unit3,unit4,unit5,cus_remark,cus_tel,cus_contact    FROM StkSalesOrderD with (nolock)where comp_code = ",
                            " and order_no = ",
                            " and productcode is not null " }, l_detail_inputs),
                        l_detail_inputs, c__webservice.GetCurrentApplication().sqlca);
                    if (of_rollbackfailed())
                    {
                        return new PBBoolean(false);
                    }
                    // The commit covers the deletes and both inserts; AutoCommit is then switched
                    // back on for later calls that share sqlca.
                    PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
                    c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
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

    // When the last statement failed, rolls back the open transaction's statements and turns
    // AutoCommit back on. logistictransfer, wmscapturegrnid2 and emscapturecollect call it.
    private bool of_rollbackfailed()
    {
        // of_sqlfailed treats only a negative SQLCode as failure, so a statement that affects no
        // rows does not trigger a rollback.
        if (!of_sqlfailed())
        {
            return false;
        }
        // Because AutoCommit was turned off before the first delete, this rollback undoes every
        // delete and insert made since then in this call.
        PBSQL.Rollback(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
        c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        return true;
    }
}
