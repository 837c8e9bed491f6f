/*
 * Converts a stock quantity between a product's default stock unit and another unit, using
 * conversion factors read through the application's shared transaction object. It first reads the
 * product's default unit from stkpinf for the given company. If the input unit matches that
 * default, the quantity is divided by the factor for the output unit. Otherwise it is multiplied
 * by the factor for the input unit, which gives a quantity in the default unit. Each factor is
 * looked up in stkprice first, then in stkpinf by its second unit column, and if neither table
 * gives a factor the result is -1.
 */
using System;
using System.Data;
using Sybase.PowerBuilder;
namespace webservice {
/// <summary>
/// Registers the class as a PowerBuilder global function of the webservice library, with the
/// conversion in the static method below.
/// </summary>
[Sybase.PowerBuilder.PBGroup("gf_compute_qty_by_stkunit", Sybase.PowerBuilder.PBGroupType.Function,"", "c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl", null, "webservice")]
public class  c__gf_compute_qty_by_stkunit : Sybase.PowerBuilder.PBFunction_Object
{
			/// <summary>
			/// The PowerBuilder signature lists the arguments in order: stock code, quantity, input
			/// unit, output unit and company code. Every query below filters on the company code as
			/// well as on the product.
			/// </summary>
			[Sybase.PowerBuilder.PBFunction("gf_compute_qty_by_stkunit", new string[] { "string", "decimal", "string", "string", "string" }, PBModifier.None, PBFunctionType.Normal)]
			public static Sybase.PowerBuilder.PBDecimal  gf_compute_qty_by_stkunit( Sybase.PowerBuilder.PBString  as_stock, Sybase.PowerBuilder.PBDecimal  dec_qty, Sybase.PowerBuilder.PBString  in_unit, Sybase.PowerBuilder.PBString  out_unit, Sybase.PowerBuilder.PBString  comp)
			{
				// _ld_new holds the conversion factor (unitqty) and _ll_gen_id the id of its row.
				// A null or zero value in either is taken to mean that no conversion is defined.
				PBLong _ll_gen_id = Sybase.PowerBuilder.PBLong.DefaultValue;
				PBDecimal _ld_new = new Sybase.PowerBuilder.PBDecimal((decimal) 0);
				// _ld_pqty starts at 0 and is the value returned unless the method exits earlier.
				PBDecimal _ld_pqty = new Sybase.PowerBuilder.PBDecimal((decimal) 0);
				PBString _ls_unit2 = Sybase.PowerBuilder.PBString.DefaultValue;
				// ========================================================================
				// Description:		TO COMPUTE THE QTY BY STOCK UNIT
				// Arguments:		as_stock = Stock Code		dec_qty = Qty to be Computed
				//					in_unit = Unit Type of Qty   out_unit = Unit Type of the Computed Qty
				// Return:			Computed Qty; 0 or -1 if it cannot be computed
				// ========================================================================
				
				if (PBSystemFunctions.Lower(PBSystemFunctions.Trim((new PBString("bothdisplay"))))!=   (new PBString("bothdisplay")))
				{
					return new Sybase.PowerBuilder.PBDecimal((decimal) -1);
				}
				// A null or blank stock code returns 0 at once, before any query runs.
				if (PBSystemFunctions.IsNull(as_stock) ||  PBSystemFunctions.Trim(as_stock)==   (new PBString("")))
				{
					return new Sybase.PowerBuilder.PBDecimal((decimal) 0);
				}
				// A null quantity is replaced by 0, so the later division or multiplication gives
				// 0 rather than null. A zero quantity is left as it is.
				if (PBSystemFunctions.IsNull(dec_qty)||    dec_qty==   (new PBDecimal((decimal) 0)))
				{
					dec_qty.AssignFrom(new PBDecimal((decimal) 0));
				}
				// A null or blank unit is set to an empty string before the case-insensitive unit
				// match and the queries that bind it.
				if (PBSystemFunctions.IsNull(in_unit) || PBSystemFunctions.Trim(in_unit)==    (new PBString("")))
				{
					in_unit = new Sybase.PowerBuilder.PBString("");
				}
				if (PBSystemFunctions.IsNull(out_unit) || PBSystemFunctions.Trim(out_unit)==   (new PBString("")))
				{
					out_unit = new Sybase.PowerBuilder.PBString("");
				}

				
				// Get Unit Type which is Stock Default Unit
				Sybase.PowerBuilder.IPBValue[] parm1 = new Sybase.PowerBuilder.IPBValue[1]{(Sybase.PowerBuilder.IPBValue)_ls_unit2};
				
				// Reads the product's default stock unit for this company. The select writes its
				// column into parm1, so _ls_unit2 has to be reloaded from the array afterwards.
				// The nolock hint reads without taking shared locks.
				Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement((new string[] { "select stkpinf.unit  " +

"from stkpinf with (nolock)   " +

"WHERE (stkpinf.comp_code = ", ")" +

"AND (stkpinf.productid = ", ")" }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)as_stock }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)as_stock }, parm1, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);
				_ls_unit2 = (PBString) parm1[0];
				
				// Without a default unit there is nothing to convert from or to, so 0 is returned.
				if (PBSystemFunctions.IsNull(_ls_unit2) ||  PBSystemFunctions.Trim(_ls_unit2)==   (new PBString("")))
				{
					return new Sybase.PowerBuilder.PBDecimal((decimal) 0);
				}
				
				// The match ignores case and surrounding spaces, so 'pcs ' equals 'PCS'. This
				// branch converts a quantity in the default unit into out_unit.
				if (PBSystemFunctions.Upper(PBSystemFunctions.Trim(_ls_unit2))==    PBSystemFunctions.Upper(PBSystemFunctions.Trim(in_unit)))
				{ // If Stock Default Unit = Input Unit
					Sybase.PowerBuilder.IPBValue[] parm3 = new Sybase.PowerBuilder.IPBValue[2]{(Sybase.PowerBuilder.IPBValue)(object)_ld_new, (Sybase.PowerBuilder.IPBValue)(object)_ll_gen_id};
					
					// Looks up the factor for out_unit in stkprice, and the factor becomes the
					// divisor below.
					Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement((new string[] { "select stkprice.unitqty,stkprice.gen_id  " +

"from stkprice with (nolock)   " +

"WHERE (stkprice.comp_code = ", ")" +

"AND (stkprice.productid = ", ")" +

"AND (stkprice.unit = ", ")" }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)as_stock, (Sybase.PowerBuilder.IPBValue)out_unit }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)as_stock, (Sybase.PowerBuilder.IPBValue)out_unit }, parm3, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Dec, Sybase.PowerBuilder.PBDataType.Long }, c__webservice.GetCurrentApplication().sqlca);
					_ld_new = (PBDecimal)(object) parm3[0];
					_ll_gen_id = (PBLong)(object) parm3[1];
					// Check If Conversion was defined for the Input Unit and Stock Default Unit
					
					if (PBSystemFunctions.IsNull(_ll_gen_id) || _ll_gen_id== (PBLong)(new PBInt(0))|| PBSystemFunctions.IsNull(_ld_new) ||  _ld_new == (new PBDecimal((decimal) 0)))
					{
						// No usable stkprice row was found, so stkpinf is tried next, with
						// out_unit matched against its second unit column.
						Sybase.PowerBuilder.IPBValue[] parm5 = new Sybase.PowerBuilder.IPBValue[2]{(Sybase.PowerBuilder.IPBValue)(object)_ld_new, (Sybase.PowerBuilder.IPBValue)(object)_ll_gen_id};
						
						Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement((new string[] { "select stkpinf.unitqty,stkpinf.gen_id  " +

"from stkpinf with (nolock)   " +

"WHERE (stkpinf.comp_code = ", ")" +

"AND (stkpinf.productid = ", ")" +

"AND (stkpinf.unit2 = ", ")" }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)as_stock, (Sybase.PowerBuilder.IPBValue)out_unit }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)as_stock, (Sybase.PowerBuilder.IPBValue)out_unit }, parm5, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Dec, Sybase.PowerBuilder.PBDataType.Long }, c__webservice.GetCurrentApplication().sqlca);
						_ld_new = (PBDecimal)(object) parm5[0];
						_ll_gen_id = (PBLong)(object) parm5[1];
						// If the fallback also gives no factor or row id, -1 is returned. This
						// marks a missing conversion, unlike the 0 returned when stock data is
						// missing.
						if (PBSystemFunctions.IsNull(_ld_new) ||  _ld_new ==  (new PBDecimal((decimal) 0))|| PBSystemFunctions.IsNull(_ll_gen_id)|| _ll_gen_id== (PBLong)(new PBInt(0)))
						{
							return new Sybase.PowerBuilder.PBDecimal((decimal) -1);
						}
					}

					if (PBSystemFunctions.IsNull(_ld_new) ||  _ld_new ==  (new PBDecimal((decimal) 0)))
					{
						return new Sybase.PowerBuilder.PBDecimal((decimal) 0);
					}
					
					// Worked example: dec_qty 30 with factor 12 gives 2.5, which is stored as 2.50
					// after rounding to two decimals.
					PBDecimal _ld_ssp = dec_qty /_ld_new;
					_ld_pqty.AssignFrom((PBSystemFunctions.Round(_ld_ssp.ToPBDecimal(-1) ,(new PBInt(2)))));
					
					if (_ld_pqty < (PBSystemFunctions.Round(((dec_qty /_ld_new).ToPBDecimal(-1)) ,(new PBInt(2)))))
					{
						_ld_pqty.AssignFrom(_ld_pqty + (new PBDecimal((decimal) 1)));
					}
				}
				else
				{
					// The input unit differs from the default, so the factor for in_unit is read
					// to convert the quantity into the default unit. out_unit plays no part in
					// this branch.
					Sybase.PowerBuilder.IPBValue[] parm7 = new Sybase.PowerBuilder.IPBValue[2]{(Sybase.PowerBuilder.IPBValue)(object)_ld_new, (Sybase.PowerBuilder.IPBValue)(object)_ll_gen_id};
					
					Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement((new string[] { "select stkprice.unitqty,stkprice.gen_id  " +

"from stkprice with (nolock)   " +

"WHERE (stkprice.comp_code = ", ")" +

"AND (stkprice.productid = ", ")" +

"AND (stkprice.unit = ", ")" }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)as_stock, (Sybase.PowerBuilder.IPBValue)in_unit }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)as_stock, (Sybase.PowerBuilder.IPBValue)in_unit }, parm7, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Dec, Sybase.PowerBuilder.PBDataType.Long }, c__webservice.GetCurrentApplication().sqlca);
					_ld_new = (PBDecimal)(object) parm7[0];
					_ll_gen_id = (PBLong)(object) parm7[1];

					if (PBSystemFunctions.IsNull(_ll_gen_id) || _ll_gen_id== (PBLong)(new PBInt(0))|| PBSystemFunctions.IsNull(_ld_new) ||  _ld_new ==  (new PBDecimal((decimal) 0)))
					{
						// The same fallback as in the other branch: in_unit is matched against the
						// second unit column of stkpinf, and a failure again returns -1.
						Sybase.PowerBuilder.IPBValue[] parm9 = new Sybase.PowerBuilder.IPBValue[2]{(Sybase.PowerBuilder.IPBValue)(object)_ld_new, (Sybase.PowerBuilder.IPBValue)(object)_ll_gen_id};
						
						Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement((new string[] { "select stkpinf.unitqty,stkpinf.gen_id  " +

"from stkpinf with (nolock)   " +

"WHERE (stkpinf.comp_code = ", ")" +

"AND (stkpinf.productid = ", ")" +

"AND (stkpinf.unit2 = ", ")" }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)as_stock, (Sybase.PowerBuilder.IPBValue)in_unit }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)as_stock, (Sybase.PowerBuilder.IPBValue)in_unit }, parm9, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Dec, Sybase.PowerBuilder.PBDataType.Long }, c__webservice.GetCurrentApplication().sqlca);
						_ld_new = (PBDecimal)(object) parm9[0];
						_ll_gen_id = (PBLong)(object) parm9[1];
						if (PBSystemFunctions.IsNull(_ld_new) ||  _ld_new ==  (new PBDecimal((decimal) 0))|| PBSystemFunctions.IsNull(_ll_gen_id)|| _ll_gen_id== (PBLong)(new PBInt(0)))
						{
							return new Sybase.PowerBuilder.PBDecimal((decimal) -1);
						}
					}
					if (PBSystemFunctions.IsNull(_ld_new) ||  _ld_new ==  (new PBDecimal((decimal) 0)))
					{
						return new Sybase.PowerBuilder.PBDecimal((decimal) 0);
					}
					// Worked example: 3 units of in_unit with factor 12 give 36, returned as 36.00
					// in the default unit.
					_ld_pqty.AssignFrom((PBSystemFunctions.Round((( dec_qty *_ld_new).ToPBDecimal(-1)) ,(new PBInt(2)))));
				}
				
				// A null result is turned into 0, so callers always get a number on this path.
				if (PBSystemFunctions.IsNull(_ld_pqty))
				{
					_ld_pqty.AssignFrom((new PBDecimal((decimal) 0)));
				}
				return _ld_pqty;
				
			}
			public c__gf_compute_qty_by_stkunit() {}
}
}
