/*
 * Four web-service functions each connect to the database named by d, build one SQL statement from
 * the caller's filters, run it through a DataStore built at run time, and pass the XML result to
 * wf_data. Each one follows the same order: create the DataStore, call newconnectdb on the
 * application's shared sqlca, escape the inputs, build the SQL, and then create, bind and retrieve
 * only if the connection returned "1". Any other connection result is returned with "error: " in
 * front of it. The two paged functions send their filter text to dbo.Pagination, nested inside a
 * quoted argument.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{
	/// <summary>
	/// Returns a driver's order counts for one company over a date range, as produced by wf_data
	/// for six columns, or an "error: ..." string.
	/// </summary>
	[PBFunctionAttribute(@"logisticagentchartnooforders", new string[] {@"string",@"string",@"string",@"string",@"string"}, PBModifier.Public, PBFunctionType.kUserFunction)]
	public virtual PBString logisticagentchartnooforders(PBString d, PBString comp, PBString u, PBString datefrom, PBString dateto)
	{
		PBString msg = PBString.DefaultValue;
		PBString xml = PBString.DefaultValue;
		PBString dsResultStatus = PBString.DefaultValue;
		PBString sqlstr = PBString.DefaultValue;
		PBLong il_rows = PBLong.DefaultValue;
		PBDate dtFrom = PBDate.DefaultValue;
		PBDate dtTo = PBDate.DefaultValue;
		PBDataStore dsresult = null;
		// A null or blank datefrom ignores dateto and falls back to a fixed, wide range, so the
		// caller gets every date.
		if((bool)(PBSystemFunctions.IsNull(datefrom) | PBSystemFunctions.Trim(datefrom) == @""))
		{
			dtFrom = PBSystemFunctions.Date(@"1900/01/01");
			dtTo = PBSystemFunctions.Date(@"2025/12/31");
		}
		else
		{
			dtFrom = PBSystemFunctions.Date(datefrom);
			// With only a start date, the end equals the start, and the inclusive BETWEEN below
			// then selects that single day.
			if((bool)(PBSystemFunctions.IsNull(dateto) | PBSystemFunctions.Trim(dateto) == @""))
			{
				dtTo = dtFrom;
			}
			else
			{
				dtTo = PBSystemFunctions.Date(dateto);
			}
		}
		// A blank driver becomes "admin", and it is still applied as a DriverContact filter below,
		// not dropped.
		if((bool)(PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim(u) == @""))
		{
			u = @"admin";
		}
		// The DataStore is created before connecting, so the DestroyObject at the end runs on it
		// in both the success and error paths.
		dsresult = (PBDataStore)this.CreateInstance(typeof(PBDataStore), new object[0]);
		// newconnectdb works on the application-wide sqlca by reference, and the code treats the
		// returned "1" as success; any other text is kept as the error detail.
		msg = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		comp = of_sqlescape(comp);
		u = of_sqlescape(u);
		// CONVERT(date, OrderDate) drops the time part, so rows at any time on the end date still
		// match the inclusive BETWEEN.
		sqlstr = @" SELECT DISTINCT DriverName, DriverContact, OrderDate, NoOfOrders, TotalOrders, Percents "
			+ @" WHERE (Comp_Code = '" + comp + @"') AND (CONVERT(date, OrderDate) BETWEEN '" + PBSystemFunctions.String(dtFrom)
			+ @"' AND '" + PBSystemFunctions.String(dtTo) + @"' ) " + @" AND DriverContact='" + u + @"' ORDER BY DriverName, OrderDate, NoOfOrders ";
		if((bool)(msg == @"1"))
		{
			// SyntaxFromSQL derives a grid DataWindow definition from the SQL text, and Create
			// builds the DataStore from it; dsResultStatus receives any syntax errors.
			dsresult.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlstr, @"style(type=grid),column(font.facename='arial',font.size=60))", ref dsResultStatus));
			dsresult.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			// Retrieve returns the row count, or a negative value on failure, so both zero rows
			// and a failed query go to the "no row return" branch.
			il_rows = dsresult.Retrieve();
			if((bool)(il_rows > 0))
			{
				xml = dsresult.Describe(@"datawindow.data.XML");
				// The second argument to wf_data equals the number of selected columns, here six.
				msg = wf_data(xml, 6);
			}
			else
			{
				msg = @"error: no row return";
			}
		}
		else
		{
			msg = @"error: " + msg;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(dsresult);
		return msg;
	}

	/// <summary>
	/// Lists the drivers of one company, ordered by full name, as produced by wf_data for four
	/// columns.
	/// </summary>
	[PBFunctionAttribute(@"logisticagentdriverinfo", new string[] {@"string",@"string",@"string"}, PBModifier.Public, PBFunctionType.kUserFunction)]
	public virtual PBString logisticagentdriverinfo(PBString d, PBString comp, PBString lang)
	{
		PBString msg = PBString.DefaultValue;
		PBString xml = PBString.DefaultValue;
		PBString dsResultStatus = PBString.DefaultValue;
		PBString sqlstr = PBString.DefaultValue;
		PBLong il_rows = PBLong.DefaultValue;
		PBDataStore dsresult = null;
		if((bool)(PBSystemFunctions.IsNull(lang) | PBSystemFunctions.Trim(lang) == @""))
		{
			lang = @"E";
		}
		dsresult = (PBDataStore)this.CreateInstance(typeof(PBDataStore), new object[0]);
		msg = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		comp = of_sqlescape(comp);
		// comp is escaped once because it sits directly inside a single-quoted literal in this
		// statement.
		sqlstr = @" SELECT CarLicense,full_name,Tel01,UserId FROM v_app_LogisticDriverInfo WITH (nolock) "
			+ @" WHERE Comp_Code = '" + comp + @"' ORDER BY full_name ";
		if((bool)(msg == @"1"))
		{
			dsresult.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlstr, @"style(type=grid),column(font.facename='arial',font.size=60))", ref dsResultStatus));
			dsresult.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			il_rows = dsresult.Retrieve();
			if((bool)(il_rows > 0))
			{
				xml = dsresult.Describe(@"datawindow.data.XML");
				// Four columns are selected, matching the count passed to wf_data.
				msg = wf_data(xml, 4);
			}
			else
			{
				msg = @"error: no row return";
			}
		}
		else
		{
			msg = @"error: " + msg;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(dsresult);
		return msg;
	}

	/// <summary>
	/// Returns order checkpoint history through dbo.Pagination, filtered by company and optionally
	/// by login, order number and a free-text search.
	/// </summary>
	[PBFunctionAttribute(@"logisticagenthistory", new string[] {@"string",@"string",@"string",@"string",@"string",@"string",@"string"}, PBModifier.Public, PBFunctionType.kUserFunction)]
	public virtual PBString logisticagenthistory(PBString d, PBString comp, PBString sales, PBString sono, PBString search, PBString page, PBString pagesize)
	{
		PBString msg = PBString.DefaultValue;
		PBString xml = PBString.DefaultValue;
		PBString dsResultStatus = PBString.DefaultValue;
		PBString sqlstr = PBString.DefaultValue;
		PBString ls_sf_where = PBString.DefaultValue;
		PBString ls_sf_where_pdt = PBString.DefaultValue;
		PBString ls_sf_order_by = PBString.DefaultValue;
		PBString ls_sf_document_key = PBString.DefaultValue;
		PBString ls_from_m = PBString.DefaultValue;
		PBString ls_from_where = PBString.DefaultValue;
		PBString ls_sf_from = PBString.DefaultValue;
		PBString ls_page = PBString.DefaultValue;
		PBString ls_pagesize = PBString.DefaultValue;
		PBLong il_rows = PBLong.DefaultValue;
		PBDataStore dsresult = null;
		dsresult = (PBDataStore)this.CreateInstance(typeof(PBDataStore), new object[0]);
		if((bool)(PBSystemFunctions.IsNull(msg)))
		{
			msg = @"";
		}
		// A blank sales value becomes "admin", and below, "admin" means no LoginID filter is
		// added.
		if((bool)(PBSystemFunctions.IsNull(sales) | PBSystemFunctions.Trim(sales) == @""))
		{
			sales = @"admin";
		}
		if((bool)(PBSystemFunctions.IsNull(sono) | PBSystemFunctions.Trim(sono) == @""))
		{
			sono = @"";
		}
		msg = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		// These values fill the fixed argument slots of dbo.Pagination: the source view, the
		// column list and the ORDER BY text.
		ls_sf_from = @" dbo.Pagination ";
		ls_sf_document_key = @" CreateDate, CreateTime, CheckPointName, AddressName, Order_No, Remark, DriverName, CheckPointId, Latitude, Longitude, imei, CreateUser ";
		ls_sf_order_by = @" Order_No, CreateDate DESC, CreateTime DESC ";
		ls_from_m = @" v_app_LogisticOrderHistory ";
		ls_from_where = @" ";
		// These constants are passed as the last paging arguments, after the caller's page and
		// pagesize.
		ls_page = @"10000";
		ls_pagesize = @"10000";
		ls_sf_where_pdt = @" ";
		// Filter values are escaped twice because they end up two quote levels deep, inside
		// ls_sf_where, which is itself a quoted procedure argument.
		comp = of_sqlescape(of_sqlescape(comp));
		sales = of_sqlescape(of_sqlescape(sales));
		sono = of_sqlescape(of_sqlescape(sono));
		search = of_sqlescape(of_sqlescape(search));
		// page and pagesize sit only one quote level deep, so they are escaped once.
		page = of_sqlescape(page);
		pagesize = of_sqlescape(pagesize);
		// Four WHERE shapes come from two choices, search present or not and admin or not, with an
		// Order_No clause added whenever sono is non-blank.
		if(!(bool)(PBSystemFunctions.IsNull(search) | PBSystemFunctions.Trim(search) == @""))
		{
			if((bool)(sales == @"admin"))
			{
				if((bool)(PBSystemFunctions.IsNull(sono) | PBSystemFunctions.Trim(sono) == @""))
				{
					// Doubled quotes turn back into single quotes once the procedure argument is
					// parsed; for example, comp ABC gives comp_code= ''ABC'' here, which is read
					// as comp_code= 'ABC'.
					ls_sf_where = @" comp_code=" + @" ''" + comp + @"'' " + @" AND KeySearch Like ''%" + search + @"%'' ";
				}
				else
				{
					ls_sf_where = @" comp_code=" + @" ''" + comp + @"'' " + @" AND Order_No=" + @" ''" + sono + @"'' "
						+ @" AND KeySearch Like ''%" + search + @"%'' ";
				}
			}
			else
			{
				if((bool)(PBSystemFunctions.IsNull(sono) | PBSystemFunctions.Trim(sono) == @""))
				{
					ls_sf_where = @" comp_code=" + @" ''" + comp + @"'' " + @" AND LoginID=" + @" ''" + sales + @"'' "
						+ @" AND KeySearch Like ''%" + search + @"%'' ";
				}
				else
				{
					ls_sf_where = @" comp_code=" + @" ''" + comp + @"'' " + @" AND LoginID=" + @" ''" + sales + @"'' "
						+ @" AND Order_No=" + @" ''" + sono + @"'' " + @" AND KeySearch Like ''%" + search + @"%'' ";
				}
			}
		}
		else
		{
			if((bool)(sales == @"admin"))
			{
				if((bool)(PBSystemFunctions.IsNull(sono) | PBSystemFunctions.Trim(sono) == @""))
				{
					ls_sf_where = @" comp_code=" + @" ''" + comp + @"'' ";
				}
				else
				{
					ls_sf_where = @" comp_code=" + @" ''" + comp + @"'' " + @" AND Order_No=" + @" ''" + sono + @"'' ";
				}
			}
			else
			{
				if((bool)(PBSystemFunctions.IsNull(sono) | PBSystemFunctions.Trim(sono) == @""))
				{
					ls_sf_where = @" comp_code=" + @" ''" + comp + @"'' " + @" AND LoginID=" + @" ''" + sales + @"'' ";
				}
				else
				{
					ls_sf_where = @" comp_code=" + @" ''" + comp + @"'' " + @" AND LoginID=" + @" ''" + sales + @"'' "
						+ @" AND Order_No=" + @" ''" + sono + @"'' ";
				}
			}
		}
		// This builds an execute call with ten single-quoted positional arguments; their order
		// must match the procedure's parameter list.
		sqlstr = @"execute  " + ls_sf_from + @" '" + page + @"','" + pagesize + @"','" + ls_from_m + @"','"
			+ ls_sf_document_key + @"','" + ls_sf_order_by + @"','" + ls_sf_where + @"','" + ls_from_where + @"','" + ls_page
			+ @"','" + ls_pagesize + @"','" + ls_sf_where_pdt + @"' ";
		if((bool)(msg == @"1"))
		{
			dsresult.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlstr, @"style(type=grid),column(font.facename='arial',font.size=60))", ref dsResultStatus));
			dsresult.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			il_rows = dsresult.Retrieve();
			// RowCount replaces the Retrieve result, so a failed retrieve counts as zero rows and
			// is reported as "no row return".
			il_rows = dsresult.RowCount();
			if((bool)(il_rows > 0))
			{
				xml = dsresult.Describe(@"datawindow.data.XML");
				// Twelve columns are listed in ls_sf_document_key, matching this count.
				msg = wf_data(xml, 12);
			}
			else
			{
				msg = @"error: no row return";
			}
		}
		else
		{
			msg = @"error: " + msg;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(dsresult);
		return msg;
	}

	/// <summary>
	/// Returns order summaries from v_app_LogisticOrderDetail through dbo.Pagination, filtered by
	/// company, an optional login and an optional search, with no order-number filter.
	/// </summary>
	[PBFunctionAttribute(@"logisticagenthome", new string[] {@"string",@"string",@"string",@"string",@"string",@"string"}, PBModifier.Public, PBFunctionType.kUserFunction)]
	public virtual PBString logisticagenthome(PBString d, PBString comp, PBString sales, PBString search, PBString page, PBString pagesize)
	{
		PBString msg = PBString.DefaultValue;
		PBString xml = PBString.DefaultValue;
		PBString dsResultStatus = PBString.DefaultValue;
		PBString sqlstr = PBString.DefaultValue;
		PBString ls_sf_where = PBString.DefaultValue;
		PBString ls_sf_where_pdt = PBString.DefaultValue;
		PBString ls_sf_order_by = PBString.DefaultValue;
		PBString ls_sf_document_key = PBString.DefaultValue;
		PBString ls_from_m = PBString.DefaultValue;
		PBString ls_from_where = PBString.DefaultValue;
		PBString ls_sf_from = PBString.DefaultValue;
		PBString ls_page = PBString.DefaultValue;
		PBString ls_pagesize = PBString.DefaultValue;
		PBLong il_rows = PBLong.DefaultValue;
		PBDataStore dsresult = null;
		dsresult = (PBDataStore)this.CreateInstance(typeof(PBDataStore), new object[0]);
		if((bool)(PBSystemFunctions.IsNull(msg)))
		{
			msg = @"";
		}
		if((bool)(PBSystemFunctions.IsNull(sales) | PBSystemFunctions.Trim(sales) == @""))
		{
			sales = @"admin";
		}
		msg = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		ls_sf_from = @" dbo.Pagination ";
		ls_sf_document_key = @" OrderDate,TimePeriod,StatusPercent,CusName,LicenseNo,SoNo,RefNo ";
		ls_sf_order_by = @" OrderDate Desc,TimePeriod Desc ";
		ls_from_m = @" v_app_LogisticOrderDetail ";
		ls_from_where = @" ";
		ls_page = @"10000";
		ls_pagesize = @"10000";
		ls_sf_where_pdt = @" ";
		// These are escaped twice for the same nesting reason as in logisticagenthistory, since
		// they are embedded in ls_sf_where.
		comp = of_sqlescape(of_sqlescape(comp));
		sales = of_sqlescape(of_sqlescape(sales));
		search = of_sqlescape(of_sqlescape(search));
		page = of_sqlescape(page);
		pagesize = of_sqlescape(pagesize);
		if(!(bool)(PBSystemFunctions.IsNull(search) | PBSystemFunctions.Trim(search) == @""))
		{
			if((bool)(sales == @"admin"))
			{
				ls_sf_where = @" comp_code=" + @" ''" + comp + @"'' " + @" AND KeySearch Like ''%" + search + @"%'' ";
			}
			else
			{
				ls_sf_where = @" comp_code=" + @" ''" + comp + @"'' " + @" AND LoginID=" + @" ''" + sales + @"'' "
					+ @" AND KeySearch Like ''%" + search + @"%'' ";
			}
		}
		else
		{
			if((bool)(sales == @"admin"))
			{
				ls_sf_where = @" comp_code=" + @" ''" + comp + @"'' ";
			}
			else
			{
				ls_sf_where = @" comp_code=" + @" ''" + comp + @"'' " + @" AND LoginID=" + @" ''" + sales + @"'' ";
			}
		}
		// This has the same ten-argument execute layout as logisticagenthistory; only the view,
		// the columns, the order and the WHERE text differ.
		sqlstr = @"execute  " + ls_sf_from + @" '" + page + @"','" + pagesize + @"','" + ls_from_m + @"','"
			+ ls_sf_document_key + @"','" + ls_sf_order_by + @"','" + ls_sf_where + @"','" + ls_from_where + @"','" + ls_page
			+ @"','" + ls_pagesize + @"','" + ls_sf_where_pdt + @"' ";
		if((bool)(msg == @"1"))
		{
			dsresult.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlstr, @"style(type=grid),column(font.facename='arial',font.size=60))", ref dsResultStatus));
			dsresult.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			il_rows = dsresult.Retrieve();
			il_rows = dsresult.RowCount();
			if((bool)(il_rows > 0))
			{
				xml = dsresult.Describe(@"datawindow.data.XML");
				// Seven columns are listed in ls_sf_document_key, matching this count.
				msg = wf_data(xml, 7);
			}
			else
			{
				msg = @"error: no row return";
			}
		}
		else
		{
			msg = @"error: " + msg;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(dsresult);
		return msg;
	}

}
