/*
 * Recalculates the amount, cost and discount of line row i in the datastore dw, then rolls the
 * results into the current row of the header datastore dw_1 and refreshes its amount, cost,
 * subtotal, tariff, total and currency amount. Settings fetched through f_get_globalenv choose how
 * a line is priced: from quantity, price and a discount multiplier, from weight less wastage, or
 * by keeping the amt already on the row. The line part runs first and leaves totalAmount,
 * totalCost and totalDiscAmount for the header part. If the line datastore has an exp_sumtotalamt
 * column, its value replaces totalAmount. The result is 0 when dw_1 has no current row and 1
 * otherwise.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.WinWebDataWindowCommon;

[PBGroup("wf_set_amt_02_byrow", (PBGroupType)5, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl", (string)null, "webservice")]
public class c__wf_set_amt_02_byrow : PBFunction_Object
{
	/// <summary>
	/// Takes the line datastore dw, the header datastore dw_1 and the row number i in dw to
	/// recalculate. It writes into dw row i and into the current row of dw_1.
	/// </summary>
	[PBFunction("wf_set_amt_02_byrow", new string[] { "datastore", "datastore", "integer", "string" }, (PBModifier)0, (PBFunctionType)4)]
	public static PBInt wf_set_amt_02_byrow(PBDataStore dw, PBDataStore dw_1, PBInt i, PBString comp)
	{
		// Every working value starts at zero on each call and nothing is carried between calls.
		// The "total" values therefore hold only row i's figures, unless exp_sumtotalamt later
		// replaces totalAmount.
		Sybase.PowerBuilder.PBDecimal exchangeRate = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal qty = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal totalQty = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal price = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal prepackWeight = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal discountRate = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal lineAmount = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal costPrice = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal totalAmount = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal discount1 = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal discount2 = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal discount3 = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal discountAmount = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal totalCost = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal totalDiscAmount = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal convertedAmount = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal otherAmount1 = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal otherAmount2 = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal otherAmount3 = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal weight = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal wastage = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBString productId = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString nullString = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString invoiceType = PBString.DefaultValue;
		Sybase.PowerBuilder.PBDecimal work = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		Sybase.PowerBuilder.PBDecimal netAmount = new Sybase.PowerBuilder.PBDecimal(new decimal( 0 ));
		// Without a current header row there is nowhere to write the totals. The method stops with
		// 0 and changes neither datastore.
		if ((bool)(dw_1.GetRow() < (PBLong)new PBInt(1)))
		{
			return new PBInt(0);
		}
		// Pending edits are committed first so that the column reads below see values just typed,
		// not the previous ones.
		dw_1.AcceptText();
		dw.AcceptText();
		productId = (PBString)((PBExtObject)dw.Object)[new PBString("productid"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True];
		if ((bool)(PBSystemFunctions.Lower(new PBString("bothdisplay")) == new PBString("bothdisplay")))
		{
			// qty2 and price2 are read on this branch, and qty and price on the other. Only the
			// chosen pair feeds the later arithmetic.
			qty.AssignFrom((PBDecimal)((PBExtObject)dw.Object)[new PBString("qty2"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True]);
			price.AssignFrom((PBDecimal)((PBExtObject)dw.Object)[new PBString("price2"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True]);
		}
		else
		{
			qty.AssignFrom((PBDecimal)((PBExtObject)dw.Object)[new PBString("qty"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True]);
			price.AssignFrom((PBDecimal)((PBExtObject)dw.Object)[new PBString("price"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True]);
		}
		prepackWeight.AssignFrom((PBDecimal)((PBExtObject)dw.Object)[new PBString("prepackweight"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True]);
		// A missing or zero quantity becomes 0 when either the NoQtyCalAmountSI or the
		// NoQtyCalAmountPI setting is "N", null or blank. It becomes 1 only when both settings are
		// set to something other than "N", so a priceless-quantity line can still be charged once.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)qty) | (qty == new PBDecimal(new decimal( 0 )))))
		{
			if ((bool)(PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountSI"), new PBInt(2))) == new PBString("N") | PBSystemFunctions.IsNull((PBAny)PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountSI"), new PBInt(2)))) | (PBSystemFunctions.Trim(PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountSI"), new PBInt(2)))) == new PBString("")) | (PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountPI"), new PBInt(2))) == new PBString("N")) | PBSystemFunctions.IsNull((PBAny)PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountPI"), new PBInt(2)))) | (PBSystemFunctions.Trim(PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountPI"), new PBInt(2)))) == new PBString(""))))
			{
				qty.AssignFrom(new PBDecimal(new decimal( 0 )));
			}
			else
			{
				qty.AssignFrom(new PBDecimal(new decimal( 1 )));
			}
		}
		// Null price and prepack weight become zero so that the products below never produce null.
		// A zero price still takes the no-amount branch further down.
		if ((bool)PBSystemFunctions.IsNull((PBAny)price))
		{
			price.AssignFrom(new PBDecimal(new decimal( 0 )));
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)prepackWeight))
		{
			prepackWeight.AssignFrom(new PBDecimal(new decimal( 0 )));
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)costPrice))
		{
			costPrice.AssignFrom(new PBDecimal(new decimal( 0 )));
		}
		if ((bool)(PBSystemFunctions.IsNull((PBAny)discountRate) | (discountRate == new PBDecimal(new decimal( 0 )))))
		{
			discountRate.AssignFrom(new PBDecimal(new decimal( 1 )));
		}
		else
		{
			discountRate.AssignFrom(discountRate / new PBDecimal(new decimal( 100 )));
		}
		invoiceType = PBSystemFunctions.Lower(new PBString("sinv"));
		if ((bool)(invoiceType == new PBString("pinv")))
		{
			work = price * discountRate;
			costPrice.AssignFrom(PBSystemFunctions.Round(work.ToPBDecimal(-1), new PBInt(6)));
			dw.SetItem((PBLong)i, new PBString("costprice"), (PBAny)costPrice);
		}
		else
		{
			// Cost price and the discount multiplier come from the row itself. The discount is
			// used as a factor on price, not a percent. A null or 0 value becomes 1, meaning full
			// price. Example: discount 0.9 with price 10 charges 9.
			costPrice.AssignFrom((PBDecimal)((PBExtObject)dw.Object)[new PBString("costprice"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True]);
			discountRate.AssignFrom((PBDecimal)((PBExtObject)dw.Object)[new PBString("discount"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True]);
			if ((bool)(PBSystemFunctions.IsNull((PBAny)discountRate) | (discountRate == new PBDecimal(new decimal( 0 )))))
			{
				discountRate.AssignFrom(new PBDecimal(new decimal( 1 )));
			}
		}
		// Quantity and price are compared after rounding to two places. A quantity of 0.004
		// therefore counts as zero and takes this branch, even though it is not exactly 0.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)qty) | (PBSystemFunctions.Round(qty.ToPBDecimal(-1), new PBInt(2)) == new PBDecimal(new decimal( 0 ))) | PBSystemFunctions.IsNull((PBAny)price) | (PBSystemFunctions.Round(price.ToPBDecimal(-1), new PBInt(2)) == new PBDecimal(new decimal( 0 )))))
		{
			nullString.SetNull();
			// This is the same setting test as for the quantity above. When amounts without
			// quantity are not allowed, the row's price is cleared, its cost is still written, and
			// amt ends at 0 after first being set to null.
			if ((bool)(PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountSI"), new PBInt(2))) == new PBString("N") | PBSystemFunctions.IsNull((PBAny)PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountSI"), new PBInt(2)))) | (PBSystemFunctions.Trim(PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountSI"), new PBInt(2)))) == new PBString("")) | (PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountPI"), new PBInt(2))) == new PBString("N")) | PBSystemFunctions.IsNull((PBAny)PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountPI"), new PBInt(2)))) | (PBSystemFunctions.Trim(PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("NoQtyCalAmountPI"), new PBInt(2)))) == new PBString(""))))
			{
				dw.SetItem((PBLong)i, new PBString("price"), nullString);
				dw.SetItem((PBLong)i, new PBString("amt"), nullString);
				if ((bool)(PBSystemFunctions.IsNull((PBAny)qty) | (qty == new PBDecimal(new decimal( 0 )))))
				{
					// A zero or null quantity is treated as one unit, so the cost equals the cost
					// price rounded to four places.
					dw.SetItem((PBLong)i, new PBString("cost"), (PBAny)PBSystemFunctions.Round((new PBDecimal(new decimal( 1 )) * costPrice).ToPBDecimal(-1), new PBInt(4)));
				}
				else
				{
					dw.SetItem((PBLong)i, new PBString("cost"), (PBAny)PBSystemFunctions.Round((qty * costPrice).ToPBDecimal(-1), new PBInt(4)));
				}
				dw.SetItem((PBLong)i, new PBString("amt"), (PBAny)new PBInt(0));
			}
			else
			{
				// When amounts are allowed without quantity, the line counts as a single unit.
				// Total quantity and total cost reflect one item at the cost price.
				totalQty.AssignFrom(new PBDecimal(new decimal( 1 )));
				work = totalCost + costPrice * new PBDecimal(new decimal( 1 ));
				totalCost.AssignFrom(PBSystemFunctions.Round(work.ToPBDecimal(-1), new PBInt(4)));
				// CalcMethodSLL adds the quantity times the prepack weight to the discounted
				// amount. Example: qty 2, price 5, multiplier 1, prepack 1 gives 10 + 2 = 12. CWK
				// or FAL keeps the amt already on the row, and any other setting uses qty times
				// price times the multiplier.
				if ((bool)(PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodSLL"), new PBInt(2))) == new PBString("Y")))
				{
					work = qty * price * discountRate;
					lineAmount.AssignFrom(PBSystemFunctions.Round(work.ToPBDecimal(-1), new PBInt(4)) + PBSystemFunctions.Round((qty * prepackWeight).ToPBDecimal(-1), new PBInt(4)));
				}
				else if ((bool)(PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodCWK"), new PBInt(2))) == new PBString("Y") | PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodFAL"), new PBInt(2))) == new PBString("Y")))
				{
					lineAmount.AssignFrom((PBDecimal)((PBExtObject)dw.Object)[new PBString("amt"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True]);
				}
				else
				{
					work = qty * price * discountRate;
					lineAmount.AssignFrom(PBSystemFunctions.Round(work.ToPBDecimal(-1), new PBInt(4)));
				}
				if ((bool)(PBSystemFunctions.IsNull((PBAny)qty) | (qty == new PBDecimal(new decimal( 0 )))))
				{
					dw.SetItem((PBLong)i, new PBString("cost"), (PBAny)PBSystemFunctions.Round((new PBDecimal(new decimal( 1 )) * costPrice).ToPBDecimal(-1), new PBInt(4)));
				}
				else
				{
					dw.SetItem((PBLong)i, new PBString("cost"), (PBAny)PBSystemFunctions.Round((qty * costPrice).ToPBDecimal(-1), new PBInt(4)));
				}
				// The discount amount is the part of the gross price the multiplier removes.
				// Example: qty 3, price 10, multiplier 0.9 gives 30 × 0.1 = 3, while amt is 27.
				dw.SetItem((PBLong)i, new PBString("disc_amt"), (PBAny)PBSystemFunctions.Round((qty * price * (new PBDecimal(new decimal( 1 )) - discountRate)).ToPBDecimal(-1), new PBInt(4)));
				totalDiscAmount.AssignFrom(totalDiscAmount + PBSystemFunctions.Round((qty * price * (new PBDecimal(new decimal( 1 )) - discountRate)).ToPBDecimal(-1), new PBInt(4)));
				dw.SetItem((PBLong)i, new PBString("amt"), (PBAny)lineAmount);
				totalAmount.AssignFrom(PBSystemFunctions.Round((totalAmount + lineAmount).ToPBDecimal(-1), new PBInt(4)));
			}
		}
		else
		{
			// This is the normal path, with a nonzero quantity and price. Quantity is rounded to
			// two places and cost to four as each is accumulated.
			totalQty.AssignFrom(PBSystemFunctions.Round((totalQty + qty).ToPBDecimal(-1), new PBInt(2)));
			totalCost.AssignFrom(PBSystemFunctions.Round((totalCost + costPrice * qty).ToPBDecimal(-1), new PBInt(4)));
			// Only when AccumulateDiscount is "N" do the row's weightt and wastage columns take
			// part. A null or non-positive value counts as zero.
			if ((bool)(PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("AccumulateDiscount"), new PBInt(2))) == new PBString("N")))
			{
				if ((bool)(PBSystemFunctions.IsNull(((PBExtObject)dw.Object)[new PBString("weightt"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True]) | (((PBExtObject)dw.Object)[new PBString("weightt"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True] <= (PBAny)new PBInt(0))))
				{
					weight.AssignFrom(new PBDecimal(new decimal( 0 )));
				}
				else
				{
					weight.AssignFrom((PBDecimal)((PBExtObject)dw.Object)[new PBString("weightt"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True]);
				}
				if ((bool)(PBSystemFunctions.IsNull(((PBExtObject)dw.Object)[new PBString("wastage"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True]) | (((PBExtObject)dw.Object)[new PBString("wastage"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True] <= (PBAny)new PBInt(0))))
				{
					wastage.AssignFrom(new PBDecimal(new decimal( 0 )));
				}
				else
				{
					wastage.AssignFrom((PBDecimal)((PBExtObject)dw.Object)[new PBString("wastage"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True]);
				}
				if ((bool)(PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodSLL"), new PBInt(2))) == new PBString("Y")))
				{
					// On the SLL method, weight replaces quantity when weightt is positive. The
					// price and prepackweight columns are read straight from the row, not from the
					// price variable, which may hold price2. Prepack weight is added once, not per
					// unit, and the result is rounded to two places. Example: weight 10, wastage
					// 1, price 4, prepack 2 gives 9 × 4 + 2 = 38.
					if ((bool)(PBSystemFunctions.IsNull(((PBExtObject)dw.Object)[new PBString("weightt"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True]) | (((PBExtObject)dw.Object)[new PBString("weightt"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True] <= (PBAny)new PBInt(0))))
					{
						lineAmount.AssignFrom(PBSystemFunctions.Round((PBDecimal)((PBAny)qty * ((PBExtObject)dw.Object)[new PBString("price"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True] + ((PBExtObject)dw.Object)[new PBString("prepackweight"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True]), new PBInt(2)));
					}
					else
					{
						lineAmount.AssignFrom(PBSystemFunctions.Round((PBDecimal)(((PBAny)weight - (PBAny)wastage) * ((PBExtObject)dw.Object)[new PBString("price"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True] + ((PBExtObject)dw.Object)[new PBString("prepackweight"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True]), new PBInt(2)));
					}
				}
				else if ((bool)(PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodCWK"), new PBInt(2))) == new PBString("Y") | PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodFAL"), new PBInt(2))) == new PBString("Y")))
				{
					// CWK and FAL take the amount already stored on the row instead of recomputing
					// it. That stored amount is written back unchanged below.
					lineAmount.AssignFrom((PBDecimal)((PBExtObject)dw.Object)[new PBString("amt"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True]);
				}
				else
				{
					work = qty * price * discountRate;
					lineAmount.AssignFrom(PBSystemFunctions.Round(work.ToPBDecimal(-1), new PBInt(4)));
				}
			}
			else if ((bool)(PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodSLL"), new PBInt(2))) == new PBString("Y")))
			{
				// With AccumulateDiscount not "N", the SLL method rounds the discounted amount and
				// the quantity times the prepack weight separately to four places and then adds
				// them.
				netAmount = PBSystemFunctions.Round((qty * price * discountRate).ToPBDecimal(-1), new PBInt(4));
				work = qty * prepackWeight;
				lineAmount.AssignFrom(netAmount + PBSystemFunctions.Round(work.ToPBDecimal(-1), new PBInt(4)));
			}
			else if ((bool)(PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodCWK"), new PBInt(2))) == new PBString("Y") | PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodFAL"), new PBInt(2))) == new PBString("Y")))
			{
				lineAmount.AssignFrom((PBDecimal)((PBExtObject)dw.Object)[new PBString("amt"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{(PBLong)i}), PBBoolean.True]);
			}
			else
			{
				work = qty * price * discountRate;
				lineAmount.AssignFrom(PBSystemFunctions.Round(work.ToPBDecimal(-1), new PBInt(4)));
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny)qty) | (qty == new PBDecimal(new decimal( 0 )))))
			{
				dw.SetItem((PBLong)i, new PBString("cost"), (PBAny)PBSystemFunctions.Round((new PBDecimal(new decimal( 1 )) * costPrice).ToPBDecimal(-1), new PBInt(4)));
			}
			else
			{
				dw.SetItem((PBLong)i, new PBString("cost"), (PBAny)PBSystemFunctions.Round((qty * costPrice).ToPBDecimal(-1), new PBInt(4)));
			}
			// Row discount and amount are written after the line amount is settled. Both also feed
			// the running totals that the header part uses.
			dw.SetItem((PBLong)i, new PBString("disc_amt"), (PBAny)PBSystemFunctions.Round((qty * price * (new PBDecimal(new decimal( 1 )) - discountRate)).ToPBDecimal(-1), new PBInt(4)));
			totalDiscAmount.AssignFrom(totalDiscAmount + PBSystemFunctions.Round((qty * price * (new PBDecimal(new decimal( 1 )) - discountRate)).ToPBDecimal(-1), new PBInt(4)));
			dw.SetItem((PBLong)i, new PBString("amt"), (PBAny)lineAmount);
			totalAmount.AssignFrom(PBSystemFunctions.Round((totalAmount + lineAmount).ToPBDecimal(-1), new PBInt(4)));
		}
		// The three header percentages are read from the header's current row. A null percentage
		// counts as 0, so that percentage is skipped.
		discount1.AssignFrom((PBDecimal)((PBExtObject)dw_1.Object)[new PBString("discount1"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{dw_1.GetRow()}), PBBoolean.True]);
		discount2.AssignFrom((PBDecimal)((PBExtObject)dw_1.Object)[new PBString("discount2"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{dw_1.GetRow()}), PBBoolean.True]);
		discount3.AssignFrom((PBDecimal)((PBExtObject)dw_1.Object)[new PBString("discount3"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{dw_1.GetRow()}), PBBoolean.True]);
		if ((bool)PBSystemFunctions.IsNull((PBAny)discount1))
		{
			discount1.AssignFrom(new PBDecimal(new decimal( 0 )));
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)discount2))
		{
			discount2.AssignFrom(new PBDecimal(new decimal( 0 )));
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)discount3))
		{
			discount3.AssignFrom(new PBDecimal(new decimal( 0 )));
		}
		// Describe returns "!" when the line datastore has no exp_sumtotalamt column. When the
		// column exists, its value at dw's current row replaces the single-row total, so the
		// header receives that summed amount instead.
		if ((bool)(dw.Describe(new PBString("exp_sumtotalamt.width")) != new PBString("!")))
		{
			totalAmount.AssignFrom((PBDecimal)((PBExtObject)dw.Object)[new PBString("exp_sumtotalamt"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{dw.GetRow()}), PBBoolean.True]);
		}
		// The amount and cost are written before the discount, subtotal, tariff and total. The
		// discount and the computed columns read below are evaluated from these new values.
		dw_1.SetItem(dw_1.GetRow(), new PBString("amount"), (PBAny)PBSystemFunctions.Round(totalAmount.ToPBDecimal(-1), new PBInt(4)));
		dw_1.SetItem(dw_1.GetRow(), new PBString("cost"), (PBAny)PBSystemFunctions.Round(totalCost.ToPBDecimal(-1), new PBInt(4)));
		// Each discount that is not zero applies to the same header amount, and the results are
		// added without compounding. Example: amount 200 with 5% and 2% gives 10 + 4 = 14, not 10
		// + 3.8. This amount is the header value just written above, so it is the new total.
		discountAmount.AssignFrom((PBDecimal)(((PBExtObject)dw_1.Object)[new PBString("amount"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{dw_1.GetRow()}), PBBoolean.True] * ((PBAny)discount1 / (PBAny)new PBInt(100))));
		// The nested branches add the header amount times each nonzero percentage, starting from
		// discount1. If the discount1 product is zero or null, discount2 and discount3 are tried
		// on their own.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)discountAmount) | (discountAmount == new PBDecimal(new decimal( 0 )))))
		{
			if ((bool)(PBSystemFunctions.IsNull((PBAny)discount2) | (discount2 == new PBDecimal(new decimal( 0 )))))
			{
				if ((bool)(PBSystemFunctions.IsNull((PBAny)discount3) | (discount3 == new PBDecimal(new decimal( 0 )))))
				{
					discountAmount.AssignFrom(new PBDecimal(new decimal( 0 )));
				}
				else
				{
					discountAmount.AssignFrom((PBDecimal)(((PBExtObject)dw_1.Object)[new PBString("amount"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{dw_1.GetRow()}), PBBoolean.True] * ((PBAny)discount3 / (PBAny)new PBInt(100))));
				}
			}
			else
			{
				discountAmount.AssignFrom((PBDecimal)(((PBExtObject)dw_1.Object)[new PBString("amount"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{dw_1.GetRow()}), PBBoolean.True] * ((PBAny)discount2 / (PBAny)new PBInt(100))));
				if ((bool)(PBSystemFunctions.IsNull((PBAny)discount3) | (discount3 == new PBDecimal(new decimal( 0 )))))
				{
					discountAmount.AssignFrom(discountAmount);
				}
				else
				{
					discountAmount.AssignFrom((PBDecimal)((PBAny)discountAmount + ((PBExtObject)dw_1.Object)[new PBString("amount"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{dw_1.GetRow()}), PBBoolean.True] * ((PBAny)discount3 / (PBAny)new PBInt(100))));
				}
			}
		}
		else if ((bool)(PBSystemFunctions.IsNull((PBAny)discount2) | (discount2 == new PBDecimal(new decimal( 0 )))))
		{
			if ((bool)(PBSystemFunctions.IsNull((PBAny)discount3) | (discount3 == new PBDecimal(new decimal( 0 )))))
			{
				discountAmount.AssignFrom(discountAmount);
			}
			else
			{
				discountAmount.AssignFrom((PBDecimal)((PBAny)discountAmount + ((PBExtObject)dw_1.Object)[new PBString("amount"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{dw_1.GetRow()}), PBBoolean.True] * ((PBAny)discount3 / (PBAny)new PBInt(100))));
			}
		}
		else
		{
			discountAmount.AssignFrom((PBDecimal)((PBAny)discountAmount + ((PBExtObject)dw_1.Object)[new PBString("amount"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{dw_1.GetRow()}), PBBoolean.True] * ((PBAny)discount2 / (PBAny)new PBInt(100))));
			if ((bool)(PBSystemFunctions.IsNull((PBAny)discount3) | (discount3 == new PBDecimal(new decimal( 0 )))))
			{
				discountAmount.AssignFrom(discountAmount);
			}
			else
			{
				discountAmount.AssignFrom((PBDecimal)((PBAny)discountAmount + ((PBExtObject)dw_1.Object)[new PBString("amount"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{dw_1.GetRow()}), PBBoolean.True] * ((PBAny)discount3 / (PBAny)new PBInt(100))));
			}
		}
		// A null header amount makes every product null. This resets the discount to 0, so the
		// subtotal falls back to the plain total.
		if ((bool)PBSystemFunctions.IsNull((PBAny)discountAmount))
		{
			discountAmount.AssignFrom(new PBDecimal(new decimal( 0 )));
		}
		// The subtotal is the total less the summed percentage discounts, rounded to four places.
		// Example: total 200 with 5% and 2% gives 200 − 14 = 186.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)discountAmount) | (discountAmount == new PBDecimal(new decimal( 0 )))))
		{
			dw_1.SetItem(dw_1.GetRow(), new PBString("subtotal"), (PBAny)PBSystemFunctions.Round(totalAmount.ToPBDecimal(-1), new PBInt(4)));
		}
		else
		{
			dw_1.SetItem(dw_1.GetRow(), new PBString("subtotal"), (PBAny)PBSystemFunctions.Round((totalAmount - discountAmount).ToPBDecimal(-1), new PBInt(4)));
		}
		// The exchange rate is read from the header row and is used below for the currency amount.
		exchangeRate.AssignFrom((PBDecimal)((PBExtObject)dw_1.Object)[new PBString("ccy_rate"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{dw_1.GetRow()}), PBBoolean.True]);
		convertedAmount.AssignFrom(PBSystemFunctions.Round((totalDiscAmount * exchangeRate).ToPBDecimal(-1), new PBInt(4)) + PBSystemFunctions.Round((totalAmount * (new PBDecimal(new decimal( 1 )) - discountAmount) * exchangeRate).ToPBDecimal(-1), new PBInt(4)));
		// The tariff value from the header's cp_tariff column is copied into the stored tariffamt
		// column. It is read only after amount, cost and subtotal are set.
		dw_1.SetItem(dw_1.GetRow(), new PBString("tariffamt"), ((PBExtObject)dw_1.Object)[new PBString("cp_tariff"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{dw_1.GetRow()}), PBBoolean.True]);
		if ((bool)PBSystemFunctions.IsNull((PBAny)otherAmount1))
		{
			otherAmount1.AssignFrom(new PBDecimal(new decimal( 0 )));
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)otherAmount2))
		{
			otherAmount2.AssignFrom(new PBDecimal(new decimal( 0 )));
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)otherAmount3))
		{
			otherAmount3.AssignFrom(new PBDecimal(new decimal( 0 )));
		}
		// The stored total takes the header's cp_total. The currency amount is that same cp_total
		// times ccy_rate, rounded to two places. Example: 186 at rate 1.25 gives 232.5.
		dw_1.SetItem(dw_1.GetRow(), new PBString("totalamt"), ((PBExtObject)dw_1.Object)[new PBString("cp_total"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{dw_1.GetRow()}), PBBoolean.True]);
		dw_1.SetItem(dw_1.GetRow(), new PBString("ccy_amt"), (PBAny)PBSystemFunctions.Round((PBDecimal)(((PBExtObject)dw_1.Object)[new PBString("cp_total"), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(new PBLong[]{dw_1.GetRow()}), PBBoolean.True] * (PBAny)exchangeRate), new PBInt(2)));
		// Reaching here means both the line row and the header row were updated.
		return new PBInt(1);
	}
}
