/*
 * Web service methods that each connect to a database through newconnectdb, build a SELECT string,
 * and return the rows as a string. Every method follows the same path: create a PBDataStore,
 * connect on the application's shared sqlca transaction, turn the SQL into grid DataWindow syntax
 * with SyntaxFromSQL, bind it to sqlca, Retrieve, and pass a non-empty result to add_jsondata. A
 * connection result other than "1", or an empty retrieve, is returned as a label such as "nodata:
 * " or "error: " followed by that connection result. The datastore is destroyed just before each
 * return. sqlquote doubles single quotes in values placed inside SQL literals.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;


[PBGroup("n_webservice", PBGroupType.vdata, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public partial class c__n_webservice : PBNonVisualObject
{
	/// <summary>
	/// Runs a customer count for fixed company and user values, picks one of two user-info queries
	/// from the count and user name, and returns the retrieved rows or a labelled status string.
	/// </summary>
	[PBFunction("json_test", new string[] { "string" }, PBModifier.NO, PBFunctionType.INSTANCE)]
    public virtual PBString json_test( PBString jstr) 
	{
		PBString retstr = PBString.DefaultValue;
		PBString json = PBString.DefaultValue;
		PBString errdb = PBString.DefaultValue;
		PBLong log = PBLong.DefaultValue;
		PBDataStore dw_sql = null;
		PBLong isok = PBLong.DefaultValue;
		PBString cmpcode = PBString.DefaultValue;
		PBString dbname1 = PBString.DefaultValue;
		PBString user = PBString.DefaultValue;

		string[] as6;
		IPBValue[] arrpbvalue6;
		DBStatement query_1;

		// Created before connecting so that every path, including a failed connection, reaches the
		// DestroyObject call with a live object.
		dw_sql = (PBDataStore)base.CreateInstance(typeof(PBDataStore), new object[0]);

		cmpcode = new PBString($"SAMPLECMPDB");
		dbname1 = new PBString($"SAMPLE");
		user = new PBString($"admin");

		// newconnectdb receives sqlca by reference and returns a status string; only "1" is
		// treated as connected further down, but the embedded SELECT below runs before that check.
		retstr = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, cmpcode);

		IPBValue[] arrpbvalue_0 = {
				/*0*/(IPBValue)(object)isok
			};
		// Three SQL fragments surround the two host variables: dbname1 follows "comp_code =" and
		// user follows "cus_code =".
		as6=new string[3];as6[0]="select distinct Top (1)count (cus_code) from mscust with (nolock)where comp_code = ";as6[1]=" and cus_type ='C' and cus_code = ";as6[2]=" ";
		arrpbvalue6=new IPBValue[2];arrpbvalue6[0]=(IPBValue)dbname1;arrpbvalue6[1]=(IPBValue)user;
		// The outer DBStatement declares one output variable, matching the single count column.
		query_1=new DBStatement(new DBStatement(as6 ,arrpbvalue6) ,new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
		// Input values are bound from the second array; the count comes back in arrpbvalue_0 as an
		// INTEGER.
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, query_1, new IPBValue[] {
				/*0*/(IPBValue)dbname1,/*1*/(IPBValue)user
			}, arrpbvalue_0, new PBDataType[] {
				PBDataType.INTEGER
			}, c__webservice.GetCurrentApplication().sqlca);

		isok = (PBLong)(object)arrpbvalue_0[0];
		PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
		// The non-short-circuit | evaluates all three tests; with user fixed to "admin", Lower
		// gives "admin", so this first branch is the one taken.
		if (PBSystemFunctions.IsNull(isok) | isok <= 0 | PBSystemFunctions.Lower(user) == new PBString("admin")) 
		{
			json = new PBString($" SELECT FullName,GroupName,Warehouse,DefaultLang,Department,Email,Cus_NameE FROM v_apps_selectuserinfo WITH (NOLOCK)" +
				$" where Comp_Code='{dbname1}'  ");
		} 
		else 
		{
			// TOP (1) limits the result to a single row for the given customer code.
			json = new PBString($" SELECT DISTINCT Top (1) FullName,GroupName,Warehouse,DefaultLang,Department,Email,Cus_NameE FROM v_apps_selectuserinfo WITH (NOLOCK)" +
				$" where Comp_Code='{dbname1}' and Cus_Code='{user}' ");
		}

		if (retstr == new PBString("1")) 
		{
			// SyntaxFromSQL writes any syntax error text into errdb; Create then builds the
			// datastore from the returned source.
			dw_sql.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(json, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref errdb));
			dw_sql.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			// Retrieve gives the row count, or -1 on error, so both zero rows and an error go to
			// the nodata branch.
			log = dw_sql.Retrieve();
			if (log > 0) 
			{
				retstr = this.add_jsondata(dw_sql);
			} 
			else 
			{
				// retstr still holds the connection status here, so the result is "nodata: 1".
				retstr = new PBString($"nodata: ") + retstr;
			}
		} 
		else 
		{
			retstr = new PBString($"error: ") + retstr;
		}

		((IPBSession)PBSession.CurrentSession).DestroyObject(dw_sql);
		return retstr;
	}

	/// <summary>
	/// Looks up one order by barcode or reference number o for company comp, on the database chosen
	/// by d, and limits what user u may see by the order's assigned driver.
	/// </summary>
	[PBFunction("json_getorderinfo", new string[] { "string", "string", "string", "string" }, PBModifier.NO, PBFunctionType.INSTANCE)]
    public virtual PBString json_getorderinfo( PBString d,  PBString comp,  PBString u,  PBString o) 
	{
		PBString retstr = PBString.DefaultValue;
		PBString errdb = PBString.DefaultValue;
		PBString json = PBString.DefaultValue;
		PBLong log = PBLong.DefaultValue;
		PBLong isok = PBLong.DefaultValue;
		PBDataStore dw_sql = null;
		PBString err_rejectreason = PBString.DefaultValue;
		// Stays true unless both driver-name lookups below come back null or blank.
		PBBoolean isdata = new PBBoolean(true);
		PBString comp_sql;
		PBString o_sql;
		PBString u_sql;

		dw_sql = (PBDataStore)base.CreateInstance(typeof(PBDataStore), new object[0]);

		retstr = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		// Each call uses separate arrays: one to build the statement, one to bind values at run
		// time, and one to receive the outputs.
		IPBValue[] arrpbvalue_1 = {
				/*0*/(IPBValue)comp,/*1*/(IPBValue)o
			};
		IPBValue[] arrpbvalue_2 = {
				/*0*/(IPBValue)comp,/*1*/(IPBValue)o
			};
		IPBValue[] arrpbvalue_3 = {
				/*0*/(IPBValue)err_rejectreason,/*1*/(IPBValue)(object)isok
			};

		DBStatement dBStatement;
		dBStatement=new DBStatement(new DBStatement(new string[]{
				/*0*/"select top (1)drivername,state  from stksalesorderd with (nolock)where comp_code = ",
				/*1*/" and dnbarcode = ",
				/*2*/" "
			}, arrpbvalue_1), new DBOutputVarInfo[] {
				/*0*/new DBOutputVarInfo(false),
				/*1*/new DBOutputVarInfo(false)
			});
		// First lookup matches o against dnbarcode and reads the driver name into err_rejectreason
		// and the state into isok.
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement, arrpbvalue_2, arrpbvalue_3, new PBDataType[] {
				PBDataType.STRING,
				PBDataType.INTEGER
			}, c__webservice.GetCurrentApplication().sqlca);

		err_rejectreason = (PBString)(object)arrpbvalue_3[0];
		isok = (PBLong)(object)arrpbvalue_3[1];
		// A null or blank driver name from the barcode lookup triggers a second lookup that
		// matches o against ref_no.
		if (PBSystemFunctions.IsNull(err_rejectreason) | PBSystemFunctions.Trim(err_rejectreason) == new PBString("")) 
		{
			IPBValue[] arrpbvalue_ = {
				/*0*/(IPBValue)err_rejectreason
			};
			IPBValue[] arrpbvalue_4 = {
				/*0*/(IPBValue)comp,/*1*/(IPBValue)o
			};
			IPBValue[] arrpbvalue_5 = {
				/*0*/(IPBValue)comp,/*1*/(IPBValue)o
			};
			DBStatement dBStatement1;
			// This second statement reads only drivername, so isok keeps its value from the first
			// lookup.
			dBStatement1=new DBStatement(new DBStatement(new string[]{
					/*0*/"select top (1)drivername  from stksalesorderd with (nolock)where comp_code = ",
					/*1*/" and ref_no = ",
					/*2*/" "
				}, arrpbvalue_4), new DBOutputVarInfo[] { 
					/*0*/new DBOutputVarInfo(false)
				});
			PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, dBStatement1, arrpbvalue_5, arrpbvalue_, new PBDataType[] {
					/*0*/PBDataType.STRING
				}, c__webservice.GetCurrentApplication().sqlca);

			err_rejectreason = (PBString)(object)arrpbvalue_[0];

			// isdata becomes false only when neither the barcode nor the reference lookup found a
			// driver name.
			if (PBSystemFunctions.IsNull(err_rejectreason) | PBSystemFunctions.Trim(err_rejectreason) == new PBString("")) 
			{
				isdata = new PBBoolean(false);
			} 
			else 
			{
				isdata = new PBBoolean(true);
			}
		}
		else
		{
			isdata = new PBBoolean(true);
		}

		// Quoted copies are used only inside the SQL text; the raw u is still used for the
		// case-insensitive name checks below.
		comp_sql = this.sqlquote(comp);
		o_sql = this.sqlquote(o);
		u_sql = this.sqlquote(u);

		// Lower makes the match case-insensitive, so "Admin" or "SupervisorA" also gets the
		// unfiltered query, whatever driver is assigned.
		if (PBSystemFunctions.Lower(u) == new PBString("admin") | PBSystemFunctions.Lower(u) == new PBString("supervisora") | PBSystemFunctions.Lower(u) == new PBString("supervisorb")) 
		{
			// The ref_no subquery joins all ref_no values for the same order and barcode into one
			// string with ", " after each value, using FOR XML PATH(''). QTY, KG and CBM fall back
			// to header totals when the detail sum is zero or null; for example, a null sum(b.qty)
			// becomes 0 and QTY takes sum(a.totalqty).
			json = new PBString($" select top (1)  a.order_no as order_no,convert(date,b.expirydatetime) as orderdate, " +
				$" ref_no = (SELECT ref_no + ', ' AS 'data()' FROM stksalesorderd where comp_code='{comp_sql}' and order_no=a.order_no and dnbarcode=b.dnbarcode FOR XML PATH('')), " +
				$" a.cus_code as cuscode,a.cus_name as cusname,b.state as state,a.cuscontact as cuscontact, " +
				$" a.cusaddr1 as cusaddr1,isnull(a.cuscountry,'') as cuscountry, a.cusdeladdr1 as cusdeladdr1,isnull(a.cusdelcountry,'') as cusdelcountry, a.cusdelcontact as cusdelcontact,b.drivername as drivername, " +
				$" case when convert(decimal (12,6),isnull(sum(b.qty),0))=0 then sum(a.totalqty) else convert(decimal (12,6),isnull(sum(b.qty),0)) end as QTY, " +
				$" case when convert(decimal (12,6),isnull(sum(b.weight),0))=0 then sum(a.totalweight) else convert(decimal (12,6),isnull(sum(b.weight),0)) end as KG, " +
				$" case when convert(decimal (12,6),isnull(sum(b.cbm),0))=0 then sum(a.totalcbm) else convert(decimal (12,6),isnull(sum(b.cbm),0)) end as CBM, " +
				$" isnull(b.rejectreason,'') as rejectreason,b.dnbarcode as dnbarcode " +
				$" from stksalesorderh a with (nolock) inner join stksalesorderd b with (nolock) " +
				$" on a.comp_code=b.comp_code and a.order_no=b.order_no and a.verno=b.verno " +
				$" where a.comp_code='{comp_sql}' and (b.dnbarcode='{o_sql}' or b.ref_no='{o_sql}') " +
				$" group by a.order_no,b.expirydatetime,a.cus_code,a.cus_name,b.state,a.cuscontact,a.cusaddr1, " +
				$" a.cuscountry,a.cusdeladdr1,a.cusdelcountry,a.cusdelcontact,b.drivername,isnull(b.rejectreason,''),b.dnbarcode " +
				$" order by a.order_no,b.expirydatetime,a.cus_code ");
		}
		else if (isdata == new PBBoolean(true)) 
		{
			// Adds drivername = u, so a user who is not one of the three names above sees the
			// order only when they are its assigned driver.
			json = new PBString($" select  top (1) a.order_no as order_no,convert(date,b.expirydatetime) as orderdate, " +
				$" ref_no = (SELECT ref_no + ', ' AS 'data()' FROM stksalesorderd where comp_code='{comp_sql}' and order_no=a.order_no and dnbarcode=b.dnbarcode FOR XML PATH('')), " +
				$" a.cus_code as cuscode,a.cus_name as cusname,b.state as state,a.cuscontact as cuscontact, " +
				$" a.cusaddr1 as cusaddr1,isnull(a.cuscountry,'') as cuscountry, a.cusdeladdr1 as cusdeladdr1,isnull(a.cusdelcountry,'') as cusdelcountry, a.cusdelcontact as cusdelcontact,b.drivername as drivername, " +
				$" case when convert(decimal (12,6),isnull(sum(b.qty),0))=0 then sum(a.totalqty) else convert(decimal (12,6),isnull(sum(b.qty),0)) end as QTY, " +
				$" case when convert(decimal (12,6),isnull(sum(b.weight),0))=0 then sum(a.totalweight) else convert(decimal (12,6),isnull(sum(b.weight),0)) end as KG, " +
				$" case when convert(decimal (12,6),isnull(sum(b.cbm),0))=0 then sum(a.totalcbm) else convert(decimal (12,6),isnull(sum(b.cbm),0)) end as CBM, " +
				$" isnull(b.rejectreason,'') as rejectreason,b.dnbarcode as dnbarcode " +
				$" from stksalesorderh a with (nolock) inner join stksalesorderd b with (nolock) " +
				$" on a.comp_code=b.comp_code and a.order_no=b.order_no and a.verno=b.verno " +
				$" where a.comp_code='{comp_sql}' and (b.dnbarcode='{o_sql}' or b.ref_no='{o_sql}') and b.drivername ='{u_sql}' " +
				$" group by a.order_no,b.expirydatetime,a.cus_code,a.cus_name,b.state,a.cuscontact,a.cusaddr1, " +
				$" a.cuscountry,a.cusdeladdr1,a.cusdelcountry,a.cusdelcontact,b.drivername,isnull(b.rejectreason,''),b.dnbarcode  " +
				$" order by a.order_no,b.expirydatetime,a.cus_code ");
		}
		else 
		{
			// Reached when no driver name was found, so any user receives the order with no driver
			// filter.
			json = new PBString($" select  top (1) a.order_no as order_no,convert(date,b.expirydatetime) as orderdate, " +
				$" ref_no = (SELECT ref_no + ', ' AS 'data()' FROM stksalesorderd where comp_code='{comp_sql}' and order_no=a.order_no and dnbarcode=b.dnbarcode FOR XML PATH('')), " +
				$" a.cus_code as cuscode,a.cus_name as cusname,b.state as state,a.cuscontact as cuscontact, " +
				$" a.cusaddr1 as cusaddr1,isnull(a.cuscountry,'') as cuscountry, a.cusdeladdr1 as cusdeladdr1,isnull(a.cusdelcountry,'') as cusdelcountry, a.cusdelcontact as cusdelcontact,b.drivername as drivername, " +
				$" case when convert(decimal (12,6),isnull(sum(b.qty),0))=0 then sum(a.totalqty) else convert(decimal (12,6),isnull(sum(b.qty),0)) end as QTY, " +
				$" case when convert(decimal (12,6),isnull(sum(b.weight),0))=0 then sum(a.totalweight) else convert(decimal (12,6),isnull(sum(b.weight),0)) end as KG, " +
				$" case when convert(decimal (12,6),isnull(sum(b.cbm),0))=0 then sum(a.totalcbm) else convert(decimal (12,6),isnull(sum(b.cbm),0)) end as CBM, " +
				$" isnull(b.rejectreason,'') as rejectreason,b.dnbarcode as dnbarcode " +
				$" from stksalesorderh a with (nolock) inner join stksalesorderd b with (nolock) " +
				$" on a.comp_code=b.comp_code and a.order_no=b.order_no and a.verno=b.verno " +
				$" where a.comp_code='{comp_sql}' and (b.dnbarcode='{o_sql}' or b.ref_no='{o_sql}')  " +
				$" group by a.order_no,b.expirydatetime,a.cus_code,a.cus_name,b.state,a.cuscontact,a.cusaddr1, " +
				$" a.cuscountry,a.cusdeladdr1,a.cusdelcountry,a.cusdelcontact,b.drivername,isnull(b.rejectreason,''),b.dnbarcode  " +
				$" order by a.order_no,b.expirydatetime,a.cus_code ");
		}

		// Same create, bind and retrieve sequence as json_test; the order query returns at most
		// one row because of TOP (1).
		if (retstr == new PBString("1")) 
		{
			dw_sql.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(json, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref errdb));
			dw_sql.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			log = dw_sql.Retrieve();
			if (log > 0) 
			{
				retstr = this.add_jsondata(dw_sql);
			} 
			else 
			{
				retstr = new PBString($"nodata: ") + retstr;
			}
		} 
		else 
		{
			// The connection status string follows the "db connect error: " label, so the caller
			// receives both.
			retstr = new PBString($"db connect error: ") + retstr;
		}

		((IPBSession)PBSession.CurrentSession).DestroyObject(dw_sql);
		return retstr;
	}

	/// <summary>
	/// Returns the REJECTREASON description list for company comp, ordered by Desc_Code, from the
	/// database chosen by d.
	/// </summary>
	[PBFunction("json_getrejectreason", new string[] { "string", "string", "string", "string" }, PBModifier.NO, PBFunctionType.INSTANCE)]
    public virtual PBString json_getrejectreason( PBString d,  PBString comp,  PBString u,  PBString p) 
	{
		PBString retstr = PBString.DefaultValue;
		PBString sql_syntax = PBString.DefaultValue;
		PBString json = PBString.DefaultValue;
		PBLong log = PBLong.DefaultValue;
		PBDataStore dw_sql = null;

		dw_sql = (PBDataStore)base.CreateInstance(typeof(PBDataStore), new object[0]);

		retstr = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		// Only the quoted comp value is inserted into the literal; Desc_Type is fixed in the query
		// text.
		json = new PBString($" select description from infdescription with (nolock) where Comp_Code='{this.sqlquote(comp)}' and Desc_Type='REJECTREASON' order by Desc_Code ");
		if (retstr == new PBString("1")) 
		{
			// sql_syntax receives any error text from SyntaxFromSQL; the method follows the same
			// create, retrieve and label sequence as the others.
			dw_sql.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(json, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref sql_syntax));
			dw_sql.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			log = dw_sql.Retrieve();
			if (log > 0) 
			{
				retstr = this.add_jsondata(dw_sql);
			} 
			else 
			{
				retstr = new PBString($"nodata: ") + retstr;
			}
		} 
		else 
		{
			retstr = new PBString($"error: ") + retstr;
		}

		((IPBSession)PBSession.CurrentSession).DestroyObject(dw_sql);
		return retstr;
	}

	/// <summary>
	/// Doubles every single quote so the value can sit inside a T-SQL string literal; for example,
	/// O'Neil becomes O''Neil. A null value is returned unchanged.
	/// </summary>
	private PBString sqlquote(PBString value)
	{
		if (PBSystemFunctions.IsNull(value))
		{
			return value;
		}
		return new PBString(value.ToString().Replace("'", "''"));
	}
}
