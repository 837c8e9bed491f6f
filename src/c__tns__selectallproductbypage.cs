/*
 * Holds the three string members comp, page and pagesize of the tns__selectallproductbypage
 * structure and converts them between the PBStructure class, a positional any-array and two
 * sequential-layout structs used for marshaling. ToUnboundedAnyArray writes the members in
 * declaration order, and the explicit PBAny conversion reads them back from positions 1 to 3, so
 * both must agree on order. The _ansi and _unicode structs differ only in character set, and each
 * converts to and from the class member by member through implicit operators.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup ("tns__selectallproductbypage", PBGroupType.Structure,"","c:\\data\\syvizo_project\\projects\\stockmanager\\syvizo_proxylib.pbl",null,"webservice")]
public class c__tns__selectallproductbypage : PBStructure
{
	public PBString comp = PBString.DefaultValue;
	public PBString page = PBString.DefaultValue;
	public PBString pagesize = PBString.DefaultValue;
	public override Object Clone() 
	{
		// base.Clone supplies an object of the right runtime type, and the assignments that follow
		// set its members from this instance, so a member added to the class needs a matching line
		// here.
		c__tns__selectallproductbypage cloneStru = (c__tns__selectallproductbypage)base.Clone();
		cloneStru.comp = comp;
		cloneStru.page = page;
		cloneStru.pagesize = pagesize;
		return cloneStru;
	}
	public static explicit operator c__tns__selectallproductbypage (PBAny v) 
	{
		// Any other value goes to the direct cast below, which throws InvalidCastException for a
		// non-null value that is not this class.
		if (v.Value is PBUnboundedArray)	// a structure passed by value is being converted.
		{
			//  traverse that array's dimension(s) to get all members and dump them
			PBUnboundedArray bindarr = (PBUnboundedArray)(PBArray)v;
			c__tns__selectallproductbypage me = new c__tns__selectallproductbypage();
			// Indices are 1-based and follow the order in which ToUnboundedAnyArray adds members:
			// 1 is comp, 2 is page and 3 is pagesize.
			me.comp = (PBString)(PBAny)bindarr[1];
			me.page = (PBString)(PBAny)bindarr[2];
			me.pagesize = (PBString)(PBAny)bindarr[3];
			return me;
		}
		return (c__tns__selectallproductbypage)v.Value;
	}
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{  
		// The explicit PBAny operator reads back this Add order; moving page after pagesize here
		// without changing its indices would make the two members swap values on a round trip.
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(comp));
		arr.Add(new PBAny(page));
		arr.Add(new PBAny(pagesize));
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
[PBStructureLayout("tns__selectallproductbypage")]
public struct c__tns__selectallproductbypage_ansi
{
	/// <summary>
	/// With sequential layout and Pack = 1, the declaration order fixes the marshaled field order,
	/// so these fields stay in the same order as the class members.
	/// </summary>
	public string comp;
	public string page;
	public string pagesize;
	public static implicit operator c__tns__selectallproductbypage_ansi (c__tns__selectallproductbypage other) 
	{
		c__tns__selectallproductbypage_ansi stru = new c__tns__selectallproductbypage_ansi();
		stru.comp = (string)other.comp;
		stru.page = (string)other.page;
		stru.pagesize = (string)other.pagesize;
		return stru;
	}
	public static implicit operator c__tns__selectallproductbypage (c__tns__selectallproductbypage_ansi other) 
	{
		c__tns__selectallproductbypage stru = new c__tns__selectallproductbypage();
		stru.comp = (PBString)other.comp;
		stru.page = (PBString)other.page;
		stru.pagesize = (PBString)other.pagesize;
		return stru;		
	}
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
[PBStructureLayout("tns__selectallproductbypage")]
public struct c__tns__selectallproductbypage_unicode
{
	public string comp;
	public string page;
	public string pagesize;
	public static implicit operator c__tns__selectallproductbypage_unicode (c__tns__selectallproductbypage other) 
	{
		c__tns__selectallproductbypage_unicode stru = new c__tns__selectallproductbypage_unicode();
		stru.comp = (string)other.comp;
		stru.page = (string)other.page;
		stru.pagesize = (string)other.pagesize;
		return stru;
	}
	public static implicit operator c__tns__selectallproductbypage (c__tns__selectallproductbypage_unicode other) 
	{
		c__tns__selectallproductbypage stru = new c__tns__selectallproductbypage();
		stru.comp = (PBString)other.comp;
		stru.page = (PBString)other.page;
		stru.pagesize = (PBString)other.pagesize;
		return stru;		
	}
}
