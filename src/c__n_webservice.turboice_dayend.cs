/*
 * Runs a day-end stored procedure for a company and route, then reads back the newest resulting
 * row as formatted output. Both public methods connect through newconnectdb on the application's
 * shared sqlca transaction and treat "1" or "Transaction already connected" as success. They build
 * SQL text by joining the inputs after passing each through of_sqlescape. The order is: connect,
 * execute spTurboDayEndCal, then retrieve a SELECT into a datastore that is created for the call
 * and destroyed afterwards. The retrieved rows are serialized to XML and handed to wf_data.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.Interop;

    public partial class c__n_webservice : PBNonVisualObject 
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null PBString, or one whose Value is null, is returned as it
        /// is.
        /// </summary>
        private static PBString of_sqlescape(PBString value)
        {
            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(value) || value.Value == null)
            {
                return value;
            }

            return new PBString(value.Value.Replace("'", "''"));
        }

        /// <summary>
        /// Returns "" without connecting when comp or u is null or blank. A blank flag becomes "N",
        /// and blank fee or cheque amounts become "0", so the procedure always gets a quoted value.
        /// On success it returns wf_data's result, and it returns "error: no row return" when the
        /// SELECT finds nothing.
        /// </summary>
        [PBFunction("turboicedayend2", new string[]{"string","string","string","string","string","string","string","string","string","string"}, PBModifier.Public)]
        public virtual PBString turboicedayend2(PBString d, PBString comp, PBString u, PBString car, PBString license, PBString tunnelfee, PBString parkingfee, PBString otherfee, PBString chequeamount, PBString flag)
        {
            PBString refreshSQL = Sybase.PowerBuilder.PBString.DefaultValue;
            PBString ls_err = Sybase.PowerBuilder.PBString.DefaultValue;
            PBDate ld_today = Sybase.PowerBuilder.PBDate.DefaultValue;
            PBString ls_result = Sybase.PowerBuilder.PBString.DefaultValue;
            PBString ls_errmsg1 = Sybase.PowerBuilder.PBString.DefaultValue;
            PBString ls_description = Sybase.PowerBuilder.PBString.DefaultValue;
            PBLong ll_row2 = Sybase.PowerBuilder.PBLong.DefaultValue;
            PBDataStore ds_1 = null;

            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(comp) | Sybase.PowerBuilder.PBSystemFunctions.Trim(comp) == new PBString("")))
            {
                return new PBString("");
            }

            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(flag) | Sybase.PowerBuilder.PBSystemFunctions.Trim(flag) == new PBString("")))
            {
                flag = new PBString("N");
            }

            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(u) | Sybase.PowerBuilder.PBSystemFunctions.Trim(u) == new PBString("")))
            {
                return new PBString("");
            }

            Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Today()), Sybase.PowerBuilder.PBSystemFunctions.Time(Sybase.PowerBuilder.PBSystemFunctions.Now()));
            ld_today = Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Today());
            // The connection result is checked only after the defaults below are filled in. The
            // defaults do not depend on the database.
            ls_err = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(chequeamount) | Sybase.PowerBuilder.PBSystemFunctions.Trim(chequeamount) == new PBString("")))
            {
                chequeamount = new PBString("0");
            }

            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(tunnelfee) | Sybase.PowerBuilder.PBSystemFunctions.Trim(tunnelfee) == new PBString("")))
            {
                tunnelfee = new PBString("0");
            }

            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(parkingfee) | Sybase.PowerBuilder.PBSystemFunctions.Trim(parkingfee) == new PBString("")))
            {
                parkingfee = new PBString("0");
            }

            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(otherfee) | Sybase.PowerBuilder.PBSystemFunctions.Trim(otherfee) == new PBString("")))
            {
                otherfee = new PBString("0");
            }

            // When the connection fails, this method returns "" with no error text, which is
            // unlike turboicegetheader.
            if ((ls_err == new PBString("1")) | (ls_err == new PBString("Transaction already connected")))
            {
                ds_1 = (PBDataStore)this.CreateInstance(typeof(PBDataStore), new object[]{});
                refreshSQL = new PBString("");
                // The argument order is comp, today's date as yyyy/mm/dd text, u twice, car,
                // license, cheque, tunnel, parking, other and flag. Each value is quoted as a
                // string literal, including the numeric amounts.
                refreshSQL = new PBString("execute spTurboDayEndCal '") + of_sqlescape(comp) + new PBString("','") + Sybase.PowerBuilder.PBSystemFunctions.String(ld_today, new PBString("yyyy/mm/dd")) + new PBString("','") + of_sqlescape(u) + new PBString("','") + of_sqlescape(u) + new PBString("','") + of_sqlescape(car) + new PBString("','") + of_sqlescape(license) + new PBString("','") + of_sqlescape(chequeamount) + new PBString("','") + of_sqlescape(tunnelfee) + new PBString("','") + of_sqlescape(parkingfee) + new PBString("','") + of_sqlescape(otherfee) + new PBString("','") + of_sqlescape(flag) + new PBString("' ");

                Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(PBSession.CurrentSession.RTThis, refreshSQL.Value, c__webservice.GetCurrentApplication().sqlca);

                // The comparison is exact, so only an uppercase "N" reads TempTurboDayEnd. Any
                // other flag, including "n", reads MsTurboIceDayEnd.
                if ((flag == new PBString("N")))
                {
                    // TOP (1) with ORDER BY DayEndDateTime DESC picks the most recent day-end row
                    // for this company and route. The 20 listed columns match the count of 20
                    // passed to wf_data.
                    ls_description = new PBString(" SELECT TOP (1) LoginNameAll, TotalDeliIce, TotalSaleIce, TotalFeeIce, TotalReturnIce, PaySettleMore, OutstandingPay, CashPay, MonthPay, TotalPay, ChequeAmt, LessChequeTotal, TunnelFee, ParkingFee, OtherFee, ActualPay,ChangeIce, CashSetMore, TodayCash, TotalCash FROM TempTurboDayEnd WITH (NOLOCK) WHERE Comp_Code='") + of_sqlescape(comp) + new PBString("' and RouteNo='") + of_sqlescape(car) + new PBString("' ORDER BY DayEndDateTime DESC ");
                }
                else
                {
                    ls_description = new PBString(" SELECT TOP (1) LoginNameAll, TotalDeliIce, TotalSaleIce, TotalFeeIce, TotalReturnIce, PaySettleMore, OutstandingPay, CashPay, MonthPay, TotalPay, ChequeAmt, LessChequeTotal, TunnelFee, ParkingFee, OtherFee, ActualPay,ChangeIce, CashSetMore, TodayCash, TotalCash FROM MsTurboIceDayEnd WITH (NOLOCK) WHERE Comp_Code='") + of_sqlescape(comp) + new PBString("' and RouteNo='") + of_sqlescape(car) + new PBString("'  ORDER BY DayEndDateTime DESC ");
                }
                // SyntaxFromSQL turns the SELECT into datastore syntax. It must run before
                // SetTransObject and Retrieve, because the datastore has no definition until
                // Create succeeds.
                ds_1.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_description, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_errmsg1));
                ds_1.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
                ll_row2 = ds_1.Retrieve();
                if ((ll_row2 > (PBLong)new PBInt(0)))
                {
                    // Describe with datawindow.data.XML returns all retrieved rows as one XML
                    // string. The TOP (1) above means this is at most one row.
                    ls_result = ds_1.Describe(new PBString("datawindow.data.XML"));
                    ls_err = this.wf_data(ls_result, (PBLong)new PBInt(20));
                }
                else
                {
                    ls_err = new PBString("error: no row return");
                }

                ((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(ds_1);
                return ls_err;
            }

            return new PBString("");
        }
        /// <summary>
        /// Refreshes day-end figures with fixed zero fees and an 'N' flag, then returns three
        /// summary totals for the route. Blank u or car are tolerated, and connection failures come
        /// back as "error: " plus the connection message.
        /// </summary>
        [PBFunction("turboicegetheader", new string[]{"string","string","string","string"}, PBModifier.Public)]
        public virtual PBString turboicegetheader(PBString d, PBString comp, PBString u, PBString car)
        {
            PBString ls_result = Sybase.PowerBuilder.PBString.DefaultValue;
            PBString ls_err = Sybase.PowerBuilder.PBString.DefaultValue;
            PBString ls_errmsg1 = Sybase.PowerBuilder.PBString.DefaultValue;
            PBString ls_description = Sybase.PowerBuilder.PBString.DefaultValue;
            PBString refreshSQL = Sybase.PowerBuilder.PBString.DefaultValue;
            PBDate ld_today = Sybase.PowerBuilder.PBDate.DefaultValue;
            PBLong ll_row2 = Sybase.PowerBuilder.PBLong.DefaultValue;
            PBDataStore ds_1 = null;
            ds_1 = (PBDataStore)this.CreateInstance(typeof(PBDataStore), new object[]{});

            // Null or blank u and car become "", so they join the SQL as empty quoted literals and
            // never as null.
            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(u) | Sybase.PowerBuilder.PBSystemFunctions.Trim(u) == new PBString("")))
            {
                u = new PBString("");
            }

            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(car) | Sybase.PowerBuilder.PBSystemFunctions.Trim(car) == new PBString("")))
            {
                car = new PBString("");
            }

            ld_today = Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Today());
            ls_err = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
            if ((ls_err == new PBString("1")) | (ls_err == new PBString("Transaction already connected")))
            {
                ds_1 = (PBDataStore)this.CreateInstance(typeof(PBDataStore), new object[]{});
                refreshSQL = new PBString("");
                // The empty license, four zero amounts and the 'N' flag mean the procedure's
                // output is read from TempTurboDayEnd, which is the table the SELECT below
                // queries.
                refreshSQL = new PBString(" execute spTurboDayEndCal '") + of_sqlescape(comp) + new PBString("','") + Sybase.PowerBuilder.PBSystemFunctions.String(ld_today, new PBString("yyyy/mm/dd")) + new PBString("','") + of_sqlescape(u) + new PBString("','") + of_sqlescape(u) + new PBString("','") + of_sqlescape(car) + new PBString("','',0,0,0,0,'N' ");
                Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(PBSession.CurrentSession.RTThis, refreshSQL.Value, c__webservice.GetCurrentApplication().sqlca);

                // The isnull calls treat a missing part as zero before adding. For example,
                // TotalDeliIce 100 with a null ChangeIce gives 100, and TotalSaleIce 40 plus
                // TotalFeeIce 5 gives 45.
                ls_description = new PBString(" SELECT TOP (1) ( isnull(TotalDeliIce,0) + isnull(ChangeIce,0) ) AS TotalDeliIce, ( isnull(TotalSaleIce,0) +  isnull(TotalFeeIce,0) ) AS TotalSaleIce, TotalReturnIce  FROM TempTurboDayEnd WITH (NOLOCK) WHERE Comp_Code='") + of_sqlescape(comp) + new PBString("' and RouteNo='") + of_sqlescape(car) + new PBString("'  ORDER BY DayEndDateTime DESC ");
            }

            // The connection check is repeated because ls_description is only built when the
            // connection succeeded. Without this check, a failed connection would reach Create
            // with an empty SELECT.
            if ((ls_err == new PBString("1")) | (ls_err == new PBString("Transaction already connected")))
            {
                ds_1.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_description, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_errmsg1));
                ds_1.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
                ll_row2 = ds_1.Retrieve();
                if ((ll_row2 > (PBLong)new PBInt(0)))
                {
                    ls_description = ds_1.Describe(new PBString("datawindow.data.xml"));
                    // The count of 3 matches the three columns in the SELECT.
                    ls_err = this.wf_data(ls_description, (PBLong)new PBInt(3));
                }
                else
                {
                    ls_err = new PBString("error: no row return");
                }
            }
            else
            {
                // The message from newconnectdb is prefixed so callers can tell a connection
                // failure apart from data.
                ls_err = new PBString("error: ") + ls_err;
            }

            ((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(ds_1);
            return ls_err;
        }
    }
