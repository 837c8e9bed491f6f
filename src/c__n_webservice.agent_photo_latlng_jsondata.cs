/*
 * Several PowerBuilder-runtime web functions connect the shared application transaction sqlca to
 * the database chosen by d through newconnectdb. They read order photos and user details, or write
 * a customer's coordinates, and return text. Queries only run through a datastore when
 * newconnectdb returns "1". SELECTs built by concatenation pass their quoted values through
 * of_escapesql, then become a grid datastore via SyntaxFromSQL and Retrieve. Photo rows leave as
 * datastore XML handed to wf_data. User details are turned into JSON by add_jsondata, which walks
 * the datastore's column objects and writes one item per row. The coordinate update uses embedded
 * SQL with bound values.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject {
    /// <summary>
    /// PBFunctionAttribute( name="logisticagentpodphoto", arguments={"string","string","string"},modifiers=PBModifier.Public, functionType=PBFunctionType.Function)
    /// </summary>
    [PBFunctionAttribute("logisticagentpodphoto", new string[] { "string", "string", "string" }, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString logisticagentpodphoto(PBString d, PBString comp, PBString sono) {
        // Returns the wf_data result for the XML of matching photo rows. Otherwise it returns text
        // starting "error: " when the connection result is not "1" or no rows come back.
        PBString ls_db = PBString.DefaultValue;
        PBString ls_string = PBString.DefaultValue;
        PBString ls_errors = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBLong ll_Results = PBLong.DefaultValue;
        PBDataStore lds_Sets = null;

        // A null or blank order number becomes an empty string, so the WHERE clause is always
        // built from a string value.
        if ( PBSystemFunctions.IsNull( sono ) || PBSystemFunctions.Trim( sono ) == new PBString("") ) {
            sono = new PBString("");
        }
        
        // The datastore is created before any branch, so the single DestroyObject at the end
        // releases it on every path.
        lds_Sets = (PBDataStore)CreateInstance( typeof(PBDataStore) );
        
        // The value "1" means the connection succeeded; any other value is kept and reported as
        // the error text.
        ls_db = newconnectdb<PBTransaction>( ref c__webservice.GetCurrentApplication().sqlca, d );
        
        // Both values are spliced into quoted SQL literals, so each passes through of_escapesql; a
        // company code O'X is sent as O''X.
        ls_sql = new PBString(" SELECT DISTINCT WebImagePath,OrderNo,OrderDate FROM v_apps_logisticorderphoto WITH (nolock) ") + 
        new PBString(" WHERE Comp_Code = '") + of_escapesql(comp) + 
        new PBString("' and OrderNo='") + of_escapesql(sono) + 
        new PBString("' ORDER BY OrderNo,OrderDate,WebImagePath ");
        if ( ls_db == new PBString("1") ) {
            
            // SyntaxFromSQL generates a grid DataWindow definition from the SELECT. Its error text
            // lands in ls_errors, which is not inspected; only the Retrieve count decides the
            // outcome.
            lds_Sets.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_errors));
            
            // SetTransObject has to follow Create, because Create replaces the definition that
            // Retrieve runs on.
            lds_Sets.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
            
            ll_Results = lds_Sets.Retrieve();
            // Zero rows and a failed retrieve (negative count) both end in the "no row return"
            // message.
            if ( ll_Results > new PBInt(0) ) {
                // The whole result set is serialized as XML and passed to wf_data with 3; whatever
                // wf_data returns becomes the function result.
                ls_string = lds_Sets.Describe(new PBString("datawindow.data.XML"));
                
                
                ls_db = wf_data(ls_string, (PBLong)new PBInt(3));
                
            } else {
                ls_db = new PBString("error: no row return");
            }
        } else {
            ls_db = new PBString("error: ") + ls_db;
        }
        ((IPBSession)PBSession.CurrentSession).DestroyObject( lds_Sets );
        return ls_db;
    }
    
    /// <summary>
    /// PBFunctionAttribute( name="logisticupdatelatlng", arguments={"string","string","string","string","string","string"},modifiers=PBModifier.Public, functionType=PBFunctionType.Function)
    /// </summary>
    [PBFunctionAttribute("logisticupdatelatlng", new string[] { "string", "string", "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.Function)]
    public virtual void logisticupdatelatlng(PBString d, PBString comp, PBString u, PBString cus, PBString lat, PBString lng) {
        // Nothing happens and nothing is returned in three cases: any argument is null or blank,
        // the connection fails, or either coordinate is not numeric.
        PBString ls_db = PBString.DefaultValue;
        if ( PBSystemFunctions.IsNull( d ) || PBSystemFunctions.Trim( d ) == new PBString("") ) {
            return ;
        }
        if ( PBSystemFunctions.IsNull( comp ) || PBSystemFunctions.Trim( comp ) == new PBString("") ) {
            return ;
        }
        if ( PBSystemFunctions.IsNull( u ) || PBSystemFunctions.Trim( u ) == new PBString("") ) {
            return ;
        }
        if ( PBSystemFunctions.IsNull( cus ) || PBSystemFunctions.Trim( cus ) == new PBString("") ) {
            return ;
        }
        if ( PBSystemFunctions.IsNull( lat ) || PBSystemFunctions.Trim( lat ) == new PBString("") ) {
            return ;
        }
        if ( PBSystemFunctions.IsNull( lng ) || PBSystemFunctions.Trim( lng ) == new PBString("") ) {
            return ;
        }
        // Coordinates are trimmed before the IsNumber test and before binding, so " 13.7 " is
        // accepted and stored as "13.7".
        lat = PBSystemFunctions.Trim( lat );
        lng = PBSystemFunctions.Trim( lng );
        
        ls_db = newconnectdb<PBTransaction>( ref c__webservice.GetCurrentApplication().sqlca, d );
        // Requiring IsNumber on both coordinates keeps non-numeric text out of col01 and col02.
        if ( ls_db == new PBString("1") && PBSystemFunctions.IsNumber( lat ) && PBSystemFunctions.IsNumber( lng ) ) {
            // The five text fragments interleave with the four bound values in order (lat, lng,
            // comp, cus), so values are passed as host variables, not concatenated text. Only the
            // customer's default address row (cus_type 'C', defaultv = 1) is changed.
            PBSQL.Update(((PBSessionBase)(PBSession.CurrentSession)).RTThis, new DBStatement(new string[5] { 
"update mscustmaddr set col01 = ", 
",col02 = ", 
"    where comp_code = ", 
" and cus_type ='C' and cust_code = ", 
" and defaultv = 1 " }, new IPBValue[4] { 
(IPBValue)lat, 
(IPBValue)lng, 
(IPBValue)comp, 
(IPBValue)cus }), new IPBValue[4] { (IPBValue)lat, (IPBValue)lng, (IPBValue)comp, (IPBValue)cus }, c__webservice.GetCurrentApplication().sqlca);
        }
    }
    
    /// <summary>
    /// PBFunctionAttribute( name="add_jsondata", arguments={"datastore"},modifiers=PBModifier.Public, functionType=PBFunctionType.Function)
    /// </summary>
    [PBFunctionAttribute("add_jsondata", new string[] { "datastore" }, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString add_jsondata(PBDataStore as_ds) {
        // Converts every row of a datastore into a JSON item of its char, numeric, date, time and
        // datetime columns and returns the formatted JSON, or a short message when there is
        // nothing to convert. Only the JSON path destroys the passed datastore, so after a JSON
        // result the caller must not use it.
        PBString ls_result = PBString.DefaultValue;
        PBString ls_string = PBString.DefaultValue;
        PBString ls_name = PBString.DefaultValue;
        PBString ls_describe = PBString.DefaultValue;
        PBString ls_rt = PBString.DefaultValue;
        PBString ls_data = PBString.DefaultValue;
        PBAny lany_value = PBAny.DefaultValue;
        PBString ls_coltype = PBString.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBArray ls_columns = new PBUnboundedStringArray();
        PBArray ls_coltypes = new PBUnboundedStringArray();
        PBArray ls_values = new PBUnboundedStringArray();
        PBLong ll_columns = PBLong.DefaultValue;
        PBLong ll_colcnt = PBLong.DefaultValue;
        PBDataStore ldb_ds = null;
        c__sailjson ic_json = null;
        c__sailjson ic_data = null;

        // Assigning from the still-empty ls_values starts both the name and type arrays empty
        // before they are filled in step.
        ls_columns.AssignFrom( ls_values );
        ls_coltypes.AssignFrom( ls_values );

        if ( PBSystemFunctions.IsNull( new PBAny((PBPowerObject)(PBDataStore)PBSystemFunctions.PBCheckNull((PBPowerObject)as_ds)) ) ) {
            return new PBString("no data");
        }
        if ( PBSystemFunctions.IsNull( new PBAny((PBPowerObject)(PBDataStore)PBSystemFunctions.PBCheckNull((PBPowerObject)as_ds)) ) ) {
            return new PBString("no data");
        }
        // A datastore with no rows returns "no data" before any JSON is built.
        if ( as_ds.RowCount() <= new PBInt(0) ) {
            return new PBString("no data");
        }
        // DataWindow.Objects lists the definition's objects separated by tabs and can include
        // non-column objects such as header text, which the loop filters out by type.
        ls_describe = PBSystemFunctions.Trim( as_ds.Describe(new PBString("DataWindow.Objects")) );
        ls_rt = as_ds.Describe(new PBString("datawindow.column.count"));
        if ( PBSystemFunctions.IsNull( ls_describe ) || PBSystemFunctions.Trim( ls_describe ) == new PBString("") ) {
            return new PBString("can not get datawindow object");
        }
        // column.count only serves as a sanity check; a blank or non-positive count returns an
        // error message.
        if ( PBSystemFunctions.IsNull( ls_rt ) || PBSystemFunctions.Trim( ls_rt ) == new PBString("") || PBSystemFunctions.Long( ls_rt ) <= new PBInt(0) ) {
            return new PBString("can not count datawindow object");
        }
        
        // A trailing tab makes the last name end with a separator like the others, so "a\tb"
        // becomes "a\tb\t".
        ls_describe = ls_describe + new PBString("\t");

        
        ldb_ds = (PBDataStore)CreateInstance( typeof(PBDataStore) );

        
        // From here ldb_ds refers to the caller's datastore, so every read below comes from as_ds.
        ldb_ds = as_ds;

        
        // Each pass reads the name before the first tab and cuts off that name and tab. For
        // "id\tname\t" (length 8, tab at 3), pass one reads "id" and keeps Right(8 - 3) =
        // "name\t". Pass two reads "name" and leaves "".
        while ( PBSystemFunctions.Pos( ls_describe, new PBString( "\t" ) ) > new PBInt(0) ) {
            
            ll_pos = PBSystemFunctions.Pos(ls_describe, new PBString("\t"));
                
            ls_name = PBSystemFunctions.Left(ls_describe, ll_pos - new PBInt(1));

            
            ls_string = ldb_ds.Describe(ls_name + new PBString(".type"));

            ls_rt = PBSystemFunctions.Lower(ls_string);
            // Only objects of type column are kept. A name that is blank or "!" (what Describe
            // returns for an unresolved attribute) is skipped.
            if ( ls_rt == new PBString("column") ) {
                
                ls_data = ldb_ds.Describe(ls_name + new PBString(".name"));
                if ( !(bool)( PBSystemFunctions.IsNull( ls_data ) || PBSystemFunctions.Trim( ls_data ) == new PBString("") || ls_data == new PBString("!") ) ) {
                    
                    ls_coltype = ldb_ds.Describe(ls_name + new PBString(".coltype"));
                    
                    // Name and coltype are appended together, so index i of ls_columns always
                    // matches index i of ls_coltypes.
                    ls_columns[ls_columns.Extend((int)(PBSystemFunctions.UpperBound(ls_columns) + new PBInt(1)))] = ls_data;                        
                    
                    ls_coltypes[ls_coltypes.Extend((int)(PBSystemFunctions.UpperBound(ls_coltypes) + new PBInt(1)))] = ls_coltype;                        
                }
            }            
            
            ls_describe = PBSystemFunctions.Right(ls_describe, PBSystemFunctions.Len(ls_describe) - ll_pos);
        }
            
            
        // ic_json is the root object; each row gets its own item from addarrayitem("data") and
        // receives that row's attributes.
        ic_json = (c__sailjson)CreateInstance( typeof(c__sailjson) );
        
        ll_colcnt = new PBInt(1);
        // ll_colcnt walks rows 1 to RowCount, and ll_columns walks the collected column names.
        while ( ll_colcnt <= ldb_ds.RowCount() ) {
            

            ic_data = (c__sailjson)ic_json.addarrayitem(new PBString("data"));
            
            ll_columns = new PBInt(1);
            while (ll_columns <= PBSystemFunctions.UpperBound(ls_columns)) {
                
                ls_name = (PBString)ls_columns[ll_columns];

                // Types are matched by substring of the lowercased coltype, so "char(40)" counts
                // as char. A coltype that matches none of the tests, such as real, adds no
                // attribute for that column.
                if ( PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString)(ls_coltypes[ll_columns])), new PBString("char")) > new PBInt(0) ) {
                    
                    lany_value = (PBAny)ldb_ds.GetItemString(ll_colcnt, ls_name);
                    // Null or all-blank strings are written as "", so every char column appears in
                    // the item even when empty.
                    if ( PBSystemFunctions.IsNull( lany_value ) || PBSystemFunctions.Trim( (PBString)lany_value ) == new PBString("") ) {
                        ic_data.setattribute(ls_name, new PBString(""));
                    } else {
                        ic_data.setattribute(ls_name, PBSystemFunctions.String( lany_value ));
                    }
                }
                // Coltypes containing decimal, long (including ulong) or int are all read with
                // GetItemDecimal; null and zero both become "0".
                if ( PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString)(ls_coltypes[ll_columns])), new PBString("decimal")) > new PBInt(0) || PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString)(ls_coltypes[ll_columns])), new PBString("long")) > new PBInt(0) || PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString)(ls_coltypes[ll_columns])), new PBString("int")) > new PBInt(0) ) {
                    
                    lany_value = (PBAny)ldb_ds.GetItemDecimal(ll_colcnt, ls_name);
                    if ( PBSystemFunctions.IsNull( lany_value ) || lany_value == (PBAny)new PBInt(0) ) {
                        ic_data.setattribute(ls_name, new PBString("0"));
                    } else {
                        ic_data.setattribute(ls_name, PBSystemFunctions.String( lany_value ));
                    }
                }
                // datetime is tested first because its coltype contains both "date" and "time";
                // the else keeps it out of those branches. A null value, or one not after the
                // cutoff built with Date and Time, is written as "".
                if ( PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString)(ls_coltypes[ll_columns])), new PBString("datetime")) > new PBInt(0) ) {
                    
                    lany_value = (PBAny)ldb_ds.GetItemString(ll_colcnt, ls_name);
                    if ( PBSystemFunctions.IsNull( lany_value ) || PBSystemFunctions.DateTime( lany_value ) <= PBSystemFunctions.DateTime( PBSystemFunctions.Date((PBAny)(new PBInt(2000) - new PBInt(1) - new PBInt(1))), PBSystemFunctions.Time((PBAny)new PBTime(new PBString("00:00:00"))) ) ) {
                        ic_data.setattribute(ls_name, new PBString(""));
                    } else {
                        ic_data.setattribute(ls_name, PBSystemFunctions.String( lany_value ));
                    }
                } else {
                    // A date that is null or not after the cutoff date gets the placeholder
                    // "1900/01/01" instead of an empty string.
                    if ( PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString)(ls_coltypes[ll_columns])), new PBString("date")) > new PBInt(0) ) {
                        
                        lany_value = (PBAny)ldb_ds.GetItemString(ll_colcnt, ls_name);
                        if ( PBSystemFunctions.IsNull( lany_value ) || PBSystemFunctions.Date( lany_value ) <= PBSystemFunctions.Date((PBAny)(new PBInt(2000) - new PBInt(1) - new PBInt(1))) ) {
                            ic_data.setattribute(ls_name, new PBString("1900/01/01"));
                        } else {
                            ic_data.setattribute(ls_name, PBSystemFunctions.String( lany_value ));
                        }
                    }
                    // This test is independent of the date test, so any coltype containing "time",
                    // such as timestamp, lands here. Null values and times up to 00:00:01 become
                    // "00:00:00".
                    if ( PBSystemFunctions.Pos(PBSystemFunctions.Lower((PBString)(ls_coltypes[ll_columns])), new PBString("time")) > new PBInt(0) ) {
                        
                        lany_value = (PBAny)ldb_ds.GetItemString(ll_colcnt, ls_name);
                        if ( PBSystemFunctions.IsNull( lany_value ) || PBSystemFunctions.Time( lany_value ) <= PBSystemFunctions.Time((PBAny)new PBTime(new PBString("00:00:01"))) ) {
                            ic_data.setattribute(ls_name, new PBString("00:00:00"));
                        } else {
                            ic_data.setattribute(ls_name, PBSystemFunctions.String( lany_value ));
                        }                            
                    }
                }
                ll_columns += 1;
            }
            ll_colcnt += 1;
        }


        // The root object is formatted into the result before the JSON object and the caller's
        // datastore are destroyed.
        ls_result = ic_json.getformatjson(new PBString(""));

        ((IPBSession)PBSession.CurrentSession).DestroyObject( ic_json );
        ((IPBSession)PBSession.CurrentSession).DestroyObject( ldb_ds );
        ((IPBSession)PBSession.CurrentSession).DestroyObject( as_ds );
        return ls_result;
    }
    
    /// <summary>
    /// PBFunctionAttribute( name="json_getloginuserinfo", arguments={"string","string","string","string"},modifiers=PBModifier.Public, functionType=PBFunctionType.Function)
    /// </summary>
    [PBFunctionAttribute("json_getloginuserinfo", new string[] { "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString json_getloginuserinfo(PBString d, PBString comp, PBString u, PBString p) {
        // Returns user details as JSON from add_jsondata. If the retrieve finds nothing it returns
        // "nodata: " plus the connection result; if the connection fails it returns "error: " plus
        // that result.
        PBString ls_db = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBString ls_error = PBString.DefaultValue;
        PBLong ll_pcnt = PBLong.DefaultValue;
        PBDataStore lds_ds = null;
        PBLong ll_Results = PBLong.DefaultValue;
        
        lds_ds = (PBDataStore)CreateInstance( typeof(PBDataStore) );
        ls_db = newconnectdb<PBTransaction>( ref c__webservice.GetCurrentApplication().sqlca, d );

        // The count is written into lv_outputs[0] by the embedded SELECT and copied back into
        // ll_pcnt afterwards.
        IPBValue[] lv_outputs = new IPBValue[1] { (IPBValue)(object)ll_pcnt };
        // This runs before the connection result is checked and counts customers in company comp
        // whose code equals u (cus_type 'C').
        PBSQL.Select(((PBSessionBase)(PBSession.CurrentSession)).RTThis, new DBStatement(new DBStatement(new string[3] { "select distinct Top (1)count (cus_code) from mscust with (nolock)where comp_code = ", " and cus_type ='C' and cus_code = ", " " }, new IPBValue[2] { (IPBValue)comp, (IPBValue)u }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[2] { (IPBValue)comp, (IPBValue)u }, lv_outputs, new PBDataType[1] { (PBDataType)PBDataType.Long }, c__webservice.GetCurrentApplication().sqlca);
        ll_pcnt = (PBLong)(object)lv_outputs[0];
        PBSQL.Commit(((PBSessionBase)(PBSession.CurrentSession)).RTThis, c__webservice.GetCurrentApplication().sqlca);
        
        // A login id that matches no customer code (count null or 0), or "admin" in any letter
        // case, is looked up by UserId. Otherwise u is taken as a customer code and one row is
        // read by Cus_Code.
        if ( PBSystemFunctions.IsNull( ll_pcnt ) || ll_pcnt <= new PBInt(0) || PBSystemFunctions.Lower(u) == new PBString("admin") ) {
            ls_sql = new PBString(" SELECT FullName,GroupName,Warehouse,DefaultLang,Department,Email,Cus_NameE FROM v_apps_selectuserinfo WITH (NOLOCK) where Comp_Code='") + 
            of_escapesql(comp) + 
            new PBString("' and UserId='") + 
            of_escapesql(u) + 
            new PBString("'  ");
        } else {
            ls_sql = new PBString(" SELECT DISTINCT Top (1) FullName,GroupName,Warehouse,DefaultLang,Department,Email" + "" + ",Cus_NameE FROM v_apps_selectuserinfo WITH (NOLOCK) where Comp_Code='") + 
            of_escapesql(comp) + 
            new PBString("' and Cus_Code='") + 
            of_escapesql(u) + 
            new PBString("' ");
        }
        if ( ls_db == new PBString("1") ) {
            

            lds_ds.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_error));
            lds_ds.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
            
            ll_Results = lds_ds.Retrieve();

            // On success add_jsondata destroys lds_ds itself and returns the JSON text.
            if ( ll_Results > new PBInt(0) ) {
                ls_db = add_jsondata(lds_ds);                
            } else {
                // ls_db still holds "1" here, so the message reads "nodata: 1".
                ls_db = new PBString("nodata: ") + ls_db;
            }
        } else {
            ls_db = new PBString("error: ") + ls_db;
        }

        ((IPBSession)PBSession.CurrentSession).DestroyObject( lds_ds );
        return ls_db;
    }

    /// <summary>
    /// Doubles every single quote so the value can sit inside a '...' SQL literal; a null value
    /// comes back unchanged.
    /// </summary>
    private PBString of_escapesql(PBString as_value) {
        PBString ls_value = PBString.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        if ( PBSystemFunctions.IsNull( as_value ) ) {
            return as_value;
        }
        ls_value = as_value;
        ll_pos = PBSystemFunctions.Pos(ls_value, new PBString("'"));
        while ( ll_pos > new PBInt(0) ) {
            ls_value = PBSystemFunctions.Replace(ls_value, ll_pos, (PBLong)new PBInt(1), new PBString("''"));
            // The search resumes two characters on, past the pair just written, so inserted quotes
            // are never matched again. "a'b'" becomes "a''b''" after two passes.
            ll_pos = PBSystemFunctions.Pos(ls_value, new PBString("'"), ll_pos + new PBInt(2));
        }
        return ls_value;
    }
}
