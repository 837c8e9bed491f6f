/*
 * Holds the six string members comp, c, type03, type02, page and pagesize of the
 * tns__selectbuyproductbypage structure and converts them between the PBStructure class, a
 * positional any-array and two marshaling structs. ToUnboundedAnyArray emits the members in that
 * exact order, and the explicit PBAny conversion rebuilds an instance from positions 1 to 6, so
 * the two methods share this order. type03 comes before type02 in the class, the array and both
 * structs alike. The _ansi and _unicode structs copy every member across in both directions
 * through implicit operators.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup ("tns__selectbuyproductbypage", PBGroupType.Structure,"","c:\\data\\syvizo_project\\projects\\stockmanager\\syvizo_proxylib.pbl",null,"webservice")]
public class c__tns__selectbuyproductbypage : PBStructure
{
	public PBString comp = PBString.DefaultValue;
	public PBString c = PBString.DefaultValue;
	public PBString type03 = PBString.DefaultValue;
	public PBString type02 = PBString.DefaultValue;
	public PBString page = PBString.DefaultValue;
	public PBString pagesize = PBString.DefaultValue;
	public override Object Clone() 
	{
		// base.Clone returns a copy with the right runtime type, and then all six members are set
		// from this instance; a new member needs its own assignment here to carry over.
		c__tns__selectbuyproductbypage cloneStru = (c__tns__selectbuyproductbypage)base.Clone();
		cloneStru.comp = comp;
		cloneStru.c = c;
		cloneStru.type03 = type03;
		cloneStru.type02 = type02;
		cloneStru.page = page;
		cloneStru.pagesize = pagesize;
		return cloneStru;
	}
	public static explicit operator c__tns__selectbuyproductbypage (PBAny v) 
	{
		if (v.Value is PBUnboundedArray)	// a structure passed by value is being converted.
		{
			//  traverse that array's dimension(s) to get all members and dump them
			PBUnboundedArray bindarr = (PBUnboundedArray)(PBArray)v;
			c__tns__selectbuyproductbypage me = new c__tns__selectbuyproductbypage();
			// Position map for a by-value array: 1 comp, 2 c, 3 type03, 4 type02, 5 page, 6
			// pagesize; indices start at 1, so a six-member array is read from 1 through 6.
			me.comp = (PBString)(PBAny)bindarr[1];
			me.c = (PBString)(PBAny)bindarr[2];
			me.type03 = (PBString)(PBAny)bindarr[3];
			me.type02 = (PBString)(PBAny)bindarr[4];
			me.page = (PBString)(PBAny)bindarr[5];
			me.pagesize = (PBString)(PBAny)bindarr[6];
			return me;
		}
		// This cast runs when the value is not an array; a non-null value of another type makes it
		// throw InvalidCastException.
		return (c__tns__selectbuyproductbypage)v.Value;
	}
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{  
		// The order here mirrors the indices in the explicit PBAny operator; type03 is added third
		// and type02 fourth, so index 3 reads type03 back and index 4 reads type02.
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(comp));
		arr.Add(new PBAny(c));
		arr.Add(new PBAny(type03));
		arr.Add(new PBAny(type02));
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
[PBStructureLayout("tns__selectbuyproductbypage")]
public struct c__tns__selectbuyproductbypage_ansi
{
	/// <summary>
	/// Sequential layout with Pack = 1 lays the fields out in declaration order with no padding, so
	/// this order, including type03 before type02, is the marshaled order.
	/// </summary>
	public string comp;
	public string c;
	public string type03;
	public string type02;
	public string page;
	public string pagesize;
	public static implicit operator c__tns__selectbuyproductbypage_ansi (c__tns__selectbuyproductbypage other) 
	{
		c__tns__selectbuyproductbypage_ansi stru = new c__tns__selectbuyproductbypage_ansi();
		stru.comp = (string)other.comp;
		stru.c = (string)other.c;
		stru.type03 = (string)other.type03;
		stru.type02 = (string)other.type02;
		stru.page = (string)other.page;
		stru.pagesize = (string)other.pagesize;
		return stru;
	}
	public static implicit operator c__tns__selectbuyproductbypage (c__tns__selectbuyproductbypage_ansi other) 
	{
		c__tns__selectbuyproductbypage stru = new c__tns__selectbuyproductbypage();
		stru.comp = (PBString)other.comp;
		stru.c = (PBString)other.c;
		stru.type03 = (PBString)other.type03;
		stru.type02 = (PBString)other.type02;
		stru.page = (PBString)other.page;
		stru.pagesize = (PBString)other.pagesize;
		return stru;		
	}
}

/// <summary>
/// Same members as the ansi struct; CharSet.Unicode makes the strings marshal as wide characters
/// instead of ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
[PBStructureLayout("tns__selectbuyproductbypage")]
public struct c__tns__selectbuyproductbypage_unicode
{
	public string comp;
	public string c;
	public string type03;
	public string type02;
	public string page;
	public string pagesize;
	public static implicit operator c__tns__selectbuyproductbypage_unicode (c__tns__selectbuyproductbypage other) 
	{
		c__tns__selectbuyproductbypage_unicode stru = new c__tns__selectbuyproductbypage_unicode();
		stru.comp = (string)other.comp;
		stru.c = (string)other.c;
		stru.type03 = (string)other.type03;
		stru.type02 = (string)other.type02;
		stru.page = (string)other.page;
		stru.pagesize = (string)other.pagesize;
		return stru;
	}
	public static implicit operator c__tns__selectbuyproductbypage (c__tns__selectbuyproductbypage_unicode other) 
	{
		c__tns__selectbuyproductbypage stru = new c__tns__selectbuyproductbypage();
		stru.comp = (PBString)other.comp;
		stru.c = (PBString)other.c;
		stru.type03 = (PBString)other.type03;
		stru.type02 = (PBString)other.type02;
		stru.page = (PBString)other.page;
		stru.pagesize = (PBString)other.pagesize;
		return stru;		
	}
}
