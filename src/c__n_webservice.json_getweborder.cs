public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Returns web orders from ViewWebOrder as one string, either XML or JSON. It first fills in
	/// blank or null filter arguments with defaults and connects to database d. It then looks up
	/// the caller's department and works out the code to filter by from u. It escapes every value
	/// that goes into the SQL, picks one of twelve query texts, builds a grid datastore from that
	/// text, retrieves the rows and serializes them. Failures come back as text with a "db connect
	/// error: " or "nodata: " prefix instead of data.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("json_getweborder", new string[] 
		{
			"string",
			"string",
			"string",
			"string",
			"string",
			"string",
			"string",
			"string",
			"string",
			"string"
		}, Sybase.PowerBuilder.PBModifier.PUBLIC, 
		Sybase.PowerBuilder.PBFunctionType.function)]
	public virtual Sybase.PowerBuilder.PBString json_getweborder(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString df, Sybase.PowerBuilder.PBString dt, Sybase.PowerBuilder.PBString t, Sybase.PowerBuilder.PBString statef, Sybase.PowerBuilder.PBString statet, Sybase.PowerBuilder.PBString dtype, Sybase.PowerBuilder.PBString ampm)
	{
		// returnvalue first holds the connection result, where "1" means success (checked at the
		// end), and is later replaced by the serialized data or an error message.
		Sybase.PowerBuilder.PBString returnvalue = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString as_data = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_comp = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_arrv = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong rowscount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore lds_listspl = null;
		Sybase.PowerBuilder.PBString lstr_errtext = Sybase.PowerBuilder.PBString.DefaultValue;
		// Holds the department read for the user; the value "shipper" switches the non-privileged
		// queries from a cuscode filter to a shippercode filter.
		Sybase.PowerBuilder.PBString lv_jtype = Sybase.PowerBuilder.PBString.DefaultValue;
		// A null, blank or sentinel start date becomes a fixed lower bound, and the same happens
		// to dt just below with a fixed upper bound, so the BETWEEN clause always gets two real
		// bounds.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)df) | Sybase.PowerBuilder.PBSystemFunctions.Trim(df) == new Sybase.PowerBuilder.PBString("") | df == new Sybase.PowerBuilder.PBString("1900/01/01")))
		{
			df = new Sybase.PowerBuilder.PBString("2020/01/01");
		}
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)dt) | Sybase.PowerBuilder.PBSystemFunctions.Trim(dt) == new Sybase.PowerBuilder.PBString("") | dt == new Sybase.PowerBuilder.PBString("1900/01/01")))
		{
			dt = new Sybase.PowerBuilder.PBString("2025/12/31");
		}
		// Defaults to XML; the value is upper-cased before it is compared, so "json" and "JSON"
		// both select JSON output.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)dtype) | Sybase.PowerBuilder.PBSystemFunctions.Trim(dtype) == new Sybase.PowerBuilder.PBString("")))
		{
			dtype = new Sybase.PowerBuilder.PBString("XML");
		}
		// An unset state range becomes "0" to "10"; both ends are always quoted into the query as
		// string literals.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)statef) | Sybase.PowerBuilder.PBSystemFunctions.Trim(statef) == new Sybase.PowerBuilder.PBString("")))
		{
			statef = new Sybase.PowerBuilder.PBString("0");
		}
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)statet) | Sybase.PowerBuilder.PBSystemFunctions.Trim(statet) == new Sybase.PowerBuilder.PBString("")))
		{
			statet = new Sybase.PowerBuilder.PBString("10");
		}
		// A null or whitespace-only ampm becomes empty, so the empty check further down is the
		// only test that decides whether a timeperiod clause is added.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ampm) | Sybase.PowerBuilder.PBSystemFunctions.Trim(ampm) == new Sybase.PowerBuilder.PBString("")))
		{
			ampm = new Sybase.PowerBuilder.PBString("");
		}
		// A blank keyword becomes empty; a non-blank keyword is kept untrimmed, so surrounding
		// spaces stay part of the LIKE pattern.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)t) | Sybase.PowerBuilder.PBSystemFunctions.Trim(t) == new Sybase.PowerBuilder.PBString("")))
		{
			t = new Sybase.PowerBuilder.PBString("");
		}
		// Lower-casing here matches the lower(keyword) used in the query, which makes the keyword
		// search case-insensitive.
		t = Sybase.PowerBuilder.PBSystemFunctions.Lower(t);
		// The datastore is created before any early branch and destroyed once just before the
		// return, whichever path is taken.
		lds_listspl = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)(base.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore), new object[] {  }));
		// Connects the application-wide sqlca to database d; only the exact string "1" counts as
		// success later, and any other returned text is passed on after the connect-error prefix.
		returnvalue = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		Sybase.PowerBuilder.IPBValue[] lv_outvalues = new Sybase.PowerBuilder.IPBValue[] {lv_jtype};
		// Embedded select with comp and u as bound values that reads at most one lower-cased
		// department from syuser; it runs before the connection result is checked.
		Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)(Sybase.PowerBuilder.Web.PBSession.CurrentSession)).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select top (1)lower (department) from syuser with (nolock)where comp_code = ", " and lower (user_id)= ", " "}, new Sybase.PowerBuilder.IPBValue[] {comp,u}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {comp,u}, lv_outvalues, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
		// Copies the single output value back out of the array the select filled.
		lv_jtype = (Sybase.PowerBuilder.PBString)(lv_outvalues[0]);
		// A null or blank department is normalized to empty, so the "shipper" comparisons below
		// simply fail instead of meeting a null.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)lv_jtype) | Sybase.PowerBuilder.PBSystemFunctions.Trim(lv_jtype) == new Sybase.PowerBuilder.PBString("")))
		{
			lv_jtype = new Sybase.PowerBuilder.PBString("");
		}
		// If u contains "@", the filter code is everything after the first "@", e.g. "ab@X12" has
		// Len 6 and Pos 3, so Right(u, 3) gives "X12"; otherwise "admin" maps to empty and any
		// other name is used whole.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(u, new Sybase.PowerBuilder.PBString("@")) > (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
		{
			ls_comp = Sybase.PowerBuilder.PBSystemFunctions.Right(u, Sybase.PowerBuilder.PBSystemFunctions.Len(u) - Sybase.PowerBuilder.PBSystemFunctions.Pos(u, new Sybase.PowerBuilder.PBString("@")));
		}
		else
		{
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Lower(u) == new Sybase.PowerBuilder.PBString("admin")))
			{
				ls_comp = new Sybase.PowerBuilder.PBString("");
			}
			else
			{
				ls_comp = u;
			}
		}
		// Escaping happens after all defaults are applied and after u has been parsed, so every
		// value that is spliced between single quotes below has its quotes doubled; u itself is
		// only compared, never spliced.
		comp = of_sqlquote(comp);
		df = of_sqlquote(df);
		dt = of_sqlquote(dt);
		statef = of_sqlquote(statef);
		statet = of_sqlquote(statet);
		ampm = of_sqlquote(ampm);
		t = of_sqlquote(t);
		ls_comp = of_sqlquote(ls_comp);
		// These three fixed user names get every order of the company with no customer or shipper
		// restriction; ls_comp and the department are not used on this branch.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Lower(u) == new Sybase.PowerBuilder.PBString("admin") | Sybase.PowerBuilder.PBSystemFunctions.Lower(u) == new Sybase.PowerBuilder.PBString("jdoe") | Sybase.PowerBuilder.PBSystemFunctions.Lower(u) == new Sybase.PowerBuilder.PBString("jd")))
		{
			// ampm can no longer be null here because it was defaulted to empty, so this test only
			// separates empty from non-empty.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ampm) | Sybase.PowerBuilder.PBSystemFunctions.Trim(ampm) == new Sybase.PowerBuilder.PBString("")))
			{
				// An empty keyword leaves out the LIKE clause entirely instead of matching with
				// '%%'.
				if ((bool)(t == new Sybase.PowerBuilder.PBString("")))
				{
					// Base query shared by all twelve variants: company, expiry date compared as a
					// date only, and state range, ordered by company, newest orderdate first, then
					// cuscode.
					ls_sql = new Sybase.PowerBuilder.PBString(" SELECT     statename as Statename,expirydatetime as Date,ref_no as RefNo, cusdelcontact as Company, deladdr as Address, ") + new Sybase.PowerBuilder.PBString(" qty, weight, cbm,  pickupdate as PickUpDate, deliverydate as DeliveryDate, timeperiod as TimePeriod ") + new Sybase.PowerBuilder.PBString(" FROM         ViewWebOrder WITH (nolock) ") + new Sybase.PowerBuilder.PBString(" WHERE     (comp_code = '") + comp + new Sybase.PowerBuilder.PBString("') AND (convert(date,expirydatetime) BETWEEN '") + df + new Sybase.PowerBuilder.PBString("' AND '") + dt + new Sybase.PowerBuilder.PBString("') ") + new Sybase.PowerBuilder.PBString(" and state between '") + statef + new Sybase.PowerBuilder.PBString("' and '") + statet + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString(" ORDER BY comp_code, orderdate desc, cuscode ");
				}
				else
				{
					// Adds a contains-match on the keyword, e.g. t = "abc" gives lower(keyword)
					// like '%abc%'.
					ls_sql = new Sybase.PowerBuilder.PBString(" SELECT     statename as Statename,expirydatetime as Date,ref_no as RefNo, cusdelcontact as Company, deladdr as Address, ") + new Sybase.PowerBuilder.PBString(" qty, weight, cbm,  pickupdate as PickUpDate, deliverydate as DeliveryDate, timeperiod as TimePeriod ") + new Sybase.PowerBuilder.PBString(" FROM         ViewWebOrder WITH (nolock) ") + new Sybase.PowerBuilder.PBString(" WHERE     (comp_code = '") + comp + new Sybase.PowerBuilder.PBString("') AND (convert(date,expirydatetime) BETWEEN '") + df + new Sybase.PowerBuilder.PBString("' AND '") + dt + new Sybase.PowerBuilder.PBString("') ") + new Sybase.PowerBuilder.PBString(" and state between '") + statef + new Sybase.PowerBuilder.PBString("' and '") + statet + new Sybase.PowerBuilder.PBString("' and lower(keyword) like '%") + t + new Sybase.PowerBuilder.PBString("%' ") + new Sybase.PowerBuilder.PBString(" ORDER BY comp_code, orderdate desc, cuscode ");
				}
			}
			else
			{
				// With a time period given, the query also requires timeperiod to equal ampm
				// exactly.
				if ((bool)(t == new Sybase.PowerBuilder.PBString("")))
				{
					// Same as the base query plus the exact timeperiod match.
					ls_sql = new Sybase.PowerBuilder.PBString(" SELECT     statename as Statename,expirydatetime as Date,ref_no as RefNo, cusdelcontact as Company, deladdr as Address, ") + new Sybase.PowerBuilder.PBString(" qty, weight, cbm,  pickupdate as PickUpDate, deliverydate as DeliveryDate, timeperiod as TimePeriod ") + new Sybase.PowerBuilder.PBString(" FROM         ViewWebOrder WITH (nolock) ") + new Sybase.PowerBuilder.PBString(" WHERE     (comp_code = '") + comp + new Sybase.PowerBuilder.PBString("') AND (convert(date,expirydatetime) BETWEEN '") + df + new Sybase.PowerBuilder.PBString("' AND '") + dt + new Sybase.PowerBuilder.PBString("') ") + new Sybase.PowerBuilder.PBString(" and state between '") + statef + new Sybase.PowerBuilder.PBString("' and '") + statet + new Sybase.PowerBuilder.PBString("' and timeperiod = '") + ampm + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString(" ORDER BY comp_code, orderdate desc, cuscode ");
				}
				else
				{
					// Combines the timeperiod match and the keyword match.
					ls_sql = new Sybase.PowerBuilder.PBString(" SELECT     statename as Statename,expirydatetime as Date,ref_no as RefNo, cusdelcontact as Company, deladdr as Address, ") + new Sybase.PowerBuilder.PBString(" qty, weight, cbm,  pickupdate as PickUpDate, deliverydate as DeliveryDate, timeperiod as TimePeriod ") + new Sybase.PowerBuilder.PBString(" FROM         ViewWebOrder WITH (nolock) ") + new Sybase.PowerBuilder.PBString(" WHERE     (comp_code = '") + comp + new Sybase.PowerBuilder.PBString("') AND (convert(date,expirydatetime) BETWEEN '") + df + new Sybase.PowerBuilder.PBString("' AND '") + dt + new Sybase.PowerBuilder.PBString("') ") + new Sybase.PowerBuilder.PBString(" and state between '") + statef + new Sybase.PowerBuilder.PBString("' and '") + statet + new Sybase.PowerBuilder.PBString("' and timeperiod = '") + ampm + new Sybase.PowerBuilder.PBString("'  and lower(keyword) like '%") + t + new Sybase.PowerBuilder.PBString("%' ") + new Sybase.PowerBuilder.PBString(" ORDER BY comp_code, orderdate desc, cuscode ");
				}
			}
		}
		else
		{
			// Every other user is limited to orders whose shippercode or cuscode equals ls_comp,
			// in addition to the same ampm and keyword choices used in the privileged branch.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ampm) | Sybase.PowerBuilder.PBSystemFunctions.Trim(ampm) == new Sybase.PowerBuilder.PBString("")))
			{
				if ((bool)(t == new Sybase.PowerBuilder.PBString("")))
				{
					// The department was already lower-cased by the select; lower-casing it again
					// keeps this test independent of that.
					if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Lower(lv_jtype) == new Sybase.PowerBuilder.PBString("shipper")))
					{
						// Shipper accounts see orders where they are the shipper.
						ls_sql = new Sybase.PowerBuilder.PBString(" SELECT     statename as Statename,expirydatetime as Date,ref_no as RefNo, cusdelcontact as Company, deladdr as Address, ") + new Sybase.PowerBuilder.PBString(" qty, weight, cbm,  pickupdate as PickUpDate, deliverydate as DeliveryDate, timeperiod as TimePeriod ") + new Sybase.PowerBuilder.PBString(" FROM         ViewWebOrder WITH (nolock) ") + new Sybase.PowerBuilder.PBString(" WHERE     (comp_code = '") + comp + new Sybase.PowerBuilder.PBString("') AND (convert(date,expirydatetime) BETWEEN '") + df + new Sybase.PowerBuilder.PBString("' AND '") + dt + new Sybase.PowerBuilder.PBString("') and (shippercode = '") + ls_comp + new Sybase.PowerBuilder.PBString("' ) ") + new Sybase.PowerBuilder.PBString(" and state between '") + statef + new Sybase.PowerBuilder.PBString("' and '") + statet + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString(" ORDER BY comp_code, orderdate desc, cuscode ");
					}
					else
					{
						// Any other department, including an empty one, filters on the customer
						// code instead.
						ls_sql = new Sybase.PowerBuilder.PBString(" SELECT     statename as Statename,expirydatetime as Date,ref_no as RefNo, cusdelcontact as Company, deladdr as Address, ") + new Sybase.PowerBuilder.PBString(" qty, weight, cbm,  pickupdate as PickUpDate, deliverydate as DeliveryDate, timeperiod as TimePeriod ") + new Sybase.PowerBuilder.PBString(" FROM         ViewWebOrder WITH (nolock) ") + new Sybase.PowerBuilder.PBString(" WHERE     (comp_code = '") + comp + new Sybase.PowerBuilder.PBString("') AND (convert(date,expirydatetime) BETWEEN '") + df + new Sybase.PowerBuilder.PBString("' AND '") + dt + new Sybase.PowerBuilder.PBString("') and (cuscode = '") + ls_comp + new Sybase.PowerBuilder.PBString("' ) ") + new Sybase.PowerBuilder.PBString(" and state between '") + statef + new Sybase.PowerBuilder.PBString("' and '") + statet + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString(" ORDER BY comp_code, orderdate desc, cuscode ");
					}
				}
				else
				{
					if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Lower(lv_jtype) == new Sybase.PowerBuilder.PBString("shipper")))
					{
						// Shipper filter plus the keyword match.
						ls_sql = new Sybase.PowerBuilder.PBString(" SELECT     statename as Statename,expirydatetime as Date,ref_no as RefNo, cusdelcontact as Company, deladdr as Address, ") + new Sybase.PowerBuilder.PBString(" qty, weight, cbm,  pickupdate as PickUpDate, deliverydate as DeliveryDate, timeperiod as TimePeriod ") + new Sybase.PowerBuilder.PBString(" FROM         ViewWebOrder WITH (nolock) ") + new Sybase.PowerBuilder.PBString(" WHERE     (comp_code = '") + comp + new Sybase.PowerBuilder.PBString("') AND (convert(date,expirydatetime) BETWEEN '") + df + new Sybase.PowerBuilder.PBString("' AND '") + dt + new Sybase.PowerBuilder.PBString("') and (shippercode = '") + ls_comp + new Sybase.PowerBuilder.PBString("' ) ") + new Sybase.PowerBuilder.PBString(" and state between '") + statef + new Sybase.PowerBuilder.PBString("' and '") + statet + new Sybase.PowerBuilder.PBString("'  and lower(keyword) like '%") + t + new Sybase.PowerBuilder.PBString("%'  ") + new Sybase.PowerBuilder.PBString(" ORDER BY comp_code, orderdate desc, cuscode ");
					}
					else
					{
						// Customer filter plus the keyword match.
						ls_sql = new Sybase.PowerBuilder.PBString(" SELECT     statename as Statename,expirydatetime as Date,ref_no as RefNo, cusdelcontact as Company, deladdr as Address, ") + new Sybase.PowerBuilder.PBString(" qty, weight, cbm,  pickupdate as PickUpDate, deliverydate as DeliveryDate, timeperiod as TimePeriod ") + new Sybase.PowerBuilder.PBString(" FROM         ViewWebOrder WITH (nolock) ") + new Sybase.PowerBuilder.PBString(" WHERE     (comp_code = '") + comp + new Sybase.PowerBuilder.PBString("') AND (convert(date,expirydatetime) BETWEEN '") + df + new Sybase.PowerBuilder.PBString("' AND '") + dt + new Sybase.PowerBuilder.PBString("') and (cuscode = '") + ls_comp + new Sybase.PowerBuilder.PBString("' ) ") + new Sybase.PowerBuilder.PBString(" and state between '") + statef + new Sybase.PowerBuilder.PBString("' and '") + statet + new Sybase.PowerBuilder.PBString("'  and lower(keyword) like '%") + t + new Sybase.PowerBuilder.PBString("%'  ") + new Sybase.PowerBuilder.PBString(" ORDER BY comp_code, orderdate desc, cuscode ");
					}
				}
			}
			else
			{
				if ((bool)(t == new Sybase.PowerBuilder.PBString("")))
				{
					if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Lower(lv_jtype) == new Sybase.PowerBuilder.PBString("shipper")))
					{
						// Shipper filter plus the exact timeperiod match.
						ls_sql = new Sybase.PowerBuilder.PBString(" SELECT     statename as Statename,expirydatetime as Date,ref_no as RefNo, cusdelcontact as Company, deladdr as Address, ") + new Sybase.PowerBuilder.PBString(" qty, weight, cbm,  pickupdate as PickUpDate, deliverydate as DeliveryDate, timeperiod as TimePeriod ") + new Sybase.PowerBuilder.PBString(" FROM         ViewWebOrder WITH (nolock) ") + new Sybase.PowerBuilder.PBString(" WHERE     (comp_code = '") + comp + new Sybase.PowerBuilder.PBString("') AND (convert(date,expirydatetime) BETWEEN '") + df + new Sybase.PowerBuilder.PBString("' AND '") + dt + new Sybase.PowerBuilder.PBString("') and (shippercode = '") + ls_comp + new Sybase.PowerBuilder.PBString("' ) ") + new Sybase.PowerBuilder.PBString(" and state between '") + statef + new Sybase.PowerBuilder.PBString("' and '") + statet + new Sybase.PowerBuilder.PBString("' and timeperiod = '") + ampm + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString(" ORDER BY comp_code, orderdate desc, cuscode ");
					}
					else
					{
						// Customer filter plus the exact timeperiod match.
						ls_sql = new Sybase.PowerBuilder.PBString(" SELECT     statename as Statename,expirydatetime as Date,ref_no as RefNo, cusdelcontact as Company, deladdr as Address, ") + new Sybase.PowerBuilder.PBString(" qty, weight, cbm,  pickupdate as PickUpDate, deliverydate as DeliveryDate, timeperiod as TimePeriod ") + new Sybase.PowerBuilder.PBString(" FROM         ViewWebOrder WITH (nolock) ") + new Sybase.PowerBuilder.PBString(" WHERE     (comp_code = '") + comp + new Sybase.PowerBuilder.PBString("') AND (convert(date,expirydatetime) BETWEEN '") + df + new Sybase.PowerBuilder.PBString("' AND '") + dt + new Sybase.PowerBuilder.PBString("') and (cuscode = '") + ls_comp + new Sybase.PowerBuilder.PBString("' ) ") + new Sybase.PowerBuilder.PBString(" and state between '") + statef + new Sybase.PowerBuilder.PBString("' and '") + statet + new Sybase.PowerBuilder.PBString("' and timeperiod = '") + ampm + new Sybase.PowerBuilder.PBString("' ") + new Sybase.PowerBuilder.PBString(" ORDER BY comp_code, orderdate desc, cuscode ");
					}
				}
				else
				{
					if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Lower(lv_jtype) == new Sybase.PowerBuilder.PBString("shipper")))
					{
						// Shipper filter with both the timeperiod and the keyword conditions.
						ls_sql = new Sybase.PowerBuilder.PBString(" SELECT     statename as Statename,expirydatetime as Date,ref_no as RefNo, cusdelcontact as Company, deladdr as Address, ") + new Sybase.PowerBuilder.PBString(" qty, weight, cbm,  pickupdate as PickUpDate, deliverydate as DeliveryDate, timeperiod as TimePeriod ") + new Sybase.PowerBuilder.PBString(" FROM         ViewWebOrder WITH (nolock) ") + new Sybase.PowerBuilder.PBString(" WHERE     (comp_code = '") + comp + new Sybase.PowerBuilder.PBString("') AND (convert(date,expirydatetime) BETWEEN '") + df + new Sybase.PowerBuilder.PBString("' AND '") + dt + new Sybase.PowerBuilder.PBString("') and (shippercode = '") + ls_comp + new Sybase.PowerBuilder.PBString("' ) ") + new Sybase.PowerBuilder.PBString(" and state between '") + statef + new Sybase.PowerBuilder.PBString("' and '") + statet + new Sybase.PowerBuilder.PBString("' and timeperiod = '") + ampm + new Sybase.PowerBuilder.PBString("'  and lower(keyword) like '%") + t + new Sybase.PowerBuilder.PBString("%' ") + new Sybase.PowerBuilder.PBString(" ORDER BY comp_code, orderdate desc, cuscode ");
					}
					else
					{
						// Customer filter with both the timeperiod and the keyword conditions.
						ls_sql = new Sybase.PowerBuilder.PBString(" SELECT     statename as Statename,expirydatetime as Date,ref_no as RefNo, cusdelcontact as Company, deladdr as Address, ") + new Sybase.PowerBuilder.PBString(" qty, weight, cbm,  pickupdate as PickUpDate, deliverydate as DeliveryDate, timeperiod as TimePeriod ") + new Sybase.PowerBuilder.PBString(" FROM         ViewWebOrder WITH (nolock) ") + new Sybase.PowerBuilder.PBString(" WHERE     (comp_code = '") + comp + new Sybase.PowerBuilder.PBString("') AND (convert(date,expirydatetime) BETWEEN '") + df + new Sybase.PowerBuilder.PBString("' AND '") + dt + new Sybase.PowerBuilder.PBString("') and (cuscode = '") + ls_comp + new Sybase.PowerBuilder.PBString("' ) ") + new Sybase.PowerBuilder.PBString(" and state between '") + statef + new Sybase.PowerBuilder.PBString("' and '") + statet + new Sybase.PowerBuilder.PBString("' and timeperiod = '") + ampm + new Sybase.PowerBuilder.PBString("'  and lower(keyword) like '%") + t + new Sybase.PowerBuilder.PBString("%' ") + new Sybase.PowerBuilder.PBString(" ORDER BY comp_code, orderdate desc, cuscode ");
					}
				}
			}
		}
		// The SQL text is built on every path, but it is only run when the connection step
		// returned "1".
		if ((bool)(returnvalue == new Sybase.PowerBuilder.PBString("1")))
		{
			// SyntaxFromSQL generates grid DataWindow syntax from the chosen SELECT through sqlca,
			// and Create applies that syntax to the datastore; any generation message is written
			// into lstr_errtext.
			lds_listspl.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new Sybase.PowerBuilder.PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref lstr_errtext));
			// The datastore must be bound to the same transaction before Retrieve, or it has no
			// connection to run the query on.
			lds_listspl.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			// Retrieve returns the number of rows, 0 when nothing matches and a negative number on
			// a database error.
			rowscount = lds_listspl.Retrieve();
			// Zero and negative counts both take the "nodata" path below.
			if ((bool)(rowscount > (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
			{
				// If dtype is neither XML nor JSON, for example "csv", neither branch runs and
				// returnvalue stays "1".
				ls_arrv = Sybase.PowerBuilder.PBSystemFunctions.Upper(dtype);
				if ((bool)(ls_arrv == new Sybase.PowerBuilder.PBString("XML")))
				{
					// Describe with datawindow.data.XML returns all retrieved rows as one XML
					// string.
					as_data = lds_listspl.Describe(new Sybase.PowerBuilder.PBString("datawindow.data.XML"));
					returnvalue = as_data;
				}
				else
				{
					if ((bool)(ls_arrv == new Sybase.PowerBuilder.PBString("JSON")))
					{
						// Hands the filled datastore to add_jsonbigdata, and its string result
						// becomes the return value.
						returnvalue = add_jsonbigdata(lds_listspl);
					}
				}
			}
			else
			{
				// returnvalue is still "1" here, so the caller receives "nodata: 1".
				returnvalue = new Sybase.PowerBuilder.PBString("nodata: ") + returnvalue;
			}
		}
		else
		{
			// Passes on whatever text newconnectdb returned, after the connect-error prefix.
			returnvalue = new Sybase.PowerBuilder.PBString("db connect error: ") + returnvalue;
		}
		((Sybase.PowerBuilder.IPBSession)(Sybase.PowerBuilder.Web.PBSession.CurrentSession)).DestroyObject(lds_listspl);
		// Returns the XML or JSON data, the bare "1", or one of the prefixed messages.
		return returnvalue;
	}

	/// <summary>
	/// Doubles every single quote so the value can be placed between single quotes in SQL text; a
	/// null value is returned unchanged.
	/// </summary>
	private Sybase.PowerBuilder.PBString of_sqlquote(Sybase.PowerBuilder.PBString as_value)
	{
		Sybase.PowerBuilder.PBLong ll_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)as_value)))
		{
			return as_value;
		}
		// Pos is 1-based and returns 0 when there is no match, which is what ends the loop.
		ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(as_value, new Sybase.PowerBuilder.PBString("'"));
		while ((bool)(ll_pos > (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0))))
		{
			// Replaces the one quote character at ll_pos with two.
			as_value = Sybase.PowerBuilder.PBSystemFunctions.Replace(as_value, ll_pos, (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)), new Sybase.PowerBuilder.PBString("''"));
			// Resumes the search two characters on, past the pair just written, so inserted quotes
			// are never doubled again; e.g. "a'b" becomes "a''b", and the next search starts at 4
			// and finds none.
			ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(as_value, new Sybase.PowerBuilder.PBString("'"), ll_pos + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)));
		}
		// A string with no quotes comes back unchanged.
		return as_value;
	}
}
