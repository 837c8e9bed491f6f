/*
 * Two web-service functions each read one or more rows from the database through a fresh
 * connection, load them into a temporary datastore and return them as XML or JSON text, or as an
 * error string. Each function first fills in defaults for blank parameters, connects with
 * newconnectdb on the application's shared sqlca transaction and only builds and retrieves the
 * datastore when that call returns "1". The packing function looks up a single quantity and wraps
 * it in a one-column SELECT. The order-list function assembles its SELECT text from parameters
 * passed through c__sqlquote. Each function destroys the datastore before returning.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.TypeSupport;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[Sybase.PowerBuilder.PBGroupAttribute("n_webservice",PBGroupType.UserObject,"","c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl",null,"webservice")]
public partial class c__n_webservice : PBNonVisualObject
{
	/// <summary>
	/// Returns the packing quantity for one company, customer, department and pack date (df) as XML
	/// or JSON. Returns "nodata: ..." or "db connect error: ..." otherwise.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("json_getpacktotalpcs",new string[]{"string","string","string","string","string","string","string","string"},PBModifier.Public,PBFunctionType.Function)]
	public virtual PBString json_getpacktotalpcs(PBString d, PBString comp, PBString u, PBString df, PBString dt, PBString cus, PBString dept, PBString dtype)
	{
		#region member variable definition
			PBString ls_ret=new PBString();
			PBString syntax=new PBString();
			PBLong rownum=new PBLong();
			PBDataStore datastore=null;
			PBString xmldata=new PBString();
			PBLong ll_qty=new PBLong();
			PBString ls_sql=new PBString();
			IPBValue[] outvars=null;
			#endregion
		#region function body
		// A null or blank output type falls back to XML.
		if ((bool)(PBSystemFunctions.IsNull(dtype)|PBSystemFunctions.Trim(dtype)==(PBString)"")) 
		{
			dtype=(PBString)"XML";
		}
		datastore=(PBDataStore)CreateInstance(typeof(PBDataStore));
		ls_ret=this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca,d);
		dept=PBSystemFunctions.Trim(dept);
		cus=PBSystemFunctions.Trim(cus);
		#region SQL Select
		outvars=new IPBValue[]{ll_qty};
		// Bound lookup of the first matching quantity, compared against trimmed customer and
		// department names and the date part of packdatetime. The value is read back through
		// outvars as a decimal.
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,new DBStatement(new DBStatement(new string[]{"select top (1)qty  from InfPackingTotalPcsVELVEVIO with (nolock)   where comp_code = "," and ltrim (rtrim (cus_name))= "," and ltrim (rtrim (deptname))= ","    and convert (date,packdatetime)= "," "},new IPBValue[]{comp,cus,dept,df}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[]{comp,cus,dept,df},outvars,new PBDataType[]{PBDataType.Decimal},c__webservice.GetCurrentApplication().sqlca);
		#endregion
		ll_qty=(PBLong)outvars[0];
		// A missing or non-positive quantity is reported as 0.
		if ((bool)(PBSystemFunctions.IsNull(ll_qty)|ll_qty<=(PBLong)(new PBInt(0)))) 
		{
			ll_qty=(PBLong)(new PBInt(0));
		}
		// Wraps the number in a constant one-row query so it reuses the datastore and export path
		// below, e.g. 12 gives " select '12' as qty ".
		ls_sql=(PBString)(new PBString(" select '")+PBSystemFunctions.String(ll_qty)+new PBString("' as qty "));
		// The code treats "1" from newconnectdb as success. Any other text is returned with a
		// connection-error prefix.
		if ((bool)(ls_ret==(PBString)"1")) 
		{
			// Builds a grid datastore from the SQL text. The datastore must be created and bound
			// to sqlca before Retrieve.
			datastore.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql,(PBString)"style(type=grid),column(font.facename='arial',font.size=60))",ref syntax));
			datastore.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			rownum=datastore.Retrieve();
			// With no rows, ls_ret still holds the connect result, so the caller gets "nodata: 1".
			// If dtype is neither XML nor JSON, ls_ret stays "1".
			if ((bool)(rownum>(PBLong)(new PBInt(0)))) 
			{
				PBString dtypeupper;
				dtypeupper = PBSystemFunctions.Upper(dtype);if ((bool)(dtypeupper==(PBString)"XML")) 
				{
					xmldata=datastore.Describe((PBString)"datawindow.data.XML");
					ls_ret=(PBString)xmldata;
				}
				else if ((bool)(dtypeupper==(PBString)"JSON")) 
				{
					// JSON output is produced by add_jsonbigdata from the retrieved datastore.
					ls_ret=add_jsonbigdata(datastore);
				}
			}
			else 
			{
				ls_ret=(PBString)(new PBString("nodata: ")+ls_ret);
			}
		}
		else 
		{
			ls_ret=(PBString)(new PBString("db connect error: ")+ls_ret);
		}

		#region destroy memory object
		((IPBSession)PBSession.CurrentSession).DestroyObject(datastore);
		#endregion

		return ls_ret;
		#endregion
	}
	/// <summary>
	/// Returns TMS orders for a company, planned-delivery date range and order-status range as XML
	/// or JSON. Most users see only orders where they are the driver.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("json_tms_orderlist",new string[]{"string","string","string","string","string","string","string","string"},PBModifier.Public,PBFunctionType.Function)]
	public virtual PBString json_tms_orderlist(PBString d, PBString comp, PBString u, PBString df, PBString dt, PBString statef, PBString statet, PBString dtype)
	{
		#region member variable definition
			PBString ls_ret=new PBString();
			PBString syntax=new PBString();
			PBLong rownum=new PBLong();
			PBDataStore datastore=null;
			PBString xmldata=new PBString();
			PBString cusname=new PBString();
			PBString ls_sql=new PBString();
			IPBValue[] outvars=null;
			#endregion
		#region function body
		// A null or blank date, or the fixed sentinel date, is replaced by a fixed default range
		// bound. dt is handled the same way on the next check.
		if ((bool)(PBSystemFunctions.IsNull(df)|PBSystemFunctions.Trim(df)==(PBString)""|df==(PBString)"1900/01/01")) 
		{
			df=(PBString)"2020/01/01";
		}
		if ((bool)(PBSystemFunctions.IsNull(dt)|PBSystemFunctions.Trim(dt)==(PBString)""|dt==(PBString)"1900/01/01")) 
		{
			dt=(PBString)"2025/12/31";
		}
		if ((bool)(PBSystemFunctions.IsNull(dtype)|PBSystemFunctions.Trim(dtype)==(PBString)"")) 
		{
			dtype=(PBString)"XML";
		}
		// The status range defaults to "0" through "10". The values are compared in SQL as quoted
		// literals.
		if ((bool)(PBSystemFunctions.IsNull(statef)|PBSystemFunctions.Trim(statef)==(PBString)"")) 
		{
			statef=(PBString)"0";
		}
		if ((bool)(PBSystemFunctions.IsNull(statet)|PBSystemFunctions.Trim(statet)==(PBString)"")) 
		{
			statet=(PBString)"10";
		}
		datastore=(PBDataStore)CreateInstance(typeof(PBDataStore));
		ls_ret=this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca,d);
		#region SQL Select
		outvars=new IPBValue[]{cusname};
		// Reads the user's lower-cased department into cusname with bound comp and user id
		// parameters.
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,new DBStatement(new DBStatement(new string[]{"select top (1)lower (department) from syuser with (nolock)where comp_code = "," and lower (user_id)= "," "},new IPBValue[]{comp,u}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[]{comp,u},outvars,new PBDataType[]{PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
		#endregion
		cusname=(PBString)outvars[0];
		if ((bool)(PBSystemFunctions.IsNull(cusname)|PBSystemFunctions.Trim(cusname)==(PBString)"")) 
		{
			cusname=(PBString)"";
		}
		// Three hard-coded user ids, matched case-insensitively, get every order of the company.
		// All others get a query with an extra drivername filter on u.
		if ((bool)(PBSystemFunctions.Lower(u)==(PBString)"admin"|PBSystemFunctions.Lower(u)==(PBString)"jdoe"|PBSystemFunctions.Lower(u)==(PBString)"jd")) 
		{
			ls_sql=(PBString)(new PBString(" SELECT comp_code, plandeliverydate, addrcode, pickupcontact, pickupaddr, pickupdistrict, pickupcountry, cusdelcode, cusdelcontact, cusdeladdr, ")+new PBString(" cusdeldistrict, cusdelcountry, ref_no, pickupdate, pickuptime, cusdeldate, ")+new PBString(" cusdeltime, orderstatus, drivername, carlicense, orderno, photocount, pickuptel, cusdeltel, orderissuedate, orderissuetime ")+new PBString(" FROM         ViewTmsOrderList ")+new PBString(" WHERE     (comp_code = '")+c__sqlquote(comp)+new PBString("') AND (convert(date,plandeliverydate) BETWEEN '")+c__sqlquote(df)+new PBString("' AND '")+c__sqlquote(dt)+new PBString("') ")+new PBString(" and orderstatus between '")+c__sqlquote(statef)+new PBString("' and '")+c__sqlquote(statet)+new PBString("' ")+new PBString(" ORDER BY comp_code, plandeliverydate desc "));
		}
		else 
		{
			ls_sql=(PBString)(new PBString(" SELECT comp_code, plandeliverydate, addrcode, pickupcontact, pickupaddr, pickupdistrict, pickupcountry, cusdelcode, cusdelcontact, cusdeladdr, ")+new PBString(" cusdeldistrict, cusdelcountry, ref_no, pickupdate, pickuptime, cusdeldate, ")+new PBString(" cusdeltime, orderstatus, drivername, carlicense, orderno, photocount, pickuptel, cusdeltel, orderissuedate, orderissuetime ")+new PBString(" FROM         ViewTmsOrderList ")+new PBString(" WHERE     (comp_code = '")+c__sqlquote(comp)+new PBString("') AND (convert(date,plandeliverydate) BETWEEN '")+c__sqlquote(df)+new PBString("' AND '")+c__sqlquote(dt)+new PBString("') ")+new PBString(" and orderstatus between '")+c__sqlquote(statef)+new PBString("' and '")+c__sqlquote(statet)+new PBString("' and drivername='")+c__sqlquote(u)+new PBString("' ")+new PBString(" ORDER BY comp_code, plandeliverydate desc "));
		}
		// Connection check, datastore build, retrieve and output choice follow the same steps and
		// prefixes as json_getpacktotalpcs.
		if ((bool)(ls_ret==(PBString)"1")) 
		{
			datastore.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql,(PBString)"style(type=grid),column(font.facename='arial',font.size=60))",ref syntax));
			datastore.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			rownum=datastore.Retrieve();
			if ((bool)(rownum>(PBLong)(new PBInt(0)))) 
			{
				PBString dtypeupper;
				dtypeupper = PBSystemFunctions.Upper(dtype);if ((bool)(dtypeupper==(PBString)"XML")) 
				{
					xmldata=datastore.Describe((PBString)"datawindow.data.XML");
					ls_ret=(PBString)xmldata;
				}
				else if ((bool)(dtypeupper==(PBString)"JSON")) 
				{
					ls_ret=add_jsonbigdata(datastore);
				}
			}
			else 
			{
				ls_ret=(PBString)(new PBString("nodata: ")+ls_ret);
			}
		}
		else 
		{
			ls_ret=(PBString)(new PBString("db connect error: ")+ls_ret);
		}

		#region destroy memory object
		((IPBSession)PBSession.CurrentSession).DestroyObject(datastore);
		#endregion

		return ls_ret;
		#endregion
	}
	/// <summary>
	/// Makes a value usable inside a single-quoted SQL literal by doubling each single quote, e.g.
	/// a'b becomes a''b. A null value is returned unchanged.
	/// </summary>
	private PBString c__sqlquote(PBString value)
	{
		if ((bool)PBSystemFunctions.IsNull(value)) 
		{
			return value;
		}
		return new PBString(value.ToString().Replace("'","''"));
	}
}
