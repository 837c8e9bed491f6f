/*
 * Serves three web-service calls that share the application's sqlca transaction, and each first
 * connects through newconnectdb, which counts as connected only when it returns "1". json_getinfo
 * checks a user's password and existence, then retrieves today's order totals for the company,
 * either company-wide for admin or per vehicle for a driver, and hands the rows to add_jsondata.
 * add_jsonbigdata walks a datastore's column objects and builds a {"data": [...]} string row by
 * row; json_getwebexcel in this class uses it for its JSON format. json_upload stores one text
 * value as a new AttachFiles row and reports OK or FAIL. json_getinfo and json_upload each create
 * a datastore and destroy it before returning.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.Interop;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;


public partial class c__n_webservice : PBNonVisualObject {
	[Sybase.PowerBuilder.PBFunction(@"json_getinfo", new string[]{@"string", @"string", @"string", @"string"}, PBModifier.Public, PBFunctionType.Public | PBFunctionType.PublicFunction)]
	public virtual PBString json_getinfo(PBString d, PBString comp, PBString u, PBString p) {
		PBString ls_ret = PBString.DefaultValue;
		PBString l_sql = PBString.DefaultValue;
		PBString ls_error = PBString.DefaultValue;
		PBString dbpassword = PBString.DefaultValue;
		PBLong validpassword = PBLong.DefaultValue;
		PBDataStore ds = null;
		PBLong li_err = PBLong.DefaultValue;
		PBDate today = PBDate.DefaultValue;
		ds = (PBDataStore) CreateInstance(typeof(PBDataStore));
		today = PBSystemFunctions.Date(PBSystemFunctions.Today());
		// ls_ret holds the connect status, and the checks below overwrite it with "0", so
		// retrieval happens only while it still reads "1".
		ls_ret = newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// The select writes its result into this output array rather than into the local, so the
		// value is read back from index 0 after the call.
		IPBValue[] pwd_values = new IPBValue[]{
			dbpassword};
		// comp and u are passed as bound values here, not spliced into the statement text.
		PBSQL.Select(
			((PBSessionBase) PBSession.CurrentSession).RTThis,
			new DBStatement(
				new DBStatement(
					new string[]{
						"select top (1)pwd  from syuser with (nolock)where comp_code = ",
						" and user_id = ",
						" "}, 
					new IPBValue[]{
						comp, 
						u}), 
				new DBOutputVarInfo[]{
					new DBOutputVarInfo(false)}),
			new IPBValue[]{
				comp, 
				u}, 
			pwd_values, 
			new PBDataType[]{
				PBDataType.PBString}, 
			c__webservice.GetCurrentApplication().sqlca);
		dbpassword = (PBString) pwd_values[0];
		// A null or blank stored password is treated as an empty string, so an empty p matches it.
		if((PBBool)(PBSystemFunctions.IsNull(dbpassword) | (PBString) PBSystemFunctions.Trim(dbpassword) == (PBString) (@""))) {
			dbpassword = @"";
		}
		// The comparison ignores case, so "Secret" and "secret" are accepted alike.
		if((PBBool)( (PBString) PBSystemFunctions.Lower(dbpassword) != (PBString) PBSystemFunctions.Lower(p))) {
			ls_ret = @"0";
		}
		IPBValue[] count_values = new IPBValue[]{
			validpassword};
		// The count is fetched as a decimal and cast to a long below; a user missing from syuser
		// gives a null or zero count.
		PBSQL.Select(
			((PBSessionBase) PBSession.CurrentSession).RTThis,
			new DBStatement(
				new DBStatement(
					new string[]{
						"select distinct Top (1)count (user_id) from syuser with (nolock)where comp_code = ",
						" and user_id = ",
						" "}, 
					new IPBValue[]{
						comp, 
						u}), 
				new DBOutputVarInfo[]{
					new DBOutputVarInfo(false)}),
			new IPBValue[]{
				comp, 
				u}, 
			count_values, 
			new PBDataType[]{
				PBDataType.PBDecimal}, 
			c__webservice.GetCurrentApplication().sqlca);
		validpassword = (PBLong) count_values[0];
		if((PBBool)(PBSystemFunctions.IsNull(validpassword) | (PBBool)(validpassword <= (PBLong)(PBInt)(0)))) {
			ls_ret = @"0";
		}
		// The commit ends the two lookups before the datastore issues its own retrieve on the same
		// transaction.
		PBSQL.Commit(((PBSessionBase) PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
		// An unknown user has already set ls_ret to "0", so this company-wide query is retrieved
		// only for a known admin; its carlicense is a fixed literal rather than a grouped column.
		if((PBBool)(PBSystemFunctions.IsNull(validpassword) | (PBBool)(validpassword <= (PBLong)(PBInt)(0)) | (PBBool)(( (PBString) PBSystemFunctions.Lower(u)) == (PBString) (@"admin")))) {
			l_sql = @"" + 
			@" select distinct 'KK6767' as carlicense," +
			@"sum(a.todayorder) as todayorder," +
			@"sum(a.pickuporder) as pickuporder," +
			@"sum(a.deliveryorder) as deliveryorder " + 
			@" from view_json_todayorder a with (nolock) " + 
			@" where a.comp_code='" + quote_sqlvalue(comp) + @"' and convert(date,a.expirydatetime) between '" + PBSystemFunctions.String(today) + @"' " +
			(PBString) @"and '" + PBSystemFunctions.String(today) + @"' ";
		}
		else 
		{
			// Drivers see only rows whose drivername equals u, summed per carlicense.
			l_sql = @"" + 
			@" select distinct a.carlicense as carlicense,sum(a.todayorder) as todayorder,sum(a.pickuporder) as pickuporder,sum(a.deliveryorder) as deliveryorder " + 
			@" from view_json_todayorder a with (nolock) " + 
			@" where a.comp_code='" + quote_sqlvalue(comp) + @"' and convert(date,a.expirydatetime) between '" + PBSystemFunctions.String(today) + @"' " +
			(PBString) @"and '" + PBSystemFunctions.String(today) + @"' and a.drivername='" + quote_sqlvalue(u) + (PBString) @"' " +
			(PBString) @" group by a.carlicense ";
		}
		// A failed connect, a wrong password or an unknown user all end here with "error: "
		// followed by the status, for example "error: 0".
		if((PBBool)(ls_ret == (PBString)(@"1"))) {
			ds.Create(
				(c__webservice.GetCurrentApplication().sqlca as PBTransaction).SyntaxFromSQL(
				l_sql, 
				(PBString) @"style(type=grid),column(font.facename='arial',font.size=60))", 
				ref ls_error));
			ds.SetTransObject((c__webservice.GetCurrentApplication().sqlca as PBTransaction));
			li_err = ds.Retrieve();
			// Zero or a negative retrieve result both give "nodata: 1".
			if((PBBool)(li_err > (PBLong)(PBInt)(0))) {
				ls_ret = add_jsondata(ds);
			}
			else 
			{
				ls_ret = @"nodata: " + ls_ret;
			}
		}
		else 
		{
			ls_ret = @"error: " + ls_ret;
		}
		((IPBSession) PBSession.CurrentSession).DestroyObject(ds);
		return ls_ret;
	}

	/// <summary>
	/// Single quotes are doubled for text spliced into SQL, so O'Neil becomes O''Neil; null is
	/// returned unchanged.
	/// </summary>
	private PBString quote_sqlvalue(PBString as_value) {
		if((PBBool)(PBSystemFunctions.IsNull((PBAny) as_value))) {
			return as_value;
		}
		return new PBString(as_value.ToString().Replace("'", "''"));
	}

	[Sybase.PowerBuilder.PBFunction(@"add_jsonbigdata", new string[]{@"datastore"}, PBModifier.Public, PBFunctionType.Public | PBFunctionType.PublicFunction)]
	public virtual PBString add_jsonbigdata(PBDataStore as_ds) {
		PBString ls_ret = PBString.DefaultValue;
		PBString ls_objects = PBString.DefaultValue;
		PBString ls_object = PBString.DefaultValue;
		PBString ls_column = PBString.DefaultValue;
		PBString ls_data = PBString.DefaultValue;
		PBString ls_data1 = PBString.DefaultValue;
		PBString ls_objecttype = PBString.DefaultValue;
		PBString ls_colcount = PBString.DefaultValue;
		PBString ls_coltype = PBString.DefaultValue;
		PBArray la_columns = (PBArray) new PBUnboundedStringArray();
		PBArray la_columns1 = (PBArray) new PBUnboundedStringArray();
		PBArray la_coltype = (PBArray) new PBUnboundedStringArray();
		PBAny la_data = PBAny.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_col = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString ls_temp = PBString.DefaultValue;
		PBDataStore ds = null;
		la_columns.AssignFrom(la_columns1);
		la_coltype.AssignFrom(la_columns1);
		// A null datastore or one without rows returns "no data" before any parsing.
		if((PBBool)(PBSystemFunctions.IsNull((PBDataStore)PBSystemFunctions.PBCheckNull(as_ds)))) {
			return @"no data";
		}
		else if((PBBool)(PBSystemFunctions.IsNull((PBDataStore)PBSystemFunctions.PBCheckNull(as_ds)))) {
			return @"no data";
		}
		else if((PBBool)(as_ds.RowCount() <= (PBLong)(PBInt)(0))) {
			return @"no data";
		}
		else 
		{
			// Describe returns the object names separated by tabs; blank output or a column count
			// that is not positive stops the call with an error text.
			ls_objects = PBSystemFunctions.Trim(as_ds.Describe(@"DataWindow.Objects"));
			ls_colcount = as_ds.Describe(@"datawindow.column.count");
			if((PBBool)(PBSystemFunctions.IsNull(ls_objects) | PBSystemFunctions.Trim(ls_objects) == (PBString) (@""))) {
				return @"can not get datawindow object";
			}
			if((PBBool)(PBSystemFunctions.IsNull(ls_colcount) | PBSystemFunctions.Trim(ls_colcount) == (PBString) (@"") | PBSystemFunctions.Long(ls_colcount) <= (PBLong)(PBInt)(0))) {
				return @"can not count datawindow object";
			}
			// The trailing tab gives the last name a terminator, so each pass can cut at the first
			// tab: "a\tb\t" yields "a", then "b", and the text is then empty.
			ls_objects = ls_objects + (PBString) "\t";
			ds = (PBDataStore) CreateInstance(typeof(PBDataStore));
			ds = as_ds;
			while((PBBool)(PBSystemFunctions.Pos(ls_objects, (PBString) "\t") > (PBLong)(PBInt)(0))) {
				ll_pos = PBSystemFunctions.Pos(ls_objects, (PBString) "\t");
				ls_object = PBSystemFunctions.Left(ls_objects, ll_pos - (PBLong)(PBInt)(1));
				ls_objecttype = ds.Describe(ls_object + (PBString) ".type");
				if((PBBool)(PBSystemFunctions.Lower(ls_objecttype) == (PBString) (@"column"))) {
					ls_column = ds.Describe(ls_object + (PBString) ".name");
					// Describe answers "!" when it cannot resolve a property, so that value, like
					// a blank name, is skipped.
					if((PBBool)(!(PBSystemFunctions.IsNull(ls_column) | PBSystemFunctions.Trim(ls_column) == (PBString) (@"") | ls_column == (PBString) (@"!")))) {
						ls_coltype = ds.Describe(ls_object + (PBString) ".coltype");
						// Names and types go into two arrays extended in step, so index n of both
						// refers to the same column, in object order.
						la_columns[la_columns.Extend((int)(PBSystemFunctions.UpperBound(la_columns) + (PBLong)(PBInt)(1)))] = ls_column;
						la_coltype[la_coltype.Extend((int)(PBSystemFunctions.UpperBound(la_coltype) + (PBLong)(PBInt)(1)))] = ls_coltype;
					}
				}
				ls_objects = PBSystemFunctions.Right(ls_objects, PBSystemFunctions.Len(ls_objects) - ll_pos);
			}
			ll_row = (PBLong)(PBInt)(0) ;
			// RowCount is positive here, so the opening text at row 1 and the closing text at the
			// last row are both written.
			for(ll_row = (PBLong)(PBInt)(1); (PBBool)(ll_row <= ds.RowCount()); ll_row += (PBLong)(PBInt)(1)) {
				if((PBBool)(ll_row == (PBLong)(PBInt)(1))) {
					ls_data = @"{""data"": [";
				}
				ll_col = (PBLong)(PBInt)(0) ;
				for(ll_col = (PBLong)(PBInt)(1); (PBBool)(ll_col <= PBSystemFunctions.UpperBound(la_columns)); ll_col += (PBLong)(PBInt)(1)) {
					// Every row after the first starts with ",{" so that rows are comma-separated
					// without a trailing comma.
					if((PBBool)(ll_col == (PBLong)(PBInt)(1) & ll_row == (PBLong)(PBInt)(1))) {
						ls_data1 = @"{";
					}
					else if((PBBool)(ll_col == (PBLong)(PBInt)(1) & ll_row != (PBLong)(PBInt)(1))) {
						ls_data1 = @",{";
					}
					ls_column = (PBString) (PBString)(la_columns[ll_col]);
					// Types are matched by substring of the lower-cased coltype, so "char(20)"
					// takes this branch and char values go through c__sailjson.Quote.
					if((PBBool)(PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString) (PBString)(la_coltype[ll_col])), @"char") > (PBLong)(PBInt)(0))) {
						la_data = (PBAny) ds.GetItemString(ll_row, ls_column);
						if((PBBool)(PBSystemFunctions.IsNull(la_data) | PBSystemFunctions.Trim((PBString) la_data) == (PBString) (@""))) {
							ls_data1 = ls_data1 + (PBString) (@"""") + ls_column + (PBString) (@""": """) + @"""";
						}
						else 
						{
							ls_data1 = ls_data1 + (PBString) (@"""") + ls_column + (PBString) (@""": ") + c__sailjson.Quote(PBSystemFunctions.String(la_data));
						}
					}
					// Numbers are written as quoted strings, and null or zero becomes "0"; for a
					// single decimal column qty with rows 5 and null the result is {"data":
					// [{"qty": "5"},{"qty": "0"}]}.
					if((PBBool)(PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString) (PBString)(la_coltype[ll_col])), @"decimal") > (PBLong)(PBInt)(0) | PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString) (PBString)(la_coltype[ll_col])), @"long") > (PBLong)(PBInt)(0) | PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString) (PBString)(la_coltype[ll_col])), @"int") > (PBLong)(PBInt)(0))) {
						la_data = (PBAny) ds.GetItemDecimal(ll_row, ls_column);
						if((PBBool)(PBSystemFunctions.IsNull(la_data) | (PBBool)((PBDecimal) la_data == (PBInt)(0)))) {
							ls_data1 = ls_data1 + (PBString) (@"""") + ls_column + (PBString) (@""": """) + @"0" + (PBString) (@"""");
						}
						else 
						{
							ls_data1 = ls_data1 + (PBString) (@"""") + ls_column + (PBString) (@""": """) + PBSystemFunctions.String(la_data) + (PBString) (@"""");
						}
					}
					// A datetime coltype also contains "date" and "time", so it is handled here
					// and the date and time checks sit in the else to avoid writing it twice.
					if((PBBool)(PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString) (PBString)(la_coltype[ll_col])), @"datetime") > (PBLong)(PBInt)(0))) {
						la_data = (PBAny) ds.GetItemString(ll_row, ls_column);
						// A null value, or one not later than the cutoff built from these numbers,
						// becomes an empty string.
						if((PBBool)(PBSystemFunctions.IsNull(la_data) | PBSystemFunctions.DateTime(la_data) <= PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)((PBLong)(PBInt)(2000) - (PBLong)(PBInt)(1) - (PBLong)(PBInt)(1))), PBSystemFunctions.Time((PBAny) new PBTime((PBString)(@"00:00:00")))))) {
							ls_data1 = ls_data1 + (PBString) (@"""") + ls_column + (PBString) (@""": """) + @"""";
						}
						else 
						{
							ls_data1 = ls_data1 + (PBString) (@"""") + ls_column + (PBString) (@""": """) + PBSystemFunctions.String(la_data) + (PBString) (@"""");
						}
					}
					else 
					{
						if((PBBool)(PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString) (PBString)(la_coltype[ll_col])), @"date") > (PBLong)(PBInt)(0))) {
							la_data = (PBAny) ds.GetItemString(ll_row, ls_column);
							if((PBBool)(PBSystemFunctions.IsNull(la_data) | PBSystemFunctions.Date(la_data) <= PBSystemFunctions.Date((PBAny)((PBLong)(PBInt)(2000) - (PBLong)(PBInt)(1) - (PBLong)(PBInt)(1))))) {
								ls_data1 = ls_data1 + (PBString) (@"""") + ls_column + (PBString) (@""": """) + @"""";
							}
							else 
							{
								ls_data1 = ls_data1 + (PBString) (@"""") + ls_column + (PBString) (@""": """) + PBSystemFunctions.String(la_data) + (PBString) (@"""");
							}
						}
						if((PBBool)(PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString) (PBString)(la_coltype[ll_col])), @"time") > (PBLong)(PBInt)(0))) {
							la_data = (PBAny) ds.GetItemString(ll_row, ls_column);
							// A null time, or one at or before 00:00:01, is written as "00".
							if((PBBool)(PBSystemFunctions.IsNull(la_data) | PBSystemFunctions.Time(la_data) <= PBSystemFunctions.Time((PBAny) new PBTime((PBString)(@"00:00:01"))))) {
								ls_data1 = ls_data1 + (PBString) (@"""") + ls_column + (PBString) (@""": """) + @"00" + (PBString) (@"""");
							}
							else 
							{
								ls_data1 = ls_data1 + (PBString) (@"""") + ls_column + (PBString) (@""": """) + PBSystemFunctions.String(la_data) + (PBString) (@"""");
							}
						}
					}
					// At the last column the row's text is closed and added to ls_temp; every
					// other column is followed by a comma.
					if((PBBool)(ll_col == PBSystemFunctions.UpperBound(la_columns))) {
						ls_temp = ls_temp + ls_data1 + (PBString) (@"}");
					}
					else 
					{
						ls_data1 = ls_data1 + (PBString) (@",") ;
					}
				}
				// The collected rows are wrapped only once, after the last row, so ls_data holds
				// just the opening text until then.
				if((PBBool)(ll_row == ds.RowCount())) {
					ls_data = ls_data + ls_temp + (PBString) (@"]}");
				}
			}
			ls_ret = ls_data;
			((IPBSession) PBSession.CurrentSession).DestroyObject(ds);
			((IPBSession) PBSession.CurrentSession).DestroyObject(as_ds);
			return ls_ret;
		}
	}

	[Sybase.PowerBuilder.PBFunction(@"json_upload", new string[]{@"string"}, PBModifier.Public, PBFunctionType.Public | PBFunctionType.PublicFunction)]
	public virtual PBString json_upload(PBString fileupload) {
		PBString ls_ret = PBString.DefaultValue;
		PBDataStore ds = null;
		PBString sqlid = PBString.DefaultValue;
		ds = (PBDataStore) CreateInstance(typeof(PBDataStore));
		// The connection id is fixed, so this call always uses that one database setting whatever
		// the caller sends.
		sqlid = @"KASEAOW";
		ls_ret = newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, sqlid);
		if((PBBool)(ls_ret == (PBString)(@"1"))) {
			// The uploaded text is bound as the remark2 value, and comp_code and order_type are
			// fixed literals.
			PBSQL.Insert(
				((PBSessionBase) PBSession.CurrentSession).RTThis,
				new DBStatement(
					new string[]{
						@"insert into AttachFiles (comp_code,order_type,remark2)values ('OW','TEST',",
						@")"}, 
					new IPBValue[]{
						fileupload}),
				new IPBValue[]{
					fileupload}, 
				c__webservice.GetCurrentApplication().sqlca);
			// The insert is committed only when SQLCode is 0, and any other code returns "FAIL"
			// without a commit.
			if((PBBool)((c__webservice.GetCurrentApplication().sqlca as PBTransaction).SQLCode == (PBLong)(PBInt)(0))) {
				PBSQL.Commit(((PBSessionBase) PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
				ls_ret = new PBString(@"OK");
			}
			else 
			{
				ls_ret = new PBString(@"FAIL");
			}
		}
		else 
		{
			// A failed connect also returns "FAIL", so the caller cannot tell it apart from a
			// failed insert.
			ls_ret = new PBString(@"FAIL");
		}
		((IPBSession) PBSession.CurrentSession).DestroyObject(ds);
		return ls_ret;
	}
}
