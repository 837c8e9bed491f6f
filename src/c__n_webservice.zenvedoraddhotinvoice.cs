public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject
{

	#region functions
	#region zenvedoraddhotinvoice
	/// <summary>
	/// Records one order from the caller's arguments. It validates the inputs and connects through
	/// newconnectdb. It takes an order number from getautono and looks up the product by
	/// description. It then resolves a customer code, name and address, making sure MsCust and
	/// MsCustTimePeriod hold rows for that code and the current hour slot. Finally it inserts a
	/// StkSalesOrderH header and, if the connection result allows, one StkSalesOrderD line. The
	/// return value is the order number, a fixed marker string on missing required input, or an
	/// empty string.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("zenvedoraddhotinvoice", new string[] { "string","string","string","string","string","string","string","string" }, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Public)]
	public virtual Sybase.PowerBuilder.PBString zenvedoraddhotinvoice(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString product, Sybase.PowerBuilder.PBString district, Sybase.PowerBuilder.PBString cusname, Sybase.PowerBuilder.PBString qty, Sybase.PowerBuilder.PBString price)
	{
		#region Locals

		Sybase.PowerBuilder.PBString ls_connect = Sybase.PowerBuilder.PBString.DefaultValue;
		// Order number from getautono; it is stored as Order_No in both the header and the detail
		// insert and is the success return value.
		Sybase.PowerBuilder.PBString newautono_2_ = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString productno_4_ = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString pdesc_5_ = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString unit_6_ = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString remark_8_ = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString remark_9_ = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ccy_code_10_ = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString cusaddr_11_ = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString cusaddr1_12_ = Sybase.PowerBuilder.PBString.DefaultValue;
		// Holds the customer code used in the order tables; despite its name it is filled from
		// cusname, or set to "TEMP" when no matching customer exists.
		Sybase.PowerBuilder.PBString saleaut_14_ = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString cusno_18_ = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString sstime_19_ = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString timeperiod_20_ = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString tp_21_ = Sybase.PowerBuilder.PBString.DefaultValue;
		// Result of the MsCust count; only values above zero lead to the name and address lookups.
		Sybase.PowerBuilder.PBLong ln_Count_22_ = Sybase.PowerBuilder.PBLong.DefaultValue;
		// A single timestamp reused for OrderDate, Crt_date and Modify_Date, so header and detail
		// carry identical times.
		Sybase.PowerBuilder.PBDateTime today_23_ = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		// Unit price read from StkPInf. Starts at zero so a product with no price row still yields
		// a usable default.
		Sybase.PowerBuilder.PBDecimal uprice_24_ = new Sybase.PowerBuilder.PBDecimal(new decimal(0));
		Sybase.PowerBuilder.PBDecimal amount_25_ = new Sybase.PowerBuilder.PBDecimal(new decimal(0));
		Sybase.PowerBuilder.PBDecimal fc_26_ = new Sybase.PowerBuilder.PBDecimal(new decimal(0));
		Sybase.PowerBuilder.PBDecimal lc_27_ = new Sybase.PowerBuilder.PBDecimal(new decimal(0));
		Sybase.PowerBuilder.PBString tmpcuscode_28_ = Sybase.PowerBuilder.PBString.DefaultValue;
		#endregion
		// Preset to zero so that, if the count query returns nothing, the customer falls through
		// to the TEMP branch rather than the lookup branch.
		ln_Count_22_ = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		// comp, u and district are required. A null or blank value in any of them ends the call
		// here with the same marker string, before any connection or database work.
		if ((Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(comp) | (Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.Trim(comp) == new Sybase.PowerBuilder.PBString(""))))
		{
			return new Sybase.PowerBuilder.PBString("ไÿ");
		}
		if ((Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(u) | (Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.Trim(u) == new Sybase.PowerBuilder.PBString(""))))
		{
			return new Sybase.PowerBuilder.PBString("ไÿ");
		}
		if ((Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(district) | (Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.Trim(district) == new Sybase.PowerBuilder.PBString(""))))
		{
			return new Sybase.PowerBuilder.PBString("ไÿ");
		}
		if ((Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(qty) | (Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.Trim(qty) == new Sybase.PowerBuilder.PBString(""))))
		{
			qty = new Sybase.PowerBuilder.PBString("1");
		}
		// A missing product falls back to a fixed description. That description is then matched
		// against PDesc in StkPInf.
		if ((Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(product) | (Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.Trim(product) == new Sybase.PowerBuilder.PBString(""))))
		{
			product = new Sybase.PowerBuilder.PBString("冰粒");
		}
		// Combines today's date with the current clock time into one datetime value.
		today_23_ = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Today()), Sybase.PowerBuilder.PBSystemFunctions.Time(Sybase.PowerBuilder.PBSystemFunctions.Now()));
		// Connects the application's shared sqlca transaction using d. Every later statement in
		// this method runs on that same sqlca.
		ls_connect = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// Called with the "SINV" key and today's timestamp. It must run after the connection
		// because the result feeds both inserts.
		newautono_2_ = getautono(d, comp, new Sybase.PowerBuilder.PBString("SINV"), today_23_);
		#region SQLSELECT_1
		{
			Sybase.PowerBuilder.IPBValue[] bindVariables_1_0_ = new Sybase.PowerBuilder.IPBValue[] { productno_4_, pdesc_5_, unit_6_, uprice_24_};
			nint thisreference_1_0_ = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
			// Matches the product by company and exact description. DISTINCT collapses identical
			// rows, but the four values are still read into single variables.
			Sybase.PowerBuilder.DB.DBStatement dbStatement_1_ = new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"select DISTINCT ProductCode,PDesc,Unit,PriceS     from StkPInf with (nolock)   WHERE (Comp_Code = ", @")AND (PDesc = ", @")"}, new Sybase.PowerBuilder.IPBValue[] { comp, product });
			Sybase.PowerBuilder.DB.DBOutputVarInfo[] executeArgs_1_0_3_ = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)};
			Sybase.PowerBuilder.DB.DBStatement dbStatement_1_0_0_ = new Sybase.PowerBuilder.DB.DBStatement(dbStatement_1_, executeArgs_1_0_3_);
			Sybase.PowerBuilder.IPBValue[] executeArgs_1_0_0_0_ = new Sybase.PowerBuilder.IPBValue[] { comp, product };
			// Runs the select on sqlca; the filled values come back through bindVariables_1_0_ and
			// are copied out below.
			Sybase.PowerBuilder.DB.PBSQL.Select(thisreference_1_0_, dbStatement_1_0_0_, executeArgs_1_0_0_0_, bindVariables_1_0_, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.Decimal}, c__webservice.GetCurrentApplication().sqlca);
			productno_4_ = (Sybase.PowerBuilder.PBString)bindVariables_1_0_[0];
			pdesc_5_ = (Sybase.PowerBuilder.PBString)bindVariables_1_0_[1];
			unit_6_ = (Sybase.PowerBuilder.PBString)bindVariables_1_0_[2];
			uprice_24_ = (Sybase.PowerBuilder.PBDecimal)bindVariables_1_0_[3];
		}
		// Commits after the read, so the lookup's transaction is closed before the next statement.
		Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
		#endregion
		// A null or non-positive price from StkPInf is normalised to 0. For example, a product
		// with no price row or PriceS = -5 gives uprice_24_ = 0.
		if ((Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(uprice_24_) | (Sybase.PowerBuilder.PBBoolean)(uprice_24_ <= new Sybase.PowerBuilder.PBDecimal(new decimal(0)))))
		{
			uprice_24_ = new Sybase.PowerBuilder.PBDecimal(new decimal(0));
		}
		// Only a null, blank or literal "0" price is replaced by the looked-up unit price. A
		// caller price of "0.00" does not equal "0" and is kept as given.
		if ((Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(price) | (Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.Trim(price) == new Sybase.PowerBuilder.PBString("")) | (Sybase.PowerBuilder.PBBoolean)(price == new Sybase.PowerBuilder.PBString("0"))))
		{
			price = Sybase.PowerBuilder.PBSystemFunctions.String(uprice_24_);
		}
		// Department and Sales are written as empty strings and the currency as "HKD" in both the
		// header and detail rows.
		tmpcuscode_28_ = new Sybase.PowerBuilder.PBString("");
		saleaut_14_ = new Sybase.PowerBuilder.PBString("");
		ccy_code_10_ = new Sybase.PowerBuilder.PBString("HKD");
		// Shared remark for the header and the detail, built from the user and district. For
		// example, u = "A1" and district = "X" give "Add Hot Order By User: A1 and district: X".
		remark_9_ = new Sybase.PowerBuilder.PBString("Add Hot Order By User: ") + u + new Sybase.PowerBuilder.PBString(" and district: ") + district;
		// Amount is quantity times price after both defaults apply. For example, qty "3" and price
		// "12.5" give 37.5; with qty missing and price "0" and no product price row, 1 × 0 = 0.
		amount_25_ = (Sybase.PowerBuilder.PBDecimal)(Sybase.PowerBuilder.PBSystemFunctions.Dec(qty) * Sybase.PowerBuilder.PBSystemFunctions.Dec(price));
		// The user value is written into Crt_By; Modify_By receives u directly.
		cusno_18_ = u;
		fc_26_ = new Sybase.PowerBuilder.PBDecimal(new decimal(0));
		remark_8_ = new Sybase.PowerBuilder.PBString("");
		// Overrides the Unit just read from StkPInf, so every detail line is stored with "PCS".
		unit_6_ = new Sybase.PowerBuilder.PBString("PCS");
		// With no customer name, the order is booked against the fixed "TEMP" code and "Temp
		// Address" without querying MsCust.
		if ((Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(cusname) | (Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.Trim(cusname) == new Sybase.PowerBuilder.PBString(""))))
		{
			cusaddr_11_ = new Sybase.PowerBuilder.PBString("TEMP");
			cusaddr1_12_ = new Sybase.PowerBuilder.PBString("Temp Address");
		}
		else
		{
			// The caller's cusname is treated as a customer code first and checked against
			// MsCust.Cus_Code below.
			cusaddr_11_ = cusname;
			#region SQLSELECT_2
			{
				Sybase.PowerBuilder.IPBValue[] bindVariables_2_0_1_ = new Sybase.PowerBuilder.IPBValue[] { ln_Count_22_};
				nint thisreference_2_0_ = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
				// Counts MsCust rows with this company and customer code; the result only selects
				// a branch and is not otherwise used.
				Sybase.PowerBuilder.DB.DBStatement dbStatement_2_ = new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"select count (cus_code) from MsCust with (nolock)where comp_code = ", @" and cus_code = ", @" "}, new Sybase.PowerBuilder.IPBValue[] { comp, cusaddr_11_ });
				Sybase.PowerBuilder.DB.DBOutputVarInfo[] executeArgs_2_0_3_ = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)};
				Sybase.PowerBuilder.DB.DBStatement dbStatement_2_0_0_ = new Sybase.PowerBuilder.DB.DBStatement(dbStatement_2_, executeArgs_2_0_3_);
				Sybase.PowerBuilder.IPBValue[] executeArgs_2_0_0_0_ = new Sybase.PowerBuilder.IPBValue[] { comp, cusaddr_11_ };
				Sybase.PowerBuilder.DB.PBSQL.Select(thisreference_2_0_, dbStatement_2_0_0_, executeArgs_2_0_0_0_, bindVariables_2_0_1_, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long}, c__webservice.GetCurrentApplication().sqlca);
				ln_Count_22_ = (Sybase.PowerBuilder.PBLong)bindVariables_2_0_1_[0];
			}
			Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
			#endregion
			// Existing customer: the code is kept, and the display name and address are replaced
			// from the database.
			if ((Sybase.PowerBuilder.PBBoolean)(ln_Count_22_ > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				#region SQLSELECT_3
				{
					Sybase.PowerBuilder.IPBValue[] bindVariables_3_0_1_ = new Sybase.PowerBuilder.IPBValue[] { cusname};
					nint thisreference_3_0_ = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
					// Replaces cusname with the stored English name, so the header and detail
					// carry the master-file name rather than the caller's text.
					Sybase.PowerBuilder.DB.DBStatement dbStatement_3_ = new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"select top (1)cus_namee  from MsCust with (nolock)where comp_code = ", @" and cus_code = ", @" "}, new Sybase.PowerBuilder.IPBValue[] { comp, cusaddr_11_ });
					Sybase.PowerBuilder.DB.DBOutputVarInfo[] executeArgs_3_0_3_ = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)};
					Sybase.PowerBuilder.DB.DBStatement dbStatement_3_0_0_ = new Sybase.PowerBuilder.DB.DBStatement(dbStatement_3_, executeArgs_3_0_3_);
					Sybase.PowerBuilder.IPBValue[] executeArgs_3_0_0_0_ = new Sybase.PowerBuilder.IPBValue[] { comp, cusaddr_11_ };
					Sybase.PowerBuilder.DB.PBSQL.Select(thisreference_3_0_, dbStatement_3_0_0_, executeArgs_3_0_0_0_, bindVariables_3_0_1_, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
					cusname = (Sybase.PowerBuilder.PBString)bindVariables_3_0_1_[0];
				}
				Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
				#endregion
				#region SQLSELECT_4
				{
					Sybase.PowerBuilder.IPBValue[] bindVariables_4_0_1_ = new Sybase.PowerBuilder.IPBValue[] { cusaddr1_12_};
					nint thisreference_4_0_ = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
					// Reads the first address line for this code, restricted to cus_type 'C'.
					Sybase.PowerBuilder.DB.DBStatement dbStatement_4_ = new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"select top (1)addr_1e  from MsCustMAddr with (nolock)where comp_code = ", @" and cus_code = ", @" and cus_type ='C' "}, new Sybase.PowerBuilder.IPBValue[] { comp, cusaddr_11_ });
					Sybase.PowerBuilder.DB.DBOutputVarInfo[] executeArgs_4_0_3_ = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)};
					Sybase.PowerBuilder.DB.DBStatement dbStatement_4_0_0_ = new Sybase.PowerBuilder.DB.DBStatement(dbStatement_4_, executeArgs_4_0_3_);
					Sybase.PowerBuilder.IPBValue[] executeArgs_4_0_0_0_ = new Sybase.PowerBuilder.IPBValue[] { comp, cusaddr_11_ };
					Sybase.PowerBuilder.DB.PBSQL.Select(thisreference_4_0_, dbStatement_4_0_0_, executeArgs_4_0_0_0_, bindVariables_4_0_1_, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
					cusaddr1_12_ = (Sybase.PowerBuilder.PBString)bindVariables_4_0_1_[0];
				}
				Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
				#endregion
				// No stored address falls back to "Temp Address". A stored one is prefixed, so "1
				// Main St" becomes "TEMP-1 Main St".
				if ((Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(cusaddr1_12_) | (Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.Trim(cusaddr1_12_) == new Sybase.PowerBuilder.PBString(""))))
				{
					cusaddr1_12_ = new Sybase.PowerBuilder.PBString("Temp Address");
				}
				else
				{
					cusaddr1_12_ = new Sybase.PowerBuilder.PBString("TEMP") + new Sybase.PowerBuilder.PBString("-") + cusaddr1_12_;
				}
			}
			else
			{
				// Unknown code: the order goes to "TEMP", while cusname keeps the caller's text
				// and is later written as Cus_Name.
				cusaddr_11_ = new Sybase.PowerBuilder.PBString("TEMP");
				cusaddr1_12_ = new Sybase.PowerBuilder.PBString("Temp Address");
			}
		}
		// Builds a two-digit hour slot string from the current hour. Hour 14 gives "14:00"; hour 9
		// has one digit and takes the else branch, giving "09:00".
		if ((Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.Len(Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Hour(Sybase.PowerBuilder.PBSystemFunctions.Now()))) == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(2)))
		{
			sstime_19_ = Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Hour(Sybase.PowerBuilder.PBSystemFunctions.Now())) + new Sybase.PowerBuilder.PBString(":00");
		}
		else
		{
			// Zero-pads single-digit hours so the slot always has the form HH:00, which is the
			// value compared with MsCustTimePeriod.TimePeriod.
			sstime_19_ = new Sybase.PowerBuilder.PBString("0") + Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Hour(Sybase.PowerBuilder.PBSystemFunctions.Now())) + new Sybase.PowerBuilder.PBString(":00");
		}
		#region SQLSELECT_5
		{
			Sybase.PowerBuilder.IPBValue[] bindVariables_5_0_1_ = new Sybase.PowerBuilder.IPBValue[] { tp_21_};
			nint thisreference_5_0_ = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
			// Checks whether the resolved customer code, possibly "TEMP", already exists in
			// MsCust; tp_21_ receives the code if found.
			Sybase.PowerBuilder.DB.DBStatement dbStatement_5_ = new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"select top (1)cus_code  from MsCust with (nolock)where comp_code = ", @" and cus_code = ", @" "}, new Sybase.PowerBuilder.IPBValue[] { comp, cusaddr_11_ });
			Sybase.PowerBuilder.DB.DBOutputVarInfo[] executeArgs_5_0_3_ = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)};
			Sybase.PowerBuilder.DB.DBStatement dbStatement_5_0_0_ = new Sybase.PowerBuilder.DB.DBStatement(dbStatement_5_, executeArgs_5_0_3_);
			Sybase.PowerBuilder.IPBValue[] executeArgs_5_0_0_0_ = new Sybase.PowerBuilder.IPBValue[] { comp, cusaddr_11_ };
			Sybase.PowerBuilder.DB.PBSQL.Select(thisreference_5_0_, dbStatement_5_0_0_, executeArgs_5_0_0_0_, bindVariables_5_0_1_, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
			tp_21_ = (Sybase.PowerBuilder.PBString)bindVariables_5_0_1_[0];
		}
		Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
		#endregion
		#region SQLSELECT_6
		{
			Sybase.PowerBuilder.IPBValue[] bindVariables_6_0_1_ = new Sybase.PowerBuilder.IPBValue[] { timeperiod_20_};
			nint thisreference_6_0_ = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
			// Checks whether this customer already has a row for the current hour slot in
			// MsCustTimePeriod.
			Sybase.PowerBuilder.DB.DBStatement dbStatement_6_ = new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"select top (1)Timeperiod  from MsCustTimePeriod with (nolock)where comp_code = ", @" and Cus_Code = ", @" and TimePeriod = ", @" "}, new Sybase.PowerBuilder.IPBValue[] { comp, cusaddr_11_, sstime_19_ });
			Sybase.PowerBuilder.DB.DBOutputVarInfo[] executeArgs_6_0_3_ = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)};
			Sybase.PowerBuilder.DB.DBStatement dbStatement_6_0_0_ = new Sybase.PowerBuilder.DB.DBStatement(dbStatement_6_, executeArgs_6_0_3_);
			Sybase.PowerBuilder.IPBValue[] executeArgs_6_0_0_0_ = new Sybase.PowerBuilder.IPBValue[] { comp, cusaddr_11_, sstime_19_ };
			Sybase.PowerBuilder.DB.PBSQL.Select(thisreference_6_0_, dbStatement_6_0_0_, executeArgs_6_0_0_0_, bindVariables_6_0_1_, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
			timeperiod_20_ = (Sybase.PowerBuilder.PBString)bindVariables_6_0_1_[0];
		}
		Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
		#endregion
		// A null or blank tp_21_ means no MsCust row was found, so one is created before the order
		// is written.
		if ((Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(tp_21_) | (Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.Trim(tp_21_) == new Sybase.PowerBuilder.PBString(""))))
		{
			#region SQLINSERT_1
			{
				nint thisreference_7_0_ = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
				// The same name is written to Cus_NameE, Cus_NameT and Cus_NameS, and Cus_Type is
				// fixed to 'C'. In the TEMP branch this uses the caller's cusname.
				Sybase.PowerBuilder.DB.DBStatement dbStatement_7_ = new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"insert INTO MsCust (Comp_Code,Cus_Code,Cus_NameE,Cus_NameT,Cus_NameS,Cus_Type)   values (", @",", @",", @",", @",", @",'C')"}, new Sybase.PowerBuilder.IPBValue[] { comp, cusaddr_11_, cusname, cusname, cusname});
				Sybase.PowerBuilder.IPBValue[] executeArgs_7_0_0_0_ = new Sybase.PowerBuilder.IPBValue[] { comp, cusaddr_11_, cusname, cusname, cusname};
				Sybase.PowerBuilder.DB.PBSQL.Insert(thisreference_7_0_, dbStatement_7_, executeArgs_7_0_0_0_, c__webservice.GetCurrentApplication().sqlca);
			}
			Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
			#endregion
		}
		if ((Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(timeperiod_20_) | (Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.Trim(timeperiod_20_) == new Sybase.PowerBuilder.PBString(""))))
		{
			#region SQLINSERT_2
			{
				nint thisreference_8_0_ = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
				Sybase.PowerBuilder.DB.DBStatement dbStatement_8_ = new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"insert INTO MsCustTimePeriod (Comp_Code,Cus_Code,Cus_Type,TimePeriod)   VALUES (", @",", @",'C',", @")"}, new Sybase.PowerBuilder.IPBValue[] { comp, cusaddr_11_, sstime_19_});
				Sybase.PowerBuilder.IPBValue[] executeArgs_8_0_0_0_ = new Sybase.PowerBuilder.IPBValue[] { comp, cusaddr_11_, sstime_19_};
				Sybase.PowerBuilder.DB.PBSQL.Insert(thisreference_8_0_, dbStatement_8_, executeArgs_8_0_0_0_, c__webservice.GetCurrentApplication().sqlca);
			}
			Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
			#endregion
		}
		#region SQLINSERT_3
		{
			nint thisreference_9_0_ = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
			// The header has 30 columns and 21 supplied values; the rest are literals in the
			// statement text ('SO', 2014, 1, 0, 'APPS', 'HK', 0, 'COD', '0'). Amount, SubTotal and
			// TotalAmt all receive the same amount_25_. Discount1 is 0, cusdeladdr1 is empty, and
			// TimePeriod is the current slot.
			Sybase.PowerBuilder.DB.DBStatement dbStatement_9_ = new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"insert into StkSalesOrderH (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amount,SubTotal,TotalAmt,PaymentTerms,Remark,Discount1,cusdeladdr1,cusAddr1,cusDistrict,TimePeriod,Ref1)values (", @",'SO',2014,1,", @",0,", @",'APPS',", @",", @",'HK',", @",", @",0,", @",", @",", @",", @",", @",", @",", @",", @",'COD',", @",", @",", @",", @",", @",", @",'0')"}, new Sybase.PowerBuilder.IPBValue[] { comp, newautono_2_, today_23_, tmpcuscode_28_, saleaut_14_, cusaddr_11_, cusname, cusno_18_, today_23_, u, today_23_, ccy_code_10_, amount_25_, amount_25_, amount_25_, remark_9_, fc_26_, remark_8_, cusaddr1_12_, district, sstime_19_ });
			Sybase.PowerBuilder.IPBValue[] executeArgs_9_0_0_0_ = new Sybase.PowerBuilder.IPBValue[] { comp, newautono_2_, today_23_, tmpcuscode_28_, saleaut_14_, cusaddr_11_, cusname, cusno_18_, today_23_, u, today_23_, ccy_code_10_, amount_25_, amount_25_, amount_25_, remark_9_, fc_26_, remark_8_, cusaddr1_12_, district, sstime_19_ };
			// The header insert runs whatever newconnectdb returned; no commit follows it in this
			// method.
			Sybase.PowerBuilder.DB.PBSQL.Insert(thisreference_9_0_, dbStatement_9_, executeArgs_9_0_0_0_, c__webservice.GetCurrentApplication().sqlca);
		}
		#endregion
		// The detail line and the order-number return happen only when the connection result is
		// "1" or "Transaction already connected". Any other result skips the detail, although the
		// header insert above has already been issued.
		if ((Sybase.PowerBuilder.PBBoolean)(ls_connect == new Sybase.PowerBuilder.PBString("1") | ls_connect == new Sybase.PowerBuilder.PBString("Transaction already connected")))
		{
			#region SQLINSERT_4
			{
				nint thisreference_10_0_ = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
				// Writes a single line with ItemNo 1. The product code goes into both ProductID
				// and ProductCode, Discount and Discount2 are both 0, and the values and literals
				// follow the same leading layout as the header.
				Sybase.PowerBuilder.DB.DBStatement dbStatement_10_ = new Sybase.PowerBuilder.DB.DBStatement(new string[] { @"insert into StkSalesOrderD (Comp_Code,Type01,YPerd,MPerd,Order_No,VerNo,OrderDate,Ref6,Department,Sales,Warehouse,Cus_Code,Cus_Name,State,Crt_By,Crt_date,Modify_By,Modify_Date,Ccy_Code,Amt,ItemNo,ProductID,ProductCode,PDesc,Qty,Price,Unit,Discount,Discount2,Remark,TimePeriod,District,Ref1)values (", @",'SO',2014,1,", @",0,", @",'APPS',", @",", @",'HK',", @",", @",0,", @",", @",", @",", @",", @",", @",1,", @",", @",", @",", @",", @",", @",", @",", @",", @",", @",", @",'0')"}, new Sybase.PowerBuilder.IPBValue[] { comp, newautono_2_, today_23_, tmpcuscode_28_, saleaut_14_, cusaddr_11_, cusname, cusno_18_, today_23_, u, today_23_, ccy_code_10_, amount_25_, productno_4_, productno_4_, pdesc_5_, qty, price, unit_6_, fc_26_, lc_27_, remark_9_, sstime_19_, district});
				Sybase.PowerBuilder.IPBValue[] executeArgs_10_0_0_0_ = new Sybase.PowerBuilder.IPBValue[] { comp, newautono_2_, today_23_, tmpcuscode_28_, saleaut_14_, cusaddr_11_, cusname, cusno_18_, today_23_, u, today_23_, ccy_code_10_, amount_25_, productno_4_, productno_4_, pdesc_5_, qty, price, unit_6_, fc_26_, lc_27_, remark_9_, sstime_19_, district};
				Sybase.PowerBuilder.DB.PBSQL.Insert(thisreference_10_0_, dbStatement_10_, executeArgs_10_0_0_0_, c__webservice.GetCurrentApplication().sqlca);
			}
			#endregion
			// Success returns the number from getautono, which identifies the header and its
			// detail line.
			return newautono_2_;
		}
		return new Sybase.PowerBuilder.PBString("");
	}
	#endregion
	#endregion

}
