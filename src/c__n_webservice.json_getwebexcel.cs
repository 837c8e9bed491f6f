/*
 * Builds a date-bounded order query for one company, runs it through a DataStore on the
 * application's shared transaction, and returns the rows as XML or JSON text or as a prefixed
 * status message. json_getwebexcel fills in defaults for missing inputs and connects through
 * newconnectdb. It escapes each value placed in the SQL with sql_quote, then derives the
 * DataStore's layout from the SQL text with SyntaxFromSQL before retrieving.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
 public partial class c__n_webservice :Sybase.PowerBuilder.PBNonVisualObject {
	[Sybase.PowerBuilder.PBFunction("json_getwebexcel",new string[]{ "string","string","string","string","string","string"}, Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual PBString json_getwebexcel(PBString d,PBString comp,PBString u,PBString df,PBString dt,PBString dtype){
		PBString ls_connect=PBString.DefaultValue;
		PBString data=PBString.DefaultValue;
		PBString syntaxstring=PBString.DefaultValue;
		PBString ls_sql=PBString.DefaultValue;
		PBLong row=PBLong.DefaultValue;
		PBDataStore ds=null;
		// A null, blank or sentinel start date is replaced by a fixed default, so the BETWEEN
		// clause always gets a bound; the end date below works the same way.
		if((( PBSystemFunctions.IsNull( df)) || ( PBSystemFunctions.Trim(df) == new PBString("")) || ( df == new PBString("1900/01/01")))) {
		df=new PBString("2020/01/01");
		}
		
		if((( PBSystemFunctions.IsNull( dt)) || ( PBSystemFunctions.Trim(dt) == new PBString("")) || ( dt == new PBString("1900/01/01")))) {
		dt=new PBString("2025/12/31");
		}
		
		// Without a format, output falls back to XML.
		if((( PBSystemFunctions.IsNull( dtype)) || ( PBSystemFunctions.Trim(dtype) == new PBString("")))) {
		dtype=new PBString("XML");
		}
		
		ds=(PBDataStore)CreateInstance(typeof(PBDataStore));
		// Only a return of "1" counts as connected; any other value is passed back with a "db
		// connect error: " prefix.
		ls_connect=this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca,d); 
		
		if(( PBSystemFunctions.Lower(u) == new PBString("admin")) || ( PBSystemFunctions.Lower(u) == new PBString("tmorgan")) || ( PBSystemFunctions.Lower(u) == new PBString("tm"))) {
		ls_sql=(((((((((((new PBString(" SELECT district,orderdate, ordertype, cusname, addr, remark, timeperiod, convert(int,isnull(qty,0)) as qty, contact,  paymentmethod, line, isnull(isedit,0) as isedit, isnull(state,0) as state, ref_no,  modifyuser, modifydatetime,order_no ")) + (new PBString(" FROM ClientOrderImportTL with (nolock) "))) + (new PBString(" WHERE comp_code = '"))) + (sql_quote(comp))) + (new PBString("' "))) + (new PBString(" AND convert(date,orderdate) between '"))) + (sql_quote(df))) + (new PBString("' and '"))) + (sql_quote(dt))) + (new PBString("' "))) + (new PBString(" ORDER BY comp_code,code,orderdate ")));
		}
		else {
		ls_sql=(((((((((((new PBString(" SELECT district,orderdate, ordertype, cusname, addr, remark, timeperiod, convert(int,isnull(qty,0)) as qty, contact,  paymentmethod, line, isnull(isedit,0) as isedit, isnull(state,0) as state, ref_no,  modifyuser, modifydatetime,order_no ")) + (new PBString(" FROM ClientOrderImportTL with (nolock) "))) + (new PBString(" WHERE comp_code = '"))) + (sql_quote(comp))) + (new PBString("' "))) + (new PBString(" AND convert(date,orderdate) between '"))) + (sql_quote(df))) + (new PBString("' and '"))) + (sql_quote(dt))) + (new PBString("' "))) + (new PBString(" ORDER BY comp_code,code,orderdate ")));
		}
		
		if(( ls_connect == new PBString("1"))) {
		// The grid DataWindow is generated at run time from the SQL, so its columns follow the
		// SELECT list.
		ds.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref syntaxstring));
		ds.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
		// Retrieve returns -1 on error, which also falls into the no-data branch.
		row=ds.Retrieve();
		if(( row > new PBInt(0))) {
		// The comparison is case-insensitive, so "json" works. A format that is neither XML nor
		// JSON leaves ls_connect as "1".
		PBString cp=PBSystemFunctions.Upper(dtype);
		if(( cp == new PBString("XML"))) {
		data=ds.Describe(new PBString("datawindow.data.XML"));
		ls_connect=data;
		}
		else if(( cp == new PBString("JSON"))) {
		ls_connect=add_jsonbigdata(ds);
		}
		}
		else {
		// On the no-data path ls_connect is still "1", so the result is "nodata: 1".
		ls_connect=(new PBString("nodata: "))+(ls_connect);
		}
		}
		else {
		ls_connect=(new PBString("db connect error: "))+(ls_connect);
		}
		// The DataStore was created before any branch, so it is destroyed on every path.
		IPBSession session=Sybase.PowerBuilder.Web.PBSession.CurrentSession;
		((Sybase.PowerBuilder.IPBSession)session).DestroyObject(ds);
		return ls_connect;
		}

	/// <summary>
	/// Doubles each single quote so a value stays inside its SQL literal, e.g. O'Neil becomes
	/// O''Neil. A null value is returned unchanged.
	/// </summary>
	private static PBString sql_quote(PBString value){
		if(PBSystemFunctions.IsNull(value)) {
		return value;
		}
		return new PBString(value.ToString().Replace("'", "''"));
		}
}
