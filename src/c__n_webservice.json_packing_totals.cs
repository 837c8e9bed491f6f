/*
 * Three web-service functions read packing data from the ViewAppPackingListVELVEVIO view for a
 * company and an order-date range, and return it as DataWindow XML or, through add_jsonbigdata, as
 * JSON. Each follows the same path: fill blank parameters with defaults, connect the application's
 * shared sqlca transaction through newconnectdb using d, build a SQL string with each value passed
 * through of_sqlquote, then create a DataStore from SyntaxFromSQL, bind it to sqlca and retrieve.
 * Status strings replace the data when connecting or retrieving fails, and the DataStore is
 * destroyed before each return.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using System;
using System.Runtime.CompilerServices;

public partial class c__n_webservice : PBNonVisualObject
{
	/// <summary>
	/// Returns the distinct cus_code and cus_name pairs that have a packing type set for company
	/// comp, ordered by code and then name; d selects the database that newconnectdb connects to.
	/// </summary>
	[PBFunction("json_getpackingcustomer2", new string[]
	{
		"string",
		"string",
		"string",
		"string",
		"string",
		"string"
	}, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString json_getpackingcustomer2(PBString d, PBString comp, PBString u, PBString df, PBString dt, PBString dtype)
	{
		PBString result = PBString.DefaultValue;
		PBString dataXml = PBString.DefaultValue;
		PBString syntaxError = PBString.DefaultValue;
		PBString sqlText = PBString.DefaultValue;
		PBLong rowCount = PBLong.DefaultValue;
		PBDataStore dataStore = null;
		// A null, blank or sentinel start value is replaced by a fixed default, so the BETWEEN
		// clause always gets two bounds; dt is handled the same way below.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)df) | PBSystemFunctions.Trim(df) == "" | df == "1900/01/01"))
		{
			df = "2020/01/01";
		}
		if ((bool)(PBSystemFunctions.IsNull((PBAny)dt) | PBSystemFunctions.Trim(dt) == "" | dt == "1900/01/01"))
		{
			dt = "2025/12/31";
		}
		// dtype defaults to XML; the later comparison goes through Upper, so case does not matter.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)dtype) | PBSystemFunctions.Trim(dtype) == ""))
		{
			dtype = "XML";
		}
		dataStore = (PBDataStore)CreateInstance(typeof(PBDataStore), new object[0]);
		// result holds the connection status, and only "1" counts as success; any other value is
		// kept and returned after the error prefix.
		result = newconnectdb(ref global::webservice.c__webservice.GetCurrentApplication().sqlca, d);
		if ((bool)(PBSystemFunctions.Lower(u) == "admin" | PBSystemFunctions.Lower(u) == "morgan" | PBSystemFunctions.Lower(u) == "mg"))
		{
			// isnull(Packingtype,'--') <> '--' drops rows with no packing type, and
			// convert(date,orderdate) strips the time so that every order on the last day falls
			// inside the range.
			sqlText = " SELECT  distinct  cus_code,cus_name " + " FROM         ViewAppPackingListVELVEVIO  " + " where isnull(Packingtype,'--') <> '--' and comp_code='" + of_sqlquote(comp) + "'  " + " and convert(date,orderdate) between '" + of_sqlquote(df) + "' and '" + of_sqlquote(dt) + "' " + " order by cus_code,cus_name ";
		}
		else
		{
			sqlText = " SELECT  distinct  cus_code,cus_name " + " FROM         ViewAppPackingListVELVEVIO  " + " where isnull(Packingtype,'--') <> '--' and comp_code='" + of_sqlquote(comp) + "'  " + " and convert(date,orderdate) between '" + of_sqlquote(df) + "' and '" + of_sqlquote(dt) + "' " + " order by cus_code,cus_name ";
		}
		if ((bool)(result == "1"))
		{
			// SyntaxFromSQL turns the query into DataWindow syntax and writes any errors to
			// syntaxError; if creation fails, Retrieve gives no positive count and the nodata
			// branch runs.
			dataStore.Create(global::webservice.c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlText, "style(type=grid),column(font.facename='arial',font.size=60))", ref syntaxError));
			// SetTransObject must come after Create, so that the new DataStore is bound to the
			// connected sqlca before Retrieve.
			dataStore.SetTransObject(global::webservice.c__webservice.GetCurrentApplication().sqlca);
			rowCount = dataStore.Retrieve();
			if ((bool)(rowCount > 0))
			{
				// Example: dtype "json" becomes "JSON" and goes to add_jsonbigdata; a value such
				// as "CSV" matches neither branch, so result stays the connection status "1".
				PBString text = PBSystemFunctions.Upper(dtype);
				if ((bool)(text == "XML"))
				{
					dataXml = dataStore.Describe("datawindow.data.XML");
					result = dataXml;
				}
				else if ((bool)(text == "JSON"))
				{
					result = add_jsonbigdata(dataStore);
				}
			}
			else
			{
				// result is still "1" at this point, so the caller receives "nodata: 1"; a
				// negative error count from Retrieve also ends up here.
				result = "nodata: " + result;
			}
		}
		else
		{
			result = "db connect error: " + result;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(dataStore);
		return result;
	}

	/// <summary>
	/// Returns one row with totalrowcount, the count of gen_id, and packingdonecount, the rows
	/// whose packitemdonestatus is Y (null counts as N), for one customer name, packing type and
	/// date range.
	/// </summary>
	[PBFunction("json_getpackinglistrowcount", new string[]
	{
		"string",
		"string",
		"string",
		"string",
		"string",
		"string",
		"string",
		"string"
	}, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString json_getpackinglistrowcount(PBString d, PBString comp, PBString u, PBString df, PBString dt, PBString cus, PBString ptype, PBString dtype)
	{
		PBString result = PBString.DefaultValue;
		PBString dataXml = PBString.DefaultValue;
		PBString syntaxError = PBString.DefaultValue;
		PBString sqlText = PBString.DefaultValue;
		PBLong rowCount = PBLong.DefaultValue;
		PBDataStore dataStore = null;
		if ((bool)(PBSystemFunctions.IsNull((PBAny)df) | PBSystemFunctions.Trim(df) == "" | df == "1900/01/01"))
		{
			df = "2020/01/01";
		}
		if ((bool)(PBSystemFunctions.IsNull((PBAny)dt) | PBSystemFunctions.Trim(dt) == "" | dt == "1900/01/01"))
		{
			dt = "2025/12/31";
		}
		if ((bool)(PBSystemFunctions.IsNull((PBAny)dtype) | PBSystemFunctions.Trim(dtype) == ""))
		{
			dtype = "XML";
		}
		// A blank ptype becomes '--'. That value matches rows whose packingtype is null, because
		// the query compares isnull(packingtype,'--').
		if ((bool)(PBSystemFunctions.IsNull((PBAny)ptype) | PBSystemFunctions.Trim(ptype) == ""))
		{
			ptype = "--";
		}
		dataStore = (PBDataStore)CreateInstance(typeof(PBDataStore), new object[0]);
		result = newconnectdb(ref global::webservice.c__webservice.GetCurrentApplication().sqlca, d);
		if ((bool)(PBSystemFunctions.Lower(u) == "admin" | PBSystemFunctions.Lower(u) == "morgan" | PBSystemFunctions.Lower(u) == "mg"))
		{
			// Aggregates without GROUP BY always yield one row, so rowCount is 1 even when nothing
			// matches; totalrowcount is then 0 and packingdonecount is NULL, not 0.
			sqlText = " SELECT    distinct  count(gen_id) as totalrowcount,sum(case when isnull(packitemdonestatus,'N')='Y' then 1 else 0 end ) as packingdonecount " + " FROM         ViewAppPackingListVELVEVIO " + " where comp_code='" + of_sqlquote(comp) + "' and isnull(packingtype,'--')='" + of_sqlquote(ptype) + "' and cus_name='" + of_sqlquote(cus) + "' " + " and convert(date,orderdate) between '" + of_sqlquote(df) + "' and '" + of_sqlquote(dt) + "' ";
		}
		else
		{
			sqlText = " SELECT    distinct  count(gen_id) as totalrowcount,sum(case when isnull(packitemdonestatus,'N')='Y' then 1 else 0 end ) as packingdonecount " + " FROM         ViewAppPackingListVELVEVIO " + " where comp_code='" + of_sqlquote(comp) + "' and isnull(packingtype,'--')='" + of_sqlquote(ptype) + "' and cus_name='" + of_sqlquote(cus) + "' " + " and convert(date,orderdate) between '" + of_sqlquote(df) + "' and '" + of_sqlquote(dt) + "' ";
		}
		if ((bool)(result == "1"))
		{
			dataStore.Create(global::webservice.c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlText, "style(type=grid),column(font.facename='arial',font.size=60))", ref syntaxError));
			dataStore.SetTransObject(global::webservice.c__webservice.GetCurrentApplication().sqlca);
			rowCount = dataStore.Retrieve();
			if ((bool)(rowCount > 0))
			{
				PBString text = PBSystemFunctions.Upper(dtype);
				if ((bool)(text == "XML"))
				{
					dataXml = dataStore.Describe("datawindow.data.XML");
					result = dataXml;
				}
				else if ((bool)(text == "JSON"))
				{
					result = add_jsonbigdata(dataStore);
				}
			}
			else
			{
				result = "nodata: " + result;
			}
		}
		else
		{
			result = "db connect error: " + result;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(dataStore);
		return result;
	}

	/// <summary>
	/// Counts productcode values for one packing type (dept) and company over the date range. df
	/// and dt get no defaults here, and packingtype is matched directly, so rows with a null type
	/// are never counted.
	/// </summary>
	[PBFunction("json_getpackingtotal", new string[]
	{
		"string",
		"string",
		"string",
		"string",
		"string",
		"string",
		"string"
	}, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString json_getpackingtotal(PBString d, PBString comp, PBString u, PBString df, PBString dt, PBString dept, PBString dtype)
	{
		PBString result = PBString.DefaultValue;
		PBString dataXml = PBString.DefaultValue;
		PBString syntaxError = PBString.DefaultValue;
		PBString sqlText = PBString.DefaultValue;
		PBLong rowCount = PBLong.DefaultValue;
		PBDataStore dataStore = null;
		if ((bool)(PBSystemFunctions.IsNull((PBAny)dtype) | PBSystemFunctions.Trim(dtype) == ""))
		{
			dtype = "XML";
		}
		dataStore = (PBDataStore)CreateInstance(typeof(PBDataStore), new object[0]);
		result = newconnectdb(ref global::webservice.c__webservice.GetCurrentApplication().sqlca, d);
		if ((bool)(PBSystemFunctions.Lower(u) == "admin" | PBSystemFunctions.Lower(u) == "morgan" | PBSystemFunctions.Lower(u) == "mg"))
		{
			// with (nolock) reads without taking shared locks, so the count can include
			// uncommitted rows.
			sqlText = " select COUNT(productcode) as packtotal from ViewAppPackingListVELVEVIO with (nolock) " + " where comp_code='" + of_sqlquote(comp) + "' and packingtype='" + of_sqlquote(dept) + "' " + " and convert(date,orderdate) between '" + of_sqlquote(df) + "' and '" + of_sqlquote(dt) + "' ";
		}
		else
		{
			sqlText = " select COUNT(productcode) as packtotal from ViewAppPackingListVELVEVIO with (nolock) " + " where comp_code='" + of_sqlquote(comp) + "' and packingtype='" + of_sqlquote(dept) + "' " + " and convert(date,orderdate) between '" + of_sqlquote(df) + "' and '" + of_sqlquote(dt) + "' ";
		}
		if ((bool)(result == "1"))
		{
			dataStore.Create(global::webservice.c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlText, "style(type=grid),column(font.facename='arial',font.size=60))", ref syntaxError));
			dataStore.SetTransObject(global::webservice.c__webservice.GetCurrentApplication().sqlca);
			rowCount = dataStore.Retrieve();
			// COUNT always returns one row, so the nodata branch here is reached only when
			// Retrieve fails.
			if ((bool)(rowCount > 0))
			{
				PBString text = PBSystemFunctions.Upper(dtype);
				if ((bool)(text == "XML"))
				{
					dataXml = dataStore.Describe("datawindow.data.XML");
					result = dataXml;
				}
				else if ((bool)(text == "JSON"))
				{
					result = add_jsonbigdata(dataStore);
				}
			}
			else
			{
				result = "nodata: " + result;
			}
		}
		else
		{
			result = "db connect error: " + result;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(dataStore);
		return result;
	}

}
