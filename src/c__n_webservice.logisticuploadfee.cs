/*
 * Records a state change and delivery fees for one sales order, as an exposed web-service
 * function. Required identifiers are checked and blank optional values get defaults before any
 * database work. The method connects with `newconnectdb` on the application's shared `sqlca`
 * transaction. It then updates the order header and its product lines in one of two shapes, chosen
 * by the state code. `of_sqlfailed` is checked after each statement, and both updates are
 * committed or rolled back together at the end.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{
    /// <summary>
    /// Returns false without touching the database when comp, u or sono is null or blank, or when
    /// the connection fails; otherwise it updates the sales order header and its lines for that
    /// company and order number and returns true, or rolls back and returns false if an update fails.
    /// </summary>
    [PBFunction("logisticuploadfee", new string[] {
        "string",
        "string",
        "string",
        "string",
        "string",
        "string",
        "string",
        "string",
        "string"
    }, PBModifier.None, PBFunctionType.PBFunction)]
    public virtual PBBoolean logisticuploadfee(PBString d, PBString comp, PBString u, PBString sono, PBString s, PBString remark, PBString parking, PBString tunnel, PBString other)
    {
        // if comp = "" then return FALSE
        if (PBSystemFunctions.IsNull(comp) | PBSystemFunctions.Trim(comp) == new PBString(""))
        {
            return new PBBoolean(false);
        }
        // if u = "" then return FALSE
        if (PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim(u) == new PBString(""))
        {
            return new PBBoolean(false);
        }
        // if sono = "" then return FALSE
        if (PBSystemFunctions.IsNull(sono) | PBSystemFunctions.Trim(sono) == new PBString(""))
        {
            return new PBBoolean(false);
        }
        // Blank optional values are filled in rather than rejected: the state becomes "0" and each
        // blank fee becomes "0", so the fee columns and the summary text below always get a value.
        if (PBSystemFunctions.IsNull(s) | PBSystemFunctions.Trim(s) == new PBString(""))
        {
            s = new PBString("0");
        }
        // A null remark becomes an empty string, so `TransRemark` is written as "" rather than
        // null.
        if (PBSystemFunctions.IsNull(remark) | PBSystemFunctions.Trim(remark) == new PBString(""))
        {
            remark = new PBString("");
        }
        if (PBSystemFunctions.IsNull(parking) | PBSystemFunctions.Trim(parking) == new PBString(""))
        {
            parking = new PBString("0");
        }
        if (PBSystemFunctions.IsNull(tunnel) | PBSystemFunctions.Trim(tunnel) == new PBString(""))
        {
            tunnel = new PBString("0");
        }
        if (PBSystemFunctions.IsNull(other) | PBSystemFunctions.Trim(other) == new PBString(""))
        {
            other = new PBString("0");
        }
        PBString ls_Remarkfee = PBString.DefaultValue;
        PBString ls_ret;
        PBDateTime ldt_now;
        bool lb_ok = true;
        // Builds the fee summary, including a leading space. For example, parking "5", blank
        // tunnel and other "12" give " Parking Fee: 5 , Tunnel Fee: 0 , Other Fee: 12".
        ls_Remarkfee = new PBString(" Parking Fee: ") + parking + new PBString(" , Tunnel Fee: ") + tunnel + new PBString(" , Other Fee: ") + other;
        // Today's date and the current time are combined into one timestamp, and both tables get
        // it. The header and its lines therefore carry the same `Modify_Date`.
        ldt_now = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));
        // Every later statement, the commit and the rollback run on this same shared `sqlca`
        // object.
        ls_ret = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
        // Only the result "1" or "Transaction already connected" lets the updates run.
        if ((ls_ret == new PBString("1") | ls_ret == new PBString("Transaction already connected")))
        {
            // States "9" and "6" store the fees. Any other state clears `DeliveryDate` instead and
            // leaves the fee columns untouched.
            if ((s == new PBString("9") | s == new PBString("6")))
            {
                // The header gets `remark` in `TransRemark` and the fee summary in `Remark`. Fees
                // go to separate columns: other to `udf08`, tunnel to `udf07` and parking to
                // `udf06`.
                PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[] {
                    "update stksalesorderh set state = ",
                    ",Modify_By = ",
                    ",Modify_Date = ",
                    ",TransRemark = ",
                    ",Remark = ",
                    ",udf08 = ",
                    ",udf07 = ",
                    ",udf06 = ",
                    "    WHERE comp_code = ",
                    " AND order_no = ",
                    " "
                }, new IPBValue[] {
                    s,
                    u,
                    ldt_now,
                    remark,
                    ls_Remarkfee,
                    other,
                    tunnel,
                    parking,
                    comp,
                    sono
                }), new IPBValue[] {
                    s,
                    u,
                    ldt_now,
                    remark,
                    ls_Remarkfee,
                    other,
                    tunnel,
                    parking,
                    comp,
                    sono
                }, c__webservice.GetCurrentApplication().sqlca);
                // Failures accumulate in `lb_ok` instead of returning at once, so the line update
                // still runs and the single check before commit decides the outcome.
                lb_ok = lb_ok & !of_sqlfailed();
                // Only lines whose `productcode` is non-empty are changed, with null counted as
                // empty. On these lines the fee summary goes into the `remark` column.
                PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[] {
                    "update stksalesorderd set state = ",
                    ",Modify_By = ",
                    ",Modify_Date = ",
                    ",remark = ",
                    ",udf08 = ",
                    ",udf07 = ",
                    ",udf06 = ",
                    "    WHERE comp_code = ",
                    " AND order_no = ",
                    " AND LEN (ISNULL (productcode,''))> 0 "
                }, new IPBValue[] {
                    s,
                    u,
                    ldt_now,
                    ls_Remarkfee,
                    other,
                    tunnel,
                    parking,
                    comp,
                    sono
                }), new IPBValue[] {
                    s,
                    u,
                    ldt_now,
                    ls_Remarkfee,
                    other,
                    tunnel,
                    parking,
                    comp,
                    sono
                }, c__webservice.GetCurrentApplication().sqlca);
                lb_ok = lb_ok & !of_sqlfailed();
            }
            else
            {
                // In this branch the header's `Remark` and `udf` fee columns keep their old
                // values. Only the state, the modifier fields, `DeliveryDate` and `TransRemark`
                // change.
                PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[] {
                    "update stksalesorderh set state = ",
                    ",Modify_By = ",
                    ",Modify_Date = ",
                    ",DeliveryDate = NULL,TransRemark = ",
                    "    WHERE comp_code = ",
                    " AND order_no = ",
                    " "
                }, new IPBValue[] {
                    s,
                    u,
                    ldt_now,
                    remark,
                    comp,
                    sono
                }), new IPBValue[] {
                    s,
                    u,
                    ldt_now,
                    remark,
                    comp,
                    sono
                }, c__webservice.GetCurrentApplication().sqlca);
                lb_ok = lb_ok & !of_sqlfailed();
                // The line update here leaves line remarks and fee columns unchanged and clears
                // `DeliveryDate` on the same product-bearing lines.
                PBSQL.Update(PBSession.CurrentSession.RTThis, new DBStatement(new string[] {
                    "update stksalesorderd set state = ",
                    ",Modify_By = ",
                    ",Modify_Date = ",
                    ",DeliveryDate = NULL    WHERE comp_code = ",
                    " AND order_no = ",
                    " AND LEN (ISNULL (productcode,''))> 0 "
                }, new IPBValue[] {
                    s,
                    u,
                    ldt_now,
                    comp,
                    sono
                }), new IPBValue[] {
                    s,
                    u,
                    ldt_now,
                    comp,
                    sono
                }, c__webservice.GetCurrentApplication().sqlca);
                lb_ok = lb_ok & !of_sqlfailed();
            }
            // Both updates are committed together only here; if either failed, both are rolled
            // back and the method returns false.
            if (!lb_ok)
            {
                PBSQL.Rollback(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
                return new PBBoolean(false);
            }
            PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
            return new PBBoolean(true);
        }
        // Reached when the connection result is anything else; nothing has been updated at this
        // point.
        return new PBBoolean(false);
    }

    /// <summary>
    /// Reads the shared transaction's `SQLCode` from the last statement. Only a negative code
    /// counts as failure, so zero and positive codes are treated as success.
    /// </summary>
    private bool of_sqlfailed()
    {
        if (c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0))
        {
            return true;
        }
        return false;
    }
}
