/*
 * Builds and runs a paged, grouped query for logistic orders that have no invoice and expire on or
 * before today or exactly tomorrow, and returns the rows as text produced by wf_data, or an
 * "error: ..." message. The method connects through newconnectdb, fills in a missing dept by
 * looking it up for the company and user, escapes every caller value with sqlquote, and assembles
 * a WHERE condition. That condition is passed with fixed column, grouping and ordering lists to
 * dbo.PaginationGroupBy through a DataStore built from the resulting EXECUTE statement.
 */
using System;
using System.ComponentModel;
using System.IO;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;


public partial class c__n_webservice : PBNonVisualObject {

#region PowerBuilder Functions

/// <summary>
/// Takes d for the connection, comp for the company, u for the user, dept for the license number,
/// page and pagesize for paging, s for the order status and search for a SearchKey filter; the user
/// "admin" sees every matching row of the company.
/// </summary>
[PBFunction("logisticordersummary", new string[] {"string","string","string","string","string","string","string","string"}, PBModifier.Public, PBFunctionType.Event)]
public virtual PBString logisticordersummary(PBString d,PBString comp,PBString u,PBString dept,PBString page,PBString pagesize,PBString s,PBString search)
{
	PBString result = PBString.DefaultValue;
	PBString retdata = PBString.DefaultValue;
	PBString ret = PBString.DefaultValue;
	PBString getsql = PBString.DefaultValue;
	PBString orderbycol = PBString.DefaultValue;
	PBString condition = PBString.DefaultValue;
	PBString groupbycol = PBString.DefaultValue;
	PBString viewname = PBString.DefaultValue;
	PBString cols = PBString.DefaultValue;
	PBString totalrow = PBString.DefaultValue;
	PBString largelimit = PBString.DefaultValue;
	PBString sys = PBString.DefaultValue;
	PBLong rowcount = PBLong.DefaultValue;
	PBDate today = PBDate.DefaultValue;
	PBDate datetomorrow = PBDate.DefaultValue;
	PBDataStore dw_1 = null;
	dw_1 = (PBDataStore)this.CreateInstance(typeof(PBDataStore), new object[0]);

	if(PBSystemFunctions.IsNull(result))
	{
		result = new PBString(""); 
	}
	// The expiry filter keeps rows whose date part is on or before today, or equals today plus one
	// day; later expiry dates fall outside it.
	today = PBSystemFunctions.Date(PBSystemFunctions.Today());
	datetomorrow = PBSystemFunctions.RelativeDate(today, new PBInt(1));
	// A null or blank status falls back to "0", so the OrderStatus filter is always present.
	if(PBSystemFunctions.IsNull(s) || (PBSystemFunctions.Trim(s) == new PBString("")))
	{
		s = new PBString("0"); 
	}

	// A return value of "1" lets the query run; any other value is returned after an "error: "
	// prefix.
	result = newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
	// These strings become the quoted arguments of the stored procedure call, in the order in
	// which they are concatenated into getsql.
	getsql = new PBString(" dbo.PaginationGroupBy ");
	cols = new PBString(" CusCode,CusName,TimePeriod,LicenseNo ,SoNo,OrderDate,ExpiryDate,Qty,Tel,DayMonth ");
	orderbycol = new PBString(" ExpiryDate,DayMonth,OrderDate,TimePeriod,CusCode ");
	viewname = new PBString("v_app_logisticorderdetail");
	groupbycol = new PBString(" TimePeriod, DayMonth, CusCode, CusName, LicenseNo ,SoNo, OrderDate, ExpiryDate,Qty,Tel  ");
	totalrow = new PBString("10000");
	largelimit = new PBString("10000");
	sys = new PBString(" ");
	// A missing dept is looked up from InfMobileMAC joined to the order view for this company and
	// user, before any quoting is applied.
	if(PBSystemFunctions.IsNull(dept) || (PBSystemFunctions.Trim(dept) == new PBString("")))
	{
		// Database - Select... 
		IPBValue[]  __PBtmpBuffers__ = new IPBValue[1];
		__PBtmpBuffers__[0] = dept ;
		// The statement fragments are joined with comp and u as bound values, and the single
		// selected LicenseNo is written into the one output buffer.
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[] {"select DISTINCT b.LicenseNo     from InfMobileMAC AS a WITH (nolock)left join v_app_LogisticOrderDetail b with (nolock)   on a.Comp_Code = b.Comp_Code and a.UserId = b.LoginID    WHERE a.Comp_Code = ", " AND (a.UserId = ", ")"}, new IPBValue[]{ comp, u}), new DBOutputVarInfo[]{ new DBOutputVarInfo(false)}), new IPBValue[]{ comp, u}, __PBtmpBuffers__, new PBDataType[]{ PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
		// The fetched value has to be copied back from the buffer, or dept keeps its old value.
		dept = (PBString)__PBtmpBuffers__[0];
		PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis,c__webservice.GetCurrentApplication().sqlca);
	
