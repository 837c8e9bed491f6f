/*
 * Records a warehouse "out" capture for delivery orders through a web-service call that returns a
 * status string instead of throwing. It checks the company, user and scanned barcode and fills in
 * defaults. It then connects the application's shared sqlca transaction and looks up one
 * MsEMsDeliveryH header by agent order number, then order number, then reference number. Next it
 * turns a line-feed separated list of scanned numbers into a comma list and splits it into an
 * array. Only when as_complete is "Y" does it look up each scanned token and write one
 * SyEmsTrackingHistory row per token, committing after each insert. All database work shares the
 * one sqlca, so the connect step must come before every select, insert and commit.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[Sybase.PowerBuilder.PBGroupAttribute("n_webservice", Sybase.PowerBuilder.PBGroupType.UserObjects, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl", null, "webservice")]
public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Takes a database name, company code, user id, the scanned barcode, an optional list of
    /// scanned numbers and a completion flag, all as strings. The first three must be non-blank.
    /// The result is always a message string: a prompt for missing input, a confirmation naming the
    /// processed numbers, or a fixed OK text when nothing is recorded.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("emscapturedeliveryout", new System.String[] {"string", "string", "string", "string", "string", "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual Sybase.PowerBuilder.PBString emscapturedeliveryout(Sybase.PowerBuilder.PBString as_db, Sybase.PowerBuilder.PBString as_comp_code, Sybase.PowerBuilder.PBString as_userid, Sybase.PowerBuilder.PBString as_agentorderno, Sybase.PowerBuilder.PBString as_emsordernolist, Sybase.PowerBuilder.PBString as_complete)
    {
        // These locals hold the header columns read back from the selects. ls_ref_no is later
        // reused as the current token in the completion loop.
        Sybase.PowerBuilder.PBString ls_order_no = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_ref_no = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_cus_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_cus_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_courierno = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_agentname = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_orderno = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBDateTime ldt_datetime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_r = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Unbounded string array filled by f_parse further down; it stays empty, with UpperBound
        // 0, when no list is parsed.
        Sybase.PowerBuilder.PBArray ls_detail = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBLong ll_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
        
        // A value counts as missing when it is null or trims to empty, so "   " fails the same way
        // as null. These checks return before newconnectdb, so bad input never touches the
        // database.
        if ((bool) ((System.Boolean) (Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_comp_code) | Sybase.PowerBuilder.PBSystemFunctions.Trim(as_comp_code) == new Sybase.PowerBuilder.PBString(""))))
        {
            return new Sybase.PowerBuilder.PBString("please select company first");
        }
        
        if ((bool) ((System.Boolean) (Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_userid) | Sybase.PowerBuilder.PBSystemFunctions.Trim(as_userid) == new Sybase.PowerBuilder.PBString(""))))
        {
            return new Sybase.PowerBuilder.PBString("please login first");
        }
        
        // The scanned barcode is required; without it there is nothing to look up or fall back on.
        if ((bool) ((System.Boolean) (Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_agentorderno) | Sybase.PowerBuilder.PBSystemFunctions.Trim(as_agentorderno) == new Sybase.PowerBuilder.PBString(""))))
        {
            return new Sybase.PowerBuilder.PBString("please capture barcode");
        }
        
        // An absent list falls back to the single barcode. Every later lookup and the parse step
        // therefore get at least one non-blank value.
        if ((bool) ((System.Boolean) (Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_emsordernolist) | Sybase.PowerBuilder.PBSystemFunctions.Trim(as_emsordernolist) == new Sybase.PowerBuilder.PBString(""))))
        {
            as_emsordernolist = as_agentorderno;
        }
        
        // Defaulting to "N" sends the call to the final OK return without writing any history
        // rows.
        if ((bool) ((System.Boolean) (Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_complete) | Sybase.PowerBuilder.PBSystemFunctions.Trim(as_complete) == new Sybase.PowerBuilder.PBString(""))))
        {
            as_complete = new Sybase.PowerBuilder.PBString("N");
        }
        
        // Points the application-wide sqlca at the database named by as_db. Every select, insert
        // and commit below uses this same transaction object, so the connect has to happen first.
        this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, as_db);
        // Built once from today's date and the current time. Every history row inserted in the
        // loop therefore gets the same createdatetime, even when many tokens are processed.
        ldt_datetime = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Today()), Sybase.PowerBuilder.PBSystemFunctions.Time(Sybase.PowerBuilder.PBSystemFunctions.Now()));
        // The out-binding array is seeded with the locals' current values, and the seven columns
        // are copied back to the locals in select-list order.
        IPBValue[] lc__params28 = new IPBValue[]{ls_order_no, ls_cus_code, ls_cus_name, ls_courierno, ls_agentname, ls_orderno, ls_ref_no};
        // The first lookup matches agent_orderno against the whole list text, before line feeds
        // are turned into commas. For example "A\nB" is compared as that one value, not as A and
        // B.
        Sybase.PowerBuilder.DB.PBSQL.Select(
        	((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, 
        	/* statement */ new Sybase.PowerBuilder.DB.DBStatement(
        		new Sybase.PowerBuilder.DB.DBStatement(
        			new System.String[]{
        				"select top (1)order_no,cus_code,cus_name,courierno,agent_name,agent_orderno,ref_no     from MsEMsDeliveryH with (nolock)where comp_code = ",
        				" and agent_orderno = ",
        				" "}, 
        			new Sybase.PowerBuilder.IPBValue[]{
        				as_comp_code,
        				as_emsordernolist}), 
        		new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
        			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* order_no */ , 
        			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* cus_code */ , 
        			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* cus_name */ , 
        			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* courierno */ , 
        			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* agent_name */ , 
        			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* agent_orderno */ , 
        			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* ref_no */ }
        		), 
        	/* in bindings */ new Sybase.PowerBuilder.IPBValue[]{
        		as_comp_code,
        		as_emsordernolist}, 
        	/* out bindings */ lc__params28, 
        	/* types */ new Sybase.PowerBuilder.PBDataType[]{
        		Sybase.PowerBuilder.PBDataType.String,
        		Sybase.PowerBuilder.PBDataType.String,
        		Sybase.PowerBuilder.PBDataType.String,
        		Sybase.PowerBuilder.PBDataType.String,
        		Sybase.PowerBuilder.PBDataType.String,
        		Sybase.PowerBuilder.PBDataType.String,
        		Sybase.PowerBuilder.PBDataType.String}, 
        	c__webservice.GetCurrentApplication().sqlca);
        // Slot order must follow the select list: order_no, cus_code, cus_name, courierno,
        // agent_name, agent_orderno, then ref_no.
        ls_order_no = (Sybase.PowerBuilder.PBString) lc__params28[0];
        ls_cus_code = (Sybase.PowerBuilder.PBString) lc__params28[1];
        ls_cus_name = (Sybase.PowerBuilder.PBString) lc__params28[2];
        ls_courierno = (Sybase.PowerBuilder.PBString) lc__params28[3];
        ls_agentname = (Sybase.PowerBuilder.PBString) lc__params28[4];
        ls_orderno = (Sybase.PowerBuilder.PBString) lc__params28[5];
        ls_ref_no = (Sybase.PowerBuilder.PBString) lc__params28[6];
        // Commits on sqlca straight after the read, before the next step decides whether another
        // lookup is needed.
        Sybase.PowerBuilder.DB.PBSQL.Commit(((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
        
        // A blank cus_code after the agent_orderno lookup is the cue to try the same value as an
        // order_no instead.
        if ((bool) ((System.Boolean) (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_cus_code) | Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_cus_code) == new Sybase.PowerBuilder.PBString(""))))
        {
            IPBValue[] lc__params29 = new IPBValue[]{ls_order_no, ls_cus_code, ls_cus_name, ls_courierno, ls_agentname, ls_orderno, ls_ref_no};
            // Same columns and the same out-binding order as the first lookup; only the WHERE
            // column changes to order_no.
            Sybase.PowerBuilder.DB.PBSQL.Select(
            	((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, 
            	/* statement */ new Sybase.PowerBuilder.DB.DBStatement(
            		new Sybase.PowerBuilder.DB.DBStatement(
            			new System.String[]{
            				"select top (1)order_no,cus_code,cus_name,courierno,agent_name,agent_orderno,ref_no     from MsEMsDeliveryH with (nolock)where comp_code = ",
            				" and order_no = ",
            				" "}, 
            			new Sybase.PowerBuilder.IPBValue[]{
            				as_comp_code,
            				as_emsordernolist}), 
            		new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* order_no */ , 
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* cus_code */ , 
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* cus_name */ , 
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* courierno */ , 
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* agent_name */ , 
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* agent_orderno */ , 
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* ref_no */ }
            		), 
            	/* in bindings */ new Sybase.PowerBuilder.IPBValue[]{
            		as_comp_code,
            		as_emsordernolist}, 
            	/* out bindings */ lc__params29, 
            	/* types */ new Sybase.PowerBuilder.PBDataType[]{
            		Sybase.PowerBuilder.PBDataType.String,
            		Sybase.PowerBuilder.PBDataType.String,
            		Sybase.PowerBuilder.PBDataType.String,
            		Sybase.PowerBuilder.PBDataType.String,
            		Sybase.PowerBuilder.PBDataType.String,
            		Sybase.PowerBuilder.PBDataType.String,
            		Sybase.PowerBuilder.PBDataType.String}, 
            	c__webservice.GetCurrentApplication().sqlca);
            ls_order_no = (Sybase.PowerBuilder.PBString) lc__params29[0];
            ls_cus_code = (Sybase.PowerBuilder.PBString) lc__params29[1];
            ls_cus_name = (Sybase.PowerBuilder.PBString) lc__params29[2];
            ls_courierno = (Sybase.PowerBuilder.PBString) lc__params29[3];
            ls_agentname = (Sybase.PowerBuilder.PBString) lc__params29[4];
            ls_orderno = (Sybase.PowerBuilder.PBString) lc__params29[5];
            ls_ref_no = (Sybase.PowerBuilder.PBString) lc__params29[6];
            Sybase.PowerBuilder.DB.PBSQL.Commit(((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
        }
        
        // Still no cus_code, so the value is tried as a ref_no.
        if ((bool) ((System.Boolean) (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_cus_code) | Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_cus_code) == new Sybase.PowerBuilder.PBString(""))))
        {
            IPBValue[] lc__params30 = new IPBValue[]{ls_order_no, ls_cus_code, ls_cus_name, ls_courierno, ls_agentname, ls_orderno, ls_ref_no};
            Sybase.PowerBuilder.DB.PBSQL.Select(
            	((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, 
            	/* statement */ new Sybase.PowerBuilder.DB.DBStatement(
            		new Sybase.PowerBuilder.DB.DBStatement(
            			new System.String[]{
            				"select top (1)order_no,cus_code,cus_name,courierno,agent_name,agent_orderno,ref_no     from MsEMsDeliveryH with (nolock)where comp_code = ",
            				" and ref_no = ",
            				" "}, 
            			new Sybase.PowerBuilder.IPBValue[]{
            				as_comp_code,
            				as_emsordernolist}), 
            		new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* order_no */ , 
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* cus_code */ , 
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* cus_name */ , 
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* courierno */ , 
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* agent_name */ , 
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* agent_orderno */ , 
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* ref_no */ }
            		), 
            	/* in bindings */ new Sybase.PowerBuilder.IPBValue[]{
            		as_comp_code,
            		as_emsordernolist}, 
            	/* out bindings */ lc__params30, 
            	/* types */ new Sybase.PowerBuilder.PBDataType[]{
            		Sybase.PowerBuilder.PBDataType.String,
            		Sybase.PowerBuilder.PBDataType.String,
            		Sybase.PowerBuilder.PBDataType.String,
            		Sybase.PowerBuilder.PBDataType.String,
            		Sybase.PowerBuilder.PBDataType.String,
            		Sybase.PowerBuilder.PBDataType.String,
            		Sybase.PowerBuilder.PBDataType.String}, 
            	c__webservice.GetCurrentApplication().sqlca);
            ls_order_no = (Sybase.PowerBuilder.PBString) lc__params30[0];
            ls_cus_code = (Sybase.PowerBuilder.PBString) lc__params30[1];
            ls_cus_name = (Sybase.PowerBuilder.PBString) lc__params30[2];
            ls_courierno = (Sybase.PowerBuilder.PBString) lc__params30[3];
            ls_agentname = (Sybase.PowerBuilder.PBString) lc__params30[4];
            ls_orderno = (Sybase.PowerBuilder.PBString) lc__params30[5];
            ls_ref_no = (Sybase.PowerBuilder.PBString) lc__params30[6];
            Sybase.PowerBuilder.DB.PBSQL.Commit(((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
        }
        
        // Runs only if cus_code is still blank after the order_no and ref_no attempts. It issues
        // the same ref_no query as the block above.
        if ((bool) ((System.Boolean) (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_cus_code) | Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_cus_code) == new Sybase.PowerBuilder.PBString(""))))
        {
            IPBValue[] lc__params31 = new IPBValue[]{ls_order_no, ls_cus_code, ls_cus_name, ls_courierno, ls_agentname, ls_orderno, ls_ref_no};
            Sybase.PowerBuilder.DB.PBSQL.Select(
            	((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, 
            	/* statement */ new Sybase.PowerBuilder.DB.DBStatement(
            		new Sybase.PowerBuilder.DB.DBStatement(
            			new System.String[]{
            				"select top (1)order_no,cus_code,cus_name,courierno,agent_name,agent_orderno,ref_no     from MsEMsDeliveryH with (nolock)where comp_code = ",
            				" and ref_no = ",
            				" "}, 
            			new Sybase.PowerBuilder.IPBValue[]{
            				as_comp_code,
            				as_emsordernolist}), 
            		new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* order_no */ , 
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* cus_code */ , 
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* cus_name */ , 
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* courierno */ , 
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* agent_name */ , 
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* agent_orderno */ , 
            			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* ref_no */ }
            		), 
            	/* in bindings */ new Sybase.PowerBuilder.IPBValue[]{
            		as_comp_code,
            		as_emsordernolist}, 
            	/* out bindings */ lc__params31, 
            	/* types */ new Sybase.PowerBuilder.PBDataType[]{
            		Sybase.PowerBuilder.PBDataType.String,
            		Sybase.PowerBuilder.PBDataType.String,
            		Sybase.PowerBuilder.PBDataType.String,
            		Sybase.PowerBuilder.PBDataType.String,
            		Sybase.PowerBuilder.PBDataType.String,
            		Sybase.PowerBuilder.PBDataType.String,
            		Sybase.PowerBuilder.PBDataType.String}, 
            	c__webservice.GetCurrentApplication().sqlca);
            ls_order_no = (Sybase.PowerBuilder.PBString) lc__params31[0];
            ls_cus_code = (Sybase.PowerBuilder.PBString) lc__params31[1];
            ls_cus_name = (Sybase.PowerBuilder.PBString) lc__params31[2];
            ls_courierno = (Sybase.PowerBuilder.PBString) lc__params31[3];
            ls_agentname = (Sybase.PowerBuilder.PBString) lc__params31[4];
            ls_orderno = (Sybase.PowerBuilder.PBString) lc__params31[5];
            ls_ref_no = (Sybase.PowerBuilder.PBString) lc__params31[6];
            Sybase.PowerBuilder.DB.PBSQL.Commit(((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
        }
        
        // Normalises the list before it is split: each line feed becomes a comma and one trailing
        // comma is dropped.
        if ((bool) (Sybase.PowerBuilder.PBSystemFunctions.Len(as_emsordernolist) > new Sybase.PowerBuilder.PBInt(0)))
        {
            // Pos is 1-based and returns 0 when the character is absent, so the loop below runs
            // until no Char(10) is left. Only line feeds are converted; any other character stays
            // in place.
            ll_cnt = Sybase.PowerBuilder.PBSystemFunctions.Pos(as_emsordernolist, Sybase.PowerBuilder.PBSystemFunctions.Char(new Sybase.PowerBuilder.PBInt(10)));
            while ((bool) (!(ll_cnt <= new Sybase.PowerBuilder.PBInt(0))))
            {
                // Replaces exactly one character at the found position. A list "A\nB\n" becomes
                // "A,B," after two passes.
                as_emsordernolist = Sybase.PowerBuilder.PBSystemFunctions.Replace(as_emsordernolist, ll_cnt, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBString(","));
                ll_cnt = Sybase.PowerBuilder.PBSystemFunctions.Pos(as_emsordernolist, Sybase.PowerBuilder.PBSystemFunctions.Char(new Sybase.PowerBuilder.PBInt(10)));
            }
            // Trims the trailing comma left by a final line feed. "A,B," becomes "A,B", so
            // splitting does not yield an empty last token.
            if ((bool) (Sybase.PowerBuilder.PBSystemFunctions.Pos(as_emsordernolist, new Sybase.PowerBuilder.PBString(",")) > new Sybase.PowerBuilder.PBInt(0) & Sybase.PowerBuilder.PBSystemFunctions.Right(as_emsordernolist, new Sybase.PowerBuilder.PBInt(1)) == new Sybase.PowerBuilder.PBString(",")))
            {
                as_emsordernolist = Sybase.PowerBuilder.PBSystemFunctions.Left(as_emsordernolist, Sybase.PowerBuilder.PBSystemFunctions.Len(as_emsordernolist) - new Sybase.PowerBuilder.PBInt(1));
            }
            
            // Splits the comma list with f_parse into ls_detail, passed by ref. The completion
            // loop walks this array from index 1.
            f_parse(as_emsordernolist, new Sybase.PowerBuilder.PBString(","), ref ls_detail);
        }
        
        // Only the exact value "Y" records history; "N", the default, or any other value skips to
        // the OK return.
        if ((bool) (as_complete == new Sybase.PowerBuilder.PBString("Y")))
        {
            ll_r = new Sybase.PowerBuilder.PBInt(1);
            // The loop walks ls_detail from 1 through UpperBound. With one token it runs once;
            // with an empty array it does not run at all.
            while ((bool) (!(ll_r > Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ls_detail))))
            {
                // The current token is held in ls_ref_no. Slot 6 of the select below is never
                // copied back, so the history row stores the scanned token rather than the
                // header's ref_no.
                ls_ref_no = (Sybase.PowerBuilder.PBString) ls_detail[ll_r];
                // Unlike the earlier lookups, the out slots start from default values each pass
                // instead of the previous token's values.
                IPBValue[] lc__params32 = new IPBValue[]{Sybase.PowerBuilder.PBString.DefaultValue, Sybase.PowerBuilder.PBString.DefaultValue, Sybase.PowerBuilder.PBString.DefaultValue, Sybase.PowerBuilder.PBString.DefaultValue, Sybase.PowerBuilder.PBString.DefaultValue, Sybase.PowerBuilder.PBString.DefaultValue, Sybase.PowerBuilder.PBString.DefaultValue};
                // One query matches the token against agent_orderno, order_no or ref_no at once,
                // limited to the given company and to the first row.
                Sybase.PowerBuilder.DB.PBSQL.Select(
                	((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, 
                	/* statement */ new Sybase.PowerBuilder.DB.DBStatement(
                		new Sybase.PowerBuilder.DB.DBStatement(
                			new System.String[]{
                				"select top (1)order_no,cus_code,cus_name,courierno,agent_name,agent_orderno,ref_no     from MsEMsDeliveryH with (nolock)where comp_code = ",
                				" and (agent_orderno = ",
                				" or order_no = ",
                				" or ref_no = ",
                				") "}, 
                			new Sybase.PowerBuilder.IPBValue[]{
                				as_comp_code,
                				ls_ref_no,
                				ls_ref_no,
                				ls_ref_no}), 
                		new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
                			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* order_no */ , 
                			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* cus_code */ , 
                			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* cus_name */ , 
                			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* courierno */ , 
                			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* agent_name */ , 
                			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* agent_orderno */ , 
                			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) /* ref_no */ }
                		), 
                	/* in bindings */ new Sybase.PowerBuilder.IPBValue[]{
                		as_comp_code,
                		ls_ref_no,
                		ls_ref_no,
                		ls_ref_no}, 
                	/* out bindings */ lc__params32, 
                	/* types */ new Sybase.PowerBuilder.PBDataType[]{
                		Sybase.PowerBuilder.PBDataType.String,
                		Sybase.PowerBuilder.PBDataType.String,
                		Sybase.PowerBuilder.PBDataType.String,
                		Sybase.PowerBuilder.PBDataType.String,
                		Sybase.PowerBuilder.PBDataType.String,
                		Sybase.PowerBuilder.PBDataType.String,
                		Sybase.PowerBuilder.PBDataType.String}, 
                	c__webservice.GetCurrentApplication().sqlca);
                ls_order_no = (Sybase.PowerBuilder.PBString) lc__params32[0];
                ls_cus_code = (Sybase.PowerBuilder.PBString) lc__params32[1];
                ls_cus_name = (Sybase.PowerBuilder.PBString) lc__params32[2];
                ls_courierno = (Sybase.PowerBuilder.PBString) lc__params32[3];
                ls_agentname = (Sybase.PowerBuilder.PBString) lc__params32[4];
                ls_orderno = (Sybase.PowerBuilder.PBString) lc__params32[5];
                // A blank courier number falls back to the calling user. The same value then fills
                // both CourierNo and createuser in the insert.
                if ((bool) ((System.Boolean) (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_courierno) | Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_courierno) == new Sybase.PowerBuilder.PBString(""))))
                {
                    ls_courierno = as_userid;
                }
                
                // Fills the columns in order: company, order_no, the scanned token as ref_no,
                // customer code and name, courier, agent name, agent_orderno from ls_orderno,
                // courier again as createuser, and the shared timestamp. Type01 'EMSDELIVERY',
                // Type02 'OUT', the empty error fields and the remark are fixed literals.
                Sybase.PowerBuilder.DB.PBSQL.Insert(((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, /* statement */ new Sybase.PowerBuilder.DB.DBStatement(new System.String[]{"insert INTO SyEmsTrackingHistory (comp_code,Type01,Type02,order_no,ref_no,cus_code,   cus_name,CourierNo,agent_name,agent_orderno,error_code,error_name,remark,   createuser,createdatetime)   VALUES (",",'EMSDELIVERY','OUT',",",",",",",   ",",",",",",",",'','','出倉',",",",")"}, new Sybase.PowerBuilder.IPBValue[]{as_comp_code,
                	ls_order_no,
                	ls_ref_no,
                	ls_cus_code,
                	ls_cus_name,
                	ls_courierno,
                	ls_agentname,
                	ls_orderno,
                	ls_courierno,
                	ldt_datetime}), new Sybase.PowerBuilder.IPBValue[]{as_comp_code,
                	ls_order_no,
                	ls_ref_no,
                	ls_cus_code,
                	ls_cus_name,
                	ls_courierno,
                	ls_agentname,
                	ls_orderno,
                	ls_courierno,
                	ldt_datetime}, c__webservice.GetCurrentApplication().sqlca);
                // Commits each inserted row on its own, before the next token is looked up.
                Sybase.PowerBuilder.DB.PBSQL.Commit(((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
                // Moves to the next token; the loop ends once ll_r passes UpperBound(ls_detail).
                ll_r = ll_r + new Sybase.PowerBuilder.PBInt(1);
            }
            // The confirmation echoes the comma-joined list as normalised above. For example
            // "A\nB" input comes back with "A,B" inside the parentheses.
            return new Sybase.PowerBuilder.PBString("單號: (") + Sybase.PowerBuilder.PBSystemFunctions.String(as_emsordernolist) + new Sybase.PowerBuilder.PBString(") 出倉");
        }
        
        // Reached whenever as_complete is not "Y". No history row is written on this path, even
        // when a header was found.
        return new Sybase.PowerBuilder.PBString("OK --- OUT Warehouse Capture Unlock OK");
    }

}
