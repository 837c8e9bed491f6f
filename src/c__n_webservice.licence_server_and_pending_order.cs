using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{
	[PBFunction("of_checkmaxorderdate", new string[] {  }, PBModifier.pbmPublic, PBFunctionType.kUserFunction)]
	public virtual PBString of_checkmaxorderdate() 
	{
		var of_checkmaxorderdate = PBString.DefaultValue;
		PBDateTime ldt_orderdate = PBDateTime.DefaultValue;
		PBLong ll_lengh = PBLong.DefaultValue;
		IPBValue [] __para__ = new IPBValue[1];
		__para__[0] = ldt_orderdate;
		// SELECT max(StkInvoiceH.OrderDate)  
		// 	INTO :ldt_OrderDate  
		// 	FROM StkInvoiceH with (nolock);
		PBSQL.Select(PBSession.CurrentSession.RTThis, new DBStatement(new DBStatement(new string[] { "select max (OrderDate) from StkInvoiceH with (nolock)" }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), (IPBValue[])null, __para__, new PBDataType[] { PBDataType.PBDateTime }, c__webservice.GetCurrentApplication().sqlca);
		ldt_orderdate = (PBDateTime)__para__[0];
		PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
		// if isnull(ldt_orderdate) then
		if ((bool)PBSystemFunctions.IsNull(ldt_orderdate))
		{
			// SELECT max(StkQuotationH.OrderDate)  
			// 	INTO :ldt_OrderDate  
			// 	FROM StkQuotationH with (nolock);
			PBSQL.Select(PBSession.CurrentSession.RTThis, new DBStatement(new DBStatement(new string[] { "select max (OrderDate) from StkQuotationH with (nolock)" }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), (IPBValue[])null, __para__, new PBDataType[] { PBDataType.PBDateTime }, c__webservice.GetCurrentApplication().sqlca);
			ldt_orderdate = (PBDateTime)__para__[0];
			PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
			// if isnull(ldt_orderdate) then
			if ((bool)PBSystemFunctions.IsNull(ldt_orderdate))
			{
				// SELECT max(StkPurchersOrderH.OrderDate)  
				// 	INTO :ldt_OrderDate  
				// 	FROM StkPurchersOrderH with (nolock);
				PBSQL.Select(PBSession.CurrentSession.RTThis, new DBStatement(new DBStatement(new string[] { "select max (OrderDate) from StkPurchersOrderH with (nolock)" }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), (IPBValue[])null, __para__, new PBDataType[] { PBDataType.PBDateTime }, c__webservice.GetCurrentApplication().sqlca);
				ldt_orderdate = (PBDateTime)__para__[0];
				PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
				// if isnull(ldt_orderdate) then
				if ((bool)PBSystemFunctions.IsNull(ldt_orderdate))
				{
					// SELECT max(StkSalesOrderH.OrderDate)  
					// 	INTO :ldt_OrderDate  
					// 	FROM StkSalesOrderH with (nolock);
					PBSQL.Select(PBSession.CurrentSession.RTThis, new DBStatement(new DBStatement(new string[] { "select max (OrderDate) from StkSalesOrderH with (nolock)" }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), (IPBValue[])null, __para__, new PBDataType[] { PBDataType.PBDateTime }, c__webservice.GetCurrentApplication().sqlca);
					ldt_orderdate = (PBDateTime)__para__[0];
					PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
					// if isnull(ldt_orderdate) then
					if ((bool)PBSystemFunctions.IsNull(ldt_orderdate))
					{
						// SELECT max(StockIoH.OrderDate)  
						// 	INTO :ldt_OrderDate  
						// 	FROM StockIoH with (nolock);
						PBSQL.Select(PBSession.CurrentSession.RTThis, new DBStatement(new DBStatement(new string[] { "select max (OrderDate) from StockIoH with (nolock)" }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), (IPBValue[])null, __para__, new PBDataType[] { PBDataType.PBDateTime }, c__webservice.GetCurrentApplication().sqlca);
						ldt_orderdate = (PBDateTime)__para__[0];
						PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
						// if isnull(ldt_orderdate) then
						if ((bool)PBSystemFunctions.IsNull(ldt_orderdate))
						{
							// SELECT max(GlVchr_H.Vchr_Date)  
							// 	INTO :ldt_OrderDate  
							// 	FROM GlVchr_H with (nolock);
							PBSQL.Select(PBSession.CurrentSession.RTThis, new DBStatement(new DBStatement(new string[] { "select max (Vchr_Date) from GlVchr_H with (nolock)" }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), (IPBValue[])null, __para__, new PBDataType[] { PBDataType.PBDateTime }, c__webservice.GetCurrentApplication().sqlca);
							ldt_orderdate = (PBDateTime)__para__[0];
							PBSQL.Commit(PBSession.CurrentSession.RTThis, c__webservice.GetCurrentApplication().sqlca);
							// if isnull(ldt_orderdate) then
							if ((bool)PBSystemFunctions.IsNull(ldt_orderdate))
							{
								// _application.internettoday = f_connectws_gettoday()
								c__webservice.GetCurrentApplication().internettoday = c__f_connectws_gettoday.f_connectws_gettoday();
								// if isnull(_application.internettoday) or trim(_application.internettoday)='' then
								if ((bool)(PBSystemFunctions.IsNull(c__webservice.GetCurrentApplication().internettoday) | PBSystemFunctions.Trim(c__webservice.GetCurrentApplication().internettoday) == new PBString("")))
								{
									// f_checktoday()
									c__f_checktoday.f_checktoday();
									// return String(date(_application.internettoday), 'yyyy-mm-dd')
									return PBSystemFunctions.String( PBSystemFunctions.Date(c__webservice.GetCurrentApplication().internettoday), new PBString("yyyy-mm-dd"));
								}
								else
								{
									// return String(date(_application.internettoday), 'yyyy-mm-dd')
									return PBSystemFunctions.String( PBSystemFunctions.Date(c__webservice.GetCurrentApplication().internettoday), new PBString("yyyy-mm-dd"));
								}
								// end if
							}
							else
							{
								// return String(date(ldt_orderdate), 'yyyy-mm-dd')
								return PBSystemFunctions.String( PBSystemFunctions.Date(ldt_orderdate), new PBString("yyyy-mm-dd"));
							}
							// end if
						}
						else
						{
							// return String(date(ldt_orderdate), 'yyyy-mm-dd')
							return PBSystemFunctions.String( PBSystemFunctions.Date(ldt_orderdate), new PBString("yyyy-mm-dd"));
						}
						// end if
					}
					else
					{
						// return String(date(ldt_orderdate), 'yyyy-mm-dd')
						return PBSystemFunctions.String( PBSystemFunctions.Date(ldt_orderdate), new PBString("yyyy-mm-dd"));
					}
					// end if
				}
				else
				{
					// return String(date(ldt_orderdate), 'yyyy-mm-dd')
					return PBSystemFunctions.String( PBSystemFunctions.Date(ldt_orderdate), new PBString("yyyy-mm-dd"));
				}
				// end if
			}
			else
			{
				// return String(date(ldt_orderdate), 'yyyy-mm-dd')
				return PBSystemFunctions.String( PBSystemFunctions.Date(ldt_orderdate), new PBString("yyyy-mm-dd"));
			}
			// end if
		}
		else
		{
			// return String(date(ldt_orderdate), 'yyyy-mm-dd')
			return PBSystemFunctions.String( PBSystemFunctions.Date(ldt_orderdate), new PBString("yyyy-mm-dd"));
		}
		// end if
	}

	[PBFunction("of_checkregserver", new string[] {  }, PBModifier.pbmPublic, PBFunctionType.kUserFunction)]
	public virtual PBBoolean of_checkregserver() 
	{
		PBString ls_ip = PBString.DefaultValue;
		PBString ls_serverdomain = PBString.DefaultValue;
		ls_ip = c__f_get_internetip.f_get_internetip(c__webservice.GetCurrentApplication().regserverdomain );
		// ls_serverdomain = _application.ln_rsa.of_decrypt(f_get_htmldata(_application.regserverip,'ANSI'))
		ls_serverdomain = c__webservice.GetCurrentApplication().ln_rsa.of_decrypt(c__f_get_htmldata.f_get_htmldata(c__webservice.GetCurrentApplication().regserverip, new PBString("ANSI")));
		// if isnull(ls_ip) or trim(ls_ip)='' then
		if ((bool)(PBSystemFunctions.IsNull(ls_ip) | PBSystemFunctions.Trim(ls_ip) == new PBString("")))
		{
			// ls_ip = 'A'
			ls_ip = new PBString("A");
		}
		// if isnull(ls_serverdomain) or trim(ls_serverdomain)='' then
		if ((bool)(PBSystemFunctions.IsNull(ls_serverdomain) | PBSystemFunctions.Trim(ls_serverdomain) == new PBString("")))
		{
			// ls_serverdomain = 'B'
			ls_serverdomain = new PBString("B");
		}
		// if ls_ip = ls_serverdomain then
		if ((bool)(ls_ip == ls_serverdomain))
		{
			// if isnull(f_get_htmldata(_application.servermessage,'ANSI')) or trim(f_get_htmldata(_application.servermessage,'ANSI'))='' then
			if ((bool)(PBSystemFunctions.IsNull(c__f_get_htmldata.f_get_htmldata(c__webservice.GetCurrentApplication().servermessage, new PBString("ANSI"))) | PBSystemFunctions.Trim(c__f_get_htmldata.f_get_htmldata(c__webservice.GetCurrentApplication().servermessage, new PBString("ANSI"))) == new PBString("")))
			{
				// return true
				return new PBBoolean( true);
			}
			else
			{
				// return true
				return new PBBoolean( true);
			}
			// end if
		}
		else
		{
			// return false
			return new PBBoolean( false);
		}
		// end if
	}

	[PBFunction("getappuserinfo", new string[] {"string","string","string"}, PBModifier.pbmPublic, PBFunctionType.kUserFunction)]
	public virtual PBString getappuserinfo(PBString d, PBString server, PBString imei) 
	{
		PBString ws_msg = PBString.DefaultValue;
		PBString ls_retvalue;
		PBString ls_userid = PBString.DefaultValue;
		PBString ls_password = PBString.DefaultValue;
		PBString ls_issave = PBString.DefaultValue;
		PBString ls_lcid = PBString.DefaultValue;
		PBString ls_NumberFormatPrefix = PBString.DefaultValue;
		PBString ls_NumberFormatSinglePoint = PBString.DefaultValue;
		PBString ls_DecimalPlace = PBString.DefaultValue;
		// ws_msg = newconnectdb(sqlca, d)
		ws_msg = newconnectdb<PBTransaction>( ref c__webservice.GetCurrentApplication().sqlca, d);
		// if ws_msg='1' or ws_msg='Transaction already connected'  then
		if ((bool)(ws_msg == new PBString("1") | ws_msg == new PBString("Transaction already connected")))
		{
			// if isnull(server) or trim(server)='' then
			if ((bool)(PBSystemFunctions.IsNull(server) | PBSystemFunctions.Trim(server) == new PBString("")))
			{
				IPBValue [] __para__ = new IPBValue[7];
				__para__[0] = ls_NumberFormatSinglePoint;
				__para__[1] = ls_userid;
				__para__[2] = ls_password;
				__para__[3] = ls_lcid;
				__para__[4] = ls_NumberFormatPrefix;
				__para__[5] = ls_DecimalPlace;
				__para__[6] = ls_issave;
				// SELECT DISTINCT Top(1) AppUserInfo.comp_code,  
				// 			AppUserInfo.user_id,   
				// 			AppUserInfo.Pwd,
				// 			AppUserInfo.IMEI,
				// 			AppUserInfo.Server,
				// 			AppUserInfo.isSavePassword  
				// 	INTO :ls_NumberFormatSinglePoint,   
				// 			:ls_userid,   
				// 			:ls_password,
				// 			:ls_lcid,
				// 			:ls_NumberFormatPrefix,
				// 			:ls_DecimalPlace,
				// 			:ls_issave  
				// 	FROM AppUserInfo with (nolock)  
				// 	WHERE imei = :imei ;
				PBSQL.Select(PBSession.CurrentSession.RTThis, new DBStatement(new DBStatement(new string[] { "select DISTINCT Top (1)comp_code,user_id,Pwd,IMEI,Server,isSavePassword  from AppUserInfo with (nolock)where imei = ", " " }, new IPBValue[] { imei }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { imei }, __para__, new PBDataType[] { PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString, PBDataType.PBString }, c__webservice.GetCurrentApplication().sqlca);
				ls_NumberFormatSinglePoint = (PBString)__para__[0];
				ls_userid = (PBString)__para__[1];
				ls_password = (PBString)__para__[2];
				ls_lcid = (PBString)__para__[3];
				ls_NumberFormatPrefix = (PBString)__para__[4];
				ls_DecimalPlace = (PBString)__para__[5];
				ls_issave = (PBString)__para__[6];
				// if isnull(ls_userid) or trim(ls_userid)='' then
				if ((bool)(PBSystemFunctions.IsNull(ls_userid) | PBSystemFunctions.Trim(ls_userid) == new PBString("")))
				{
					// ls_retvalue = "<string>" + "" + "</string><string>" + "" + "</string><string>" + "" + "</string><string>" + imei + "</string><string>" + "" + "</string><string>" + "" + "</string>"
					ls_retvalue = new PBString("<string>") + new PBString("") + new PBString("</string><string>") + new PBString("") + new PBString("</string><string>") + new PBString("") + new PBString("</string><string>") + imei + new PBString("</string><string>") + new PBString("") + new PBString("</string><string>") + new PBString("") + new PBString("</string>");
					// return ls_retvalue
					return ls_retvalue;
				}
				else
				{
					// if ls_issave = 'Y' then
					if ((bool)(ls_issave == new PBString("Y")))
					{
						// ls_retvalue = "<string>" + ls_NumberFormatSinglePoint + "</string><string>" + ls_userid + "</string><string>" + ls_lcid + "</string><string>" + ls_NumberFormatPrefix + "</string><string>" + ls_DecimalPlace + "</string><string>" + "Y" + "</string>"
						ls_retvalue = new PBString("<string>") + ls_NumberFormatSinglePoint + new PBString("</string><string>") + ls_userid + new PBString("</string><string>") + ls_lcid + new PBString("</string><string>") + ls_NumberFormatPrefix + new PBString("</string><string>") + ls_DecimalPlace + new PBString("</string><string>") + new PBString("Y") + new PBString("</string>");
						// return ls_retvalue
						return ls_retvalue;
					}
					else
					{
						// ls_retvalue = "<string>" + ls_NumberFormatSinglePoint + "</string><string>" + ls_userid + "</string><string>" + "" + "</string><string>" + ls_NumberFormatPrefix + "</string><string>" + ls_DecimalPlace + "</string><string>" + "N" + "</string>"
						ls_retvalue = new PBString("<string>") + ls_NumberFormatSinglePoint + new PBString("</string><string>") + ls_userid + new PBString("</string><string>") + new PBString("") + new PBString("</string><string>") + ls_NumberFormatPrefix + new PBString("</string><string>") + ls_DecimalPlace + new PBString("</string><string>") + new PBString("N") + new PBString("</string>");
						// return ls_retvalue
						return ls_retvalue;
					}
					// end if
				}
				// end if
			}
			// end if
		}
		else
		{
			// return 'error: no row return'
			return new PBString("error: no row return");
		}
		// end if
		return PBString.DefaultValue;
	}

	[PBFunction("deletependingorder", new string[] {"string","string","string","string"}, PBModifier.pbmPublic, PBFunctionType.kUserFunction)]
	public virtual PBBoolean deletependingorder(PBString d, PBString comp, PBString sales, PBString orderno) 
	{
		PBString lsd_datastore;
		PBString ws_msg = PBString.DefaultValue;
		PBLong ll_dw;
		PBInt li_cnt;
		PBInt li_ct;
		PBString ls_sql = PBString.DefaultValue;
		PBString ls_order_no = PBString.DefaultValue;
		PBString ls_do_no = PBString.DefaultValue;
		PBString ls_purchorder = PBString.DefaultValue;
		PBString ls_quotation = PBString.DefaultValue;
		PBString ls_salesorder = PBString.DefaultValue;
		PBString ls_lotno = PBString.DefaultValue;
		PBLong ll_row;
		PBDateTime ld_date_order = PBDateTime.DefaultValue;
		PBInt li_negrecode = new PBInt(5);
		PBDataStore lds_serialno;
		// lds_serialno = CREATE DataStore
		lds_serialno = (PBDataStore)CreateInstance(typeof(PBDataStore), new object[0]);
		// if isnull(comp) or trim(comp)='' then
		if ((bool)(PBSystemFunctions.IsNull(comp) | PBSystemFunctions.Trim(comp) == new PBString("")))
		{
			// return false
			return new PBBoolean( false);
		}
		else
		{
			// if isnull(sales) or trim(sales)='' then
			if ((bool)(PBSystemFunctions.IsNull(sales) | PBSystemFunctions.Trim(sales) == new PBString("")))
			{
				// sales = 'admin'
				sales = new PBString("admin");
			}
			// end if
			// if isnull(orderno) or trim(orderno)='' then
			if ((bool)(PBSystemFunctions.IsNull(orderno) | PBSystemFunctions.Trim(orderno) == new PBString("")))
			{
				// return false
				return new PBBoolean( false);
			}
			else
			{
				// ld_date_order = datetime(today(), now())
				ld_date_order = PBSystemFunctions.DateTime( PBSystemFunctions.Date( PBSystemFunctions.Today()), PBSystemFunctions.Time( PBSystemFunctions.Now()));
			}
			// end if
		}
		// end if
		// ws_msg =newconnectdb(sqlca, d)
		ws_msg = newconnectdb<PBTransaction>( ref c__webservice.GetCurrentApplication().sqlca, d);
		// if ws_msg='1' or ws_msg='Transaction already connected'  then
		if ((bool)(ws_msg == new PBString("1") | ws_msg == new PBString("Transaction already connected")))
		{
			// if lower(sales) = 'admin' then
			if ((bool)(PBSystemFunctions.Lower(sales) == new PBString("admin")))
			{
				// ls_sql = " delete from StkInvoiceH where comp_code='" + comp + "' and order_no='" + orderno  + "' "
				ls_sql = new PBString(" delete from StkInvoiceH where comp_code='") + of_sqlescape(comp) + new PBString("' and order_no='") + of_sqlescape(orderno) + new PBString("' ");
			}
			else
			{
				// ls_sql = " delete from StkInvoiceH where comp_code='" + comp + "' and order_no='" + orderno  + "' and sales='" + sales + "' "
				ls_sql = new PBString(" delete from StkInvoiceH where comp_code='") + of_sqlescape(comp) + new PBString("' and order_no='") + of_sqlescape(orderno) + new PBString("' and sales='") + of_sqlescape(sales) + new PBString("' ");
			}
			// end if
			// EXECUTE IMMEDIATE :ls_sql using sqlca ;
			PBSQL.ExecuteDynamically1(PBSession.CurrentSession.RTThis, ls_sql.Value, c__webservice.GetCurrentApplication().sqlca);
			// if lower(sales) = 'admin' then
			if ((bool)(PBSystemFunctions.Lower(sales) == new PBString("admin")))
			{
				// ls_sql = " delete from StkInvoiceD where comp_code='" + comp + "' and order_no='" + orderno  + "' "
				ls_sql = new PBString(" delete from StkInvoiceD where comp_code='") + of_sqlescape(comp) + new PBString("' and order_no='") + of_sqlescape(orderno) + new PBString("' ");
			}
			else
			{
				// ls_sql = " delete from StkInvoiceD where comp_code='" + comp + "' and order_no='" + orderno  + "' and sales='" + sales + "' "
				ls_sql = new PBString(" delete from StkInvoiceD where comp_code='") + of_sqlescape(comp) + new PBString("' and order_no='") + of_sqlescape(orderno) + new PBString("' and sales='") + of_sqlescape(sales) + new PBString("' ");
			}
			// end if
			// EXECUTE IMMEDIATE :ls_sql using sqlca ;
			PBSQL.ExecuteDynamically1(PBSession.CurrentSession.RTThis, ls_sql.Value, c__webservice.GetCurrentApplication().sqlca);
			// return true
			return new PBBoolean( true);
		}
		else
		{
			// ws_msg = 'error: ' + ws_msg
			ws_msg = new PBString("error: ") + ws_msg;
			// return false
			return new PBBoolean( false);
		}
		// end if
	}

}
