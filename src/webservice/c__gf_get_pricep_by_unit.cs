/*
 * Returns a product's price for a company, either for the product as a whole or per single unit of
 * a named unit. With no unit it reads stkpinf.prices. With a unit it reads the stkprice row of
 * type 'Unit' for that unit and divides its price by its unitqty. The product argument is compared
 * with both the product id and the product code. A missing, null or non-positive price comes back
 * as 0.
 */
using System;
using System.Data;
using Sybase.PowerBuilder;
namespace webservice {
[Sybase.PowerBuilder.PBGroup("gf_get_pricep_by_unit", Sybase.PowerBuilder.PBGroupType.Function,"", "c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl", null, "webservice")]
public class  c__gf_get_pricep_by_unit : Sybase.PowerBuilder.PBFunction_Object
{
			/// <summary>
			/// The arguments are the product id or code, the unit and the company code.
			/// </summary>
			[Sybase.PowerBuilder.PBFunction("gf_get_pricep_by_unit", new string[] { "string", "string", "string" }, PBModifier.None, PBFunctionType.Normal)]
			public static Sybase.PowerBuilder.PBDecimal  gf_get_pricep_by_unit( Sybase.PowerBuilder.PBString  as_product, Sybase.PowerBuilder.PBString  as_unit, Sybase.PowerBuilder.PBString  comp)
			{
				PBDecimal _ld_ora_qty = new Sybase.PowerBuilder.PBDecimal((decimal) 0);
				PBDecimal _ld_ora_pricep = new Sybase.PowerBuilder.PBDecimal((decimal) 0);
				PBString _ls_ccy_code = Sybase.PowerBuilder.PBString.DefaultValue;
				// A null or blank product returns 0 before any query runs.
				if (PBSystemFunctions.IsNull(as_product) ||  PBSystemFunctions.Trim(as_product)==   (new PBString("")))
				{
					return new Sybase.PowerBuilder.PBDecimal((decimal) 0);
				}
				Sybase.PowerBuilder.Web.PBSystemFunctions.SetPointer(new  Sybase.PowerBuilder.PBPointerValue(Sybase.PowerBuilder.PBPointer.NULL));
				
				// A null or blank unit selects the product-level price rather than a unit-specific
				// one.
				if (PBSystemFunctions.IsNull(as_unit) ||  PBSystemFunctions.Trim(as_unit)==    (new PBString("")))
				{
					Sybase.PowerBuilder.IPBValue[] parm1 = new Sybase.PowerBuilder.IPBValue[1]{(Sybase.PowerBuilder.IPBValue)(object)_ld_ora_pricep};
						
					// Both productid and productcode are compared with as_product, so either
					// identifier finds the row. The value is written into parm1 and reloaded from
					// it next.
					Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement((new string[] { "select stkpinf.prices     " +

"from stkpinf with (nolock)   " +

"WHERE (stkpinf.comp_code = ", ")" +

"AND    ((stkpinf.productid = ", ")or (stkpinf.productcode = ", "))   " }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)as_product, (Sybase.PowerBuilder.IPBValue)as_product }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)as_product, (Sybase.PowerBuilder.IPBValue)as_product }, parm1, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Dec }, c__webservice.GetCurrentApplication().sqlca);
					_ld_ora_pricep = (PBDecimal)(object) parm1[0];
					
				}
				else
				{
					Sybase.PowerBuilder.IPBValue[] parm3 = new Sybase.PowerBuilder.IPBValue[3]{(Sybase.PowerBuilder.IPBValue)_ls_ccy_code, (Sybase.PowerBuilder.IPBValue)(object)_ld_ora_qty, (Sybase.PowerBuilder.IPBValue)(object)_ld_ora_pricep};

					// Only rows with type01 'Unit' for the requested unit are read. The three
					// columns come back in parm3 in the order of the select.
					Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement((new string[] { "select stkprice.ccy_code,unitqty,stkprice.pricep  " +

"from stkprice with (nolock)   " +

"WHERE (stkprice.comp_code = ", ")" +

"AND (stkprice.type01 ='Unit')" +

"AND (stkprice.unit = ", ")" +

"AND    (stkprice.productid = ", " OR stkprice.productcode = ", ")" }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)as_unit, (Sybase.PowerBuilder.IPBValue)as_product, (Sybase.PowerBuilder.IPBValue)as_product }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)comp, (Sybase.PowerBuilder.IPBValue)as_unit, (Sybase.PowerBuilder.IPBValue)as_product, (Sybase.PowerBuilder.IPBValue)as_product }, parm3, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Dec, Sybase.PowerBuilder.PBDataType.Dec }, c__webservice.GetCurrentApplication().sqlca);
					_ls_ccy_code = (PBString) parm3[0];
					_ld_ora_qty = (PBDecimal)(object) parm3[1];
					_ld_ora_pricep = (PBDecimal)(object) parm3[2];
					
					// A null or non-positive price for the unit ends the call with 0.
					if (PBSystemFunctions.IsNull(_ld_ora_pricep) ||  _ld_ora_pricep <=  (new PBDecimal((decimal) 0)))
					{
						return new Sybase.PowerBuilder.PBDecimal((decimal) 0);
					}
					
					else
					{
						// V3.3 Add cost newly 2009-09-02
						if (!(PBSystemFunctions.IsNull(_ld_ora_qty) ||  _ld_ora_qty <=  (new PBDecimal((decimal) 0))))
						{
							// Divides the price by its quantity, rounded to six decimals: pricep
							// 25 with unitqty 12 gives 2.083333. If unitqty is null or not
							// positive, the price is kept as read.
							_ld_ora_pricep.AssignFrom(PBSystemFunctions.Round(((_ld_ora_pricep / _ld_ora_qty)).ToPBDecimal(-1) , (new PBInt(6))));
						}
						
					}
					
				}
				// This check also covers the no-unit branch, so a null or non-positive stkpinf
				// price likewise returns 0.
				if (PBSystemFunctions.IsNull(_ld_ora_pricep) ||  _ld_ora_pricep <=  (new PBDecimal((decimal) 0)))
				{
					return new Sybase.PowerBuilder.PBDecimal((decimal) 0);
				}
				
				return _ld_ora_pricep;
			}
			public c__gf_get_pricep_by_unit() {}
}
}
