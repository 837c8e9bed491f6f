/*
 * Serves web-service calls that read settings and user data from the database. newgetglobalenv and
 * getloginuserinfo connect with newconnectdb using the database name d, build a SELECT, generate a
 * temporary DataStore from it, export the retrieved rows as XML and pass that to wf_data with the
 * column count; each returns wf_data's result or an "error: " string. checktimezonepopup compares
 * the current hour with a global-environment limit and returns an alert text or an empty string.
 * wf_get_udf runs an embedded select and returns the one column named by as_col. All queries share
 * the application's sqlca transaction, which newconnectdb sets up in the methods that call it;
 * wf_get_udf makes no connection of its own and uses sqlca as it stands.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

/// <summary>
/// Non Visual Class
/// </summary>

public partial class c__n_webservice : PBNonVisualObject {

	#region Methods
	/// <summary>
	/// Loads the single top row of global-environment settings and returns wf_data's text for it,
	/// or an "error: " message when the connect fails or no row comes back.
	/// </summary>
	[PBFunction("newgetglobalenv",new string[] {"string" ,"string" ,"string" ,"string" },PBModifier.Public,PBFunctionType.kUserFunction)]
	public virtual PBString newgetglobalenv(PBString d,PBString comp,PBString u,PBString p) 
	{
		PBString ls_error = PBString.DefaultValue;
		PBString ls_data = PBString.DefaultValue;
		PBString ls_xml = PBString.DefaultValue;
		PBString ls_sql = PBString.DefaultValue;
		PBLong ll_rtnrow = PBLong.DefaultValue;
		PBDataStore llpo_globalenv = null;
		// The DataStore is created before the connect and destroyed just before the return; the
		// method has no early return, so it is destroyed on every path.
		llpo_globalenv = (PBDataStore)CreateInstance(typeof(PBDataStore), new object[0]);
		// Only the string "1" counts as success below; any other return is treated as error text
		// and gets the "error: " prefix.
		ls_error = newconnectdb(ref c__webservice.GetCurrentApplication().sqlca,d);
		// The select lists exactly 47 columns, and that count is passed to wf_data below. Adding
		// or removing a column means changing that argument as well.
		ls_sql = new PBString(" SELECT DISTINCT TOP (1) SYVIZOAppDisableScanButton, SYVIZOAppAutoGetNoPrefix, AppSimpleOrderType02Disable, AppPopupMsgByProductTypeEnable, ") + 
		new PBString(" AppPopupMsgByProductTypeValue1, AppPopupMsgByProductTypeValue2, AppPopupMsgByProductTypeValue3, AppPopupMsgByProductType, ") + 
		new PBString("AppCompanyTermsCondition, AppGoneShoppingB1, AppGoneShoppingB2, AppGoneShoppingB3, AppGoneShoppingB4, AppGoneShoppingB5, AppGoneShoppingB6, ") + 
		new PBString("AppGuestMode,AppLoginBackground,AppUserGuide,AppCompanyAbout,AppThemeColorNormal,AppThemeColorPressed,AppLogo, ") + 
		new PBString("AppInvisibleEditPrice,AppInvisibleEditDiscount1,AppInvisibleEditDiscount2,AppInvisibleEditRemark,AppInvisibleEditAmount,AppInvisibleEditQty,AppInvisibleEditUnit, ") + 
		new PBString("AppInvisibleEditUdf01,AppInvisibleEditUdf02,AppInvisibleEditUdf03,AppInvisibleEditUdf04,AppInvisibleEditProductCode,AppInvisibleEditProductName,AppInvisibleEditProductDesc, ") + 
		new PBString("AppSendToEmailAddress,AppDisableLangENG,AppDisableLangCHT,AppDisableLangKR,AppDisableLangJP,AppDefaultLang, ") + 
		new PBString("AppInvisibleEditListPrice,AppPictureLoadingPhoto,AppPictureNotFoundPhoto,AppDisableLoginDrawing,AppGoneShoppingB7 ") + 
		new PBString(" FROM v_apps_globalenvir with (nolock) ");
		if( ls_error == new PBString("1") ) {
			// SyntaxFromSQL generates grid DataWindow syntax from the SQL. ls_error is passed by
			// reference and receives any syntax error, but both branches below overwrite it.
			llpo_globalenv.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql,new PBString("style(type=grid),column(font.facename='arial',font.size=60))"),ref ls_error));
			// SetTransObject must come before Retrieve so that the DataStore reads through the
			// sqlca just connected.
			llpo_globalenv.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			ll_rtnrow = llpo_globalenv.Retrieve();
			// check return record
			if( (bool)(ll_rtnrow > (PBLong)new PBInt(0)) ) {
				// Exports the retrieved rows as DataWindow XML, which wf_data turns into the
				// reply.
				ls_xml = llpo_globalenv.Describe(new PBString("datawindow.data.XML"));
				ls_error = wf_data(ls_xml,(PBLong)new PBInt(47));
			}
			else {
				ls_error = new PBString("error: no row return");
			}
		}
		else {
			ls_error = new PBString("error: ") + ls_error;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(llpo_globalenv);
		return ls_error;
	}

	/// <summary>
	/// Returns the profile row for login u in company comp through wf_data. It first decides
	/// whether u is a customer code or a user id.
	/// </summary>
	[PBFunction("getloginuserinfo",new string[] {"string" ,"string" ,"string" ,"string" },PBModifier.Public,PBFunctionType.kUserFunction)]
	public virtual PBString getloginuserinfo(PBString d,PBString comp,PBString u,PBString p) 
	{
		PBString ls_error = PBString.DefaultValue;
		PBString ls_data = PBString.DefaultValue;
		PBString ls_xml = PBString.DefaultValue;
		PBString ls_sql = PBString.DefaultValue;
		PBLong ll_rtnrow = PBLong.DefaultValue;
		PBDataStore llpo_globalenv = null;
		PBLong ll_count = PBLong.DefaultValue;
		llpo_globalenv = (PBDataStore)CreateInstance(typeof(PBDataStore), new object[0]);
		ls_error = newconnectdb(ref c__webservice.GetCurrentApplication().sqlca,d);
		
		{
			IPBValue[] __PBArgs2__ = new IPBValue[1];
			__PBArgs2__[0] = ll_count;
			DBStatement __pb_proc_0_stmt0;
			// Counts customers of type 'C' whose code equals u in company comp. comp and u are
			// bound as values between the statement pieces, not pasted into the text.
			__pb_proc_0_stmt0 = new DBStatement(new DBStatement(new string[] {"select distinct Top (1)count (cus_code) from mscust with (nolock)where comp_code = ",
			                                                              " and cus_type ='C' and cus_code = ",
			                                                              " "}, new IPBValue[] {comp,u}),
			                                       new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
			DBStatement __pb_proc_0_stmt1;
			__pb_proc_0_stmt1 = __pb_proc_0_stmt0;
			IPBValue[] __pb_proc_0_vals0 = new IPBValue[2];
			__pb_proc_0_vals0[0] = comp;
			__pb_proc_0_vals0[1] = u;
			IPBValue[] __pb_proc_0_vals1 = __pb_proc_0_vals0;
			IPBValue[] __pb_proc_0_vals2 = __PBArgs2__;
			PBDataType[] __pb_proc_t_0 = new PBDataType[] {PBDataType.Long};
			// PBSQL.Select writes the count into __PBArgs2__, and the next line copies it back
			// into ll_count.
			PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,__pb_proc_0_stmt1,__pb_proc_0_vals1,__pb_proc_0_vals2,__pb_proc_t_0,c__webservice.GetCurrentApplication().sqlca);
			ll_count = (PBLong) __PBArgs2__[0];
		}
		PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis,c__webservice.GetCurrentApplication().sqlca);
		// Example: a count of null or 0, or u "Admin" (Lower makes the check case-insensitive),
		// selects by UserId. A count of 1 for a customer code selects by Cus_Code instead.
		if( PBSystemFunctions.IsNull(ll_count) || ll_count <= (PBLong)new PBInt(0) || PBSystemFunctions.Lower(u) == new PBString("admin") ) {
			// of_escape_quote doubles single quotes so that comp and u stay inside the quoted
			// literals of this concatenated SQL.
			ls_sql = new PBString(" SELECT DISTINCT Top (1) FullName,GroupName,Warehouse,DefaultLang,Department,Email,Cus_NameE FROM v_apps_selectuserinfo WITH (NOLOCK) where Comp_Code='") + of_escape_quote(comp) + new PBString("' and UserId='") + of_escape_quote(u) + new PBString("' ");
		}
		else {
			ls_sql = new PBString(" SELECT DISTINCT Top (1) FullName,GroupName,Warehouse,DefaultLang,Department,Email,Cus_NameE FROM v_apps_selectuserinfo WITH (NOLOCK) where Comp_Code='") + of_escape_quote(comp) + new PBString("' and Cus_Code='") + of_escape_quote(u) + new PBString("' ");
		}
		if( ls_error == new PBString("1") ) {
			llpo_globalenv.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql,new PBString("style(type=grid),column(font.facename='arial',font.size=60))"),ref ls_error));
			llpo_globalenv.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			ll_rtnrow = llpo_globalenv.Retrieve();
			// check return record
			if( (bool)(ll_rtnrow > (PBLong)new PBInt(0)) ) {
				ls_xml = llpo_globalenv.Describe(new PBString("datawindow.data.XML"));
				// 7 matches the seven columns selected in either query.
				ls_error = wf_data(ls_xml,(PBLong)new PBInt(7));
			}
			else {
				ls_error = new PBString("error: no row return");
			}
		}
		else {
			ls_error = new PBString("error: ") + ls_error;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(llpo_globalenv);
		return ls_error;
	}

	/// <summary>
	/// Returns the AppTimeZoneAlertMessage text when the current hour is between 0 and
	/// AppTimeZoneEnd inclusive, and "" otherwise. It also returns "" when the end value is null.
	/// </summary>
	[PBFunction("checktimezonepopup",new string[] {"string" },PBModifier.Public,PBFunctionType.kUserFunction)]
	public virtual PBString checktimezonepopup(PBString d) 
	{
		PBString ls_error = PBString.DefaultValue;
		PBString ls_data = PBString.DefaultValue;
		PBString ls_xml = PBString.DefaultValue;
		PBString ls_sql = PBString.DefaultValue;
		PBLong ll_rtnrow = PBLong.DefaultValue;
		PBLong ll_end = PBLong.DefaultValue;
		PBLong ll_start = PBLong.DefaultValue;
		PBLong ll_today = PBLong.DefaultValue;
		PBLong ll_timezoneonoff = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		ls_error = newconnectdb(ref c__webservice.GetCurrentApplication().sqlca,d);
		// The setting is converted to a long; if it is null, no popup text is returned.
		ll_end = PBSystemFunctions.Long(c__f_get_globalenv.f_get_globalenv(new PBString("AppTimeZoneEnd"),new PBInt(2)));
		ls_message = (PBString)c__f_get_globalenv.f_get_globalenv(new PBString("AppTimeZoneAlertMessage"),new PBInt(2));
		if( PBSystemFunctions.IsNull(ll_end) ) {
			return new PBString("");
		}
		// ถ้ามีค่าว่าง ให้กลับไปเพิ่มที่ global envir ด้วย
		if( PBSystemFunctions.IsNull(ls_message) || PBSystemFunctions.Trim(ls_message) == new PBString("") ) {
			// Falls back to a fixed reminder, so an in-range hour never yields an empty alert.
			ls_message = new PBString("Time Zone Alert Message: Please add back to global envir");
		}
		ll_start = (PBLong)new PBInt(0);
		ll_timezoneonoff = PBSystemFunctions.Long(ll_end);
		// Example: AppTimeZoneEnd 9 at 08:30 gives hour 8, and 0 ≤ 8 ≤ 9 returns the message; at
		// 10:00 it returns "". Because the start is 0 and the hour is never negative, only the
		// upper bound decides the outcome.
		ll_today = (PBLong)PBSystemFunctions.Hour(PBSystemFunctions.Now());
		if( ll_today >= ll_start && ll_today <= ll_timezoneonoff ) {
			return ls_message;
		}
		return new PBString("");
	}

	/// <summary>
	/// Looks up customer-specific product data valid on as_date and returns one field chosen by
	/// as_col: price, unit, udf03, udf04 or cusname.
	/// </summary>
	[PBFunction("wf_get_udf",new string[] {"string" ,"string" ,"string" ,"date" ,"string" },PBModifier.Public,PBFunctionType.kUserFunction)]
	public virtual PBString wf_get_udf(PBString comp,PBString as_cus,PBString as_pcode,PBDate as_date,PBString as_col) 
	{
		PBString ls_rtn = PBString.DefaultValue;
		PBString ls_udf3 = PBString.DefaultValue;
		PBString ls_udf4 = PBString.DefaultValue;
		PBString ls_un = PBString.DefaultValue;
		PBDecimal ld_prc = new PBDecimal(new decimal(0));
		// A null or blank column name returns "" before any query is run.
		if( PBSystemFunctions.IsNull(as_col) || PBSystemFunctions.Trim(as_col) == new PBString("") ) {
			return new PBString("");
		}
		
		IPBValue[] __PBArgs0__ = new IPBValue[5];
		__PBArgs0__[0] = ls_rtn;
		__PBArgs0__[1] = ld_prc;
		__PBArgs0__[2] = ls_un;
		__PBArgs0__[3] = ls_udf3;
		__PBArgs0__[4] = ls_udf4;
		DBStatement __pb_proc_3_stmt0;
		// as_date is bound twice, so a row must have OrderDate ≤ date ≤ ExpiryDate. Top (1) with
		// ascending ExpiryDate picks the valid row that expires soonest.
		__pb_proc_3_stmt0 = new DBStatement(new DBStatement(new string[] {"select Top (1)cus_name,Price,Unit,Udf03,Udf04     from v_apps_selectudfinf with (nolock)   WHERE (Comp_Code = ",
		                                                    ")AND (ProductCode = ",
		                                                    ")AND (OrderDate <>'')   AND (OrderDate <= ",
		                                                    ")AND (ExpiryDate >= ",
		                                                    ")AND (cus_code = ",
		                                                    ")   ORDER BY ExpiryDate "},new IPBValue[] {comp,as_pcode,as_date,as_date,as_cus}),
		                                    new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)});
		DBStatement __pb_proc_3_stmt1;
		__pb_proc_3_stmt1 = __pb_proc_3_stmt0;
		IPBValue[] __pb_proc_3_vals0 = new IPBValue[5];
		__pb_proc_3_vals0[0] = comp;
		__pb_proc_3_vals0[1] = as_pcode;
		__pb_proc_3_vals0[2] = as_date;
		__pb_proc_3_vals0[3] = as_date;
		__pb_proc_3_vals0[4] = as_cus;
		IPBValue[] __pb_proc_3_vals1 = __pb_proc_3_vals0;
		IPBValue[] __pb_proc_3_vals2 = __PBArgs0__;
		PBDataType[] __pb_proc_t_3 = new PBDataType[] {PBDataType.String,PBDataType.Decimal,PBDataType.String,PBDataType.String,PBDataType.String};
		// The five outputs arrive in __PBArgs0__ in select order and are copied back in that order
		// below.
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,__pb_proc_3_stmt1,__pb_proc_3_vals1,__pb_proc_3_vals2,__pb_proc_t_3,c__webservice.GetCurrentApplication().sqlca);
		ls_rtn = (PBString) __PBArgs0__[0];
		ld_prc = (PBDecimal) __PBArgs0__[1];
		ls_un = (PBString) __PBArgs0__[2];
		ls_udf3 = (PBString) __PBArgs0__[3];
		ls_udf4 = (PBString) __PBArgs0__[4];
		PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis,c__webservice.GetCurrentApplication().sqlca);
		// Matching is case-insensitive, so "Price" and "PRICE" both take the price branch.
		PBString __pb_switch0__0 = PBSystemFunctions.Lower(as_col);
		if( __pb_switch0__0 == new PBString("price") ) {
			// A null price becomes 0, so the caller gets "0" instead of a null string.
			if( PBSystemFunctions.IsNull(ld_prc) ) {
				ld_prc.AssignFrom(new PBDecimal(new decimal(0)));
			}
			return PBSystemFunctions.String(ld_prc);
		}
		else if( __pb_switch0__0 == new PBString("unit") ) {
			// Null or whitespace-only strings are returned as "", here and in the branches that
			// follow.
			if( PBSystemFunctions.IsNull(ls_un) || PBSystemFunctions.Trim(ls_un) == new PBString("") ) {
				ls_un = new PBString("");
			}
			return PBSystemFunctions.String(ls_un);
		}
		else if( __pb_switch0__0 == new PBString("udf03") ) {
			if( PBSystemFunctions.IsNull(ls_udf3) || PBSystemFunctions.Trim(ls_udf3) == new PBString("") ) {
				ls_udf3 = new PBString("");
			}
			return PBSystemFunctions.String(ls_udf3);
		}
		else if( __pb_switch0__0 == new PBString("udf04") ) {
			if( PBSystemFunctions.IsNull(ls_udf4) || PBSystemFunctions.Trim(ls_udf4) == new PBString("") ) {
				ls_udf4 = new PBString("");
			}
			return PBSystemFunctions.String(ls_udf4);
		}
		else if( __pb_switch0__0 == new PBString("cusname") ) {
			if( PBSystemFunctions.IsNull(ls_rtn) || PBSystemFunctions.Trim(ls_rtn) == new PBString("") ) {
				ls_rtn = new PBString("");
			}
			return PBSystemFunctions.String(ls_rtn);
		}
		// Any other column name, for example "udf05", returns PBString's default value.
		return PBString.DefaultValue;
	}

	/// <summary>
	/// Doubles each single quote for use inside SQL string literals, so A'B becomes A''B. A null
	/// input is returned as it is.
	/// </summary>
	private static PBString of_escape_quote(PBString as_value) 
	{
		if( PBSystemFunctions.IsNull(as_value) ) {
			return as_value;
		}
		return new PBString(as_value.ToString().Replace("'", "''"));
	}

	#endregion
}
