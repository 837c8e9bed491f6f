/*
 * Two web-service functions that read and write logistics order data through the application's
 * shared sqlca transaction, which each one first connects with newconnectdb using the d argument.
 * logisticnextorder finds a license number for the company and user, builds a query for orders
 * with status s whose expiry date is today or earlier, runs it through a DataStore built from that
 * SQL, and returns wf_data applied to the result XML. uploaddraftorder checks that seven of its
 * arguments are present, inserts one StkDraftOrderList row, and then reports success only if a row
 * exists for that imei dated today.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using System;

public partial class c__n_webservice : PBNonVisualObject
{
    /// <summary>
    /// Returns either wf_data's result over the retrieved rows or a string starting with "error: ".
    /// Setting row to "1" asks for only the next order (Top 1); any other value lists every
    /// matching order.
    /// </summary>
    [PBFunction("logisticnextorder", new string[] { "string", "string", "string", "string", "string" }, PBModifier.None, PBFunctionType.Function)]
    public virtual PBString logisticnextorder(PBString d, PBString comp, PBString u, PBString s, PBString row)
    {
        PBString as_result = PBString.DefaultValue;
        PBString ls_return_string = PBString.DefaultValue;
        PBString ls_data_syntax = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBLong ln_row_cnt = PBLong.DefaultValue;
        PBDate ldt_todate = PBDate.DefaultValue;
        PBString ls_licenseno = PBString.DefaultValue;
        PBDataStore lds_data = null;
        lds_data = (PBDataStore)this.CreateInstance(typeof(PBDataStore), new object[0]);
        // A null or blank row is treated as "1", so callers who leave it out get a single next
        // order.
        if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(row)) | ((PBSystemFunctions.Trim(row)) == ("")))))
        {
            row = new PBString("1");
        }

        ldt_todate = PBSystemFunctions.Date(PBSystemFunctions.Today());
        // The connection result doubles as the status: "1" means connected, and anything else is
        // later returned after an "error: " prefix. The license lookup below runs before that
        // check.
        as_result = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
        // The license number is looked up only when it is still null or blank.
        if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(ls_licenseno)) | ((PBSystemFunctions.Trim(ls_licenseno)) == (""))))) 
        {
            IPBValue[] la_license_out = new IPBValue[1];
            la_license_out[0] = ls_licenseno;
            nint ln_runtime = ((PBSessionBase)PBSession.CurrentSession).RTThis;
            string[] ls_select_parts = new string[3];
            // comp and u are passed as bound inputs that fill the gaps between these three
            // fragments, in the order company, then user id.
            ls_select_parts[0] = "select DISTINCT b.LicenseNo     from InfMobileMAC AS a WITH (nolock)left join v_app_LogisticOrderDetail b with (nolock)   on a.Comp_Code = b.Comp_Code and a.UserId = b.LoginID    WHERE a.Comp_Code = ";
            ls_select_parts[1] = " AND (a.UserId = ";
            ls_select_parts[2] = ")";
            string[] ls_statement_parts = ls_select_parts;
            IPBValue[] la_inputs = new IPBValue[2];
            la_inputs[0] = comp;
            la_inputs[1] = u;
            DBStatement lst_base = new DBStatement(ls_statement_parts, la_inputs);
            DBOutputVarInfo[] lo_outputs = new DBOutputVarInfo[1];
            lo_outputs[0] = new DBOutputVarInfo(false);
            DBStatement lst_select = new DBStatement(lst_base, lo_outputs);
            IPBValue[] la_bind = new IPBValue[2];
            la_bind[0] = comp;
            la_bind[1] = u;
            IPBValue[] la_bind_values = la_bind;
            IPBValue[] la_output_values = la_license_out;
            PBDataType[] le_types = new PBDataType[1];
            le_types[0] = PBDataType.String;
            PBDataType[] le_output_types = le_types;
            // Reads one string column into la_license_out. If there are no rows, the slot keeps
            // its starting value and is caught by the blank check below.
            PBSQL.Select(ln_runtime, lst_select, la_bind_values, la_output_values, le_output_types, c__webservice.GetCurrentApplication().sqlca);
            ls_licenseno = (PBString)la_license_out[0];
            // Commits straight after the lookup, which ends the read before the order query runs.
            PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
            // If no license number was found, the user id itself is used to filter by LicenseNo.
            if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(ls_licenseno)) | ((PBSystemFunctions.Trim(ls_licenseno)) == (""))))) 
            {
                ls_licenseno = u;
            }

        }

        // There are four query variants: Top 1 or all rows, each with or without the LicenseNo
        // filter. The user "admin" sees orders for every license.
        if ((bool)((PBBoolean)(row == ("1")))) 
        {
            if ((bool)((PBBoolean)(u == ("admin")))) 
            {
                // Style 101 followed by the DateTime conversion drops the time part of ExpiryDate,
                // so an order that expires later today still counts as due today. Ordering by
                // OrderDate, TimePeriod and gen_id decides which row Top (1) picks.
                ls_sql = new PBString(" SELECT Top (1) RTRIM(LTRIM(CusName)) + ',' + TimePeriod AS Name FROM v_app_LogisticOrderDetail WITH (nolock) ") + new PBString(" WHERE (Convert(DateTime, Convert(VarChar, ExpiryDate, 101))<='") + PBSystemFunctions.String(ldt_todate, new PBString("yyyy/mm/dd")) + new PBString("') AND (OrderStatus = '") + of_sqlquote(s) + new PBString("') ") + new PBString(" ORDER BY OrderDate, TimePeriod, gen_id ");
            } 
            else 
            {
                ls_sql = new PBString(" SELECT Top (1) RTRIM(LTRIM(CusName)) + ',' + TimePeriod AS Name FROM v_app_LogisticOrderDetail WITH (nolock) ") + new PBString(" WHERE (Convert(DateTime, Convert(VarChar, ExpiryDate, 101))<='") + PBSystemFunctions.String(ldt_todate, new PBString("yyyy/mm/dd")) + new PBString("') AND (OrderStatus = '") + of_sqlquote(s) + new PBString("') ") + new PBString(" and LicenseNo= ") + new PBString(" '") + of_sqlquote(ls_licenseno) + new PBString("' ") + new PBString(" ORDER BY OrderDate, TimePeriod, gen_id ");
            }

        }
        else 
        {
            if ((bool)((PBBoolean)(u == ("admin")))) 
            {
                // This version compares strings rather than dates. Style 111 renders as
                // yyyy/mm/dd, the same zero-padded layout as today's literal, so comparing the
                // text in order matches comparing the dates.
                ls_sql = new PBString(" SELECT (RTRIM(LTRIM(CusName)) + ',' + TimePeriod) AS Name FROM v_app_LogisticOrderDetail WITH (nolock) ") + new PBString(" WHERE Convert(VarChar, ExpiryDate, 111)<='") + PBSystemFunctions.String(ldt_todate, new PBString("yyyy/mm/dd")) + new PBString("' AND (OrderStatus = '") + of_sqlquote(s) + new PBString("') ") + new PBString(" ORDER BY OrderDate, TimePeriod, gen_id ");
            } 
            else 
            {
                ls_sql = new PBString(" SELECT (RTRIM(LTRIM(CusName)) + ',' + TimePeriod) AS Name FROM v_app_LogisticOrderDetail WITH (nolock) ") + new PBString(" WHERE Convert(VarChar, ExpiryDate, 111)<='") + PBSystemFunctions.String(ldt_todate, new PBString("yyyy/mm/dd")) + new PBString("' AND (OrderStatus = '") + of_sqlquote(s) + new PBString("') ") + new PBString(" and LicenseNo= ") + new PBString(" '") + of_sqlquote(ls_licenseno) + new PBString("' ") + new PBString(" ORDER BY OrderDate, TimePeriod, gen_id ");
            }

        }

        // The DataStore is built and run only when the connection succeeded. Otherwise the
        // connection message goes back to the caller.
        if ((bool)(as_result == ("1"))) 
        {
            // SyntaxFromSQL turns the chosen SQL into a grid DataWindow definition, and Create
            // loads it. SetTransObject then binds it to sqlca before Retrieve.
            lds_data.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_data_syntax));
            lds_data.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
            ln_row_cnt = lds_data.Retrieve();
            // Zero rows, and a negative Retrieve result, both give "error: no row return".
            if ((bool)(ln_row_cnt > (PBLong)new PBInt(0))) 
            {
                // The retrieved rows are taken as XML text and passed to wf_data along with 1.
                ls_return_string = lds_data.Describe(new PBString("datawindow.data.XML"));
                as_result = wf_data(ls_return_string, (PBLong)new PBInt(1));
            } 
            else 
            {
                as_result = new PBString("error: no row return");
            }

        } 
        else 
        {
            as_result = new PBString("error: ") + as_result;
        }

        ((IPBSession)PBSession.CurrentSession).DestroyObject(lds_data);
        // The DataStore is destroyed just above this line, before the single return, so it is
        // released on every path, including the error paths.
        return as_result;
    }


    /// <summary>
    /// Returns a fixed message: a field-specific error for a missing argument, "Upload Fail", or
    /// "Upload Successful".
    /// </summary>
    [PBFunction("uploaddraftorder", new string[] { "string", "string", "string", "string", "string", "string", "string", "string" }, PBModifier.None, PBFunctionType.Function)]
    public virtual PBString uploaddraftorder(PBString d, PBString c, PBString u, PBString imei, PBString contact, PBString mobile, PBString orderno, PBString buytype)
    {
        PBDateTime ldt_current = PBDateTime.DefaultValue;
        PBDate ldt_todate = PBDate.DefaultValue;
        PBLong ln_cnt = PBLong.DefaultValue;
        // Formatting today as yyyy/mm/dd and parsing it back gives a date with no time part, and
        // the current time of day is then attached to it. This one value fills both orderdate and
        // createdatetime.
        ldt_current = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.String(PBSystemFunctions.Date(PBSystemFunctions.Today()), new PBString("yyyy/mm/dd"))), PBSystemFunctions.Time(PBSystemFunctions.Now()));
        ldt_todate = PBSystemFunctions.Date(PBSystemFunctions.String(PBSystemFunctions.Date(PBSystemFunctions.Today()), new PBString("yyyy/mm/dd")));
        // The checks run in order, and the first null or blank argument stops the call before any
        // database work. d is not checked.
        if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(c)) | ((PBSystemFunctions.Trim(c)) == (""))))) 
        {
            return new PBString("Can not found login company");
        }

        if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(u)) | ((PBSystemFunctions.Trim(u)) == (""))))) 
        {
            return new PBString("can not found login user");
        }

        if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(contact)) | ((PBSystemFunctions.Trim(contact)) == (""))))) 
        {
            return new PBString("can not found contact");
        }

        if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(mobile)) | ((PBSystemFunctions.Trim(mobile)) == (""))))) 
        {
            return new PBString("can not found mobile");
        }

        if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(imei)) | ((PBSystemFunctions.Trim(imei)) == (""))))) 
        {
            return new PBString("can not capture imei please capture again");
        }

        if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(orderno)) | ((PBSystemFunctions.Trim(orderno)) == (""))))) 
        {
            return new PBString("can not found order no");
        }

        if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(buytype)) | ((PBSystemFunctions.Trim(buytype)) == ("")))))
        {
            return new PBString("No choice which product to buy");
        }

        // The connection result is not kept, and the insert goes ahead on sqlca whatever it
        // returned.
        this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
        nint ln_insert_runtime = ((PBSessionBase)PBSession.CurrentSession).RTThis;
        string[] ls_insert_parts = new string[11];
        // The ten bound values fill the gaps between these eleven fragments. The ",''," fragment
        // writes an empty callsign, so only ten inputs are needed for eleven columns.
        ls_insert_parts[0] = "insert into StkDraftOrderList (comp_code,order_no,orderdate,imei,callsign,contact,mobile,createdatetime,createuser,user_id,buytype)   values (";
        ls_insert_parts[1] = ",";
        ls_insert_parts[2] = ",";
        ls_insert_parts[3] = ",";
        ls_insert_parts[4] = ",'',";
        ls_insert_parts[5] = ",";
        ls_insert_parts[6] = ",";
        ls_insert_parts[7] = ",";
        ls_insert_parts[8] = ",";
        ls_insert_parts[9] = ",";
        ls_insert_parts[10] = ")";
        string[] ls_insert_statement = ls_insert_parts;
        IPBValue[] la_insert_inputs = new IPBValue[10];
        la_insert_inputs[0] = c;
        la_insert_inputs[1] = orderno;
        // ldt_current appears twice, at positions 2 and 6, so orderdate and createdatetime get the
        // same timestamp. u likewise fills both createuser and user_id.
        la_insert_inputs[2] = ldt_current;
        la_insert_inputs[3] = imei;
        la_insert_inputs[4] = contact;
        la_insert_inputs[5] = mobile;
        la_insert_inputs[6] = ldt_current;
        la_insert_inputs[7] = u;
        la_insert_inputs[8] = u;
        la_insert_inputs[9] = buytype;
        DBStatement lst_insert = new DBStatement(ls_insert_statement, la_insert_inputs);
        IPBValue[] la_insert_bind = new IPBValue[10];
        la_insert_bind[0] = c;
        la_insert_bind[1] = orderno;
        la_insert_bind[2] = ldt_current;
        la_insert_bind[3] = imei;
        la_insert_bind[4] = contact;
        la_insert_bind[5] = mobile;
        la_insert_bind[6] = ldt_current;
        la_insert_bind[7] = u;
        la_insert_bind[8] = u;
        la_insert_bind[9] = buytype;
        // The insert is not committed or checked here. Success is judged only by the count query
        // that follows.
        PBSQL.Insert(ln_insert_runtime, lst_insert, la_insert_bind, c__webservice.GetCurrentApplication().sqlca);
        IPBValue[] la_count_out = new IPBValue[1];
        la_count_out[0] = ln_cnt;
        nint ln_select_runtime = ((PBSessionBase)PBSession.CurrentSession).RTThis;
        string[] ls_count_parts = new string[3];
        // Matches the imei and compares the style 111 (yyyy/mm/dd) text of orderdate with today's
        // date.
        ls_count_parts[0] = "select count (imei) from StkDraftOrderList with (nolock)   where imei = ";
        ls_count_parts[1] = " and convert (varchar,orderdate,111)= ";
        ls_count_parts[2] = " ";
        string[] ls_count_statement = ls_count_parts;
        IPBValue[] la_count_inputs = new IPBValue[2];
        la_count_inputs[0] = imei;
        la_count_inputs[1] = ldt_todate;
        DBStatement lst_count_base = new DBStatement(ls_count_statement, la_count_inputs);
        DBOutputVarInfo[] lo_count_outputs = new DBOutputVarInfo[1];
        lo_count_outputs[0] = new DBOutputVarInfo(false);
        DBStatement lst_count = new DBStatement(lst_count_base, lo_count_outputs);
        IPBValue[] la_count_bind = new IPBValue[2];
        la_count_bind[0] = imei;
        la_count_bind[1] = ldt_todate;
        IPBValue[] la_count_bind_values = la_count_bind;
        IPBValue[] la_count_output_values = la_count_out;
        PBDataType[] le_count_types = new PBDataType[1];
        le_count_types[0] = PBDataType.Integer;
        PBDataType[] le_count_output_types = le_count_types;
        PBSQL.Select(ln_select_runtime, lst_count, la_count_bind_values, la_count_output_values, le_count_output_types, c__webservice.GetCurrentApplication().sqlca);
        // The result is read as an integer and widened to a long. The count covers every row for
        // this imei dated today, not just the row inserted above.
        ln_cnt = (PBLong)la_count_out[0];
        // A null or zero count means no row exists for this imei today, and the upload is reported
        // as failed.
        if ((bool)((PBBoolean)((PBSystemFunctions.IsNull(ln_cnt)) | (ln_cnt <= (PBLong)new PBInt(0))))) 
        {
            return new PBString("Upload Fail");
        }

        return new PBString("Upload Successful");
    }
}
