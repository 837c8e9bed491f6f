/*
 * Each method is a web-service event that looks up one list for a company. It opens the database
 * connection named by the first argument, builds a SQL SELECT from the caller's values, and runs
 * it through a temporary DataStore generated from that SQL. When rows come back, the data is read
 * out as XML and passed to wf_data, whose return value becomes the reply. Zero rows give "error:
 * no row return", and a failed connection gives "error: " followed by the connection result. All
 * four methods share the application's global transaction object sqlca, so the connection must be
 * made before the DataStore is bound to it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{

	/// <summary>
	/// Returns the product descriptions for company comp, ordered by product code rather than by
	/// the description text that is returned.
	/// </summary>
	[PBFunction(@"zenvedorselectproduct", new string[] {@"string",@"string",@"string"}, PBModifier.None, PBFunctionType.Event)]
	public virtual PBString zenvedorselectproduct(PBString d, PBString comp, PBString u)
	{
		PBString errcode = PBString.DefaultValue;
		PBString result = PBString.DefaultValue;
		PBString temp = PBString.DefaultValue;
		PBString sqlstr = PBString.DefaultValue;
		PBDate dr_date = PBDate.DefaultValue;
		PBLong dr_count = PBLong.DefaultValue;
		
		PBDataStore pbds_transaction = null;
		// The DataStore is created before any branching so it exists on every path, and it is
		// destroyed once, after both branches.
		pbds_transaction = (PBDataStore)CreateInstance(typeof(PBDataStore));
		
		if (PBSystemFunctions.IsNull((PBAny)u) | PBSystemFunctions.Trim(u) == new PBString(""))
		{
			u = new PBString("");
		}
		dr_date = PBSystemFunctions.Date((PBAny)PBSystemFunctions.Today());
		// newconnectdb receives sqlca by reference and connects it using d. Only the exact text
		// "1" counts as success; any other text is returned behind "error: ".
		errcode = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		// comp goes through sqlquote before it is placed between single quotes in the SQL literal.
		sqlstr = new PBString(" select PDesc from stkpinf with (nolock)  where comp_code='") + sqlquote(comp) + new PBString("' order by productcode ");
		if (errcode == new PBString("1"))
		{
			// SyntaxFromSQL produces a grid DataWindow definition whose columns match the select
			// list. Any error text goes into temp, which is never checked, so a bad query only
			// shows up through Retrieve.
			pbds_transaction.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlstr, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref temp));
			pbds_transaction.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			// Retrieve returns the row count, or -1 on failure, so both an empty result and a
			// failed query fall into the no-row branch.
			dr_count = pbds_transaction.Retrieve();
			if ((dr_count > 0))
			{
				// Describe with datawindow.data.xml returns every retrieved row as a single XML
				// string.
				result = pbds_transaction.Describe(new PBString("datawindow.data.xml"));
				errcode = wf_data(result, 1);
			}
			else
			{
				errcode = new PBString("error: no row return");
			}
		}
		else
		{
			errcode = new PBString("error: ") + errcode;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(pbds_transaction);
		
		return errcode;
	}
	
	/// <summary>
	/// Returns the payment terms recorded for customer cus of company comp.
	/// </summary>
	[PBFunction(@"zenvedorgetpaymentterms", new string[] {@"string",@"string",@"string",@"string"}, PBModifier.None, PBFunctionType.Event)]
	public virtual PBString zenvedorgetpaymentterms(PBString d, PBString comp, PBString u, PBString cus)
	{
		PBString errcode = PBString.DefaultValue;
		PBString result = PBString.DefaultValue;
		PBString temp = PBString.DefaultValue;
		PBString sqlstr = PBString.DefaultValue;
		PBDate dr_date = PBDate.DefaultValue;
		PBLong dr_count = PBLong.DefaultValue;
		
		PBDataStore pbds_transaction = null;
		pbds_transaction = (PBDataStore)CreateInstance(typeof(PBDataStore));
		
		if (PBSystemFunctions.IsNull((PBAny)u) | PBSystemFunctions.Trim(u) == new PBString(""))
		{
			u = new PBString("");
		}
		dr_date = PBSystemFunctions.Date((PBAny)PBSystemFunctions.Today());
		errcode = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		// isnull turns a null term into '', so DISTINCT merges null and blank terms into one row.
		sqlstr = new PBString(" select distinct isnull(paymentterm,'') from MsCust with (nolock) where comp_code='") + sqlquote(comp) + new PBString("' and cus_code='") + sqlquote(cus) + new PBString("' ");
		if (errcode == new PBString("1"))
		{
			pbds_transaction.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlstr, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref temp));
			pbds_transaction.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			dr_count = pbds_transaction.Retrieve();
			if ((dr_count > 0))
			{
				result = pbds_transaction.Describe(new PBString("datawindow.data.xml"));
				errcode = wf_data(result, 1);
			}
			else
			{
				errcode = new PBString("error: no row return");
			}
		}
		else
		{
			errcode = new PBString("error: ") + errcode;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(pbds_transaction);
		
		return errcode;
	}
	
	[PBFunction(@"zenvedorselectmanyonduty", new string[] {@"string",@"string",@"string",@"string"}, PBModifier.None, PBFunctionType.Event)]
	public virtual PBString zenvedorselectmanyonduty(PBString d, PBString comp, PBString u, PBString car)
	{
		PBString errcode = PBString.DefaultValue;
		PBString result = PBString.DefaultValue;
		PBString temp = PBString.DefaultValue;
		PBString sqlstr = PBString.DefaultValue;
		PBDate dr_date = PBDate.DefaultValue;
		PBLong dr_count = PBLong.DefaultValue;
		
		PBDataStore pbds_transaction = null;
		pbds_transaction = (PBDataStore)CreateInstance(typeof(PBDataStore));
		
		if (PBSystemFunctions.IsNull((PBAny)u) | PBSystemFunctions.Trim(u) == new PBString(""))
		{
			u = new PBString("");
		}
		// A null or blank car becomes '', so the query filters on an empty Car value instead of
		// comparing with null.
		if (PBSystemFunctions.IsNull((PBAny)car) | PBSystemFunctions.Trim(car) == new PBString(""))
		{
			car = new PBString("");
		}
		// dr_date holds today's date, which limits the on-duty records below to today.
		dr_date = PBSystemFunctions.Date((PBAny)PBSystemFunctions.Today());
		errcode = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		// The inner subquery joins user ids into one string. For users A and B on this car today,
		// FOR XML PATH('') yields ",A,B" and STUFF drops the first character, giving "A,B". The
		// subquery does not refer to t1, so every UserId group gets the same string and DISTINCT
		// reduces them to one row. Conversion style 101 strips the time of day, so only the date
		// is compared.
		sqlstr = new PBString(" SELECT  DISTINCT UserId=STUFF((SELECT DISTINCT ','+[UserId] FROM MsZenveDorOnDuty t ") + new PBString(" where Comp_Code='") + sqlquote(comp) + new PBString("' AND Car = '") + sqlquote(car) + new PBString("' AND Convert(DateTime, Convert(VarChar, OnDutyDateTime, 101))='") + PBSystemFunctions.String((PBAny)dr_date, new PBString("yyyy/mm/dd")) + new PBString("' ") + new PBString(" FOR XML PATH('')), 1, 1, '') ") + new PBString(" FROM MsZenveDorOnDuty t1 ") + new PBString(" GROUP BY UserId ");
		if (errcode == new PBString("1"))
		{
			pbds_transaction.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlstr, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref temp));
			pbds_transaction.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			dr_count = pbds_transaction.Retrieve();
			if ((dr_count > 0))
			{
				result = pbds_transaction.Describe(new PBString("datawindow.data.xml"));
				errcode = wf_data(result, 1);
			}
			else
			{
				errcode = new PBString("error: no row return");
			}
		}
		else
		{
			errcode = new PBString("error: ") + errcode;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(pbds_transaction);
		
		return errcode;
	}
	
	[PBFunction(@"selectdeliveryaddress", new string[] {@"string",@"string",@"string",@"string"}, PBModifier.None, PBFunctionType.Event)]
	public virtual PBString selectdeliveryaddress(PBString d, PBString c, PBString cus, PBString lang)
	{
		PBString errcode = PBString.DefaultValue;
		PBString result = PBString.DefaultValue;
		PBString temp = PBString.DefaultValue;
		PBString sqlstr = PBString.DefaultValue;
		PBLong dr_count = PBLong.DefaultValue;
		
		PBDataStore pbds_transaction = null;
		pbds_transaction = (PBDataStore)CreateInstance(typeof(PBDataStore));
		
		errcode = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		// The address column is chosen by substring match. "zh-TW" contains ZH and reads AddrCht.
		// "en-GB" or "en-US" reads AddrEng, but ZH is tested first. Anything else, such as "ja",
		// reads AddrOther. The filter is the same in every branch and is limited to CusType 'C'.
		if ((PBSystemFunctions.Pos(PBSystemFunctions.Upper(lang), new PBString("ZH")) > 0))
		{
			sqlstr = new PBString(" SELECT AddrCht FROM v_apps_selectdeliveryaddress WITH (nolock) where comp_code='") + sqlquote(c) + new PBString("' and CusCode='") + sqlquote(cus) + new PBString("' and CusType='C' ");
		}
		else if ((PBSystemFunctions.Pos(PBSystemFunctions.Upper(lang), new PBString("EN")) > 0 | PBSystemFunctions.Pos(PBSystemFunctions.Upper(lang), new PBString("US")) > 0))
		{
			sqlstr = new PBString(" SELECT AddrEng FROM v_apps_selectdeliveryaddress WITH (nolock) where comp_code='") + sqlquote(c) + new PBString("' and CusCode='") + sqlquote(cus) + new PBString("' and CusType='C' ");
		}
		else
		{
			sqlstr = new PBString(" SELECT AddrOther FROM v_apps_selectdeliveryaddress WITH (nolock) where comp_code='") + sqlquote(c) + new PBString("' and CusCode='") + sqlquote(cus) + new PBString("' and CusType='C' ");
		}
		// The connection result is checked only after the SQL text is built, because building it
		// needs no connection.
		if (errcode == new PBString("1"))
		{
			pbds_transaction.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlstr, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref temp));
			pbds_transaction.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			dr_count = pbds_transaction.Retrieve();
			if ((dr_count > 0))
			{
				result = pbds_transaction.Describe(new PBString("datawindow.data.XML"));
				errcode = wf_data(result, 1);
			}
			else
			{
				errcode = new PBString("error: no row return");
			}
		}
		else
		{
			errcode = new PBString("error: ") + errcode;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(pbds_transaction);
		
		return errcode;
	}
}
