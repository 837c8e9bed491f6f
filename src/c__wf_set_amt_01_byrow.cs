/*
 * Recalculates one detail row of a sales or purchase line DataStore, writes that row's cost,
 * discount amount and amount back into it, and then refreshes the totals on the current row of a
 * header DataStore. Whether a missing quantity defaults to 0 or 1, and which amount formula runs,
 * both depend on settings read through f_get_globalenv, so the same row can price differently
 * under different settings. The row-level sums are locals that start at zero, so the totals
 * written to the header hold row i's values only, unless the detail DataStore has an
 * exp_sumtotalamt column that supplies the amount total. The header's three discount percentages
 * and its ccy_rate then produce the subtotal, currency amount, tariff and total columns.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.WinWebDataWindowCommon;

[PBGroup("wf_set_amt_01_byrow", PBGroupType.Function, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public class c__wf_set_amt_01_byrow : PBFunction_Object {

/// <summary>
/// dw holds the detail rows and i is the row to recalculate; dw_1 is the header, always addressed
/// at its current row. Returns 0 without touching either DataStore when dw_1 has no current row,
/// otherwise 1 after all writes.
/// </summary>
[PBFunction("wf_set_amt_01_byrow", new string[] {"datastore","datastore","integer","string"}, PBModifier.None, PBFunctionType.User)]
public static PBInt wf_set_amt_01_byrow(PBDataStore dw, PBDataStore dw_1, PBInt i, PBString comp) {
	PBDecimal rate = (PBDecimal)(new decimal(0));
	PBDecimal qty = (PBDecimal)(new decimal(0));
	PBDecimal totalQty = (PBDecimal)(new decimal(0));
	PBDecimal price = (PBDecimal)(new decimal(0));
	PBDecimal weight = (PBDecimal)(new decimal(0));
	PBDecimal discount = (PBDecimal)(new decimal(0));
	PBDecimal amount = (PBDecimal)(new decimal(0));
	PBDecimal costPrice = (PBDecimal)(new decimal(0));
	PBDecimal sumAmount = (PBDecimal)(new decimal(0));
	PBDecimal discount1 = (PBDecimal)(new decimal(0));
	PBDecimal discount2 = (PBDecimal)(new decimal(0));
	PBDecimal discount3 = (PBDecimal)(new decimal(0));
	PBDecimal discountRate = (PBDecimal)(new decimal(0));
	PBDecimal sumCost = (PBDecimal)(new decimal(0));
	PBDecimal sumDiscAmt = (PBDecimal)(new decimal(0));
	PBDecimal ccyTotal = (PBDecimal)(new decimal(0));
	PBString docType = (PBString)(PBString.DefaultValue);
	PBString nullValue = (PBString)(PBString.DefaultValue);
// GetRow below 1 means the header has no current row, and every header read and write below uses
// dw_1.GetRow(). The check comes before AcceptText, so an early return leaves pending edits
// unaccepted.
if ((bool)(dw_1.GetRow() < (PBLong)(new PBInt(1)))) {
	return new PBInt(0);
}
// AcceptText pushes any value still being edited into the buffer, so the item reads below see what
// the user typed rather than the last accepted value.
dw_1.AcceptText();
dw.AcceptText();
PBDWObject productIdObj = dw.Object;
PBString productIdCol = new PBString("productid");
PBUInt productIdBuf = new PBUInt(1);
PBLong[] productIdRow = new PBLong[] {((PBLong)((PBLong)(i)))};
docType = (PBString)(((PBExtObject)productIdObj)[productIdCol, productIdBuf, new PBUnboundedLongArray(productIdRow), PBBoolean.True]);
if ((bool)(PBSystemFunctions.Lower((PBString)(new PBString("bothdisplay"))) == (PBString)(new PBString("bothdisplay")))) {
	PBDWObject qty2Obj = dw.Object;
	PBString qty2Col = new PBString("qty2");
	PBUInt qty2Buf = new PBUInt(1);
	PBLong[] qty2Row = new PBLong[] {((PBLong)((PBLong)(i)))};
	// In this branch the quantity and price come from qty2 and price2 instead of qty and price.
	qty = (PBDecimal)(((PBExtObject)qty2Obj)[qty2Col, qty2Buf, new PBUnboundedLongArray(qty2Row), PBBoolean.True]);
	if ((bool)(PBSystemFunctions.IsNull((PBAny)(qty)) | qty == (PBDecimal)(new decimal(0)))) {
		// qty stays 0 if either NoQtyCalAmountSI or NoQtyCalAmountPI is "N", null or blank after
		// upper-casing and trimming. It becomes 1 only when both settings hold some other value,
		// for example "Y" and "Y". The C# | operator does not short-circuit, so f_get_globalenv
		// runs once for each of the six clauses.
		if ((bool)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountSI"), new PBInt(2)))) == (PBString)(new PBString("N")) | PBSystemFunctions.IsNull((PBAny)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountSI"), new PBInt(2)))))) | (PBSystemFunctions.Trim((PBString)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountSI"), new PBInt(2)))))) == (PBString)(new PBString("")) | PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountPI"), new PBInt(2)))) == (PBString)(new PBString("N")) | PBSystemFunctions.IsNull((PBAny)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountPI"), new PBInt(2)))))) | PBSystemFunctions.Trim((PBString)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountPI"), new PBInt(2)))))) == (PBString)(new PBString(""))))) {
			qty = (PBDecimal)(new decimal(0));
		} else {
			qty = (PBDecimal)(new decimal(1));
		}
	}
	// Describe returns "!" when price2 is not a column of dw. In that case price keeps its initial
	// 0, and the row then falls into the zero-price branch further down.
	if ((bool)(dw.Describe((PBString)(new PBString("price2.Width"))) != (PBString)(new PBString("!")))) {
		PBDWObject price2Obj = dw.Object;
		PBString price2Col = new PBString("price2");
		PBUInt price2Buf = new PBUInt(1);
		PBLong[] price2Row = new PBLong[] {((PBLong)((PBLong)(i)))};
		price = (PBDecimal)(((PBExtObject)price2Obj)[price2Col, price2Buf, new PBUnboundedLongArray(price2Row), PBBoolean.True]);
	}
} else {
	PBDWObject qtyObj = dw.Object;
	PBString qtyCol = new PBString("qty");
	PBUInt qtyBuf = new PBUInt(1);
	PBLong[] qtyRow = new PBLong[] {((PBLong)((PBLong)(i)))};
	// Same defaulting as the qty2 path: a null or zero qty becomes 0 or 1 according to the two
	// NoQtyCalAmount settings.
	qty = (PBDecimal)(((PBExtObject)qtyObj)[qtyCol, qtyBuf, new PBUnboundedLongArray(qtyRow), PBBoolean.True]);
	if ((bool)(PBSystemFunctions.IsNull((PBAny)(qty)) | qty == (PBDecimal)(new decimal(0)))) {
		if ((bool)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountSI"), new PBInt(2)))) == (PBString)(new PBString("N")) | PBSystemFunctions.IsNull((PBAny)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountSI"), new PBInt(2)))))) | (PBSystemFunctions.Trim((PBString)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountSI"), new PBInt(2)))))) == (PBString)(new PBString("")) | PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountPI"), new PBInt(2)))) == (PBString)(new PBString("N")) | PBSystemFunctions.IsNull((PBAny)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountPI"), new PBInt(2)))))) | PBSystemFunctions.Trim((PBString)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountPI"), new PBInt(2)))))) == (PBString)(new PBString(""))))) {
			qty = (PBDecimal)(new decimal(0));
		} else {
			qty = (PBDecimal)(new decimal(1));
		}
	}
	PBDWObject priceObj = dw.Object;
	PBString priceCol = new PBString("price");
	PBUInt priceBuf = new PBUInt(1);
	PBLong[] priceRow = new PBLong[] {((PBLong)((PBLong)(i)))};
	price = (PBDecimal)(((PBExtObject)priceObj)[priceCol, priceBuf, new PBUnboundedLongArray(priceRow), PBBoolean.True]);
}
PBDWObject weightObj = dw.Object;
PBString weightCol = new PBString("prepackweight");
PBUInt weightBuf = new PBUInt(1);
PBLong[] weightRow = new PBLong[] {((PBLong)((PBLong)(i)))};
// Prepack weight is added per unit in the CalcMethodSLL formulas. Cost price and discount are read
// next and may be re-read below.
weight = (PBDecimal)(((PBExtObject)weightObj)[weightCol, weightBuf, new PBUnboundedLongArray(weightRow), PBBoolean.True]);
PBDWObject costPriceObj = dw.Object;
PBString costPriceCol = new PBString("costprice");
PBUInt costPriceBuf = new PBUInt(1);
PBLong[] costPriceRow = new PBLong[] {((PBLong)((PBLong)(i)))};
costPrice = (PBDecimal)(((PBExtObject)costPriceObj)[costPriceCol, costPriceBuf, new PBUnboundedLongArray(costPriceRow), PBBoolean.True]);
PBDWObject discountObj = dw.Object;
PBString discountCol = new PBString("discount");
PBUInt discountBuf = new PBUInt(1);
PBLong[] discountRow = new PBLong[] {((PBLong)((PBLong)(i)))};
discount = (PBDecimal)(((PBExtObject)discountObj)[discountCol, discountBuf, new PBUnboundedLongArray(discountRow), PBBoolean.True]);
docType = PBSystemFunctions.Lower((PBString)(new PBString("SINV")));
PBDecimal netCost;
if ((bool)(docType == (PBString)(new PBString("pinv")))) {
	// Net cost is price less a fractional discount, for example 10 * (1 - 0.05) = 9.5, rounded to
	// 6 places and stored back as the row's costprice.
	netCost = price * ((PBDecimal)(new decimal(1)) - discount);
	costPrice = (PBDecimal)(PBSystemFunctions.Round((PBDecimal)(netCost), (PBInt)(new PBInt(6))));
	dw.SetItem((PBLong)((PBLong)(i)), (PBString)(new PBString("costprice")), (PBAny)(costPrice));
} else {
	PBDWObject reloadCostObj = dw.Object;
	PBString reloadCostCol = new PBString("costprice");
	PBUInt reloadCostBuf = new PBUInt(1);
	PBLong[] reloadCostRow = new PBLong[] {((PBLong)((PBLong)(i)))};
	// Re-reads costprice and discount from the row rather than deriving them from price.
	costPrice = (PBDecimal)(((PBExtObject)reloadCostObj)[reloadCostCol, reloadCostBuf, new PBUnboundedLongArray(reloadCostRow), PBBoolean.True]);
	PBDWObject reloadDiscObj = dw.Object;
	PBString reloadDiscCol = new PBString("discount");
	PBUInt reloadDiscBuf = new PBUInt(1);
	PBLong[] reloadDiscRow = new PBLong[] {((PBLong)((PBLong)(i)))};
	discount = (PBDecimal)(((PBExtObject)reloadDiscObj)[reloadDiscCol, reloadDiscBuf, new PBUnboundedLongArray(reloadDiscRow), PBBoolean.True]);
}
PBDecimal costTotal;
PBDecimal lineValue;
PBDecimal lineValueWithWeight;
PBDecimal lineAmount;
PBDecimal amountTotal;
PBDecimal qtyTotal;
// The row counts as having no quantity or price when either value is null or rounds to 0.00. For
// example, qty 0.004 rounds to zero and takes this branch, even though qty itself is not zero.
if ((bool)(PBSystemFunctions.IsNull((PBAny)(qty)) | PBSystemFunctions.Round((PBDecimal)(qty), (PBInt)(new PBInt(2))) == (PBDecimal)(new decimal(0)) | PBSystemFunctions.IsNull((PBAny)(price)) | PBSystemFunctions.Round((PBDecimal)(price), (PBInt)(new PBInt(2))) == (PBDecimal)(new decimal(0)))) {
	// SetNull turns nullValue into a PowerBuilder null, so the SetItem calls below blank the
	// columns instead of writing an empty string.
	nullValue.SetNull();
	// The same six-clause test as the quantity defaulting: if either setting is "N", null or
	// blank, the row is cleared instead of being priced.
	if ((bool)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountSI"), new PBInt(2)))) == (PBString)(new PBString("N")) | PBSystemFunctions.IsNull((PBAny)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountSI"), new PBInt(2)))))) | (PBSystemFunctions.Trim((PBString)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountSI"), new PBInt(2)))))) == (PBString)(new PBString("")) | PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountPI"), new PBInt(2)))) == (PBString)(new PBString("N")) | PBSystemFunctions.IsNull((PBAny)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountPI"), new PBInt(2)))))) | PBSystemFunctions.Trim((PBString)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountPI"), new PBInt(2)))))) == (PBString)(new PBString(""))))) {
		dw.SetItem((PBLong)((PBLong)(i)), (PBString)(new PBString("price")), (PBAny)(nullValue));
		dw.SetItem((PBLong)((PBLong)(i)), (PBString)(new PBString("amt")), (PBAny)(nullValue));
		if ((bool)(PBSystemFunctions.IsNull((PBAny)(qty)) | qty == (PBDecimal)(new decimal(0)))) {
			// With qty exactly 0 or null, cost is one unit's cost price. Otherwise it is qty times
			// cost price; with qty 0.004 and costPrice 50, that gives 0.2.
			dw.SetItem((PBLong)((PBLong)(i)), (PBString)(new PBString("cost")), (PBAny)(PBSystemFunctions.Round((PBDecimal)((PBDecimal)(new decimal(1)) * costPrice), (PBInt)(new PBInt(4)))));
		} else {
			dw.SetItem((PBLong)((PBLong)(i)), (PBString)(new PBString("cost")), (PBAny)(PBSystemFunctions.Round((PBDecimal)(qty * costPrice), (PBInt)(new PBInt(4)))));
		}
		// amt was just set to null and is now overwritten with 0, so only price stays null after
		// this branch.
		dw.SetItem((PBLong)((PBLong)(i)), (PBString)(new PBString("amt")), (PBAny)(new PBInt(0)));
	} else {
		// Counts the row as one unit for totalQty and for the cost added to sumCost, whatever qty
		// actually is.
		totalQty = (PBDecimal)((decimal)1);
		costTotal = sumCost + costPrice * (PBDecimal)((decimal)1);
		sumCost = (PBDecimal)(PBSystemFunctions.Round((PBDecimal)(costTotal), (PBInt)(new PBInt(4))));
		if ((bool)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodSLL"), new PBInt(2)))) == (PBString)(new PBString("Y")))) {
			// In this branch discount is used as a direct multiplier, not as a percentage. For
			// example, qty 2, price 10 and discount 0.9 give 18, and weight 0.5 then adds round(2
			// * 0.5, 4) = 1 for 19.
			lineValue = qty * price * discount;
			lineValueWithWeight = PBSystemFunctions.Round((PBDecimal)(lineValue), (PBInt)(new PBInt(4))) + PBSystemFunctions.Round((PBDecimal)(qty * weight), (PBInt)(new PBInt(4)));
			amount = (PBDecimal)(lineValueWithWeight);
		} else if ((bool)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodCWK"), new PBInt(2)))) == (PBString)(new PBString("Y")) | PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodFAL"), new PBInt(2)))) == (PBString)(new PBString("Y")))) {
			PBDWObject amtObj = dw.Object;
			PBString amtCol = new PBString("amt");
			PBUInt amtBuf = new PBUInt(1);
			PBLong[] amtRow = new PBLong[] {((PBLong)((PBLong)(i)))};
			// Under CalcMethodCWK or CalcMethodFAL the amount is not recalculated; the row's
			// existing amt is kept and only added to the totals.
			amount = (PBDecimal)(((PBExtObject)amtObj)[amtCol, amtBuf, new PBUnboundedLongArray(amtRow), PBBoolean.True]);
		} else {
			lineAmount = qty * price * discount;
			amount = (PBDecimal)(PBSystemFunctions.Round((PBDecimal)(lineAmount), (PBInt)(new PBInt(4))));
		}
		if ((bool)(PBSystemFunctions.IsNull((PBAny)(qty)) | qty == (PBDecimal)(new decimal(0)))) {
			dw.SetItem((PBLong)((PBLong)(i)), (PBString)(new PBString("cost")), (PBAny)(PBSystemFunctions.Round((PBDecimal)((PBDecimal)(new decimal(1)) * costPrice), (PBInt)(new PBInt(4)))));
		} else {
			dw.SetItem((PBLong)((PBLong)(i)), (PBString)(new PBString("cost")), (PBAny)(PBSystemFunctions.Round((PBDecimal)(qty * costPrice), (PBInt)(new PBInt(4)))));
		}
		// disc_amt is the part removed by the fractional discount: qty 2, price 10 and discount
		// 0.9 give 2 * 10 * 0.1 = 2.
		dw.SetItem((PBLong)((PBLong)(i)), (PBString)(new PBString("disc_amt")), (PBAny)(PBSystemFunctions.Round((PBDecimal)(qty * price * ((PBDecimal)(new decimal(1)) - discount)), (PBInt)(new PBInt(4)))));
		sumDiscAmt = (PBDecimal)(sumDiscAmt + PBSystemFunctions.Round((PBDecimal)(qty * price * ((PBDecimal)(new decimal(1)) - discount)), (PBInt)(new PBInt(4))));
		dw.SetItem((PBLong)((PBLong)(i)), (PBString)(new PBString("amt")), (PBAny)(amount));
		amountTotal = sumAmount + amount;
		sumAmount = (PBDecimal)(PBSystemFunctions.Round((PBDecimal)(amountTotal), (PBInt)(new PBInt(4))));
	}
} else {
	// PowerBuilder arithmetic with a null operand yields null, so each input is set to 0 before
	// the formulas below run.
	if ((bool)(PBSystemFunctions.IsNull((PBAny)(qty)))) {
		qty = (PBDecimal)(new decimal(0));
	}
	if ((bool)(PBSystemFunctions.IsNull((PBAny)(price)))) {
		price = (PBDecimal)(new decimal(0));
	}
	if ((bool)(PBSystemFunctions.IsNull((PBAny)(weight)))) {
		weight = (PBDecimal)(new decimal(0));
	}
	if ((bool)(PBSystemFunctions.IsNull((PBAny)(costPrice)))) {
		costPrice = (PBDecimal)(new decimal(0));
	}
	if ((bool)(PBSystemFunctions.IsNull((PBAny)(discount)))) {
		discount = (PBDecimal)(new decimal(0));
	}
	// Both totals start at zero in this call, so totalQty ends as qty rounded to 2 places and
	// sumCost as qty * costPrice rounded to 4.
	qtyTotal = totalQty + qty;
	totalQty = (PBDecimal)(PBSystemFunctions.Round((PBDecimal)(qtyTotal), (PBInt)(new PBInt(2))));
	PBDecimal costTotalByQty = sumCost + costPrice * qty;
	sumCost = (PBDecimal)(PBSystemFunctions.Round((PBDecimal)(costTotalByQty), (PBInt)(new PBInt(4))));
	if ((bool)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodSLL"), new PBInt(2)))) == (PBString)(new PBString("Y")))) {
		// Here discount is a percentage: qty 3, price 10 and discount 5 give 3 * 10 * 95 / 100 =
		// 28.5. The weight term round(qty * weight, 4) is added on top.
		lineValue = qty * price * ((PBDecimal)(new decimal(100)) - discount) / (PBDecimal)(new decimal(100));
		lineValueWithWeight = PBSystemFunctions.Round((PBDecimal)(lineValue), (PBInt)(new PBInt(4))) + PBSystemFunctions.Round((PBDecimal)(qty * weight), (PBInt)(new PBInt(4)));
		amount = (PBDecimal)(lineValueWithWeight);
	} else if ((bool)(PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodCWK"), new PBInt(2)))) == (PBString)(new PBString("Y")) | PBSystemFunctions.Upper((PBString)(c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodFAL"), new PBInt(2)))) == (PBString)(new PBString("Y")))) {
		PBDWObject lineAmtObj = dw.Object;
		PBString lineAmtCol = new PBString("amt");
		PBUInt lineAmtBuf = new PBUInt(1);
		PBLong[] lineAmtRow = new PBLong[] {((PBLong)((PBLong)(i)))};
		// As in the other branch, CWK or FAL keeps the row's current amt unchanged.
		amount = (PBDecimal)(((PBExtObject)lineAmtObj)[lineAmtCol, lineAmtBuf, new PBUnboundedLongArray(lineAmtRow), PBBoolean.True]);
	} else {
		// The default formula is the same percentage net as the SLL branch, without the weight
		// term.
		lineAmount = qty * price * ((PBDecimal)(new decimal(100)) - discount) / (PBDecimal)(new decimal(100));
		amount = (PBDecimal)(PBSystemFunctions.Round((PBDecimal)(lineAmount), (PBInt)(new PBInt(4))));
	}
	if ((bool)(PBSystemFunctions.IsNull((PBAny)(qty)) | qty == (PBDecimal)(new decimal(0)))) {
		dw.SetItem((PBLong)((PBLong)(i)), (PBString)(new PBString("cost")), (PBAny)(PBSystemFunctions.Round((PBDecimal)((PBDecimal)(new decimal(1)) * costPrice), (PBInt)(new PBInt(4)))));
	} else {
		dw.SetItem((PBLong)((PBLong)(i)), (PBString)(new PBString("cost")), (PBAny)(PBSystemFunctions.Round((PBDecimal)(qty * costPrice), (PBInt)(new PBInt(4)))));
	}
	// The discount amount matches the percentage formula: qty 3, price 10 and discount 5 give 1.5,
	// which is also added to sumDiscAmt for the currency total.
	dw.SetItem((PBLong)((PBLong)(i)), (PBString)(new PBString("disc_amt")), (PBAny)(PBSystemFunctions.Round((PBDecimal)(qty * price * discount / (PBDecimal)(new decimal(100))), (PBInt)(new PBInt(4)))));
	sumDiscAmt = (PBDecimal)(sumDiscAmt + PBSystemFunctions.Round((PBDecimal)(qty * price * discount / (PBDecimal)(new decimal(100))), (PBInt)(new PBInt(4))));
	dw.SetItem((PBLong)((PBLong)(i)), (PBString)(new PBString("amt")), (PBAny)(amount));
	PBDecimal amountTotalByQty = sumAmount + amount;
	sumAmount = (PBDecimal)(PBSystemFunctions.Round((PBDecimal)(amountTotalByQty), (PBInt)(new PBInt(4))));
}
// The three header discounts are percentages read from the header's current row. A null discount
// counts as 0.
PBDWObject disc1Obj = dw_1.Object;
PBString disc1Col = new PBString("discount1");
PBUInt disc1Buf = new PBUInt(1);
PBLong[] disc1Row = new PBLong[] {((PBLong)((PBLong)(dw_1.GetRow())))};
discount1 = (PBDecimal)(((PBExtObject)disc1Obj)[disc1Col, disc1Buf, new PBUnboundedLongArray(disc1Row), PBBoolean.True]);
PBDWObject disc2Obj = dw_1.Object;
PBString disc2Col = new PBString("discount2");
PBUInt disc2Buf = new PBUInt(1);
PBLong[] disc2Row = new PBLong[] {((PBLong)((PBLong)(dw_1.GetRow())))};
discount2 = (PBDecimal)(((PBExtObject)disc2Obj)[disc2Col, disc2Buf, new PBUnboundedLongArray(disc2Row), PBBoolean.True]);
PBDWObject disc3Obj = dw_1.Object;
PBString disc3Col = new PBString("discount3");
PBUInt disc3Buf = new PBUInt(1);
PBLong[] disc3Row = new PBLong[] {((PBLong)((PBLong)(dw_1.GetRow())))};
discount3 = (PBDecimal)(((PBExtObject)disc3Obj)[disc3Col, disc3Buf, new PBUnboundedLongArray(disc3Row), PBBoolean.True]);
if ((bool)(PBSystemFunctions.IsNull((PBAny)(discount1)))) {
	discount1 = (PBDecimal)(new decimal(0));
}
if ((bool)(PBSystemFunctions.IsNull((PBAny)(discount2)))) {
	discount2 = (PBDecimal)(new decimal(0));
}
if ((bool)(PBSystemFunctions.IsNull((PBAny)(discount3)))) {
	discount3 = (PBDecimal)(new decimal(0));
}
// The rates combine by multiplying, and a zero rate is replaced rather than multiplied. For
// example, discount1 10, discount2 0 and discount3 5 give 0.1, then stay 0.1, then 0.1 * 0.05 =
// 0.005. Discount1 0 and discount2 20 give 0.2.
discountRate = (PBDecimal)(discount1 / (PBDecimal)(new decimal(100)));
if ((bool)(PBSystemFunctions.IsNull((PBAny)(discountRate)) | discountRate == (PBDecimal)(new decimal(0)))) {
	discountRate = (PBDecimal)(discount2 / (PBDecimal)(new decimal(100)));
} else if ((bool)(PBSystemFunctions.IsNull((PBAny)(discount2)) | discount2 == (PBDecimal)(new decimal(0)))) {
	discountRate = (PBDecimal)(discountRate);
} else {
	discountRate = (PBDecimal)(discountRate * (discount2 / (PBDecimal)(new decimal(100))));
}
if ((bool)(PBSystemFunctions.IsNull((PBAny)(discountRate)) | discountRate == (PBDecimal)(new decimal(0)))) {
	discountRate = (PBDecimal)(discount3 / (PBDecimal)(new decimal(100)));
} else if ((bool)(PBSystemFunctions.IsNull((PBAny)(discount3)) | discount3 == (PBDecimal)(new decimal(0)))) {
	discountRate = (PBDecimal)(discountRate);
} else {
	discountRate = (PBDecimal)(discountRate * (discount3 / (PBDecimal)(new decimal(100))));
}
if ((bool)(PBSystemFunctions.IsNull((PBAny)(discountRate)))) {
	discountRate = (PBDecimal)(new decimal(0));
}
// When dw has an exp_sumtotalamt column, its value replaces the amount total built above. It is
// read at dw's current row, which need not be row i.
if ((bool)(dw.Describe((PBString)(new PBString("exp_sumtotalamt.width"))) != (PBString)(new PBString("!")))) {
	PBDWObject sumTotalObj = dw.Object;
	PBString sumTotalCol = new PBString("exp_sumtotalamt");
	PBUInt sumTotalBuf = new PBUInt(1);
	PBLong[] sumTotalRow = new PBLong[] {((PBLong)((PBLong)(dw.GetRow())))};
	sumAmount = (PBDecimal)(((PBExtObject)sumTotalObj)[sumTotalCol, sumTotalBuf, new PBUnboundedLongArray(sumTotalRow), PBBoolean.True]);
}
// The header amount and cost take the totals as built. Only subtotal applies the header discount
// rate.
dw_1.SetItem((PBLong)((PBLong)(dw_1.GetRow())), (PBString)(new PBString("amount")), (PBAny)(PBSystemFunctions.Round((PBDecimal)(sumAmount), (PBInt)(new PBInt(4)))));
dw_1.SetItem((PBLong)((PBLong)(dw_1.GetRow())), (PBString)(new PBString("cost")), (PBAny)(PBSystemFunctions.Round((PBDecimal)(sumCost), (PBInt)(new PBInt(4)))));
// With sumAmount 200 and discountRate 0.1, subtotal is round(200 * 0.9, 4) = 180. With a zero
// rate, subtotal equals sumAmount.
if ((bool)(PBSystemFunctions.IsNull((PBAny)(discountRate)) | discountRate == (PBDecimal)(new decimal(0)))) {
	dw_1.SetItem((PBLong)((PBLong)(dw_1.GetRow())), (PBString)(new PBString("subtotal")), (PBAny)(PBSystemFunctions.Round((PBDecimal)(sumAmount), (PBInt)(new PBInt(4)))));
} else {
	dw_1.SetItem((PBLong)((PBLong)(dw_1.GetRow())), (PBString)(new PBString("subtotal")), (PBAny)(PBSystemFunctions.Round((PBDecimal)(sumAmount * ((PBDecimal)(new decimal(1)) - discountRate)), (PBInt)(new PBInt(4)))));
}
// rate is the header's ccy_rate, the currency multiplier for ccyTotal and ccy_amt. Both parts are
// rounded to 4 places before they are added.
rate = (PBDecimal)(((PBExtObject)dw_1.Object)[new PBString("ccy_rate"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {((PBLong)((PBLong)(dw_1.GetRow())))}), PBBoolean.True]);
PBDecimal discountCcy = sumDiscAmt * rate;
// For example, sumDiscAmt 1.5, sumAmount 28.5, discountRate 0 and rate 2 give 3 + 57 = 60.
ccyTotal = (PBDecimal)(PBSystemFunctions.Round((PBDecimal)(discountCcy), (PBInt)(new PBInt(4))) + PBSystemFunctions.Round((PBDecimal)(sumAmount * ((PBDecimal)(new decimal(1)) - discountRate) * rate), (PBInt)(new PBInt(4))));
PBDataStore tariffTarget = dw_1;
PBLong tariffRowNo = dw_1.GetRow();
PBString tariffCol = new PBString("tariffamt");
PBDWObject tariffObj = dw_1.Object;
PBString tariffSrcCol = new PBString("cp_tariff");
PBUInt tariffBuf = new PBUInt(1);
PBLong[] tariffRow = new PBLong[] {((PBLong)((PBLong)(dw_1.GetRow())))};
// Copies the header's cp_tariff value into tariffamt on the same header row.
tariffTarget.SetItem((PBLong)(tariffRowNo), (PBString)(tariffCol), (PBAny)(((PBExtObject)tariffObj)[tariffSrcCol, tariffBuf, new PBUnboundedLongArray(tariffRow), PBBoolean.True]));
PBDataStore totalTarget = dw_1;
PBLong totalRowNo = dw_1.GetRow();
PBString totalCol = new PBString("totalamt");
PBDWObject totalObj = dw_1.Object;
PBString totalSrcCol = new PBString("cp_total");
PBUInt totalBuf = new PBUInt(1);
PBLong[] totalRow = new PBLong[] {((PBLong)((PBLong)(dw_1.GetRow())))};
// totalamt takes cp_total as it reads after amount, cost and subtotal have been written above.
totalTarget.SetItem((PBLong)(totalRowNo), (PBString)(totalCol), (PBAny)(((PBExtObject)totalObj)[totalSrcCol, totalBuf, new PBUnboundedLongArray(totalRow), PBBoolean.True]));
PBDataStore ccyTarget = dw_1;
PBLong ccyRowNo = dw_1.GetRow();
PBString ccyCol = new PBString("ccy_amt");
PBDWObject ccyObj = dw_1.Object;
PBString ccySrcCol = new PBString("cp_total");
PBUInt ccyBuf = new PBUInt(1);
PBLong[] ccyRow = new PBLong[] {((PBLong)((PBLong)(dw_1.GetRow())))};
// ccy_amt is cp_total times ccy_rate, rounded to 2 places rather than the 4 used elsewhere. For
// example, cp_total 57.125 and rate 1 give 57.13.
ccyTarget.SetItem((PBLong)(ccyRowNo), (PBString)(ccyCol), (PBAny)(PBSystemFunctions.Round((PBDecimal)((PBDecimal)(((PBExtObject)ccyObj)[ccySrcCol, ccyBuf, new PBUnboundedLongArray(ccyRow), PBBoolean.True]) * rate), (PBInt)(new PBInt(2)))));
// Returns 1 after all detail and header writes; the only other result is the early 0 when the
// header has no current row.
return new PBInt(1);
}
}
