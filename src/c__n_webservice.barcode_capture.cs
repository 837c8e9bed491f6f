public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject
{
	#region Class Function Declarations

	[Sybase.PowerBuilder.PBFunction("selectsampleorderbyproduct", new string[7] {"string", "string", "string", "string", "string", "string", "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBString selectsampleorderbyproduct(Sybase.PowerBuilder.PBString d , Sybase.PowerBuilder.PBString comp , Sybase.PowerBuilder.PBString c , Sybase.PowerBuilder.PBString s , Sybase.PowerBuilder.PBString search , Sybase.PowerBuilder.PBString page , Sybase.PowerBuilder.PBString pagesize )
	{
		Sybase.PowerBuilder.PBString rs = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString sValue = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString sErrMsg = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_row;
		// The datastore is created before the connection is attempted, and every path through this
		// method reaches the DestroyObject call after the if/else, so the datastore is released
		// whether the query runs or not.
		Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ds_one = null;
		Sybase.PowerBuilder.PBString ls_sqlselect;
		Sybase.PowerBuilder.PBString ls_sqlorder;
		Sybase.PowerBuilder.PBString ls_tablename;
		Sybase.PowerBuilder.PBString ls_wherecondition;
		Sybase.PowerBuilder.PBString ls_sqlprefix;
		Sybase.PowerBuilder.PBString ls_page;
		Sybase.PowerBuilder.PBString ls_pagesize;
		Sybase.PowerBuilder.PBString ls_left;

		ds_one = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(rs))
		{
			rs = new Sybase.PowerBuilder.PBString("");
		}
		// In PowerBuilder, joining a null string with other text gives null. Null or blank c and s
		// are therefore turned into empty text here, so the comparison with "admin" and the WHERE
		// text built below never become null.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(c) || Sybase.PowerBuilder.PBSystemFunctions.Trim(c) == new Sybase.PowerBuilder.PBString(""))
		{
			c = new Sybase.PowerBuilder.PBString("");
		}
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s) || Sybase.PowerBuilder.PBSystemFunctions.Trim(s) == new Sybase.PowerBuilder.PBString(""))
		{
			s = new Sybase.PowerBuilder.PBString("");
		}
		// Each single quote becomes four quotes. The WHERE condition is itself written inside a
		// single-quoted argument of the execute statement, where each pair reads back as one
		// quote. A style number O'Neil therefore arrives in the condition text as O''Neil,
		// matching the '' that wrap the value in the condition.
		s = EscapeSqlQuotes(s, "''''");
		search = EscapeSqlQuotes(search, "''''");
		// Page numbers are passed through Dec and back to text, so the execute statement receives
		// the string form of a decimal rather than the caller's raw text; for example "007"
		// becomes "7".
		page = ToNumberText(page);
		pagesize = ToNumberText(pagesize);

		// Only a result of exactly "1" lets the query run. Any other value is passed back to the
		// caller behind "error: ".
		rs = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca,d);
		// These pieces become the quoted arguments of the execute statement built below: table,
		// column list, sort order and the trailing fixed values.
		ls_sqlprefix = new Sybase.PowerBuilder.PBString(" dbo.Pagination ");
		ls_sqlselect = new Sybase.PowerBuilder.PBString(" StyleNo, Description, JobNo, JobDate, SampleType, CreateUser ");
		ls_sqlorder = new Sybase.PowerBuilder.PBString(" StyleNo,JobNo Desc ");
		ls_tablename = new Sybase.PowerBuilder.PBString("AppSampleView");
		ls_pagesize = new Sybase.PowerBuilder.PBString("10000");
		ls_page = new Sybase.PowerBuilder.PBString("10000");
		ls_left = new Sybase.PowerBuilder.PBString("");
		// Both branches match rows on StyleNo. A non-blank search adds a KeySearch LIKE '%…%'
		// filter on top.
		if (c == new Sybase.PowerBuilder.PBString("admin"))
		{
			// With no search text, the condition is only StyleNo= ''value''. Inside the outer
			// quoted argument this reads as StyleNo= 'value'.
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(search) || Sybase.PowerBuilder.PBSystemFunctions.Trim(search) == new Sybase.PowerBuilder.PBString(""))//查找值為空
			{
				ls_wherecondition = new Sybase.PowerBuilder.PBString(" StyleNo=") + new Sybase.PowerBuilder.PBString(" ''") + s + new Sybase.PowerBuilder.PBString("'' ");
			}
			else
			{
				// For s "ABC" and search "red", the condition is StyleNo= ''ABC''  AND KeySearch
				// Like ''%red%''.
				ls_wherecondition = new Sybase.PowerBuilder.PBString(" StyleNo=") + new Sybase.PowerBuilder.PBString(" ''") + s + new Sybase.PowerBuilder.PBString("'' ") + new Sybase.PowerBuilder.PBString(" AND KeySearch Like ''%") + search + new Sybase.PowerBuilder.PBString("%'' ");
			}
		}
		else
		{

			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(search) || Sybase.PowerBuilder.PBSystemFunctions.Trim(search) == new Sybase.PowerBuilder.PBString(""))
			{
				ls_wherecondition = new Sybase.PowerBuilder.PBString(" StyleNo=") + new Sybase.PowerBuilder.PBString(" ''") + s + new Sybase.PowerBuilder.PBString("'' ");
			}
			else
			{
				ls_wherecondition = new Sybase.PowerBuilder.PBString(" StyleNo=") + new Sybase.PowerBuilder.PBString(" ''") + s + new Sybase.PowerBuilder.PBString("'' ") + new Sybase.PowerBuilder.PBString(" AND KeySearch Like ''%") + search + new Sybase.PowerBuilder.PBString("%'' ");
			}
		}
		// Builds execute dbo.Pagination with nine quoted arguments in this order: page, pagesize,
		// table, column list, order, condition, ls_pagesize, ls_page, ls_left. For page 1 and
		// pagesize 20 it starts execute  dbo.Pagination '1','20','AppSampleView',… and ends
		// …,'10000','10000',''.
		ls_sql = new Sybase.PowerBuilder.PBString("execute  ") + ls_sqlprefix + new Sybase.PowerBuilder.PBString(" '") + page + new Sybase.PowerBuilder.PBString("','") + pagesize + new Sybase.PowerBuilder.PBString("','") + ls_tablename + new Sybase.PowerBuilder.PBString("','") + ls_sqlselect + new Sybase.PowerBuilder.PBString("','") + ls_sqlorder + new Sybase.PowerBuilder.PBString("','") + ls_wherecondition + new Sybase.PowerBuilder.PBString("','") + ls_pagesize + new Sybase.PowerBuilder.PBString("','") + ls_page + new Sybase.PowerBuilder.PBString("','") + ls_left + new Sybase.PowerBuilder.PBString("' ");
		if (rs == new Sybase.PowerBuilder.PBString("1"))
		{
			// SyntaxFromSQL turns the execute statement into grid DataWindow syntax, writing any
			// error text into sErrMsg. Create then gives the datastore that definition.
			ds_one.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql,new Sybase.PowerBuilder.PBString("style(type=grid),column(font.facename='arial',font.size=60))"),ref sErrMsg));
			// The transaction must be attached before Retrieve, or the datastore has no connection
			// to fetch through.
			ds_one.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			ll_row = ds_one.Retrieve();
			// RowCount overwrites the value returned by Retrieve, so the branch below tests the
			// number of rows actually held rather than the retrieve status.
			ll_row = ds_one.RowCount();
			if (ll_row > new Sybase.PowerBuilder.PBInt(0))
			{
				// Describe of datawindow.data.XML exports every retrieved row as XML text, which
				// is then handed to wf_data together with 6.
				sValue = ds_one.Describe(new Sybase.PowerBuilder.PBString("datawindow.data.XML"));
				rs = wf_data(sValue,new Sybase.PowerBuilder.PBInt(6));
			}
			else
			{
				rs = new Sybase.PowerBuilder.PBString("error: no row return");
			}
		}
		else
		{
			rs = new Sybase.PowerBuilder.PBString("error: ") + rs;
		}
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(ds_one);
		return rs;
	}

	[Sybase.PowerBuilder.PBFunction("capturebarcode", new string[5] {"string", "string", "string", "string", "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBString capturebarcode(Sybase.PowerBuilder.PBString d , Sybase.PowerBuilder.PBString c , Sybase.PowerBuilder.PBString u , Sybase.PowerBuilder.PBString dnno , Sybase.PowerBuilder.PBString barcode )
	{
		Sybase.PowerBuilder.PBString ls_dnno = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_barcode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_order = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBInt li_state = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBString ls_grnid = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBDecimal ld_qty = new Sybase.PowerBuilder.PBDecimal(new decimal(0));
		Sybase.PowerBuilder.IPBValue[] lv_order;
		Sybase.PowerBuilder.IPBValue[] lv_detail;

		// The checks run in a fixed order: c, u, barcode, then dnno. The first blank or null value
		// decides which message is returned, and no database work happens before all four pass.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(c) || Sybase.PowerBuilder.PBSystemFunctions.Trim(c) == new Sybase.PowerBuilder.PBString(""))
		{
			return new Sybase.PowerBuilder.PBString("please select company first");
		}
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(u) || Sybase.PowerBuilder.PBSystemFunctions.Trim(u) == new Sybase.PowerBuilder.PBString(""))
		{
			return new Sybase.PowerBuilder.PBString("please login first");
		}
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(barcode) || Sybase.PowerBuilder.PBSystemFunctions.Trim(barcode) == new Sybase.PowerBuilder.PBString(""))
		{
			return new Sybase.PowerBuilder.PBString("please capture barcode");
		}
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(dnno) || Sybase.PowerBuilder.PBSystemFunctions.Trim(dnno) == new Sybase.PowerBuilder.PBString(""))
		{
			return new Sybase.PowerBuilder.PBString("please capture DN No first");
		}
		ls_barcode = barcode;
		ls_dnno = dnno;
		// The connection is opened with d before both lookups, and both use the same application
		// SQLCA.
		this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca,d);

		// The Select writes its results into this array. The values are read back from positions 0
		// and 1 afterwards rather than from the locals used to seed it.
		lv_order = new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)li_state, (Sybase.PowerBuilder.IPBValue)ls_order };
		// The text pieces alternate with the inputs: three pieces around two inputs give where
		// comp_code = c and order_no = dnno.
		ExecuteSelectInto(
			new string[] { "select State,Order_No  from StockIoH where comp_code = ", " and order_no = ", " " },
			new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)c, (Sybase.PowerBuilder.IPBValue)ls_dnno },
			lv_order,
			new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Int, Sybase.PowerBuilder.PBDataType.String });
		li_state = (Sybase.PowerBuilder.PBInt)(object)lv_order[0];
		ls_order = (Sybase.PowerBuilder.PBString)(object)lv_order[1];
		// An empty or null Order_No means no header row matched c and dnno, so the barcode lookup
		// is not attempted.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_order) || Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_order) == new Sybase.PowerBuilder.PBString(""))
		{
			return new Sybase.PowerBuilder.PBString("ERROR --- Can not found order no,please scan order no again");
		}

		lv_detail = new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)ls_grnid, (Sybase.PowerBuilder.IPBValue)(object)ld_qty };
		// Looks for a detail row whose grnid equals the scanned barcode within the same order. Top
		// (1) means only one row's Qty is returned even if several rows match.
		ExecuteSelectInto(
			new string[] { "select Top (1)GRNID,Qty  from StockIoD with (nolock)   where comp_code = ", " and grnid = ", " and order_no = ", " " },
			new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)c, (Sybase.PowerBuilder.IPBValue)ls_barcode, (Sybase.PowerBuilder.IPBValue)ls_dnno },
			lv_detail,
			new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Decimal });
		ls_grnid = (Sybase.PowerBuilder.PBString)(object)lv_detail[0];
		ld_qty = (Sybase.PowerBuilder.PBDecimal)(object)lv_detail[1];
		// A null, zero or negative quantity is reported as 0. For example, -3 comes back as "0",
		// while 12.5 comes back as "12.5".
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ld_qty) || ld_qty <= new Sybase.PowerBuilder.PBDecimal(new decimal(0)))
		{
			ld_qty.AssignFrom(new Sybase.PowerBuilder.PBDecimal(new decimal(0)));
		}
		// The barcode check runs after the quantity is clamped. A missing detail row still returns
		// the error text, never "0".
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_grnid) || Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_grnid) == new Sybase.PowerBuilder.PBString(""))
		{
			return new Sybase.PowerBuilder.PBString("ERROR --- This order no can not found this barcode");
		}
		// Success returns only the quantity text. Failures are plain messages, either "please …"
		// or starting with "ERROR ---".
		return Sybase.PowerBuilder.PBSystemFunctions.String(ld_qty);
	}

	[Sybase.PowerBuilder.PBFunction("updatebarcodeqty", new string[6] {"string", "string", "string", "string", "string", "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBString updatebarcodeqty(Sybase.PowerBuilder.PBString d , Sybase.PowerBuilder.PBString c , Sybase.PowerBuilder.PBString u , Sybase.PowerBuilder.PBString dnno , Sybase.PowerBuilder.PBString barcode , Sybase.PowerBuilder.PBString qty )
	{
		Sybase.PowerBuilder.PBString ls_dnno = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_barcode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_grnid = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBDecimal ld_backqty = new Sybase.PowerBuilder.PBDecimal(new decimal(0));
		Sybase.PowerBuilder.PBDateTime ls_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.IPBValue[] lv_detail;
		Sybase.PowerBuilder.IPBValue[] lv_update;
		Sybase.PowerBuilder.DB.DBStatement lst_update;
		System.IntPtr rtThis;

		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(c) || Sybase.PowerBuilder.PBSystemFunctions.Trim(c) == new Sybase.PowerBuilder.PBString(""))
		{
			return new Sybase.PowerBuilder.PBString("please select company first");
		}
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(u) || Sybase.PowerBuilder.PBSystemFunctions.Trim(u) == new Sybase.PowerBuilder.PBString(""))
		{
			return new Sybase.PowerBuilder.PBString("please login first");
		}
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(barcode) || Sybase.PowerBuilder.PBSystemFunctions.Trim(barcode) == new Sybase.PowerBuilder.PBString(""))
		{
			return new Sybase.PowerBuilder.PBString("please capture barcode");
		}
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(dnno) || Sybase.PowerBuilder.PBSystemFunctions.Trim(dnno) == new Sybase.PowerBuilder.PBString(""))
		{
			return new Sybase.PowerBuilder.PBString("please capture DN No first");
		}
		// A missing quantity is treated as "0", so Dec below always receives text.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(qty) || Sybase.PowerBuilder.PBSystemFunctions.Trim(qty) == new Sybase.PowerBuilder.PBString(""))
		{
			qty = new Sybase.PowerBuilder.PBString("0");
		}

		ls_barcode = barcode;
		ls_dnno = dnno;
		this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca,d);
		// Dec converts the quantity text to the decimal written to the qty column.
		ld_backqty.AssignFrom(Sybase.PowerBuilder.PBSystemFunctions.Dec(qty));
		// The stamp joins today's date with the current time of day, giving one datetime for
		// Lst_Date.
		ls_time = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Today()),Sybase.PowerBuilder.PBSystemFunctions.Time(Sybase.PowerBuilder.PBSystemFunctions.Now()));

		// The existence check runs before the update, so an unknown barcode or order returns an
		// error instead of an update that touches no rows.
		lv_detail = new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)ls_grnid };
		ExecuteSelectInto(
			new string[] { "select Top (1)GRNID  from StockIoD with (nolock)   where comp_code = ", " and grnid = ", " and order_no = ", " " },
			new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)c, (Sybase.PowerBuilder.IPBValue)ls_barcode, (Sybase.PowerBuilder.IPBValue)ls_dnno },
			lv_detail,
			new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String });
		ls_grnid = (Sybase.PowerBuilder.PBString)(object)lv_detail[0];
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_grnid) || Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_grnid) == new Sybase.PowerBuilder.PBString(""))
		{
			return new Sybase.PowerBuilder.PBString("ERROR --- This order no can not found this barcode,can not update back qty");
		}

		// The session's runtime handle is passed to each of the Update, Rollback and Commit calls
		// below.
		rtThis = ((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
		// The order of these values must match the placeholders: qty, Lst_Date, UserBy, then
		// comp_code, grnid and order_no in the WHERE clause. Seven text pieces surround six
		// values.
		lv_update = new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)ld_backqty, (Sybase.PowerBuilder.IPBValue)(object)ls_time, (Sybase.PowerBuilder.IPBValue)u, (Sybase.PowerBuilder.IPBValue)c, (Sybase.PowerBuilder.IPBValue)ls_barcode, (Sybase.PowerBuilder.IPBValue)ls_dnno };
		// Besides the quantity, the update sets LockCaptureGRN to 'Y' and records the time and the
		// value of u. It has no Top, so every row matching all three keys is updated.
		lst_update = new Sybase.PowerBuilder.DB.DBStatement(
			new string[] { "update StockIoD set qty = ", ",LockCaptureGRN ='Y',Lst_Date = ", ",UserBy = ", " where comp_code = ", " and grnid = ", " and order_no = ", " " },
			lv_update);
		Sybase.PowerBuilder.DB.PBSQL.Update(rtThis, lst_update, (Sybase.PowerBuilder.IPBValue[])lv_update.Clone(), c__webservice.GetCurrentApplication().sqlca);
		if (c__webservice.GetCurrentApplication().sqlca.SQLCode < new Sybase.PowerBuilder.PBLong(0))
		{
			// Rollback is itself a SQL operation that refreshes SQLCA, so the error text is copied
			// before it runs.
			Sybase.PowerBuilder.PBString ls_err = c__webservice.GetCurrentApplication().sqlca.SQLErrText;
			Sybase.PowerBuilder.DB.PBSQL.Rollback(rtThis, c__webservice.GetCurrentApplication().sqlca);
			return new Sybase.PowerBuilder.PBString("ERROR --- ") + ls_err;
		}
		// Any SQLCode of zero or above, including the not-found code 100, falls through to Commit
		// and reports OK.
		Sybase.PowerBuilder.DB.PBSQL.Commit(rtThis, c__webservice.GetCurrentApplication().sqlca);
		return new Sybase.PowerBuilder.PBString("OK --- Update Qty OK");
	}

	#endregion Class Function Declarations

	/// <summary>
	/// Runs a single-row SELECT … INTO. sqlParts holds one more piece than inputs, and the two are
	/// interleaved around placeholders. The results are written into outputs, converted to the
	/// matching entries of outputTypes.
	/// </summary>
	private void ExecuteSelectInto(string[] sqlParts, Sybase.PowerBuilder.IPBValue[] inputs, Sybase.PowerBuilder.IPBValue[] outputs, Sybase.PowerBuilder.PBDataType[] outputTypes)
	{
		System.IntPtr rtThis = ((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
		// Each output column needs its own descriptor, so the descriptor array is sized to
		// outputs, and outputs and outputTypes must have the same length.
		Sybase.PowerBuilder.DB.DBOutputVarInfo[] outputInfo = new Sybase.PowerBuilder.DB.DBOutputVarInfo[outputs.Length];
		for (int index = 0; index < outputInfo.Length; index++)
		{
			outputInfo[index] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
		}
		// The input statement is wrapped together with the output descriptors to form the SELECT
		// INTO statement.
		Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(sqlParts, inputs), outputInfo);
		// A copy of the inputs array is passed in, while outputs is passed as-is so the caller can
		// read the fetched values from it.
		Sybase.PowerBuilder.DB.PBSQL.Select(rtThis, statement, (Sybase.PowerBuilder.IPBValue[])inputs.Clone(), outputs, outputTypes, c__webservice.GetCurrentApplication().sqlca);
	}

	private static Sybase.PowerBuilder.PBString ToNumberText(Sybase.PowerBuilder.PBString value)
	{
		// Null input is returned unchanged; otherwise the text is turned into a decimal and back,
		// for example "3.50" becomes its decimal string form.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(value))
		{
			return value;
		}
		return Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Dec(value));
	}

	private static Sybase.PowerBuilder.PBString EscapeSqlQuotes(Sybase.PowerBuilder.PBString value, string quoteReplacement)
	{
		// Null passes through unchanged. Otherwise every single quote is replaced by
		// quoteReplacement, so "A'B" with "''''" gives A''''B.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(value))
		{
			return value;
		}
		return new Sybase.PowerBuilder.PBString(value.ToString().Replace("'", quoteReplacement));
	}

}
