/*
 * Handles one collection capture or unlock request. It first checks its inputs, then connects
 * through newconnectdb with d and looks up a header row in MsEMsCollectH, first by agent order
 * number and then by order number. It also rewrites df_ref_no from line-separated text into
 * comma-separated entries. When df_nocollectflag is "Y", each parsed entry is marked done in
 * msemscollecth and logged to SyEmsTrackingHistory, and each entry is committed on its own while
 * AutoCommit is off. Any other flag clears doneflag using df_ref_no as a single key. Every
 * outcome, including validation and SQL failures, is reported through the returned string.
 */
#pragma warning disable 109

public partial class c__n_webservice : global::Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// The attribute registers the method with the PowerBuilder runtime as a public instance
	/// function taking six strings, in the same order as the six PBString parameters.
	/// </summary>
	[global::Sybase.PowerBuilder.PBFunction("emscapturecollect", new string[] {
		"string",
		"string",
		"string",
		"string",
		"string",
		"string"}, global::Sybase.PowerBuilder.PBModifier.@public, global::Sybase.PowerBuilder.PBFunctionType.Instance)]
	public virtual global::Sybase.PowerBuilder.PBString emscapturecollect(global::Sybase.PowerBuilder.PBString d, global::Sybase.PowerBuilder.PBString c, global::Sybase.PowerBuilder.PBString u, global::Sybase.PowerBuilder.PBString b, global::Sybase.PowerBuilder.PBString df_ref_no, global::Sybase.PowerBuilder.PBString df_nocollectflag)
	{
		// Every local starts at its PowerBuilder default value. ax_orderno is an unbounded string
		// array that f_parse fills later, and the capture loop reads it.
		global::Sybase.PowerBuilder.PBString agent_orderno = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString cus_code = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString cus_name = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString courierno = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString agent_name = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBDateTime createdatetime = global::Sybase.PowerBuilder.PBDateTime.DefaultValue;
		global::Sybase.PowerBuilder.PBString tb_orderno = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBLong l_loop = global::Sybase.PowerBuilder.PBLong.DefaultValue;
		global::Sybase.PowerBuilder.PBArray ax_orderno = new global::Sybase.PowerBuilder.PBUnboundedStringArray();
		global::Sybase.PowerBuilder.PBLong ll_pos = global::Sybase.PowerBuilder.PBLong.DefaultValue;
		// The checks run in order c, u, b, and the first one that fails returns its message. They
		// run before newconnectdb, so a rejected request never touches the database. A value made
		// only of spaces counts as blank because it is trimmed first.
		if (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)c) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(c) == new global::Sybase.PowerBuilder.PBString(""))
		{
			return new global::Sybase.PowerBuilder.PBString("please select company first");
		}
		if (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)u) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(u) == new global::Sybase.PowerBuilder.PBString(""))
		{
			return new global::Sybase.PowerBuilder.PBString("please login first");
		}
		if (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)b) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(b) == new global::Sybase.PowerBuilder.PBString(""))
		{
			return new global::Sybase.PowerBuilder.PBString("please capture barcode");
		}
		// When no separate reference is given, the barcode is used instead. For example, with
		// df_ref_no = "  " and b = "A1", df_ref_no becomes "A1". Because b has already passed the
		// blank check, df_ref_no is never empty after this point.
		if (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)df_ref_no) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(df_ref_no) == new global::Sybase.PowerBuilder.PBString(""))
		{
			df_ref_no = b;
		}
		// A null or blank flag becomes "N", so a request without a flag takes the unlock path at
		// the end.
		if (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)df_nocollectflag) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(df_nocollectflag) == new global::Sybase.PowerBuilder.PBString(""))
		{
			df_nocollectflag = new global::Sybase.PowerBuilder.PBString("N");
		}
		// Every later Select, Update, Insert and Commit runs on the application's sqlca, which is
		// passed by reference to newconnectdb together with d before the first query.
		this.newconnectdb<global::Sybase.PowerBuilder.PBTransaction>(ref global::webservice.c__webservice.GetCurrentApplication().sqlca, d);
		// The timestamp is built once from today's date and the current time. Every history row
		// written in the loop below therefore gets this same value.
		createdatetime = global::Sybase.PowerBuilder.PBSystemFunctions.DateTime(global::Sybase.PowerBuilder.PBSystemFunctions.Date((global::Sybase.PowerBuilder.PBAny)global::Sybase.PowerBuilder.PBSystemFunctions.Today()), global::Sybase.PowerBuilder.PBSystemFunctions.Time((global::Sybase.PowerBuilder.PBAny)global::Sybase.PowerBuilder.PBSystemFunctions.Now()));
		// The order of this array must match the six selected columns. Select writes its results
		// back into these positions, and the lines after the call copy them out again.
		global::Sybase.PowerBuilder.IPBValue[] headerValues = new global::Sybase.PowerBuilder.IPBValue[] {
			tb_orderno,
			cus_code,
			cus_name,
			courierno,
			agent_name,
			agent_orderno
		};
		global::Sybase.PowerBuilder.IPBValue[] headerKeys = new global::Sybase.PowerBuilder.IPBValue[] {
			c,
			df_ref_no
		};
		// The first lookup matches df_ref_no against agent_orderno within company c, and top (1)
		// limits it to a single row.
		global::Sybase.PowerBuilder.DB.PBSQL.Select(((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(new string[] {
			"select top (1)order_no,cus_code,cus_name,courierno,agent_name,agent_orderno     from MsEMsCollectH with (nolock)where comp_code = ",
			" and agent_orderno = ",
			" "}, new global::Sybase.PowerBuilder.IPBValue[] {
			c,
			df_ref_no}), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
			new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), headerKeys, headerValues, new global::Sybase.PowerBuilder.PBDataType[] {
			global::Sybase.PowerBuilder.PBDataType.String,
			global::Sybase.PowerBuilder.PBDataType.String,
			global::Sybase.PowerBuilder.PBDataType.String,
			global::Sybase.PowerBuilder.PBDataType.String,
			global::Sybase.PowerBuilder.PBDataType.String,
			global::Sybase.PowerBuilder.PBDataType.String}, global::webservice.c__webservice.GetCurrentApplication().sqlca);
		// Index 0 holds order_no, 1 cus_code, 2 cus_name, 3 courierno, 4 agent_name and 5
		// agent_orderno.
		tb_orderno = (global::Sybase.PowerBuilder.PBString)headerValues[0];
		cus_code = (global::Sybase.PowerBuilder.PBString)headerValues[1];
		cus_name = (global::Sybase.PowerBuilder.PBString)headerValues[2];
		courierno = (global::Sybase.PowerBuilder.PBString)headerValues[3];
		agent_name = (global::Sybase.PowerBuilder.PBString)headerValues[4];
		agent_orderno = (global::Sybase.PowerBuilder.PBString)headerValues[5];
		// A commit follows the read, while AutoCommit still has whatever value it had before this
		// method was called.
		global::Sybase.PowerBuilder.DB.PBSQL.Commit(((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, global::webservice.c__webservice.GetCurrentApplication().sqlca);
		// A null or blank cus_code after the first lookup sends the same reference to a second
		// lookup against order_no.
		if (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)cus_code) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(cus_code) == new global::Sybase.PowerBuilder.PBString(""))
		{
			global::Sybase.PowerBuilder.IPBValue[] orderHeaderValues = new global::Sybase.PowerBuilder.IPBValue[] {
				tb_orderno,
				cus_code,
				cus_name,
				courierno,
				agent_name,
				agent_orderno
			};
			global::Sybase.PowerBuilder.IPBValue[] orderHeaderKeys = new global::Sybase.PowerBuilder.IPBValue[] {
				c,
				df_ref_no
			};
			// This query is the same as the first one except that the reference is matched against
			// order_no. The results are copied out in the same column order.
			global::Sybase.PowerBuilder.DB.PBSQL.Select(((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(new string[] {
				"select top (1)order_no,cus_code,cus_name,courierno,agent_name,agent_orderno     from MsEMsCollectH with (nolock)where comp_code = ",
				" and order_no = ",
				" "}, new global::Sybase.PowerBuilder.IPBValue[] {
				c,
				df_ref_no}), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), orderHeaderKeys, orderHeaderValues, new global::Sybase.PowerBuilder.PBDataType[] {
				global::Sybase.PowerBuilder.PBDataType.String,
				global::Sybase.PowerBuilder.PBDataType.String,
				global::Sybase.PowerBuilder.PBDataType.String,
				global::Sybase.PowerBuilder.PBDataType.String,
				global::Sybase.PowerBuilder.PBDataType.String,
				global::Sybase.PowerBuilder.PBDataType.String}, global::webservice.c__webservice.GetCurrentApplication().sqlca);
			tb_orderno = (global::Sybase.PowerBuilder.PBString)orderHeaderValues[0];
			cus_code = (global::Sybase.PowerBuilder.PBString)orderHeaderValues[1];
			cus_name = (global::Sybase.PowerBuilder.PBString)orderHeaderValues[2];
			courierno = (global::Sybase.PowerBuilder.PBString)orderHeaderValues[3];
			agent_name = (global::Sybase.PowerBuilder.PBString)orderHeaderValues[4];
			agent_orderno = (global::Sybase.PowerBuilder.PBString)orderHeaderValues[5];
			global::Sybase.PowerBuilder.DB.PBSQL.Commit(((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, global::webservice.c__webservice.GetCurrentApplication().sqlca);
		}
		// This condition always holds, because df_ref_no is non-empty by this point.
		if (global::Sybase.PowerBuilder.PBSystemFunctions.Len(df_ref_no) > (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0))
		{
			// Pos is called again after each replacement, so every line feed (Char(10)) becomes a
			// comma. The loop ends when Pos returns 0. For example, "A1\nA2\n" becomes "A1,A2,".
			for (ll_pos = global::Sybase.PowerBuilder.PBSystemFunctions.Pos(df_ref_no, (global::Sybase.PowerBuilder.PBString)global::Sybase.PowerBuilder.PBSystemFunctions.Char((global::Sybase.PowerBuilder.PBAny)new global::Sybase.PowerBuilder.PBInt(10))); !(ll_pos <= (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0)); ll_pos = global::Sybase.PowerBuilder.PBSystemFunctions.Pos(df_ref_no, (global::Sybase.PowerBuilder.PBString)global::Sybase.PowerBuilder.PBSystemFunctions.Char((global::Sybase.PowerBuilder.PBAny)new global::Sybase.PowerBuilder.PBInt(10))))
			{
				df_ref_no = global::Sybase.PowerBuilder.PBSystemFunctions.Replace(df_ref_no, ll_pos, (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(1), new global::Sybase.PowerBuilder.PBString(","));
			}
			// A single trailing comma is removed, so "A1,A2," becomes "A1,A2". A comma is cut only
			// when it is the last character.
			if (global::Sybase.PowerBuilder.PBSystemFunctions.Pos(df_ref_no, new global::Sybase.PowerBuilder.PBString(",")) > (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0) & global::Sybase.PowerBuilder.PBSystemFunctions.Right(df_ref_no, (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(1)) == new global::Sybase.PowerBuilder.PBString(","))
			{
				df_ref_no = global::Sybase.PowerBuilder.PBSystemFunctions.Left(df_ref_no, global::Sybase.PowerBuilder.PBSystemFunctions.Len(df_ref_no) - (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(1));
			}
			// The comma-separated text is passed to f_parse with "," as the separator, and the
			// entries land in ax_orderno for the capture loop.
			f_parse(df_ref_no, new global::Sybase.PowerBuilder.PBString(","), ref ax_orderno);
		}
		// Only an exact "Y" selects capture. Values such as "y" or "Y " fall through to the unlock
		// path.
		if (df_nocollectflag == new global::Sybase.PowerBuilder.PBString("Y"))
		{
			// Each entry's updates and history row are kept or rolled back together.
			global::webservice.c__webservice.GetCurrentApplication().sqlca.AutoCommit = false;
			// PowerBuilder arrays start at 1, so the loop runs from 1 to UpperBound. If ax_orderno
			// is empty, UpperBound is 0, the loop body never runs, and the method goes straight to
			// resetting AutoCommit and returning the message.
			for (l_loop = (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(1); l_loop <= global::Sybase.PowerBuilder.PBSystemFunctions.UpperBound((global::Sybase.PowerBuilder.PBAny)ax_orderno); l_loop = l_loop + (global::Sybase.PowerBuilder.PBLong)1)
			{
				tb_orderno = (global::Sybase.PowerBuilder.PBString)(ax_orderno[l_loop]);
				// The header for this entry is read by agent order number or order number.
				global::Sybase.PowerBuilder.IPBValue[] entryHeaderValues = new global::Sybase.PowerBuilder.IPBValue[] {
					global::Sybase.PowerBuilder.PBString.DefaultValue,
					global::Sybase.PowerBuilder.PBString.DefaultValue,
					global::Sybase.PowerBuilder.PBString.DefaultValue,
					global::Sybase.PowerBuilder.PBString.DefaultValue,
					global::Sybase.PowerBuilder.PBString.DefaultValue,
					global::Sybase.PowerBuilder.PBString.DefaultValue
				};
				// tb_orderno appears twice because the statement has two placeholders for it, one
				// for agent_orderno and one for order_no.
				global::Sybase.PowerBuilder.IPBValue[] entryHeaderKeys = new global::Sybase.PowerBuilder.IPBValue[] {
					c,
					tb_orderno,
					tb_orderno
				};
				// A row matches when either column equals the entry, and top (1) keeps a single
				// row. The output array is rebuilt from defaults on every pass, so it is never
				// seeded with the previous entry's header.
				global::Sybase.PowerBuilder.DB.PBSQL.Select(((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(new string[] {
					"select top (1)order_no,cus_code,cus_name,courierno,agent_name,agent_orderno     from MsEMsCollectH with (nolock)where comp_code = ",
					" and (agent_orderno = ",
					" or order_no = ",
					") "}, new global::Sybase.PowerBuilder.IPBValue[] {
					c,
					tb_orderno,
					tb_orderno}), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
					new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), entryHeaderKeys, entryHeaderValues, new global::Sybase.PowerBuilder.PBDataType[] {
					global::Sybase.PowerBuilder.PBDataType.String,
					global::Sybase.PowerBuilder.PBDataType.String,
					global::Sybase.PowerBuilder.PBDataType.String,
					global::Sybase.PowerBuilder.PBDataType.String,
					global::Sybase.PowerBuilder.PBDataType.String,
					global::Sybase.PowerBuilder.PBDataType.String}, global::webservice.c__webservice.GetCurrentApplication().sqlca);
				// Index 0 (order_no) is not read back, so tb_orderno stays equal to the parsed
				// entry for the updates and the history row.
				cus_code = (global::Sybase.PowerBuilder.PBString)entryHeaderValues[1];
				cus_name = (global::Sybase.PowerBuilder.PBString)entryHeaderValues[2];
				courierno = (global::Sybase.PowerBuilder.PBString)entryHeaderValues[3];
				agent_name = (global::Sybase.PowerBuilder.PBString)entryHeaderValues[4];
				agent_orderno = (global::Sybase.PowerBuilder.PBString)entryHeaderValues[5];
				// Once courierno is blank, the logged-in user becomes the courier for this entry.
				if (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)courierno) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(courierno) == new global::Sybase.PowerBuilder.PBString(""))
				{
					courierno = u;
				}
				global::Sybase.PowerBuilder.IPBValue[] agentUpdateKeys = new global::Sybase.PowerBuilder.IPBValue[] {
					c,
					tb_orderno};
				// This update marks rows whose agent_orderno equals the entry. The next update
				// does the same for order_no, so a row matching either column ends with doneflag =
				// 1.
				global::Sybase.PowerBuilder.DB.PBSQL.Update(((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new global::Sybase.PowerBuilder.DB.DBStatement(new string[] {
					"update msemscollecth set doneflag = 1 where comp_code = ",
					" and agent_orderno = ",
					" "}, new global::Sybase.PowerBuilder.IPBValue[] {
					c,
					tb_orderno}), agentUpdateKeys, global::webservice.c__webservice.GetCurrentApplication().sqlca);
				// The message names the entry that failed. For example, a failure on the second of
				// "A1,A2" returns "ERROR --- Collect Capture fail, order no: A2".
				if (of_rollbackfailed())
				{
					return new global::Sybase.PowerBuilder.PBString("ERROR --- Collect Capture fail, order no: ") + tb_orderno;
				}
				global::Sybase.PowerBuilder.IPBValue[] orderUpdateKeys = new global::Sybase.PowerBuilder.IPBValue[] {
					c,
					tb_orderno};
				// A row that matches on both columns is set twice to the same value, so the
				// outcome is unchanged.
				global::Sybase.PowerBuilder.DB.PBSQL.Update(((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new global::Sybase.PowerBuilder.DB.DBStatement(new string[] {
					"update msemscollecth set doneflag = 1 where comp_code = ",
					" and order_no = ",
					" "}, new global::Sybase.PowerBuilder.IPBValue[] {
					c,
					tb_orderno}), orderUpdateKeys, global::webservice.c__webservice.GetCurrentApplication().sqlca);
				if (of_rollbackfailed())
				{
					return new global::Sybase.PowerBuilder.PBString("ERROR --- Collect Capture fail, order no: ") + tb_orderno;
				}
				// The history row takes its customer, agent and courier fields from the header read
				// for this entry, and courierno fills both the courier and the create-user columns. The
				// value list has to stay in the same order as the placeholders in the insert text.
				global::Sybase.PowerBuilder.IPBValue[] historyValues = new global::Sybase.PowerBuilder.IPBValue[] {
					c,
					tb_orderno,
					tb_orderno,
					cus_code,
					cus_name,
					courierno,
					agent_name,
					agent_orderno,
					courierno,
					createdatetime};
				// The entry fills both order_no and ref_no. Type01 and Type02 get fixed values,
				// error_code and error_name are written as empty strings, and remark gets a fixed
				// text.
				global::Sybase.PowerBuilder.DB.PBSQL.Insert(((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new global::Sybase.PowerBuilder.DB.DBStatement(new string[] {
					"insert INTO SyEmsTrackingHistory (comp_code,Type01,Type02,order_no,ref_no,cus_code,   cus_name,CourierNo,agent_name,agent_orderno,error_code,error_name,remark,   createuser,createdatetime)   VALUES (",
					",'EMSCOLLECT','COLLECT',",
					",",
					",",
					",   ",
					",",
					",",
					",",
					",'','','收件完成',",
					",",
					")"}, new global::Sybase.PowerBuilder.IPBValue[] {
					c,
					tb_orderno,
					tb_orderno,
					cus_code,
					cus_name,
					courierno,
					agent_name,
					agent_orderno,
					courierno,
					createdatetime}), historyValues, global::webservice.c__webservice.GetCurrentApplication().sqlca);
				if (of_rollbackfailed())
				{
					return new global::Sybase.PowerBuilder.PBString("ERROR --- Collect Capture fail, order no: ") + tb_orderno;
				}
				// Each entry is committed on its own. If a later entry fails, it is rolled back and the
				// method stops there; the entries already processed stay collected and logged.
				global::Sybase.PowerBuilder.DB.PBSQL.Commit(((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, global::webservice.c__webservice.GetCurrentApplication().sqlca);
			}
			// AutoCommit is set back to true after every entry in ax_orderno has been committed.
			global::webservice.c__webservice.GetCurrentApplication().sqlca.AutoCommit = true;
			// The reply embeds df_ref_no in its rewritten form, so an input of "A1\nA2" is echoed
			// as "A1,A2".
			return new global::Sybase.PowerBuilder.PBString("單號: (") + global::Sybase.PowerBuilder.PBSystemFunctions.String((global::Sybase.PowerBuilder.PBAny)df_ref_no) + new global::Sybase.PowerBuilder.PBString(") 收件完成");
		}
		// The unlock path works on df_ref_no as a single value: the whole rewritten string is the
		// key, not its separate entries. It runs under the connection's current AutoCommit
		// setting.
		global::Sybase.PowerBuilder.IPBValue[] agentUnlockKeys = new global::Sybase.PowerBuilder.IPBValue[] {
			c,
			df_ref_no};
		global::Sybase.PowerBuilder.DB.PBSQL.Update(((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new global::Sybase.PowerBuilder.DB.DBStatement(new string[] {
			"update msemscollecth set doneflag = 0 where comp_code = ",
			" and agent_orderno = ",
			" "}, new global::Sybase.PowerBuilder.IPBValue[] {
			c,
			df_ref_no}), agentUnlockKeys, global::webservice.c__webservice.GetCurrentApplication().sqlca);
		// If the first update fails, the method returns before the order_no update runs.
		if (of_sqlfailed())
		{
			return new global::Sybase.PowerBuilder.PBString("ERROR --- Collect Capture Unlock fail");
		}
		global::Sybase.PowerBuilder.IPBValue[] orderUnlockKeys = new global::Sybase.PowerBuilder.IPBValue[] {
			c,
			df_ref_no};
		// This mirrors the agent_orderno update but clears doneflag on rows whose order_no equals
		// df_ref_no.
		global::Sybase.PowerBuilder.DB.PBSQL.Update(((global::Sybase.PowerBuilder.PBSessionBase)global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new global::Sybase.PowerBuilder.DB.DBStatement(new string[] {
			"update msemscollecth set doneflag = 0 where comp_code = ",
			" and order_no = ",
			" "}, new global::Sybase.PowerBuilder.IPBValue[] {
			c,
			df_ref_no}), orderUnlockKeys, global::webservice.c__webservice.GetCurrentApplication().sqlca);
		if (of_sqlfailed())
		{
			return new global::Sybase.PowerBuilder.PBString("ERROR --- Collect Capture Unlock fail");
		}
		// This message is reached only when both unlock updates pass the of_sqlfailed check.
		return new global::Sybase.PowerBuilder.PBString("OK --- Collect Capture Unlock OK");
	}
}
#pragma warning restore 109
