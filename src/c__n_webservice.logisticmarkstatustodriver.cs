/*
 * Changes the state of one sales order for a web service call, updating its header row in
 * stksalesorderh and its product lines in stksalesorderd, and in some cases assigning or clearing
 * its driver. Missing required inputs end the call early, and blank optional inputs are given
 * defaults. The driver value is resolved to an employee id through InfEmp. The connection result
 * is then checked, and the state s and the action select one header update and one detail update.
 * All statements run on the application's shared sqlca transaction, and a single failure flag
 * decides whether the call ends with a rollback or a commit.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Resources;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[Sybase.PowerBuilder.PBGroup("n_webservice", Sybase.PowerBuilder.PBGroupType.PBNonVisualObject, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl", null, "webservice")]
public partial class c__n_webservice: Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Reassigns sales order sono to another driver and sets header and line state to s. Returns
	/// false if comp, u, sono or todriver is null or blank, if the connection is not usable, or if
	/// an update reports a database error, in which case the changes are rolled back.
	/// Otherwise it returns true after the commit; the number of rows the updates changed is never
	/// checked.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction(@"logisticmarkstatustodriver", new string[] {"string","string","string","string","string","string","string","string","string","string"}, 0, Sybase.PowerBuilder.PBFunctionType.PBFunction)]
	public virtual PBBoolean logisticmarkstatustodriver(PBString d, PBString comp, PBString u, PBString sono, PBString s, PBString remark, PBString action, PBString qty1, PBString qty2, PBString todriver)
	{
		PBString ls_connect = PBString.DefaultValue;
		PBString ls_emp_id = PBString.DefaultValue;
		PBString ls_emp_name = PBString.DefaultValue;
		PBString ls_menu_id = PBString.DefaultValue;
		PBDateTime ld_system_date = PBDateTime.DefaultValue;
		PBString ls_emp_name1 = PBString.DefaultValue;
		PBString ls_emp_id1 = PBString.DefaultValue;
		// li_count is a failure flag, not a count: it starts at 0, and every update that leaves
		// sqlca.SQLCode negative sets it to 1, however many statements fail.
		PBInt li_count = PBInt.DefaultValue;
		// The company, user and order number are required: if any of them is null or only
		// whitespace, the call returns false before any database work is done.
		if (((bool)(PBSystemFunctions.IsNull(comp) | PBSystemFunctions.Trim((PBString)comp) == new PBString(""))))
		{
			return new PBBoolean(false);
		}
		if (((bool)(PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim((PBString)u) == new PBString(""))))
		{
			return new PBBoolean(false);
		}
		if (((bool)(PBSystemFunctions.IsNull(sono) | PBSystemFunctions.Trim((PBString)sono) == new PBString(""))))
		{
			return new PBBoolean(false);
		}
		// A blank state becomes "0", a blank action becomes "ACCEPT" and blank quantities become
		// "0". Example: with s and action both blank, s = "0" and action = "ACCEPT", so the call
		// takes the branch that writes the resolved driver onto the order.
		if (((bool)(PBSystemFunctions.IsNull(s) | PBSystemFunctions.Trim((PBString)s) == new PBString(""))))
		{
			s = new PBString(@"0");
		}
		// A whitespace-only remark is replaced by an empty string, so TransRemark is written as
		// empty rather than as the spaces that were passed in.
		if (((bool)(PBSystemFunctions.IsNull(remark) | PBSystemFunctions.Trim((PBString)remark) == new PBString(""))))
		{
			remark = new PBString("");
		}
		if (((bool)(PBSystemFunctions.IsNull(action) | PBSystemFunctions.Trim((PBString)action) == new PBString(""))))
		{
			action = new PBString(@"ACCEPT");
		}
		if (((bool)(PBSystemFunctions.IsNull(qty1) | PBSystemFunctions.Trim((PBString)qty1) == new PBString(""))))
		{
			qty1 = new PBString(@"0");
		}
		if (((bool)(PBSystemFunctions.IsNull(qty2) | PBSystemFunctions.Trim((PBString)qty2) == new PBString(""))))
		{
			qty2 = new PBString(@"0");
		}
		// The target driver is required. The raw value is kept in ls_emp_id1 so it can be bound to
		// the lookup below and restored if that lookup finds nothing.
		if (((bool)(PBSystemFunctions.IsNull(todriver) | PBSystemFunctions.Trim((PBString)todriver) == new PBString(""))))
		{
			return new PBBoolean(false);
		}
		else
		{
			ls_emp_id1 = todriver;
		}
		// The timestamp, today's date combined with the current time, is taken once. Every update
		// in this call therefore writes the same Modify_Date and DeliveryDate on the header and
		// the detail rows.
		ld_system_date = (PBDateTime)(PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)PBSystemFunctions.Today()), PBSystemFunctions.Time((PBAny)PBSystemFunctions.Now())));
		// The connection result is kept as a string and tested only later. Only "1" or
		// "Transaction already connected" counts as usable; any other result makes the call return
		// false without issuing an update.
		ls_connect = (PBString)(this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d));
		// The current session's runtime handle is passed, together with sqlca, to each embedded
		// SQL call.
		nint __DBThis__ = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
// The driver value is matched against name01 in InfEmp for the given company, and the matching
// EmpID replaces it. The input bindings are comp and the original driver value kept in ls_emp_id1.
Sybase.PowerBuilder.IPBValue[] select0OUT = new Sybase.PowerBuilder.IPBValue[]{((PBString)(todriver))};
		string[] select0SQL = new string[]{ @"select distinct EmpID  from InfEmp with (nolock)where comp_code = ", @" and name01 = ", @" "};
DBStatement selectStatement0 = new DBStatement(select0SQL, new Sybase.PowerBuilder.IPBValue[]{((PBString)(comp)), ((PBString)(ls_emp_id1))});
DBOutputVarInfo[] selectOutputVar0 = new DBOutputVarInfo[]{ new DBOutputVarInfo(false) };
DBStatement selectStatementAfterOutputVarBinding0 = (DBStatement)new DBStatement(selectStatement0, selectOutputVar0);
Sybase.PowerBuilder.IPBValue[] select0IN = new Sybase.PowerBuilder.IPBValue[]{(PBString)(comp), (PBString)(ls_emp_id1)};
Sybase.PowerBuilder.PBDataType[] select0Types = new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.CHAR};
Sybase.PowerBuilder.DB.PBSQL.Select(__DBThis__, selectStatementAfterOutputVarBinding0, select0IN, select0OUT, select0Types, c__webservice.GetCurrentApplication().sqlca);
		// The single output slot holds the EmpID read by the select, and from here on todriver
		// carries that value into every update that writes the driver.
		todriver = (PBString)select0OUT[0];
		// If the lookup yields null or blank, the caller's value is used unchanged as the id. For
		// example, a value that matches no name01 is passed through as is to drivername and udf09.
		if (((bool)(PBSystemFunctions.IsNull(todriver) | PBSystemFunctions.Trim((PBString)todriver) == new PBString(""))))
		{
			todriver = ls_emp_id1;
		}

		nint __DBThis__1 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
Sybase.PowerBuilder.IPBValue[] select1OUT = new Sybase.PowerBuilder.IPBValue[]{((PBString)(ls_emp_name1))};
		// Reads the car licence stored in InfMobileMAC for the resolved driver id in the same
		// company. A null or blank result falls back to the driver id.
		string[] select1SQL = new string[]{ @"select distinct CarLicense  from InfMobileMAC with (nolock)where comp_code = ", @" and userid = ", @" "};
DBStatement selectStatement1 = new DBStatement(select1SQL, new Sybase.PowerBuilder.IPBValue[]{((PBString)(comp)), ((PBString)(todriver))});
DBOutputVarInfo[] selectOutputVar1 = new DBOutputVarInfo[]{ new DBOutputVarInfo(false) };
DBStatement selectStatementAfterOutputVarBinding1 = (DBStatement)new DBStatement(selectStatement1, selectOutputVar1);
Sybase.PowerBuilder.IPBValue[] select1IN = new Sybase.PowerBuilder.IPBValue[]{(PBString)(comp), (PBString)(todriver)};
Sybase.PowerBuilder.PBDataType[] select1Types = new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.CHAR};
Sybase.PowerBuilder.DB.PBSQL.Select(__DBThis__1, selectStatementAfterOutputVarBinding1, select1IN, select1OUT, select1Types, c__webservice.GetCurrentApplication().sqlca);
		ls_emp_name1 = (PBString)select1OUT[0];
		if (((bool)(PBSystemFunctions.IsNull(ls_emp_name1) | PBSystemFunctions.Trim((PBString)ls_emp_name1) == new PBString(""))))
		{
			ls_emp_name1 = todriver;
		}

		// Updates are issued only after the connection result has been accepted. All of them share
		// sqlca, and nothing is committed until the flag is checked at the end.
		if (((bool)(ls_connect == new PBString(@"1") | ls_connect == new PBString(@"Transaction already connected"))))
		{
			// States 9 and 6 form one group. In this group, ACCEPT stamps the user, modify time
			// and DeliveryDate with the current timestamp, while any other action writes only the
			// state and the remark.
			if (((bool)(s == new PBString(@"9") | s == new PBString(@"6"))))
			{
				if (((bool)(action == new PBString(@"ACCEPT"))))
				{
					// State 6 also copies qty1 and qty2 into the detail lines' ref1 and ref2.
					// State 9 leaves those columns unchanged.
					if (((bool)(s == new PBString(@"6"))))
					{
						nint __DBThis__2 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
						string[] update0SQL = new string[]{ @"update stksalesorderh set state = ", @",Modify_By = ", @",Modify_Date = ", @",DeliveryDate = ", @",TransRemark = ", @"    WHERE comp_code = ", @" AND order_no = ", @" "};
DBStatement updateStatement0= new DBStatement(update0SQL, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)u, ld_system_date, ld_system_date, (PBString)remark, (PBString)comp, (PBString)sono});
Sybase.PowerBuilder.DB.PBSQL.Update(__DBThis__2, updateStatement0, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)u, ld_system_date, ld_system_date, (PBString)remark, (PBString)comp, (PBString)sono}, c__webservice.GetCurrentApplication().sqlca);
// A negative SQLCode marks a failure. The later statements still run, and the flag is checked only
// after every update in the branch has been issued.
if (((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))) { li_count = new PBInt(1); }
						nint __DBThis__3 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
						// Detail updates touch only lines whose productcode is non-empty after
						// ISNULL. Lines without a product code keep their old state and values.
						string[] update1SQL = new string[]{ @"update stksalesorderd set state = ", @",Modify_By = ", @",Modify_Date = ", @",DeliveryDate = ", @",ref1 = ", @",ref2 = ", @"    WHERE comp_code = ", @" AND order_no = ", @" AND LEN (ISNULL (productcode,''))> 0 "};
DBStatement updateStatement1= new DBStatement(update1SQL, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)u, ld_system_date, ld_system_date, (PBString)qty1, (PBString)qty2, (PBString)comp, (PBString)sono});
Sybase.PowerBuilder.DB.PBSQL.Update(__DBThis__3, updateStatement1, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)u, ld_system_date, ld_system_date, (PBString)qty1, (PBString)qty2, (PBString)comp, (PBString)sono}, c__webservice.GetCurrentApplication().sqlca);
if (((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))) { li_count = new PBInt(1); }
					}
					else
					{
						// State 9 with ACCEPT gets the same header update as state 6, but its
						// detail update writes only state, user, modify time and DeliveryDate.
						nint __DBThis__4 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
						string[] update2SQL = new string[]{ @"update stksalesorderh set state = ", @",Modify_By = ", @",Modify_Date = ", @",DeliveryDate = ", @",TransRemark = ", @"    WHERE comp_code = ", @" AND order_no = ", @" "};
DBStatement updateStatement2= new DBStatement(update2SQL, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)u, ld_system_date, ld_system_date, (PBString)remark, (PBString)comp, (PBString)sono});
Sybase.PowerBuilder.DB.PBSQL.Update(__DBThis__4, updateStatement2, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)u, ld_system_date, ld_system_date, (PBString)remark, (PBString)comp, (PBString)sono}, c__webservice.GetCurrentApplication().sqlca);
if (((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))) { li_count = new PBInt(1); }
						nint __DBThis__5 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
						string[] update3SQL = new string[]{ @"update stksalesorderd set state = ", @",Modify_By = ", @",Modify_Date = ", @",DeliveryDate = ", @"    WHERE comp_code = ", @" AND order_no = ", @" AND LEN (ISNULL (productcode,''))> 0 "};
DBStatement updateStatement3= new DBStatement(update3SQL, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)u, ld_system_date, ld_system_date, (PBString)comp, (PBString)sono});
Sybase.PowerBuilder.DB.PBSQL.Update(__DBThis__5, updateStatement3, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)u, ld_system_date, ld_system_date, (PBString)comp, (PBString)sono}, c__webservice.GetCurrentApplication().sqlca);
if (((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))) { li_count = new PBInt(1); }
					}
				}
				else
				{
					// Any action other than exactly "ACCEPT" writes only the state and remark to
					// the header. It leaves Modify_By, Modify_Date and DeliveryDate as they were.
					nint __DBThis__6 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
					string[] update4SQL = new string[]{ @"update stksalesorderh set state = ", @",TransRemark = ", @"    WHERE comp_code = ", @" AND order_no = ", @" "};
DBStatement updateStatement4= new DBStatement(update4SQL, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)remark, (PBString)comp, (PBString)sono});
Sybase.PowerBuilder.DB.PBSQL.Update(__DBThis__6, updateStatement4, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)remark, (PBString)comp, (PBString)sono}, c__webservice.GetCurrentApplication().sqlca);
if (((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))) { li_count = new PBInt(1); }
					nint __DBThis__7 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
					// Detail lines get the new state, and udf06, udf07 and udf08 are reset to the
					// literal '0'.
					string[] update5SQL = new string[]{ @"update stksalesorderd set state = ", @",udf06 ='0',udf07 ='0',udf08 ='0'    WHERE comp_code = ", @" AND order_no = ", @" AND LEN (ISNULL (productcode,''))> 0 "};
DBStatement updateStatement5= new DBStatement(update5SQL, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)comp, (PBString)sono});
Sybase.PowerBuilder.DB.PBSQL.Update(__DBThis__7, updateStatement5, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)comp, (PBString)sono}, c__webservice.GetCurrentApplication().sqlca);
if (((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))) { li_count = new PBInt(1); }
				}
			}
			else
			{
				// For every state outside 9 and 6, ACCEPT either handles state 5 or reassigns the
				// driver. In both cases DeliveryDate is set to NULL instead of being stamped.
				if (((bool)(action == new PBString(@"ACCEPT"))))
				{
					if (((bool)(s == new PBString(@"5"))))
					{
						// State 5 with ACCEPT writes state, user, modify time and remark to the
						// header, and qty1 and qty2 into the detail lines' udf01 and udf02. The
						// driver columns are not touched.
						nint __DBThis__8 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
						string[] update6SQL = new string[]{ @"update stksalesorderh set state = ", @",Modify_By = ", @",Modify_Date = ", @",DeliveryDate = NULL,TransRemark = ", @"    WHERE comp_code = ", @" AND order_no = ", @" "};
DBStatement updateStatement6= new DBStatement(update6SQL, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)u, ld_system_date, (PBString)remark, (PBString)comp, (PBString)sono});
Sybase.PowerBuilder.DB.PBSQL.Update(__DBThis__8, updateStatement6, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)u, ld_system_date, (PBString)remark, (PBString)comp, (PBString)sono}, c__webservice.GetCurrentApplication().sqlca);
if (((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))) { li_count = new PBInt(1); }
						nint __DBThis__9 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
						string[] update7SQL = new string[]{ @"update stksalesorderd set state = ", @",Modify_By = ", @",Modify_Date = ", @",DeliveryDate = NULL,udf01 = ", @",udf02 = ", @"    WHERE comp_code = ", @" AND order_no = ", @" AND LEN (ISNULL (productcode,''))> 0 "};
DBStatement updateStatement7= new DBStatement(update7SQL, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)u, ld_system_date, (PBString)qty1, (PBString)qty2, (PBString)comp, (PBString)sono});
Sybase.PowerBuilder.DB.PBSQL.Update(__DBThis__9, updateStatement7, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)u, ld_system_date, (PBString)qty1, (PBString)qty2, (PBString)comp, (PBString)sono}, c__webservice.GetCurrentApplication().sqlca);
if (((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))) { li_count = new PBInt(1); }
					}
					else
					{
						// Every other state with ACCEPT, including the default "0", is the only
						// path that writes the resolved driver. It goes into the header's
						// drivername and the detail lines' udf09, and the detail carlicense is set
						// to an empty string.
						nint __DBThis__10 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
						string[] update8SQL = new string[]{ @"update stksalesorderh set state = ", @",Modify_By = ", @",Modify_Date = ", @",DeliveryDate = NULL,TransRemark = ", @",drivername = ", @"    WHERE comp_code = ", @" AND order_no = ", @" "};
DBStatement updateStatement8= new DBStatement(update8SQL, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)u, ld_system_date, (PBString)remark, (PBString)todriver, (PBString)comp, (PBString)sono});
Sybase.PowerBuilder.DB.PBSQL.Update(__DBThis__10, updateStatement8, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)u, ld_system_date, (PBString)remark, (PBString)todriver, (PBString)comp, (PBString)sono}, c__webservice.GetCurrentApplication().sqlca);
if (((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))) { li_count = new PBInt(1); }
						nint __DBThis__11 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
						string[] update9SQL = new string[]{ @"update stksalesorderd set state = ", @",Modify_By = ", @",Modify_Date = ", @",DeliveryDate = NULL,udf09 = ", @",carlicense =''    WHERE comp_code = ", @" AND order_no = ", @" AND LEN (ISNULL (productcode,''))> 0 "};
DBStatement updateStatement9= new DBStatement(update9SQL, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)u, ld_system_date, (PBString)todriver, (PBString)comp, (PBString)sono});
Sybase.PowerBuilder.DB.PBSQL.Update(__DBThis__11, updateStatement9, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)u, ld_system_date, (PBString)todriver, (PBString)comp, (PBString)sono}, c__webservice.GetCurrentApplication().sqlca);
if (((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))) { li_count = new PBInt(1); }
					}
				}
				else
				{
					// State 5 without ACCEPT sets DeliveryDate to null on the header and the
					// detail lines and puts the quantities into ref1 and ref2. Modify_By and
					// Modify_Date are not written.
					if (((bool)(s == new PBString(@"5"))))
					{
						nint __DBThis__12 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
						string[] update10SQL = new string[]{ @"update stksalesorderh set state = ", @",TransRemark = ", @",deliverydate = null    WHERE comp_code = ", @" AND order_no = ", @" "};
DBStatement updateStatement10= new DBStatement(update10SQL, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)remark, (PBString)comp, (PBString)sono});
Sybase.PowerBuilder.DB.PBSQL.Update(__DBThis__12, updateStatement10, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)remark, (PBString)comp, (PBString)sono}, c__webservice.GetCurrentApplication().sqlca);
if (((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))) { li_count = new PBInt(1); }
						nint __DBThis__13 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
						string[] update11SQL = new string[]{ @"update stksalesorderd set state = ", @",ref1 = ", @",ref2 = ", @",deliverydate = null    WHERE comp_code = ", @" AND order_no = ", @" AND LEN (ISNULL (productcode,''))> 0 "};
DBStatement updateStatement11= new DBStatement(update11SQL, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)qty1, (PBString)qty2, (PBString)comp, (PBString)sono});
Sybase.PowerBuilder.DB.PBSQL.Update(__DBThis__13, updateStatement11, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)qty1, (PBString)qty2, (PBString)comp, (PBString)sono}, c__webservice.GetCurrentApplication().sqlca);
if (((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))) { li_count = new PBInt(1); }
					}
					else
					{
						// State 3 without ACCEPT writes each quantity twice on the detail lines:
						// qty1 into ref1 and udf01, and qty2 into ref2 and udf02.
						if (((bool)(s == new PBString(@"3"))))
						{
							nint __DBThis__14 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
							string[] update12SQL = new string[]{ @"update stksalesorderh set state = ", @",TransRemark = ", @"    WHERE comp_code = ", @" AND order_no = ", @" "};
DBStatement updateStatement12= new DBStatement(update12SQL, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)remark, (PBString)comp, (PBString)sono});
Sybase.PowerBuilder.DB.PBSQL.Update(__DBThis__14, updateStatement12, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)remark, (PBString)comp, (PBString)sono}, c__webservice.GetCurrentApplication().sqlca);
if (((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))) { li_count = new PBInt(1); }
							nint __DBThis__15 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
							string[] update13SQL = new string[]{ @"update stksalesorderd set state = ", @",ref1 = ", @",ref2 = ", @",udf01 = ", @",udf02 = ", @"    WHERE comp_code = ", @" AND order_no = ", @" AND LEN (ISNULL (productcode,''))> 0 "};
DBStatement updateStatement13= new DBStatement(update13SQL, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)qty1, (PBString)qty2, (PBString)qty1, (PBString)qty2, (PBString)comp, (PBString)sono});
Sybase.PowerBuilder.DB.PBSQL.Update(__DBThis__15, updateStatement13, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)qty1, (PBString)qty2, (PBString)qty1, (PBString)qty2, (PBString)comp, (PBString)sono}, c__webservice.GetCurrentApplication().sqlca);
if (((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))) { li_count = new PBInt(1); }
						}
						else
						{
							// State 1 without ACCEPT clears the assignment: the header's
							// drivername and the detail lines' carlicense become NULL.
							if (((bool)(s == new PBString(@"1"))))
							{
								nint __DBThis__16 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
								string[] update14SQL = new string[]{ @"update stksalesorderh set state = ", @",TransRemark = ", @",drivername = null    WHERE comp_code = ", @" AND order_no = ", @" "};
DBStatement updateStatement14= new DBStatement(update14SQL, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)remark, (PBString)comp, (PBString)sono});
Sybase.PowerBuilder.DB.PBSQL.Update(__DBThis__16, updateStatement14, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)remark, (PBString)comp, (PBString)sono}, c__webservice.GetCurrentApplication().sqlca);
if (((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))) { li_count = new PBInt(1); }
								nint __DBThis__17 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
								string[] update15SQL = new string[]{ @"update stksalesorderd set state = ", @",carlicense = null    WHERE comp_code = ", @" AND order_no = ", @" AND LEN (ISNULL (productcode,''))> 0 "};
DBStatement updateStatement15= new DBStatement(update15SQL, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)comp, (PBString)sono});
Sybase.PowerBuilder.DB.PBSQL.Update(__DBThis__17, updateStatement15, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)comp, (PBString)sono}, c__webservice.GetCurrentApplication().sqlca);
if (((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))) { li_count = new PBInt(1); }
							}
							else
							{
								// Any other state without ACCEPT writes just the state to both
								// tables, plus the remark on the header.
								nint __DBThis__18 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
								string[] update16SQL = new string[]{ @"update stksalesorderh set state = ", @",TransRemark = ", @"    WHERE comp_code = ", @" AND order_no = ", @" "};
DBStatement updateStatement16= new DBStatement(update16SQL, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)remark, (PBString)comp, (PBString)sono});
Sybase.PowerBuilder.DB.PBSQL.Update(__DBThis__18, updateStatement16, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)remark, (PBString)comp, (PBString)sono}, c__webservice.GetCurrentApplication().sqlca);
if (((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))) { li_count = new PBInt(1); }
								nint __DBThis__19 = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
								string[] update17SQL = new string[]{ @"update stksalesorderd set state = ", @"    WHERE comp_code = ", @" AND order_no = ", @" AND LEN (ISNULL (productcode,''))> 0 "};
DBStatement updateStatement17= new DBStatement(update17SQL, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)comp, (PBString)sono});
Sybase.PowerBuilder.DB.PBSQL.Update(__DBThis__19, updateStatement17, new Sybase.PowerBuilder.IPBValue[]{(PBString)s, (PBString)comp, (PBString)sono}, c__webservice.GetCurrentApplication().sqlca);
if (((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))) { li_count = new PBInt(1); }
							}
						}
					}
				}
			}
			// The rollback covers every update issued in this call, so one failed statement also
			// undoes the ones that succeeded before and after it.
			if (((bool)(li_count > new PBInt(0))))
			{
				Sybase.PowerBuilder.DB.PBSQL.Rollback(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
				return new PBBoolean(false);
			}
			// The commit is reached only when no update in the chosen branch left a negative
			// SQLCode.
			Sybase.PowerBuilder.DB.PBSQL.Commit(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
			return new PBBoolean(true);
		}
		// Reached when the connection result was neither "1" nor "Transaction already connected".
		// No update was issued, so there is nothing to commit or roll back.
		return new PBBoolean(false);
	}
}
