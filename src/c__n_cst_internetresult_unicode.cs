/*
 * Same role as c__n_cst_internetresult, but the received blob is converted with String's default
 * encoding instead of ANSI, and the text is kept in is_msg.
 */
using System;
using Sybase.PowerBuilder;

[ PBGroup( "n_cst_internetresult_unicode", PBGroupType.NonVisual, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice" ) ]
public class c__n_cst_internetresult_unicode : PBInternetResult 
{
	/// <summary>
	/// Replaced, not appended, on each InternetData call; empty until the first call.
	/// </summary>
	[ PBVariable( VariableTypeKind.Instance, "is_msg", null, "n_cst_internetresult_unicode", "", typeof(PBString), PBModifier.Public, "= ''" ) ]
	public PBString is_msg = new PBString( "" );
	
	// constructors
	public c__n_cst_internetresult_unicode()
	{
		this._init();
	}



	[ PBFunction("internetdata", new string[] { "blob" }, PBModifier.Public) ]
	public override PBInt InternetData( PBBlob data )
	{
		// No encoding argument is given, so String uses its default (Unicode) encoding for blobs.
		// The return value is the resulting character count.
		this.is_msg = PBSystemFunctions.String( (PBAny)(data) );
		return (PBInt)PBSystemFunctions.Len( this.is_msg );
	}

	[ PBEvent("create") ]
	public override void create() 
	{
		base.create();
	
		this.TriggerEvent(new PBString( "constructor" ));
	}

	[ PBEvent("destroy") ]
	public override void destroy() 
	{
		this.TriggerEvent(new PBString( "destructor" ));
	
		base.destroy();
	}
	/// <summary>
	/// Unpacks an unbounded any array into a new instance, yielding null if that fails; other
	/// values are cast directly.
	/// </summary>
	public static explicit operator c__n_cst_internetresult_unicode (PBAny v)
	{
		if (v.Value is PBUnboundedAnyArray)
		{
			PBUnboundedAnyArray uaa = (PBUnboundedAnyArray)v.Value;
			c__n_cst_internetresult_unicode each = new c__n_cst_internetresult_unicode();
			if (each.FromUnboundedAnyArray(uaa) > 0)
			{
				return each;
			}
			else
			{
				return null;
			}
		}
		else
		{
			return (c__n_cst_internetresult_unicode)v.Value;
		}
	}
}
