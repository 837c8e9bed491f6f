/*
 * Two web-service functions share the application's sqlca transaction: one records delivery-error
 * history rows for scanned barcodes, the other lists a company's error codes.
 * emscapturedeliveryerror checks its inputs and fills in defaults, then connects through
 * newconnectdb with d. It reads the error description from StkUnitInf and looks up delivery header
 * fields in MsEMsDeliveryH. It then splits the barcode text into a list and, only when f is "Y",
 * inserts one SyEmsTrackingHistory row per entry. selecterrorcode connects the same way, escapes
 * quotes in the company code and builds a DataStore from SQL. It then turns the retrieved rows'
 * XML into its result through wf_data. In both, newconnectdb must run before any statement,
 * because every select, insert and retrieve goes through sqlca.
 */
#pragma warning disable 0108

#region Using Directives
using System;

using Sybase.PowerBuilder;
#endregion 

public partial class c__n_webservice : PBNonVisualObject
{
    /// <summary>
    /// There are three possible outcomes: a prompt string when c, u or b is blank, a summary with
    /// the barcode list and error name after inserting when f is "Y", or a fixed OK message
    /// otherwise. In the last case no row is written, although the connection and the lookups still
    /// run.
    /// </summary>
    [PBFunctionAttribute("emscapturedeliveryerror", new string[] {"string", "string", "string", "string", "string", "string", "string"}, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString emscapturedeliveryerror(PBString d, PBString c, PBString u, PBString b, PBString g, PBString f, PBString errorcode)
    {
        PBString deliver = PBString.DefaultValue;
        PBString errorname = PBString.DefaultValue;
        PBString refno = PBString.DefaultValue;
        PBString orderno = PBString.DefaultValue;
        PBString cuscode = PBString.DefaultValue;
        PBString cusname = PBString.DefaultValue;
        PBString agentname = PBString.DefaultValue;
        PBString agentorder = PBString.DefaultValue;
        PBDateTime today = PBDateTime.DefaultValue;
        PBLong i = PBLong.DefaultValue;
        PBArray args = new PBUnboundedStringArray();
        PBLong char10 = PBLong.DefaultValue;
        #region if statement #1
        // Trim makes a whitespace-only value count as missing. Because the checks run in this
        // order, the company prompt wins when c, u and b are all blank.
        if (((PBSystemFunctions.IsNull(((PBAny) (c))) || PBSystemFunctions.Trim(c) == ((PBString) ("")))))
        {
            return ((PBString) ("please select company first"));
        }
        #endregion

        #region if statement #2
        if (((PBSystemFunctions.IsNull(((PBAny) (u))) || PBSystemFunctions.Trim(u) == ((PBString) ("")))))
        {
            return ((PBString) ("please login first"));
        }
        #endregion

        #region if statement #3
        if (((PBSystemFunctions.IsNull(((PBAny) (b))) || PBSystemFunctions.Trim(b) == ((PBString) ("")))))
        {
            return ((PBString) ("please capture barcode"));
        }
        #endregion

        #region if statement #4
        // g is the text that is later looked up and split. When the caller sends none, the single
        // scan in b is used, so g is never blank past this point.
        if (((PBSystemFunctions.IsNull(((PBAny) (g))) || PBSystemFunctions.Trim(g) == ((PBString) ("")))))
        {
            g = b;
        }
        #endregion

        #region if statement #5
        // Later f is compared exactly with "Y", so a lowercase "y" or any other value means no
        // history row is written.
        if (((PBSystemFunctions.IsNull(((PBAny) (f))) || PBSystemFunctions.Trim(f) == ((PBString) ("")))))
        {
            f = ((PBString) ("N"));
        }
        #endregion

        #region if statement #6
        // errorcode defaults to "01" before it is used as the Unit key in the description lookup
        // and stored in error_code.
        if (((PBSystemFunctions.IsNull(((PBAny) (errorcode))) || PBSystemFunctions.Trim(errorcode) == ((PBString) ("")))))
        {
            errorcode = ((PBString) ("01"));
        }
        #endregion

        // This must run before the selects below, since all of them execute on the same sqlca that
        // it connects using d.
        this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
        // The date and time are taken once, so every history row inserted in the loop carries the
        // same createdatetime.
        today = ((PBDateTime) (PBSystemFunctions.DateTime(((PBDate) (PBSystemFunctions.Date(((PBAny) (PBSystemFunctions.Today()))))), ((PBTime) (PBSystemFunctions.Time(((PBAny) (PBSystemFunctions.Now()))))))));
        IPBValue[] paramList;
        // The description is read from the StkUnitInf row whose Unit equals the error code. The
        // output value comes back in paramList, not in errorname itself.
        Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase) (Sybase.PowerBuilder.Web.PBSession.CurrentSession)).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new System.String[] {"select top (1)description  " +
"from StkUnitInf with (nolock)" +
"where comp_code = ", " and Unit = ", " "}, new Sybase.PowerBuilder.IPBValue[] {c, errorcode}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {c, errorcode}, paramList = new Sybase.PowerBuilder.IPBValue[] {errorname}, new Sybase.PowerBuilder.PBDataType[] {PBDataType.TextType}, c__webservice.GetCurrentApplication().sqlca);
        errorname = ((PBString) (paramList[0]));
        // Each select on sqlca is followed by a commit, which ends the read before the next
        // statement.
        Sybase.PowerBuilder.DB.PBSQL.Commit(((Sybase.PowerBuilder.PBSessionBase) (Sybase.PowerBuilder.Web.PBSession.CurrentSession)).RTThis, c__webservice.GetCurrentApplication().sqlca);
        #region if statement #7
        // When no description is found, a fixed default text is stored as error_name instead.
        if (((PBSystemFunctions.IsNull(((PBAny) (errorname))) || PBSystemFunctions.Trim(errorname) == ((PBString) ("")))))
        {
            errorname = ((PBString) ("電話無人聽"));
        }
        #endregion

