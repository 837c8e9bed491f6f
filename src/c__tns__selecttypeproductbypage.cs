/*
 * Stores the five string members comp, type03, type02, page and pagesize of the
 * tns__selecttypeproductbypage structure and translates them between the PBStructure class, a
 * 1-based positional any-array and two marshaling structs. The explicit PBAny conversion accepts
 * either an array, which it reads slot by slot, or an existing instance, which it casts;
 * ToUnboundedAnyArray produces the array form in the same slot order. The _ansi and _unicode
 * structs mirror the class fields and convert both ways by copying each member through string and
 * PBString casts.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup ("tns__selecttypeproductbypage", PBGroupType.Structure,"","c:\\data\\syvizo_project\\projects\\stockmanager\\syvizo_proxylib.pbl",null,"webservice")]
public class c__tns__selecttypeproductbypage : PBStructure
{
	public PBString comp = PBString.DefaultValue;
	public PBString type03 = PBString.DefaultValue;
	public PBString type02 = PBString.DefaultValue;
	public PBString page = PBString.DefaultValue;
	public PBString pagesize = PBString.DefaultValue;
	public override Object Clone() 
	{
		// The clone's members are reassigned from this instance after base.Clone, so each of the
		// five fields has to appear here to carry over.
		c__tns__selecttypeproductbypage cloneStru = (c__tns__selecttypeproductbypage)base.Clone();
		cloneStru.comp = comp;
		cloneStru.type03 = type03;
		cloneStru.type02 = type02;
		cloneStru.page = page;
		cloneStru.pagesize = pagesize;
		return cloneStru;
	}
	public static explicit operator c__tns__selecttypeproductbypage (PBAny v) 
	{
		if (v.Value is PBUnboundedArray)	// a structure passed by value is being converted.
		{
			//  traverse that array's dimension(s) to get all members and dump them
			PBUnboundedArray bindarr = (PBUnboundedArray)(PBArray)v;
			// Slots 1 to 5 map to comp, type03, type02, page and pagesize; for example, slot 4
			// holds page, matching the fourth Add in ToUnboundedAnyArray.
			c__tns__selecttypeproductbypage me = new c__tns__selecttypeproductbypage();
			me.comp = (PBString)(PBAny)bindarr[1];
			me.type03 = (PBString)(PBAny)bindarr[2];
			me.type02 = (PBString)(PBAny)bindarr[3];
			me.page = (PBString)(PBAny)bindarr[4];
			me.pagesize = (PBString)(PBAny)bindarr[5];
			return me;
		}
		// Values that are not arrays are cast directly; a non-null value of another type throws
		// InvalidCastException.
		return (c__tns__selecttypeproductbypage)v.Value;
	}
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{  
		// This slot order is shared with the explicit PBAny operator, so a new member is appended
		// here and read at the next index there.
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(comp));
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
[PBStructureLayout("tns__selecttypeproductbypage")]
public struct c__tns__selecttypeproductbypage_ansi
{
	public string comp;
	public string type03;
	public string type02;
	public string page;
	public string pagesize;
	/// <summary>
	/// Copies field by field with string casts; the order of these assignments does not matter, but
	/// the field declaration order above decides the marshaled layout.
	/// </summary>
	public static implicit operator c__tns__selecttypeproductbypage_ansi (c__tns__selecttypeproductbypage other) 
	{
		c__tns__selecttypeproductbypage_ansi stru = new c__tns__selecttypeproductbypage_ansi();
		stru.comp = (string)other.comp;
		stru.type03 = (string)other.type03;
		stru.type02 = (string)other.type02;
		stru.page = (string)other.page;
		stru.pagesize = (string)other.pagesize;
		return stru;
	}
	public static implicit operator c__tns__selecttypeproductbypage (c__tns__selecttypeproductbypage_ansi other) 
	{
		c__tns__selecttypeproductbypage stru = new c__tns__selecttypeproductbypage();
		stru.comp = (PBString)other.comp;
		stru.type03 = (PBString)other.type03;
		stru.type02 = (PBString)other.type02;
		stru.page = (PBString)other.page;
		stru.pagesize = (PBString)other.pagesize;
		return stru;		
	}
}

/// <summary>
/// Unicode counterpart of the ansi struct, with the same fields in the same order and the strings
/// marshaled as wide characters.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
[PBStructureLayout("tns__selecttypeproductbypage")]
public struct c__tns__selecttypeproductbypage_unicode
{
	public string comp;
	public string type03;
	public string type02;
	public string page;
	public string pagesize;
	public static implicit operator c__tns__selecttypeproductbypage_unicode (c__tns__selecttypeproductbypage other) 
	{
		c__tns__selecttypeproductbypage_unicode stru = new c__tns__selecttypeproductbypage_unicode();
		stru.comp = (string)other.comp;
		stru.type03 = (string)other.type03;
		stru.type02 = (string)other.type02;
		stru.page = (string)other.page;
		stru.pagesize = (string)other.pagesize;
		return stru;
	}
	public static implicit operator c__tns__selecttypeproductbypage (c__tns__selecttypeproductbypage_unicode other) 
	{
		c__tns__selecttypeproductbypage stru = new c__tns__selecttypeproductbypage();
		stru.comp = (PBString)other.comp;
		stru.type03 = (PBString)other.type03;
		stru.type02 = (PBString)other.type02;
		stru.page = (PBString)other.page;
		stru.pagesize = (PBString)other.pagesize;
		return stru;		
	}
}
