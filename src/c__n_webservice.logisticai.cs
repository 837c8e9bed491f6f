/*
 * Reports, as a text message, how far a caller's latitude/longitude lies from a logistics order's
 * stored coordinates. logisticai connects the shared application transaction (sqlca) with d, looks
 * up a licence number for the comp/u pair, then builds one of two SQL queries depending on whether
 * u is "admin". The query result is loaded into a grid datastore, and row 1's lat/lng is passed to
 * f_latlng_distance together with the caller's position. The result is formatted with a kilometre
 * or metre label, or replaced by an error text. of_quotesql doubles single quotes in the values
 * spliced into the non-admin query.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{
	/// <summary>
	/// Returns either a distance message or a string starting with "error: ". It creates its own
	/// datastore and destroys it before returning.
	/// </summary>
	[PBFunction("logisticai", new string[] { "string", "string", "string", "string", "string"}, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString logisticai(PBString d, PBString comp, PBString u, PBString lat, PBString lng)
	{
		PBString rtnStatus = new PBString();
		PBString sql = new PBString();
		PBString errString = new PBString();
		PBString s_dis = new PBString();
		PBLong rc = new PBLong();
		PBDate d_date = new PBDate();
		PBString loginid = new PBString();
		PBDouble ldc_lat = new PBDouble();
		PBDouble ldc_lng = new PBDouble();
		PBDouble lc_lat = new PBDouble();
		PBDouble lc_lng = new PBDouble();
		PBDouble lc_lat1 = new PBDouble();
		PBDouble lc_lng1 = new PBDouble();
		PBDouble distance = new PBDouble();
		PBDouble distance1 = new PBDouble();
		PBString originalString = new PBString();
		PBTime lt_time = new PBTime();
		PBTime lt_time1 = new PBTime();
		PBTime lt_time2 = new PBTime();
		PBString lorder_status = new PBString();
		PBString lc_licence_no = new PBString();
		PBString syntax = new PBString();
		PBString lc_do = new PBString();
		PBDataStore dds_incident = null;
		ldc_lat = 0;
		ldc_lng = 0;
		lc_lat = 0;
		lc_lng = 0;
		lc_lat1 = 0;
		lc_lng1 = 0;
		dds_incident = (PBDataStore)CreateInstance(typeof(PBDataStore));
		// Only the date part is used: it becomes the yyyy/mm/dd upper bound on ExpiryDate in the
		// admin query.
		d_date = PBSystemFunctions.Date(PBSystemFunctions.Today());
		PBSystemFunctions.Time(PBSystemFunctions.String(
			PBSystemFunctions.Time(PBSystemFunctions.Now()), new PBString("hh:mm")));
		// Only a return of "1" is treated as a connected session further down. Any other value is
		// kept and returned with an "error: " prefix.
		rtnStatus = newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		// Null or blank coordinates become "0", so the Double conversion below yields 0 rather
		// than a null.
		if (Convert.ToBoolean(PBSystemFunctions.IsNull(lat) |
			PBSystemFunctions.Trim(lat) == new PBString("")))
		{
			lat = new PBString("0");
		}
		if (Convert.ToBoolean(PBSystemFunctions.IsNull(lng) |
			PBSystemFunctions.Trim(lng) == new PBString("")))
		{
			lng = new PBString("0");
		}
		ldc_lat = PBSystemFunctions.Double(PBSystemFunctions.Trim(lat));
		ldc_lng = PBSystemFunctions.Double(PBSystemFunctions.Trim(lng));
		// loginid is declared empty just above, so this lookup runs on every call.
		if (Convert.ToBoolean(PBSystemFunctions.IsNull(loginid) |
			PBSystemFunctions.Trim(loginid) == new PBString("")))
		{
			IPBValue[] intoValues = new IPBValue[] { loginid };
			DBStatement selectStatement = new DBStatement(new string[] {
				"select DISTINCT b.LicenseNo     " +
				"from InfMobileMAC AS a WITH (nolock)" +
				"left join v_app_LogisticOrderDetail b with (nolock)" +
				"   on a.Comp_Code = b.Comp_Code and a.UserId = b.LoginID" +
				"    WHERE a.Comp_Code = ",
				" AND (a.UserId = ",
				")" }, new IPBValue[] { comp, u });
			DBStatement intoStatement = new DBStatement(selectStatement,
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			// Fills loginid with the single LicenseNo selected for the comp/u pair, binding comp
			// and u as parameters.
			PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, intoStatement,
				new IPBValue[] { comp, u }, intoValues, new PBDataType[] { PBDataType.String },
				c__webservice.GetCurrentApplication().sqlca);
			loginid = (PBString)intoValues[0];
			// Commits right after the read so the shared sqlca carries no open transaction into
			// the datastore retrieve.
			PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis,
				c__webservice.GetCurrentApplication().sqlca);
			if (Convert.ToBoolean(PBSystemFunctions.IsNull(loginid) |
				PBSystemFunctions.Trim(loginid) == new PBString("")))
			{
				// Without a licence number, the LicenseNo filter below falls back to matching the
				// user id itself.
				loginid = u;
			}
		}
		if (Convert.ToBoolean(u == new PBString("admin")))
		{
			// Convert style 111 renders ExpiryDate as yyyy/mm/dd, the same format as d_date, so
			// the string comparison orders by date. This branch has no TOP limit, so it can return
			// more than two rows.
			sql = new PBString(" SELECT (RTRIM(LTRIM(CusName)) + ',' + TimePeriod) AS Name, * " +
				"FROM v_app_LogisticOrderDetail WITH (nolock) ") +
				new PBString(" WHERE Convert(VarChar, ExpiryDate, 111)<='") +
				PBSystemFunctions.String(d_date, new PBString("yyyy/mm/dd")) +
				new PBString("' AND (OrderStatus = '") + u +
				new PBString("') ") +
				new PBString(" ORDER BY OrderDate, TimePeriod, gen_id ");
		}
		else
		{
			// TOP (2) caps this path at two rows, which the rc branches below rely on. Both u and
			// loginid go through of_quotesql before being spliced into the literals.
			sql = new PBString(" SELECT TOP (2) *  FROM v_app_LogisticOnDelivery WITH (nolock) ") +
				new PBString(" WHERE (LoginId = '") + of_quotesql(u) + new PBString("') ") +
				new PBString(" or LicenseNo= ") + new PBString(" '") + of_quotesql(loginid) +
				new PBString("' ") +
				new PBString(" ORDER BY Comp_code,LoginId,ExpiryDate,TimePeriod, gen_id ");
		}
		if (Convert.ToBoolean(rtnStatus == new PBString("1")))
		{
			// SyntaxFromSQL turns the query into grid datastore syntax. Any generation error text
			// is written into errString.
			dds_incident.Create(
				c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sql, new PBString(
					"style(type=grid)," +
					"column(font.facename='arial',font.size=60))"), ref errString));
			// The transaction must be attached before Retrieve, which returns the row count, or a
			// negative value on failure.
			dds_incident.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			rc = dds_incident.Retrieve();
			if (Convert.ToBoolean(rc == new PBInt(1)))
			{
				_ = ((PBExtObject)dds_incident.Object)[new PBString("sono"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(1)
				}), PBBoolean.True];
				_ = ((PBExtObject)dds_incident.Object)[new PBString("cuscode"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(1)
				}), PBBoolean.True];
				_ = ((PBExtObject)dds_incident.Object)[new PBString("cusname"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(1)
				}), PBBoolean.True];
				PBSystemFunctions.String(((PBExtObject)dds_incident.Object)[new PBString("qty"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(1)
				}), PBBoolean.True]);
				PBSystemFunctions.String(((PBExtObject)dds_incident.Object)[new PBString("qty2"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(1)
				}), PBBoolean.True]);
				_ = ((PBExtObject)dds_incident.Object)[new PBString("timeperiod"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(1)
				}), PBBoolean.True];
				// Row 1's stored coordinates are the destination for the distance calculation.
				lc_lat = PBSystemFunctions.Double(((PBExtObject)dds_incident.Object)[new PBString("lat"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(1)
				}), PBBoolean.True]);
				lc_lng = PBSystemFunctions.Double(((PBExtObject)dds_incident.Object)[new PBString("lng"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(1)
				}), PBBoolean.True]);
				distance = c__f_latlng_distance.f_latlng_distance(ldc_lat, ldc_lng, lc_lat, lc_lng);
				// Values above 1000 are divided by 1000, rounded to one decimal and labelled as
				// kilometres; smaller values are rounded to a whole number and labelled as metres.
				// For example, 2345 gives "2.3" with the kilometre label, and 850.4 gives "850"
				// with the metre label.
				if (Convert.ToBoolean(distance > new PBInt(1000)))
				{
					s_dis = PBSystemFunctions.String(
						PBSystemFunctions.Round(distance / new PBInt(1000), new PBInt(1))) +
						new PBString(" 公里 ");
					rtnStatus = new PBString("距離目的地: ") + PBSystemFunctions.String(s_dis);
				}
				else
				{
					s_dis = PBSystemFunctions.String(
						PBSystemFunctions.Round(distance, new PBInt(0))) +
						new PBString(" 米 ");
					rtnStatus = new PBString("距離目的地: ") + PBSystemFunctions.String(s_dis);
				}
			}
			else if (Convert.ToBoolean(rc >= new PBInt(1) & rc <= new PBInt(2)))
			{
				_ = ((PBExtObject)dds_incident.Object)[new PBString("sono"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(1)
				}), PBBoolean.True];
				_ = ((PBExtObject)dds_incident.Object)[new PBString("cuscode"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(1)
				}), PBBoolean.True];
				_ = ((PBExtObject)dds_incident.Object)[new PBString("cusname"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(1)
				}), PBBoolean.True];
				PBSystemFunctions.String(((PBExtObject)dds_incident.Object)[new PBString("qty"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(1)
				}), PBBoolean.True]);
				PBSystemFunctions.String(((PBExtObject)dds_incident.Object)[new PBString("qty2"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(1)
				}), PBBoolean.True]);
				PBSystemFunctions.Time(((PBExtObject)dds_incident.Object)[new PBString("timeperiod"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(1)
				}), PBBoolean.True]);
				lc_lat = PBSystemFunctions.Double(((PBExtObject)dds_incident.Object)[new PBString("lat"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(1)
				}), PBBoolean.True]);
				lc_lng = PBSystemFunctions.Double(((PBExtObject)dds_incident.Object)[new PBString("lng"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(1)
				}), PBBoolean.True]);
				// The reported distance still comes from row 1, as in the single-row branch.
				distance = c__f_latlng_distance.f_latlng_distance(ldc_lat, ldc_lng, lc_lat, lc_lng);
				// Row 2's coordinates are read into the lc_lat1/lc_lng1 pair.
				lc_lat1 = PBSystemFunctions.Double(((PBExtObject)dds_incident.Object)[new PBString("lat"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(2)
				}), PBBoolean.True]);
				lc_lng1 = PBSystemFunctions.Double(((PBExtObject)dds_incident.Object)[new PBString("lng"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(2)
				}), PBBoolean.True]);
				PBSystemFunctions.Time(((PBExtObject)dds_incident.Object)[new PBString("timeperiod"), 
					new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { new PBInt(2)
				}), PBBoolean.True]);
				c__f_latlng_distance.f_latlng_distance(ldc_lat, ldc_lng, lc_lat1, lc_lng1);
				if (Convert.ToBoolean(distance > new PBInt(1000)))
				{
					s_dis = PBSystemFunctions.String(
						PBSystemFunctions.Round(distance / new PBInt(1000), new PBInt(1))) +
						new PBString(" 公里 ");
					rtnStatus = new PBString("距離目的地: ") + PBSystemFunctions.String(s_dis);
				}
				else
				{
					s_dis = PBSystemFunctions.String(
						PBSystemFunctions.Round(distance, new PBInt(0))) +
						new PBString(" 米 ");
					rtnStatus = new PBString("距離目的地: ") + PBSystemFunctions.String(s_dis);
				}
			}
			else
			{
				// Reached when rc is 0 (no rows), negative (retrieve failure), or greater than 2,
				// which only the admin query can produce.
				rtnStatus = new PBString("error: no row return");
			}
		}
		else
		{
			// rtnStatus still holds newconnectdb's result here, so the caller sees the connection
			// result after the prefix.
			rtnStatus = new PBString("error: ") + rtnStatus;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(dds_incident);
		return rtnStatus;
	}

	/// <summary>
	/// Returns value with every single quote doubled so it can sit inside a SQL string literal. A
	/// null value is returned unchanged.
	/// </summary>
	private PBString of_quotesql(PBString value)
	{
		PBLong pos = new PBLong();
		if (Convert.ToBoolean(PBSystemFunctions.IsNull(value)))
		{
			return value;
		}
		pos = PBSystemFunctions.Pos(value, new PBString("'"));
		while (Convert.ToBoolean(pos > new PBInt(0)))
		{
			// Replaces the one quote at pos with two. For example, "O'Neil" has pos 2 and becomes
			// "O''Neil".
			value = PBSystemFunctions.Replace(value, pos, new PBInt(1), new PBString("''"));
			// The search restarts at pos + 2 to step past the pair just inserted. Without that,
			// the loop would find the new quote and never end. In the "O''Neil" example, searching
			// from 4 finds no more quotes.
			pos = PBSystemFunctions.Pos(value, new PBString("'"), pos + new PBInt(2));
		}
		return value;
	}
}
