  /*
   * Three web-service functions run their work on the application-wide sqlca transaction, which
   * each one first opens through newconnectdb with its d argument. assignordertologisticcompany
   * takes pipe-separated order numbers and gen_ids, updates the matching sales-order header and
   * detail rows for each pair, and can then run a stored procedure per pair. zenvedorselectcar and
   * selectproductcolor each build a query and retrieve it into a temporary DataStore. They pass
   * the XML from that DataStore through wf_data, or return an "error: " message, and destroy the
   * DataStore on every path.
   */
  using System;
  
  public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject   
  {
	/// <summary>
	/// Returns true only when the connection is usable, the two lists hold the same number of
	/// entries, and every update and procedure call for every pair reports no negative SQLCode; any
	/// other outcome returns false.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("assignordertologisticcompany", new string[] { 
		"string", 
		"string", 
		"string", 
		"string", 
		"string", 
		"string", 
		"string", 
		"string", 
		"string", 
		"string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)] 
	public virtual Sybase.PowerBuilder.PBBoolean assignordertologisticcompany(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString orderno, Sybase.PowerBuilder.PBString genid, Sybase.PowerBuilder.PBString vendor, Sybase.PowerBuilder.PBString car, Sybase.PowerBuilder.PBString remark, Sybase.PowerBuilder.PBString state, Sybase.PowerBuilder.PBString mode) 
	  { 
		  Sybase.PowerBuilder.PBString  l_return = Sybase.PowerBuilder.PBString.DefaultValue; 
		  Sybase.PowerBuilder.PBString  l_msg = Sybase.PowerBuilder.PBString.DefaultValue; 
		  Sybase.PowerBuilder.PBString  l_more1 = Sybase.PowerBuilder.PBString.DefaultValue; 
		  Sybase.PowerBuilder.PBString  l_more2 = Sybase.PowerBuilder.PBString.DefaultValue; 
		  Sybase.PowerBuilder.PBInt  t = Sybase.PowerBuilder.PBInt.DefaultValue; 
		  // Filled once before the loop, so every detail row touched in one call gets the same
		  // Modify_date.
		  Sybase.PowerBuilder.PBDateTime  l_accdatetime = Sybase.PowerBuilder.PBDateTime.DefaultValue; 
		  // These unbounded arrays receive the split order numbers and gen_ids; the entries at the
		  // same index form one pair.
		  Sybase.PowerBuilder.PBArray l_ordernoarray = new Sybase.PowerBuilder.PBUnboundedStringArray(); 
		  Sybase.PowerBuilder.PBArray l_gen_idarray = new Sybase.PowerBuilder.PBUnboundedStringArray(); 
		  Sybase.PowerBuilder.PBLong l_ordernoupper = Sybase.PowerBuilder.PBLong.DefaultValue; 
		  Sybase.PowerBuilder.PBLong l_genidupper = Sybase.PowerBuilder.PBLong.DefaultValue; 
	  
	  // comp, orderno and genid are required: a null value or one that is blank after trimming
	  // returns false before any connection is attempted.
	  if (
	  Sybase.PowerBuilder.PBSystemFunctions.IsNull(comp) 
	  | 
	Sybase.PowerBuilder.PBSystemFunctions.Trim(comp) 
	 == 
	new Sybase.PowerBuilder.PBString("")) 
		  {
			  return new Sybase.PowerBuilder.PBBoolean(false); 
		  }
		  
	  if (
	  Sybase.PowerBuilder.PBSystemFunctions.IsNull(orderno) 
	  | 
	Sybase.PowerBuilder.PBSystemFunctions.Trim(orderno) 
	 == 
	new Sybase.PowerBuilder.PBString("")) 
		  {
			  return new Sybase.PowerBuilder.PBBoolean(false); 
		  }
		  
	  if (
	  Sybase.PowerBuilder.PBSystemFunctions.IsNull(genid) 
	  | 
	Sybase.PowerBuilder.PBSystemFunctions.Trim(genid) 
	 == 
	new Sybase.PowerBuilder.PBString("")) 
		  {
			  return new Sybase.PowerBuilder.PBBoolean(false); 
		  }
		  
	  // Optional arguments that are null or blank get defaults; a non-blank value is kept as
	  // passed, without trimming.
	  if (
	  Sybase.PowerBuilder.PBSystemFunctions.IsNull(u) 
	  | 
	Sybase.PowerBuilder.PBSystemFunctions.Trim(u) 
	 == 
	new Sybase.PowerBuilder.PBString("")) 
		  {
			  u = 
	new Sybase.PowerBuilder.PBString("admin"); 
		  }
		  
	  if (
	  Sybase.PowerBuilder.PBSystemFunctions.IsNull(remark) 
	  | 
	Sybase.PowerBuilder.PBSystemFunctions.Trim(remark) 
	 == 
	new Sybase.PowerBuilder.PBString("")) 
		  {
			  remark = 
	new Sybase.PowerBuilder.PBString(""); 
		  }
		  
	  if (
	  Sybase.PowerBuilder.PBSystemFunctions.IsNull(vendor) 
	  | 
	Sybase.PowerBuilder.PBSystemFunctions.Trim(vendor) 
	 == 
	new Sybase.PowerBuilder.PBString("")) 
		  {
			  vendor = 
	new Sybase.PowerBuilder.PBString("INWAREHOUSE"); 
		  }
		  
	  if (
	  Sybase.PowerBuilder.PBSystemFunctions.IsNull(car) 
	  | 
	Sybase.PowerBuilder.PBSystemFunctions.Trim(car) 
	 == 
	new Sybase.PowerBuilder.PBString("")) 
		  {
			  car = 
	new Sybase.PowerBuilder.PBString(""); 
		  }
		  
	  if (
	  Sybase.PowerBuilder.PBSystemFunctions.IsNull(mode) 
	  | 
	Sybase.PowerBuilder.PBSystemFunctions.Trim(mode) 
	 == 
	new Sybase.PowerBuilder.PBString("")) 
		  {
			  mode = 
	new Sybase.PowerBuilder.PBString("DN"); 
		  }
		  
	  // The default state "1" also enables the stored-procedure step inside the loop.
	  if (
	  Sybase.PowerBuilder.PBSystemFunctions.IsNull(state) 
	  | 
	Sybase.PowerBuilder.PBSystemFunctions.Trim(state) 
	 == 
	new Sybase.PowerBuilder.PBString("")) 
		  {
			  state = 
	new Sybase.PowerBuilder.PBString("1"); 
		  }
		  
		// Joins today's date with the current time of day into one DateTime value.
		l_accdatetime = 
	Sybase.PowerBuilder.PBSystemFunctions.DateTime(
	Sybase.PowerBuilder.PBSystemFunctions.Date(
	Sybase.PowerBuilder.PBSystemFunctions.Today()
	)
	,
	Sybase.PowerBuilder.PBSystemFunctions.Time(
	Sybase.PowerBuilder.PBSystemFunctions.Now()
	)
	); 
	// The connection is opened here, but its result is only tested after the list-length check
	// below.
	l_return = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d
	); 
	// Splits on "|", so "A1|A2" yields A1 at index 1 and A2 at index 2.
	f_parse(orderno,
	new Sybase.PowerBuilder.PBString("|"), ref l_ordernoarray); 
	f_parse(genid,
	new Sybase.PowerBuilder.PBString("|"), ref l_gen_idarray); 
		l_ordernoupper = 
	Sybase.PowerBuilder.PBSystemFunctions.UpperBound(l_ordernoarray); 
	  
	  // If the parse leaves no upper bound, or one of 0 or less, the count is raised to 1, so the
	  // loop runs at least once.
	  if (
	  Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_ordernoupper) 
	  | 
	l_ordernoupper <= (Sybase.PowerBuilder.PBLong)
	new Sybase.PowerBuilder.PBInt(0)) 
		  {
			  l_ordernoupper = (Sybase.PowerBuilder.PBLong)
	new Sybase.PowerBuilder.PBInt(1); 
		  }
		  
		l_genidupper = 
	Sybase.PowerBuilder.PBSystemFunctions.UpperBound(l_gen_idarray); 
	  
	  if (
	  Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_genidupper) 
	  | 
	l_genidupper <= (Sybase.PowerBuilder.PBLong)
	new Sybase.PowerBuilder.PBInt(0)) 
		  {
			  l_genidupper = (Sybase.PowerBuilder.PBLong)
	new Sybase.PowerBuilder.PBInt(1); 
		  }
		  
	  // The two counts must match. "A1|A2" with "G1|G2" gives 2 and 2 and continues, while "A1|A2"
	  // with "G1" gives 2 and 1 and returns false.
	  if (
	l_ordernoupper != l_genidupper) 
		  {
			  return new Sybase.PowerBuilder.PBBoolean(false); 
		  }
		  
	  // A fresh connection ("1") and an already open transaction are both accepted.
	  if (
	l_return == 
	new Sybase.PowerBuilder.PBString("1") 
	 | 
	l_return == 
	new Sybase.PowerBuilder.PBString("Transaction already connected")) 
		  {
			  // AutoCommit is on and each statement is also committed explicitly. A failure at
			  // pair t therefore returns false but leaves the pairs before t, and the header
			  // update of pair t, in effect.
			  c__webservice.GetCurrentApplication().sqlca.AutoCommit = 
	new Sybase.PowerBuilder.PBBoolean(true); 
		  for (t = 
	new Sybase.PowerBuilder.PBInt(1); t <= (Sybase.PowerBuilder.PBInt)(
	l_ordernoupper); t += new Sybase.PowerBuilder.PBInt(1))
		  {
			  // Entry t of each array forms the pair used by both updates and the procedure call.
			  l_more1 = (Sybase.PowerBuilder.PBString)l_ordernoarray[ (Sybase.PowerBuilder.PBLong)t];
		 
			  l_more2 = (Sybase.PowerBuilder.PBString)l_gen_idarray[ (Sybase.PowerBuilder.PBLong)t];
		 
	  // Sets the header state for the whole order. The values are bound between the statement
	  // fragments rather than spliced into the text.
	  Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { 
			        "update StkSalesOrderH Set state = "
			        , " WHERE comp_code = "
			        , " AND order_no = "
			        , " "}, new Sybase.PowerBuilder.IPBValue[] { state, 
			          comp, 
			          l_more1 }
			        ), new Sybase.PowerBuilder.IPBValue[] { state, 
			          comp, 
			          l_more1 }, c__webservice.GetCurrentApplication().sqlca
			        );
		// Only a negative SQLCode counts as failure here.
		if (c__webservice.GetCurrentApplication().sqlca.SQLCode < (Sybase.PowerBuilder.PBLong)
	new Sybase.PowerBuilder.PBInt(0)) 
		{
			return new Sybase.PowerBuilder.PBBoolean(false); 
		}
		Sybase.PowerBuilder.DB.PBSQL.Commit(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
	  // Updates only the detail line that matches company, order number and gen_id. It writes the
	  // vendor, car, remark, user, timestamp and state.
	  Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { 
				"update StkSalesOrderD SET WHTransferTo = "
				, ",CarLicense = "
				, ",Remark = "
				, ",Modify_by = "
				, ",Modify_date = "
				, ",state = "
				, "    WHERE comp_code = "
				, " AND order_no = "
				, " AND gen_id = "
				, " "}, new Sybase.PowerBuilder.IPBValue[] { vendor, 
				  car, 
				  remark, 
				  u, 
				  l_accdatetime, 
				  state, 
				  comp, 
				  l_more1, 
				  l_more2 }
				), new Sybase.PowerBuilder.IPBValue[] { vendor, 
				  car, 
				  remark, 
				  u, 
				  l_accdatetime, 
				  state, 
				  comp, 
				  l_more1, 
				  l_more2 }, c__webservice.GetCurrentApplication().sqlca
				);
		// Stops on a negative SQLCode, as for the header update.
		if (c__webservice.GetCurrentApplication().sqlca.SQLCode < (Sybase.PowerBuilder.PBLong)
	new Sybase.PowerBuilder.PBInt(0)) 
		{
			return new Sybase.PowerBuilder.PBBoolean(false); 
		}
				Sybase.PowerBuilder.DB.PBSQL.Commit(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
		  
		  // The procedure runs only when state trims to "1" and the global setting, trimmed and
		  // upper-cased, equals "SO".
		  if (
		Sybase.PowerBuilder.PBSystemFunctions.Trim(state) == 
		new Sybase.PowerBuilder.PBString("1")) 
			  {
			  
			  if (
			  Sybase.PowerBuilder.PBSystemFunctions.Upper(
			  Sybase.PowerBuilder.PBSystemFunctions.Trim(
			(Sybase.PowerBuilder.PBString)c__f_get_globalenv.f_get_globalenv(new Sybase.PowerBuilder.PBString("SYVIZOAppGenOrderTo"), 
			new Sybase.PowerBuilder.PBInt(2))
			)
			) 
			 == 
			new Sybase.PowerBuilder.PBString("SO")) 
				  {
					  
					  // mode is compared as passed, without trimming. A value such as "GRN", or
					  // "DN" with a trailing space, therefore takes the GRN procedure.
					  if (
					mode == 
					new Sybase.PowerBuilder.PBString("DN")) 
						  {
							  // Unlike the updates, the call is built as text: each value goes
							  // through of_sqlquote and is wrapped in single quotes, with
							  // comma-separated arguments.
							  l_msg =
	new Sybase.PowerBuilder.PBString("execute spAppOrderFromSoGenDNByGenID '")+of_sqlquote(comp)+
	new Sybase.PowerBuilder.PBString("' , '")+of_sqlquote(l_more1)+
	new Sybase.PowerBuilder.PBString("' , '")+of_sqlquote(l_more2)+
	new Sybase.PowerBuilder.PBString("' "); 
	// Executes the built statement on the same transaction; a negative SQLCode ends the call with
	// false.
	Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, l_msg.Value, c__webservice.GetCurrentApplication().sqlca);
	if (c__webservice.GetCurrentApplication().sqlca.SQLCode < (Sybase.PowerBuilder.PBLong)
	new Sybase.PowerBuilder.PBInt(0)) 
	{
		return new Sybase.PowerBuilder.PBBoolean(false); 
	}
		  }
		 
		  
		  else
			{
				  // Same argument layout as the DN call, but with the GRN procedure.
				  l_msg =
	new Sybase.PowerBuilder.PBString("execute spAppOrderFromSoGenGRNByGenId '")+of_sqlquote(comp)+
	new Sybase.PowerBuilder.PBString("' , '")+of_sqlquote(l_more1)+
	new Sybase.PowerBuilder.PBString("' , '")+of_sqlquote(l_more2)+
	new Sybase.PowerBuilder.PBString("' "); 
	Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, l_msg.Value, c__webservice.GetCurrentApplication().sqlca);
	if (c__webservice.GetCurrentApplication().sqlca.SQLCode < (Sybase.PowerBuilder.PBLong)
	new Sybase.PowerBuilder.PBInt(0)) 
	{
		return new Sybase.PowerBuilder.PBBoolean(false); 
	}
		  }

    } 
			  }
		  }
			  // Reached only after every pair has passed both updates and any procedure call.
			  return new Sybase.PowerBuilder.PBBoolean(true); 
		  }
		  
			  // Any other connection result returns false without touching the database.
			  return new Sybase.PowerBuilder.PBBoolean(false); 
	  } 
	
	
	/// <summary>
	/// Returns whatever wf_data produces from the retrieved XML, or text that begins with "error:
	/// ".
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("zenvedorselectcar", new string[] { 
		"string", 
		"string", 
		"string", 
		"string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)] 
	public virtual Sybase.PowerBuilder.PBString zenvedorselectcar(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString car) 
	  { 
		  Sybase.PowerBuilder.PBString  l_return = Sybase.PowerBuilder.PBString.DefaultValue; 
		  Sybase.PowerBuilder.PBString  l_result = Sybase.PowerBuilder.PBString.DefaultValue; 
		  Sybase.PowerBuilder.PBString  l_xml = Sybase.PowerBuilder.PBString.DefaultValue; 
		  Sybase.PowerBuilder.PBString  l_sq = Sybase.PowerBuilder.PBString.DefaultValue; 
		  Sybase.PowerBuilder.PBLong  l_row = Sybase.PowerBuilder.PBLong.DefaultValue; 
		  Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore  l_ds = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)null; 
	// The DataStore is created before the connection check and destroyed after either outcome,
	// just before the return.
	l_ds = ((Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)(base.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore), new Object[] { 
	})));
		  
			l_result = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d
		); 
			// Selects at most one Unit row for the company and for a District equal to the car
			// argument, with both values passed through of_sqlquote.
			l_sq = 
		new Sybase.PowerBuilder.PBString(" select top (1) Unit from ZenveDorDistinct with (nolock) ") 
		+
		new Sybase.PowerBuilder.PBString(" where comp_code='")+of_sqlquote(comp)+
		new Sybase.PowerBuilder.PBString("' and District='")+of_sqlquote(car)+
		new Sybase.PowerBuilder.PBString("' order by District "); 
	  // Only the result "1" is accepted here; an already open transaction falls to the error
	  // branch.
	  if (
		l_result == 
		new Sybase.PowerBuilder.PBString("1")) 
			  {
			
			// SyntaxFromSQL builds a grid DataWindow definition from the query, and the DataStore
			// is created from it; the third argument receives any error text from that step.
			l_ds.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(l_sq, 
							new Sybase.PowerBuilder.PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref l_xml));
	l_ds.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
	  // Retrieve returns the row count. Zero rows, or a negative error result, both produce the
	  // "no row return" message.
	  l_row = l_ds.Retrieve();
			
	  if (
	l_row > (Sybase.PowerBuilder.PBLong)
	new Sybase.PowerBuilder.PBInt(0)) 
				  {
					  // The retrieved data is read back as XML and handed to wf_data with 1 as its
					  // second argument.
					  l_return = l_ds.Describe(new Sybase.PowerBuilder.PBString("datawindow.data.xml"));
				
		l_result = 
	wf_data(l_return,
	(Sybase.PowerBuilder.PBLong)
	new Sybase.PowerBuilder.PBInt(1)); 
				  }
				  
				  else
				  {
					  l_result = 
		new Sybase.PowerBuilder.PBString("error: no row return"); 
				  }
				  
			  }
			  
			  else
			  {
				  // The connection result is appended, so the caller sees the message that
				  // newconnectdb returned.
				  l_result = 
		new Sybase.PowerBuilder.PBString("error: ")+l_result; 
			  }
			  
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(l_ds);
			return l_result; 
	  } 
	
	
	/// <summary>
	/// Lists the colour rows for one product. The customer's level and the language decide which
	/// view and which filter are used; the result is wf_data output or an "error: " text.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("selectproductcolor", new string[] { 
		"string", 
		"string", 
		"string", 
		"string", 
		"string", 
		"string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)] 
	public virtual Sybase.PowerBuilder.PBString selectproductcolor(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString cus, Sybase.PowerBuilder.PBString pcode, Sybase.PowerBuilder.PBString lang) 
	  { 
		  Sybase.PowerBuilder.PBString  l_return = Sybase.PowerBuilder.PBString.DefaultValue; 
		  Sybase.PowerBuilder.PBString  l_result = Sybase.PowerBuilder.PBString.DefaultValue; 
		  Sybase.PowerBuilder.PBString  l_xml = Sybase.PowerBuilder.PBString.DefaultValue; 
		  Sybase.PowerBuilder.PBString  l_sq = Sybase.PowerBuilder.PBString.DefaultValue; 
		  Sybase.PowerBuilder.PBString  l_cuslvl = Sybase.PowerBuilder.PBString.DefaultValue; 
		  Sybase.PowerBuilder.PBLong  l_row = Sybase.PowerBuilder.PBLong.DefaultValue; 
		  Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore  l_ds = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)null; 
	l_ds = ((Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)(base.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore), new Object[] { 
	})));
		  
	  // A missing customer code becomes empty, and the level lookup below still runs with it.
	  if (
	  Sybase.PowerBuilder.PBSystemFunctions.IsNull(cus) 
	  | 
	Sybase.PowerBuilder.PBSystemFunctions.Trim(cus) 
	 == 
	new Sybase.PowerBuilder.PBString("")) 
		  {
			  cus = 
	new Sybase.PowerBuilder.PBString(""); 
		  }
		  
	  // An empty language defaults to "en", which selects the _e view.
	  if (
	  Sybase.PowerBuilder.PBSystemFunctions.IsNull(lang) 
	  | 
	Sybase.PowerBuilder.PBSystemFunctions.Trim(lang) 
	 == 
	new Sybase.PowerBuilder.PBString("")) 
		  {
			  lang = 
	new Sybase.PowerBuilder.PBString("en"); 
		  }
		  
			// The level lookup below runs whether or not this connection result is "1"; the result
			// is only checked before the retrieve.
			l_result = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d
		); 
		Sybase.PowerBuilder.IPBValue[] l_into = new Sybase.PowerBuilder.IPBValue[] { l_cuslvl };
		// Reads cus_lvl from the first MsCust row whose company and customer code match and whose
		// cus_type is 'C'; comp and cus are bound as values.
		Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { 
	"select top (1)cus_lvl " 
	+ " from MsCust with (nolock)" 
	+ "where comp_code = " 
	, " and cus_code = " 
	, " and cus_type ='C' "}, new Sybase.PowerBuilder.IPBValue[] { 
	  comp, 
	  cus }
	), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }),
    	new Sybase.PowerBuilder.IPBValue[] { 
	  comp, 
	  cus }, 
	  l_into, 
	  new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, c__webservice.GetCurrentApplication().sqlca
	);
    // Copies the selected value out of the output array into l_cuslvl.
    l_cuslvl = (Sybase.PowerBuilder.PBString)l_into[0];
		  
	  // A null or blank level is normalised to an empty string, so the branches below can test for
	  // blank.
	  if (
	  Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_cuslvl) 
	  | 
	Sybase.PowerBuilder.PBSystemFunctions.Trim(l_cuslvl) 
	 == 
	new Sybase.PowerBuilder.PBString("")) 
		  {
			  l_cuslvl = 
	new Sybase.PowerBuilder.PBString(""); 
		  }
		  
	  // lang is lower-cased but not trimmed. "EN" picks v_apps_productcolor_e, while " en" or any
	  // other value picks v_apps_productcolor.
	  if (
	Sybase.PowerBuilder.PBSystemFunctions.Lower(lang) == 
	new Sybase.PowerBuilder.PBString("en")) 
			  {
			  
			  // With no customer level, only rows whose CusLvl is null or empty are returned.
			  if (
			  Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_cuslvl) 
			  | 
			Sybase.PowerBuilder.PBSystemFunctions.Trim(l_cuslvl) 
			 == 
			new Sybase.PowerBuilder.PBString("")) 
				  {
					  l_sq = 
			new Sybase.PowerBuilder.PBString(" SELECT  ColorCode,ColorName,RGB,Unit,PriceS,ProductCode FROM v_apps_productcolor_e WITH (nolock) ") 
			+
			new Sybase.PowerBuilder.PBString("WHERE Comp_Code ='")+of_sqlquote(comp)+
			new Sybase.PowerBuilder.PBString("' AND ProductCode ='")+of_sqlquote(pcode)+
			new Sybase.PowerBuilder.PBString("' AND ISNULL(CusLvl,'')='' AND ColorCode IS NOT NULL ORDER BY Seq "); 
				  }
				  
				  else
				  {
					  // With a level, only rows for exactly that CusLvl are returned. In both
					  // cases rows without a ColorCode are excluded and the result is ordered by
					  // Seq.
					  l_sq = 
			new Sybase.PowerBuilder.PBString(" SELECT  ColorCode,ColorName,RGB,Unit,PriceS,ProductCode FROM v_apps_productcolor_e WITH (nolock) ") 
			+
			new Sybase.PowerBuilder.PBString("WHERE Comp_Code ='")+of_sqlquote(comp)+
			new Sybase.PowerBuilder.PBString("' AND ProductCode ='")+of_sqlquote(pcode)+
			new Sybase.PowerBuilder.PBString("' AND CusLvl='")+of_sqlquote(l_cuslvl)+
			new Sybase.PowerBuilder.PBString("' AND ColorCode IS NOT NULL ORDER BY Seq "); 
				  }
				  
				}
				
				else
					if (
					Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_cuslvl) 
					| 
				Sybase.PowerBuilder.PBSystemFunctions.Trim(l_cuslvl) 
				 == 
				new Sybase.PowerBuilder.PBString("")) 
				  {
					  // Non-"en" branch without a level: same filter as above, on
					  // v_apps_productcolor.
					  l_sq = 
			new Sybase.PowerBuilder.PBString(" SELECT  ColorCode,ColorName,RGB,Unit,PriceS,ProductCode FROM v_apps_productcolor WITH (nolock) ") 
			+
			new Sybase.PowerBuilder.PBString("WHERE Comp_Code ='")+of_sqlquote(comp)+
			new Sybase.PowerBuilder.PBString("' AND ProductCode ='")+of_sqlquote(pcode)+
			new Sybase.PowerBuilder.PBString("' AND ISNULL(CusLvl,'')='' AND ColorCode IS NOT NULL ORDER BY Seq "); 
				  }
				  
				  else
				  {
					  // Non-"en" branch with a level: same filter as above, on
					  // v_apps_productcolor.
					  l_sq = 
			new Sybase.PowerBuilder.PBString(" SELECT  ColorCode,ColorName,RGB,Unit,PriceS,ProductCode FROM v_apps_productcolor WITH (nolock) ") 
			+
			new Sybase.PowerBuilder.PBString("WHERE Comp_Code ='")+of_sqlquote(comp)+
			new Sybase.PowerBuilder.PBString("' AND ProductCode ='")+of_sqlquote(pcode)+
			new Sybase.PowerBuilder.PBString("' AND CusLvl='")+of_sqlquote(l_cuslvl)+
			new Sybase.PowerBuilder.PBString("' AND ColorCode IS NOT NULL ORDER BY Seq "); 
				  }
				  
			  // As in zenvedorselectcar, only a connection result of "1" leads to a retrieve.
			  if (
			l_result == 
			new Sybase.PowerBuilder.PBString("1")) 
				  {
					
					l_ds.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(l_sq, 
									new Sybase.PowerBuilder.PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref l_xml));
			l_ds.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			  // Retrieve returns the row count; anything not above zero ends in the "no row
			  // return" message.
			  l_row = l_ds.Retrieve();
					
			  if (
			l_row > (Sybase.PowerBuilder.PBLong)
			new Sybase.PowerBuilder.PBInt(0)) 
						  {
							  l_return = l_ds.Describe(new Sybase.PowerBuilder.PBString("datawindow.data.XML"));
						
			// The six-column XML is handed to wf_data with 6 as its second argument.
			l_result = 
		wf_data(l_return, 
		(Sybase.PowerBuilder.PBLong)
		new Sybase.PowerBuilder.PBInt(6)); 
						  }
						  
						  else
						  {
							  l_result = 
			new Sybase.PowerBuilder.PBString("error: no row return"); 
						  }
						  
				  }
				  
				  else
				  {
					  // The connection message is returned with an "error: " prefix, and no query
					  // is built into the DataStore.
					  l_result = 
			new Sybase.PowerBuilder.PBString("error: ")+l_result; 
				  }
				  
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(l_ds);
			return l_result; 
	  } 
	
  }
