/*
 * Web-service functions for a logistics mobile client that work on the application's shared sqlca
 * transaction, connected through newconnectdb with the argument d. One function lets a driver
 * claim a sales order. It looks up the driver's car license and checks that the order, while in
 * state 1, has no driver name. It then updates the order header and its product detail lines and
 * commits. The other function builds a one-row query of district, car license and first product
 * for a company and user, retrieves it into a temporary DataStore and returns the data as XML
 * passed through wf_data.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;


	public partial class c__n_webservice: Sybase.PowerBuilder.PBNonVisualObject{
		// Functions;
		#region "Functions"
		[PBFunction("logisticsnatchorder",
			new string[]{
				"string",
				"string",
				"string",
				"string",
				"string",
				"string",
				"string"},
			PBModifier.None,
			PBFunctionType.Public)]
		public virtual  PBBoolean logisticsnatchorder(PBString d,PBString comp,PBString u,PBString sono,PBString s,PBString remark,PBString driver)
		{
		// local variables;
		PBString result= PBString.DefaultValue;
		PBDateTime ldccu= PBDateTime.DefaultValue;
		PBString carlice= PBString.DefaultValue;
		PBString lsdrivername= PBString.DefaultValue;

		// start of function code;
		if (PBSystemFunctions.IsNull(comp) | PBSystemFunctions.Trim(comp) == "")
		{
		   // Company, user and order number are required; a null, empty or whitespace-only value
		   // returns false before any database call.
		   return(false);
		}
		if (PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim(u) == "")
		{
		   return(false);
		}
		if (PBSystemFunctions.IsNull(sono) | PBSystemFunctions.Trim(sono) == "")
		{
		   return(false);
		}
		if (PBSystemFunctions.IsNull(s) | PBSystemFunctions.Trim(s) == "")
		{
			// A blank status becomes "0", which is neither 9 nor 6, so it takes the branch below
			// that clears DeliveryDate.
			s = "0";
		}
		if (PBSystemFunctions.IsNull(remark) | PBSystemFunctions.Trim(remark) == "")
		{
			remark = "";
		}
		if (PBSystemFunctions.IsNull(driver) | PBSystemFunctions.Trim(driver) == "")
		{
			// With no driver given, the user id stands in as the driver for the car-license
			// lookup.
			driver = u;
		}
		// Explicit Select Statement;
		// passed db sql separator = ,;

		IPBValue[] selectOutput3 = new IPBValue[]{carlice};
		// Reads the car license registered for this company and driver; only one value is read
		// into carlice.
		DBStatement selectState3 = new DBStatement(new string[]{"select distinct carlicense  from InfMobileMAC with (nolock)where comp_code = ", " and userid = ", " "}, new IPBValue[]{comp , driver});
		selectState3 = new DBStatement(selectState3, new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, selectState3, new IPBValue[]{comp , driver}, selectOutput3, new PBDataType[]{PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
		carlice = (PBString)selectOutput3[0];
		// A driver with no registered car license cannot claim the order.
		if (PBSystemFunctions.IsNull(carlice) | PBSystemFunctions.Trim(carlice) == "")
		{
		   return(false);
		}
		// Explicit Select Statement;
		// passed db sql separator = ,;

		IPBValue[] selectOutput6 = new IPBValue[]{lsdrivername};
		// The driver name is read only from an order header whose state is 1.
		DBStatement selectState6 = new DBStatement(new string[]{"select distinct drivername  from stksalesorderh with (nolock)where state = 1 and comp_code = ", " and order_no = ", " "}, new IPBValue[]{comp , sono});
		selectState6 = new DBStatement(selectState6, new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, selectState6, new IPBValue[]{comp , sono}, selectOutput6, new PBDataType[]{PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
		lsdrivername = (PBString)selectOutput6[0];
		// Continues only when no driver name was found, meaning the order is unclaimed or no
		// state-1 header matched; a named driver leads to the false return in the outer else.
		if (PBSystemFunctions.IsNull(lsdrivername) | PBSystemFunctions.Trim(lsdrivername) == "")
		{
			// One timestamp from today's date and the current time, so header and detail rows get
			// identical Modify_Date and DeliveryDate values.
			ldccu = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()),PBSystemFunctions.Time(PBSystemFunctions.Now()));
			result = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
			// The connection counts as usable when newconnectdb returns "1" or reports the
			// transaction as already connected.
			if (result == "1" | result == "Transaction already connected")
			{
				// Statuses 9 and 6 stamp a delivery date and leave drivername and CarLicense as
				// they are; for example, s = "9" sets both tables to state 9 with DeliveryDate =
				// ldccu.
				if (s == "9" | s == "6")
				{
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[]{"update stksalesorderh set state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = ", ",TransRemark = ", "    WHERE comp_code = ", " AND order_no = ", " "}, new IPBValue[]{s , u , ldccu , ldccu , remark , comp , sono}), new IPBValue[]{s , u , ldccu , ldccu , remark , comp , sono}, c__webservice.GetCurrentApplication().sqlca);
					// Detail lines with a null or empty productcode are skipped here and in the
					// other branch.
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[]{"update stksalesorderd set state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = ", "    WHERE comp_code = ", " AND order_no = ", " AND LEN (ISNULL (productcode,''))> 0 "}, new IPBValue[]{s , u , ldccu , ldccu , comp , sono}), new IPBValue[]{s , u , ldccu , ldccu , comp , sono}, c__webservice.GetCurrentApplication().sqlca);
				}
				else
				{
					//havent finish delivery so delivery date = null
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[]{"update stksalesorderh set state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = NULL,TransRemark = ", ",drivername = ", "    WHERE comp_code = ", " AND order_no = ", " "}, new IPBValue[]{s , u , ldccu , remark , u , comp , sono}), new IPBValue[]{s , u , ldccu , remark , u , comp , sono}, c__webservice.GetCurrentApplication().sqlca);
					// The header's drivername is set to u even when a separate driver was passed,
					// while detail lines take the car license found for driver.
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new string[]{"update stksalesorderd set state = ", ",Modify_By = ", ",Modify_Date = ", ",DeliveryDate = NULL,CarLicense = ", "    WHERE comp_code = ", " AND order_no = ", " AND LEN (ISNULL (productcode,''))> 0 "}, new IPBValue[]{s , u , ldccu , carlice , comp , sono}), new IPBValue[]{s , u , ldccu , carlice , comp , sono}, c__webservice.GetCurrentApplication().sqlca);
				}
				// The commit follows both updates, so header and detail changes are committed
				// together.
				PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
				return(true);
			}
			else
			{
				// A failed connection returns false after the two lookups have already run.
				return(false);
			}
		}
		else
		{
			return(false);
		}
		}

		[PBFunction("logisticselectglobalenvir",
			new string[]{
				"string",
				"string",
				"string",
				"string"},
			PBModifier.None,
			PBFunctionType.Public)]
		public virtual  PBString logisticselectglobalenvir(PBString d,PBString comp,PBString u,PBString p)
		{
		// local variables;
		PBString result= PBString.DefaultValue;
		PBString result2= PBString.DefaultValue;
		PBString errtext= PBString.DefaultValue;
		PBString sqldes= PBString.DefaultValue;
		// Row count from Retrieve; a negative value signals a retrieve error.
		PBLong lundw= PBLong.DefaultValue;
		PBDataStore luds=null;

		// - To create the object:
		luds = (PBDataStore)base.CreateInstance(typeof(PBDataStore), new object[0]);

		// start of function code;
		result = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// The admin check ignores case. An admin gets the company's first district and car license
		// ordered by car license, and any other user gets the values tied to their own UserId.
		if (PBSystemFunctions.Lower(u) == "admin")
		{
		sqldes = "" + 	
		"\tselect distinct top (1) (select top (1) District from InfMobileMAC with (nolock) where Comp_Code=a.Comp_Code order by carlicense ), " + 
		" (select top (1) CarLicense from InfMobileMAC with (nolock) where Comp_Code=a.Comp_Code order by carlicense) " + 
		" ,(select top (1) productcode from StkPInf with (nolock) where Comp_Code=a.Comp_Code) " + 
		" ,(select top (1) pdesc from StkPInf with (nolock) where Comp_Code=a.Comp_Code)  from InfMobileMAC a where a.comp_code='" + 
		 quotesqlvalue(comp) + "' ";
		}
		else
		{
		sqldes = "" + 	
		"\tselect distinct top (1) (select top (1) District from InfMobileMAC with (nolock) where Comp_Code=a.Comp_Code and UserId='" + 
		 quotesqlvalue(u) + "' ), " + 
		" (select top (1) CarLicense from InfMobileMAC with (nolock) where Comp_Code=a.Comp_Code and UserId='" + 
		 quotesqlvalue(u) + "' ) " + 
		" ,(select top (1) productcode from StkPInf with (nolock) where Comp_Code=a.Comp_Code) " + 
		" ,(select top (1) pdesc from StkPInf with (nolock) where Comp_Code=a.Comp_Code)  from InfMobileMAC a where a.comp_code='" + 
		 quotesqlvalue(comp) + "' ";
		}
		if (result == "1" | result == "Transaction already connected")
		{
			// Builds a grid-style DataStore directly from the SQL text; errtext receives any error
			// text from SyntaxFromSQL.
			luds.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqldes, "style(type=grid),column(font.facename='arial',font.size=60))", ref errtext));
			luds.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			lundw = luds.Retrieve();
			// Both zero rows and a negative retrieve result produce the no-row message.
			if (lundw > 0)
			{
				// The whole result set is exported as DataWindow XML, and the string returned by
				// wf_data becomes the function's result.
				result2 = luds.Describe("datawindow.data.XML");
				result = this.wf_data(result2, 4);
			}
			else
			{
				result = "error: no row return";
			}
		}
		else
		{
			// The connection message is returned with an "error: " prefix, so callers can tell
			// failures apart from data.
			result = "error: " + result;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(luds);
		return(result);
		}

		/// <summary>
		/// Doubles each apostrophe so a value stays inside a single-quoted SQL literal; for
		/// example, ab'c becomes ab''c. A null value is returned unchanged.
		/// </summary>
		private static PBString quotesqlvalue(PBString value)
		{
			if (PBSystemFunctions.IsNull(value))
			{
				return value;
			}
			return new PBString(value.ToString().Replace("'", "''"));
		}
		#endregion
	}
