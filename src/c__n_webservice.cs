/*
 * Gives a PowerBuilder non-visual object its callable functions, which fall into four groups. Two
 * wrappers pass PowerBuilder values to crypt32's binary/string conversion calls and copy the
 * results back. Two routines set up a transaction object and connect it. Insert and delete
 * routines each run one dynamic statement on the application's shared sqlca. A query loads rows
 * into a datastore and flattens its XML into a run of <string> elements through wf_data. The
 * shared state is the application object: its sqlca, its dt_demodate cutoff and its
 * FreeDBLibraries flag. The database routines go on only when the connect routine returns the
 * literal "1".
 */
#pragma warning disable 109

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroup(@"n_webservice", PBGroupType.UserObject, @"", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, @"webservice")]
public partial class c__n_webservice: Sybase.PowerBuilder.PBNonVisualObject 
{
    /// <summary>
    /// Raw import of CryptBinaryToStringA; callers go through the cryptbinarytostring wrapper,
    /// which converts PowerBuilder types to these CLR types.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1060:MovePInvokesToNativeMethodsClass", Justification = "Generated code gets PInvoke methods from classes in the local file")]
    [DllImport("crypt32.dll", EntryPoint = "CryptBinaryToStringA", CharSet = CharSet.Ansi)]
    public extern static short __PBExternal_cryptbinarytostring( byte[] pbbinary,  uint cbbinary,  uint dwflags,  System.Text.StringBuilder pszstring,  ref uint pcchstring);
    /// <summary>
    /// Raw import of CryptStringToBinaryA; the blob buffer is marked In/Out so bytes written by the
    /// native call reach the managed array.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1060:MovePInvokesToNativeMethodsClass", Justification = "Generated code gets PInvoke methods from classes in the local file")]
    [DllImport("crypt32.dll", EntryPoint = "CryptStringToBinaryA", CharSet = CharSet.Ansi)]
    public extern static short __PBExternal_cryptstringtobinary( string pszstring,  uint cchstring,  uint dwflags,  [System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.OutAttribute] byte[] pbbinary,  ref uint pcbbinary,  ref uint pdwskip,  ref uint pdwflags);


