/*
 * Turns a date-time string into milliseconds since 1970/01/01, minus eight hours, and returns that
 * count with a "+0800" suffix; the argument d is never read.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroup("f_date2jsondate", PBGroupType.FUNCTION_OBJECT, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public class c__f_date2jsondate : PBFunction_Object
{
  [PBFunction("f_date2jsondate", new string[] { "string", "string" }, PBModifier.NONE, PBFunctionType.PLAIN)]
  public static PBString f_date2jsondate(PBString d, PBString dt_date)
  {
    PBDecimal ll_days = new PBDecimal(0);

    PBDecimal ll_time = new PBDecimal(0);

    // 86400000 is the number of milliseconds in a day; it scales the whole-day count from
    // DaysAfter.
    PBDecimal ll_timezone = new PBDecimal(86400000);

    PBDecimal ll_min = new PBDecimal(0);

    PBDecimal ll_sec = new PBDecimal(0);

    // 28800000 milliseconds is eight hours, the offset that matches the "+0800" suffix added on
    // return.
    PBDecimal ll_changetimezone = new PBDecimal(28800000);

    ll_days.AssignFrom((PBDecimal) (PBSystemFunctions.DaysAfter(PBSystemFunctions.Date(new PBString("1970/01/01")), PBSystemFunctions.Date(dt_date)) - (PBLong) (new PBInt(0))));
    ll_min.AssignFrom((PBDecimal) (PBSystemFunctions.SecondsAfter(PBSystemFunctions.Time(new PBString("00:00:00")), PBSystemFunctions.Time(PBSystemFunctions.String((PBAny) (PBSystemFunctions.DateTime((PBAny) (dt_date))), new PBString("hh:mm:ss"))))));
    ll_sec.AssignFrom(ll_min * new PBDecimal(1000));
    // For example, 1 day and 3600 seconds give 86400000 + 3600000 - 28800000 = 61200000.
    ll_time.AssignFrom(ll_days * ll_timezone + ll_sec - ll_changetimezone);
    return (PBSystemFunctions.String((PBAny) (ll_time)) + new PBString("+0800"));
  }
}
