/*
 * Looks up a product's price for a company and returns it as a decimal, with 0 meaning no usable
 * price. Without a unit it reads the prices column from stkpinf. With a unit it reads currency,
 * unit quantity and price from the stkprice row of type 'Unit' and divides the price by that
 * quantity. Both queries go through PBSQL.Select on the application's sqlca transaction, which
 * fills result slots in order.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("gf_get_price_by_unit", PBGroupType.Function, "", @"c:\data\selraro\projects\stockmanager\webservice.pbl", null, "webservice")]
public class c__gf_get_price_by_unit : PBFunction_Object
{
    [PBFunction("gf_get_price_by_unit", new string[] {"string", "string", "string"}, PBModifier.None, PBFunctionType.FunctionStructure)]
    public static PBDecimal gf_get_price_by_unit(PBString as_product, PBString as_unit, PBString comp)
    {
        // Both branches write their results into these locals, and beforepriceqty holds the value
        // that is finally returned.
        PBDecimal beforeprice = new PBDecimal(0);
        PBDecimal beforepriceqty = new PBDecimal(0);
        PBString ls_beforecy = PBString.DefaultValue;

        if ((!(Sybase.PowerBuilder.PBSystemFunctions.Lower(new PBString("bothdisplay")) == new PBString("bothdisplay"))))
        {
            return new PBDecimal(0);
        }
        // A null or all-blank product returns 0 before any query runs; Trim makes a value of only
        // spaces count as empty.
        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)as_product) || Sybase.PowerBuilder.PBSystemFunctions.Trim(as_product) == new PBString("")))
        {
            return new PBDecimal(0);
        }
        Sybase.PowerBuilder.Web.PBSystemFunctions.SetPointer(new PBPointerValue(PBPointer.WAIT));

        // A missing or blank unit selects the stkpinf lookup, and any other unit selects the
        // unit-specific stkprice row.
        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)as_unit) || Sybase.PowerBuilder.PBSystemFunctions.Trim(as_unit) == new PBString("")))
        {
            IPBValue[] parms1 = new IPBValue[] {(IPBValue)beforepriceqty};
            Sybase.PowerBuilder.Web.PBSession sess1 = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
            IntPtr rtThis = sess1.RTThis;


            // The SQL is split at each bind point, and the values in the matching array are placed
            // between the pieces in order. That is why as_product is passed twice, to test both
            // productid and productcode. NOLOCK is a SQL Server hint that reads without taking
            // shared locks.
            String[] statement1 = new String[] {"select stkpinf.prices " +
            "    from stkpinf with (nolock) " +
            "  WHERE (stkpinf.comp_code = ", ")" +
            "AND    ((stkpinf.productid = ", ")" +
            "or (stkpinf.productcode = ", ")) " + "  "};


            DBStatement statement2 = new DBStatement(statement1, new IPBValue[] {(IPBValue)comp, (IPBValue)as_product, (IPBValue)as_product});
            DBOutputVarInfo[] outputs2 = new DBOutputVarInfo[] {new DBOutputVarInfo(false)};




            DBStatement modifiedstatement2 = new DBStatement(statement2, outputs2);



            IPBValue[] passedvalues2 = new IPBValue[] {(IPBValue)comp, (IPBValue)as_product, (IPBValue)as_product};
            IPBValue[] parms2 = parms1;
            PBDataType[] types2 = new PBDataType[] {PBDataType.Decimal};
            PBSQL.Select(rtThis, modifiedstatement2, passedvalues2, parms2, types2, c__webservice.GetCurrentApplication().sqlca);
            // Select writes into the slots of the parms array, so the result is read back from
            // slot 0 into the local.
            beforepriceqty = (PBDecimal)(parms1[0]);
        }

        else
        {
            // Slot order must match the select list: ccy_code goes to ls_beforecy, unitqty to
            // beforeprice, and prices to beforepriceqty.
            IPBValue[] parms3 = new IPBValue[] {(IPBValue)ls_beforecy, (IPBValue)beforeprice, (IPBValue)beforepriceqty};
            Sybase.PowerBuilder.Web.PBSession sess3 = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
            IntPtr rtThis2 = sess3.RTThis;


            String[] statement3 = new String[] {"select stkprice.ccy_code,unitqty,stkprice.prices" +
            "  from stkprice with (nolock) " +
            "  WHERE (stkprice.comp_code = ", ")" +
            "AND (stkprice.type01 ='Unit')" +
            "AND (stkprice.unit = ", ")" +
            "AND    (stkprice.productid = ", " OR stkprice.productcode = ", ")"};


            DBStatement statement4 = new DBStatement(statement3, new IPBValue[] {(IPBValue)comp, (IPBValue)as_unit, (IPBValue)as_product, (IPBValue)as_product});
            DBOutputVarInfo[] outputs4 = new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)};




            DBStatement modifiedstatement3 = new DBStatement(statement4, outputs4);



            IPBValue[] passedvalues3 = new IPBValue[] {(IPBValue)comp, (IPBValue)as_unit, (IPBValue)as_product, (IPBValue)as_product};
            IPBValue[] parms4 = parms3;
            PBDataType[] types3 = new PBDataType[] {PBDataType.String, PBDataType.Decimal, PBDataType.Decimal};
            PBSQL.Select(rtThis2, modifiedstatement3, passedvalues3, parms4, types3, c__webservice.GetCurrentApplication().sqlca);
            ls_beforecy = (PBString)(parms3[0]);
            beforeprice = (PBDecimal)(parms3[1]);
            beforepriceqty = (PBDecimal)(parms3[2]);

            // A null or non-positive price means there is no usable unit price, so 0 is returned.
            if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)beforepriceqty) || beforepriceqty <= new PBDecimal(0)))
            {
                return new PBDecimal(0);
            }
            // The price is divided only by a positive unit quantity. For example, prices 12 and
            // unitqty 5 give 2.400000 after rounding to six places. A null or zero unitqty leaves
            // the full price.
            if ((!Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)beforeprice) && (!(beforeprice <= new PBDecimal(0)))))
            {
                beforepriceqty.AssignFrom(Sybase.PowerBuilder.PBSystemFunctions.Round((beforepriceqty / beforeprice).ToPBDecimal(-1), new PBInt(6)));
            }
        }

        // This guard also covers the stkpinf path, so every return is either 0 or a positive
        // value, never null.
        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)beforepriceqty) || beforepriceqty <= new PBDecimal(0)))
        {
            return new PBDecimal(0);
        }
        return beforepriceqty;
    }
}