		// When the lookup yields nothing, the user id stands in as the license number.
		if(PBSystemFunctions.IsNull(dept) || (PBSystemFunctions.Trim(dept) == new PBString("")))
		{
			dept = u; 
		}
	}
	// Values inside condition are nested in a quoted procedure argument that itself holds quoted
	// literals, so each quote is quadrupled, for example O'B becomes O''''B. Page and pagesize sit
	// one level deep and are only doubled.
	comp = sqlquote(comp, "''''");
	s = sqlquote(s, "''''");
	dept = sqlquote(dept, "''''");
	u = sqlquote(u, "''''");
	search = sqlquote(search, "''''");
	page = sqlquote(page, "''");
	pagesize = sqlquote(pagesize, "''");
	// There are four variants: the search decides whether a SearchKey LIKE '%...%' test is added,
	// and non-admin users are further limited to LicenseNo equal to dept and WHTransferTo equal to
	// their id.
	if(PBSystemFunctions.IsNull(search) || (PBSystemFunctions.Trim(search) == new PBString("")))
	{
		if((u == new PBString("admin")))
		{
			// Inside the outer literal, '''' reads as an empty string, and CONVERT style 101
			// strips the time from expirydate before the date comparisons.
			condition = new PBString(" comp_code=") + new PBString(" ''") + comp + new PBString("'' ") +new PBString(" AND (InvNo='''' or len(InvNo)<=0 or InvNo IS NULL) ") +new PBString(" AND OrderStatus=") + new PBString(" ''") + s + new PBString("'' ") +new PBString(" and (Convert(DateTime, Convert(VarChar, expirydate, 101))<= ''") + PBSystemFunctions.String(today, new PBString("yyyy/mm/dd")) + new PBString("'' ") +new PBString(" or Convert(DateTime, Convert(VarChar, expirydate, 101))= ''") + PBSystemFunctions.String(datetomorrow, new PBString("yyyy/mm/dd")) + new PBString("'') ") ;
		}
		else
		{
			condition = new PBString(" comp_code=") + new PBString(" ''") + comp + new PBString("'' ") +new PBString(" AND (InvNo='''' or len(InvNo)<=0 or InvNo IS NULL) ") +new PBString(" AND OrderStatus=") + new PBString(" ''") + s + new PBString("'' ") +new PBString(" and (Convert(DateTime, Convert(VarChar, expirydate, 101))<=''") + PBSystemFunctions.String(today, new PBString("yyyy/mm/dd")) + new PBString("'' ") +new PBString(" or Convert(DateTime, Convert(VarChar, expirydate, 101))=''") + PBSystemFunctions.String(datetomorrow, new PBString("yyyy/mm/dd")) + new PBString("'') ") + new PBString(" And LicenseNo= ") + new PBString(" ''") + dept + new PBString("'' ") +new PBString(" And WHTransferTo= ") + new PBString(" ''") + u + new PBString("'' ") ;
		}
	}
	else
	{
		if((u == new PBString("admin")))
		{
			condition = new PBString(" comp_code=") + new PBString(" ''") + comp + new PBString("'' ") +new PBString(" AND (InvNo='''' or len(InvNo)<=0 or InvNo IS NULL) ") +new PBString(" AND OrderStatus=") + new PBString(" ''") + s + new PBString("'' ") +new PBString(" and (Convert(DateTime, Convert(VarChar, expirydate, 101))<=''") + PBSystemFunctions.String(today, new PBString("yyyy/mm/dd")) + new PBString("'' ") +new PBString(" or Convert(DateTime, Convert(VarChar, expirydate, 101))=''") + PBSystemFunctions.String(datetomorrow, new PBString("yyyy/mm/dd")) + new PBString("'') ") +new PBString(" AND SearchKey Like ''%") + search + new PBString("%'' ") ;
		}
		else
		{
			condition = new PBString(" comp_code=") + new PBString(" ''") + comp + new PBString("'' ") +new PBString(" AND (InvNo='''' or len(InvNo)<=0 or InvNo IS NULL) ") +new PBString(" AND OrderStatus=") + new PBString(" ''") + s + new PBString("'' ") +new PBString(" and (Convert(DateTime, Convert(VarChar, expirydate, 101))<=''") + PBSystemFunctions.String(today, new PBString("yyyy/mm/dd")) + new PBString("'' ") +new PBString(" or Convert(DateTime, Convert(VarChar, expirydate, 101))=''") + PBSystemFunctions.String(datetomorrow, new PBString("yyyy/mm/dd")) + new PBString("'') ") + new PBString(" And LicenseNo= ") + new PBString(" ''") + dept + new PBString("'' ") +new PBString(" And WHTransferTo= ") + new PBString(" ''") + u + new PBString("'' ") +new PBString(" AND SearchKey Like ''%") + search + new PBString("%'' ") ;
		}
	}
	
	// Concatenate the Parameter Values of SP... 
	getsql = new PBString("execute  ") + getsql + new PBString(" '") + page + new PBString("','") + pagesize + new PBString("','") + viewname + new PBString("','") + cols + new PBString("','") + orderbycol + new PBString("','") + condition + new PBString("','") + groupbycol + new PBString("','") + totalrow + new PBString("','") + largelimit + new PBString("','") + sys + new PBString("' ");
	// The DataStore syntax is generated from the EXECUTE statement, so its columns follow whatever
	// result set the procedure returns.
	if((result == new PBString("1")))
	{
		// Create a DataWindow Object from SQL syntax, with a datawindow Controls...
		
			dw_1.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(getsql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"),ref retdata));
			// The transaction object has to be attached after Create and before Retrieve.
			dw_1.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			// The Retrieve return value is overwritten by RowCount, so a failed retrieve and an
			// empty result give the same outcome.
			rowcount = dw_1.Retrieve();
			// Get count of Rows of DataStore...
			
			rowcount = dw_1.RowCount();
			if((rowcount > new PBLong(0)))
			{
				// The retrieved rows are exported as DataWindow XML, and that XML is handed to
				// wf_data with the argument 10.
				ret = dw_1.Describe(new PBString("datawindow.data.XML"));
				result = wf_data(ret, new PBLong(10));
			}
			else
			{
				// Zero rows gives this fixed message instead of an empty payload.
				result = new PBString("error: no row return"); 
			}
	}
	else
	{
		result = new PBString("error: ") + result ;
	}

	// Destroy Object(s)...
	((IPBSession)PBSession.CurrentSession).DestroyObject(dw_1);
	// The DataStore is destroyed on every path before this return.
	return result;
}

/// <summary>
/// Escapes single quotes by replacing each one with the given quote text; a null value is returned
/// unchanged, so later IsNull checks still see it.
/// </summary>
private static PBString sqlquote(PBString value, string quote)
{
	if(PBSystemFunctions.IsNull(value))
	{
		return value;
	}
	return new PBString(value.ToString().Replace("'", quote));
}
#endregion PowerBuilder Functions


}// End of class