        // First header lookup: the whole g string is matched against agent_orderno. If g holds
        // several barcodes separated by line feeds, it will not equal any single column value.
        Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase) (Sybase.PowerBuilder.Web.PBSession.CurrentSession)).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new System.String[] {"select top (1)order_no,cus_code" +
",cus_name,courierno,agent_name" +
",agent_orderno,ref_no " +
"    from MsEMsDeliveryH with (nolock)" +
"where comp_code = ", " and agent_orderno = ", " "}, new Sybase.PowerBuilder.IPBValue[] {c, g}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {c, g}, paramList = new Sybase.PowerBuilder.IPBValue[] {orderno, cuscode, cusname, deliver, agentname, agentorder, refno}, new Sybase.PowerBuilder.PBDataType[] {PBDataType.TextType, PBDataType.TextType, PBDataType.TextType, PBDataType.TextType, PBDataType.TextType, PBDataType.TextType, PBDataType.TextType}, c__webservice.GetCurrentApplication().sqlca);
        orderno = ((PBString) (paramList[0]));
        cuscode = ((PBString) (paramList[1]));
        cusname = ((PBString) (paramList[2]));
        deliver = ((PBString) (paramList[3]));
        agentname = ((PBString) (paramList[4]));
        agentorder = ((PBString) (paramList[5]));
        refno = ((PBString) (paramList[6]));
        Sybase.PowerBuilder.DB.PBSQL.Commit(((Sybase.PowerBuilder.PBSessionBase) (Sybase.PowerBuilder.Web.PBSession.CurrentSession)).RTThis, c__webservice.GetCurrentApplication().sqlca);
        #region if statement #8
        // If the agent_orderno match found no customer code, the same g is tried against order_no.
        if (((PBSystemFunctions.IsNull(((PBAny) (cuscode))) || PBSystemFunctions.Trim(cuscode) == ((PBString) ("")))))
        {
            Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase) (Sybase.PowerBuilder.Web.PBSession.CurrentSession)).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new System.String[] {"select top (1)order_no,cus_code" +
",cus_name,courierno,agent_name" +
",agent_orderno,ref_no " +
"    from MsEMsDeliveryH with (nolock)" +
"where comp_code = ", " and order_no = ", " "}, new Sybase.PowerBuilder.IPBValue[] {c, g}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {c, g}, paramList = new Sybase.PowerBuilder.IPBValue[] {orderno, cuscode, cusname, deliver, agentname, agentorder, refno}, new Sybase.PowerBuilder.PBDataType[] {PBDataType.TextType, PBDataType.TextType, PBDataType.TextType, PBDataType.TextType, PBDataType.TextType, PBDataType.TextType, PBDataType.TextType}, c__webservice.GetCurrentApplication().sqlca);
            orderno = ((PBString) (paramList[0]));
            cuscode = ((PBString) (paramList[1]));
            cusname = ((PBString) (paramList[2]));
            deliver = ((PBString) (paramList[3]));
            agentname = ((PBString) (paramList[4]));
            agentorder = ((PBString) (paramList[5]));
            refno = ((PBString) (paramList[6]));
            Sybase.PowerBuilder.DB.PBSQL.Commit(((Sybase.PowerBuilder.PBSessionBase) (Sybase.PowerBuilder.Web.PBSession.CurrentSession)).RTThis, c__webservice.GetCurrentApplication().sqlca);
        }
        #endregion

        #region if statement #9
        // Last fallback: g is matched against ref_no, still only when cuscode is blank.
        if (((PBSystemFunctions.IsNull(((PBAny) (cuscode))) || PBSystemFunctions.Trim(cuscode) == ((PBString) ("")))))
        {
            Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase) (Sybase.PowerBuilder.Web.PBSession.CurrentSession)).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new System.String[] {"select top (1)order_no,cus_code" +
",cus_name,courierno,agent_name" +
",agent_orderno,ref_no " +
"    from MsEMsDeliveryH with (nolock)" +
"where comp_code = ", " and ref_no = ", " "}, new Sybase.PowerBuilder.IPBValue[] {c, g}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {c, g}, paramList = new Sybase.PowerBuilder.IPBValue[] {orderno, cuscode, cusname, deliver, agentname, agentorder, refno}, new Sybase.PowerBuilder.PBDataType[] {PBDataType.TextType, PBDataType.TextType, PBDataType.TextType, PBDataType.TextType, PBDataType.TextType, PBDataType.TextType, PBDataType.TextType}, c__webservice.GetCurrentApplication().sqlca);
            orderno = ((PBString) (paramList[0]));
            cuscode = ((PBString) (paramList[1]));
            cusname = ((PBString) (paramList[2]));
            deliver = ((PBString) (paramList[3]));
            agentname = ((PBString) (paramList[4]));
            agentorder = ((PBString) (paramList[5]));
            refno = ((PBString) (paramList[6]));
            Sybase.PowerBuilder.DB.PBSQL.Commit(((Sybase.PowerBuilder.PBSessionBase) (Sybase.PowerBuilder.Web.PBSession.CurrentSession)).RTThis, c__webservice.GetCurrentApplication().sqlca);
        }
        #endregion

        #region if statement #10
        if (((PBSystemFunctions.Len(g) > ((PBLong) (((PBInt) (0)))))))
        {
            // Each line feed (Char(10)) is replaced by a comma, one at a time, and Pos searches
            // again from the start until it returns 0. For example, "A\nB\n" becomes "A,B,".
            // Carriage returns are not touched, so "A\r\nB" becomes "A\r,B".
            char10 = PBSystemFunctions.Pos(g, ((PBString) (PBSystemFunctions.Char(((PBAny) (((PBInt) (10))))))));
            while (!(char10 <= ((PBLong) (((PBInt) (0)))))) {
                g = PBSystemFunctions.Replace(g, char10, ((PBLong) (((PBInt) (1)))), ((PBString) (",")));
                char10 = PBSystemFunctions.Pos(g, ((PBString) (PBSystemFunctions.Char(((PBAny) (((PBInt) (10))))))));
            }
            #region if statement #11
            // Only one trailing comma is removed, and only when g contains a comma. "A,B," becomes
            // "A,B", but "A,B,," becomes "A,B,", which leaves an empty last entry.
            if (((PBSystemFunctions.Pos(g, ((PBString) (","))) > ((PBLong) (((PBInt) (0))))) && PBSystemFunctions.Right(g, ((PBLong) (((PBInt) (1))))) == ((PBString) (","))))
            {
                g = PBSystemFunctions.Left(g, PBSystemFunctions.Len(g) - ((PBLong) (((PBInt) (1)))));
            }
            #endregion

            // args is filled by reference with the comma-separated parts. The loop below reads it
            // from index 1 to UpperBound.
            f_parse(((PBString) (g)), ((PBString) (",")), ref args);
        }
        #endregion

        #region if statement #13
        if (((f == ((PBString) ("Y")))))
        {
            // There is one history row per parsed barcode, with the header read for that barcode.
            // Every row shares the error code, error name and timestamp.
            for (i = ((PBLong) (((PBInt) (1)))); i <= PBSystemFunctions.UpperBound(((PBAny) (args))); i += ((PBLong) (1))) {
                // Each entry is matched against agent_orderno, order_no or ref_no in one query, so
                // one barcode of any of these kinds finds its header.
                refno = ((PBString) (args[i]));
                Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase) (Sybase.PowerBuilder.Web.PBSession.CurrentSession)).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new System.String[] {"select top (1)order_no,cus_code" +
",cus_name,courierno,agent_name" +
",agent_orderno,ref_no " +
"    from MsEMsDeliveryH with (nolock)" +
"where comp_code = ", " and (agent_orderno = ", " or order_no = ", " or ref_no = ", ") "}, new Sybase.PowerBuilder.IPBValue[] {c, refno, refno, refno}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {c, refno, refno, refno}, paramList = new Sybase.PowerBuilder.IPBValue[] {PBString.DefaultValue, PBString.DefaultValue, PBString.DefaultValue, PBString.DefaultValue, PBString.DefaultValue, PBString.DefaultValue, PBString.DefaultValue}, new Sybase.PowerBuilder.PBDataType[] {PBDataType.TextType, PBDataType.TextType, PBDataType.TextType, PBDataType.TextType, PBDataType.TextType, PBDataType.TextType, PBDataType.TextType}, c__webservice.GetCurrentApplication().sqlca);
                // paramList[6] is not copied back, so ref_no in the history row is the scanned
                // entry itself, not the header's ref_no.
                orderno = ((PBString) (paramList[0]));
                cuscode = ((PBString) (paramList[1]));
                cusname = ((PBString) (paramList[2]));
                deliver = ((PBString) (paramList[3]));
                agentname = ((PBString) (paramList[4]));
                agentorder = ((PBString) (paramList[5]));
                #region if statement #14
                // When the header has no courier, the user u is used. The same deliver value fills
                // both CourierNo and createuser in the insert.
                if (((PBSystemFunctions.IsNull(((PBAny) (deliver))) || PBSystemFunctions.Trim(deliver) == ((PBString) ("")))))
                {
                    deliver = ((PBString) (u));
                }
                #endregion

                // The values fill the columns in this order: c, the fixed 'EMSDELIVERY' and
                // 'ERROR' types, orderno, refno, cuscode, cusname, deliver as CourierNo,
                // agentname, agentorder, errorcode, errorname, a fixed remark text, deliver as
                // createuser, and today.
                Sybase.PowerBuilder.DB.PBSQL.Insert(((Sybase.PowerBuilder.PBSessionBase) (Sybase.PowerBuilder.Web.PBSession.CurrentSession)).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new System.String[] {"insert INTO SyEmsTra" +
"ckingHistory " +
"(comp_code,Type01,Type02,order" +
"_no,ref_no,cus_code,   " +
"cus_name,CourierNo,age" +
"nt_name,agent_orderno,error_code,error_name,remark,   " +
"creat" +
"euser,createdatetime)   VALUES (", ",'EMSDELIVERY','ERROR'" +
",", ",", ",", ",   ", ",", ",", ",", ",", ",", ",'問題件',", ",", ")"}, new Sybase.PowerBuilder.IPBValue[] {c, orderno, refno, cuscode, cusname, deliver, agentname, agentorder, errorcode, errorname, deliver, today}), new Sybase.PowerBuilder.IPBValue[] {c, orderno, refno, cuscode, cusname, deliver, agentname, agentorder, errorcode, errorname, deliver, today}, c__webservice.GetCurrentApplication().sqlca);
                // Because each insert is committed inside the loop, rows written for earlier
                // entries stay in place even if a later iteration fails.
                Sybase.PowerBuilder.DB.PBSQL.Commit(((Sybase.PowerBuilder.PBSessionBase) (Sybase.PowerBuilder.Web.PBSession.CurrentSession)).RTThis, c__webservice.GetCurrentApplication().sqlca);
            }
            // g here is the comma-joined text after line-feed conversion, and errorname is the one
            // description shared by all rows.
            return ((PBString) ("單號: (") + PBSystemFunctions.String(((PBAny) (g))) + ((PBString) (") 問題件 - ")) + errorname);
        }
        #endregion

        // This is reached only when f is not "Y", so this success text is returned without any
        // history row having been inserted.
        return ((PBString) ("OK --- ERROR CODE Capture Unlock OK"));
    }

    /// <summary>
    /// The result is either wf_data's output for the retrieved XML, "error: no row return", or
    /// "error: " followed by the connection result.
    /// </summary>
    [PBFunctionAttribute("selecterrorcode", new string[] {"string", "string"}, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString selecterrorcode(PBString d, PBString comp)
    {
        PBString result = PBString.DefaultValue;
        PBString res = PBString.DefaultValue;
        PBString sqlsyntax = PBString.DefaultValue;
        PBString error = PBString.DefaultValue;
        PBLong rows = PBLong.DefaultValue;
        PBLong quote = PBLong.DefaultValue;
        Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore dw = null;
        // The DataStore is destroyed at the end. The function has no early return, so that happens
        // on every path.
        dw = ((Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore) (this.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore))));
        result = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
        // Each single quote is doubled so comp can be placed inside the quoted SQL literal. The
        // next search starts at quote+2 to skip the pair just made. For example, "O'K" finds the
        // quote at 2, becomes "O''K", and the search from 4 finds nothing.
        quote = PBSystemFunctions.Pos(comp, ((PBString) ("'")));
        while ((quote > ((PBLong) (((PBInt) (0)))))) {
            comp = PBSystemFunctions.Replace(comp, quote, ((PBLong) (((PBInt) (1)))), ((PBString) ("''")));
            quote = PBSystemFunctions.Pos(comp, ((PBString) ("'")), quote + ((PBLong) (((PBInt) (2)))));
        }
        // Only distinct Unit values that have a non-null description2 are listed, sorted by Unit.
        sqlsyntax = ((PBString) (" SELECT DISTINCT Unit FROM StkUnitInf WITH (nolock) WHERE comp_code ='") + comp + ((PBString) ("' AND Unit is not null AND description2 IS NOT NULL ORDER BY Unit ")));
        #region if statement #15
        if (((result == ((PBString) ("1")))))
        {
            // SyntaxFromSQL builds grid-style DataWindow syntax from the SQL text, and any syntax
            // message goes into error.
            dw.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(((PBString) (sqlsyntax)), ((PBString) ("style(type=grid),column(font.facename='arial',font.size=60))")), ref error));
            dw.SetTransObject(((PBTransaction) (c__webservice.GetCurrentApplication().sqlca)));
            // Retrieve returns the row count. Zero rows and a negative return both fall into the
            // "no row return" branch.
            rows = ((PBLong) (dw.Retrieve()));
            #region if statement #16
            if (((rows > ((PBLong) (((PBInt) (0)))))))
            {
                // The retrieved data is taken as XML and passed to wf_data with the argument 1 to
                // form the returned string.
                res = dw.Describe(((PBString) ("datawindow.data.XML")));
                result = wf_data(res, ((PBLong) (((PBInt) (1)))));
            }
            else
            {
                result = ((PBString) ("error: no row return"));
            }
            #endregion

        }
        else
        {
            // The connection result is returned with an "error: " prefix, and no SQL is run on
            // this path.
            result = ((PBString) ("error: ")) + result;
        }
        #endregion

        ((Sybase.PowerBuilder.IPBSession) (Sybase.PowerBuilder.Web.PBSession.CurrentSession)).DestroyObject(((object) (dw)));
        return result;
    }
}

#pragma warning restore 0108
