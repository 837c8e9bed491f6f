/*
 * Answers mobile or web-service requests about a company's temperature log and delivery-note (DN)
 * barcode capture progress, returning either the data or a short status string. Each public
 * function first connects through newconnectdb using the given database key, checks that the
 * result is "1", and only then queries. The temperature function picks one car licence for the
 * user, builds a DataWindow datastore from a dynamic SQL query, and serialises its rows as XML or
 * JSON. The two capture functions compare the quantity already captured in TmpCaptureDNStatus
 * against the quantity ordered in StockIoD, for a whole DN or for one barcode in it, and return
 * "ok" while some is still left.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.IO;
using System.Web.UI;
using System.Net.Mail;
using System.Net.Mime;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using PBData = Sybase.PowerBuilder.WinWebDataWindowCommon.PBData;
public partial class c__n_webservice : PBNonVisualObject {
	/// <summary>
	/// Makes text safe to embed between single quotes in the dynamic SQL built below; a null value
	/// is passed back unchanged.
	/// </summary>
	private PBString sql_literal(PBString value) {
		if (PBSystemFunctions.IsNull(value)) {
			return value;
		}
		// Doubles every single quote, so for example O'Neil becomes O''Neil and stays one literal
		// inside '...'.
		return new PBString(value.ToString().Replace("'", "''"));
	}
#pragma warning disable C104, CS0109, 626, 108
	/// <summary>
	/// Returns temperature and humidity rows for one company and date range, limited to the user's
	/// car licence when one is mapped to that user, as XML, as JSON or as a status text.
	/// </summary>
	[PBFunctionAttribute("json_gettemperature", new string[] { "string", "string", "string", "string", "string", "string", "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.PBFunction)]
	public virtual PBString json_gettemperature(PBString d, PBString comp, PBString u, PBString df, PBString dt, PBString t, PBString statef, PBString statet, PBString dtype, PBString ampm) {
		PBString rs = PBString.DefaultValue;
		PBString tmpstr = PBString.DefaultValue;
		PBString s_sql = PBString.DefaultValue;
		PBString username = PBString.DefaultValue;
		PBString sqlrerstr = PBString.DefaultValue;
		PBLong rc = PBLong.DefaultValue;
		PBLong k = PBLong.DefaultValue;
		PBDataStore ds_sql_select = null;
		PBLong showrow = PBLong.DefaultValue;
		PBString temptxt = PBString.DefaultValue;
		PBBoolean is_online_capture = new PBBoolean(true);
		PBDateTime datef = PBDateTime.DefaultValue;
		PBDateTime datet = PBDateTime.DefaultValue;
		PBString dn = PBString.DefaultValue;
		// An empty or blank start date, or the 1900/01/01 value, becomes the fixed default
		// 2020/01/01; the end date below gets 2025/12/31 in the same way.
		if (PBSystemFunctions.IsNull(df) | PBSystemFunctions.Trim(df) == new PBString("") | df == new PBString("1900/01/01")) {
			df = new PBString("2020/01/01");
		}
		if (PBSystemFunctions.IsNull(dt) | PBSystemFunctions.Trim(dt) == new PBString("") | dt == new PBString("1900/01/01")) {
			dt = new PBString("2025/12/31");
		}
		// Output format defaults to XML; statef, statet and ampm get defaults but are not used in
		// the query text built below.
		if (PBSystemFunctions.IsNull(dtype) | PBSystemFunctions.Trim(dtype) == new PBString("")) {
			dtype = new PBString("XML");
		}
		if (PBSystemFunctions.IsNull(statef) | PBSystemFunctions.Trim(statef) == new PBString("")) {
			statef = new PBString("0");
		}
		if (PBSystemFunctions.IsNull(statet) | PBSystemFunctions.Trim(statet) == new PBString("")) {
			statet = new PBString("10");
		}
		if (PBSystemFunctions.IsNull(ampm) | PBSystemFunctions.Trim(ampm) == new PBString("")) {
			ampm = new PBString("");
		}
		ds_sql_select = (PBDataStore) CreateInstance(typeof(PBDataStore));
		// The checks below treat "1" as a successful connection and any other returned text as the
		// message to report.
		rs = newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		if (PBSystemFunctions.Pos(u, new PBString("@")) > (PBLong) new PBInt(0)) {
			PBSystemFunctions.Right(u, PBSystemFunctions.Len(u) - PBSystemFunctions.Pos(u, new PBString("@")));
		} else if (PBSystemFunctions.Lower(u) == new PBString("admin")) {
			new PBString("");
		}
		IPBValue[] carlicense_out = new IPBValue[] { tmpstr };
		// Looks up the car licence recorded for this company and user in infmobilemac; the values
		// in the array are placed between the text fragments in order, comp first and then u.
		DBStatement carlicense_stmt = new DBStatement(new DBStatement(new string[] { "select distinct carlicense  from infmobilemac with (nolock)where comp_code = ", " and userid = ", " " }, new IPBValue[] { comp, u }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
		PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).RTThis, carlicense_stmt, new IPBValue[] { comp, u }, carlicense_out, new PBDataType[] { PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);
		tmpstr = ((PBString) carlicense_out[0]);
		if ((PBSystemFunctions.IsNull(tmpstr)) | PBSystemFunctions.Trim(tmpstr) == new PBString("")) {
			// No licence found means every licence is shown; the BETWEEN '' and char(255) test
			// still excludes rows whose carlicense is NULL.
			s_sql = new PBString(" SELECT     Comp_Code, UserId, carlicense, devicemac, devicedesc, createtime, temperature, humidity ") + new PBString(" FROM         ViewTemperature WITH (nolock) ") + new PBString(" WHERE     (Comp_Code = '") + sql_literal(comp) + new PBString("') AND (CONVERT(date, createtime) BETWEEN '") + sql_literal(df) + new PBString("' AND '") + sql_literal(dt) + new PBString("') ") + new PBString(" AND (carlicense between '' and char(255) ) ") + new PBString(" ORDER BY createtime DESC,carlicense ");
		} else {
			// Casting createtime to date makes both ends inclusive for whole days, so df
			// 2024/01/01 and dt 2024/01/31 include a reading taken at 23:59 on 31 January.
			s_sql = new PBString(" SELECT     Comp_Code, UserId, carlicense, devicemac, devicedesc, createtime, temperature, humidity ") + new PBString(" FROM         ViewTemperature WITH (nolock) ") + new PBString(" WHERE     (Comp_Code = '") + sql_literal(comp) + new PBString("') AND (CONVERT(date, createtime) BETWEEN '") + sql_literal(df) + new PBString("' AND '") + sql_literal(dt) + new PBString("') ") + new PBString(" AND (carlicense ='") + sql_literal(tmpstr) + new PBString("') ") + new PBString(" ORDER BY createtime DESC,carlicense ");
		}
		if (rs == new PBString("1")) {
			// SyntaxFromSQL turns the SQL into grid-style DataWindow syntax, with any error text
			// written to sqlrerstr, and Create then builds the datastore's columns from it.
			ds_sql_select.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(s_sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref sqlrerstr));
			ds_sql_select.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			// Retrieve gives the row count, so both zero rows and a negative error result fall
			// into the nodata branch.
			showrow = ds_sql_select.Retrieve();
			if (showrow > (PBLong) new PBInt(0)) {
				// The format is upper-cased first, so "json" and "Json" both select the JSON path.
				tmpstr = PBSystemFunctions.Upper(dtype);
				if (tmpstr == new PBString("XML")) {
					temptxt = ds_sql_select.Describe(new PBString("datawindow.data.XML"));
					rs = temptxt;
				} else if (tmpstr == new PBString("JSON")) {
					rs = add_jsonbigdata(ds_sql_select);
				}
			} else {
				// rs still holds the connection result here, so the caller receives "nodata: 1".
				rs = new PBString("nodata: ") + rs;
			}
		} else {
			rs = new PBString("db connect error: ") + rs;
		}
		((IPBSession) PBSession.CurrentSession).DestroyObject(ds_sql_select);
		return rs;
	}
#pragma warning restore C104, CS0109, 626, 108
#pragma warning disable C104, CS0109, 626, 108
	/// <summary>
	/// Tells whether a delivery note still needs capturing: "nodata" when no DNO header exists for
	/// it, a done message once the captured quantity reaches the ordered quantity, otherwise "ok".
	/// </summary>
	[PBFunctionAttribute("json_dn_capture", new string[] { "string", "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.PBFunction)]
	public virtual PBString json_dn_capture(PBString d, PBString comp, PBString u, PBString p, PBString nos) {
		PBString rs = PBString.DefaultValue;
		PBString s_sql = PBString.DefaultValue;
		PBString username = PBString.DefaultValue;
		PBString password = PBString.DefaultValue;
		PBString temptxt = PBString.DefaultValue;
		PBLong showrow = PBLong.DefaultValue;
		PBDataStore ds_sql_select = null;
		PBLong k = PBLong.DefaultValue;
		PBString myobj = PBString.DefaultValue;
		PBLong number1 = PBLong.DefaultValue;
		PBLong number2 = PBLong.DefaultValue;
		ds_sql_select = (PBDataStore) CreateInstance(typeof(PBDataStore));
		rs = newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		if (rs == new PBString("1")) {
			IPBValue[] order_out = new IPBValue[] { temptxt };
			// Confirms the DN exists as an outbound order (io_type 'DNO') in StockIoH before any
			// quantity is summed.
			DBStatement order_stmt = new DBStatement(new DBStatement(new string[] { "select top (1)order_no  from StockIoH with (nolock)where Comp_Code = ", " and io_type ='DNO' and order_no = ", " order by order_no " }, new IPBValue[] { comp, nos }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).RTThis, order_stmt, new IPBValue[] { comp, nos }, order_out, new PBDataType[] { PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);
			temptxt = ((PBString) order_out[0]);
			// A null or blank order number means no matching header, and the caller receives
			// "nodata: 1".
			if ((PBSystemFunctions.IsNull(temptxt)) | PBSystemFunctions.Trim(temptxt) == new PBString("")) {
				rs = new PBString("nodata: ") + rs;
			} else {
				IPBValue[] captured_out = new IPBValue[] { number1 };
				// Total quantity already captured for this DN; isnull makes an empty table give 0
				// rather than NULL.
				DBStatement captured_stmt = new DBStatement(new DBStatement(new string[] { "select isnull (sum (qty),0)as qty  from TmpCaptureDNStatus with (nolock)where comp_code = ", " and dnno = ", " " }, new IPBValue[] { comp, nos }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
				PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).RTThis, captured_stmt, new IPBValue[] { comp, nos }, captured_out, new PBDataType[] { PBDataType.Long }, c__webservice.GetCurrentApplication().sqlca);
				number1 = ((PBLong) captured_out[0]);
				// Null or negative totals are clamped to 0 so the comparison below works on a
				// non-negative number.
				if ((PBSystemFunctions.IsNull(number1)) | number1 <= (PBLong) new PBInt(0)) {
					number1 = (PBLong) new PBInt(0);
				}
				IPBValue[] ordered_out = new IPBValue[] { number2 };
				// Total quantity ordered on the DN's detail lines, clamped the same way.
				DBStatement ordered_stmt = new DBStatement(new DBStatement(new string[] { "select isnull (sum (qty),0)as qty  from StockIoD with (nolock)where comp_code = ", " and order_no = ", " " }, new IPBValue[] { comp, nos }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
				PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).RTThis, ordered_stmt, new IPBValue[] { comp, nos }, ordered_out, new PBDataType[] { PBDataType.Long }, c__webservice.GetCurrentApplication().sqlca);
				number2 = ((PBLong) ordered_out[0]);
				if ((PBSystemFunctions.IsNull(number2)) | number2 <= (PBLong) new PBInt(0)) {
					number2 = (PBLong) new PBInt(0);
				}
				// Captured at or above ordered counts as complete; for example 5 captured of 5
				// ordered gives "DN123 DN already done capture total qty: 5", while 3 of 5 gives
				// "ok". A DN whose lines sum to 0 is always reported as done.
				if (number1 >= number2) {
					rs = nos + new PBString(" DN already done capture total qty: ") + PBSystemFunctions.String(number2);
				} else {
					rs = new PBString("ok");
				}
			}
		} else {
			// Connection failures return "error: " followed by whatever text newconnectdb gave
			// back.
			rs = new PBString("error: ") + rs;
		}
		((IPBSession) PBSession.CurrentSession).DestroyObject(ds_sql_select);
		return rs;
	}
#pragma warning restore C104, CS0109, 626, 108
#pragma warning disable C104, CS0109, 626, 108
	/// <summary>
	/// Same check as json_dn_capture, but narrowed to a single barcode within the DN, so a scanner
	/// can tell whether that item still needs scanning.
	/// </summary>
	[PBFunctionAttribute("json_barcode_capture", new string[] { "string", "string", "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.PBFunction)]
	public virtual PBString json_barcode_capture(PBString d, PBString comp, PBString u, PBString p, PBString nos, PBString bc) {
		PBString rs = PBString.DefaultValue;
		PBString s_sql = PBString.DefaultValue;
		PBString username = PBString.DefaultValue;
		PBString password = PBString.DefaultValue;
		PBString temptxt = PBString.DefaultValue;
		PBLong showrow = PBLong.DefaultValue;
		PBDataStore ds_sql_select = null;
		PBLong k = PBLong.DefaultValue;
		PBString myobj = PBString.DefaultValue;
		PBLong number1 = PBLong.DefaultValue;
		PBLong number2 = PBLong.DefaultValue;
		ds_sql_select = (PBDataStore) CreateInstance(typeof(PBDataStore));
		rs = newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		if (rs == new PBString("1")) {
			IPBValue[] barcode_out = new IPBValue[] { temptxt };
			// The barcode must appear on a DNO detail line of this order in StockIoD; otherwise
			// the result is "nodata: 1".
			DBStatement barcode_stmt = new DBStatement(new DBStatement(new string[] { "select top (1)barcode  from StockIoD with (nolock)where Comp_Code = ", " and io_type ='DNO' and order_no = ", " and barcode = ", " order by order_no " }, new IPBValue[] { comp, nos, bc }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).RTThis, barcode_stmt, new IPBValue[] { comp, nos, bc }, barcode_out, new PBDataType[] { PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);
			temptxt = ((PBString) barcode_out[0]);
			if ((PBSystemFunctions.IsNull(temptxt)) | PBSystemFunctions.Trim(temptxt) == new PBString("")) {
				rs = new PBString("nodata: ") + rs;
			} else {
				IPBValue[] captured_out = new IPBValue[] { number1 };
				// Captured quantity for just this barcode on this DN, with 0 when nothing has been
				// captured yet.
				DBStatement captured_stmt = new DBStatement(new DBStatement(new string[] { "select isnull (sum (qty),0)as qty  from TmpCaptureDNStatus with (nolock)where comp_code = ", " and dnno = ", " and barcode = ", " " }, new IPBValue[] { comp, nos, bc }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
				PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).RTThis, captured_stmt, new IPBValue[] { comp, nos, bc }, captured_out, new PBDataType[] { PBDataType.Long }, c__webservice.GetCurrentApplication().sqlca);
				number1 = ((PBLong) captured_out[0]);
				if ((PBSystemFunctions.IsNull(number1)) | number1 <= (PBLong) new PBInt(0)) {
					number1 = (PBLong) new PBInt(0);
				}
				IPBValue[] ordered_out = new IPBValue[] { number2 };
				// Ordered quantity for just this barcode on this DN's detail lines.
				DBStatement ordered_stmt = new DBStatement(new DBStatement(new string[] { "select isnull (sum (qty),0)as qty  from StockIoD with (nolock)where comp_code = ", " and order_no = ", " and barcode = ", " " }, new IPBValue[] { comp, nos, bc }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
				PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).RTThis, ordered_stmt, new IPBValue[] { comp, nos, bc }, ordered_out, new PBDataType[] { PBDataType.Long }, c__webservice.GetCurrentApplication().sqlca);
				number2 = ((PBLong) ordered_out[0]);
				if ((PBSystemFunctions.IsNull(number2)) | number2 <= (PBLong) new PBInt(0)) {
					number2 = (PBLong) new PBInt(0);
				}
				// For example 2 captured of 2 ordered gives "Already done barcode capture total
				// qty: 2"; 1 of 2 gives "ok".
				if (number1 >= number2) {
					rs = new PBString("Already done barcode capture total qty: ") + PBSystemFunctions.String(number2);
				} else {
					rs = new PBString("ok");
				}
			}
		} else {
			rs = new PBString("error: ") + rs;
		}
		((IPBSession) PBSession.CurrentSession).DestroyObject(ds_sql_select);
		return rs;
	}
#pragma warning restore C104, CS0109, 626, 108
}
