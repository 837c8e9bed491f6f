/*
 * Looks up customer details, records customer comments and returns a customer's order history,
 * with each method opening the database connection through newconnectdb using the caller's d value
 * and running SQL built from escaped string pieces. f_getcusinf reads one customer row into ref
 * strings. sendcomments calls f_getcusinf to confirm the customer exists before inserting a
 * comment. history returns matching order rows as XML, or a string starting with "error: ".
 * of_firstrow and of_sqltext are shared helpers for row addressing and quote escaping.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.WinWebDataWindowCommon;

public partial class c__n_webservice : PBNonVisualObject {

	// Events & Functions
	[PBFunction("f_getcusinf", "string", "string", "string", "ref string", "ref string", "ref string", "ref string")]
	public virtual PBBoolean f_getcusinf (PBString d, PBString as_comp, PBString as_cuscode, ref PBString as_sales, ref PBString as_dept, ref PBString as_ccy, ref PBString as_cusname) {
			
			// Returns true only when a MsCust row matches both company and customer code, and then
			// fills all four ref strings. On any failure it sends an alert email, leaves the ref
			// strings unchanged and returns false.
			PBString ls_error	= PBString.DefaultValue;
			PBString ls_ret	= PBString.DefaultValue;
			PBString ls_sql	= PBString.DefaultValue;
			// Each of these ends up holding the same value that is written to its matching ref
			// parameter.
			PBString ccyNull, deptNull, cusnameNull, salesNull;

			PBLong ll_rows	= PBLong.DefaultValue;

			PBDataStore lds = null;
			lds = (PBDataStore)(object)CreateInstance(typeof(PBDataStore), new object[0]);
			// Both "1" and "Transaction already connected" count as a usable connection, so a
			// caller that has already connected (as sendcomments does) can still use this lookup.
			ls_ret = newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
			// Top (1) means only the first match is read if several rows share the codes;
			// of_sqltext keeps a quote inside a code from ending the SQL literal.
			ls_sql = new PBString(" select Top (1) ccy_code,dept,cus_namee,sales") + new PBString(" from MsCust with (nolock)") + new PBString(" where comp_code ='") + of_sqltext(as_comp) + new PBString("'") + new PBString(" and cus_code='") + of_sqltext(as_cuscode) + new PBString("' ");
			if ((bool)((ls_ret == new PBString("1")) | (ls_ret == new PBString("Transaction already connected")))) {
				// SyntaxFromSQL builds a grid DataWindow definition from the query and reports
				// problems through ls_error instead of throwing.
				lds.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_error));
				// Any non-empty error text aborts before Retrieve, so an invalid definition is
				// never used.
				if ((bool)(PBSystemFunctions.Len(ls_error) > (PBLong)new PBInt(0))) {
					c__f_send_email.f_send_email(new PBString("alerts@mail.example"), new PBString("error create customer grid "), ls_error);
					((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lds);
					return new PBBoolean(false);
				} else {
					lds.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
					// Retrieve gives the row count, and -1 on a database error, so both an empty
					// result and a failure fall into the else branch.
					ll_rows = lds.Retrieve();
					if ((bool)(ll_rows > (PBLong)new PBInt(0))) {
						// A null or all-blank value is returned as "", so callers never receive
						// null; for example a dept of "   " comes back as "".
						if ((bool)(PBSystemFunctions.IsNull(((PBExtObject)lds.Object)[new PBString("ccy_code"), new PBUInt(1), of_firstrow(), PBBoolean.True]) | (PBSystemFunctions.Trim((PBString)((PBExtObject)lds.Object)[new PBString("ccy_code"), new PBUInt(1), of_firstrow(), PBBoolean.True]) == new PBString("")))) {
							ccyNull = new PBString("");
							as_ccy = new PBString("");
						} else {
							ccyNull = (PBString)((PBExtObject)lds.Object)[new PBString("ccy_code"), new PBUInt(1), of_firstrow(), PBBoolean.True];
							as_ccy = ccyNull;
						}

						if ((bool)(PBSystemFunctions.IsNull(((PBExtObject)lds.Object)[new PBString("dept"), new PBUInt(1), of_firstrow(), PBBoolean.True]) | (PBSystemFunctions.Trim((PBString)((PBExtObject)lds.Object)[new PBString("dept"), new PBUInt(1), of_firstrow(), PBBoolean.True]) == new PBString("")))) {
							deptNull = new PBString("");
							as_dept = new PBString("");
						} else {
							deptNull = (PBString)((PBExtObject)lds.Object)[new PBString("dept"), new PBUInt(1), of_firstrow(), PBBoolean.True];
							as_dept = deptNull;
						}

						if ((bool)(PBSystemFunctions.IsNull(((PBExtObject)lds.Object)[new PBString("cus_namee"), new PBUInt(1), of_firstrow(), PBBoolean.True]) | (PBSystemFunctions.Trim((PBString)((PBExtObject)lds.Object)[new PBString("cus_namee"), new PBUInt(1), of_firstrow(), PBBoolean.True]) == new PBString("")))) {
							cusnameNull = new PBString("");
							as_cusname = new PBString("");
						} else {
							cusnameNull = (PBString)((PBExtObject)lds.Object)[new PBString("cus_namee"), new PBUInt(1), of_firstrow(), PBBoolean.True];
							as_cusname = cusnameNull;
						}

						if ((bool)(PBSystemFunctions.IsNull(((PBExtObject)lds.Object)[new PBString("sales"), new PBUInt(1), of_firstrow(), PBBoolean.True]) | (PBSystemFunctions.Trim((PBString)((PBExtObject)lds.Object)[new PBString("sales"), new PBUInt(1), of_firstrow(), PBBoolean.True]) == new PBString("")))) {
							salesNull = new PBString("");
							as_sales = new PBString("");
						} else {
							salesNull = (PBString)((PBExtObject)lds.Object)[new PBString("sales"), new PBUInt(1), of_firstrow(), PBBoolean.True];
							as_sales = salesNull;
						}

						((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lds);
						// The datastore is destroyed on each return path of this method.
						return new PBBoolean(true);
					} else {
						// The alert for a missing customer has an empty body, so the subject line
						// alone identifies the failure.
						c__f_send_email.f_send_email(new PBString("alerts@mail.example"), new PBString("no row return customer "), new PBString(""));
						ls_ret = new PBString("error: no row return");
						((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lds);
						return new PBBoolean(false);
					}

				}

			} else {
				c__f_send_email.f_send_email(new PBString("alerts@mail.example"), new PBString("can not connect sql for customer "), new PBString(""));
				ls_ret = new PBString("error: ") + ls_ret;
				((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lds);
				return new PBBoolean(false);
			}

}


	[PBFunction("sendcomments", "string", "string", "string", "string")]
	public virtual PBBoolean sendcomments (PBString d, PBString comp, PBString u, PBString comments) {

	// Stores one comment for company comp and customer u, and returns true only after the insert
	// runs without a negative SQLCode.
	PBString ls_ret = PBString.DefaultValue;
	PBString ls_sql1 = PBString.DefaultValue;
	PBDateTime ld_datetime = PBDateTime.DefaultValue;
	PBString ls_cusname = PBString.DefaultValue;
	PBString ls_sales = PBString.DefaultValue;
	PBString ls_dept = PBString.DefaultValue;
	PBString ls_ccy = PBString.DefaultValue;

	PBDataStore lds = null;
	lds = (PBDataStore)(object)CreateInstance(typeof(PBDataStore), new object[0]);

	// comp, u and comments are all required; if any is null or blank, the method returns false
	// before connecting or querying.
	if ((bool)(PBSystemFunctions.IsNull((PBAny)comp) | (PBSystemFunctions.Trim(comp) == new PBString("")))) {
		return new PBBoolean(false);
	}
	if ((bool)(PBSystemFunctions.IsNull((PBAny)u) | (PBSystemFunctions.Trim(u) == new PBString("")))) {
		return new PBBoolean(false);
	}
	if ((bool)(PBSystemFunctions.IsNull((PBAny)comments) | (PBSystemFunctions.Trim(comments) == new PBString("")))) {
		return new PBBoolean(false);
	}

	// Combines today's date with the current time into one timestamp for the new record.
	ld_datetime = PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)PBSystemFunctions.Today()),PBSystemFunctions.Time((PBAny)PBSystemFunctions.Now()));
	ls_ret = newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
	// u is passed as the customer code, so a comment is stored only for a customer that
	// f_getcusinf can find; f_getcusinf sees the connection opened just above as already
	// connected.
	if ((bool)(f_getcusinf(d, comp, u, ref ls_sales, ref ls_dept, ref ls_ccy, ref ls_cusname) == new PBBoolean(false))) {
		return new PBBoolean(false);
	}

	// A blank department from the lookup is replaced with "admin".
	if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_dept) | (PBSystemFunctions.Trim(ls_dept) == new PBString("")))) {
					ls_dept = new PBString("admin");
	}
					
	// The timestamp is formatted as yyyy/mm/dd, so only the date goes into CreateDateTime; a
	// comment sent at 14:30 is stored with that day's date and no time.
	ls_sql1 = new PBString(" insert into SyComments (Comp_Code,CreateDateTime,CreateUser,Comments) ") +
					new PBString(" values ('") + of_sqltext(comp) +
					new PBString("','") + PBSystemFunctions.String((PBAny)ld_datetime, new PBString("yyyy/mm/dd")) +
					new PBString("','") + of_sqltext(u) +
					new PBString("','") + of_sqltext(comments) + new PBString("') ");
	
	if ((bool)((ls_ret == new PBString("1")) | (ls_ret == new PBString("Transaction already connected")))) {
		// With AutoCommit on, the insert is committed by the statement itself, without a separate
		// COMMIT.
		c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, ls_sql1.Value, c__webservice.GetCurrentApplication().sqlca);
		// Only a negative SQLCode counts as failure, so 0 and 100 both return true.
		if ((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < (PBLong)new PBInt(0))) {
			return new PBBoolean(false);
		}
		return new PBBoolean(true);
	} else {
		ls_ret = new PBString("error: ") + ls_ret;
		return new PBBoolean(false);
	}

}


	[PBFunction("history", "string", "string", "string", "string", "string")]
	public virtual PBString history (PBString d, PBString comp, PBString u, PBString s, PBString e) {
			
			// Returns the customer's order lines as XML, or a string starting with "error: " in
			// the same return value.
			PBString ls_error = PBString.DefaultValue, ls_ret;
			PBString ls_XML;
			PBLong ll_rows;

			PBDateTime ld_from	= PBDateTime.DefaultValue;
			PBDateTime ld_to	= PBDateTime.DefaultValue;

			PBDataStore lds = null;
			
			// The range starts at 00:00:00 on date s. It ends now unless e is given, in which case
			// it ends at 23:59:59 on date e; s and e on the same day therefore cover that whole
			// day.
			ld_from = PBSystemFunctions.DateTime(PBSystemFunctions.Date(s), PBSystemFunctions.Time(new PBString("00:00:00")));
			ld_to = PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)PBSystemFunctions.Today()), PBSystemFunctions.Time((PBAny)PBSystemFunctions.Now()));
			if (!(bool)(PBSystemFunctions.IsNull((PBAny)e) | (PBSystemFunctions.Trim(e) == new PBString("")))) {
				ld_to = PBSystemFunctions.DateTime(PBSystemFunctions.Date(e), PBSystemFunctions.Time(new PBString("23:59:59")));
			}
			lds = (PBDataStore)(object)CreateInstance(typeof(PBDataStore), new object[0]);
			
			ls_ret = newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
			
			// DISTINCT merges identical order lines, and Stop = 0 limits the result to rows whose
			// Stop flag is zero.
			PBString ls_sql = new PBString(" SELECT DISTINCT ProductID, Description, Qty, Price, OrderDate, Order_NO") + new PBString(" FROM v_apps_yourhistory WITH (nolock)") + new PBString(" WHERE (Comp_code = '") + of_sqltext(comp) + new PBString("')") + new PBString(" AND (cus_code = '") + of_sqltext(u) + new PBString("')") + new PBString(" AND (OrderDate >='") + PBSystemFunctions.String((PBAny)ld_from) + new PBString("')") + new PBString(" AND (OrderDate <= '") + PBSystemFunctions.String((PBAny)ld_to) + new PBString("')") + new PBString(" AND (Stop = 0) ");
			// Only "1" is accepted here, so "Transaction already connected" is returned as "error:
			// Transaction already connected", unlike in the two methods above.
			if ((bool)(ls_ret == new PBString("1"))) {
				lds.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_error));
				lds.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
				ll_rows = lds.Retrieve();
				if ((bool)(ll_rows > (PBLong)new PBInt(0))) {
					// The 6 passed to wf_data equals the number of columns in the select list.
					ls_XML = lds.Describe(new PBString("datawindow.data.XML"));
					ls_XML = wf_data(ls_XML, new PBLong(6));
				} else {
					// An empty result comes back as an error string rather than an empty XML
					// document.
					ls_XML = new PBString("error: no row return");
				}

			} else {
				ls_XML = new PBString("error: ") + ls_ret;
			}
			
			((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lds);
			return ls_XML;

}


	/// <summary>
	/// Builds the one-element row list {1} used to index the DataWindow Object property, which
	/// reads column values from row 1.
	/// </summary>
	private static PBArray of_firstrow () {
		PBLong[] rows = new PBLong[1];
		rows[0] = (PBLong)new PBInt(1);
		return (PBArray)new PBUnboundedLongArray(rows);
	}

	/// <summary>
	/// Doubles each single quote so the value can sit inside a single-quoted SQL literal, for
	/// example O'Neil becomes O''Neil; a null value is returned unchanged.
	/// </summary>
	private static PBString of_sqltext (PBString value) {
		if ((object)value == null || value.Value == null) {
			return value;
		}
		return new PBString(value.Value.Replace("'", "''"));
	}

}
