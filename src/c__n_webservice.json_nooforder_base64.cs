/*
 * Serves two web-service functions on a PowerBuilder nonvisual object. json_getnooforder connects
 * to the database named by d and looks up the caller's department with a bound-parameter select.
 * It then builds one of three aggregate order-count queries: unfiltered for a fixed set of user
 * ids, filtered by shipper code for shipper-department users, or filtered by customer code
 * otherwise. The single result row is turned into JSON through add_jsondata, and a status prefix
 * is returned instead on failure. wf_base64_encode passes a string to a COM object registered as
 * Base64Lib.Base64 and returns the output of its encode method as a blob.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using System;

[PBGroup("n_webservice", PBGroupType.LibraryGroup, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl", null, "webservice")]
public partial class c__n_webservice : PBNonVisualObject
{
    /// <summary>
    /// Returns order counts for company comp over the expiry-date range df..dt, scoped by who u is.
    /// d selects the database for newconnectdb. On success the result is the JSON from
    /// add_jsondata. Otherwise it is "nodata: " or "db connect error: " followed by the connection
    /// result.
    /// </summary>
    [PBFunction("json_getnooforder", new string[] { "string", "string", "string", "string", "string" }, PBModifier.PUBLIC, PBFunctionType.PBFunction)]
    public virtual PBString json_getnooforder(PBString d, PBString comp, PBString u, PBString df, PBString dt)
    {
        // Holds the connection status from newconnectdb, then is overwritten with the JSON or a
        // prefixed status message.
        PBString ls_result = PBString.DefaultValue;
        // Receives any syntax error text from SyntaxFromSQL; it is not included in the returned
        // string.
        PBString ls_error = PBString.DefaultValue;
        // The code matched against shipper or customer columns, derived from u below.
        PBString ls_code = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBLong ll_rows = PBLong.DefaultValue;
        // Created unconditionally before the connection check and destroyed just before returning,
        // so every path releases it.
        PBDataStore lds_data = null;
        // Filled by the department lookup; only the value "shipper" (case-insensitive) changes
        // which query is built.
        PBString ls_department = PBString.DefaultValue;
        // A null, blank or sentinel start date is replaced with a fixed default, so the BETWEEN
        // clause always has a concrete lower bound.
        if ((bool)(PBSystemFunctions.IsNull(df) | (PBSystemFunctions.Trim(df) == new PBString("")) | (df == new PBString("1900/01/01"))))
        {
            df = new PBString("2020/01/01");
        }
        // Same defaulting for the end date. Both bounds are compared after convert(date,...), so
        // dt is inclusive for the whole day.
        if ((bool)(PBSystemFunctions.IsNull(dt) | (PBSystemFunctions.Trim(dt) == new PBString("")) | (dt == new PBString("1900/01/01"))))
        {
            dt = new PBString("2025/12/31");
        }
        // If u contains "@", everything after the first "@" becomes the code. For u = "abc@C001",
        // Pos is 4 and Len is 8, so Right takes 8 - 4 = 4 characters, giving "C001".
        if ((bool)(PBSystemFunctions.Pos(u, new PBString("@")) > new PBInt(0)))
        {
            ls_code = PBSystemFunctions.Right(u, PBSystemFunctions.Len(u) - PBSystemFunctions.Pos(u, new PBString("@")));
        }
        else if ((bool)(PBSystemFunctions.Lower(u) == new PBString("admin")))
        {
            // admin gets an empty code; the admin branch of the query below never uses it.
            ls_code = new PBString("");
        }
        else
        {
            // Without "@", the whole user id is used as the code.
            ls_code = u;
        }
        // A result of "1" means connected; every other value is later reported after the "db
        // connect error: " prefix.
        ls_result = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
        lds_data = (PBDataStore)base.CreateInstance(typeof(PBDataStore), new object[0]);
        // Single output slot for the embedded select; the value is read back from this array, not
        // from the local.
        IPBValue[] variables = new IPBValue[] { ls_department };
        // The PowerBuilder runtime session handle that PBSQL.Select needs to run embedded SQL.
        IntPtr sessionHandle = ((PBSessionBase)PBSession.CurrentSession).RTThis;
        // The statement text split at the two host-variable positions. comp and u are bound into
        // the gaps between the three parts, not concatenated into the text.
        string[] elements = new string[] { "select top (1)lower (department) from syuser with (nolock)where comp_code = ", " and lower (user_id)= ", " " };
        // The values bound into those gaps, in order. The full u is used here, not the code
        // stripped after "@".
        IPBValue[] vParms = new IPBValue[] { comp, u };
        string[] statementParts = elements;
        IPBValue[] statementValues = vParms;
        // Describes one output column, matching the single lower(department) value selected.
        DBOutputVarInfo[] rhs = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
        DBStatement dbStatement = new DBStatement(new DBStatement(statementParts, statementValues), rhs);
        IPBValue[] inputVars = new IPBValue[] { comp, u };
        IPBValue[] outputVars = variables;
        PBDataType[] dataTypes = new PBDataType[] { PBDataType.StringType };
        // Runs the embedded select against the application's sqlca, writing lower(department) of
        // the first matching syuser row into variables[0].
        PBSQL.Select(sessionHandle, dbStatement, inputVars, outputVars, dataTypes, c__webservice.GetCurrentApplication().sqlca);
        // Copies the fetched value out of the output array. If no row matched, the output slot
        // keeps its previous value.
        ls_department = (PBString)variables[0];
        // A null or whitespace-only department becomes "", which sends the user to the
        // customer-code query unless u is in the fixed list below.
        if ((bool)(PBSystemFunctions.IsNull(ls_department) | (PBSystemFunctions.Trim(ls_department) == new PBString(""))))
        {
            ls_department = new PBString("");
        }
        // From here these four values are spliced into SQL text between single quotes, so each
        // goes through of_sqlescape first. The lookup above used binding and needed no escaping.
        comp = of_sqlescape(comp);
        df = of_sqlescape(df);
        dt = of_sqlescape(dt);
        ls_code = of_sqlescape(ls_code);
        // The listed user ids, compared case-insensitively, get company-wide counts with no
        // shipper or customer filter; this check comes before the department check.
        if ((bool)((PBSystemFunctions.Lower(u) == new PBString("admin")) | (PBSystemFunctions.Lower(u) == new PBString("jd")) | (PBSystemFunctions.Lower(u) == new PBString("morgan"))))
        {
            // Nine scalar subqueries over stksalesorderd with the same company, date and non-blank
            // productcode filters. NoOfAll counts state 0-10, Pickup 5, Delivery 6, Reject 7,
            // Complete 9-10 and Pending 0-4, so state 8 appears only in NoOfAll. AM, PM and Other
            // split state 0-10 by timeperiod. Rows with a null timeperiod fail both <> tests and
            // fall in none of the three.
            ls_sql = new PBString(" select top (1) ") + new PBString("\t(select count(order_no)  from stksalesorderd with (nolock) ") + new PBString(" where comp_code='") + comp + new PBString("' and convert(date,expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(productcode,''))))>0 and state between 0 and 10 ) as NoOfAll ") + new PBString(" , ") + new PBString(" (select count(order_no)  from stksalesorderd with (nolock) ") + new PBString(" where comp_code='") + comp + new PBString("' and convert(date,expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(productcode,''))))>0 and state between 5 and 5 ) as Pickup ") + new PBString(" , ") + new PBString(" (select count(order_no)  from stksalesorderd with (nolock) ") + new PBString(" where comp_code='") + comp + new PBString("' and convert(date,expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(productcode,''))))>0 and state between 6 and 6 ) as Delivery ") + new PBString(" , ") + new PBString(" (select count(order_no)  from stksalesorderd with (nolock) ") + new PBString(" where comp_code='") + comp + new PBString("' and convert(date,expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(productcode,''))))>0 and state between 7 and 7 ) as Reject ") + new PBString(" , ") + new PBString(" (select count(order_no)  from stksalesorderd with (nolock) ") + new PBString(" where comp_code='") + comp + new PBString("' and convert(date,expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(productcode,''))))>0 and state between 9 and 10 ) as Complete ") + new PBString(" , ") + new PBString(" (select count(order_no)  from stksalesorderd with (nolock) ") + new PBString(" where comp_code='") + comp + new PBString("' and convert(date,expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(productcode,''))))>0 and state between 0 and 10 and timeperiod='AM' ) as AM ") + new PBString(" , ") + new PBString(" (select count(order_no)  from stksalesorderd with (nolock) ") + new PBString(" where comp_code='") + comp + new PBString("' and convert(date,expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(productcode,''))))>0 and state between 0 and 10 and timeperiod='PM' ) as PM ") + new PBString(" , ") + new PBString(" (select count(order_no)  from stksalesorderd with (nolock) ") + new PBString(" where comp_code='") + comp + new PBString("' and convert(date,expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(productcode,''))))>0 and state between 0 and 10 and timeperiod<>'PM' and timeperiod<>'AM' ) as Other ") + new PBString(" , ") + new PBString(" (select count(order_no)  from stksalesorderd with (nolock) ") + new PBString(" where comp_code='") + comp + new PBString("' and convert(date,expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(productcode,''))))>0 and state between 0 and 4 ) as Pending ");
        }
        else if ((bool)(PBSystemFunctions.Lower(ls_department) == new PBString("shipper")))
        {
            // Same nine counts, but each subquery joins stksalesorderh on comp_code and order_no.
            // Only detail rows whose header shippercode equals the code taken from u are kept.
            ls_sql = new PBString(" select top (1) ") + new PBString("\t(select count(a.order_no)  from stksalesorderd a with (nolock) ") + new PBString(" left join stksalesorderh b with (nolock) on a.comp_code=b.comp_code and a.order_no=b.order_no ") + new PBString(" where a.comp_code='") + comp + new PBString("' and convert(date,a.expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(a.productcode,''))))>0 and a.state between 0 and 10 and b.shippercode='") + ls_code + new PBString("' ) as NoOfAll ") + new PBString(" , ") + new PBString("\t(select count(a.order_no)  from stksalesorderd a with (nolock) ") + new PBString(" left join stksalesorderh b with (nolock) on a.comp_code=b.comp_code and a.order_no=b.order_no ") + new PBString(" where a.comp_code='") + comp + new PBString("' and convert(date,a.expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(a.productcode,''))))>0 and a.state between 5 and 5 and b.shippercode='") + ls_code + new PBString("' ) as Pickup ") + new PBString(" , ") + new PBString("\t(select count(a.order_no)  from stksalesorderd a with (nolock) ") + new PBString(" left join stksalesorderh b with (nolock) on a.comp_code=b.comp_code and a.order_no=b.order_no ") + new PBString(" where a.comp_code='") + comp + new PBString("' and convert(date,a.expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(a.productcode,''))))>0 and a.state between 6 and 6 and b.shippercode='") + ls_code + new PBString("' ) as Delivery ") + new PBString(" , ") + new PBString("\t(select count(a.order_no)  from stksalesorderd a with (nolock) ") + new PBString(" left join stksalesorderh b with (nolock) on a.comp_code=b.comp_code and a.order_no=b.order_no ") + new PBString(" where a.comp_code='") + comp + new PBString("' and convert(date,a.expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(a.productcode,''))))>0 and a.state between 7 and 7 and b.shippercode='") + ls_code + new PBString("' ) as Reject ") + new PBString(" , ") + new PBString("\t(select count(a.order_no)  from stksalesorderd a with (nolock) ") + new PBString(" left join stksalesorderh b with (nolock) on a.comp_code=b.comp_code and a.order_no=b.order_no ") + new PBString(" where a.comp_code='") + comp + new PBString("' and convert(date,a.expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(a.productcode,''))))>0 and a.state between 9 and 10 and b.shippercode='") + ls_code + new PBString("' ) as Complete ") + new PBString(" , ") + new PBString(" (select count(a.order_no)  from stksalesorderd a with (nolock) ") + new PBString(" left join stksalesorderh b with (nolock) on a.comp_code=b.comp_code and a.order_no=b.order_no ") + new PBString(" where a.comp_code='") + comp + new PBString("' and convert(date,a.expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(a.productcode,''))))>0 and a.state between 0 and 10 and a.timeperiod='AM' and b.shippercode='") + ls_code + new PBString("' ) as AM ") + new PBString(" , ") + new PBString(" (select count(a.order_no)  from stksalesorderd a with (nolock) ") + new PBString(" left join stksalesorderh b with (nolock) on a.comp_code=b.comp_code and a.order_no=b.order_no ") + new PBString(" where a.comp_code='") + comp + new PBString("' and convert(date,a.expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(a.productcode,''))))>0 and a.state between 0 and 10 and a.timeperiod='PM' and b.shippercode='") + ls_code + new PBString("' ) as PM ") + new PBString(" , ") + new PBString(" (select count(a.order_no)  from stksalesorderd a with (nolock) ") + new PBString(" left join stksalesorderh b with (nolock) on a.comp_code=b.comp_code and a.order_no=b.order_no ") + new PBString(" where a.comp_code='") + comp + new PBString("' and convert(date,a.expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(a.productcode,''))))>0 and a.state between 0 and 10 and a.timeperiod<>'PM' and a.timeperiod<>'AM' and b.shippercode='") + ls_code + new PBString("' ) as Other ") + new PBString(" , ") + new PBString(" (select count(a.order_no)  from stksalesorderd a with (nolock) ") + new PBString(" left join stksalesorderh b with (nolock) on a.comp_code=b.comp_code and a.order_no=b.order_no ") + new PBString(" where a.comp_code='") + comp + new PBString("' and convert(date,a.expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(a.productcode,''))))>0 and a.state between 0 and 4 and b.shippercode='") + ls_code + new PBString("' ) as Pending ");
        }
        else
        {
            // Same nine counts with no join, restricted to detail rows whose cus_code equals the
            // code taken from u.
            ls_sql = new PBString(" select top (1) ") + new PBString("\t(select count(order_no)  from stksalesorderd with (nolock) ") + new PBString(" where comp_code='") + comp + new PBString("' and convert(date,expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(productcode,''))))>0 and state between 0 and 10 and cus_code='") + ls_code + new PBString("' ) as NoOfAll ") + new PBString(" , ") + new PBString(" (select count(order_no)  from stksalesorderd with (nolock) ") + new PBString(" where comp_code='") + comp + new PBString("' and convert(date,expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(productcode,''))))>0 and state between 5 and 5 and cus_code='") + ls_code + new PBString("' ) as Pickup ") + new PBString(" , ") + new PBString(" (select count(order_no)  from stksalesorderd with (nolock) ") + new PBString(" where comp_code='") + comp + new PBString("' and convert(date,expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(productcode,''))))>0 and state between 6 and 6 and cus_code='") + ls_code + new PBString("' ) as Delivery ") + new PBString(" , ") + new PBString(" (select count(order_no)  from stksalesorderd with (nolock) ") + new PBString(" where comp_code='") + comp + new PBString("' and convert(date,expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(productcode,''))))>0 and state between 7 and 7 and cus_code='") + ls_code + new PBString("' ) as Reject ") + new PBString(" , ") + new PBString(" (select count(order_no)  from stksalesorderd with (nolock) ") + new PBString(" where comp_code='") + comp + new PBString("' and convert(date,expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(productcode,''))))>0 and state between 9 and 10 and cus_code='") + ls_code + new PBString("' ) as Complete ") + new PBString(" , ") + new PBString(" (select count(order_no)  from stksalesorderd with (nolock) ") + new PBString(" where comp_code='") + comp + new PBString("' and convert(date,expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(productcode,''))))>0 and state between 0 and 10 and timeperiod='AM' and cus_code='") + ls_code + new PBString("' ) as AM ") + new PBString(" , ") + new PBString(" (select count(order_no)  from stksalesorderd with (nolock) ") + new PBString(" where comp_code='") + comp + new PBString("' and convert(date,expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(productcode,''))))>0 and state between 0 and 10 and timeperiod='PM' and cus_code='") + ls_code + new PBString("' ) as PM ") + new PBString(" , ") + new PBString(" (select count(order_no)  from stksalesorderd with (nolock) ") + new PBString(" where comp_code='") + comp + new PBString("' and convert(date,expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(productcode,''))))>0 and state between 0 and 10 and timeperiod<>'PM' and timeperiod<>'AM' and cus_code='") + ls_code + new PBString("' ) as Other ") + new PBString(" , ") + new PBString(" (select count(order_no)  from stksalesorderd with (nolock) ") + new PBString(" where comp_code='") + comp + new PBString("' and convert(date,expirydatetime) BETWEEN '") + df + new PBString("' AND '") + dt + new PBString("'  ") + new PBString(" and len(ltrim(rtrim(isnull(productcode,''))))>0 and state between 0 and 4 and cus_code='") + ls_code + new PBString("' ) as Pending ");
        }
        // The query is only built into a DataStore and retrieved when the connection succeeded.
        if ((bool)(ls_result == new PBString("1")))
        {
            // Generates grid-style DataWindow syntax from the assembled SQL and creates the
            // DataStore from it. Any syntax problem goes into ls_error.
            lds_data.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_error));
            // Binds the DataStore to the same sqlca that newconnectdb connected.
            lds_data.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
            // Retrieve returns the row count, or a negative value on a database error. Because the
            // outer select has no FROM, it yields one row when it succeeds.
            ll_rows = lds_data.Retrieve();
            // Zero rows and a retrieve error (negative count) both take the "nodata" path.
            if ((bool)(ll_rows > new PBInt(0)))
            {
                // Serialises the DataStore's rows into the JSON string that is returned.
                ls_result = this.add_jsondata(lds_data);
            }
            else
            {
                // ls_result still holds the connection status "1" here, so this returns "nodata:
                // 1".
                ls_result = new PBString("nodata: ") + ls_result;
            }
        }
        else
        {
            // Prefixes whatever status newconnectdb returned, for example an error message.
            ls_result = new PBString("db connect error: ") + ls_result;
        }
        ((IPBSession)PBSession.CurrentSession).DestroyObject(lds_data);
        // Always a string: JSON, "nodata: 1", or the connect error text.
        return ls_result;
    }


    /// <summary>
    /// Encodes str by creating a COM object from the ProgID Base64Lib.Base64 and calling its encode
    /// method. When the object cannot be created, an empty default blob is returned instead.
    /// </summary>
    [PBFunction("wf_base64_encode", new string[] { "string" }, PBModifier.PUBLIC, PBFunctionType.PBFunction)]
    public virtual PBBlob wf_base64_encode(PBString str)
    {
        PBLong value = PBLong.DefaultValue;
        PBOleObject oleBase64 = null;
        // A fresh OLE object is created on every call; it is not kept between calls.
        oleBase64 = (PBOleObject)base.CreateInstance(typeof(PBOleObject), new object[0]);
        // connectToNewObject returns 0 on success and a negative code on failure.
        value = (PBLong)oleBase64.connectToNewObject(new PBString("Base64Lib.Base64"));
        // Only a non-negative connect result lets the encode call go ahead.
        if (!(bool)(value < new PBInt(0)))
        {
            // Late-bound call to the COM method "encode" with one argument, str. The returned
            // value is cast to a blob.
            return (PBBlob)((PBExtObject)oleBase64).__invoke_method(new PBString("encode"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] { str }), PBBoolean.True);
        }
        // Reached only when the COM object could not be created, so callers get an empty blob.
        return PBBlob.DefaultValue;
    }
}
