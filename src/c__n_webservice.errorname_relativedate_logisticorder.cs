/*
 * Web service functions that run a query on the application's sqlca and return the rows as XML
 * passed through wf_data, or a string starting with "error: ". selecterrorname and logisticorder
 * share one flow: newconnectdb, given the caller's d, must return "1" before a grid DataStore is
 * built from SQL text, bound to sqlca and retrieved. On both the success and error branches, the
 * DataStore is destroyed afterwards. logisticorder first fills in a blank dept with a lookup and
 * then builds a call to the PaginationGroupBy stored procedure. getrelativedate is a standalone
 * date helper that does not touch the database.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

	public partial class c__n_webservice : PBNonVisualObject 
	{

	#region Methods





	/// <summary>
	/// Reads one Description from StkUnitInf for company comp where Unit equals errorcode and
	/// description2 is set, with TOP (1) keeping a single row. Returns the wf_data result, "error:
	/// no row return" when nothing matches, or "error: " followed by the connection result.
	/// </summary>
	[PBFunctionAttribute("selecterrorname", new string[] { "string", "string", "string" }, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString selecterrorname(PBString d, PBString comp, PBString errorcode)
	{
		PBString return_value = PBString.DefaultValue ; 

		PBString this_msg = PBString.DefaultValue;
		PBString errlog = PBString.DefaultValue ; 
		PBString sqlcommand = PBString.DefaultValue ; 
		PBLong i = PBLong.DefaultValue ; 
		PBDataStore ds_package = null; 



		// The DataStore is created before the connection check so that the single DestroyObject
		// after the branches releases it whichever branch ran.
		ds_package = (PBDataStore)CreateInstance(typeof(PBDataStore)); 


		// Only the exact string "1" counts as connected below; any other returned text is reported
		// after "error: ".
		return_value = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);


		// comp and errorcode go through of_sqltext before being placed between single quotes in
		// the statement.
		sqlcommand = (PBString)" SELECT Top (1) Description FROM StkUnitInf WITH (nolock) WHERE comp_code ='" + of_sqltext(comp) + (PBString)"' AND Unit='" + of_sqltext(errorcode) + (PBString)"' AND description2 IS NOT NULL ORDER BY Unit "; 

		if ((return_value) == ((PBString)"1")){

			// SyntaxFromSQL turns the SELECT into a grid DataWindow definition, which gives the
			// DataStore its columns; syntax error text goes into errlog.
			ds_package.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlcommand,"style(type=grid),column(font.facename='arial',font.size=60))",ref errlog)); 


			// The DataStore must be bound to sqlca before Retrieve so the query has a transaction
			// to run on.
			ds_package.SetTransObject(c__webservice.GetCurrentApplication().sqlca); 
			i = ds_package.Retrieve();
			// Only a positive count passes, so zero rows and a failed Retrieve both take the "no
			// row return" branch.
			if ((i) > ((PBLong)((PBInt)0))) {

				this_msg = ds_package.Describe("datawindow.data.XML"); 
				// The 1 matches the single Description column selected.
				return_value = wf_data(this_msg, (PBLong)((PBInt)1));
			} else {
				return_value = (PBString)"error: no row return" ; 
			}
		} else {
			return_value = (PBString)"error: " + return_value ; 
		}

		((IPBSession)PBSession.CurrentSession).DestroyObject((object)ds_package);

		return return_value;

	}



	/// <summary>
	/// Returns the date that is num days from dd. A blank or null dd means today and a blank or
	/// null num means 0, so both blank give today's date, and num "-2" gives the date two days
	/// before dd.
	/// </summary>
	[PBFunctionAttribute("getrelativedate", new string[] { "string", "string" }, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString getrelativedate(PBString dd, PBString num)
	{
		if ((PBSystemFunctions.IsNull(dd) | (PBSystemFunctions.Trim(dd)) == (PBString)"")){

			// Today is formatted as yyyy/mm/dd so that it is parsed the same way as a date
			// supplied by the caller.
			dd = PBSystemFunctions.String(PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now())),"yyyy/mm/dd"); 
		}

		// Parsing and reformatting puts any caller date into yyyy/mm/dd form before the
		// arithmetic.
		dd = PBSystemFunctions.String(PBSystemFunctions.Date(dd),"yyyy/mm/dd"); 


		if ((PBSystemFunctions.IsNull(num) | (PBSystemFunctions.Trim(num)) == (PBString)"")){

			num = (PBString)"0" ; 
		}

		// Long parses num and the cast to PBInt narrows it, so the offset must fit a 16-bit
		// integer. The result uses String with no format, not the yyyy/mm/dd used above.
		return PBSystemFunctions.String(PBSystemFunctions.RelativeDate(PBSystemFunctions.Date(dd), (PBInt)PBSystemFunctions.Long(num)));

	}



	/// <summary>
	/// Returns one page of orders with no invoice number for company comp and status s whose expiry
	/// date is on or before today or is exactly tomorrow. Users other than admin are limited to
	/// their own licence and transfer target, and a search text narrows the result further. Output
	/// is the wf_data form of 43 columns, or an "error: " string.
	/// </summary>
	[PBFunctionAttribute("logisticorder", new string[] { "string", "string", "string", "string", "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString logisticorder(PBString d, PBString comp, PBString u, PBString dept, PBString page, PBString pagesize, PBString s, PBString search)
	{
		PBString return_value = PBString.DefaultValue ; 

		PBString this_msg = PBString.DefaultValue ; 
		PBString sqlerrtext = PBString.DefaultValue ; 
		PBString as_text = PBString.DefaultValue ; 
		PBString as_sql = PBString.DefaultValue ; 
		PBString as_ordertable = PBString.DefaultValue ; 
		PBString as_selectgroupby = PBString.DefaultValue ; 
		PBString as_orderby = PBString.DefaultValue ; 
		PBLong ll_i = PBLong.DefaultValue ; 
		PBDate ldt_today_start = PBDate.DefaultValue ; 
		PBDate ldt_today_end = PBDate.DefaultValue ; 
		PBDataStore ds_package = null; 
		PBString as_selectcollum = PBString.DefaultValue ; 
		PBString as_totalRow = PBString.DefaultValue ; 
		PBString as_rowsPerPage = PBString.DefaultValue ; 
		PBString as_beforePage = PBString.DefaultValue ; 

		ds_package = (PBDataStore)CreateInstance(typeof(PBDataStore)); 


		if ((PBSystemFunctions.IsNull(return_value))){

			return_value = (PBString)"" ; 
		}

		// ldt_today_start is today and ldt_today_end, set below, is the following day; both go
		// into the where clause as yyyy/mm/dd.
		ldt_today_start = PBSystemFunctions.Date(PBSystemFunctions.Today());

		// A blank or null status defaults to "0" and is compared against OrderStatus.
		if ((PBSystemFunctions.IsNull(s) | (PBSystemFunctions.Trim(s)) == (PBString)"")){

			s = (PBString)"0" ; 
		}

		ldt_today_end = PBSystemFunctions.RelativeDate(ldt_today_start, (PBInt)1);


		// These strings become the positional arguments of the PaginationGroupBy call built below.
		// as_sql holds the view name until it is reused for the whole statement.
		as_text = (PBString)" dbo.PaginationGroupBy " ; 

		as_selectgroupby = (PBString)" TimePeriod, CusCode, CusName, Street, District, OrderDate, SoNo, InvNo, Status, QtyStr, Warehouse, DriverName, DriverContact, LicenseNo, Tel, Address, Contact, PaymentMethod,InvState,TransferRemark,CreateDate,Version,SOStatus,GroupCode,GroupName,CusType,Qty,UnitName,Qty2,UnitName2,PickQty1,PickQty2,DeliveredQty1,DeliveredQty2,ParkingFee,TunnelFee,OtherFee,DeliveredDate,ExpiryDate,CurrentQty1,CurrentQty2,Lat,Lng " ; 

		as_orderby = (PBString)" ExpiryDate, TimePeriod, CusCode  " ; 

		as_sql = (PBString)"v_app_logisticorderdetail" ; 

		as_selectcollum = (PBString)" TimePeriod, CusCode, CusName, Street, District, OrderDate, SoNo, InvNo, Status, QtyStr, Warehouse, DriverName, DriverContact, LicenseNo, Tel, Address, Contact, PaymentMethod,InvState,TransferRemark,CreateDate,Version,SOStatus,GroupCode,GroupName,CusType,Qty,UnitName,Qty2,UnitName2,PickQty1,PickQty2,DeliveredQty1,DeliveredQty2,ParkingFee,TunnelFee,OtherFee,DeliveredDate,ExpiryDate,CurrentQty1,CurrentQty2,Lat,Lng " ; 

		// totalRow and rowsPerPage are fixed at 10000, while page and pagesize come from the
		// caller.
		as_totalRow = (PBString)"10000" ; 

		as_rowsPerPage = (PBString)"10000" ; 

		as_beforePage = (PBString)" " ; 

		// The dept lookup below runs on sqlca after this call whatever it returned; the "1" check
		// comes only before retrieval.
		return_value = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);


		// A blank dept is taken as the distinct LicenseNo joined from the order view for company
		// comp and user u. If that still gives nothing, u itself is used, so the LicenseNo filter
		// then compares against the user name.
		if ((PBSystemFunctions.IsNull(dept) | (PBSystemFunctions.Trim(dept)) == (PBString)"")){

			IPBValue[] dept_result = new IPBValue[]{(IPBValue)dept};
			DBStatement dept_statement = new DBStatement(new DBStatement(new string[]{"select DISTINCT b.LicenseNo     from InfMobileMAC AS a WITH (nolock)left join v_app_LogisticOrderDetail b with (nolock)   on a.Comp_Code = b.Comp_Code and a.UserId = b.LoginID    WHERE a.Comp_Code = "," AND (a.UserId = ",")"}, new IPBValue[]{
				(IPBValue)comp,
				(IPBValue)u
			}), new DBOutputVarInfo[]{ new DBOutputVarInfo(false)});
			// comp and u are bound between the statement pieces, and the single String result
			// lands in dept_result[0]; a Commit on the same sqlca follows.
			PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, dept_statement, new IPBValue[]{
				(IPBValue)comp,
				(IPBValue)u
			}, dept_result, new PBDataType[]{
				PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
			dept = (PBString)dept_result[0];
			PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);


			if ((PBSystemFunctions.IsNull(dept) | (PBSystemFunctions.Trim(dept)) == (PBString)"")){

				dept = u; 
			}
		}


		// Admin sees every matching order of the company, other users also need LicenseNo equal to
		// dept and WHTransferTo equal to u, and a non-blank search adds SearchKey LIKE '%search%'.
		// Quotes are doubled because the clause travels inside a quoted procedure argument.
		if ((PBSystemFunctions.IsNull(search) | (PBSystemFunctions.Trim(search)) == (PBString)"")){

			if ((u == (PBString)"admin")){

				// Converting expirydate through varchar style 101 and back drops the time of day,
				// so an order expiring today at 15:00 compares as today and passes the <= test.
				as_ordertable = (PBString)" comp_code=" + (PBString)" ''" + of_sqltext(of_sqltext(comp)) + (PBString)"'' " + (PBString)" AND (InvNo='''' or len(InvNo)<=0 or InvNo IS NULL) " + (PBString)" AND OrderStatus=" + (PBString)" ''" + of_sqltext(of_sqltext(s)) + (PBString)"'' " + (PBString)" and (Convert(DateTime, Convert(VarChar, expirydate, 101))<= ''" + PBSystemFunctions.String(ldt_today_start,"yyyy/mm/dd") + (PBString)"''  " + (PBString)" or Convert(DateTime, Convert(VarChar, expirydate, 101))= ''" + PBSystemFunctions.String(ldt_today_end,"yyyy/mm/dd") + (PBString)"'')  " ; 
			} else {

				as_ordertable = (PBString)" comp_code=" + (PBString)" ''" + of_sqltext(of_sqltext(comp)) + (PBString)"'' " + (PBString)" AND (InvNo='''' or len(InvNo)<=0 or InvNo IS NULL) " + (PBString)" AND OrderStatus=" + (PBString)" ''" + of_sqltext(of_sqltext(s)) + (PBString)"'' " + (PBString)" and (Convert(DateTime, Convert(VarChar, expirydate, 101))<=''" + PBSystemFunctions.String(ldt_today_start,"yyyy/mm/dd") + (PBString)"'' " + (PBString)" or Convert(DateTime, Convert(VarChar, expirydate, 101))=''" + PBSystemFunctions.String(ldt_today_end,"yyyy/mm/dd") + (PBString)"'') " + (PBString)" And LicenseNo= " + (PBString)" ''" + of_sqltext(of_sqltext(dept)) + (PBString)"'' " + (PBString)" And WHTransferTo= " + (PBString)" ''" + of_sqltext(of_sqltext(u)) + (PBString)"'' " ; 
			}
		} else {

			if ((u == (PBString)"admin")){

				as_ordertable = (PBString)" comp_code=" + (PBString)" ''" + of_sqltext(of_sqltext(comp)) + (PBString)"'' " + (PBString)" AND (InvNo='''' or len(InvNo)<=0 or InvNo IS NULL) " + (PBString)" AND OrderStatus=" + (PBString)" ''" + of_sqltext(of_sqltext(s)) + (PBString)"'' " + (PBString)" and (Convert(DateTime, Convert(VarChar, expirydate, 101))<=''" + PBSystemFunctions.String(ldt_today_start,"yyyy/mm/dd") + (PBString)"'' " + (PBString)" or Convert(DateTime, Convert(VarChar, expirydate, 101))=''" + PBSystemFunctions.String(ldt_today_end,"yyyy/mm/dd") + (PBString)"'') " + (PBString)" AND SearchKey Like ''%" + of_sqltext(of_sqltext(search)) + (PBString)"%'' " ; 
			} else {

				as_ordertable = (PBString)" comp_code=" + (PBString)" ''" + of_sqltext(of_sqltext(comp)) + (PBString)"'' " + (PBString)" AND (InvNo='''' or len(InvNo)<=0 or InvNo IS NULL) " + (PBString)" AND OrderStatus=" + (PBString)" ''" + of_sqltext(of_sqltext(s)) + (PBString)"'' " + (PBString)" and (Convert(DateTime, Convert(VarChar, expirydate, 101))<=''" + PBSystemFunctions.String(ldt_today_start,"yyyy/mm/dd") + (PBString)"'' " + (PBString)" or Convert(DateTime, Convert(VarChar, expirydate, 101))=''" + PBSystemFunctions.String(ldt_today_end,"yyyy/mm/dd") + (PBString)"'') " + (PBString)" And LicenseNo= " + (PBString)" ''" + of_sqltext(of_sqltext(dept)) + (PBString)"'' " + (PBString)" And WHTransferTo= " + (PBString)" ''" + of_sqltext(of_sqltext(u)) + (PBString)"'' " + (PBString)" AND SearchKey Like ''%" + of_sqltext(of_sqltext(search)) + (PBString)"%'' " ; 
			}
		}

		// For page "2" and pagesize "20" this gives execute dbo.PaginationGroupBy
		// '2','20','v_app_logisticorderdetail', then the group-by columns, order-by, where clause
		// and select columns, then '10000','10000',' '.
		as_sql = (PBString)"execute  " + as_text + (PBString)" '" + of_sqltext(page) + (PBString)"','" + of_sqltext(pagesize) + (PBString)"','" + as_sql + (PBString)"','" + as_selectgroupby + (PBString)"','" + as_orderby + (PBString)"','" + as_ordertable + (PBString)"','" + as_selectcollum + (PBString)"','" + as_totalRow + (PBString)"','" + as_rowsPerPage + (PBString)"','" + as_beforePage + (PBString)"' "; 

		if ((return_value) == ((PBString)"1")){

			ds_package.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(as_sql,"style(type=grid),column(font.facename='arial',font.size=60))",ref sqlerrtext)); 


			ds_package.SetTransObject(c__webservice.GetCurrentApplication().sqlca); 
			ll_i = ds_package.Retrieve();
			// The row test uses RowCount, the rows the DataStore holds, in place of Retrieve's
			// return value.
			ll_i = ds_package.RowCount();
			if ((ll_i) > ((PBLong)((PBInt)0))) {

				this_msg = ds_package.Describe("datawindow.data.XML"); 
				// 43 equals the number of columns in as_selectcollum, just as 1 equals the single
				// column in selecterrorname.
				return_value = wf_data(this_msg, (PBLong)((PBInt)43));
			} else {
				return_value = (PBString)"error: no row return" ; 
			}
		} else {
			return_value = (PBString)"error: " + return_value ; 
		}

		((IPBSession)PBSession.CurrentSession).DestroyObject((object)ds_package);

		return return_value;

	}



#endregion 

	}
