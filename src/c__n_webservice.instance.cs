/*
 * Wraps a PowerBuilder nonvisual object type whose lifecycle overrides fire the script-level
 * constructor and destructor events around the base runtime's create and destroy. It keeps two
 * string fields and a long status, offers a static parse helper, converts PBAny values back into
 * this type, and declares a set of unsigned-long format constants.
 */
using System;
using Sybase.PowerBuilder;

[PBGroupAttribute("n_webservice", PBGroupType.Type, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public partial class c__n_webservice : PBNonVisualObject
{
	[PBEventAttribute("create")]
	public override void create()
	{
		// The base setup runs first so that constructor scripts see an initialised object.
		base.create();
		TriggerEvent(new PBString("constructor"));
	}
	[PBEventAttribute("destroy")]
	public override void destroy()
	{
		// The order is the reverse of create: destructor scripts run while the object is still
		// intact, before base teardown.
		TriggerEvent(new PBString("destructor"));
		base.destroy();
	}
	
	/// <summary>
	/// These three instance fields start at the runtime's default values and are public, so other
	/// scripts can read or set them directly.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance, "targetfile", null, "n_webservice", null, null, PBModifier.None, "")]
	public PBString targetfile = PBString.DefaultValue;
	[PBVariableAttribute(VariableTypeKind.Instance, "sourcefile", null, "n_webservice", null, null, PBModifier.None, "")]
	public PBString sourcefile = PBString.DefaultValue;
	[PBVariableAttribute(VariableTypeKind.Instance, "status", null, "n_webservice", null, null, PBModifier.None, "")]
	public PBLong status = PBLong.DefaultValue;

	// SUPPORTING FUNCTIONS
	
	public static PBLong f_parse(PBString as_text, PBString as_sep, ref PBArray as_list)
	{
		// Delegates to the shared global parse function, passing the list by reference so that it
		// can fill the caller's array.
		return c__f_parse.f_parse(as_text, as_sep, ref as_list);
	}
	
	public c__n_webservice()
		: base()
	{
		_init();
	}
	public static explicit operator c__n_webservice(PBAny v)
	{
		// A PBAny may carry an unbounded any array, which is rebuilt into a fresh instance instead
		// of being cast.
		if (v.Value is PBUnboundedAnyArray)
		{
			PBUnboundedAnyArray unb = (PBUnboundedAnyArray)v.Value;
			c__n_webservice p = new c__n_webservice();
			// A positive result means the fields were filled; zero or less yields null rather than
			// a partial object.
			if (p.FromUnboundedAnyArray(unb) > 0)
				return p;
			return null;
		}
		// Any other payload is cast directly, which throws InvalidCastException if it is not this
		// type.
		return (c__n_webservice)v.Value;
    }

	/// <summary>
	/// These constants are static and shared by every instance; each is declared as an int and
	/// stored as an unsigned long.
	/// </summary>
	[PBConstantAttribute]
	[PBVariableAttribute(VariableTypeKind.Instance, "crypt_string_base64header", null, "n_webservice", 0, typeof(PBInt), PBModifier.None, "= 0")]
    public static PBULong crypt_string_base64header = (PBULong)new PBInt(0);
	[PBConstantAttribute]
	[PBVariableAttribute(VariableTypeKind.Instance, "crypt_string_base64", null, "n_webservice", 1, typeof(PBInt), PBModifier.None, "= 1")]
    public static PBULong crypt_string_base64 = (PBULong)new PBInt(1);
	[PBConstantAttribute]
	[PBVariableAttribute(VariableTypeKind.Instance, "crypt_string_binary", null, "n_webservice", 2, typeof(PBInt), PBModifier.None, "= 2")]
    public static PBULong crypt_string_binary = (PBULong)new PBInt(2);
	[PBConstantAttribute]
	[PBVariableAttribute(VariableTypeKind.Instance, "crypt_string_base64requestheader", null, "n_webservice", 3, typeof(PBInt), PBModifier.None, "= 3")]
    public static PBULong crypt_string_base64requestheader = (PBULong)new PBInt(3);
	[PBConstantAttribute]
	[PBVariableAttribute(VariableTypeKind.Instance, "crypt_string_hex", null, "n_webservice", 4, typeof(PBInt), PBModifier.None, "= 4")]
    public static PBULong crypt_string_hex = (PBULong)new PBInt(4);
	[PBConstantAttribute]
	[PBVariableAttribute(VariableTypeKind.Instance, "crypt_string_hexascii", null, "n_webservice", 5, typeof(PBInt), PBModifier.None, "= 5")]
    public static PBULong crypt_string_hexascii = (PBULong)new PBInt(5);
	/// <summary>
	/// The values jump from 5 to 9, so no constant here uses 6 to 8.
	/// </summary>
	[PBConstantAttribute]
	[PBVariableAttribute(VariableTypeKind.Instance, "crypt_string_base64x509crlheader", null, "n_webservice", 9, typeof(PBInt), PBModifier.None, "= 9")]
    public static PBULong crypt_string_base64x509crlheader = (PBULong)new PBInt(9);
	[PBConstantAttribute]
	[PBVariableAttribute(VariableTypeKind.Instance, "crypt_string_hexaddr", null, "n_webservice", 10, typeof(PBInt), PBModifier.None, "= 10")]
    public static PBULong crypt_string_hexaddr = (PBULong)new PBInt(10);
	[PBConstantAttribute]
	[PBVariableAttribute(VariableTypeKind.Instance, "crypt_string_hexasciiaddr", null, "n_webservice", 11, typeof(PBInt), PBModifier.None, "= 11")]
    public static PBULong crypt_string_hexasciiaddr = (PBULong)new PBInt(11);
	[PBConstantAttribute]
	[PBVariableAttribute(VariableTypeKind.Instance, "crypt_string_hexraw", null, "n_webservice", 12, typeof(PBInt), PBModifier.None, "= 12")]
    public static PBULong crypt_string_hexraw = (PBULong)new PBInt(12);
}
