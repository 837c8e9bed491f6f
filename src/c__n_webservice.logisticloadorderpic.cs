/*
 * Exposes a public web-service function that returns one page of logistic order photo rows for a
 * company and order, filtered by vehicle licence unless the user is admin. It first connects the
 * application's shared sqlca transaction through newconnectdb, filling in a blank dept from the
 * InfMobileMAC table when needed. It then escapes the inputs and builds a WHERE clause. That
 * clause is passed with fixed paging arguments to the dbo.Pagination procedure. The procedure's
 * result set feeds a dynamically created DataStore, whose XML is handed to wf_data to form the
 * reply.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroup("n_webservice", PBGroupType.n_service, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public partial class c__n_webservice : PBNonVisualObject
{
	/// <summary>
	/// Parameter d goes to newconnectdb, comp and orderno are always filtered on, u chooses admin
	/// versus licence filtering, dept is the licence, page and pagesize go straight to the
	/// procedure, and a non-blank search adds a KeySearch LIKE filter.
	/// </summary>
	[PBFunction("logisticloadorderpic", new string[] {"string","string","string","string","string","string","string","string","string"}, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString logisticloadorderpic (PBString d, PBString comp, PBString u, PBString orderno, PBString dept, PBString page, PBString pagesize, PBString s, PBString search)
	{
		PBString rc=PBString.DefaultValue;
		PBString v_webimagepath=PBString.DefaultValue;
		PBString ls_datawindow=PBString.DefaultValue;
		PBString ls_sql=PBString.DefaultValue;
		PBString msg=PBString.DefaultValue;
		PBString errorcode=PBString.DefaultValue;
		PBString errortype=PBString.DefaultValue;
		PBString errortext=PBString.DefaultValue;
		PBString errorsql=PBString.DefaultValue;
		PBString errorwindow=PBString.DefaultValue;
		PBString errorobject=PBString.DefaultValue;
		PBString errorevent=PBString.DefaultValue;
		PBString errorroutine=PBString.DefaultValue;
		PBLong rows=PBLong.DefaultValue;
		PBString stamp=PBString.DefaultValue;
		PBString stype=PBString.DefaultValue;
		PBString repoid=PBString.DefaultValue;
		PBDate d_old=PBDate.DefaultValue;
		PBDataStore tcount=null;
		PBString web_pagination_db=PBString.DefaultValue;
		PBString web_pagination_storefield=PBString.DefaultValue;
		PBString web_pagination_keyfield=PBString.DefaultValue;
		PBString web_pagination_table=PBString.DefaultValue;
		PBString web_pagination_orderby=PBString.DefaultValue;
		PBString web_pagination_where=PBString.DefaultValue;
		PBString ls_column=PBString.DefaultValue;
		PBString web_pagination_keystring=PBString.DefaultValue;
		PBString web_pagination_order=PBString.DefaultValue;
		PBString web_pagination_fieldsplit=PBString.DefaultValue;
		{
			// The DataStore is created before any other work and destroyed just before the return,
			// in both the success and error branches.
			tcount=(PBDataStore) CreateInstance(typeof(PBDataStore));
			if (PBSystemFunctions.IsNull(rc))
			{
				rc = new PBString("");
			}
			PBString s_1 = PBSystemFunctions.String((PBAny) PBSystemFunctions.Date((PBAny) PBSystemFunctions.Today())) + new PBString(" 00:00:00 ");
			PBString s_2 = PBSystemFunctions.String((PBAny) PBSystemFunctions.Date((PBAny) PBSystemFunctions.Today())) + new PBString(" 23:59:59 ");
			d_old = PBSystemFunctions.Date((PBAny) PBSystemFunctions.Today());
			if (PBSystemFunctions.IsNull(s) ||
				PBSystemFunctions.Trim(s) == new PBString(""))
			{
				s = new PBString("0");
			}
			if (PBSystemFunctions.IsNull(orderno) ||
				PBSystemFunctions.Trim(orderno) == new PBString(""))
			{
				orderno = new PBString("");
			}
			// The connection result lands in rc and is checked only after the SQL text is built.
			// Even on a failed connection, a blank dept still triggers the lookup below.
			rc = newconnectdb(ref c__webservice.GetCurrentApplication().sqlca,d) ;
			// A blank dept is replaced by the licence number stored for this company and user.
			if (PBSystemFunctions.IsNull(dept) ||
				PBSystemFunctions.Trim(dept) == new PBString(""))
			{
				IPBValue[] selectinto = new IPBValue[] {dept};
				DBStatement selectstmt = new DBStatement(new DBStatement(new string[] {"select DISTINCT b.LicenseNo     from InfMobileMAC AS a WITH (nolock)   WHERE (a.comp_code = ",
					" AND (a.user_id = ",
					")"}, new IPBValue[] {comp, u}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
				PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).RTThis, selectstmt, new IPBValue[] {comp, u}, selectinto, new PBDataType[] {PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
				dept = (PBString) selectinto[0];
				// The commit ends the lookup's transaction on sqlca before the same transaction is
				// reused for the paging query.
				PBSQL.Commit(((PBSessionBase) PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
				// A missing lookup result is set to empty, so the later concatenations get an
				// empty value rather than null.
				if (PBSystemFunctions.IsNull(dept) ||
					PBSystemFunctions.Trim(dept) == new PBString(""))
				{
					dept = new PBString("");
				}
			}
			// These are the fixed arguments to the paging procedure: its name, the view, the field
			// and key strings, the two "10000" order values and a blank store field.
			v_webimagepath = new PBString(" dbo.Pagination ");
			web_pagination_fieldsplit = new PBString("  WebImagePath ");
			web_pagination_keystring = new PBString(" WebImagePath  ");
			web_pagination_table = new PBString(" v_apps_logisticorderphoto ");
			web_pagination_order = new PBString("10000");
			web_pagination_orderby = new PBString("10000");
			web_pagination_storefield = new PBString(" ");
			// The values that end up inside the WHERE clause are escaped with a four-quote string,
			// because that clause is itself nested in a quoted procedure argument. Page and
			// pagesize sit in only one level of quoting, so they get two quotes.
			comp = of_escapequotes(comp, "''''");
			orderno = of_escapequotes(orderno, "''''");
			dept = of_escapequotes(dept, "''''");
			search = of_escapequotes(search, "''''");
			page = of_escapequotes(page, "''");
			pagesize = of_escapequotes(pagesize, "''");
				// Without a search term, rows created on or before today match. With one, only
				// rows whose CreateDateTime day equals today match, plus KeySearch LIKE %search%.
				// Only non-admin users get the CarLicense = dept filter.
				if (PBSystemFunctions.IsNull(search) ||
					PBSystemFunctions.Trim(search) == new PBString(""))
				{
					if (u == new PBString("admin"))
					{
						// For example, comp C1 and orderno 42 give " comp_code= ''C1''  And
						// OrderNo=  ''42'' and Convert(...)<= ''<today yyyy/mm/dd>'' ". The
						// doubled quotes become single quotes once the procedure argument is
						// parsed.
						web_pagination_where = new PBString(" comp_code=") + new PBString(" ''") + comp +
							new PBString("'' ") + new PBString(" And OrderNo= ") + new PBString(" ''") + orderno +
							new PBString("'' ") + new PBString(" and Convert(DateTime, Convert(VarChar, CreateDateTime, 101))<= ''") +
							PBSystemFunctions.String((PBAny) d_old,new  PBString("yyyy/mm/dd")) +
							new PBString("'' ");
					}
					else
					{
						web_pagination_where = new PBString(" comp_code=") + new PBString(" ''") + comp +
							new PBString("'' ") + new PBString(" And OrderNo= ") + new PBString(" ''") + orderno +
							new PBString("'' ") +  new PBString(" and Convert(DateTime, Convert(VarChar, CreateDateTime, 101))<=''") +
							PBSystemFunctions.String((PBAny) d_old,new  PBString("yyyy/mm/dd")) +
							new PBString("'' ") + new PBString(" And CarLicense= ") + new PBString(" ''") + dept +
							new PBString("'' ");
					}
				}
				else
				{
					if (u == new PBString("admin"))
					{
						web_pagination_where = new PBString(" comp_code=") + new PBString(" ''") + comp +
							new PBString("'' ") + new PBString(" And OrderNo= ") + new PBString(" ''") + orderno +
							new PBString("'' ") + new PBString(" and Convert(DateTime, Convert(VarChar, CreateDateTime, 101))=''") +
							PBSystemFunctions.String((PBAny) d_old,new  PBString("yyyy/mm/dd")) +
							new PBString("'' ") +
							new PBString(" AND KeySearch Like ''%") + search + new PBString("%'' ");
					}
					else
					{
						web_pagination_where = new PBString(" comp_code=") + new PBString(" ''") + comp +
							new PBString("'' ") + new PBString(" And OrderNo= ") + new PBString(" ''") + orderno +
							new PBString("'' ") + new PBString(" and Convert(DateTime, Convert(VarChar, CreateDateTime, 101))=''") +
							PBSystemFunctions.String((PBAny) d_old,new  PBString("yyyy/mm/dd")) +
							new PBString("'' ")+
							new PBString(" And CarLicense= ") + new PBString(" ''") + dept + new PBString("'' ") +
							new PBString(" AND KeySearch Like ''%") + search + new PBString("%'' ");
					}
				}
			// With page 1 and pagesize 20 this yields: execute  dbo.Pagination '1','20','
			// v_apps_logisticorderphoto ', followed by the field split, key string, WHERE, order,
			// order-by and store-field arguments, each in single quotes.
			ls_sql = new PBString("execute  ") + v_webimagepath + new PBString(" '") + page +
				new PBString("','") + pagesize + new PBString("','") + web_pagination_table +
				new PBString("','") + web_pagination_fieldsplit + new PBString("','") +
				web_pagination_keystring + new PBString("','") + web_pagination_where +
				new PBString("','") + web_pagination_order + new PBString("','") +
				web_pagination_orderby + new PBString("','") + web_pagination_storefield +
				new PBString("' ");
			// The query runs only when newconnectdb returned "1". Any other value is prefixed with
			// "error: " and returned.
			if (rc == new PBString("1"))
			{
				// SyntaxFromSQL builds a grid DataWindow definition from the execute statement and
				// writes any error text into ls_column. The DataStore is then created from that
				// definition and bound to sqlca.
				tcount.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql,new  PBString("style(type=grid),column(font.facename='arial',font.size=60))"),ref ls_column));
				tcount.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
				rows = tcount.Retrieve();
				// The Retrieve result is overwritten, so the row count alone decides between the
				// data reply and the no-row error.
				rows = tcount.RowCount();
				if (rows > new PBInt(0))
				{
					// The whole retrieved page is serialised as DataWindow XML and passed to
					// wf_data with 1 as its second argument.
					ls_datawindow = tcount.Describe(new PBString("datawindow.data.XML"));
					rc = wf_data(ls_datawindow,new  PBLong(1));
				}
				else
				{
					rc = new PBString("error: no row return");
				} 
			}
			else
			{
				rc = new PBString("error: ") + rc;
			} 
			((IPBSession) PBSession.CurrentSession).DestroyObject(tcount);
		}
		// rc holds either the wf_data result or a string beginning with "error: ".
		return rc;
	}

}
