/*
 * Internet result object that turns the blob passed to InternetData into ANSI text and keeps it in
 * is_msg for the caller to read afterwards.
 */
using System;
using Sybase.PowerBuilder;

[ PBGroup( "n_cst_internetresult", PBGroupType.NonVisual, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice" ) ]
public class c__n_cst_internetresult : PBInternetResult 
{
	/// <summary>
	/// Holds only the text from the most recent InternetData call, since each call assigns rather
	/// than appends. Empty until the first call.
	/// </summary>
	[ PBVariable( VariableTypeKind.Instance, "is_msg", null, "n_cst_internetresult", "", typeof(PBString), PBModifier.Public, "= ''" ) ]
	public PBString is_msg = new PBString( "" );
	
	// constructors
	public c__n_cst_internetresult()
	{
		this._init();
	}



	[ PBFunction("internetdata", new string[] { "blob" }, PBModifier.Public) ]
	public override PBInt InternetData( PBBlob data )
	{
		// Decodes the blob as ANSI. The return value is the character count of the stored text.
		this.is_msg = PBSystemFunctions.String( data.ToPBBlob(), new PBEncodingValue( PBEncoding.ANSI_ ) );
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
	public static explicit operator c__n_cst_internetresult (PBAny v)
	{
		if (v.Value is PBUnboundedAnyArray)
		{
			PBUnboundedAnyArray uaa = (PBUnboundedAnyArray)v.Value;
			c__n_cst_internetresult each = new c__n_cst_internetresult();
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
			return (c__n_cst_internetresult)v.Value;
		}
	}
}
