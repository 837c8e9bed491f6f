/*
 * Three web-callable functions each run one read-only SQL Server query over packing data and
 * return the rows as a single string. Each call fills in defaults for its optional arguments and
 * opens the application-wide sqlca transaction through newconnectdb with the connection argument
 * d. It then builds a SELECT text, lets a throwaway DataStore generate grid syntax from it and
 * retrieve through sqlca, and renders the rows as XML via Describe or as JSON via add_jsonbigdata.
 * Failures come back as plain text messages in the same return string, so callers must tell data
 * from status by its content.
 */
using System;
using System.Security;
using System.Web;
using System.Web.Hosting;
using System.Xml.Serialization;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Common;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Interop;
using Sybase.PowerBuilder.WebDataWindow;
using Sybase.PowerBuilder.WinWebDataWindowCommon;

public partial class c__n_webservice : global::Sybase.PowerBuilder.PBNonVisualObject {
	
	
	
	//JSON
	
	[PBFunction("json_getpackinglist2", new string[]{"string", "string", "string", "string", "string", "string", "string", "string"}, PBModifier.Public, PBFunctionType.Integer)]
	public virtual PBString json_getpackinglist2(PBString d, PBString comp, PBString u, PBString df, PBString dt, PBString cus, PBString dept, PBString dtype) {
		// ls_result first receives the newconnectdb status, which the code treats as connected
		// only when it equals "1". It is later replaced by the XML or JSON payload, or prefixed
		// with an error label, and it is the only value returned once the argument checks have
		// passed.
		global::Sybase.PowerBuilder.PBString ls_result = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_attib = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_error_create = global::Sybase.PowerBuilder.PBString.DefaultValue;
		// xpack_sql is built by string concatenation further down, and every caller value placed
		// between its single quotes goes through of_sqlquote first.
		global::Sybase.PowerBuilder.PBString xpack_sql = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBLong li_row = global::Sybase.PowerBuilder.PBLong.DefaultValue;
		global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore xpackds = (global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) null;
		global::Sybase.PowerBuilder.PBString ls_string = global::Sybase.PowerBuilder.PBString.DefaultValue;
		// ls_deptNO and ls_Cusno receive the codes looked up from the display names passed in dept
		// and cus; the main query filters on these codes, not on the names.
		global::Sybase.PowerBuilder.PBString ls_deptNO = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_Cusno = global::Sybase.PowerBuilder.PBString.DefaultValue;
		
		
		// A null start date, a blank one, or the placeholder value compared here is replaced with
		// a fixed default start date, so the BETWEEN filter below always has a lower bound. Any
		// other text, even one that is not a valid date, reaches the SQL unchanged.
		if ((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny) df) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(df) == new global::Sybase.PowerBuilder.PBString("") | df == new global::Sybase.PowerBuilder.PBString("1900/01/01"))) {
			df = new global::Sybase.PowerBuilder.PBString("2020/01/01");
		}

		// The end date gets the same treatment with its own fixed default. Nothing checks that df
		// comes before dt, so a start after the end simply matches no rows and produces the nodata
		// reply.
		if ((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny) dt) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(dt) == new global::Sybase.PowerBuilder.PBString("") | dt == new global::Sybase.PowerBuilder.PBString("1900/01/01"))) {
			dt = new global::Sybase.PowerBuilder.PBString("2025/12/31");
		}
		
		// An empty format defaults to XML; the later comparison upper-cases dtype, so xml or Json
		// are accepted too.
		if ((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny) dtype) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(dtype) == new global::Sybase.PowerBuilder.PBString(""))) {
			dtype = new global::Sybase.PowerBuilder.PBString("XML");
		}

		// Department and customer are required, and both checks return before the DataStore is
		// created or the database is touched, so these exits need no cleanup.
		if ((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny) dept) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(dept) == new global::Sybase.PowerBuilder.PBString(""))) {
			return new global::Sybase.PowerBuilder.PBString("no department found");
		}

		// These messages mean an argument was missing; the later "code found" messages mean the
		// argument was given but its lookup matched no row.
		if ((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny) cus) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(cus) == new global::Sybase.PowerBuilder.PBString(""))) {
			return new global::Sybase.PowerBuilder.PBString("no customer found");
		}
		
		
		// From here on, each exit path releases this DataStore through the session's
		// DestroyObject.
		xpackds = (global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) this.CreateInstance(typeof (global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));

		//connect db
		ls_result = (global::Sybase.PowerBuilder.PBString) this.newconnectdb<global::Sybase.PowerBuilder.PBTransaction>(ref global::webservice.c__webservice.GetCurrentApplication().sqlca, d);
		
		

				//get deptCode
				global::Sybase.PowerBuilder.IPBValue[] lr_args1 = new global::Sybase.PowerBuilder.IPBValue[1] { (global::Sybase.PowerBuilder.IPBValue) ls_deptNO };
				// Embedded SELECT INTO: the text is split around two placeholders that take comp
				// and dept as bound values, and the single output column is written into
				// lr_args1[0] through sqlca. TOP (1) has no ORDER BY, so if several departments
				// share the name, which DeptNO comes back is not fixed. This lookup runs before
				// the connection status in ls_result is examined.
				global::Sybase.PowerBuilder.DB.PBSQL.Select(((global::Sybase.PowerBuilder.PBSessionBase) global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(new string[3] {
					"select top (1)DeptNO  from msdept with (nolock)where comp_code = ",
					" and deptname = ",
					" "
				}, new global::Sybase.PowerBuilder.IPBValue[2] {
					(global::Sybase.PowerBuilder.IPBValue) comp,
					(global::Sybase.PowerBuilder.IPBValue) dept
				}), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1] {
					new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}), new global::Sybase.PowerBuilder.IPBValue[2] {
					(global::Sybase.PowerBuilder.IPBValue) comp,
					(global::Sybase.PowerBuilder.IPBValue) dept
				}, lr_args1, new global::Sybase.PowerBuilder.PBDataType[1] {
					(global::Sybase.PowerBuilder.PBDataType) 10
				}, global::webservice.c__webservice.GetCurrentApplication().sqlca);
				// The fetched value is taken from lr_args1[0], the output slot the Select filled.
				ls_deptNO = (global::Sybase.PowerBuilder.PBString) lr_args1[0];		
				
				// No matching row leaves the value null or blank; the DataStore is destroyed
				// before the lookup-failure message is returned.
				if ((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny) ls_deptNO) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_deptNO) == new global::Sybase.PowerBuilder.PBString(""))) {
					((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) xpackds);
					return new global::Sybase.PowerBuilder.PBString("no department code found");
				}
				

				//get custno;
				global::Sybase.PowerBuilder.IPBValue[] lr_args5 = new global::Sybase.PowerBuilder.IPBValue[1] { (global::Sybase.PowerBuilder.IPBValue) ls_Cusno };
				// Same pattern for the customer, except cus is matched against cus_name in the
				// packing-list view itself. A customer with no packing rows at all for comp is
				// therefore reported as not found; this lookup applies no date filter.
				global::Sybase.PowerBuilder.DB.PBSQL.Select(((global::Sybase.PowerBuilder.PBSessionBase) global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(new string[3] {
					"select top (1)cus_code  from ViewAppPackingListVELVEVIO where comp_code = ",
					" and cus_name = ",
					" "
				}, new global::Sybase.PowerBuilder.IPBValue[2] {
					(global::Sybase.PowerBuilder.IPBValue) comp,
					(global::Sybase.PowerBuilder.IPBValue) cus
				}), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1] {
					new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}), new global::Sybase.PowerBuilder.IPBValue[2] {
					(global::Sybase.PowerBuilder.IPBValue) comp,
					(global::Sybase.PowerBuilder.IPBValue) cus
				}, lr_args5, new global::Sybase.PowerBuilder.PBDataType[1] {
					(global::Sybase.PowerBuilder.PBDataType) 10
				}, global::webservice.c__webservice.GetCurrentApplication().sqlca);
				ls_Cusno = (global::Sybase.PowerBuilder.PBString) lr_args5[0];
				
				// As with the department, a failed lookup destroys the DataStore before returning.
				if ((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny) ls_Cusno) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_Cusno) == new global::Sybase.PowerBuilder.PBString(""))) {
					((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) xpackds);
					return new global::Sybase.PowerBuilder.PBString("no customer code found");
				}					

					
				// Lower makes the user-name test case-insensitive. For the few listed names the
				// query uses a LEFT JOIN to the user's packing types in this department, and for
				// everyone else an INNER JOIN; the join keyword is the only difference between the
				// two SQL texts.
				if ((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.Lower(u) == new global::Sybase.PowerBuilder.PBString("admin") | global::Sybase.PowerBuilder.PBSystemFunctions.Lower(u) == new global::Sybase.PowerBuilder.PBString("jsmith") | global::Sybase.PowerBuilder.PBSystemFunctions.Lower(u) == new global::Sybase.PowerBuilder.PBString("js"))) {
					
					// No column of b is selected and b is not tested in WHERE, so with the LEFT
					// JOIN these users see every packing type of the customer. Derived table b is
					// DISTINCT on comp_code, deptcode and packingtype with one fixed deptcode, so
					// at most one b row matches each a row and no rows are duplicated.
					// convert(date, ...) drops the time and BETWEEN includes both ends, so an
					// order at 17:30 on the dt day is still returned.
					xpack_sql = new global::Sybase.PowerBuilder.PBString(" SELECT     a.productcode, a.pdesc, a.Unit, convert(decimal(18,2),a.qty) as qty, a.order_no, a.packitemdonestatus, a.isnoproduct, a.packingtype, a.gen_id ")+
								new global::Sybase.PowerBuilder.PBString(" FROM         ViewAppPackingListVELVEVIO a with (nolock) left join (select distinct comp_code,deptcode,packingtype from MsMultiDept with (nolock) where comp_code='") + this.of_sqlquote(comp) + new global::Sybase.PowerBuilder.PBString("' and deptcode='") + this.of_sqlquote(ls_deptNO) + new global::Sybase.PowerBuilder.PBString("' and user_id='") + this.of_sqlquote(u) + new global::Sybase.PowerBuilder.PBString("' ) b ")+ 
								new global::Sybase.PowerBuilder.PBString(" on a.comp_code=b.comp_code and a.packingtype=b.packingtype ")+
								new global::Sybase.PowerBuilder.PBString(" where a.comp_code='") + this.of_sqlquote(comp) + new global::Sybase.PowerBuilder.PBString("' and a.cus_code='") + this.of_sqlquote(ls_Cusno) + new global::Sybase.PowerBuilder.PBString("' ") + 
								new global::Sybase.PowerBuilder.PBString(" and convert(date,a.orderdate) between '") + this.of_sqlquote(df) + new global::Sybase.PowerBuilder.PBString("' and '") + this.of_sqlquote(dt) + new global::Sybase.PowerBuilder.PBString("' ") + 
								new global::Sybase.PowerBuilder.PBString(" order by a.order_no,a.productcode ");
	             
				} else {

					// The INNER JOIN keeps only rows whose packingtype is assigned to this user
					// for the looked-up department in MsMultiDept. A user with no such assignment
					// gets zero rows and the nodata reply.
					xpack_sql = new global::Sybase.PowerBuilder.PBString(" SELECT     a.productcode, a.pdesc, a.Unit, convert(decimal(18,2),a.qty) as qty, a.order_no, a.packitemdonestatus, a.isnoproduct, a.packingtype, a.gen_id ")+
								new global::Sybase.PowerBuilder.PBString(" FROM         ViewAppPackingListVELVEVIO a with (nolock) inner join (select distinct comp_code,deptcode,packingtype from MsMultiDept with (nolock) where comp_code='") + this.of_sqlquote(comp) + new global::Sybase.PowerBuilder.PBString("' and deptcode='") + this.of_sqlquote(ls_deptNO) + new global::Sybase.PowerBuilder.PBString("' and user_id='") + this.of_sqlquote(u) + new global::Sybase.PowerBuilder.PBString("' ) b ")+ 
								new global::Sybase.PowerBuilder.PBString(" on a.comp_code=b.comp_code and a.packingtype=b.packingtype ")+
								new global::Sybase.PowerBuilder.PBString(" where a.comp_code='") + this.of_sqlquote(comp) + new global::Sybase.PowerBuilder.PBString("' and a.cus_code='") + this.of_sqlquote(ls_Cusno) + new global::Sybase.PowerBuilder.PBString("' ") + 
								new global::Sybase.PowerBuilder.PBString(" and convert(date,a.orderdate) between '") + this.of_sqlquote(df) + new global::Sybase.PowerBuilder.PBString("' and '") + this.of_sqlquote(dt) + new global::Sybase.PowerBuilder.PBString("' ") + 
								new global::Sybase.PowerBuilder.PBString(" order by a.order_no,a.productcode ");
				}				

				// Only here is the connection status checked; anything other than "1" skips the
				// query entirely.
				if ((bool) (ls_result == new global::Sybase.PowerBuilder.PBString("1"))) {
					
					// SyntaxFromSQL derives a grid-style DataWindow definition whose columns
					// follow the SELECT list, writing any error text into ls_error_create, and
					// Create builds the DataStore from that syntax.
					xpackds.Create(global::webservice.c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL((global::Sybase.PowerBuilder.PBString) xpack_sql, new global::Sybase.PowerBuilder.PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_error_create));
	                // SetTransObject must come before Retrieve so the DataStore reads through the
	                // same sqlca connection opened above.
	                xpackds.SetTransObject(global::webservice.c__webservice.GetCurrentApplication().sqlca);
	                // Retrieve returns the number of rows fetched, or a negative value if the
	                // retrieve fails.
	                li_row = xpackds.Retrieve();                

					// Zero rows and a failed retrieve both take the else branch and are reported
					// as nodata.
					if ((bool) (li_row > (global::Sybase.PowerBuilder.PBLong) new global::Sybase.PowerBuilder.PBInt(0))) {
						
						// If dtype is neither XML nor JSON after upper-casing, neither branch runs
						// and the reply is the bare connection status "1".
						ls_string = global::Sybase.PowerBuilder.PBSystemFunctions.Upper(dtype);
	                	if ((bool) (ls_string == new global::Sybase.PowerBuilder.PBString("XML"))) {
	                	
	                	    // Describe on datawindow.data.XML returns all retrieved rows as one
	                	    // XML text.
	                	    ls_attib = (global::Sybase.PowerBuilder.PBString) xpackds.Describe(new global::Sybase.PowerBuilder.PBString("datawindow.data.XML"));
	                	    ls_result = ls_attib;
	                	
	                	} else if ((bool) (ls_string == new global::Sybase.PowerBuilder.PBString("JSON"))) {
	                		
		                	// The string returned by add_jsonbigdata for this DataStore becomes
		                	// the reply.
		                	ls_result = (global::Sybase.PowerBuilder.PBString) this.add_jsonbigdata(xpackds);
	                	}
	                } else {
						// ls_result still holds the connection status here, so the reply reads
						// "nodata: 1".
						ls_result = new global::Sybase.PowerBuilder.PBString("nodata: ") + ls_result;
				}
	                

				} else {
					// The connection status text is kept after the label, e.g. a status E is
					// returned as "db connect error: E".
					ls_result = new global::Sybase.PowerBuilder.PBString("db connect error: ") + ls_result;
				}		
		
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) xpackds);	
	
		// The DataStore was destroyed just above, so only the string leaves this method.
		return ls_result;
		
	}
	
	/// <summary>
	/// Lists the distinct customers that have packing rows for one packing type within a date
	/// range, following the same steps as json_getpackinglist2 but without a customer argument.
	/// </summary>
	[PBFunction("json_getpackingcustomer", new string[]{"string", "string", "string", "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.Integer)]
			public virtual PBString json_getpackingcustomer(PBString d, PBString comp, PBString u, PBString df, PBString dt, PBString dept, PBString dtype) {
		global::Sybase.PowerBuilder.PBString ls_result = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_attib = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_error_create = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString xpack_sql = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBLong li_row = global::Sybase.PowerBuilder.PBLong.DefaultValue;
		global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore xpackds = (global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) null;
		global::Sybase.PowerBuilder.PBString ls_string = global::Sybase.PowerBuilder.PBString.DefaultValue;
		// Here ls_deptNO is only tested for presence; the customer query below does not use it.
		global::Sybase.PowerBuilder.PBString ls_deptNO = global::Sybase.PowerBuilder.PBString.DefaultValue;
		
		
		// Same date defaults as json_getpackinglist2, so both bounds of the BETWEEN are always
		// filled.
		if ((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny) df) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(df) == new global::Sybase.PowerBuilder.PBString("") | df == new global::Sybase.PowerBuilder.PBString("1900/01/01"))) {
			df = new global::Sybase.PowerBuilder.PBString("2020/01/01");
		}

		if ((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny) dt) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(dt) == new global::Sybase.PowerBuilder.PBString("") | dt == new global::Sybase.PowerBuilder.PBString("1900/01/01"))) {
			dt = new global::Sybase.PowerBuilder.PBString("2025/12/31");
		}
		
		// An empty format defaults to XML and is upper-cased before it is compared.
		if ((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny) dtype) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(dtype) == new global::Sybase.PowerBuilder.PBString(""))) {
			dtype = new global::Sybase.PowerBuilder.PBString("XML");
		}

		// Returns before the DataStore exists, so nothing has to be destroyed.
		if ((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny) dept) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(dept) == new global::Sybase.PowerBuilder.PBString(""))) {
			return new global::Sybase.PowerBuilder.PBString("no department found");
		}

		xpackds = (global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) this.CreateInstance(typeof (global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));

		//connect db
		ls_result = (global::Sybase.PowerBuilder.PBString) this.newconnectdb<global::Sybase.PowerBuilder.PBTransaction>(ref global::webservice.c__webservice.GetCurrentApplication().sqlca, d);
		
		
				//get deptCode
				global::Sybase.PowerBuilder.IPBValue[] lr_args1 = new global::Sybase.PowerBuilder.IPBValue[1] { (global::Sybase.PowerBuilder.IPBValue) ls_deptNO };
				// Resolves the department name to its code exactly as in json_getpackinglist2; a
				// name with no matching row ends the call with the code-not-found message.
				global::Sybase.PowerBuilder.DB.PBSQL.Select(((global::Sybase.PowerBuilder.PBSessionBase) global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(new string[3] {
					"select top (1)DeptNO  from msdept with (nolock)where comp_code = ",
					" and deptname = ",
					" "
				}, new global::Sybase.PowerBuilder.IPBValue[2] {
					(global::Sybase.PowerBuilder.IPBValue) comp,
					(global::Sybase.PowerBuilder.IPBValue) dept
				}), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[1] {
					new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}), new global::Sybase.PowerBuilder.IPBValue[2] {
					(global::Sybase.PowerBuilder.IPBValue) comp,
					(global::Sybase.PowerBuilder.IPBValue) dept
				}, lr_args1, new global::Sybase.PowerBuilder.PBDataType[1] {
					(global::Sybase.PowerBuilder.PBDataType) 10
				}, global::webservice.c__webservice.GetCurrentApplication().sqlca);
				ls_deptNO = (global::Sybase.PowerBuilder.PBString) lr_args1[0];		
				
				if ((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny) ls_deptNO) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_deptNO) == new global::Sybase.PowerBuilder.PBString(""))) {
					((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) xpackds);
					return new global::Sybase.PowerBuilder.PBString("no department code found");
				}
				
				
				// Both user-name branches build the same SQL text, so a change meant for all users
				// has to be made in each.
				if ((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.Lower(u) == new global::Sybase.PowerBuilder.PBString("admin") | global::Sybase.PowerBuilder.PBSystemFunctions.Lower(u) == new global::Sybase.PowerBuilder.PBString("jsmith") | global::Sybase.PowerBuilder.PBSystemFunctions.Lower(u) == new global::Sybase.PowerBuilder.PBString("js"))) {
		

					// Packingtype is compared to the raw dept argument rather than to ls_deptNO,
					// and no MsMultiDept join limits the result by user. DISTINCT over cus_code
					// and cus_name yields one row per customer, e.g. three orders in range for one
					// customer give a single row.
					xpack_sql = new global::Sybase.PowerBuilder.PBString(" SELECT   distinct  cus_code,cus_name FROM ViewAppPackingListVELVEVIO where Packingtype ='") + this.of_sqlquote(dept) + new global::Sybase.PowerBuilder.PBString("' and comp_code='") + this.of_sqlquote(comp) + new global::Sybase.PowerBuilder.PBString("' ")+
											new global::Sybase.PowerBuilder.PBString(" and convert(date,orderdate) between '") + this.of_sqlquote(df) + new global::Sybase.PowerBuilder.PBString("' and '") + this.of_sqlquote(dt) + new global::Sybase.PowerBuilder.PBString("' order by cus_code ");
	             
				} else {
					
					xpack_sql = new global::Sybase.PowerBuilder.PBString(" SELECT   distinct  cus_code,cus_name FROM ViewAppPackingListVELVEVIO where Packingtype ='") + this.of_sqlquote(dept) + new global::Sybase.PowerBuilder.PBString("' and comp_code='") + this.of_sqlquote(comp) + new global::Sybase.PowerBuilder.PBString("' ")+
										new global::Sybase.PowerBuilder.PBString(" and convert(date,orderdate) between '") + this.of_sqlquote(df) + new global::Sybase.PowerBuilder.PBString("' and '") + this.of_sqlquote(dt) + new global::Sybase.PowerBuilder.PBString("' order by cus_code ");
	             
				}

				// A status other than "1" skips the query and is returned with the db connect
				// error prefix.
				if ((bool) (ls_result == new global::Sybase.PowerBuilder.PBString("1"))) {
					
					xpackds.Create(global::webservice.c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL((global::Sybase.PowerBuilder.PBString) xpack_sql, new global::Sybase.PowerBuilder.PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_error_create));
	                xpackds.SetTransObject(global::webservice.c__webservice.GetCurrentApplication().sqlca);
	                // Retrieve returns the row count, or a negative value on failure; both zero
	                // and negative lead to the nodata reply.
	                li_row = xpackds.Retrieve();                

					if ((bool) (li_row > (global::Sybase.PowerBuilder.PBLong) new global::Sybase.PowerBuilder.PBInt(0))) {
						
						// A format other than XML or JSON leaves ls_result as the status "1".
						ls_string = global::Sybase.PowerBuilder.PBSystemFunctions.Upper(dtype);
	                	if ((bool) (ls_string == new global::Sybase.PowerBuilder.PBString("XML"))) {
	                	
	                	    ls_attib = (global::Sybase.PowerBuilder.PBString) xpackds.Describe(new global::Sybase.PowerBuilder.PBString("datawindow.data.XML"));
	                	    ls_result = ls_attib;
	                	
	                	} else if ((bool) (ls_string == new global::Sybase.PowerBuilder.PBString("JSON"))) {
	                	
	                		ls_result = (global::Sybase.PowerBuilder.PBString) this.add_jsonbigdata(xpackds);
	                	}
	                } else {
						// The status "1" is still in ls_result, so the reply reads "nodata: 1".
						ls_result = new global::Sybase.PowerBuilder.PBString("nodata: ") + ls_result;
				}
	                

				} else {
					ls_result = new global::Sybase.PowerBuilder.PBString("db connect error: ") + ls_result;
				}		
		
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) xpackds);	
	
		return ls_result;
		
	}
	
	/// <summary>
	/// Lists the department codes and names assigned to a user. It takes no dates, department or
	/// customer, so its only argument handling is defaulting dtype, and it has no early returns
	/// before the DataStore is created.
	/// </summary>
	[PBFunction("json_getpackingdept", new string[]{ "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.Integer)]
	public virtual PBString json_getpackingdept(PBString d, PBString comp, PBString u, PBString dtype) {
		global::Sybase.PowerBuilder.PBString ls_result = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_attib = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString ls_error_create = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBString xpack_sql = global::Sybase.PowerBuilder.PBString.DefaultValue;
		global::Sybase.PowerBuilder.PBLong li_row = global::Sybase.PowerBuilder.PBLong.DefaultValue;
		global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore xpackds = (global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) null;
		global::Sybase.PowerBuilder.PBString ls_string = global::Sybase.PowerBuilder.PBString.DefaultValue;

		if ((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny) dtype) | global::Sybase.PowerBuilder.PBSystemFunctions.Trim(dtype) == new global::Sybase.PowerBuilder.PBString(""))) {
			dtype = new global::Sybase.PowerBuilder.PBString("XML");
		}

		// Created unconditionally; the single DestroyObject before the return releases it on every
		// path.
		xpackds = (global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) this.CreateInstance(typeof (global::Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));

		//connect db
		ls_result = (global::Sybase.PowerBuilder.PBString) this.newconnectdb<global::Sybase.PowerBuilder.PBTransaction>(ref global::webservice.c__webservice.GetCurrentApplication().sqlca, d);
		
		
		// Both branches build the same SQL text, so an edit must be made in each.
		if ((bool) (global::Sybase.PowerBuilder.PBSystemFunctions.Lower(u) == new global::Sybase.PowerBuilder.PBString("admin") | global::Sybase.PowerBuilder.PBSystemFunctions.Lower(u) == new global::Sybase.PowerBuilder.PBString("jsmith") | global::Sybase.PowerBuilder.PBSystemFunctions.Lower(u) == new global::Sybase.PowerBuilder.PBString("js"))) {
			
				// The LEFT JOIN keeps a MsMultiDept code even when MsDept has no row for that
				// comp_code and DeptNO, in which case DeptName is null. DISTINCT collapses several
				// packing types under one deptcode for the user into one row.
				xpack_sql = new global::Sybase.PowerBuilder.PBString(" select distinct a.deptcode,b.DeptName  from MsMultiDept  a left join MsDept b ") +
							new global::Sybase.PowerBuilder.PBString("\ton a.comp_code=b.Comp_Code and a.deptcode=b.DeptNO ") +
							new global::Sybase.PowerBuilder.PBString(" \twhere a.comp_code='") + this.of_sqlquote(comp) + new global::Sybase.PowerBuilder.PBString("' and a.user_id='") + this.of_sqlquote(u) + new global::Sybase.PowerBuilder.PBString("' order by a.deptcode ");
	             
		} else {
				xpack_sql = new global::Sybase.PowerBuilder.PBString(" select distinct a.deptcode,b.DeptName  from MsMultiDept  a left join MsDept b ") +
							new global::Sybase.PowerBuilder.PBString("\ton a.comp_code=b.Comp_Code and a.deptcode=b.DeptNO ") +
							new global::Sybase.PowerBuilder.PBString(" \twhere a.comp_code='") + this.of_sqlquote(comp) + new global::Sybase.PowerBuilder.PBString("' and a.user_id='") + this.of_sqlquote(u) + new global::Sybase.PowerBuilder.PBString("' order by a.deptcode ");
	             
		}
		
				// No lookups precede this check, so a failed connection goes straight to the db
				// connect error reply.
				if ((bool) (ls_result == new global::Sybase.PowerBuilder.PBString("1"))) {
					
					xpackds.Create(global::webservice.c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL((global::Sybase.PowerBuilder.PBString) xpack_sql, new global::Sybase.PowerBuilder.PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_error_create));
	                xpackds.SetTransObject(global::webservice.c__webservice.GetCurrentApplication().sqlca);
	                // Retrieve gives the row count, or a negative value on failure.
	                li_row = xpackds.Retrieve();                

					if ((bool) (li_row > (global::Sybase.PowerBuilder.PBLong) new global::Sybase.PowerBuilder.PBInt(0))) {
						
						// Unrecognised formats fall through both branches, and the reply stays
						// "1".
						ls_string = global::Sybase.PowerBuilder.PBSystemFunctions.Upper(dtype);
	                	if ((bool) (ls_string == new global::Sybase.PowerBuilder.PBString("XML"))) {
	                	
	                	    ls_attib = (global::Sybase.PowerBuilder.PBString) xpackds.Describe(new global::Sybase.PowerBuilder.PBString("datawindow.data.XML"));
	                	    ls_result = ls_attib;
	                	
	                	} else if ((bool) (ls_string == new global::Sybase.PowerBuilder.PBString("JSON"))) {
	                		
	                		ls_result = (global::Sybase.PowerBuilder.PBString) this.add_jsonbigdata(xpackds);
	                	}
	                } else {
						// The reply reads "nodata: 1" because ls_result still holds the status.
						ls_result = new global::Sybase.PowerBuilder.PBString("nodata: ") + ls_result;
				}
	                

				} else {
					ls_result = new global::Sybase.PowerBuilder.PBString("db connect error: ") + ls_result;
				}		
		
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) xpackds);	
	
		// Returns the payload, the bare status, or one of the two labelled messages.
		return ls_result;
		
	}	
	

}
