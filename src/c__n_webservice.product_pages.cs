/*
 * Two web-service functions return one page of products. The result is either the text wf_data
 * builds from DataWindow XML or a string starting with "error: ". Each function connects through
 * newconnectdb on the application's shared sqlca, builds a WHERE fragment from the company and the
 * optional type03/type02 codes, and runs dbo.Pagination through a DataStore created at run time.
 * selectbuyproductbypage first looks up the customer code in MsCust and, when the
 * AppEnableMultiCusPrice setting is Y and the customer is a real one, switches to a per-customer
 * view. selecttypeunitproductbypage has no customer and takes its fifth procedure argument from
 * the AppSelectAllProductByPageSort setting. Each caller value placed in the SQL passes through
 * wf_sqlquote.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using System.ComponentModel;
using Sybase.PowerBuilder.Threading;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject
{

#region Attribute1
/// <summary>
/// Exposed as a web function taking eight strings: the database key d, company, customer code, two
/// type codes, page, page size and language.
/// </summary>
[PBFunction("selectbuyproductbypage",new string[]
{"string","string","string","string","string","string","string","string"})]
public virtual PBString selectbuyproductbypage(PBString d, PBString comp, PBString c, PBString type03, PBString type02, PBString page, PBString pagesize, PBString lang)
{
   PBString selectbuyproductbypage;
   PBString l_result;
   PBString l_xml;
   PBString l_err;
   PBString l_connect = PBString.DefaultValue;
   PBString p_procname;
   PBString p_args;
   PBString p_orderby;
   PBString p_filter;
   PBString p_priceperPage;
   PBString p_cuscode;
   PBLong l_rows;
   PBString l_table;
   PBDataStore lds;
   PBString l_syntax = PBString.DefaultValue;
   PBString l_sql;
   PBString l_cus;
   PBString l_auth = PBString.DefaultValue;
   PBString l_rownum;
   PBString p_ordcount;
   PBString l_join;
   PBString l_fld;
   PBString l_ws;
   // The DataStore is destroyed near the end on both the success and the error path.
   lds = (PBDataStore)CreateInstance(typeof(PBDataStore), new object[0]);
   if(PBSystemFunctions.IsNull(l_connect))
      l_connect = new PBString("");
   // An empty customer is first normalised to "" and then set to "guest" further down, so a null
   // or blank c is looked up as the literal code guest.
   if(PBSystemFunctions.IsNull(c) || PBSystemFunctions.Trim(c) == new PBString(""))
      c = new PBString("");
   // A missing language defaults to en, which picks the _e view.
   if(PBSystemFunctions.IsNull(lang) || PBSystemFunctions.Trim(lang) == new PBString(""))
      lang = new PBString("en");
   // Only the value "1" counts as a connected session; any other value is appended to "error: " as
   // the reply.
   l_connect = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
   p_procname = new PBString(" dbo.Pagination ");
   p_args = new PBString(" ProductID, Description, StockQTY, PriceS, WebImagePath, Unit, Discount1, Discount2,Udf01,Udf02,Udf03,Udf04 ");
   p_cuscode = new PBString(" Cus_Code,ProductID ");
   if(PBSystemFunctions.Lower(PBSystemFunctions.Trim(lang)) == new PBString("en"))
      p_filter = new PBString("v_apps_selectallproductbypage_e");
   else
      p_filter = new PBString("v_apps_selectallproductbypage");
   p_priceperPage = new PBString("10000");
   p_orderby = new PBString("10000");
   p_ordcount = new PBString("");
   if(PBSystemFunctions.IsNull(c) || PBSystemFunctions.Trim(c) == new PBString(""))
      c= new PBString("guest");
   IPBValue[] _Temp1;
   
   _Temp1 = new IPBValue[1];
   _Temp1[0] = l_auth;
   
   // Reads one cus_code from MsCust for this company and customer into l_auth through _Temp1. If
   // no row matches, l_auth keeps its default.
   PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,
   new DBStatement(new DBStatement(new string[] {"select top (1)cus_code  from MsCust with (nolock)where comp_code = ", " and cus_code = ", " "}, new IPBValue[] {comp, c}),
   new DBOutputVarInfo[] {new DBOutputVarInfo(false)})
   , new IPBValue[] {comp, c}, 
   _Temp1, 
   new PBDataType[] {PBDataType.String}, c__webservice.GetCurrentApplication().sqlca);
   l_auth = (PBString)_Temp1[0];
   PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
   // An unknown customer is cleared to "", which keeps it out of the per-customer branch below,
   // because that branch requires c to be non-empty.
   if(PBSystemFunctions.IsNull(l_auth) || PBSystemFunctions.Trim(l_auth) == new PBString(""))
      c= new PBString("");
   // The per-customer view is used only when the global setting trims and uppercases to Y and the
   // customer is not guest, admin or empty.
   if(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("AppEnableMultiCusPrice"),new PBInt(2)))) ==
   new PBString("Y")&&
      c !=new PBString("guest")&&
      c !=new PBString("admin")&&
      c != new PBString(""))
   {
      // The filter narrows step by step: company only, then company plus type03, then all three.
      // type02 is ignored when type03 is blank. Each case also adds cus_code.
      if(PBSystemFunctions.IsNull(type03) || PBSystemFunctions.Trim(type03) == new PBString(""))
         {
      // The fragment ends up inside a quoted procedure argument, so '' becomes one quote when that
      // argument is parsed. A quote inside a value becomes '''' so that one quote survives both
      // levels. For comp C1 and c K9, the procedure receives comp_code= 'C1' and cus_code= 'K9'.
      l_cus =new PBString(" comp_code=")+
      new PBString(" ''")+wf_sqlquote(comp, "''''")+new PBString("'' ")+
      new PBString(" and cus_code=")+
      new PBString(" ''")+wf_sqlquote(c, "''''")+new PBString("'' ");
         }
      else if(PBSystemFunctions.IsNull(type02) || PBSystemFunctions.Trim(type02) == new PBString(""))
         {
      l_cus =new PBString(" comp_code=")+
      new PBString(" ''")+wf_sqlquote(comp, "''''")+new PBString("'' ")+
      new PBString(" and type03=")+
      new PBString(" ''")+wf_sqlquote(type03, "''''")+new PBString("'' ")+
      new PBString(" and cus_code=")+
      new PBString(" ''")+wf_sqlquote(c, "''''")+new PBString("'' ");
         }
      else
      {
      l_cus =new PBString(" comp_code=")+
      new PBString(" ''")+wf_sqlquote(comp, "''''")+new PBString("'' ")+
      new PBString(" and type03=")+
      new PBString(" ''")+wf_sqlquote(type03, "''''")+new PBString("'' ")+
      new PBString(" and type02=")+
      new PBString(" ''")+wf_sqlquote(type02, "''''")+new PBString("'' ")+
      new PBString(" and cus_code=")+
      new PBString(" ''")+wf_sqlquote(c, "''''")+new PBString("'' ");

      }
      // Per-customer pricing reads from its own view regardless of language.
      p_filter = new PBString("v_apps_selectproductbyCust");
      p_cuscode = new PBString(" ProductID ");
   }
   else
   {

      
   // Same narrowing as above, without a customer condition.
   if(PBSystemFunctions.IsNull(type03) || PBSystemFunctions.Trim(type03) == new PBString(""))
      {
      l_cus =new PBString(" comp_code=")+
      new PBString(" ''")+wf_sqlquote(comp, "''''")+new PBString("'' ");
      }
   else if(PBSystemFunctions.IsNull(type02) || PBSystemFunctions.Trim(type02) == new PBString(""))
      {
      l_cus =new PBString(" comp_code=")+
      new PBString(" ''")+wf_sqlquote(comp, "''''")+new PBString("'' ")+
      new PBString(" and type03=")+
      new PBString(" ''")+wf_sqlquote(type03, "''''")+new PBString("'' ");
      }
   else
   {
      l_cus =new PBString(" comp_code=")+
      new PBString(" ''")+wf_sqlquote(comp, "''''")+new PBString("'' ")+
      new PBString(" and type03=")+
      new PBString(" ''")+wf_sqlquote(type03, "''''")+new PBString("'' ")+
      new PBString(" and type02=")+
      new PBString(" ''")+wf_sqlquote(type02, "''''")+new PBString("'' ");

   }
      if(PBSystemFunctions.Lower(PBSystemFunctions.Trim(lang)) == new PBString("en"))
         p_filter = new PBString("v_apps_selectallproductbypage_e");
      else
         p_filter = new PBString("v_apps_selectallproductbypage");
      p_cuscode = new PBString(" ProductID ");
   }
   
   // Builds nine quoted positional arguments: page, page size, view name, column list, p_cuscode,
   // filter, the two 10000 values and an empty last one. For page 2, size 20, comp C1 and lang en
   // this gives: execute dbo.Pagination '2','20','v_apps_selectallproductbypage_e',' ProductID,
   // ...',' ProductID ',' comp_code= ''C1'' ','10000','10000',''.
   l_sql = new PBString("execute  ")+
   p_procname+
   new PBString(" '")+wf_sqlquote(page, "''")+new PBString("','")+wf_sqlquote(pagesize, "''")+new PBString("','")+p_filter+new PBString("','")+p_args+new PBString("','")+p_cuscode+new PBString("','")+l_cus+new PBString("','")+p_priceperPage+new PBString("','")+p_orderby+new PBString("','")+p_ordcount+new PBString("' ");
   if(l_connect ==new PBString("1"))
   {
      // SyntaxFromSQL turns the statement into grid-style DataWindow syntax and writes any error
      // text into l_syntax. The DataStore is then bound to sqlca before retrieving.
      lds.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(l_sql, 
      new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref l_syntax));
      lds.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
      l_rows = lds.Retrieve();
      // The row count, not Retrieve's return value, decides whether there is data. Zero rows give
      // the "error: no row return" reply.
      l_rows = lds.RowCount();
      if(l_rows > new PBInt(0))
      {
   l_xml = lds.Describe(new PBString("datawindow.data.XML"));
      // The 12 matches the twelve columns listed in p_args.
      l_result=wf_data(l_xml,new PBInt(12));
      }
      else
      {
   	      l_result =new PBString("error: no row return");
      }
	      
   	      	
   }
   else
   {
	      l_result =new PBString("error: ")+l_connect;
	      
   	 	 
   }
   ((IPBSession)PBSession.CurrentSession).DestroyObject(lds);
   selectbuyproductbypage = l_result;
   
   return selectbuyproductbypage;
}

/// <summary>
/// Exposed as a web function taking seven strings. It follows the same path as
/// selectbuyproductbypage, but with no customer lookup and a shorter column list.
/// </summary>
[PBFunction("selecttypeunitproductbypage",new string[] 
{"string","string","string","string","string","string","string"})]
public virtual PBString selecttypeunitproductbypage(PBString d, PBString comp, PBString type03, PBString type02, PBString page, PBString pagesize, PBString lang)
{
   PBString selecttypeunitproductbypage;
   PBString l_result;
   PBString l_xml;
   PBString l_err;
   PBString l_connect = PBString.DefaultValue;
   PBString p_procname;
   PBString p_args;
   PBString p_orderby;
   PBString p_filter;
   PBString p_priceperPage;
   PBString p_cuscode;
   PBLong l_rows;
   PBString l_table;
   PBDataStore lds;
   PBString l_syntax = PBString.DefaultValue;
   PBString l_sql;
   PBString l_cus;
   PBString l_auth;
   PBString l_rownum;
   PBString p_ordcount;
   PBString l_join;
   PBString l_fld;
   PBString l_ws;
   lds = (PBDataStore)CreateInstance(typeof(PBDataStore), new object[0]);
   if(PBSystemFunctions.IsNull(l_connect))
      l_connect = new PBString("");
   if(PBSystemFunctions.IsNull(lang) || PBSystemFunctions.Trim(lang) == new PBString(""))
      lang = new PBString("en");
   l_connect = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
   p_procname = new PBString(" dbo.Pagination ");
   p_args = new PBString(" ProductID,Description,StockQTY,PriceS,WebImagePath,Unit,Udf01,Udf02,Udf03,Udf04 ");
   // The sort setting is read again for each check and for the value. If it is null or blank,
   // ProductID is used. Otherwise the trimmed value is uppercased and padded with spaces, so
   // "description desc" becomes " DESCRIPTION DESC ".
   if(PBSystemFunctions.IsNull(PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("AppSelectAllProductByPageSort"),new PBInt(2)))))
	||PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("AppSelectAllProductByPageSort"),new PBInt(2)))) == new PBString(""))
   	  p_cuscode = new PBString(" ProductID ");
   else
   	  p_cuscode = new PBString(" ")+PBSystemFunctions.Upper(PBSystemFunctions.Trim((PBString)c__f_get_globalenv.f_get_globalenv(new PBString("AppSelectAllProductByPageSort"),new PBInt(2))))+new PBString(" ");
   if(PBSystemFunctions.Lower(PBSystemFunctions.Trim(lang)) == new PBString("en"))
      p_filter = new PBString("v_apps_selectallproductbypage_e");
   else
      p_filter = new PBString("v_apps_selectallproductbypage");
   p_priceperPage = new PBString("10000");
   p_orderby = new PBString("10000");
   p_ordcount = new PBString("");
   // type02 is only used when type03 is also given.
   if(PBSystemFunctions.IsNull(type03) || PBSystemFunctions.Trim(type03) == new PBString(""))
      {
      l_cus =new PBString(" comp_code=")+
      new PBString(" ''")+wf_sqlquote(comp, "''''")+new PBString("'' ");
      }
   else if(PBSystemFunctions.IsNull(type02) || PBSystemFunctions.Trim(type02) == new PBString(""))
      {
      l_cus =new PBString(" comp_code=")+
      new PBString(" ''")+wf_sqlquote(comp, "''''")+new PBString("'' ")+
      new PBString(" and type03=")+
      new PBString(" ''")+wf_sqlquote(type03, "''''")+new PBString("'' ");
      }
   else
   {
      l_cus =new PBString(" comp_code=")+
      new PBString(" ''")+wf_sqlquote(comp, "''''")+new PBString("'' ")+
      new PBString(" and type03=")+
      new PBString(" ''")+wf_sqlquote(type03, "''''")+new PBString("'' ")+
      new PBString(" and type02=")+
      new PBString(" ''")+wf_sqlquote(type02, "''''")+new PBString("'' ");

   }
   l_sql = new PBString("execute  ")+
   p_procname+
   new PBString(" '")+wf_sqlquote(page, "''")+new PBString("','")+wf_sqlquote(pagesize, "''")+new PBString("','")+p_filter+new PBString("','")+p_args+new PBString("','")+p_cuscode+new PBString("','")+l_cus+new PBString("','")+p_priceperPage+new PBString("','")+p_orderby+new PBString("','")+p_ordcount+new PBString("' ");
   if(l_connect ==new PBString("1"))
   {
      lds.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(l_sql, 
      new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref l_syntax));
      lds.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
      l_rows = lds.Retrieve();
      l_rows = lds.RowCount();
      if(l_rows > new PBInt(0))
      {
   l_xml = lds.Describe(new PBString("datawindow.data.XML"));
      // The 10 matches the ten columns in this method's p_args.
      l_result=wf_data(l_xml,new PBInt(10));
      }
      else
      {
   	      l_result =new PBString("error: no row return");
      }
	      
   	      	
   }
   else 
   {
	      l_result =new PBString("error: ")+l_connect;
	      
   	 	 
   }
   ((IPBSession)PBSession.CurrentSession).DestroyObject(lds);
   selecttypeunitproductbypage = l_result;
   
   return selecttypeunitproductbypage;
}

/// <summary>
/// Replaces every single quote in the value with the given string and returns a null value
/// unchanged. Callers pass '' for values inside one literal and '''' for values nested two literals
/// deep, so O'Neil becomes O''''Neil.
/// </summary>
private PBString wf_sqlquote(PBString value, string quote)
{
   if(PBSystemFunctions.IsNull(value))
      return value;
   return new PBString(value.ToString().Replace("'", quote));
}

#endregion Attribute1
}
