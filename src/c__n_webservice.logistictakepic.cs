/*
 * Stores a picture string sent with a company code and user, using the argument d to open the
 * connection. It checks the arguments, runs picstr through wf_decode_base64 into a blob and builds
 * a picture name. If the connection succeeds, it writes a row to MsZenveDorTakePic. When an order
 * number is given, it also adds an AttachFiles row with order type SO and fills that row's
 * BlobData. Each insert and blob update is committed on its own through the application's shared
 * sqlca transaction, and wf_filename_part cleans the order and employee parts of the picture name.
 */
using System ;
using Sybase.PowerBuilder ;
using Sybase.PowerBuilder.DB ;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : PBNonVisualObject 
{
	/// <summary>
	/// Returns false when comp or u is null or blank, or when the connection result is neither "1"
	/// nor "Transaction already connected"; otherwise it returns true after the writes.
	/// </summary>
	[PBFunctionAttribute( @"logistictakepic", new string[] {"string", "string", "string", "string", "string", "string"} )]
	public virtual PBBoolean logistictakepic( PBString d, PBString comp, PBString u, PBString emp, PBString picstr, PBString orderno)
	{
		PBString retu = PBString.DefaultValue ;
		PBDateTime dtt = PBDateTime.DefaultValue ;
		PBString _picname = PBString.DefaultValue ;
		PBBlob _tmpblob = PBBlob.DefaultValue ;

		if ( PBSystemFunctions.IsNull( comp ) | PBSystemFunctions.Trim(comp) == new PBString ( "") )
		{
			return new PBBoolean( false ) ;
		}

		if ( PBSystemFunctions.IsNull( u ) | PBSystemFunctions.Trim(u) == new PBString ( "") )
		{
			return new PBBoolean( false ) ;
		}

		// A blank employee falls back to the user value, and u is known to be non-blank at this
		// point, so emp_name and the name prefix are never empty.
		if ( PBSystemFunctions.IsNull( emp ) | PBSystemFunctions.Trim(emp) == new PBString ( "") )
		{
			emp = u ;
		}

		if ( PBSystemFunctions.IsNull( picstr ) | PBSystemFunctions.Trim(picstr) == new PBString ( "") )
		{
			picstr = new PBString("") ;
		}

		// A blank order number becomes "", and that value later selects the branch that writes
		// only MsZenveDorTakePic.
		if ( PBSystemFunctions.IsNull( orderno ) | PBSystemFunctions.Trim(orderno) == new PBString ( "") )
		{
			orderno = new PBString("") ;
		}


		// dtt is stored as CreateDateTime and is also part of the key the final blob update
		// matches on, so it must not change between the insert and that update.
		dtt = PBSystemFunctions.DateTime( PBSystemFunctions.Date( PBSystemFunctions.Today()), PBSystemFunctions.Time (PBSystemFunctions.Now()) ) ;
		retu = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d) ;

		// Decoding runs before the connection result is checked, so it happens even when the
		// method then returns false.
		_tmpblob.AssignFrom( wf_decode_base64( picstr  ) ) ;

		// picstr was set to "" above when blank, so this branch catches every blank picture and
		// gives it a fixed marker name.
		if ( PBSystemFunctions.IsNull( picstr ) | PBSystemFunctions.Trim( picstr ) == new PBString( "" ) )
		{
			_picname = new PBString("null android pic str") ;
		}
		else if ( PBSystemFunctions.IsNull( PBSystemFunctions.String( wf_decode_base64( picstr )) ) | PBSystemFunctions.Trim( PBSystemFunctions.String( wf_decode_base64( picstr )) ) == new PBString( "" ) )
		{
			_picname = new PBString("pb decode function not work") ;
		}
		else
		{
			// The name is order, underscore, employee, underscore, then year, month, day, hour,
			// minute and second with no zero padding, so month 3 is written as "3", not "03".
			_picname = wf_blob2string( wf_decode_base64( picstr  ).ToPBBlob(-1), wf_filename_part( orderno ) + new PBString(  "_" ) + wf_filename_part( emp ) + new PBString(  "_" ) +  PBSystemFunctions.String( PBSystemFunctions.Year(PBSystemFunctions.Today()))+  PBSystemFunctions.String( PBSystemFunctions.Month(PBSystemFunctions.Today()))+  PBSystemFunctions.String( PBSystemFunctions.Day(PBSystemFunctions.Today()))+  PBSystemFunctions.String( PBSystemFunctions.Hour(PBSystemFunctions.Now()))+  PBSystemFunctions.String( PBSystemFunctions.Minute(PBSystemFunctions.Now()))+  PBSystemFunctions.String( PBSystemFunctions.Second(PBSystemFunctions.Now()))) ;
		}

		if ( retu == new PBString( "1") | retu == new PBString( "Transaction already connected" ) )
		{
			this.wf_move_file( comp, _picname ) ;

			// orderno was replaced with "" when blank, so this branch is the case with no order
			// number.
			if ( PBSystemFunctions.IsNull( orderno ) | PBSystemFunctions.Trim(orderno) == new PBString ( "") )
			{
				PBSQL.Insert( ((PBSessionBase)PBSession.CurrentSession).RTThis , new DBStatement(new string[] {"insert INTO MsZenveDorTakePic (Comp_Code,emp_name,CreateDateTime,PicName,Pic,SourceFile,TargetFile,Status,Ref_No)   VALUES (", @",", @",", @",", @",", @",", @",", @",0,", @")"}, new IPBValue[] {comp, emp, dtt, _picname, _tmpblob, sourcefile, targetfile, orderno }), new IPBValue[] {comp, emp, dtt, _picname, _tmpblob, sourcefile, targetfile, orderno }, (PBTransaction)c__webservice.GetCurrentApplication().sqlca) ;
				PBSQL.Commit( ((PBSessionBase)PBSession.CurrentSession).RTThis , (PBTransaction)c__webservice.GetCurrentApplication().sqlca) ;
			}
			else
			{
				PBSQL.Insert( ((PBSessionBase)PBSession.CurrentSession).RTThis , new DBStatement(new string[] {"insert INTO MsZenveDorTakePic (Comp_Code,emp_name,CreateDateTime,PicName,Pic,SourceFile,TargetFile,Status,Ref_No)   VALUES (", @",", @",", @",", @",", @",", @",", @",0,", @")"}, new IPBValue[] {comp, emp, dtt, _picname, _tmpblob, sourcefile, targetfile, orderno }), new IPBValue[] {comp, emp, dtt, _picname, _tmpblob, sourcefile, targetfile, orderno }, (PBTransaction)c__webservice.GetCurrentApplication().sqlca) ;
				PBSQL.Commit( ((PBSessionBase)PBSession.CurrentSession).RTThis , (PBTransaction)c__webservice.GetCurrentApplication().sqlca) ;
				// The AttachFiles row is found by the following blob update through its
				// targetfile, orderno and comp values.
				PBSQL.Insert( ((PBSessionBase)PBSession.CurrentSession).RTThis , new DBStatement(new string[] {"insert INTO AttachFiles (Comp_Code,Order_Type,Order_NO,VerNo,FilePath,Remark,Crt_Date,Lst_Date,UserBy,Remark2)   VALUES (", @",'SO',", @",1,", @",'Gen by driver upload after delivered',", @",", @",", @",'APP')"}, new IPBValue[] {comp, orderno, targetfile, dtt, dtt, emp }), new IPBValue[] {comp, orderno, targetfile, dtt, dtt, emp }, (PBTransaction)c__webservice.GetCurrentApplication().sqlca) ;
				// Each statement is committed separately, so rows already written stay committed
				// if a later statement fails.
				PBSQL.Commit( ((PBSessionBase)PBSession.CurrentSession).RTThis , (PBTransaction)c__webservice.GetCurrentApplication().sqlca) ;
				PBSQL.UpdateBlob( ((PBSessionBase)PBSession.CurrentSession).RTThis , new DBStatement(new string[] {@"updateblob AttachFiles SET BlobData = ", @" WHERE FilePath = ", @" and order_no = ", @" and comp_code = ", @" "}, new IPBValue[] {_tmpblob, targetfile, orderno, comp }), new IPBValue[] {_tmpblob, targetfile, orderno, comp }, _tmpblob, (PBTransaction)c__webservice.GetCurrentApplication().sqlca) ;
				PBSQL.Commit( ((PBSessionBase)PBSession.CurrentSession).RTThis , (PBTransaction)c__webservice.GetCurrentApplication().sqlca) ;
			}

			// This row is matched by PicName, comp_code, emp_name and CreateDateTime, so only the
			// row inserted above gets this picture.
			PBSQL.UpdateBlob( ((PBSessionBase)PBSession.CurrentSession).RTThis , new DBStatement(new string[] {@"updateblob MsZenveDorTakePic SET Pic = ", @" WHERE PicName = ", @" and comp_code = ", @" and emp_name = ", @" and CreateDateTime = ", @" "}, new IPBValue[] {_tmpblob, _picname, comp, emp, dtt }), new IPBValue[] {_tmpblob, _picname, comp, emp, dtt }, _tmpblob, (PBTransaction)c__webservice.GetCurrentApplication().sqlca) ;
			PBSQL.Commit( ((PBSessionBase)PBSession.CurrentSession).RTThis , (PBTransaction)c__webservice.GetCurrentApplication().sqlca) ;

			return new PBBoolean( true ) ;
		}
		else
		{
			return new PBBoolean( false ) ;
		}
	}

	/// <summary>
	/// Replaces every character listed by System.IO.Path.GetInvalidFileNameChars with an
	/// underscore, so "A/B" becomes "A_B"; other characters and empty input pass through unchanged.
	/// </summary>
	private static PBString wf_filename_part( PBString s )
	{
		string v = s.ToString() ;
		foreach ( char c in System.IO.Path.GetInvalidFileNameChars() )
		{
			v = v.Replace( c, '_' ) ;
		}
		return new PBString( v ) ;
	}


}
