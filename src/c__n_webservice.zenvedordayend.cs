/*
 * Records a day-end entry for a district: it checks the inputs, connects the application's shared
 * transaction and inserts one row of quantities and a derived amount. zenvedordayend returns false
 * when a required value is blank, when the connection result is not accepted, or when the insert
 * leaves a negative SQLCode, and true otherwise.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroupAttribute("n_webservice", PBGroupType.UserObject, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl", null, "webservice")]
public partial class c__n_webservice : PBNonVisualObject
{
    [PBFunctionAttribute("zenvedordayend", new string[] {"string","string","string","string","string","string","string","string"}, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBBoolean zenvedordayend(PBString d, PBString comp, PBString u, PBString district, PBString totalqty, PBString deliveryqty, PBString writeoffqty, PBString returnqty)
    {
        PBString l_result = PBString.DefaultValue;
        PBDateTime l_dateend = PBDateTime.DefaultValue;
        PBDecimal l_totalamount = new PBDecimal(0.00m);
        // Company, user and district are required; null or whitespace-only text returns false
        // before the database is touched.
        if (((bool)(PBSystemFunctions.IsNull(comp) | (PBSystemFunctions.Trim(comp) == new PBString("")))))
        {
            return new PBBoolean(false);
        }
        else if (((bool)(PBSystemFunctions.IsNull(u) | (PBSystemFunctions.Trim(u) == new PBString("")))))
        {
            return new PBBoolean(false);
        }
        else if (((bool)(PBSystemFunctions.IsNull(district) | (PBSystemFunctions.Trim(district) == new PBString("")))))
        {
            return new PBBoolean(false);
        }
        else
        {
            // Blank quantity strings become "0" so the Dec conversions below and the inserted
            // columns get a number; returnqty is passed on as received.
            if (((bool)(PBSystemFunctions.IsNull(totalqty) | (PBSystemFunctions.Trim(totalqty) == new PBString("")))))
            {
                totalqty = new PBString("0");
            }
            if (((bool)(PBSystemFunctions.IsNull(deliveryqty) | (PBSystemFunctions.Trim(deliveryqty) == new PBString("")))))
            {
                deliveryqty = new PBString("0");
            }
            if (((bool)(PBSystemFunctions.IsNull(writeoffqty) | (PBSystemFunctions.Trim(writeoffqty) == new PBString("")))))
            {
                writeoffqty = new PBString("0");
            }
            // Today's date is joined with the current time into one timestamp for the
            // DayEndDateTime column.
            l_dateend = (PBSystemFunctions.DateTime((PBSystemFunctions.Date((PBSystemFunctions.Today()))), (PBSystemFunctions.Time((PBSystemFunctions.Now())))));
            // The application's sqlca is connected here, and the result string decides whether the
            // insert is attempted.
            l_result = (newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d));
            // The total amount is total minus delivered minus written off, so "10", "4" and "1"
            // give 5; the return quantity is not subtracted.
            l_totalamount.AssignFrom((PBSystemFunctions.Dec(totalqty) - PBSystemFunctions.Dec(deliveryqty) - PBSystemFunctions.Dec(writeoffqty)));
            // A fresh connection and an already connected transaction both count as success.
            if (((bool)((l_result == new PBString("1")) | (l_result == new PBString("Transaction already connected")))))
            {
                IntPtr rtThis = PBSession.CurrentSession.RTThis;
                // These are the literal pieces of the INSERT, interleaved in order with the nine
                // values. CarLicense gets a fixed literal between district and total quantity
                // instead of a value.
                string[] sqlParts = new string[]
                {
                    "insert into MsZenveDorDayEnd (comp_code,DayEndDateTime,District,CarLicense,TotalQty,DeliveryQty,WriteOffQty,ReturnQty,TotalAmount,UserId)   VALUES (",
                    ",", ",", ",'',", ",", ",", ",", ",", ",", ")"
                };
                IPBValue[] statementValues = new IPBValue[]
                {
                    (IPBValue)comp, (IPBValue)(object)l_dateend, (IPBValue)district, (IPBValue)totalqty, (IPBValue)deliveryqty,
                    (IPBValue)writeoffqty, (IPBValue)returnqty, (IPBValue)(object)l_totalamount, (IPBValue)u
                };
                DBStatement statement = new DBStatement(sqlParts, statementValues);
                // The same nine values, in the same order, are supplied as bind values for the
                // insert.
                IPBValue[] bindValues = new IPBValue[]
                {
                    (IPBValue)comp, (IPBValue)(object)l_dateend, (IPBValue)district, (IPBValue)totalqty, (IPBValue)deliveryqty,
                    (IPBValue)writeoffqty, (IPBValue)returnqty, (IPBValue)(object)l_totalamount, (IPBValue)u
                };
                PBSQL.Insert(rtThis, statement, bindValues, c__webservice.GetCurrentApplication().sqlca);
                // False is returned when the insert reports a database error; otherwise true.
                if ((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))
                {
                    return new PBBoolean(false);
                }
                return new PBBoolean(true);
            }
            else
            {
                // Any other connection result returns false without inserting.
                return new PBBoolean(false);
            }
        }
    }
}
