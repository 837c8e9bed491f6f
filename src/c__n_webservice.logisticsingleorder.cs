/*
 * Exposes a PowerBuilder web-service call that returns one company's logistics order lines from
 * the v_app_logisticorderdetail view as processed DataWindow XML. The method connects to the
 * database named by d, fills in defaults for blank inputs, and looks up a licence number when dept
 * is blank. It then builds a filter clause and runs it through the dbo.PaginationGroupBy stored
 * procedure in a dynamically created DataStore. of_quote doubles single quotes so that caller text
 * survives being nested inside the procedure's string literals.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;


[PBGroupAttribute("n_webservice",PBGroupType.UserObject,"","c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl",null,"webservice")]
public partial class c__n_webservice : PBNonVisualObject 
{ 
    /// <summary>
    /// Returns wf_data's result for the retrieved XML, or a string starting with "error: " when the
    /// connection fails or no row matches.
    /// </summary>
    [PBFunctionAttribute("logisticsingleorder",new string[] {"string","string","string","string","string","string","string","string","string"},PBModifier.Public,PBFunctionType.kUserFunction)]
    public virtual PBString logisticsingleorder (PBString d, PBString comp, PBString u, PBString dept, PBString page, PBString pagesize, PBString s, PBString sono, PBString search)
    {
		PBString returnresult= PBString.DefaultValue, ls_error= PBString.DefaultValue, ls_string= PBString.DefaultValue, ls_sql= PBString.DefaultValue;
		PBString ls_tablehead= PBString.DefaultValue, ls_csql= PBString.DefaultValue;
		PBString cstr_outbound= PBString.DefaultValue, cstr_pickingorder= PBString.DefaultValue, ls_table= PBString.DefaultValue, ls_wheresql= PBString.DefaultValue;
		PBLong ln_rowconunt= PBLong.DefaultValue;
		PBDate ld_expiryday= PBDate.DefaultValue, ld_expirydaynext= PBDate.DefaultValue;
		PBDataStore dswebconfig = null;
		PBString ls_pagesize= PBString.DefaultValue, ls_page= PBString.DefaultValue, ls_empty= PBString.DefaultValue;
		dswebconfig = (PBDataStore)CreateInstance(typeof(PBDataStore));
		if ((bool)PBSystemFunctions.IsNull(returnresult))
		{
		    returnresult = "";
		}
		ld_expiryday = PBSystemFunctions.Date(PBSystemFunctions.Today());
		ld_expirydaynext = PBSystemFunctions.RelativeDate(ld_expiryday, 1);
		// A blank or null status defaults to "0", so the OrderStatus filter always compares
		// against a value.
		if((bool)(PBSystemFunctions.IsNull(s) | ( PBSystemFunctions.Trim(s) == "" )))
		{
		    s = "0";
		}
		// Null is turned into an empty string, so the filter compares sono with '' rather than
		// carrying a null into the concatenation.
		if((bool)(PBSystemFunctions.IsNull(sono) | ( PBSystemFunctions.Trim(sono) == "" )))
		{
		    sono = "";
		}
		// newconnectdb's result decides the outcome later: only "1" lets the query run, and any
		// other text is returned behind "error: ".
		returnresult = newconnectdb (ref c__webservice.GetCurrentApplication().sqlca, d);
		cstr_outbound = " dbo.PaginationGroupBy ";
		cstr_pickingorder = " TimePeriod, CusCode, CusName, Street, District, OrderDate, SoNo, InvNo, Status, QtyStr, Warehouse, DriverName, DriverContact, LicenseNo, Tel, Address, Contact, PaymentMethod,InvState,TransferRemark,CreateDate,Version,SOStatus,GroupCode,GroupName,CusType,Qty,UnitName,Qty2,UnitName2,PickQty1,PickQty2,DeliveredQty1,DeliveredQty2,ParkingFee,TunnelFee,OtherFee,DeliveredDate,ExpiryDate,CurrentQty1,CurrentQty2,Lat,Lng ";
		ls_wheresql = " ExpiryDate, TimePeriod, CusCode  ";
		ls_table = "v_app_logisticorderdetail";
		ls_tablehead = " TimePeriod, CusCode, CusName, Street, District, OrderDate, SoNo, InvNo, Status, QtyStr, Warehouse, DriverName, DriverContact, LicenseNo, Tel, Address, Contact, PaymentMethod,InvState,TransferRemark,CreateDate,Version,SOStatus,GroupCode,GroupName,CusType,Qty,UnitName,Qty2,UnitName2,PickQty1,PickQty2,DeliveredQty1,DeliveredQty2,ParkingFee,TunnelFee,OtherFee,DeliveredDate,ExpiryDate,CurrentQty1,CurrentQty2,Lat,Lng ";
		ls_pagesize = "10000";
		ls_page = "10000";
		ls_empty = " ";
		// With no dept supplied, the licence number linked to this company and user in
		// InfMobileMAC is used. If that lookup also yields nothing, the user id itself becomes the
		// value matched against LicenseNo.
		if((bool)(PBSystemFunctions.IsNull(dept) | ( PBSystemFunctions.Trim(dept) == "" )))
		{
		    IPBValue[] lva_into = new IPBValue[] { dept };
		    DBStatement lst_select = new DBStatement(new DBStatement(new string[] { "select DISTINCT b.LicenseNo     from InfMobileMAC AS a WITH (nolock)left join v_app_LogisticOrderDetail b with (nolock)   on a.Comp_Code = b.Comp_Code and a.UserId = b.LoginID    WHERE a.Comp_Code = ", " AND (a.UserId = ", ")" }, new IPBValue[] { comp, u }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
		    PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, lst_select, new IPBValue[] { comp, u }, lva_into, new PBDataType[] { PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);
		    dept = (PBString)lva_into[0];
		    PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
		    if((bool)(PBSystemFunctions.IsNull(dept) | ( PBSystemFunctions.Trim(dept) == "" )))
		    {
		        dept = u;
		    }
		}
		if((bool)(PBSystemFunctions.IsNull(search) | ( PBSystemFunctions.Trim(search) == "" )))
		{
		    // For admin, the filter has no LicenseNo or WHTransferTo condition. Every other user
		    // sees only rows for their own licence number and transfer target. In all four
		    // branches, rows must have no invoice number and an expiry date on or before today, or
		    // exactly tomorrow.
		    if((bool)(u == "admin"))
		    {
		        // The filter is written with '' as its quote, because the whole clause is later
		        // placed inside a single-quoted argument of the EXEC. For the same reason, values
		        // go through of_quote level 2.
		        ls_csql = " comp_code="+" ''"+of_quote(comp, 2)+"'' "+" AND (InvNo='''' or len(InvNo)<=0 or InvNo IS NULL) "+" AND OrderStatus="+" ''"+of_quote(s, 2)+"'' "+" AND sono="+" ''"+of_quote(sono, 2)+"'' "+" and (Convert(DateTime, Convert(VarChar, expirydate, 101))<= ''"+PBSystemFunctions.String(ld_expiryday, "yyyy/mm/dd")+"'' "+" or Convert(DateTime, Convert(VarChar, expirydate, 101))= ''"+PBSystemFunctions.String(ld_expirydaynext, "yyyy/mm/dd")+"'') ";
		    }
		    else
		    {
		        ls_csql = " comp_code="+" ''"+of_quote(comp, 2)+"'' "+" AND (InvNo='''' or len(InvNo)<=0 or InvNo IS NULL) "+" AND OrderStatus="+" ''"+of_quote(s, 2)+"'' "+" AND sono="+" ''"+of_quote(sono, 2)+"'' "+" and (Convert(DateTime, Convert(VarChar, expirydate, 101))<=''"+PBSystemFunctions.String(ld_expiryday, "yyyy/mm/dd")+"'' "+" or Convert(DateTime, Convert(VarChar, expirydate, 101))=''"+PBSystemFunctions.String(ld_expirydaynext, "yyyy/mm/dd")+"'') "+" And LicenseNo= "+" ''"+of_quote(dept, 2)+"'' "+" And WHTransferTo= "+" ''"+of_quote(u, 2)+"'' ";
		    }
		}
		else
		{
		    // A search term adds a SearchKey LIKE '%term%' condition on top of the same company,
		    // status, order and date conditions.
		    if((bool)(u == "admin"))
		    {
		        ls_csql = " comp_code="+" ''"+of_quote(comp, 2)+"'' "+" AND (InvNo='''' or len(InvNo)<=0 or InvNo IS NULL) "+" AND OrderStatus="+" ''"+of_quote(s, 2)+"'' "+" AND sono="+" ''"+of_quote(sono, 2)+"'' "+" and (Convert(DateTime, Convert(VarChar, expirydate, 101))<=''"+PBSystemFunctions.String(ld_expiryday, "yyyy/mm/dd")+"'' "+" or Convert(DateTime, Convert(VarChar, expirydate, 101))=''"+PBSystemFunctions.String(ld_expirydaynext, "yyyy/mm/dd")+"'') "+" AND SearchKey Like ''%"+of_quote(search, 2)+"%'' ";
		    }
		    else
		    {
		        ls_csql = " comp_code="+" ''"+of_quote(comp, 2)+"'' "+" AND (InvNo='''' or len(InvNo)<=0 or InvNo IS NULL) "+" AND OrderStatus="+" ''"+of_quote(s, 2)+"'' "+" AND sono="+" ''"+of_quote(sono, 2)+"'' "+" and (Convert(DateTime, Convert(VarChar, expirydate, 101))<=''"+PBSystemFunctions.String(ld_expiryday, "yyyy/mm/dd")+"'' "+" or Convert(DateTime, Convert(VarChar, expirydate, 101))=''"+PBSystemFunctions.String(ld_expirydaynext, "yyyy/mm/dd")+"'') "+" And LicenseNo= "+" ''"+of_quote(dept, 2)+"'' "+" And WHTransferTo= "+" ''"+of_quote(u, 2)+"'' "+" AND SearchKey Like ''%"+of_quote(search, 2)+"%'' ";
		    }
		}
		// page and pagesize sit directly inside the outer literals, so they need only one level of
		// quote doubling.
		ls_sql = "execute  "+cstr_outbound+" '"+of_quote(page, 1)+"','"+of_quote(pagesize, 1)+"','"+ls_table+"','"+ls_tablehead+"','"+ls_wheresql+"','"+ls_csql+"','"+cstr_pickingorder+"','"+ls_page+"','"+ls_pagesize+"','"+ls_empty+"' ";
		if((bool)(returnresult == "1"))
		{
		    // The DataStore's columns come from the result set of the generated EXEC statement
		    // itself.
		    dswebconfig.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, "style(type=grid),column(font.facename='arial',font.size=60))", ref ls_error));
		    dswebconfig.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
		    ln_rowconunt = dswebconfig.Retrieve();
		    // RowCount overwrites Retrieve's return value, so a negative Retrieve result is
		    // reported here as no rows.
		    ln_rowconunt = dswebconfig.RowCount();
		    if((bool)(ln_rowconunt > 0))
		    {
		        ls_string = dswebconfig.Describe("datawindow.data.XML");
		        returnresult = wf_data(ls_string, 43) ;
		    }
		    else
		    {
		        returnresult = "error: no row return";
		    }
		}
		else
		{
		    returnresult = "error: "+returnresult;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(dswebconfig);
		return returnresult;
    } 

    /// <summary>
    /// Doubles each single quote once for level 1 and twice for any other level. For example,
    /// O'Neil becomes O''Neil at level 1 and O''''Neil at level 2. A null value is returned
    /// unchanged.
    /// </summary>
    private PBString of_quote (PBString as_value, int ai_level)
    {
		if ((bool)PBSystemFunctions.IsNull(as_value))
		{
		    return as_value;
		}
		return as_value.ToString().Replace("'", ai_level == 2 ? "''''" : "''");
    }
} 
