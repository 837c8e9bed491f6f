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
	[Sybase.PowerBuilder.PBFunctionAttribute("json_getpacktotalpcs",new string[]{"string","string","string","string","string","string","string","string"},PBModifier.Public,PBFunctionType.Function)]
	public virtual PBString json_getpacktotalpcs(PBString d, PBString comp, PBString u, PBString df, PBString dt, PBString cus, PBString dept, PBString dtype)
	{
		#region member variable definition
			PBString c__json_getinvdata=new PBString();
			PBString c__syntax=new PBString();
			PBLong c__rownum=new PBLong();
			PBDataStore c__datastore=null;
			PBString c__xmldata=new PBString();
			PBLong ll_qty=new PBLong();
			PBString c__dao_1=new PBString();
			IPBValue[] c__outvars=null;
			#endregion
		#region function body
		if ((bool)(PBSystemFunctions.IsNull(dtype)|PBSystemFunctions.Trim(dtype)==(PBString)"")) 
		{
			dtype=(PBString)"XML";
		}
		c__datastore=(PBDataStore)CreateInstance(typeof(PBDataStore));
		c__json_getinvdata=this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca,d);
		dept=PBSystemFunctions.Trim(dept);
		cus=PBSystemFunctions.Trim(cus);
		#region SQL Select
		c__outvars=new IPBValue[]{ll_qty};
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,new DBStatement(new DBStatement(new string[]{"select top (1)qty  from InfPackingTotalPcsVELVEVIO with (nolock)   where comp_code = "," and ltrim (rtrim (cus_name))= "," and ltrim (rtrim (deptname))= ","    and convert (date,packdatetime)= "," "},new IPBValue[]{comp,cus,dept,df}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[]{comp,cus,dept,df},c__outvars,new PBDataType[]{PBDataType.Decimal},c__webservice.GetCurrentApplication().sqlca);
		#endregion
		ll_qty=(PBLong)c__outvars[0];
		if ((bool)(PBSystemFunctions.IsNull(ll_qty)|ll_qty<=(PBLong)(new PBInt(0)))) 
		{
			ll_qty=(PBLong)(new PBInt(0));
		}
		c__dao_1=(PBString)(new PBString(" select '")+PBSystemFunctions.String(ll_qty)+new PBString("' as qty "));
		if ((bool)(c__json_getinvdata==(PBString)"1")) 
		{
			c__datastore.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(c__dao_1,(PBString)"style(type=grid),column(font.facename='arial',font.size=60))",ref c__syntax));
			c__datastore.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			c__rownum=c__datastore.Retrieve();
			if ((bool)(c__rownum>(PBLong)(new PBInt(0)))) 
			{
				PBString c__dtypeupper;
				c__dtypeupper = PBSystemFunctions.Upper(dtype);if ((bool)(c__dtypeupper==(PBString)"XML")) 
				{
					c__xmldata=c__datastore.Describe((PBString)"datawindow.data.XML");
					c__json_getinvdata=(PBString)c__xmldata;
				}
				else if ((bool)(c__dtypeupper==(PBString)"JSON")) 
				{
					c__json_getinvdata=add_jsonbigdata(c__datastore);
				}
			}
			else 
			{
				c__json_getinvdata=(PBString)(new PBString("nodata: ")+c__json_getinvdata);
			}
		}
		else 
		{
			c__json_getinvdata=(PBString)(new PBString("db connect error: ")+c__json_getinvdata);
		}

		#region destroy memory object
		((IPBSession)PBSession.CurrentSession).DestroyObject(c__datastore);
		#endregion

		return c__json_getinvdata;
		#endregion
	}
	[Sybase.PowerBuilder.PBFunctionAttribute("json_tms_orderlist",new string[]{"string","string","string","string","string","string","string","string"},PBModifier.Public,PBFunctionType.Function)]
	public virtual PBString json_tms_orderlist(PBString d, PBString comp, PBString u, PBString df, PBString dt, PBString statef, PBString statet, PBString dtype)
	{
		#region member variable definition
			PBString c__json_getinvdata=new PBString();
			PBString c__syntax=new PBString();
			PBLong c__rownum=new PBLong();
			PBDataStore c__datastore=null;
			PBString c__xmldata=new PBString();
			PBString c__cusname=new PBString();
			PBString c__dao_1=new PBString();
			IPBValue[] c__outvars=null;
			#endregion
		#region function body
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
		if ((bool)(PBSystemFunctions.IsNull(statef)|PBSystemFunctions.Trim(statef)==(PBString)"")) 
		{
			statef=(PBString)"0";
		}
		if ((bool)(PBSystemFunctions.IsNull(statet)|PBSystemFunctions.Trim(statet)==(PBString)"")) 
		{
			statet=(PBString)"10";
		}
		c__datastore=(PBDataStore)CreateInstance(typeof(PBDataStore));
		c__json_getinvdata=this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca,d);
		#region SQL Select
		c__outvars=new IPBValue[]{c__cusname};
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,new DBStatement(new DBStatement(new string[]{"select top (1)lower (department) from syuser with (nolock)where comp_code = "," and lower (user_id)= "," "},new IPBValue[]{comp,u}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[]{comp,u},c__outvars,new PBDataType[]{PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
		#endregion
		c__cusname=(PBString)c__outvars[0];
		if ((bool)(PBSystemFunctions.IsNull(c__cusname)|PBSystemFunctions.Trim(c__cusname)==(PBString)"")) 
		{
			c__cusname=(PBString)"";
		}
		if ((bool)(PBSystemFunctions.Lower(u)==(PBString)"admin"|PBSystemFunctions.Lower(u)==(PBString)"jdoe"|PBSystemFunctions.Lower(u)==(PBString)"jd")) 
		{
			c__dao_1=(PBString)(new PBString(" SELECT comp_code, plandeliverydate, addrcode, pickupcontact, pickupaddr, pickupdistrict, pickupcountry, cusdelcode, cusdelcontact, cusdeladdr, ")+new PBString(" cusdeldistrict, cusdelcountry, ref_no, pickupdate, pickuptime, cusdeldate, ")+new PBString(" cusdeltime, orderstatus, drivername, carlicense, orderno, photocount, pickuptel, cusdeltel, orderissuedate, orderissuetime ")+new PBString(" FROM         ViewTmsOrderList ")+new PBString(" WHERE     (comp_code = '")+c__sqlquote(comp)+new PBString("') AND (convert(date,plandeliverydate) BETWEEN '")+c__sqlquote(df)+new PBString("' AND '")+c__sqlquote(dt)+new PBString("') ")+new PBString(" and orderstatus between '")+c__sqlquote(statef)+new PBString("' and '")+c__sqlquote(statet)+new PBString("' ")+new PBString(" ORDER BY comp_code, plandeliverydate desc "));
		}
		else 
		{
			c__dao_1=(PBString)(new PBString(" SELECT comp_code, plandeliverydate, addrcode, pickupcontact, pickupaddr, pickupdistrict, pickupcountry, cusdelcode, cusdelcontact, cusdeladdr, ")+new PBString(" cusdeldistrict, cusdelcountry, ref_no, pickupdate, pickuptime, cusdeldate, ")+new PBString(" cusdeltime, orderstatus, drivername, carlicense, orderno, photocount, pickuptel, cusdeltel, orderissuedate, orderissuetime ")+new PBString(" FROM         ViewTmsOrderList ")+new PBString(" WHERE     (comp_code = '")+c__sqlquote(comp)+new PBString("') AND (convert(date,plandeliverydate) BETWEEN '")+c__sqlquote(df)+new PBString("' AND '")+c__sqlquote(dt)+new PBString("') ")+new PBString(" and orderstatus between '")+c__sqlquote(statef)+new PBString("' and '")+c__sqlquote(statet)+new PBString("' and drivername='")+c__sqlquote(u)+new PBString("' ")+new PBString(" ORDER BY comp_code, plandeliverydate desc "));
		}
		if ((bool)(c__json_getinvdata==(PBString)"1")) 
		{
			c__datastore.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(c__dao_1,(PBString)"style(type=grid),column(font.facename='arial',font.size=60))",ref c__syntax));
			c__datastore.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			c__rownum=c__datastore.Retrieve();
			if ((bool)(c__rownum>(PBLong)(new PBInt(0)))) 
			{
				PBString c__dtypeupper;
				c__dtypeupper = PBSystemFunctions.Upper(dtype);if ((bool)(c__dtypeupper==(PBString)"XML")) 
				{
					c__xmldata=c__datastore.Describe((PBString)"datawindow.data.XML");
					c__json_getinvdata=(PBString)c__xmldata;
				}
				else if ((bool)(c__dtypeupper==(PBString)"JSON")) 
				{
					c__json_getinvdata=add_jsonbigdata(c__datastore);
				}
			}
			else 
			{
				c__json_getinvdata=(PBString)(new PBString("nodata: ")+c__json_getinvdata);
			}
		}
		else 
		{
			c__json_getinvdata=(PBString)(new PBString("db connect error: ")+c__json_getinvdata);
		}

		#region destroy memory object
		((IPBSession)PBSession.CurrentSession).DestroyObject(c__datastore);
		#endregion

		return c__json_getinvdata;
		#endregion
	}
	private PBString c__sqlquote(PBString value)
	{
		if ((bool)PBSystemFunctions.IsNull(value)) 
		{
			return value;
		}
		return new PBString(value.ToString().Replace("'","''"));
	}
}
