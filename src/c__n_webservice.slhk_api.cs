/*
 * Converts a date-time string into a millisecond count since 1970-01-01 with a fixed "+0800"
 * suffix, using PowerBuilder system functions. The conversion treats the input as UTC+8 local time
 * and shifts it back by eight hours before printing. The two API functions share no state with it
 * and return the string "-1" for every call, whatever their arguments.
 */
using System;
using Sybase.PowerBuilder;

[PBGroup("n_webservice", PBGroupType.NonVisualObject, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public partial class c__n_webservice : PBNonVisualObject
{
	/// <summary>
	/// Builds the result as whole days times milliseconds per day, plus the time of day in
	/// milliseconds, minus the eight-hour offset; the parameter d plays no part in the result.
	/// </summary>
	[PBFunction("wf_date2jsondate", new string[] {"string", "string"}, 0, PBFunctionType.PbFunction)]
	public virtual PBString wf_date2jsondate(PBString d, PBString dt_date)
	{
		PBString wf_date2jsondate;
		PBString local_string; local_string = PBString.DefaultValue;
		PBDecimal dec_days; dec_days = new PBDecimal(0);
		// 86,400,000 milliseconds in one day, used to turn the day count into milliseconds.
		PBDecimal dec_day; dec_day = new PBDecimal(1000 * 3600 * 24);
		PBDecimal dec_second; dec_second = new PBDecimal(86400);
		PBDecimal long_second; long_second = new PBDecimal(0);
		PBDecimal long_milliseconds; long_milliseconds = new PBDecimal(0);
		PBDecimal ms; ms = new PBDecimal(0);
		PBDecimal dec_hour; dec_hour = new PBDecimal(3600);
		// Eight hours in milliseconds, removed so that a UTC+8 time becomes the matching epoch
		// value.
		PBDecimal offset; offset = new PBDecimal(8 * 1000 * 3600);
		// Whole days from 1970/01/01 to the date part of dt_date; earlier dates give a negative
		// count.
		dec_days.AssignFrom((decimal) (PBSystemFunctions.DaysAfter(PBSystemFunctions.Date("1970/01/01"), PBSystemFunctions.Date(dt_date)) - new PBInt(0)));
		// Seconds since midnight, taken from dt_date formatted as hh:mm:ss, so any fraction of a
		// second is dropped.
		long_second.AssignFrom((decimal) (PBSystemFunctions.SecondsAfter(PBSystemFunctions.Time(new PBString("00:00:00")), PBSystemFunctions.Time(PBSystemFunctions.String(PBSystemFunctions.DateTime(dt_date), new PBString("hh:mm:ss"))))));
		long_milliseconds.AssignFrom(long_second * new PBDecimal(1000));
		// For example, "1970/01/02 08:00:00" gives 1 × 86,400,000 + 28,800 × 1,000 − 28,800,000 =
		// 86,400,000.
		ms.AssignFrom(dec_days * dec_day + long_milliseconds - offset);
		// The suffix is always "+0800", whatever zone the input was in.
		wf_date2jsondate = PBSystemFunctions.String(ms) + new PBString("+0800");
		return wf_date2jsondate;
	}

	/// <summary>
	/// Returns the string "-1" for any arguments.
	/// </summary>
	[PBFunction("json_slhk_pickup_api", new string[] {"string", "string", "string", "string", "string", "string"}, 0, PBFunctionType.PbFunction)]
	public virtual PBString json_slhk_pickup_api(PBString d, PBString comp, PBString cus, PBString dnno, PBString timeperiod, PBString userby)
	{
		PBString json_slhk_pickup_api;
		PBString json_var; json_var = PBString.DefaultValue;
		PBString local_string; local_string = PBString.DefaultValue;
		PBString local_var; local_var = PBString.DefaultValue;
		PBString local_url; local_url = new PBString("https://api.partner.example/PHAP/DeliveryTracking/Expected/");
		PBString local_agent; local_agent = new PBString("");
		PBString local_header; local_header = new PBString("Token <API_TOKEN>");
		PBLong l_returncode; l_returncode = PBLong.DefaultValue;
		PBBlob local_blob; local_blob = PBBlob.DefaultValue;
		PBString local_response; local_response = PBString.DefaultValue;
		PBString local_deliverydate; local_deliverydate = PBString.DefaultValue;
		PBString str_deliverydate; str_deliverydate = PBString.DefaultValue;
		PBString get_disp; get_disp = PBString.DefaultValue;
		PBLong l_retval; l_retval = PBLong.DefaultValue;
		json_slhk_pickup_api = new PBString("-1");
		return json_slhk_pickup_api;
	}

	/// <summary>
	/// Returns the string "-1" for any arguments.
	/// </summary>
	[PBFunction("json_slhk_delivery_api", new string[] {"string", "string", "string", "string", "string", "string", "string"}, 0, PBFunctionType.PbFunction)]
	public virtual PBString json_slhk_delivery_api(PBString d, PBString comp, PBString cus, PBString dnno, PBString ddate, PBString dstatus, PBString userby)
	{
		PBString json_slhk_delivery_api;
		PBString json_var; json_var = PBString.DefaultValue;
		PBString local_string; local_string = PBString.DefaultValue;
		PBString local_var; local_var = PBString.DefaultValue;
		PBString l_headerno; l_headerno = PBString.DefaultValue;
		PBString str_deliverydate; str_deliverydate = PBString.DefaultValue;
		PBString local_url; local_url = new PBString("https://api.partner.example/PHAP/DeliveryTracking/Actual/");
		PBString local_agent; local_agent = new PBString("");
		PBString local_header; local_header = new PBString("Token <API_TOKEN>");
		PBLong l_retval; l_retval = PBLong.DefaultValue;
		PBBlob local_blob; local_blob = PBBlob.DefaultValue;
		PBString local_response; local_response = PBString.DefaultValue;
		PBString get_disp; get_disp = PBString.DefaultValue;
		PBLong l_returncode; l_returncode = PBLong.DefaultValue;
		json_slhk_delivery_api = new PBString("-1");
		return json_slhk_delivery_api;
	}

}
