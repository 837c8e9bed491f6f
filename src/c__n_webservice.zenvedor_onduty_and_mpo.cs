/*
 * Exposes web-service functions over one shared application transaction (sqlca), which each
 * function connects first through newconnectdb using the d argument. zenvedoronduty writes one
 * on-duty row, and the select functions read rows. Each reader follows the same steps in order:
 * build the SQL text, compile it into a grid DataStore with SyntaxFromSQL, bind it to sqlca,
 * retrieve, then pass the XML data and the column count to wf_data. A failure yields text starting
 * with "error: ". Every value placed inside SQL quotes passes through of_sqlliteral, and the paged
 * queries escape their filter text twice.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{
	/// <summary>
	/// Returns false without touching the database when comp or u is null or blank. Otherwise it
	/// returns true only after a connected insert leaves SQLCode at 0.
	/// </summary>
	[PBFunction("zenvedoronduty", new[] { "string", "string", "string", "string", "string", "string", "string" }, PBModifier.NoModifier, PBFunctionType.Function)]
	public virtual PBBoolean zenvedoronduty(PBString d, PBString comp, PBString u, PBString emp, PBString car, PBString license, PBString mac)
	{
		PBString ls_message = default(PBString);
		PBDateTime ldt_currtime = default(PBDateTime);
		if ((bool)(PBSystemFunctions.IsNull(comp) | PBSystemFunctions.Trim(comp) == new PBString("")))
		{
			return new PBBoolean(false);
		}
		else if ((bool)(PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim(u) == new PBString("")))
		{
			return new PBBoolean(false);
		}
		else
		{
			// Joins today's date with the current time into one value. That value fills both
			// OnDutyDateTime and CreateDateTime, so the two columns of a new row always match.
			ldt_currtime = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));
			ls_message = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
			// Both a fresh connection ("1") and an already open one count as success here. The
			// select functions accept only "1".
			if ((bool)(ls_message == (PBString)"1" | ls_message == (PBString)"Transaction already connected"))
			{
				// Gets the runtime handle of the current session, which PBSQL.Insert needs as its
				// first argument.
				nint rtThis = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
				IPBValue[] pbValues = new IPBValue[8];
				pbValues[0] = comp;
				pbValues[1] = ldt_currtime;
				pbValues[2] = emp;
				pbValues[3] = car;
				pbValues[4] = license;
				pbValues[5] = mac;
				pbValues[6] = u;
				pbValues[7] = ldt_currtime;
				// The nine text pieces alternate with the eight values, so values[i] sits between
				// piece i and piece i+1. emp therefore goes into UserId and u into CreateUser, and
				// the closing piece sets Flag to the literal 1.
				DBStatement sQL = new DBStatement(new[] { "insert into MsZenveDorOnDuty (Comp_Code,OnDutyDateTime,UserId,Car,CarLicense,MACAddress,CreateUser,CreateDateTime,Flag) "
    + "  VALUES (", ",", ",", ",", ",", ",", ",", ",1)" }, pbValues);
				// Holds the same eight values in the same order; this copy is the array handed to
				// PBSQL.Insert for binding.
				IPBValue[] pbValues2 = new IPBValue[8];
				pbValues2[0] = comp;
				pbValues2[1] = ldt_currtime;
				pbValues2[2] = emp;
				pbValues2[3] = car;
				pbValues2[4] = license;
				pbValues2[5] = mac;
				pbValues2[6] = u;
				pbValues2[7] = ldt_currtime;
				// The insert result is checked, so true means the record was saved.
				PBSQL.Insert(rtThis, sQL, pbValues2, c__webservice.GetCurrentApplication().sqlca);
				// Any nonzero SQLCode reports failure, whether the insert failed or there was no
				// row.
				if ((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))
				{
					return new PBBoolean(false);
				}
				return new PBBoolean(true);
			}
			else
			{
				return new PBBoolean(false);
			}
		}
	}

	/// <summary>
	/// Lists today's on-duty rows for one company and car. It returns wf_data output for the three
	/// selected columns, or an "error: " message when the connection fails or no rows come back.
	/// </summary>
	[PBFunction("zenvedorselectonduty", new[] { "string", "string", "string", "string" }, PBModifier.NoModifier, PBFunctionType.Function)]
	public virtual PBString zenvedorselectonduty(PBString d, PBString comp, PBString u, PBString car)
	{
		PBString ls_message = default(PBString);
		PBString ls_data = default(PBString);
		PBString err = default(PBString);
		PBString ls_sql = default(PBString);
		PBDate ldt_date = default(PBDate);
		PBLong rowCount = default(PBLong);
		PBDataStore dsapps = null;
		dsapps = (PBDataStore)CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));
		if ((bool)(PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim(u) == new PBString("")))
		{
			u = new PBString("");
		}
		// A blank or null car becomes "", so the filter then matches only rows whose Car is an
		// empty string.
		if ((bool)(PBSystemFunctions.IsNull(car) | PBSystemFunctions.Trim(car) == new PBString("")))
		{
			car = new PBString("");
		}
		ldt_date = PBSystemFunctions.Date(PBSystemFunctions.Today());
		ls_message = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// The CASE turns flag 0 into one label and every other flag value into the other.
		// Converting OnDutyDateTime through style 101 text and back to DateTime drops its time
		// part, so the comparison matches any time on the current day.
		ls_sql = new PBString(" SELECT OnDutyDateTime,UserId, (case when flag = 0 then '下班' else '上班' end) as Flag ") + " FROM MsZenveDorOnDuty WITH (nolock) WHERE Comp_code = '" + of_sqlliteral(comp) + "' AND "
 + "Car = '" + of_sqlliteral(car) + "'"
 + " AND Convert(DateTime, Convert(VarChar, OnDutyDateTime, 101))='" + PBSystemFunctions.String(ldt_date, "yyyy/mm/dd") + "' Order by Flag Desc ";
		if ((bool)(ls_message == (PBString)"1"))
		{
			// err receives any error text from SyntaxFromSQL. The format string only sets the grid
			// style and column font for the generated definition.
			dsapps.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref err));
			dsapps.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			// Retrieve returns -1 on failure, so the test below treats both a failure and zero
			// rows as "no row return".
			rowCount = dsapps.Retrieve();
			if ((bool)(rowCount > (PBLong)new PBInt(0)))
			{
				ls_data = dsapps.Describe(new PBString("datawindow.data.xml"));
				// The 3 matches the three columns in the SELECT list.
				ls_message = wf_data(ls_data, new PBLong(3));
			}
			else
			{
				ls_message = new PBString("error: no row return");
			}
		}
		else
		{
			ls_message = new PBString("error: ") + ls_message;
		}
		// Every branch above falls through to here, so the DataStore is destroyed on every path
		// before returning.
		PBSession.CurrentSession.DestroyObject(dsapps);
		return ls_message;
	}

	/// <summary>
	/// Pages through AppsMpoHd by calling dbo.Pagination with positional string arguments. The
	/// optional search narrows results to MpoNo values containing that text.
	/// </summary>
	[PBFunction("selectmpohd", new[] { "string", "string", "string", "string", "string", "string" }, PBModifier.NoModifier, PBFunctionType.Function)]
	public virtual PBString selectmpohd(PBString d, PBString comp, PBString u, PBString search, PBString page, PBString pagesize)
	{
		PBString ls_message = default(PBString);
		PBString ls_data = default(PBString);
		PBString err = default(PBString);
		PBString ls_sql = default(PBString);
		PBLong rowCount = default(PBLong);
		PBDataStore dsapps = null;
		PBString ls_table = default(PBString);
		PBString ls_column = default(PBString);
		PBString ls_orderby = default(PBString);
		PBString ls_where = default(PBString);
		PBString pg_rows = default(PBString);
		PBString ls_extra = default(PBString);
		PBString ls_proc = default(PBString);
		PBString pg_size = default(PBString);
		dsapps = (PBDataStore)CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));
		if ((bool)(PBSystemFunctions.IsNull(ls_message)))
		{
			ls_message = new PBString("");
		}
		if ((bool)(PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim(u) == new PBString("")))
		{
			u = new PBString("");
		}
		if ((bool)(PBSystemFunctions.IsNull(search) | PBSystemFunctions.Trim(search) == new PBString("")))
		{
			search = new PBString("");
		}
		// The connection is attempted before the SQL is built, but its result is checked only
		// after the SQL text is ready.
		ls_message = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		ls_proc = new PBString(" dbo.Pagination ");
		ls_column = new PBString("  MpoNo, MpoDate, SuppCode, EngName, ShipDate, TtlMpoAmt, Payment, Ccy, Rate, Incharge ");
		ls_orderby = new PBString(" MpoNo,MpoDate Desc ");
		ls_table = new PBString("AppsMpoHd");
		// pg_size and pg_rows are fixed at 10000 whatever the caller passes. The caller's page and
		// pagesize travel as separate arguments.
		pg_size = new PBString("10000");
		pg_rows = new PBString("10000");
		ls_extra = new PBString("");
		if ((bool)(PBSystemFunctions.IsNull(search) | PBSystemFunctions.Trim(search) == new PBString("")))
		{
			ls_where = new PBString("");
		}
		else
		{
			// The filter is escaped twice because it sits inside the outer quoted argument.
			// Example: search abc gives the argument text  MpoNo Like ''%abc%'' , which the outer
			// literal turns into  MpoNo Like '%abc%' . For O'B, the first escape gives O''B and
			// the second gives O''''B, so the procedure receives O''B, still a valid literal.
			ls_where = new PBString(" MpoNo Like ''%") + of_sqlliteral(of_sqlliteral(search)) + "%'' ";
		}
		// Argument order is page, pagesize, table, columns, order by, where, pg_size, pg_rows,
		// extra. Each is wrapped in single quotes, and only page and pagesize are escaped here.
		ls_sql = new PBString("execute  ") + ls_proc
+ " '" + of_sqlliteral(page) + "',"
+ "'" + of_sqlliteral(pagesize) + "',"
+ "'" + ls_table + "',"
+ "'" + ls_column + "',"
+ "'" + ls_orderby + "',"
+ "'" + ls_where + "',"
+ "'" + pg_size + "',"
+ "'" + pg_rows + "',"
+ "'" + ls_extra + "' ";
		if ((bool)(ls_message == (PBString)"1"))
		{
			dsapps.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref err));
			dsapps.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			rowCount = dsapps.Retrieve();
			// The count from RowCount replaces Retrieve's return value. A failed retrieve
			// therefore shows up as 0 rows rather than -1.
			rowCount = dsapps.RowCount();
			if ((bool)(rowCount > (PBLong)new PBInt(0)))
			{
				ls_data = dsapps.Describe(new PBString("datawindow.data.XML"));
				// The 10 matches the ten names in ls_column.
				ls_message = wf_data(ls_data, new PBLong(10));
			}
			else
			{
				ls_message = new PBString("error: no row return");
			}
		}
		else
		{
			ls_message = new PBString("error: ") + ls_message;
		}
		PBSession.CurrentSession.DestroyObject(dsapps);
		return ls_message;
	}

	/// <summary>
	/// Works like selectmpohd over AppsCost, matching search against Description and returning
	/// fourteen columns.
	/// </summary>
	[PBFunction("selectordercost", new[] { "string", "string", "string", "string", "string", "string" }, PBModifier.NoModifier, PBFunctionType.Function)]
	public virtual PBString selectordercost(PBString d, PBString comp, PBString u, PBString search, PBString page, PBString pagesize)
	{
		PBString ls_message = default(PBString);
		PBString ls_data = default(PBString);
		PBString err = default(PBString);
		PBString ls_sql = default(PBString);
		PBLong rowCount = default(PBLong);
		PBDataStore dsapps = null;
		PBString ls_table = default(PBString);
		PBString ls_column = default(PBString);
		PBString ls_orderby = default(PBString);
		PBString ls_where = default(PBString);
		PBString pg_rows = default(PBString);
		PBString ls_extra = default(PBString);
		PBString ls_proc = default(PBString);
		PBString pg_size = default(PBString);
		dsapps = (PBDataStore)CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));
		if ((bool)(PBSystemFunctions.IsNull(ls_message)))
		{
			ls_message = new PBString("");
		}
		if ((bool)(PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim(u) == new PBString("")))
		{
			// A blank or null user falls back to "admin" here, while the other functions fall back
			// to "".
			u = new PBString("admin");
		}
		if ((bool)(PBSystemFunctions.IsNull(search) | PBSystemFunctions.Trim(search) == new PBString("")))
		{
			search = new PBString("");
		}
		ls_message = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		ls_proc = new PBString(" dbo.Pagination ");
		ls_column = new PBString(" QuotNo, QuotDate, Ccy, Rate, CustCode, StyleNo, Description, Version, VersionDate, QuotedPx_Pc, FabricCost, TrimCost, CMCost, OthersCost ");
		ls_orderby = new PBString(" QuotNo, QuotDate desc ");
		ls_table = new PBString("AppsCost");
		pg_size = new PBString("10000");
		pg_rows = new PBString("10000");
		ls_extra = new PBString("");
		// Only a trim test is needed because a null search was already replaced with "" above.
		if ((bool)(PBSystemFunctions.Trim(search) == new PBString("")))
		{
			ls_where = new PBString("");
		}
		else
		{
			// This uses the same double escaping and doubled quotes as the MpoNo filter in
			// selectmpohd.
			ls_where = new PBString(" Description like  ''%") + of_sqlliteral(of_sqlliteral(search)) + "%'' ";
		}
		ls_sql = new PBString("execute  ") + ls_proc
+ " '" + of_sqlliteral(page) + "'," + "'" + of_sqlliteral(pagesize) + "'," + "'" + ls_table + "'," + "'" + ls_column + "',"
+ "'" + ls_orderby + "'," + "'" + ls_where + "',"
+ "'" + pg_size + "',"
+ "'" + pg_rows + "'," + "'" + ls_extra + "' ";
		if ((bool)(ls_message == (PBString)"1"))
		{
			dsapps.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref err));
			dsapps.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			rowCount = dsapps.Retrieve();
			rowCount = dsapps.RowCount();
			if ((bool)(rowCount > (PBLong)new PBInt(0)))
			{
				ls_data = dsapps.Describe(new PBString("datawindow.data.XML"));
				// The 14 matches the fourteen names in ls_column.
				ls_message = wf_data(ls_data, new PBLong(14));
			}
			else
			{
				ls_message = new PBString("error: no row return");
			}
		}
		else
		{
			ls_message = new PBString("error: ") + ls_message;
		}
		PBSession.CurrentSession.DestroyObject(dsapps);
		return ls_message;
	}

	/// <summary>
	/// Pages through the AppsMpoDet detail rows of one MPO, always filtering on an exact MpoNo
	/// match.
	/// </summary>
	[PBFunction("selectmpodet", new[] { "string", "string", "string", "string", "string", "string" }, PBModifier.NoModifier, PBFunctionType.Function)]
	public virtual PBString selectmpodet(PBString d, PBString comp, PBString u, PBString mpono, PBString page, PBString pagesize)
	{
		PBString ls_message = default(PBString);
		PBString ls_data = default(PBString);
		PBString err = default(PBString);
		PBString ls_sql = default(PBString);
		PBLong rowCount = default(PBLong);
		PBDataStore dsapps = null;
		PBString ls_table = default(PBString);
		PBString ls_column = default(PBString);
		PBString ls_orderby = default(PBString);
		PBString ls_where = default(PBString);
		PBString pg_rows = default(PBString);
		PBString ls_extra = default(PBString);
		PBString ls_proc = default(PBString);
		PBString pg_size = default(PBString);
		dsapps = (PBDataStore)CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));
		if ((bool)(PBSystemFunctions.IsNull(ls_message)))
		{
			ls_message = new PBString("");
		}
		if ((bool)(PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim(u) == new PBString("")))
		{
			u = new PBString("");
		}
		ls_message = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		ls_proc = new PBString(" dbo.Pagination ");
		ls_column = new PBString("  MpoNo, MatCode, MatDesc, TempMat, Color, ColorCode, ChnColor, Sizes, Qty, UPx ");
		ls_orderby = new PBString(" MpoNo,MatCode ");
		ls_table = new PBString("AppsMpoDet");
		pg_size = new PBString("10000");
		pg_rows = new PBString("10000");
		ls_extra = new PBString("");
		// mpono is not checked for blanks, so an empty value filters on MpoNo equal to an empty
		// string. It is escaped twice for the same nesting reason as the search filters.
		ls_where = new PBString(" MpoNo=") + " ''" + of_sqlliteral(of_sqlliteral(mpono)) + "'' ";
		ls_sql = new PBString("execute  ") + ls_proc + " '" + of_sqlliteral(page) + "'," + "'" + of_sqlliteral(pagesize) + "'," + "'" + ls_table + "'," + "'" + ls_column + "'," + "'" + ls_orderby + "'," + "'" + ls_where + "'," + "'" + pg_size + "'," + "'" + pg_rows + "'," + "'" + ls_extra + "' ";
		if ((bool)(ls_message == (PBString)"1"))
		{
			dsapps.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref err));
			dsapps.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			rowCount = dsapps.Retrieve();
			rowCount = dsapps.RowCount();
			if ((bool)(rowCount > (PBLong)new PBInt(0)))
			{
				ls_data = dsapps.Describe(new PBString("datawindow.data.XML"));
				// The 10 matches the ten detail columns in ls_column.
				ls_message = wf_data(ls_data, new PBLong(10));
			}
			else
			{
				ls_message = new PBString("error: no row return");
			}
		}
		else
		{
			ls_message = new PBString("error: ") + ls_message;
		}
		PBSession.CurrentSession.DestroyObject(dsapps);
		return ls_message;
	}

	/// <summary>
	/// Doubles every single quote so the value can sit inside a SQL string literal; for example,
	/// a'b becomes a''b. A null input is returned unchanged.
	/// </summary>
	private PBString of_sqlliteral(PBString as_value)
	{
		if ((bool)(PBSystemFunctions.IsNull(as_value)))
		{
			return as_value;
		}
		return new PBString(as_value.ToString().Replace("'", "''"));
	}
}
