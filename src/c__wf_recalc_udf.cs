/*
 * Recalculates one row of a line-item DataStore (dw) and refreshes totals in the current row of a
 * second DataStore (dw_1). When the CalcMethodSKC environment setting is Y, qty is first rebuilt
 * from udf01, udf02 and udf04. Next qty2 is converted through the stock-unit function, and sum_qty
 * and two discount amounts are copied into dw_1. The AccumulateDiscount setting then picks one of
 * three per-row amount routines; the N path first sets prepackweight. All reads and writes by
 * column name go through the two private helpers at the end.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.WinWebDataWindowCommon;

[PBGroup("wf_recalc_udf", PBGroupType.Function_Object, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl", null, "webservice")]
public class c__wf_recalc_udf : PBFunction_Object
{
	[PBFunction("wf_recalc_udf", new string[] { "integer", "datastore", "datastore", "string" }, PBModifier.Local, PBFunctionType.Local)]
	public static void wf_recalc_udf(PBInt as_row, PBDataStore dw, PBDataStore dw_1, PBString comp)
{
PBLong ll_count = PBLong.DefaultValue;
PBDecimal ld_qty = new PBDecimal(0);
PBDecimal ld_psheet = new PBDecimal(0);
PBDecimal ld_qty2 = new PBDecimal(0);
PBDecimal ld_price = new PBDecimal(0);
PBDecimal ld_prepackweight = new PBDecimal(0);
PBString ls_stype;
// The setting is trimmed and upper-cased, so a value such as " y " also matches.
if((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("CalcMethodSKC"), new PBInt(2)))) == new PBString("Y")))
{
if((bool)(PBSystemFunctions.IsNull(GetColumnValue(dw, "udf04", (PBLong)as_row)) | PBSystemFunctions.Trim((PBString)GetColumnValue(dw, "udf04", (PBLong)as_row)) == new PBString("") | PBSystemFunctions.Trim((PBString)GetColumnValue(dw, "udf04", (PBLong)as_row)) == new PBString("0")))
{
ll_count = (PBLong)new PBInt(1);
}
else
{
ll_count = (PBLong)PBSystemFunctions.Dec(GetColumnValue(dw, "udf04", (PBLong)as_row));
// A text value such as "0.00" passes the string checks above but still converts to 0, so the
// divisor is checked again here.
if((bool)(ll_count == (PBLong)0))
{
ll_count = (PBLong)new PBInt(1);
}
}
if((bool)(PBSystemFunctions.IsNull(GetColumnValue(dw, "udf02", (PBLong)as_row)) | PBSystemFunctions.Trim((PBString)GetColumnValue(dw, "udf02", (PBLong)as_row)) == new PBString("")))
{
ld_psheet.AssignFrom(new PBDecimal(0));
}
else
{
ld_psheet.AssignFrom(PBSystemFunctions.Dec(GetColumnValue(dw, "udf02", (PBLong)as_row)));
}
if((bool)(PBSystemFunctions.IsNull(GetColumnValue(dw, "udf01", (PBLong)as_row)) | PBSystemFunctions.Trim((PBString)GetColumnValue(dw, "udf01", (PBLong)as_row)) == new PBString("")))
{
ld_qty.AssignFrom(new PBDecimal(0));
}
else
{
ld_qty.AssignFrom(PBSystemFunctions.Dec(GetColumnValue(dw, "udf01", (PBLong)as_row)));
}
// Division binds before addition. For example, udf01 = 10, udf02 = 24 and udf04 = 12 give qty = 10
// + 24 / 12 = 12.
SetColumnValue(dw, "qty", (PBLong)as_row, (PBAny)(ld_qty + ld_psheet / (PBDecimal)ll_count));
}
// This reads qty after the block above may have rewritten it, so the conversion uses the new
// quantity.
ld_qty2.AssignFrom(c__gf_compute_qty_by_stkunit.gf_compute_qty_by_stkunit((PBString)GetColumnValue(dw, "productid", (PBLong)as_row), PBSystemFunctions.Dec(GetColumnValue(dw, "qty", (PBLong)as_row)).ToPBDecimal(-1), (PBString)GetColumnValue(dw, "unit", (PBLong)as_row), (PBString)GetColumnValue(dw, "unit2", (PBLong)as_row), comp));
// A negative result is not written, and qty2 keeps its earlier value.
if((bool)(ld_qty2 >= new PBDecimal(0)))
{
dw.SetItem((PBLong)as_row, new PBString("qty2"), (PBAny)ld_qty2);
}
if((bool)(dw.RowCount() > (PBLong)new PBInt(0)))
{
// sum_qty is read from dw at as_row and written to whichever row is current in dw_1.
SetColumnValue(dw_1, "sum_qty", dw_1.GetRow(), GetColumnValue(dw, "sum_qty", (PBLong)as_row));
}
// The computed discount values cp_discamt2 and cp_discamt3 of the current dw_1 row are stored into
// discount2amt and discount3amt.
SetColumnValue(dw_1, "discount2amt", dw_1.GetRow(), GetColumnValue(dw_1, "cp_discamt2", dw_1.GetRow()));
SetColumnValue(dw_1, "discount3amt", dw_1.GetRow(), GetColumnValue(dw_1, "cp_discamt3", dw_1.GetRow()));
if((bool)(PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("AccumulateDiscount"), new PBInt(2))) == new PBString("Y")) && (bool)(PBSystemFunctions.Lower(new PBString("bothdisplay")) == new PBString("bothdisplay")))
{
ls_stype = PBSystemFunctions.Upper(new PBString("SINV"));
if((bool)(ls_stype == new PBString("PINV")))
{
ld_price.AssignFrom(c__gf_get_pricep_by_unit.gf_get_pricep_by_unit((PBString)GetColumnValue(dw, "productid", (PBLong)as_row), new PBString(""), comp));
}
else
{
ld_price.AssignFrom(c__gf_get_price_by_unit.gf_get_price_by_unit((PBString)GetColumnValue(dw, "productid", (PBLong)as_row), new PBString(""), comp));
}
// The price is only overwritten when the lookup returns a non-null, positive value; otherwise the
// row keeps its existing price.
if(!(bool)(PBSystemFunctions.IsNull((PBAny)ld_price) | ld_price <= new PBDecimal(0)))
{
dw.SetItem((PBLong)as_row, new PBString("price"), (PBAny)ld_price);
}
}
// A value of Y calls wf_set_amt_01_byrow, N sets prepackweight and then calls wf_set_amt_02_byrow,
// and any other value calls wf_set_amt_byrow.
if((bool)(new PBInt(1) == new PBInt(1) & PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("AccumulateDiscount"), new PBInt(2))) == new PBString("Y")))
{
c__wf_set_amt_01_byrow.wf_set_amt_01_byrow(dw, dw_1, as_row, comp);
}
else
{
if((bool)(PBSystemFunctions.Upper((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("AccumulateDiscount"), new PBInt(2))) == new PBString("N")))
{
// With no DefaultPackingAmount, prepackweight keeps its own positive value and is otherwise set to
// 0.
if((bool)(PBSystemFunctions.IsNull(c__f_get_globalenv.f_get_globalenv(new PBString("DefaultPackingAmount"), new PBInt(2))) | PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("DefaultPackingAmount"), new PBInt(2))) == new PBString("")))
{
if((bool)(PBSystemFunctions.IsNull(GetColumnValue(dw, "prepackweight", (PBLong)as_row)) | GetColumnValue(dw, "prepackweight", (PBLong)as_row) <= (PBAny)new PBInt(0)))
{
ld_prepackweight.AssignFrom(new PBDecimal(0));
}
else
{
ld_prepackweight.AssignFrom((PBDecimal)GetColumnValue(dw, "prepackweight", (PBLong)as_row));
}
}
else
{
if((bool)(PBSystemFunctions.IsNull(GetColumnValue(dw, "prepackweight", (PBLong)as_row)) | GetColumnValue(dw, "prepackweight", (PBLong)as_row) <= (PBAny)new PBInt(0)))
{
ld_prepackweight.AssignFrom(new PBDecimal(0));
}
else
{
// A positive prepackweight becomes item_qty times the setting rounded to 2 places. For example,
// item_qty 3 and a setting of "1.255" give 3 × 1.26 = 3.78.
ld_prepackweight.AssignFrom((PBDecimal)(GetColumnValue(dw, "item_qty", (PBLong)as_row) * (PBAny)PBSystemFunctions.Round(PBSystemFunctions.Dec((PBAny)PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("DefaultPackingAmount"), new PBInt(2)))).ToPBDecimal(-1), new PBInt(2))));
}
}
// The weight is written back before wf_set_amt_02_byrow is called.
SetColumnValue(dw, "prepackweight", (PBLong)as_row, (PBAny)ld_prepackweight);
c__wf_set_amt_02_byrow.wf_set_amt_02_byrow(dw, dw_1, as_row, comp);
}
else
{
c__wf_set_amt_byrow.wf_set_amt_byrow(dw, dw_1, as_row, comp);
}
}
}

	/// <summary>
	/// Wraps the single row in a one-element array and reads the named column through the
	/// DataStore's dynamic Object indexer, with the fixed arguments 1 and True.
	/// </summary>
	private static PBAny GetColumnValue(PBDataStore ds, string column, PBLong row)
{
PBLong[] rows = new PBLong[1];
rows[0] = row;
return ((PBExtObject)ds.Object)[new PBString(column), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(rows), PBBoolean.True];
}

	/// <summary>
	/// Writes through the same indexer, with the same column name, 1 and one-row array, but without
	/// the final flag.
	/// </summary>
	private static void SetColumnValue(PBDataStore ds, string column, PBLong row, PBAny value)
{
PBLong[] rows = new PBLong[1];
rows[0] = row;
((PBExtObject)ds.Object)[new PBString(column), new PBUInt((ushort)1), (PBArray)new PBUnboundedLongArray(rows)] = value;
}
}
