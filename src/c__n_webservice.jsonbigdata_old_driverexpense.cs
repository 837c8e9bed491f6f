/*
 * Turns DataWindow datastores into text for a web service. add_jsonbigdata_old walks a datastore's
 * objects to collect column names and types, then writes every row as one JSON object inside
 * {"data": [...]}, formatting each value by its column type. json_tms_driverexpense fills in
 * default dates and output format and connects to the data source the caller names. It then builds
 * a one-row query of fee totals and a completed-order count for one driver and company, and
 * returns that row as DataWindow XML or as JSON from add_jsonbigdata. Both methods report problems
 * as plain strings instead of raising errors.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using System.ComponentModel;

public partial class c__n_webservice: PBNonVisualObject 
{
   /// <summary>
   /// Returns the JSON text, or "no data", "can not get datawindow object" or "can not count
   /// datawindow object" when the datastore is null, has no rows, or describes no objects or
   /// columns. On the JSON path the passed datastore is destroyed before returning, so callers must
   /// not touch it afterwards.
   /// </summary>
   [PBFunctionAttribute("add_jsonbigdata_old", new string[] {"datastore"}, PBModifier.Public, PBFunctionType.kUserFunction)]
   public virtual PBString add_jsonbigdata_old(PBDataStore as_ds) 
   {
      PBString ls_json = PBString.DefaultValue;
      PBString ls_dwlist = PBString.DefaultValue;
      PBString ls_name = PBString.DefaultValue;
      PBString ls_value = PBString.DefaultValue;
      PBString ls_bandtype = PBString.DefaultValue;
      PBString ls_datatype = PBString.DefaultValue;
      PBString ls_coltype = PBString.DefaultValue;
      PBString ls_return = PBString.DefaultValue;
      PBArray ls_column = new PBUnboundedStringArray();
      PBArray ls_aray_data = new PBUnboundedStringArray();
      PBArray ls_coltype_list = new PBUnboundedStringArray();
      PBAny ll_data = PBAny.DefaultValue;
      PBLong ll_cnt = PBLong.DefaultValue;
      PBLong ll_pos = PBLong.DefaultValue;
      PBLong ll_count = PBLong.DefaultValue;
      PBString ls_jsonend = PBString.DefaultValue;
      PBString ls_jsonend1 = PBString.DefaultValue;
      PBString ls_result = PBString.DefaultValue;
      PBDataStore ds_origin = null;

      // Copying from the fresh empty array leaves both lists empty; they are then filled in step,
      // so index i of ls_column and index i of ls_coltype_list always describe the same column.
      ls_column.AssignFrom(ls_aray_data);
      ls_coltype_list.AssignFrom(ls_aray_data);

      if (PBSystemFunctions.IsNull(new PBAny((PBPowerObject)PBSystemFunctions.PBCheckNull(as_ds)))) {
        return new PBString("no data");
      }

      if (PBSystemFunctions.IsNull(new PBAny((PBPowerObject)PBSystemFunctions.PBCheckNull(as_ds)))) {
        return new PBString("no data");
      }

      // A datastore with zero rows yields "no data" rather than an empty {"data": []} document.
      if (as_ds.RowCount() <= (PBLong)0) {
        return new PBString("no data");
      }

      // Describe("DataWindow.Objects") returns every object name separated by tabs; the column
      // count is read only to check that the DataWindow has at least one column.
      ls_dwlist = PBSystemFunctions.Trim(as_ds.Describe(new PBString("DataWindow.Objects")));
      ls_result = as_ds.Describe(new PBString("datawindow.column.count"));
      if (PBSystemFunctions.IsNull(ls_dwlist) || PBSystemFunctions.Trim(ls_dwlist) == new PBString("")) {
        return new PBString("can not get datawindow object");
      }

      if (PBSystemFunctions.IsNull(ls_result) || PBSystemFunctions.Trim(ls_result) == new PBString("") || PBSystemFunctions.Long((PBAny)ls_result) <= (PBLong)0) {
        return new PBString("can not count datawindow object");
      }

      // The extra tab terminates the last name so the loop below can treat every name alike:
      // "a\tb" becomes "a\tb\t", Pos finds 2, the name is "a", and Right keeps the remaining 2
      // characters "b\t".
      ls_dwlist += new PBString("\t");
      ds_origin = (PBDataStore)CreateInstance(typeof(PBDataStore));
      // From here on ds_origin refers to the same datastore object as as_ds.
      ds_origin = as_ds;			
      while (PBSystemFunctions.Pos(ls_dwlist, new PBString("\t")) > (PBLong)0)
      {
         ll_pos = PBSystemFunctions.Pos(ls_dwlist, new PBString("\t"));
         ls_value = PBSystemFunctions.Left(ls_dwlist, ll_pos - (PBLong)1);
         // Only objects whose type is column are kept; text labels, computed fields and other
         // controls are skipped, as are blank names and "!", which Describe returns when it fails.
         ls_bandtype = ds_origin.Describe(ls_value + new PBString(".type"));
         ls_datatype = PBSystemFunctions.Lower(ls_bandtype);
         if (ls_datatype == new PBString("column"))
         {
            ls_name = ds_origin.Describe(ls_value + new PBString(".name"));
            if (!(PBSystemFunctions.IsNull(ls_name) || PBSystemFunctions.Trim(ls_name) == new PBString("") || ls_name == new PBString("!")))
            {
               // The coltype text, such as char(20), decimal(2), long or datetime, is later
               // matched by substring, so the length or precision suffix does not matter.
               ls_coltype = ds_origin.Describe(ls_value + new PBString(".coltype"));
               ls_column[ls_column.Extend(PBSystemFunctions.UpperBound(ls_column) + (PBLong)1)] = ls_name;
               ls_coltype_list[ls_coltype_list.Extend(PBSystemFunctions.UpperBound(ls_coltype_list) + (PBLong)1)] = ls_coltype; // keep col type
            }
         }
         ls_dwlist = PBSystemFunctions.Right(ls_dwlist, PBSystemFunctions.Len(ls_dwlist) - ll_pos);
      }

      ll_cnt = (PBLong)0;

      ll_cnt = (PBLong)1;
      // Rows are numbered from 1 to RowCount; each pass builds one JSON object from every
      // collected column.
      while (ll_cnt <= ds_origin.RowCount()) {
        if (ll_cnt == (PBLong)1) {
          ls_json = new PBString("{\"data\": [");
        }

        ll_count = (PBLong)0;

        ll_count = (PBLong)1;
        while (ll_count <= PBSystemFunctions.UpperBound(ls_column)) {
          if (ll_count == (PBLong)1) {
            // The first column of each row opens the object, and rows after the first start with a
            // comma, so the objects come out comma-separated inside the array.
            ls_jsonend1 = (ll_cnt == (PBLong)1) ? new PBString("{") : new PBString(",{");
          }

          ls_value = (PBString)ls_column[ll_count];
          // Character columns: a null or blank value becomes an empty string, and anything else
          // goes through c__sailjson.Quote.
          if (PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString)ls_coltype_list[ll_count]), new PBString("char")) > (PBLong)0) {
            ll_data = ds_origin.GetItemString(ll_cnt, ls_value);
            if (PBSystemFunctions.IsNull(ll_data) || PBSystemFunctions.Trim((PBString)ll_data) == new PBString("")) {
              ls_jsonend1 += (new PBString("\"") + ls_value + new PBString("\": \"\""));
            }			
            else {
              ls_jsonend1 += (new PBString("\"") + ls_value + new PBString("\": ") + c__sailjson.Quote(PBSystemFunctions.String(ll_data)));
            }
          }

          // Numeric columns are any coltype containing decimal, long or int. Their values are
          // written as quoted strings, so 12.5 becomes "12.5", while null or zero becomes "0".
          if (PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString)ls_coltype_list[ll_count]), new PBString("decimal")) > (PBLong)0 || PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString)ls_coltype_list[ll_count]), new PBString("long")) > (PBLong)0 || PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString)ls_coltype_list[ll_count]), new PBString("int")) > (PBLong)0) {
            ll_data = ds_origin.GetItemDecimal(ll_cnt, ls_value);
            if (PBSystemFunctions.IsNull(ll_data) || ll_data == (PBAny)new PBInt(0)) {
              ls_jsonend1 += (new PBString("\"") + ls_value + new PBString("\": \"0\""));
            }
            else {
              ls_jsonend1 += (new PBString("\"") + ls_value + new PBString("\": \"") + PBSystemFunctions.String(ll_data) + new PBString("\""));
            }
          }

          // Datetime is tested before the plain date and time checks, and those sit in the else
          // branch, so a datetime column is written once rather than also matching "date" and
          // "time". A null value or one at or before the fixed cutoff becomes "".
          if (PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString)ls_coltype_list[ll_count]), new PBString("datetime")) > (PBLong)0) {
            ll_data = ds_origin.GetItemString(ll_cnt, ls_value);
            if (PBSystemFunctions.IsNull(ll_data) || PBSystemFunctions.DateTime(ll_data) <= PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)((PBLong)2000 - (PBLong)1 - (PBLong)1)), PBSystemFunctions.Time((PBAny)new PBTime(new PBString("00:00:00"))))) {
              ls_jsonend1 += (new PBString("\"") + ls_value + new PBString("\": \"\""));
            }
            else {
              ls_jsonend1 += (new PBString("\"") + ls_value + new PBString("\": \"") + PBSystemFunctions.String(ll_data) + new PBString("\""));
            }
          }
          else {
            // Date columns at or before the fixed cutoff date, or null, are written as "".
            if (PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString)ls_coltype_list[ll_count]), new PBString("date")) > (PBLong)0) {
              ll_data = ds_origin.GetItemString(ll_cnt, ls_value);
              if (PBSystemFunctions.IsNull(ll_data) || PBSystemFunctions.Date(ll_data) <= PBSystemFunctions.Date((PBAny)((PBLong)2000 - (PBLong)1 - (PBLong)1))) {
                ls_jsonend1 += (new PBString("\"") + ls_value + new PBString("\": \"\""));
              }
              else {
                ls_jsonend1 += (new PBString("\"") + ls_value + new PBString("\": \"") + PBSystemFunctions.String(ll_data) + new PBString("\""));
              }
            }

            // Time columns that are null or at or before 00:00:01 are written as "00"; later times
            // are written as their string form.
            if (PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString)ls_coltype_list[ll_count]), new PBString("time")) > (PBLong)0) {
              ll_data = ds_origin.GetItemString(ll_cnt, ls_value);
              if (PBSystemFunctions.IsNull(ll_data) || PBSystemFunctions.Time(ll_data) <= PBSystemFunctions.Time((PBAny)new PBTime(new PBString("00:00:01")))) {
                ls_jsonend1 += (new PBString("\"") + ls_value + new PBString("\": \"00\""));
              }
              else {
                ls_jsonend1 += (new PBString("\"") + ls_value + new PBString("\": \"") + PBSystemFunctions.String(ll_data) + new PBString("\""));
              }
            }

          }

          // After the last column the object is closed and appended to ls_jsonend; otherwise a
          // comma separates fields. For columns id (char) and amt (decimal) holding "A" and 5, the
          // object is {"id": "A","amt": "5"}, assuming Quote returns "A" in quotes.
          if (ll_count == PBSystemFunctions.UpperBound(ls_column)) {
            ls_jsonend = ls_jsonend + ls_jsonend1 + new PBString("}");
          }
          else {
            ls_jsonend1 += new PBString(",");
          }

          ll_count += (PBLong)1;
        }

        // Only on the last row are the collected objects appended after the opening text and the
        // array and outer object closed; for two rows this gives {"data": [{...},{...}]}.
        if (ll_cnt == ds_origin.RowCount()) {
          ls_json = ls_json + ls_jsonend + new PBString("]}");
        }

        ll_cnt += (PBLong)1;
      }

      // Both names refer to the same datastore, and both are passed to DestroyObject before the
      // JSON is returned.
      ls_return = ls_json;
      ((IPBSession)PBSession.CurrentSession).DestroyObject(ds_origin);
      ((IPBSession)PBSession.CurrentSession).DestroyObject(as_ds);
      return ls_return;
   }
   
   /// <summary>
   /// Returns the summary row as XML or JSON, "nodata: " plus the connect result when no row comes
   /// back, or "db connect error: " plus the connect result when the connection fails. It always
   /// destroys its own datastore before returning.
   /// </summary>
   [PBFunctionAttribute("json_tms_driverexpense", new string[] {"string","string","string","string","string","string"}, PBModifier.Public, PBFunctionType.kUserFunction)]
   public virtual PBString json_tms_driverexpense(PBString as_datasource, PBString as_comp_code, PBString as_driver, PBString as_datefrom, PBString as_dateto, PBString as_datatype) 
   {
      PBString ls_return = PBString.DefaultValue;
      PBString ls_dwsyntax = PBString.DefaultValue;
      PBString ls_xml = PBString.DefaultValue;
      PBString ls_sql = PBString.DefaultValue;
      PBLong ll_rowcount = PBLong.DefaultValue;
      PBDataStore lds_data = null;

      // A null, blank or "1900/01/01" start date is replaced by a fixed default; the end date
      // below follows the same rule with its own default.
      if (PBSystemFunctions.IsNull(as_datefrom) || PBSystemFunctions.Trim(as_datefrom) == new PBString("") || as_datefrom == new PBString("1900/01/01")) { 
        as_datefrom = new PBString("2020/01/01");  //increase starting sql datefrom
      }

      if (PBSystemFunctions.IsNull(as_dateto) || PBSystemFunctions.Trim(as_dateto) == new PBString("") || as_dateto == new PBString("1900/01/01")) { 
        as_dateto = new PBString("2025/12/31");  //increase starting sql dateto
      }

      // When no output format is given the result is XML; the format is compared
      // case-insensitively further down.
      if (PBSystemFunctions.IsNull(as_datatype) || PBSystemFunctions.Trim(as_datatype) == new PBString("")) { 
        as_datatype = new PBString("XML");
      }

      // Every caller value that goes into the SQL text is passed through of_sqlquote first; the
      // data source name goes only to the connect call.
      as_comp_code = of_sqlquote(as_comp_code);
      as_driver = of_sqlquote(as_driver);
      as_datefrom = of_sqlquote(as_datefrom);
      as_dateto = of_sqlquote(as_dateto);

      // The datastore is created before the connection attempt, so it exists on every path and can
      // be destroyed at the end.
      lds_data = (PBDataStore)CreateInstance(typeof(PBDataStore));
      // The connect call reuses the application's shared sqlca transaction, and its returned
      // string decides the path below.
      ls_return = newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, as_datasource);

      // The query is picked by comparing the lowercased driver value with three names. Each branch
      // yields one row: totals of PINV expense amounts split into parkingfee, tunnelfee and
      // otherfee by act_name, plus a count of checkpoint-history orders with to_state of 6 or
      // more, all within the date range.
      if ((PBSystemFunctions.Lower(as_driver) == new PBString("admin") || PBSystemFunctions.Lower(as_driver) == new PBString("jdoe") || PBSystemFunctions.Lower(as_driver) == new PBString("jd"))) 
      {	    
         ls_sql = new PBString(" select convert(decimal(18,2), isnull((select distinct SUM(isnull(amount,0)) as parkingfee from VIewAppOrderExpenseDetail  ") +
         new PBString(" where comp_code='") + as_comp_code + new PBString("' and type01='PINV' and driver='") + as_driver + new PBString("'   ") +
         new PBString(" and CONVERT(date,deliverydate) between '") + as_datefrom + new PBString("' and '") + as_dateto + new PBString("' and act_name='停車場'),0)) as parkingfee,   ") +
         new PBString(" convert(decimal(18,2), isnull((select distinct SUM(isnull(amount,0)) as parkingfee from VIewAppOrderExpenseDetail    ") +
         new PBString(" where comp_code='") + as_comp_code + new PBString("' and type01='PINV' and driver='") + as_driver + new PBString("'   ") +
         new PBString(" and CONVERT(date,deliverydate) between '") + as_datefrom + new PBString("' and '") + as_dateto + new PBString("' and act_name='隧道'),0)) as tunnelfee,  ") +
         new PBString(" convert(decimal(18,2), isnull((select distinct SUM(isnull(amount,0)) as parkingfee from VIewAppOrderExpenseDetail    ") +
         new PBString(" where comp_code='") + as_comp_code + new PBString("' and type01='PINV' and driver='") + as_driver + new PBString("'   ") +
         new PBString(" and CONVERT(date,deliverydate) between '") + as_datefrom + new PBString("' and '") + as_dateto + new PBString("' and (act_name<>'隧道' and act_name<>'停車場')),0)) as otherfee,  ") +
         new PBString(" (select distinct count(order_no) from InfLogCheckPointHistory with (nolock) where comp_code='") + as_comp_code + new PBString("' and modifyuser='") + as_driver + new PBString("'   ") +
         new PBString(" and CONVERT(date,modifydatetime) between '") + as_datefrom + new PBString("' and '") + as_dateto + new PBString("' and to_state>=6) as completedordercount   ");
      }
      else {
         ls_sql = new PBString(" select convert(decimal(18,2), isnull((select distinct SUM(isnull(amount,0)) as parkingfee from VIewAppOrderExpenseDetail  ") +
         new PBString(" where comp_code='") + as_comp_code + new PBString("' and type01='PINV' and driver='") + as_driver + new PBString("'   ") +
         new PBString(" and CONVERT(date,deliverydate) between '") + as_datefrom + new PBString("' and '") + as_dateto + new PBString("' and act_name='停車場'),0)) as parkingfee,   ") +
         new PBString(" convert(decimal(18,2), isnull((select distinct SUM(isnull(amount,0)) as parkingfee from VIewAppOrderExpenseDetail    ") +
         new PBString(" where comp_code='") + as_comp_code + new PBString("' and type01='PINV' and driver='") + as_driver + new PBString("'   ") +
         new PBString(" and CONVERT(date,deliverydate) between '") + as_datefrom + new PBString("' and '") + as_dateto + new PBString("' and act_name='隧道'),0)) as tunnelfee,  ") +
         new PBString(" convert(decimal(18,2), isnull((select distinct SUM(isnull(amount,0)) as parkingfee from VIewAppOrderExpenseDetail    ") +
         new PBString(" where comp_code='") + as_comp_code + new PBString("' and type01='PINV' and driver='") + as_driver + new PBString("'   ") +
         new PBString(" and CONVERT(date,deliverydate) between '") + as_datefrom + new PBString("' and '") + as_dateto + new PBString("' and (act_name<>'隧道' and act_name<>'停車場')),0)) as otherfee,  ") +
         new PBString(" (select distinct count(order_no) from InfLogCheckPointHistory with (nolock) where comp_code='") + as_comp_code + new PBString("' and modifyuser='") + as_driver + new PBString("'   ") +
         new PBString(" and CONVERT(date,modifydatetime) between '") + as_datefrom + new PBString("' and '") + as_dateto + new PBString("' and to_state>=6) as completedordercount   ");
      }
      // Only the string "1" counts as a working connection; any other text is passed back in the
      // error message.
      if (ls_return == new PBString("1")) { //established db connection
         // The DataWindow is built from the query with a grid style, and any syntax error text
         // goes into ls_dwsyntax.
         lds_data.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_dwsyntax));
         lds_data.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
         // Retrieve returns the number of rows fetched, so only a positive count leads to
         // formatting.
         ll_rowcount = lds_data.Retrieve();
         if (ll_rowcount > (PBLong)0) {
            PBString ls_tempdatatype = PBSystemFunctions.Upper(as_datatype);
            
            // If the format is neither XML nor JSON, ls_return still holds the connect result, so
            // the caller gets "1".
            if (ls_tempdatatype == new PBString("XML")) { // default no datatype use XML
               ls_xml = lds_data.Describe(new PBString("datawindow.data.XML"));
               ls_return = ls_xml;
            }
            else if (ls_tempdatatype == new PBString("JSON")) {
               ls_return = add_jsonbigdata(lds_data);
            }
         }
         else {
            // With a working connection ls_return is "1" here, so an empty result reads "nodata:
            // 1".
            ls_return = new PBString("nodata: ") + ls_return;
         }
      }
      else {
         ls_return = new PBString("db connect error: ") + ls_return;
      }

      ((IPBSession)PBSession.CurrentSession).DestroyObject(lds_data);

      // The connection on sqlca is left open; only the datastore is destroyed.
      return ls_return;
   }


}
