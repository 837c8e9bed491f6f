using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Request structure carrying a company code and a type03 filter value.
/// </summary>
[PBGroup ("tns__selectalltype02", PBGroupType.Structure,"","c:\\data\\syvizo_project\\projects\\stockmanager\\syvizo_proxylib.pbl",null,"webservice")]
public class c__tns__selectalltype02 : PBStructure
{
	public PBString comp = PBString.DefaultValue;
	public PBString type03 = PBString.DefaultValue;
	public override Object Clone() 
	{
		c__tns__selectalltype02 cloneStru = (c__tns__selectalltype02)base.Clone();
		cloneStru.comp = comp;
		cloneStru.type03 = type03;
		return cloneStru;
	}
	/// <summary>
	/// An unbounded array is read by position, comp at 1 and type03 at 2, matching the order
	/// written by ToUnboundedAnyArray; any other value is cast directly.
	/// </summary>
	public static explicit operator c__tns__selectalltype02 (PBAny v) 
	{
		if (v.Value is PBUnboundedArray)	// a structure passed by value is being converted.
		{
			//  traverse that array's dimension(s) to get all members and dump them
			PBUnboundedArray bindarr = (PBUnboundedArray)(PBArray)v;
			c__tns__selectalltype02 me = new c__tns__selectalltype02();
			me.comp = (PBString)(PBAny)bindarr[1];
			me.type03 = (PBString)(PBAny)bindarr[2];
			return me;
		}
		return (c__tns__selectalltype02)v.Value;
	}
	/// <summary>
	/// The order of Add calls defines the array positions read by the explicit operator above.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{  
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(comp));
		arr.Add(new PBAny(type03));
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
[PBStructureLayout("tns__selectalltype02")]
public struct c__tns__selectalltype02_ansi
{
	public string comp;
	public string type03;
	public static implicit operator c__tns__selectalltype02_ansi (c__tns__selectalltype02 other) 
	{
		c__tns__selectalltype02_ansi stru = new c__tns__selectalltype02_ansi();
		stru.comp = (string)other.comp;
		stru.type03 = (string)other.type03;
		return stru;
	}
	public static implicit operator c__tns__selectalltype02 (c__tns__selectalltype02_ansi other) 
	{
		c__tns__selectalltype02 stru = new c__tns__selectalltype02();
		stru.comp = (PBString)other.comp;
		stru.type03 = (PBString)other.type03;
		return stru;		
	}
}

/// <summary>
/// Unicode variant of the same layout; keep its fields and conversions in step with the ansi
/// struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
[PBStructureLayout("tns__selectalltype02")]
public struct c__tns__selectalltype02_unicode
{
	public string comp;
	public string type03;
	public static implicit operator c__tns__selectalltype02_unicode (c__tns__selectalltype02 other) 
	{
		c__tns__selectalltype02_unicode stru = new c__tns__selectalltype02_unicode();
		stru.comp = (string)other.comp;
		stru.type03 = (string)other.type03;
		return stru;
	}
	public static implicit operator c__tns__selectalltype02 (c__tns__selectalltype02_unicode other) 
	{
		c__tns__selectalltype02 stru = new c__tns__selectalltype02();
		stru.comp = (PBString)other.comp;
		stru.type03 = (PBString)other.type03;
		return stru;		
	}
}
