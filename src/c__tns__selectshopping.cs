using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Request structure with a company code and the member u.
/// </summary>
[PBGroup ("tns__selectshopping", PBGroupType.Structure,"","c:\\data\\syvizo_project\\projects\\stockmanager\\syvizo_proxylib.pbl",null,"webservice")]
public class c__tns__selectshopping : PBStructure
{
	public PBString comp = PBString.DefaultValue;
	public PBString u = PBString.DefaultValue;
	public override Object Clone() 
	{
		c__tns__selectshopping cloneStru = (c__tns__selectshopping)base.Clone();
		cloneStru.comp = comp;
		cloneStru.u = u;
		return cloneStru;
	}
	/// <summary>
	/// Array input is read as comp at index 1 and u at index 2; non-array input must already hold
	/// this structure or the cast throws.
	/// </summary>
	public static explicit operator c__tns__selectshopping (PBAny v) 
	{
		if (v.Value is PBUnboundedArray)	// a structure passed by value is being converted.
		{
			//  traverse that array's dimension(s) to get all members and dump them
			PBUnboundedArray bindarr = (PBUnboundedArray)(PBArray)v;
			c__tns__selectshopping me = new c__tns__selectshopping();
			me.comp = (PBString)(PBAny)bindarr[1];
			me.u = (PBString)(PBAny)bindarr[2];
			return me;
		}
		return (c__tns__selectshopping)v.Value;
	}
	/// <summary>
	/// Order here must match the indexes used by the explicit operator.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{  
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(comp));
		arr.Add(new PBAny(u));
		return arr;
	}
}
/*if you want to define your own dotNet structure,
  A structure layout will be compiled as the parameter of some external methods
  or structure type(PB)'s member .
  A layout's name must be as same as structure 
  and likely is ansi or unicode types:[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)] 
*/
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__selectshopping")]
public struct c__tns__selectshopping_ansi
{
	public string comp;
	public string u;
	public static implicit operator c__tns__selectshopping_ansi (c__tns__selectshopping other) 
	{
		c__tns__selectshopping_ansi stru = new c__tns__selectshopping_ansi();
		stru.comp = (string)other.comp;
		stru.u = (string)other.u;
		return stru;
	}
	public static implicit operator c__tns__selectshopping (c__tns__selectshopping_ansi other) 
	{
		c__tns__selectshopping stru = new c__tns__selectshopping();
		stru.comp = (PBString)other.comp;
		stru.u = (PBString)other.u;
		return stru;		
	}
}

/// <summary>
/// Same two fields marshalled as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
[PBStructureLayout("tns__selectshopping")]
public struct c__tns__selectshopping_unicode
{
	public string comp;
	public string u;
	public static implicit operator c__tns__selectshopping_unicode (c__tns__selectshopping other) 
	{
		c__tns__selectshopping_unicode stru = new c__tns__selectshopping_unicode();
		stru.comp = (string)other.comp;
		stru.u = (string)other.u;
		return stru;
	}
	public static implicit operator c__tns__selectshopping (c__tns__selectshopping_unicode other) 
	{
		c__tns__selectshopping stru = new c__tns__selectshopping();
		stru.comp = (PBString)other.comp;
		stru.u = (PBString)other.u;
		return stru;		
	}
}
