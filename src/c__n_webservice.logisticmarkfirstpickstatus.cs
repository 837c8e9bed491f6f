/*
 * Records a change of state on one sales order, identified by company code and order number, for a
 * caller that also sends a user, quantities and a GPS position. It checks the three key arguments
 * and fills defaults for the optional ones. It connects through `newconnectdb`, reads header
 * details from `stksalesorderh`, then picks an update pair for the header and its product lines
 * from the state value and the action. After the commit it calls `logisticmarkgps` once. It then
 * counts the user's orders with status 5 in `v_app_LogisticOrderDetail` and, when that count is
 * exactly 1, calls `logisticmarkgps` again with a generated remark.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using System.Xml.Serialization;

[PBGroupAttribute("n_webservice", PBGroupType.PBNVO, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Returns false when `comp`, `u` or `sono` is null or blank, or when the connection result is
	/// not accepted; otherwise returns true after the commit and the GPS calls. Every argument is a
	/// string, so the quantities and coordinates arrive as text and are converted with `Dec` only
	/// where arithmetic is needed.
	/// </summary>
	[PBFunctionAttribute("logisticmarkfirstpickstatus", new string[]{"string","string","string","string","string","string","string","string","string","string","string","string","string","string","string"}, PBModifier.Public, PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBBoolean logisticmarkfirstpickstatus(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString sono, Sybase.PowerBuilder.PBString s, Sybase.PowerBuilder.PBString remark, Sybase.PowerBuilder.PBString action, Sybase.PowerBuilder.PBString qty1, Sybase.PowerBuilder.PBString qty2, Sybase.PowerBuilder.PBString currentqty1, Sybase.PowerBuilder.PBString currentqty2, Sybase.PowerBuilder.PBString lat, Sybase.PowerBuilder.PBString lng, Sybase.PowerBuilder.PBString addrname, Sybase.PowerBuilder.PBString imei)
	{
		// `r` holds the text result of `newconnectdb`; only "1" or "Transaction already connected"
		// lets the update run.
		PBString r = PBString.DefaultValue;
		// One timestamp is built up front so that every `Modify_Date` and `DeliveryDate` written
		// in this call carries the same value.
		PBDateTime todaydatetime = PBDateTime.DefaultValue;
		// These hold the `udf01` and `udf02` values already stored on the order lines; they are
		// read only in the accept branch for state "3".
		PBString currentpickqty1 = PBString.DefaultValue;
		PBString currentpickqty2 = PBString.DefaultValue;
		// Receives the status-5 order count for the user; it decides whether the second GPS call
		// happens.
		PBLong ll_logiorder = PBLong.DefaultValue;
		// Filled by the header select and used only to build the second GPS remark.
		PBString cusname = PBString.DefaultValue;
		PBString addr = PBString.DefaultValue;
		PBString timeperiod = PBString.DefaultValue;
		// Company, user and order number appear in every WHERE clause or `Modify_By`, so a null or
		// whitespace-only value ends the call with false before any connection is attempted.
		if ((bool)(PBSystemFunctions.IsNull(comp) | PBSystemFunctions.Trim(comp) == new PBString("")))
		{
			return new PBBoolean(false);
		}
		if ((bool)(PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim(u) == new PBString("")))
		{
			return new PBBoolean(false);
		}
		if ((bool)(PBSystemFunctions.IsNull(sono) | PBSystemFunctions.Trim(sono) == new PBString("")))
		{
			return new PBBoolean(false);
		}
		// A missing state becomes "0", which matches none of the specific branches and so falls
		// through to the generic update at the end of each action.
		if ((bool)(PBSystemFunctions.IsNull(s) | PBSystemFunctions.Trim(s) == new PBString("")))
		{
			s = new PBString("0");
		}
		if ((bool)(PBSystemFunctions.IsNull(remark) | PBSystemFunctions.Trim(remark) == new PBString("")))
		{
			remark = new PBString("");
		}
		// A blank action counts as "ACCEPT"; any other non-blank text takes the non-accept
		// branches.
		if ((bool)(PBSystemFunctions.IsNull(action) | PBSystemFunctions.Trim(action) == new PBString("")))
		{
			action = new PBString("ACCEPT");
		}
		// Missing quantities and coordinates default to "0" so that the later `Dec` conversions
		// and comparisons always get a number.
		if ((bool)(PBSystemFunctions.IsNull(qty1) | PBSystemFunctions.Trim(qty1) == new PBString("")))
		{
			qty1 = new PBString("0");
		}
		if ((bool)(PBSystemFunctions.IsNull(qty2) | PBSystemFunctions.Trim(qty2) == new PBString("")))
		{
			qty2 = new PBString("0");
		}
		if ((bool)(PBSystemFunctions.IsNull(currentqty1) | PBSystemFunctions.Trim(currentqty1) == new PBString("")))
		{
			currentqty1 = new PBString("0");
		}
		if ((bool)(PBSystemFunctions.IsNull(currentqty2) | PBSystemFunctions.Trim(currentqty2) == new PBString("")))
		{
			currentqty2 = new PBString("0");
		}
		if ((bool)(PBSystemFunctions.IsNull(lat) | PBSystemFunctions.Trim(lat) == new PBString("")))
		{
			lat = new PBString("0");
		}
		if ((bool)(PBSystemFunctions.IsNull(lng) | PBSystemFunctions.Trim(lng) == new PBString("")))
		{
			lng = new PBString("0");
		}
		if ((bool)(PBSystemFunctions.IsNull(addrname) | PBSystemFunctions.Trim(addrname) == new PBString("")))
		{
			addrname = new PBString("");
		}
		// Reset to "0" so they have a value even when the line select is never run.
		currentpickqty1 = new PBString("0");
		currentpickqty2 = new PBString("0");
		// Combines today's date with the current time into one datetime value.
		todaydatetime = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));
		// The connection runs against the application's shared `sqlca` transaction, and every
		// statement below uses that same transaction.
		r = newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// Any other connection result skips all reads and writes and falls through to the final
		// return false.
		if ((bool)(r == new PBString("1") | r == new PBString("Transaction already connected")))
		{
			{
				// The output array holds the three receiving variables; after the select the
				// values are copied back out of the array.
				IPBValue[] __PBArgs__1 = new IPBValue[3];
				__PBArgs__1[0] = cusname;
				__PBArgs__1[1] = addr;
				__PBArgs__1[2] = timeperiod;
				// The select takes the first three columns in order (`cus_code`, `cus_name`,
				// `timeperiod`) into `cusname`, `addr` and `timeperiod`. The select's status is
				// not examined, so a missing order leaves these variables at their defaults.
				PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[] {
					"select cus_code,cus_name,timeperiod  from stksalesorderh with (nolock)" + "where comp_code = ",
					" and order_no = ",
					" "
				}, new IPBValue[] {
					comp,
					sono
				}), new DBOutputVarInfo[] {
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false)
				}), new IPBValue[] {
					comp,
					sono
				}, __PBArgs__1, new PBDataType[] {
					PBDataType.STRING,
					PBDataType.STRING,
					PBDataType.STRING
				}, c__webservice.GetCurrentApplication().sqlca);
				cusname = (PBString)__PBArgs__1[0];
				addr = (PBString)__PBArgs__1[1];
				timeperiod = (PBString)__PBArgs__1[2];
			}
			// Blank or null header values are turned into empty strings so that the remark
			// concatenation further down does not produce null.
			if ((bool)(PBSystemFunctions.IsNull(cusname) | PBSystemFunctions.Trim(cusname) == new PBString("")))
			{
				cusname = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull(addr) | PBSystemFunctions.Trim(addr) == new PBString("")))
			{
				addr = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull(timeperiod) | PBSystemFunctions.Trim(timeperiod) == new PBString("")))
			{
				timeperiod = new PBString("");
			}
			// States "9" and "6" form one group: on accept they stamp `DeliveryDate` with the
			// current timestamp. The other states clear `DeliveryDate` or leave it untouched.
			if ((bool)(s == new PBString("9") | s == new PBString("6")))
			{
				if ((bool)(action == new PBString("ACCEPT")))
				{
					// Only state "6" also copies `qty1` and `qty2` into the line columns `ref1`
					// and `ref2`; for state "9" the lines get state, user and dates only.
					if ((bool)(s == new PBString("6")))
					{
						// Header update for state "6": sets state, modifier, modification date,
						// delivery date and `TransRemark` for the one order.
						PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
							"update stksalesorderh set state = ",
							",Modify_By = ",
							",Modify_Date = ",
							",DeliveryDate = ",
							",TransRemark = ",
							"    WHERE comp_code = ",
							" AND order_no = ",
							" "
						}, new IPBValue[] {
							s,
							u,
							todaydatetime,
							todaydatetime,
							remark,
							comp,
							sono
						}), new IPBValue[] {
							s,
							u,
							todaydatetime,
							todaydatetime,
							remark,
							comp,
							sono
						}, c__webservice.GetCurrentApplication().sqlca);
						// Line update limited to rows with a non-empty `productcode`, so rows
						// without a product keep their state. The same filter appears on every
						// line update in this method.
						PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
							"update stksalesorderd set state = ",
							",Modify_By = ",
							",Modify_Date = ",
							",DeliveryDate = ",
							",ref1 = ",
							",ref2 = ",
							"    WHERE comp_code = ",
							" AND order_no = ",
							" AND LEN (ISNULL (productcode,''))> 0 "
						}, new IPBValue[] {
							s,
							u,
							todaydatetime,
							todaydatetime,
							qty1,
							qty2,
							comp,
							sono
						}), new IPBValue[] {
							s,
							u,
							todaydatetime,
							todaydatetime,
							qty1,
							qty2,
							comp,
							sono
						}, c__webservice.GetCurrentApplication().sqlca);
					}
					else
					{
						// State "9" accept: same header update as for "6".
						PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
							"update stksalesorderh set state = ",
							",Modify_By = ",
							",Modify_Date = ",
							",DeliveryDate = ",
							",TransRemark = ",
							"    WHERE comp_code = ",
							" AND order_no = ",
							" "
						}, new IPBValue[] {
							s,
							u,
							todaydatetime,
							todaydatetime,
							remark,
							comp,
							sono
						}), new IPBValue[] {
							s,
							u,
							todaydatetime,
							todaydatetime,
							remark,
							comp,
							sono
						}, c__webservice.GetCurrentApplication().sqlca);
						// Like the state "6" line update, but without writing `ref1` and `ref2`.
						PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
							"update stksalesorderd set state = ",
							",Modify_By = ",
							",Modify_Date = ",
							",DeliveryDate = ",
							"    WHERE comp_code = ",
							" AND order_no = ",
							" AND LEN (ISNULL (productcode,''))> 0 "
						}, new IPBValue[] {
							s,
							u,
							todaydatetime,
							todaydatetime,
							comp,
							sono
						}), new IPBValue[] {
							s,
							u,
							todaydatetime,
							todaydatetime,
							comp,
							sono
						}, c__webservice.GetCurrentApplication().sqlca);
					}
				}
				else
				{
					// Non-accept for "9" or "6": only state and remark change on the header; user
					// and dates are not touched.
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
						"update stksalesorderh set state = ",
						",TransRemark = ",
						"    WHERE comp_code = ",
						" AND order_no = ",
						" "
					}, new IPBValue[] {
						s,
						remark,
						comp,
						sono
					}), new IPBValue[] {
						s,
						remark,
						comp,
						sono
					}, c__webservice.GetCurrentApplication().sqlca);
					// Lines get the state and have `udf06`, `udf07` and `udf08` set to the literal
					// '0'.
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
						"update stksalesorderd set state = ",
						",udf06 ='0',udf07 ='0',udf08 ='0'    WHERE comp_code = ",
						" AND order_no = ",
						" AND LEN (ISNULL (productcode,''))> 0 "
					}, new IPBValue[] {
						s,
						comp,
						sono
					}), new IPBValue[] {
						s,
						comp,
						sono
					}, c__webservice.GetCurrentApplication().sqlca);
				}
			}
			else
			{
				// The remaining states: accept writes user and modification date and sets
				// `DeliveryDate` to NULL; non-accept branches on the specific state.
				if ((bool)(action == new PBString("ACCEPT")))
				{
					if ((bool)(s == new PBString("5")))
					{
						// Accept with state "5": header gets the state, user, date and remark, and
						// its delivery date is cleared.
						PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
							"update stksalesorderh set state = ",
							",Modify_By = ",
							",Modify_Date = ",
							",DeliveryDate = NULL,TransRemark = ",
							"    WHERE comp_code = ",
							" AND order_no = ",
							" "
						}, new IPBValue[] {
							s,
							u,
							todaydatetime,
							remark,
							comp,
							sono
						}), new IPBValue[] {
							s,
							u,
							todaydatetime,
							remark,
							comp,
							sono
						}, c__webservice.GetCurrentApplication().sqlca);
						// Lines store the picked quantities in `udf01`/`udf02` and the caller's
						// current quantities in `ref3`/`ref4`.
						PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
							"update stksalesorderd set state = ",
							",Modify_By = ",
							",Modify_Date = ",
							",DeliveryDate = NULL,udf01 = ",
							",udf02 = ",
							"   ,ref3 = ",
							",ref4 = ",
							"    WHERE comp_code = ",
							" AND order_no = ",
							" AND LEN (ISNULL (productcode,''))> 0 "
						}, new IPBValue[] {
							s,
							u,
							todaydatetime,
							qty1,
							qty2,
							currentqty1,
							currentqty2,
							comp,
							sono
						}), new IPBValue[] {
							s,
							u,
							todaydatetime,
							qty1,
							qty2,
							currentqty1,
							currentqty2,
							comp,
							sono
						}, c__webservice.GetCurrentApplication().sqlca);
					}
					else if ((bool)(s == new PBString("3")))
					{
						// Accept with state "3": the stored picked quantities are read first so
						// that this call's quantities can be added to them.
						IPBValue[] __PBArgs__2 = new IPBValue[2];
						__PBArgs__2[0] = currentpickqty1;
						__PBArgs__2[1] = currentpickqty2;
						// `top (1)` reads from a single product line and uses its values for the
						// whole order, since every line update here writes the same values to all
						// product lines.
						PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[] {
							"select top (1)udf01,udf02  from stksalesorderd with (nolock)" + "where comp_code = ",
							" and order_no = ",
							"    AND LEN (ISNULL (productcode,''))> 0 "
						}, new IPBValue[] {
							comp,
							sono
						}), new DBOutputVarInfo[] {
							new DBOutputVarInfo(false),
							new DBOutputVarInfo(false)
						}), new IPBValue[] {
							comp,
							sono
						}, __PBArgs__2, new PBDataType[] {
							PBDataType.STRING,
							PBDataType.STRING
						}, c__webservice.GetCurrentApplication().sqlca);
						currentpickqty1 = (PBString)__PBArgs__2[0];
						currentpickqty2 = (PBString)__PBArgs__2[1];
						// Null or blank stored quantities count as zero, so `Dec` below always
						// gets a number.
						if ((bool)(PBSystemFunctions.IsNull(currentpickqty1) | PBSystemFunctions.Trim(currentpickqty1) == new PBString("")))
						{
							currentpickqty1 = new PBString("0");
						}
						if ((bool)(PBSystemFunctions.IsNull(currentpickqty2) | PBSystemFunctions.Trim(currentpickqty2) == new PBString("")))
						{
							currentpickqty2 = new PBString("0");
						}
						// Accumulation happens only when at least one stored quantity is positive.
						// Example: stored `udf01` "4" and `qty1` "3" give `qty1` "7". Setting `s`
						// to "3" keeps the state this branch already has.
						if ((bool)(PBSystemFunctions.Dec(currentpickqty1) > new PBDecimal(0m) | PBSystemFunctions.Dec(currentpickqty2) > new PBDecimal(0m)))
						{
							qty1 = PBSystemFunctions.String(PBSystemFunctions.Dec(currentpickqty1) + PBSystemFunctions.Dec(qty1));
							qty2 = PBSystemFunctions.String(PBSystemFunctions.Dec(currentpickqty2) + PBSystemFunctions.Dec(qty2));
							s = new PBString("3");
						}
						// The order moves to state 5 only when both accumulated quantities reach
						// the current ones and at least one current quantity is positive. Example:
						// `currentqty1` 7, `currentqty2` 0, `qty1` 7, `qty2` 0 gives 7>=7, 0>=0
						// and 7>0, so the branch is taken. With both current quantities at 0 it
						// never is.
						if ((bool)(PBSystemFunctions.Dec(qty1) >= PBSystemFunctions.Dec(currentqty1) & PBSystemFunctions.Dec(qty2) >= PBSystemFunctions.Dec(currentqty2) & (PBSystemFunctions.Dec(currentqty1) > new PBDecimal(0m) | PBSystemFunctions.Dec(currentqty2) > new PBDecimal(0m))))
						{
							// State 5 is written as a literal here. The variable `s` stays "3",
							// and that value is what the later GPS calls receive.
							PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
								"update stksalesorderh set state = 5,Modify_By = ",
								",Modify_Date = ",
								",DeliveryDate = NULL,TransRemark = ",
								"    WHERE comp_code = ",
								" AND order_no = ",
								" "
							}, new IPBValue[] {
								u,
								todaydatetime,
								remark,
								comp,
								sono
							}), new IPBValue[] {
								u,
								todaydatetime,
								remark,
								comp,
								sono
							}, c__webservice.GetCurrentApplication().sqlca);
							// Lines get literal state 5 along with the accumulated quantities and
							// the current quantities.
							PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
								"update stksalesorderd set state = 5,Modify_By = ",
								",Modify_Date = ",
								",DeliveryDate = NULL,udf01 = ",
								",udf02 = ",
								"   ,ref3 = ",
								",ref4 = ",
								"    WHERE comp_code = ",
								" AND order_no = ",
								" AND LEN (ISNULL (productcode,''))> 0 "
							}, new IPBValue[] {
								u,
								todaydatetime,
								qty1,
								qty2,
								currentqty1,
								currentqty2,
								comp,
								sono
							}), new IPBValue[] {
								u,
								todaydatetime,
								qty1,
								qty2,
								currentqty1,
								currentqty2,
								comp,
								sono
							}, c__webservice.GetCurrentApplication().sqlca);
						}
						else
						{
							// Quantities not yet reached: the header keeps the state in `s` ("3"),
							// and the lines below store the accumulated totals, so the next call
							// adds to them.
							PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
								"update stksalesorderh set state = ",
								",Modify_By = ",
								",Modify_Date = ",
								",DeliveryDate = NULL,TransRemark = ",
								"    WHERE comp_code = ",
								" AND order_no = ",
								" "
							}, new IPBValue[] {
								s,
								u,
								todaydatetime,
								remark,
								comp,
								sono
							}), new IPBValue[] {
								s,
								u,
								todaydatetime,
								remark,
								comp,
								sono
							}, c__webservice.GetCurrentApplication().sqlca);
							// Same columns as the state 5 line update, but the state comes from
							// `s`.
							PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
								"update stksalesorderd set state = ",
								",Modify_By = ",
								",Modify_Date = ",
								",DeliveryDate = NULL,udf01 = ",
								",udf02 = ",
								",   ref3 = ",
								",ref4 = ",
								"    WHERE comp_code = ",
								" AND order_no = ",
								" AND LEN (ISNULL (productcode,''))> 0 "
							}, new IPBValue[] {
								s,
								u,
								todaydatetime,
								qty1,
								qty2,
								currentqty1,
								currentqty2,
								comp,
								sono
							}), new IPBValue[] {
								s,
								u,
								todaydatetime,
								qty1,
								qty2,
								currentqty1,
								currentqty2,
								comp,
								sono
							}, c__webservice.GetCurrentApplication().sqlca);
						}
					}
					else
					{
						// Accept with any other state (including the "0" default): header state,
						// user, date and remark, with the delivery date cleared.
						PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
							"update stksalesorderh set state = ",
							",Modify_By = ",
							",Modify_Date = ",
							",DeliveryDate = NULL,TransRemark = ",
							"    WHERE comp_code = ",
							" AND order_no = ",
							" "
						}, new IPBValue[] {
							s,
							u,
							todaydatetime,
							remark,
							comp,
							sono
						}), new IPBValue[] {
							s,
							u,
							todaydatetime,
							remark,
							comp,
							sono
						}, c__webservice.GetCurrentApplication().sqlca);
						// Lines get state, user and date with the delivery date cleared;
						// quantities are not changed.
						PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
							"update stksalesorderd set state = ",
							",Modify_By = ",
							",Modify_Date = ",
							",DeliveryDate = NULL    WHERE comp_code = ",
							" AND order_no = ",
							" AND LEN (ISNULL (productcode,''))> 0 "
						}, new IPBValue[] {
							s,
							u,
							todaydatetime,
							comp,
							sono
						}), new IPBValue[] {
							s,
							u,
							todaydatetime,
							comp,
							sono
						}, c__webservice.GetCurrentApplication().sqlca);
					}
				}
				else if ((bool)(s == new PBString("5")))
				{
					// Non-accept with state "5": header state and remark with the delivery date
					// cleared; user and modification date are not written.
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
						"update stksalesorderh set state = ",
						",TransRemark = ",
						",deliverydate = null    WHERE comp_code = ",
						" AND order_no = ",
						" "
					}, new IPBValue[] {
						s,
						remark,
						comp,
						sono
					}), new IPBValue[] {
						s,
						remark,
						comp,
						sono
					}, c__webservice.GetCurrentApplication().sqlca);
					// Quantities go to `ref1`/`ref2` here, not to the `udf` columns used by the
					// accept path.
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
						"update stksalesorderd set state = ",
						",ref1 = ",
						",ref2 = ",
						",deliverydate = null    WHERE comp_code = ",
						" AND order_no = ",
						" AND LEN (ISNULL (productcode,''))> 0 "
					}, new IPBValue[] {
						s,
						qty1,
						qty2,
						comp,
						sono
					}), new IPBValue[] {
						s,
						qty1,
						qty2,
						comp,
						sono
					}, c__webservice.GetCurrentApplication().sqlca);
				}
				else if ((bool)(s == new PBString("3")))
				{
					// Non-accept with state "3": header state and remark only.
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
						"update stksalesorderh set state = ",
						",TransRemark = ",
						"    WHERE comp_code = ",
						" AND order_no = ",
						" "
					}, new IPBValue[] {
						s,
						remark,
						comp,
						sono
					}), new IPBValue[] {
						s,
						remark,
						comp,
						sono
					}, c__webservice.GetCurrentApplication().sqlca);
					// The same `qty1`/`qty2` are written to both the `ref` and the `udf` pairs,
					// which overwrites any accumulated `udf01`/`udf02` with this call's values.
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
						"update stksalesorderd set state = ",
						",ref1 = ",
						",ref2 = ",
						",udf01 = ",
						",udf02 = ",
						"    WHERE comp_code = ",
						" AND order_no = ",
						" AND LEN (ISNULL (productcode,''))> 0 "
					}, new IPBValue[] {
						s,
						qty1,
						qty2,
						qty1,
						qty2,
						comp,
						sono
					}), new IPBValue[] {
						s,
						qty1,
						qty2,
						qty1,
						qty2,
						comp,
						sono
					}, c__webservice.GetCurrentApplication().sqlca);
				}
				else if ((bool)(s == new PBString("1")))
				{
					// Non-accept with state "1": also sets the header's `drivername` to null.
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
						"update stksalesorderh set state = ",
						",TransRemark = ",
						",drivername = null    WHERE comp_code = ",
						" AND order_no = ",
						" "
					}, new IPBValue[] {
						s,
						remark,
						comp,
						sono
					}), new IPBValue[] {
						s,
						remark,
						comp,
						sono
					}, c__webservice.GetCurrentApplication().sqlca);
					// Lines get the state and have `carlicense` set to null.
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
						"update stksalesorderd set state = ",
						",carlicense = null    WHERE comp_code = ",
						" AND order_no = ",
						" AND LEN (ISNULL (productcode,''))> 0 "
					}, new IPBValue[] {
						s,
						comp,
						sono
					}), new IPBValue[] {
						s,
						comp,
						sono
					}, c__webservice.GetCurrentApplication().sqlca);
				}
				else
				{
					// Non-accept with any other state: header state and remark only.
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
						"update stksalesorderh set state = ",
						",TransRemark = ",
						"    WHERE comp_code = ",
						" AND order_no = ",
						" "
					}, new IPBValue[] {
						s,
						remark,
						comp,
						sono
					}), new IPBValue[] {
						s,
						remark,
						comp,
						sono
					}, c__webservice.GetCurrentApplication().sqlca);
					// Lines take only the state.
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[] {
						"update stksalesorderd set state = ",
						"    WHERE comp_code = ",
						" AND order_no = ",
						" AND LEN (ISNULL (productcode,''))> 0 "
					}, new IPBValue[] {
						s,
						comp,
						sono
					}), new IPBValue[] {
						s,
						comp,
						sono
					}, c__webservice.GetCurrentApplication().sqlca);
				}
			}
			// One commit covers whichever header and line updates ran; it comes before the GPS
			// calls and the count query.
			PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
			// The first GPS call receives the caller's original remark (or its empty default) and
			// the state value `s`, which can differ from the state written in the literal-5
			// branch.
			logisticmarkgps(d, comp, u, sono, s, remark, action, lat, lng, addrname, imei);
			{
				// The count is taken after the commit, so it includes this order if its new status
				// qualifies in the view.
				IPBValue[] __PBArgs__3 = new IPBValue[1];
				__PBArgs__3[0] = ll_logiorder;
				// Counts rows in `v_app_LogisticOrderDetail` with `OrderStatus` '5' whose
				// `LoginID` equals the user argument `u`.
				PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[] {
					"select COUNT (SoNo) from v_app_LogisticOrderDetail WITH (nolock)" + "WHERE (OrderStatus ='5')AND (LoginID = ",
					")"
				}, new IPBValue[] {
					u
				}), new DBOutputVarInfo[] {
					new DBOutputVarInfo(false)
				}), new IPBValue[] {
					u
				}, __PBArgs__3, new PBDataType[] {
					PBDataType.LONG
				}, c__webservice.GetCurrentApplication().sqlca);
				ll_logiorder = (PBLong)__PBArgs__3[0];
			}
			// A null or non-positive count is set to 0, which keeps the equality test below from
			// ever seeing null.
			if ((bool)(PBSystemFunctions.IsNull(ll_logiorder) | ll_logiorder <= new PBLong(0)))
			{
				ll_logiorder = new PBLong(0);
			}
			// The remark is replaced only after the first GPS call. Example: `cusname` "C01",
			// `addr` "Shop", `timeperiod` "AM" and `sono` "SO1" give "Start Delivery: C01-Shop
			// Time: AM Order No: SO1".
			remark = new PBString("Start Delivery: ") + cusname + new PBString("-") + addr + new PBString(" Time: ") + timeperiod + new PBString(" Order No: ") + sono;
			// The second GPS call happens only when the count is exactly 1; a count of 0 or 2 and
			// above skips it.
			if ((bool)(ll_logiorder == new PBLong(1)))
			{
				logisticmarkgps(d, comp, u, sono, s, remark, action, lat, lng, addrname, imei);
			}
			// True means the connection was accepted and the branch's statements were issued; the
			// return values of the updates, the selects and the GPS calls are not examined.
			return new PBBoolean(true);
		}
		// Reached only when the connection result is not accepted, so nothing is read or written.
		return new PBBoolean(false);
	}
}
