/*
 * Two web-service methods read and write packing data through the application's shared SQLCA
 * transaction. json_rpt_productsummary resolves a customer name to a code and a group, runs the
 * repProdDeliNGL4App procedure, then reads the RptProdSummary rows for the company and user into a
 * DataStore and returns them as XML or JSON. json_update_totalpcs inserts or updates a
 * total-pieces row keyed by company, customer, department and packing date, logs the change to
 * SyPackingHistory, and returns a one-row confirmation. Both methods connect first through
 * newconnectdb and treat a result of "1" as a good connection. quotesql doubles single quotes in
 * values that are pasted into dynamic SQL text.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;

public partial class c__n_webservice : PBNonVisualObject {

  /// <summary>
  /// Registered under its PowerBuilder name with seven string arguments. d goes to newconnectdb,
  /// cus must be a customer name, dt supplies the date parts of the bill range, and dtype picks the
  /// reply format.
  /// </summary>
  [PBFunctionAttribute("json_rpt_productsummary", new string[] { "string", "string", "string", "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.PBFunction)]
  public virtual PBString json_rpt_productsummary(PBString d, PBString comp, PBString u, PBString df, PBString dt, PBString cus, PBString dtype) {
    // Holds the newconnectdb result until the end, where it is replaced by the reply text or
    // wrapped in an error prefix.
    PBString returnval = PBString.DefaultValue;
    PBString xmd = PBString.DefaultValue;
    PBString sqlselect = PBString.DefaultValue;
    PBString sqlcmd = PBString.DefaultValue;
    PBLong returnrow = PBLong.DefaultValue;
    PBDataStore ds_1 = (PBDataStore) null;
    PBString errors = PBString.DefaultValue;
    PBString keyident = PBString.DefaultValue;
    PBString cuscode = PBString.DefaultValue;
    PBString ls_sdate = PBString.DefaultValue;
    PBString ls_sstartbill = PBString.DefaultValue;
    PBString ls_sendbill = PBString.DefaultValue;
    PBString ls_mm = PBString.DefaultValue;
    PBString ls_ccyy = PBString.DefaultValue;
    // A null or blank dtype becomes XML. Any value other than XML or JSON, in any case, leaves the
    // reply as the bare connection result after a successful retrieve.
    if (PBSystemFunctions.IsNull((PBAny) dtype) | PBSystemFunctions.Trim(dtype) == new PBString("")) {
      dtype = new PBString("XML");
    }
    // The customer name is checked before the DataStore is created or a connection is opened, so
    // this return has nothing to release.
    if (PBSystemFunctions.IsNull((PBAny) cus) | PBSystemFunctions.Trim(cus) == new PBString("")) {
      return new PBString("pls pass customer name to web service");
    }
    ds_1 = (PBDataStore) this.CreateInstance(typeof (PBDataStore));
    returnval = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
    // The select writes its result into this one-slot array rather than into cuscode itself, so
    // the value is read back from cusout afterwards.
    IPBValue[] cusout = new IPBValue[1] { (IPBValue) cuscode };
    // First lookup: any one customer code from the packing-list view whose company and exact
    // customer name match.
    PBSQL.Select<PBTransaction>(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[3] {
      "select top (1)cus_code " + (string) new PBString(" from ViewAppPackingListVELVEVIO with (nolock)") + (string) new PBString("where comp_code = "),
      " and cus_name = ",
      " "
    }, new IPBValue[2]
    {
      (IPBValue) comp,
      (IPBValue) cus
    }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[2]
    {
      (IPBValue) comp,
      (IPBValue) cus
    }, cusout, new PBDataType[1]
    {
      PBDataType.PBChar
    }, c__webservice.GetCurrentApplication().sqlca);
    cuscode = (PBString) cusout[0];
    // If the view gives no code, the fallback searches mscust for a customer of type 'C' whose
    // cus_namet matches the same name.
    if (PBSystemFunctions.IsNull((PBAny) cuscode) | PBSystemFunctions.Trim(cuscode) == new PBString("")) {
      IPBValue[] custout = new IPBValue[1] { (IPBValue) cuscode };
      PBSQL.Select<PBTransaction>(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[3] {
        "select top (1)cus_code " + (string) new PBString(" from mscust with (nolock)") + (string) new PBString("where comp_code = "),
        " and cus_type ='C' and cus_namet = ",
        " "
      }, new IPBValue[2]
      {
        (IPBValue) comp,
        (IPBValue) cus
      }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[2]
      {
        (IPBValue) comp,
        (IPBValue) cus
      }, custout, new PBDataType[1]
      {
        PBDataType.PBChar
      }, c__webservice.GetCurrentApplication().sqlca);
      cuscode = (PBString) custout[0];
      // Neither lookup found a code, so the call ends with this text instead of a report.
      if (PBSystemFunctions.IsNull((PBAny) cuscode) | PBSystemFunctions.Trim(cuscode) == new PBString("")) {
        return new PBString("can not found match customer code");
      }
    }
    // Reads the customer's group code. The values "1" and "27" later select fixed bill-number
    // ranges, and any other value is used as a customer filter.
    IPBValue[] groupout = new IPBValue[1] { (IPBValue) keyident };
    PBSQL.Select<PBTransaction>(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[3] {
      "select top (1)group_cus_code " + (string) new PBString(" from MsCustSub with (nolock)") + (string) new PBString("where comp_code = "),
      " and cus_type ='C' and cus_code = ",
      " "
    }, new IPBValue[2]
    {
      (IPBValue) comp,
      (IPBValue) cuscode
    }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[2]
    {
      (IPBValue) comp,
      (IPBValue) cuscode
    }, groupout, new PBDataType[1]
    {
      PBDataType.PBChar
    }, c__webservice.GetCurrentApplication().sqlca);
    keyident = (PBString) groupout[0];
    // With no group row, the customer's own code becomes the key. It then takes the generic branch
    // unless the code itself is "1" or "27".
    if (PBSystemFunctions.IsNull((PBAny) keyident) | PBSystemFunctions.Trim(keyident) == new PBString("")) {
      keyident = cuscode;
    }
    // Builds a six-character day prefix from dt. For example, day 5 and month 3 become "05" and
    // "03", and a four-digit year keeps only its last two digits, giving year, month, day order.
    ls_sdate = PBSystemFunctions.String((PBAny) PBSystemFunctions.Day(PBSystemFunctions.Date(dt)));
    ls_mm = PBSystemFunctions.String((PBAny) PBSystemFunctions.Month(PBSystemFunctions.Date(dt)));
    ls_ccyy = PBSystemFunctions.String((PBAny) PBSystemFunctions.Year(PBSystemFunctions.Date(dt)));
    if (PBSystemFunctions.Len(ls_sdate) < (PBLong) new PBInt(2)) {
      ls_sdate = new PBString("0") + (string) ls_sdate;
    }
    if (PBSystemFunctions.Len(ls_mm) < (PBLong) new PBInt(2)) {
      ls_mm = new PBString("0") + (string) ls_mm;
    }
    // Only a four-digit year is cut to two digits; a year string of any other length is kept as it
    // is.
    if (PBSystemFunctions.Len(ls_ccyy) == (PBLong) new PBInt(4)) {
      ls_ccyy = PBSystemFunctions.Right(ls_ccyy, (PBLong) new PBInt(2));
    }
    // Group "1" gets the bill range from the prefix plus "001" to the prefix plus "199". The
    // literal '!' and '~' pairs are passed as fixed values for the procedure's other range
    // parameters.
    if (keyident == new PBString("1")) {
      ls_sstartbill = ls_ccyy + (string) ls_mm + (string) ls_sdate + (string) new PBString("001");
      ls_sendbill = ls_ccyy + (string) ls_mm + (string) ls_sdate + (string) new PBString("199");
      sqlcmd = (PBString) new PBString("execute repProdDeliNGL4App '") + (string) quotesql(df) + (string) new PBString("' , '") + (string) quotesql(dt) + (string) new PBString("' , '!' , '~' ,'") + (string) ls_sstartbill + (string) new PBString("' ,'") + (string) ls_sendbill + (string) new PBString("' ,  '!' , '~' , '!' , '~' , '") + (string) quotesql(u) + (string) new PBString("' ,  '") + (string) quotesql(comp) + (string) new PBString("' ");
    } else if (keyident == new PBString("27")) {
      // Group "27" uses the same call shape, with the suffixes "401" to "499".
      ls_sstartbill = ls_ccyy + (string) ls_mm + (string) ls_sdate + (string) new PBString("401");
      ls_sendbill = ls_ccyy + (string) ls_mm + (string) ls_sdate + (string) new PBString("499");
      sqlcmd = (PBString) new PBString("execute repProdDeliNGL4App '") + (string) quotesql(df) + (string) new PBString("' , '") + (string) quotesql(dt) + (string) new PBString("' , '!' , '~' ,'") + (string) ls_sstartbill + (string) new PBString("' ,'") + (string) ls_sendbill + (string) new PBString("' ,  '!' , '~' , '!' , '~' , '") + (string) quotesql(u) + (string) new PBString("' ,  '") + (string) quotesql(comp) + (string) new PBString("' ");
    } else {
      // Every other key fills the bill-range positions with '!' and '~' and passes keyident as
      // both ends of a later parameter pair.
      sqlcmd = (PBString) new PBString("execute repProdDeliNGL4App '") + (string) quotesql(df) + (string) new PBString("' , '") + (string) quotesql(dt) + (string) new PBString("' , '!' , '~' , '!' , '~' , '") + (string) quotesql(keyident) + (string) new PBString("' , '") + (string) quotesql(keyident) + (string) new PBString("' , '!' , '~' , '") + (string) quotesql(u) + (string) new PBString("' ,  '") + (string) quotesql(comp) + (string) new PBString("' ");
    }
    // When connected, a failed procedure stops the call with its SQLCode. Otherwise the select reads
    // RptProdSummary rows for this company and user, ordered by product code.
    PBSQL.ExecuteDynamically1(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, sqlcmd.Value, c__webservice.GetCurrentApplication().sqlca);
    if (c__webservice.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)) {
      sqlselect = new PBString(" select productcode,pdesc,ttlqtystr,conditionstring ") + (string) new PBString(" from RptProdSummary with (nolock) ") + (string) new PBString(" where comp_code='") + (string) quotesql(comp) + (string) new PBString("' and userid='") + (string) quotesql(u) + (string) new PBString("'  order by comp_code,productcode ");
    } else {
      // Without a good connection, a procedure failure is not reported here. The same select text
      // is built, and the connection check further down returns the "db connect error" text.
      if (returnval == new PBString("1")) {
        ((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) ds_1);
        return new PBString("report error: ") + (string) PBSystemFunctions.String((PBAny) c__webservice.GetCurrentApplication().sqlca.SQLCode);
      }
      sqlselect = new PBString(" select productcode,pdesc,ttlqtystr,conditionstring ") + (string) new PBString(" from RptProdSummary with (nolock) ") + (string) new PBString(" where comp_code='") + (string) quotesql(comp) + (string) new PBString("' and userid='") + (string) quotesql(u) + (string) new PBString("'  order by comp_code,productcode ");
    }
    if (returnval == new PBString("1")) {
      // SyntaxFromSQL turns the select into a grid DataWindow definition, and any syntax error
      // text is written into errors.
      ds_1.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlselect, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref errors));
      ds_1.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
      returnrow = ds_1.Retrieve();
      // A retrieve result of zero (no rows) or negative (an error) gives "nodata: " followed by
      // the connection result, for example "nodata: 1".
      if (returnrow > (PBLong) new PBInt(0)) {
        ls_sdate = PBSystemFunctions.Upper(dtype);
        if (ls_sdate == new PBString("XML")) {
          // Describe of datawindow.data.XML returns all retrieved rows as one XML string. The JSON
          // branch hands the DataStore to add_jsonbigdata instead.
          xmd = ds_1.Describe(new PBString("datawindow.data.XML"));
          returnval = xmd;
        } else if (ls_sdate == new PBString("JSON")) {
          returnval = add_jsonbigdata(ds_1);
        }
      } else {
        returnval = new PBString("nodata: ") + (string) returnval;
      }
    } else {
      // The reply then carries whatever text newconnectdb returned after this prefix.
      returnval = new PBString("db connect error: ") + (string) returnval;
    }
    ((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) ds_1);
    return returnval;
  }
  /// <summary>
  /// Registered with nine string arguments. It writes totalpcs for one company, customer,
  /// department and packing date (df), and then answers in the format chosen by dtype.
  /// </summary>
  [PBFunctionAttribute("json_update_totalpcs", new string[] { "string", "string", "string", "string", "string", "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.PBFunction)]
  public virtual PBString json_update_totalpcs(PBString d, PBString comp, PBString u, PBString df, PBString dt, PBString cus, PBString dept, PBString totalpcs, PBString dtype) {
    PBString returnval = PBString.DefaultValue;
    PBString xmd = PBString.DefaultValue;
    PBString sqlrd2 = PBString.DefaultValue;
    PBString sqlselect = PBString.DefaultValue;
    PBLong genid = PBLong.DefaultValue;
    PBLong returnrow = PBLong.DefaultValue;
    PBDataStore ds_1 = (PBDataStore) null;
    PBString remark = PBString.DefaultValue;
    if (PBSystemFunctions.IsNull((PBAny) dtype) | PBSystemFunctions.Trim(dtype) == new PBString("")) {
      dtype = new PBString("XML");
    }
    ds_1 = (PBDataStore) this.CreateInstance(typeof (PBDataStore));
    returnval = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
    // Trimming here means the lookup and any stored values use the same trimmed customer and
    // department text.
    dept = PBSystemFunctions.Trim(dept);
    cus = PBSystemFunctions.Trim(cus);
    // The select reads gen_id as a decimal, and the value is then cast to PBLong.
    IPBValue[] genidout = new IPBValue[1] { (IPBValue) (object) genid };
    // Finds an existing row whose company, customer name and department name match and whose
    // packdatetime falls on the date df.
    PBSQL.Select<PBTransaction>(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new string[5] {
      "select top (1)gen_id " + (string) new PBString(" from InfPackingTotalPcsVELVEVIO with (nolock)   ") + (string) new PBString("where comp_code = "),
      " and cus_name = ",
      " and deptname = ",
      " and convert (date,packdatetime)= ",
      " "
    }, new IPBValue[4]
    {
      (IPBValue) comp,
      (IPBValue) cus,
      (IPBValue) dept,
      (IPBValue) df
    }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[4]
    {
      (IPBValue) comp,
      (IPBValue) cus,
      (IPBValue) dept,
      (IPBValue) df
    }, genidout, new PBDataType[1]
    {
      PBDataType.PBDecimal
    }, c__webservice.GetCurrentApplication().sqlca);
    genid = (PBLong) (object) genidout[0];
    // A null or non-positive gen_id is set to 0, which means that no row exists and an insert
    // follows.
    if (PBSystemFunctions.IsNull((PBAny) genid) | genid <= (PBLong) new PBInt(0)) {
      genid = (PBLong) new PBInt(0);
    }
    if (genid <= (PBLong) new PBInt(0)) {
      // The trimmed customer text is stored as both cus_code and cus_name, and the department text
      // as both deptcode and deptname. df becomes packdatetime and totalpcs becomes qty.
      PBSQL.Insert<PBTransaction>(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new string[9] {
        "insert into InfPackingTotalPcsVELVEVIO (comp_code,cus_code,cus_name,deptcode,deptname,packdatetime,qty,user_id) " + (string) new PBString("  values ("),
        ",",
        ",",
        ",",
        ",",
        ",",
        ",",
        ",",
        ")"
      }, new IPBValue[8]
      {
        (IPBValue) comp,
        (IPBValue) cus,
        (IPBValue) cus,
        (IPBValue) dept,
        (IPBValue) dept,
        (IPBValue) df,
        (IPBValue) totalpcs,
        (IPBValue) u
      }), new IPBValue[8]
      {
        (IPBValue) comp,
        (IPBValue) cus,
        (IPBValue) cus,
        (IPBValue) dept,
        (IPBValue) dept,
        (IPBValue) df,
        (IPBValue) totalpcs,
        (IPBValue) u
      }, c__webservice.GetCurrentApplication().sqlca);
    } else {
      // Updates only the quantity, the user and the two department columns of the matched row, so
      // the customer and the date stay as they were.
      PBSQL.Update<PBTransaction>(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new string[6] {
        "update InfPackingTotalPcsVELVEVIO set qty = ",
        ",user_id = ",
        ",deptcode = ",
        ",deptname = ",
        "    where gen_id = ",
        " "
      }, new IPBValue[5]
      {
        (IPBValue) totalpcs,
        (IPBValue) u,
        (IPBValue) dept,
        (IPBValue) dept,
        (IPBValue) (object) genid
      }), new IPBValue[5]
      {
        (IPBValue) totalpcs,
        (IPBValue) u,
        (IPBValue) dept,
        (IPBValue) dept,
        (IPBValue) (object) genid
      }, c__webservice.GetCurrentApplication().sqlca);
    }
    // A failed insert or update is reported only on a good connection. It returns the SQLCode
    // before the history row is written.
    if (returnval == new PBString("1")) {
      if (c__webservice.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0)) {
        ((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) ds_1);
        return new PBString("update totalpcs error: ") + (string) PBSystemFunctions.String((PBAny) c__webservice.GetCurrentApplication().sqlca.SQLCode);
      }
    }
    // For example, totalpcs "120", customer "ABC" and department "Box" give "Totalpcs change to:
    // 120 and customer:  ABC and packingtype is: Box and packing date is: " followed by df.
    remark = new PBString("Totalpcs change to: ") + (string) totalpcs + (string) new PBString(" and customer:  ") + (string) cus + (string) new PBString(" and packingtype is: ") + (string) dept + (string) new PBString(" and packing date is: ") + (string) df;
    // The history row leaves order_no and productcode null, takes modifydatetime from the server's
    // getdate(), and stores 'SINV', the customer and the department as type01 to type03.
    PBSQL.Insert<PBTransaction>(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new string[6] {
      "insert into SyPackingHistory (comp_code,order_no,productcode,modifyuser,modifydatetime,type01,type02,type03,remark) " + (string) new PBString("  values ("),
      ",null,null,",
      ",getdate (),'SINV',",
      ",",
      ",",
      ")"
    }, new IPBValue[5]
    {
      (IPBValue) comp,
      (IPBValue) u,
      (IPBValue) cus,
      (IPBValue) dept,
      (IPBValue) remark
    }), new IPBValue[5]
    {
      (IPBValue) comp,
      (IPBValue) u,
      (IPBValue) cus,
      (IPBValue) dept,
      (IPBValue) remark
    }, c__webservice.GetCurrentApplication().sqlca);
    // This is a fixed one-row select, so once the write succeeded on a good connection the reply is
    // always the "update totalpcs ok" row in the chosen format.
    sqlselect = new PBString(" select 'update totalpcs ok' as returnval ");
    if (returnval == new PBString("1")) {
      ds_1.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sqlselect, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref sqlrd2));
      ds_1.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
      returnrow = ds_1.Retrieve();
      if (returnrow > (PBLong) new PBInt(0)) {
        remark = PBSystemFunctions.Upper(dtype);
        if (remark == new PBString("XML")) {
          xmd = ds_1.Describe(new PBString("datawindow.data.XML"));
          returnval = xmd;
        } else if (remark == new PBString("JSON")) {
          returnval = add_jsonbigdata(ds_1);
        }
      } else {
        // Reached only if the constant select returns no rows or the retrieve fails.
        returnval = new PBString("nodata: ") + (string) returnval;
      }
    } else {
      // On a failed connection, this prefix is returned whatever happened to the writes above.
      returnval = new PBString("db connect error: ") + (string) returnval;
    }
    ((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) ds_1);
    return returnval;
  }
  /// <summary>
  /// Prepares a value for pasting between single quotes in SQL text by turning each ' into '', so
  /// it's becomes it''s. Only the concatenated procedure call and select text use it; the bound
  /// DBStatement values do not.
  /// </summary>
  private PBString quotesql(PBString value) {
    // A PowerBuilder null, or a string whose underlying value is null, is returned unchanged.
    if (PBSystemFunctions.IsNull((PBAny) value) | value.Value == null) {
      return value;
    }
    return new PBString(value.Value.Replace("'", "''"));
  }
}