    /// <summary>
    /// Copies each PowerBuilder argument into a CLR local, calls CryptBinaryToStringA, then copies
    /// the string and length back through the ref parameters. A zero native result becomes False
    /// and any other value True. A missing DLL or entry point is turned into a PowerBuilder runtime
    /// error.
    /// </summary>
    [PBFunction(@"cryptbinarytostring", new string[] {@"blob",@"ulong",@"ulong",@"ref string",@"ref ulong"}, PBModifier.Public, PBFunctionType.Local, @"crypt32.dll")]
    public virtual Sybase.PowerBuilder.PBBoolean cryptbinarytostring( Sybase.PowerBuilder.PBBlob pbbinary,  Sybase.PowerBuilder.PBULong cbbinary,  Sybase.PowerBuilder.PBULong dwflags,  ref  Sybase.PowerBuilder.PBString pszstring,  ref  Sybase.PowerBuilder.PBULong pcchstring)
    {
        try 
        {
            byte[] __cs_pbbinary = (byte[])pbbinary;
            uint __cs_cbbinary = (uint)cbbinary;
            uint __cs_dwflags = (uint)dwflags;
            System.Text.StringBuilder __cs_pszstring;
                 // A null PowerBuilder string is passed as a null buffer, so no text is copied
                 // back and only pcchstring returns updated.
                 if (pszstring.Null)
                __cs_pszstring = null;
            else
            {
                // The buffer's capacity comes from the current length of pszstring, so the caller
                // must pre-size that string to hold the output.
                __cs_pszstring = new System.Text.StringBuilder(pszstring.Length);
                __cs_pszstring.Append((string)pszstring);
            }
            uint __cs_pcchstring = (uint)pcchstring;
            short returnCode = __PBExternal_cryptbinarytostring( __cs_pbbinary,  __cs_cbbinary,  __cs_dwflags,  __cs_pszstring, ref __cs_pcchstring);
            // Copied back only when a buffer was passed; with a null input pszstring stays null.
            if (__cs_pszstring != null)
                pszstring = (PBString)__cs_pszstring.ToString();
            pcchstring = (PBULong)__cs_pcchstring;
            return returnCode == (short)0 ? PBBoolean.False : PBBoolean.True;
        }
        catch (System.DllNotFoundException e)
        {
            PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.DLLNotFound, new object[] { "crypt32.dll" });
        }
        catch (System.EntryPointNotFoundException e)
        {
            PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.FunctionE_xx_NotFoundInDLL_yy, new object[] { "CryptBinaryToStringA;Ansi" });
        }
        // Reached only if PBRuntimeError.Throw returns instead of throwing; the caller then gets
        // the default PBBoolean.
        return (PBBoolean) default;
    }

    /// <summary>
    /// Uses the same pattern as cryptbinarytostring: the string goes in by value, while the blob
    /// and the three counters go through locals and are written back after the call.
    /// </summary>
    [PBFunction(@"cryptstringtobinary", new string[] {@"string",@"ulong",@"ulong",@"ref blob",@"ref ulong",@"ref ulong",@"ref ulong"}, PBModifier.Public, PBFunctionType.Local, @"crypt32.dll")]
    public virtual Sybase.PowerBuilder.PBBoolean cryptstringtobinary( Sybase.PowerBuilder.PBString pszstring,  Sybase.PowerBuilder.PBULong cchstring,  Sybase.PowerBuilder.PBULong dwflags,  ref  Sybase.PowerBuilder.PBBlob pbbinary,  ref  Sybase.PowerBuilder.PBULong pcbbinary,  ref  Sybase.PowerBuilder.PBULong pdwskip,  ref  Sybase.PowerBuilder.PBULong pdwflags)
    {
        try 
        {
            string __cs_pszstring = (string)pszstring;
            uint __cs_cchstring = (uint)cchstring;
            uint __cs_dwflags = (uint)dwflags;
            // The blob's existing byte array is the output buffer, so the caller must size the
            // blob before calling.
            byte[] __cs_pbbinary = (byte[])pbbinary;
            uint __cs_pcbbinary = (uint)pcbbinary;
            uint __cs_pdwskip = (uint)pdwskip;
            uint __cs_pdwflags = (uint)pdwflags;
            short returnCode = __PBExternal_cryptstringtobinary( __cs_pszstring,  __cs_cchstring,  __cs_dwflags,  __cs_pbbinary, ref __cs_pcbbinary, ref __cs_pdwskip, ref __cs_pdwflags);
            // Reassigns the blob from the same array so the bytes written by the native call
            // become visible to the caller.
            pbbinary = (PBBlob)__cs_pbbinary;
            pcbbinary = (PBULong)__cs_pcbbinary;
            pdwskip = (PBULong)__cs_pdwskip;
            pdwflags = (PBULong)__cs_pdwflags;
            return returnCode == (short)0 ? PBBoolean.False : PBBoolean.True;
        }
        catch (System.DllNotFoundException e)
        {
            PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.DLLNotFound, new object[] { "crypt32.dll" });
        }
        catch (System.EntryPointNotFoundException e)
        {
            PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.FunctionE_xx_NotFoundInDLL_yy, new object[] { "CryptStringToBinaryA;Ansi" });
        }
        return (PBBoolean) default;
    }

    /// <summary>
    /// Configures the given transaction and connects it. Returns "1" on success, the driver's error
    /// text on failure, or "error: " once the date cutoff has passed.
    /// </summary>
    [PBFunction(@"connectdb", new string[] {@"ref transaction"}, PBModifier.Public, PBFunctionType.Public, @"")]
    public virtual PBString connectdb<T0>(
        ref T0 atr_1)where T0: Sybase.PowerBuilder.PBTransaction 
    {
        // ==================================================================
        // Script Start
        // ==================================================================
		if( PBSystemFunctions.Date((PBAny)(PBSystemFunctions.Today())) > ((c__webservice) c__webservice.GetCurrentApplication()).dt_demodate )
		{
			// Once today's date is past the application's dt_demodate, no connection is attempted
			// and callers get a value other than "1".
			return (PBString)"error: ";
		}

		atr_1.DBMS = (PBString)"ADO.Net";
		atr_1.DBMS = (PBString)"OLE DB";
		// Credentials come from the LOGPASS and LOGID configuration settings; server, database and
		// provider parameters are fixed in code.
		atr_1.LogPass = (PBString)PBSystemFunctions.GetConfigSetting((PBString)"LOGPASS");
		atr_1.LogID = (PBString)PBSystemFunctions.GetConfigSetting((PBString)"LOGID");
		// AutoCommit stays off after connecting; insertcargoinfo and deletecargoinfo switch it on
		// only around their single statement.
		atr_1.AutoCommit = (PBBoolean)false;
		atr_1.ServerName = (PBString)"dbserver.example";
		atr_1.Database = (PBString)"JALVEVAN";
		atr_1.DBParm = (PBString)" PROVIDER='SQLOLEDB',SQLCACHE='25',DATASOURCE='dbserver.example',PROVIDERSTRING='database=JALVEVAN' ";
		// Connects the transaction; the outcome is read back from SQLCode, where 0 means success.
		Sybase.PowerBuilder.DB.PBSQL.Start(((PBSessionBase) PBSession.CurrentSession).RTThis,  atr_1, ((c__webservice) c__webservice.GetCurrentApplication()).FreeDBLibraries);
		if( atr_1.SQLCode != (PBLong)0 )
		{
			
			// Callers tell this error text from success only because it is not "1".
			return atr_1.SQLErrText;
		}
		else
		{
			return new PBString("1");
		}
    }

    /// <summary>
    /// Inserts one name/number pair through the shared sqlca and returns whether the statement ran
    /// without a negative SQLCode.
    /// </summary>
    [PBFunction(@"insertcargoinfo", new string[] {@"string",@"string"}, PBModifier.Public, PBFunctionType.Public, @"")]
    public virtual PBBoolean insertcargoinfo(
        PBString cname,
        PBString cnum
        )
    {
          PBString ls_conn = PBString.DefaultValue;
          PBString ls_sql = PBString.DefaultValue;
        // ==================================================================
        // Script Start
        // ==================================================================
		if ((PBBoolean)(PBSystemFunctions.IsNull((PBAny)(cname))||PBSystemFunctions.Trim((PBString)cname) == (PBString)"") )
		{
			return new PBBoolean(false);
		}
		// Only null is rejected for cnum; an empty or blank number is accepted, unlike cname.
		if ((PBBoolean)(PBSystemFunctions.IsNull((PBAny)(cnum))) )
		{
			return new PBBoolean(false);
		}
		// Connects the application's shared sqlca on every call, so the statement runs on that
		// global transaction.
		ls_conn = this.connectdb(ref ((c__webservice) c__webservice.GetCurrentApplication()).sqlca );
		// Single quotes in both values are doubled before embedding, so an input ab'c becomes
		// 'ab''c' inside the literal.
		ls_sql = (PBString)" insert into C (Cname,Cnum) values ('"+(PBString)((string)cname).Replace("'", "''")+new PBString("','")+(PBString)((string)cnum).Replace("'", "''")+new PBString("')");
		if( ls_conn == (PBString)"1" )
		{
			((c__webservice) c__webservice.GetCurrentApplication()).sqlca.AutoCommit = (PBBoolean)true;
			// AutoCommit is on only for this statement, so it commits at once; it is then set back
			// off, leaving sqlca as connectdb set it.
			Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(((PBSessionBase) PBSession.CurrentSession).RTThis, ls_sql.Value ,((c__webservice) c__webservice.GetCurrentApplication()).sqlca );
			// Any non-negative SQLCode counts as success, so 100 (no row affected) also returns
			// true; only negative codes return false.
			PBBoolean lb_ok = (PBBoolean)(((c__webservice) c__webservice.GetCurrentApplication()).sqlca.SQLCode >= (PBLong)0);
			((c__webservice) c__webservice.GetCurrentApplication()).sqlca.AutoCommit = (PBBoolean)false;
			return lb_ok;
		}
		// Reached when connectdb returned anything other than "1", including the date-cutoff
		// message.
		return new PBBoolean(false);

    }

    /// <summary>
    /// Deletes rows by key through the shared sqlca, using the same connect, AutoCommit toggle and
    /// SQLCode test as insertcargoinfo.
    /// </summary>
    [PBFunction(@"deletecargoinfo", new string[] {@"string"}, PBModifier.Public, PBFunctionType.Public, @"")]
    public virtual PBBoolean deletecargoinfo(
        PBString cno
        )
    {
          PBString ls_conn = PBString.DefaultValue;
          PBString ls_sql = PBString.DefaultValue;
        // ==================================================================
        // Script Start
        // ==================================================================
		if ((PBBoolean)(PBSystemFunctions.IsNull((PBAny)(cno))||PBSystemFunctions.Trim((PBString)cno) == (PBString)"") )
		{
			return new PBBoolean(false);
		}

		ls_conn = this.connectdb(ref ((c__webservice) c__webservice.GetCurrentApplication()).sqlca );
		// The key is quote-doubled and embedded as a string literal; an input of 12 gives WHERE
		// Cno='12'.
		ls_sql = (PBString)" DELETE FROM C WHERE Cno='"+(PBString)((string)cno).Replace("'", "''")+new PBString("' ");
		if( ls_conn == (PBString)"1" )
		{
			((c__webservice) c__webservice.GetCurrentApplication()).sqlca.AutoCommit = (PBBoolean)true;
			Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(((PBSessionBase) PBSession.CurrentSession).RTThis, ls_sql.Value ,((c__webservice) c__webservice.GetCurrentApplication()).sqlca );
			// A delete that matches no row still leaves SQLCode non-negative and so reports true.
			PBBoolean lb_ok = (PBBoolean)(((c__webservice) c__webservice.GetCurrentApplication()).sqlca.SQLCode >= (PBLong)0);
			((c__webservice) c__webservice.GetCurrentApplication()).sqlca.AutoCommit = (PBBoolean)false;
			return lb_ok;
		}
		return new PBBoolean(false);
    }

    /// <summary>
    /// Scans DataWindow XML text forward with Pos/Left/Right, pulling each column value of each
    /// &lt;data_row&gt; and wrapping it as &lt;string&gt;value&lt;/string&gt;. ls_col must match
    /// the number of columns per row.
    /// </summary>
    [PBFunction(@"wf_data", new string[] {@"string",@"long"}, PBModifier.Public, PBFunctionType.Public, @"")]
    public virtual PBString wf_data(
        PBString ls_data,
        PBLong ls_col
        )
    {
          PBString ls_old = PBString.DefaultValue;
          PBString ls_sub = PBString.DefaultValue;
          PBString ls_ret = PBString.DefaultValue;
          PBString ls_tp = PBString.DefaultValue;
          PBLong ls_tmp = PBLong.DefaultValue;
          PBLong ls_i = PBLong.DefaultValue;
        // ==================================================================
        // Script Start
        // ==================================================================
		ls_data = (PBString)PBSystemFunctions.Left((PBString)ls_data,(PBLong)PBSystemFunctions.Len((PBString)(ls_data)) -((PBLong)18) );
		ls_old = ls_data;

		ls_ret = (PBString)"";

		// The outer loop always runs 500 passes, each taking one <data_row> and its ls_col values.
		// Passes change nothing once neither <data_row> nor a closing tag remains.
		for( ls_tmp = (PBLong)1; ls_tmp <= (PBLong)500; ls_tmp += (PBLong)1 )
		{
			for( ls_i = (PBLong)1; ls_i <= (PBLong)ls_col; ls_i += (PBLong)1 )
			{
				if( ls_i == (PBLong)1 )
				{
					if( PBSystemFunctions.Pos((PBString)(ls_data),(PBString)"<data_row>") > (PBLong)0 )
					{
						// Keeps everything after the <data_row> tag: with the tag at position p,
						// Len - (p + 9) characters remain, dropping characters 1 through p + 9. So
						// '<data_row><Code>A1</Code>' becomes '<Code>A1</Code>'.
						ls_data = (PBString)PBSystemFunctions.Right((PBString)ls_data,(PBLong)PBSystemFunctions.Len((PBString)(ls_data)) -((PBLong)PBSystemFunctions.Pos((PBString)(ls_data),(PBString)"<data_row>")+(PBLong)9) );
						if( PBSystemFunctions.Pos((PBString)(ls_data),(PBString)"</") > (PBLong)0 )
						{
							// Text up to the first closing tag, e.g. '<Code>A1'; ls_sub keeps what
							// follows its first '>', giving 'A1'.
							ls_old = (PBString)PBSystemFunctions.Left((PBString)ls_data,(PBLong)PBSystemFunctions.Pos((PBString)(ls_data),(PBString)"</")-(PBLong)1 );
							ls_sub = (PBString)PBSystemFunctions.Right((PBString)ls_old,(PBLong)PBSystemFunctions.Len((PBString)(ls_old)) -PBSystemFunctions.Pos((PBString)(ls_old),(PBString)">") );
							// The first value starts the result and later values are appended;
							// Trim removes whitespace such as indentation between tags.
							if( (PBSystemFunctions.IsNull((PBAny)(ls_ret))||(PBString)PBSystemFunctions.Trim((PBString)ls_ret) == (PBString)"") )
							{
								ls_ret = (PBString)PBSystemFunctions.Trim((PBString)((PBString)"<string>"+PBSystemFunctions.Trim((PBString)ls_sub)+(PBString)"</string>"));
							}
							else
							{
								ls_ret = (PBString)PBSystemFunctions.Trim((PBString)(ls_ret)+(PBString)"<string>"+PBSystemFunctions.Trim((PBString)ls_sub)+(PBString)"</string>");
							}
						}
					}
				}
				else
				{
					if( PBSystemFunctions.Pos((PBString)(ls_data),(PBString)"</") > (PBLong)0 )
					{
						// Cuts through the '/' of the next '</', so
						// '<Code>A1</Code><Desc>Widget</Desc>' becomes 'Code><Desc>Widget</Desc>'.
						ls_data = (PBString)PBSystemFunctions.Right((PBString)ls_data,(PBLong)PBSystemFunctions.Len((PBString)(ls_data)) -((PBLong)PBSystemFunctions.Pos((PBString)(ls_data),(PBString)"</")+(PBLong)1) );
						// ls_old becomes 'Code><Desc>Widget'. ls_sub drops through the first '>'
						// to give '<Desc>Widget', and ls_tp drops through the next '>' to give
						// 'Widget'.
						ls_old = (PBString)PBSystemFunctions.Left((PBString)ls_data,(PBLong)PBSystemFunctions.Pos((PBString)(ls_data),(PBString)"</")-(PBLong)1 );
						ls_sub = (PBString)PBSystemFunctions.Right((PBString)ls_old,(PBLong)PBSystemFunctions.Len((PBString)(ls_old)) -PBSystemFunctions.Pos((PBString)(ls_old),(PBString)">") );
						ls_tp = (PBString)PBSystemFunctions.Right((PBString)ls_sub,(PBLong)PBSystemFunctions.Len((PBString)(ls_sub)) -PBSystemFunctions.Pos((PBString)(ls_sub),(PBString)">") );
						if( (PBSystemFunctions.IsNull((PBAny)(ls_ret))||(PBString)PBSystemFunctions.Trim((PBString)ls_ret) == (PBString)"") )
						{
							ls_ret = (PBString)PBSystemFunctions.Trim((PBString)((PBString)"<string>"+PBSystemFunctions.Trim((PBString)ls_tp)+(PBString)"</string>"));
						}
						else
						{
							ls_ret = (PBString)PBSystemFunctions.Trim((PBString)(ls_ret)+(PBString)"<string>"+PBSystemFunctions.Trim((PBString)ls_tp)+(PBString)"</string>");
						}
					}
				}
			}
		}
		// With one column the whole result is kept; otherwise the last 17 characters are removed.
		// Either way the text then goes through wf_replace_str twice, first with &amp; and &, then
		// with &quot; and a double quote.
		if( ls_col == (PBLong)1 )
		{
			return wf_replace_str(wf_replace_str((PBString)PBSystemFunctions.Left((PBString)ls_ret,(PBLong)PBSystemFunctions.Len((PBString)(ls_ret)) -((PBLong)0) ),(PBString)"&amp;",(PBString)"&"),(PBString)"&quot;",(PBString)"\"");

		}
		else
		{
			return wf_replace_str(wf_replace_str((PBString)PBSystemFunctions.Left((PBString)ls_ret,(PBLong)PBSystemFunctions.Len((PBString)(ls_ret)) -((PBLong)17) ),(PBString)"&amp;",(PBString)"&"),(PBString)"&quot;",(PBString)"\"");
		}

    }

    /// <summary>
    /// Connects, builds a grid datastore from a fixed SELECT, retrieves it and returns wf_data's
    /// flattened XML, or a string starting with "error: ".
    /// </summary>
    [PBFunction(@"selectallcargoinfor", new string[] {}, PBModifier.Public, PBFunctionType.Public, @"")]
    public virtual PBString selectallcargoinfor()
    {
          PBString ls_ret = PBString.DefaultValue;
          PBString ls_dsX = PBString.DefaultValue;
          PBString errors = PBString.DefaultValue;
          PBString ls_sqlS = PBString.DefaultValue;
          PBLong ll_rtn = PBLong.DefaultValue;
          Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ldw_1 = null;
        // ==================================================================
        // Script Start
        // ==================================================================
		ldw_1 = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)(object)CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore), new object[0]);

		// The connection result doubles as the return value and gets an "error: " prefix on
		// failure.
		ls_ret = connectdb(ref ((c__webservice) c__webservice.GetCurrentApplication()).sqlca );
		// Selects at most 50 rows and exactly five columns, which is why wf_data is later called
		// with 5.
		ls_sqlS = (PBString)" select Top (50) ProductCode,PDesc,Unit,Cost,PriceS from StkPInf with (nolock) where comp_code='LORDERIO' ";
		if( ls_ret == (PBString)"1" )
		{
			((c__webservice) c__webservice.GetCurrentApplication()).sqlca.AutoCommit = (PBBoolean)false;
			// SyntaxFromSQL needs the connected sqlca, so the datastore is created only after the
			// connection check.
			ldw_1.Create(((c__webservice) c__webservice.GetCurrentApplication()).sqlca.SyntaxFromSQL((PBString)ls_sqlS,(PBString)"style(type=grid),column(font.facename='arial',font.size=60))",ref errors) );
			((c__webservice) c__webservice.GetCurrentApplication()).sqlca.AutoCommit = (PBBoolean)false;
			// The datastore must be bound to sqlca before Retrieve, which returns the row count,
			// or -1 on error.
			ldw_1.SetTransObject(((c__webservice) c__webservice.GetCurrentApplication()).sqlca);
			ll_rtn = ldw_1.Retrieve();
			if( ll_rtn > (PBLong)0 )
			{
				// Exports the retrieved rows as XML text for wf_data to scan for <data_row>
				// blocks.
				ls_dsX = ldw_1.Describe((PBString)"datawindow.data.XML");
				ls_ret = wf_data((PBString)ls_dsX,(PBLong)5);
			}
			else
			{
				// Zero rows and a failed retrieve both end here.
				ls_ret = (PBString)"error: no row return";
			}
		}
		else
		{
			// After the date cutoff connectdb returns "error: ", so this gives "error: error: ".
			ls_ret = (PBString)"error: " + ls_ret;
		}
		
		((IPBSession) PBSession.CurrentSession).DestroyObject((object)ldw_1);
		// Every branch reaches the destroy above, so the datastore is freed before returning.
		return ls_ret;
    }

    /// <summary>
    /// Passes the three arguments unchanged to f_send_email and returns its result.
    /// </summary>
    [PBFunction(@"sendemail", new string[] {@"string",@"string",@"string"}, PBModifier.Public, PBFunctionType.Public, @"")]
    public virtual PBBoolean sendemail(
        PBString sendto,
        PBString subject,
        PBString body
        )
    {
        // ==================================================================
        // PowerScript Converted
        // ==================================================================
        return c__f_send_email.f_send_email(
            sendto, subject, body);
    }

    /// <summary>
    /// Formats today's date as a four-digit year, two-digit month and two-digit day joined by
    /// hyphens.
    /// </summary>
    [PBFunction(@"gettoday", new string[] {}, PBModifier.Public, PBFunctionType.Public, @"")]
    public virtual PBString gettoday()
    {
        return (PBString)PBSystemFunctions.String((PBAny)(PBSystemFunctions.Date((PBAny)(PBSystemFunctions.Today()))), (PBString)"yyyy-mm-dd");
    }

    /// <summary>
    /// Connects like connectdb but reads every connection setting, including DBMS, from
    /// configuration; as_dns picks which set of server, database and DBParm keys is used.
    /// </summary>
    [PBFunction(@"newconnectdb", new string[] {@"ref transaction",@"string"}, PBModifier.Public, PBFunctionType.Public, @"")]
    public virtual PBString newconnectdb<T0>(
        ref T0 atr_1,
        PBString as_dns
        )where T0: Sybase.PowerBuilder.PBTransaction 
    {
        // ==================================================================
        // Script Start
        // ==================================================================
		if( PBSystemFunctions.Date((PBAny)(PBSystemFunctions.Today())) > ((c__webservice) c__webservice.GetCurrentApplication()).dt_demodate )
		{
			return (PBString)"error: ";
		}

		if ((PBBoolean)(PBSystemFunctions.IsNull((PBAny)(as_dns))||PBSystemFunctions.Trim((PBString)as_dns) == (PBString)"") )
		{
			// A null or blank as_dns falls back to the JALVEVAN key suffix.
			as_dns = (PBString)"JALVEVAN";
		}
		atr_1.DBMS = (PBString)PBSystemFunctions.GetConfigSetting((PBString)"DBMS");
		atr_1.LogPass = (PBString)PBSystemFunctions.GetConfigSetting((PBString)"LOGPASS");
		atr_1.LogID = (PBString)PBSystemFunctions.GetConfigSetting((PBString)"LOGID");
		// Unlike connectdb, AutoCommit is on from the start, so statements on this transaction
		// commit as they run.
		atr_1.AutoCommit = (PBBoolean)true;
		// Keys are a fixed prefix plus as_dns; for as_dns = 'X' they are SERVERNAME_X, DATABASE_X
		// and DBPARM_X.
		atr_1.ServerName = (PBString)PBSystemFunctions.GetConfigSetting(new PBString("SERVERNAME_")+as_dns);
		atr_1.Database = (PBString)PBSystemFunctions.GetConfigSetting(new PBString("DATABASE_")+as_dns);
		atr_1.DBParm = (PBString)PBSystemFunctions.GetConfigSetting(new PBString("DBPARM_")+as_dns);
		// Connects and reports the same way as connectdb: "1" on SQLCode 0, otherwise the error
		// text.
		Sybase.PowerBuilder.DB.PBSQL.Start(((PBSessionBase) PBSession.CurrentSession).RTThis,  atr_1, ((c__webservice) c__webservice.GetCurrentApplication()).FreeDBLibraries);
		if( atr_1.SQLCode != (PBLong)0 )
		{
			
			return atr_1.SQLErrText;
		}
		else
		{
			return new PBString("1");
		}

    }
};
