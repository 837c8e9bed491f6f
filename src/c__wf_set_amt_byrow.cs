/*
 * Recalculates one detail row `i` of `dw` (amount, discount amount and cost) and then writes
 * header figures into the current row of `dw_1`: amount, cost, a subtotal after chained header
 * discounts, tariff, total and a currency amount. Row values are read after `AcceptText` and
 * defaulted when null. The amount formula is picked from global settings read through
 * `f_get_globalenv`. The running totals start at zero and only row `i` is added to them, so the
 * header amount and cost come from that one row unless `dw` has an `exp_sumtotalamt` column.
 */
using System;

using Sybase.PowerBuilder;

using Sybase.PowerBuilder.WinWebDataWindowCommon;

[PBGroup("wf_set_amt_byrow", (PBGroupType) 5, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public class c__wf_set_amt_byrow : PBFunction_Object {
    /// <summary>
    /// Returns 0 and changes nothing when `dw_1` has no current row; otherwise it updates both
    /// datastores and returns 1.
    /// </summary>
    [PBFunction("wf_set_amt_byrow", new string[] { "datastore", "datastore", "integer", "string" }, (PBModifier) 0, (PBFunctionType) 4)]
    public static PBInt wf_set_amt_byrow(PBDataStore dw, PBDataStore dw_1, PBInt i, PBString comp) {
        PBDecimal sqty = new PBDecimal(0m);
        PBDecimal sprice = new PBDecimal(0m);
        PBDecimal sTotalQty = new PBDecimal(0m);
        PBDecimal sdisc = new PBDecimal(0m);
        PBDecimal spredate = new PBDecimal(0m);
        PBDecimal sAmt = new PBDecimal(0m);
        PBDecimal sdiscount = new PBDecimal(0m);
        PBDecimal stotalnoTax = new PBDecimal(0m);
        PBDecimal sTariffAmt = new PBDecimal(0m);
        PBDecimal decAmt = new PBDecimal(0m);
        PBDecimal decAmtNoTariff = new PBDecimal(0m);
        PBDecimal sTotalAmt = new PBDecimal(0m);
        PBDecimal sCostTotalAmt = new PBDecimal(0m);
        PBDecimal sDiscRate = new PBDecimal(0m);
        PBDecimal sDiscRate2 = new PBDecimal(0m);
        PBDecimal sDiscRate3 = new PBDecimal(0m);
        PBDecimal dtaxrate = new PBDecimal(0m);
        PBDecimal scost = new PBDecimal(0m);
        PBDecimal sCabinetNo2 = new PBDecimal(0m);
        PBString setqty = PBString.DefaultValue;
        PBString getqty = PBString.DefaultValue;
        PBInt LI_ReturnCode;
        // `GetRow` below 1 means `dw_1` has no current row, and every header write at the end
        // targets that row.
        if (dw_1.GetRow() < (PBLong) 1) {
            LI_ReturnCode = (PBInt) 0;
            return LI_ReturnCode;
        }

        // Accepting pending edits first makes the reads below see values still being typed into
        // either datastore.
        dw_1.AcceptText();
        dw.AcceptText();
        getqty = (PBString) dw.Object["productid", 1, new PBLong[] { i }, PBBoolean.True];
        // Both sides of this comparison are constant strings, so `qty2` and `price2` are the
        // columns read.
        if (PBSystemFunctions.Lower("bothdisplay") == "bothdisplay") {
            sqty.AssignFrom((PBDecimal) dw.Object["qty2", 1, new PBLong[] { i }, PBBoolean.True]);
            sprice.AssignFrom((PBDecimal) dw.Object["price2", 1, new PBLong[] { i }, PBBoolean.True]);
        } else {
            sqty.AssignFrom((PBDecimal) dw.Object["qty", 1, new PBLong[] { i }, PBBoolean.True]);
            sprice.AssignFrom((PBDecimal) dw.Object["price", 1, new PBLong[] { i }, PBBoolean.True]);
        }

        spredate.AssignFrom((PBDecimal) dw.Object["prepackweight", 1, new PBLong[] { i }, PBBoolean.True]);
        // A missing or zero quantity becomes 0 when `NoQtyCalAmountSI` is N, null or blank. Any
        // other setting makes it 1, so such a row is priced as one unit.
        if (PBSystemFunctions.IsNull(sqty) | sqty == 0m) {
            if (PBSystemFunctions.Upper((PBString) c__f_get_globalenv.f_get_globalenv("NoQtyCalAmountSI", 2)) == "N" | PBSystemFunctions.IsNull(PBSystemFunctions.Upper((PBString) c__f_get_globalenv.f_get_globalenv("NoQtyCalAmountSI", 2))) | PBSystemFunctions.Trim(PBSystemFunctions.Upper((PBString) c__f_get_globalenv.f_get_globalenv("NoQtyCalAmountSI", 2))) == "") {
                sqty.AssignFrom(0m);
            } else {
                sqty.AssignFrom(1m);
            }
        }

        if (PBSystemFunctions.IsNull(sprice)) {
            sprice.AssignFrom(0m);
        }

        if (PBSystemFunctions.IsNull(spredate)) {
            spredate.AssignFrom(0m);
        }

        // `scost` is still zero at this point; its real value is read from `costprice` further
        // down.
        if (PBSystemFunctions.IsNull(scost)) {
            scost.AssignFrom(0m);
        }

        // `sdisc` holds a multiplier, not a percentage: null or 0 means no discount (1), otherwise
        // the percent divided by 100, e.g. 90 becomes 0.9.
        if (PBSystemFunctions.IsNull(sdisc) | sdisc == 0m) {
            sdisc.AssignFrom(1m);
        } else {
            sdisc.AssignFrom(sdisc / 100m);
        }

        // `comp` is overwritten here with a constant, so the value passed by the caller is never
        // compared and the `costprice`/`discount` branch below is the one taken.
        comp = PBSystemFunctions.Lower("sinv");
        if (comp == "pinv") {
            sCostTotalAmt = sprice * sdisc;
            scost.AssignFrom(PBSystemFunctions.Round(sCostTotalAmt.ToPBDecimal(-1), 6));
            dw.SetItem(i, "costprice", (PBAny) scost);
        } else {
            scost.AssignFrom((PBDecimal) dw.Object["costprice", 1, new PBLong[] { i }, PBBoolean.True]);
            sdisc.AssignFrom((PBDecimal) dw.Object["discount", 1, new PBLong[] { i }, PBBoolean.True]);
            // Same conversion as above, now applied to the row's own `discount` column.
            if (PBSystemFunctions.IsNull(sdisc) | sdisc == 0m) {
                sdisc.AssignFrom(1m);
            } else {
                sdisc.AssignFrom(sdisc / 100m);
            }
        }

        // Quantity or price counts as empty when it rounds to 0.00; e.g. a quantity of 0.004 lands
        // here even though it is not exactly zero.
        if (PBSystemFunctions.IsNull(sqty) | PBSystemFunctions.Round(sqty.ToPBDecimal(-1), 2) == 0m | PBSystemFunctions.IsNull(sprice) | PBSystemFunctions.Round(sprice.ToPBDecimal(-1), 2) == 0m) {
            setqty.SetNull();
            // With the setting off, price and amount are blanked. Cost is still written, using one
            // unit when quantity is zero, and amount is then overwritten with 0.
            if (PBSystemFunctions.Upper((PBString) c__f_get_globalenv.f_get_globalenv("NoQtyCalAmountSI", 2)) == "N" | PBSystemFunctions.IsNull(PBSystemFunctions.Upper((PBString) c__f_get_globalenv.f_get_globalenv("NoQtyCalAmountSI", 2))) | PBSystemFunctions.Trim(PBSystemFunctions.Upper((PBString) c__f_get_globalenv.f_get_globalenv("NoQtyCalAmountSI", 2))) == "") {
                dw.SetItem(i, "price", setqty);
                dw.SetItem(i, "amt", setqty);
                if (PBSystemFunctions.IsNull(sqty) | sqty == 0m) {
                    dw.SetItem(i, "cost", (PBAny) PBSystemFunctions.Round(((1 * scost)).ToPBDecimal(-1), 4));
                } else {
                    dw.SetItem(i, "cost", (PBAny) PBSystemFunctions.Round((sqty * scost).ToPBDecimal(-1), 4));
                }

                dw.SetItem(i, "amt", (PBAny) 0);
            } else {
                // This path is reached with the setting on, where a zero quantity was already
                // turned into 1 above. Cost for the header total is therefore taken as one unit.
                sTotalQty.AssignFrom(1);
                sCabinetNo2.AssignFrom(PBSystemFunctions.Round((sCabinetNo2 + scost * 1).ToPBDecimal(-1), 4));
                // SLL adds a per-unit `prepackweight` charge to the discounted amount. E.g. qty 2,
                // price 10, sdisc 0.9, prepackweight 0.5 gives 18 + 1 = 19.
                if (PBSystemFunctions.Upper((PBString) c__f_get_globalenv.f_get_globalenv("CalcMethodSLL", 2)) == "Y") {
                    sAmt = sqty * sprice * sdisc;
                    sAmt.AssignFrom(PBSystemFunctions.Round(sAmt.ToPBDecimal(-1), 4) + PBSystemFunctions.Round((sqty * spredate).ToPBDecimal(-1), 4));
                } else if (PBSystemFunctions.Upper((PBString) c__f_get_globalenv.f_get_globalenv("CalcMethodCWK", 2)) == "Y" | PBSystemFunctions.Upper((PBString) c__f_get_globalenv.f_get_globalenv("CalcMethodFAL", 2)) == "Y") {
                    sAmt.AssignFrom((PBDecimal) dw.Object["amt", 1, new PBLong[] { i }, PBBoolean.True]);
                } else {
                    sAmt = sqty * sprice * sdisc;
                    sAmt.AssignFrom(PBSystemFunctions.Round(sAmt.ToPBDecimal(-1), 4));
                }

                if (PBSystemFunctions.IsNull(sqty) | sqty == 0m) {
                    dw.SetItem(i, "cost", (PBAny) PBSystemFunctions.Round((((1 * scost))).ToPBDecimal(-1), 4));
                } else {
                    dw.SetItem(i, "cost", (PBAny) PBSystemFunctions.Round((sqty * scost).ToPBDecimal(-1), 4));
                }

                // The discount amount is the part removed by `sdisc`: qty 2, price 10, sdisc 0.9
                // gives 2 × 10 × 0.1 = 2.
                dw.SetItem(i, "disc_amt", (PBAny) PBSystemFunctions.Round((sqty * sprice * (1 - sdisc)).ToPBDecimal(-1), 4));
                stotalnoTax.AssignFrom(stotalnoTax + PBSystemFunctions.Round((sqty * sprice * (1 - sdisc)).ToPBDecimal(-1), 4));
                dw.SetItem(i, "amt", (PBAny) sAmt);
                sTotalAmt.AssignFrom(sTotalAmt + sAmt);
                sTotalAmt.AssignFrom(PBSystemFunctions.Round(sTotalAmt.ToPBDecimal(-1), 4));
            }
        } else {
            // `sTotalQty` and `sCabinetNo2` both start at zero, so after this they equal this
            // row's quantity and quantity × cost.
            sTotalQty.AssignFrom(sTotalQty + sqty);
            sTotalQty.AssignFrom(PBSystemFunctions.Round(sTotalQty.ToPBDecimal(-1), 2));
            sCabinetNo2.AssignFrom(PBSystemFunctions.Round((sCabinetNo2 + scost * sqty).ToPBDecimal(-1), 4));
            // Same three amount formulas as the empty-price path, now with the real quantity.
            if (PBSystemFunctions.Upper((PBString) c__f_get_globalenv.f_get_globalenv("CalcMethodSLL", 2)) == "Y") {
                sAmt = sqty * sprice * sdisc;
                sAmt.AssignFrom(PBSystemFunctions.Round((sAmt).ToPBDecimal(-1), 4) + PBSystemFunctions.Round((sqty * spredate).ToPBDecimal(-1), 4));
            } else if (PBSystemFunctions.Upper((PBString) c__f_get_globalenv.f_get_globalenv("CalcMethodCWK", 2)) == "Y" | PBSystemFunctions.Upper((PBString) c__f_get_globalenv.f_get_globalenv("CalcMethodFAL", 2)) == "Y") {
                sAmt.AssignFrom((PBDecimal) dw.Object["amt", 1, new PBLong[] { i }, PBBoolean.True]);
            } else {
                sAmt.AssignFrom(PBSystemFunctions.Round((sqty * sprice * sdisc).ToPBDecimal(-1), 4));
            }

            // The `cost` column is quantity × unit cost rounded to 4 places, or the unit cost
            // alone when quantity is null or zero.
            if (PBSystemFunctions.IsNull(sqty) | sqty == 0m) {
                dw.SetItem(i, "cost", (PBAny) PBSystemFunctions.Round((((1 * scost))).ToPBDecimal(-1), 4));
            } else {
                dw.SetItem(i, "cost", (PBAny) PBSystemFunctions.Round((sqty * scost).ToPBDecimal(-1), 4));
            }

            dw.SetItem(i, "disc_amt", (PBAny) PBSystemFunctions.Round((sqty * sprice * (1 - sdisc)).ToPBDecimal(-1), 4));
            stotalnoTax.AssignFrom(stotalnoTax + PBSystemFunctions.Round((sqty * sprice * (1 - sdisc)).ToPBDecimal(-1), 4));
            dw.SetItem(i, "amt", (PBAny) sAmt);
            sTotalAmt.AssignFrom(sTotalAmt + sAmt);
            sTotalAmt.AssignFrom(PBSystemFunctions.Round((sTotalAmt).ToPBDecimal(-1), 4));
        }

        // Header discounts are percentages on the current `dw_1` row; nulls become 0 so the chain
        // below treats them as absent.
        sDiscRate.AssignFrom((PBDecimal) dw_1.Object["discount1", 1, new PBLong[] { dw_1.GetRow() }, PBBoolean.True]);
        sDiscRate2.AssignFrom((PBDecimal) dw_1.Object["discount2", 1, new PBLong[] { dw_1.GetRow() }, PBBoolean.True]);
        sDiscRate3.AssignFrom((PBDecimal) dw_1.Object["discount3", 1, new PBLong[] { dw_1.GetRow() }, PBBoolean.True]);
        if (PBSystemFunctions.IsNull(sDiscRate)) {
            sDiscRate.AssignFrom(0m);
        }

        if (PBSystemFunctions.IsNull(sDiscRate2)) {
            sDiscRate2.AssignFrom(0m);
        }

        if (PBSystemFunctions.IsNull(sDiscRate3)) {
            sDiscRate3.AssignFrom(0m);
        }

        // The discounts chain multiplicatively, and a zero rate is skipped rather than zeroing the
        // result. E.g. 90, 95, 0 give 0.9 × 0.95 = 0.855; 0, 95, 0 give 0.95.
        sdiscount.AssignFrom(sDiscRate / 100m);
        if (PBSystemFunctions.IsNull(sdiscount) | sdiscount == 0m) {
            sdiscount.AssignFrom(sDiscRate2 / 100m);
        } else if (PBSystemFunctions.IsNull(sDiscRate2) | sDiscRate2 == 0m) {
            sdiscount.AssignFrom(sdiscount);
        } else {
            sdiscount.AssignFrom(sdiscount * (sDiscRate2 / 100m));
        }

        if (PBSystemFunctions.IsNull(sdiscount) | sdiscount == 0m) {
            sdiscount.AssignFrom(sDiscRate3 / 100m);
        } else if (PBSystemFunctions.IsNull(sDiscRate3) | sDiscRate3 == 0m) {
            sdiscount.AssignFrom(sdiscount);
        } else {
            sdiscount.AssignFrom(sdiscount * (sDiscRate3 / 100m));
        }

        if (PBSystemFunctions.IsNull(sdiscount)) {
            sdiscount.AssignFrom(0m);
        }

        // `Describe` returns "!" for an attribute that does not exist. When the column is present,
        // its value at `dw`'s current row replaces the single-row total.
        if (dw.Describe("exp_sumtotalamt.width") != "!") {
            sTotalAmt.AssignFrom((PBDecimal) dw.Object["exp_sumtotalamt", 1, new PBLong[] { dw.GetRow() }, PBBoolean.True]);
        }

        // `amount` gets the total before header discounts, and `cost` gets the cost figure summed
        // above.
        dw_1.SetItem(dw_1.GetRow(), "amount", (PBAny) PBSystemFunctions.Round(sTotalAmt.ToPBDecimal(-1), 4));
        dw_1.SetItem(dw_1.GetRow(), "cost", (PBAny) PBSystemFunctions.Round(sCabinetNo2.ToPBDecimal(-1), 4));
        // With no header discount the subtotal equals the amount; otherwise it is the amount times
        // the chained multiplier, e.g. 100 × 0.855 = 85.5.
        if (PBSystemFunctions.IsNull(sdiscount) | sdiscount == 0m) {
            dw_1.SetItem(dw_1.GetRow(), "subtotal", (PBAny) PBSystemFunctions.Round(sTotalAmt.ToPBDecimal(-1), 4));
        } else {
            dw_1.SetItem(dw_1.GetRow(), "subtotal", (PBAny) PBSystemFunctions.Round((sTotalAmt * sdiscount).ToPBDecimal(-1), 4));
        }

        // `ccy_rate` from the header is the multiplier used for the currency amount written at the
        // end.
        dtaxrate.AssignFrom((PBDecimal) dw_1.Object["ccy_rate", 1, new PBLong[] { dw_1.GetRow() }, PBBoolean.True]);
        decAmt = stotalnoTax * dtaxrate;
        decAmtNoTariff.AssignFrom(PBSystemFunctions.Round(decAmt.ToPBDecimal(-1), 4) + PBSystemFunctions.Round((sTotalAmt * (1 - sdiscount) * dtaxrate).ToPBDecimal(-1), 4));
        // `tariffamt` is copied from `cp_tariff` on the same header row rather than computed here.
        dw_1.SetItem(dw_1.GetRow(), "tariffamt", (PBAny) dw_1.Object["cp_tariff", 1, new PBLong[] { dw_1.GetRow() }, PBBoolean.True]);
        if (PBSystemFunctions.IsNull(sTariffAmt)) {
            sTariffAmt.AssignFrom(0m);
        }

        if (PBSystemFunctions.IsNull(stotalnoTax)) {
            stotalnoTax.AssignFrom(0m);
        }

        if (PBSystemFunctions.IsNull(sTotalAmt)) {
            sTotalAmt.AssignFrom(0m);
        }

        // `cp_total` is read only after `amount`, `cost`, `subtotal` and `tariffamt` have been
        // written to this row. `ccy_amt` is that total times `ccy_rate`, rounded to 2 places: e.g.
        // 85.5 × 7.8 = 666.9.
        dw_1.SetItem(dw_1.GetRow(), "totalamt", (PBAny) dw_1.Object["cp_total", 1, new PBLong[] { dw_1.GetRow() }, PBBoolean.True]);
        dw_1.SetItem(dw_1.GetRow(), "ccy_amt", (PBAny) PBSystemFunctions.Round((PBDecimal) (dw_1.Object["cp_total", 1, new PBLong[] { dw_1.GetRow() }, PBBoolean.True] * (PBAny) dtaxrate), 2));
        return (PBInt) 1;
    }

}
