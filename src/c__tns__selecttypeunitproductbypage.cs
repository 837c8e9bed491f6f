/*
 * Wraps the five string members comp, type03, type02, page and pagesize of the
 * tns__selecttypeunitproductbypage structure and converts them among the PBStructure class, a
 * positional any-array and two fixed-layout structs used for marshaling. The explicit PBAny
 * conversion turns a by-value array into a fresh instance by reading slots 1 through 5.
 * ToUnboundedAnyArray builds that array from an instance in the same order, so a round trip works
 * only while their orders agree. The _ansi and _unicode structs differ only in character set and
 * convert to and from the class through implicit operators that copy every member.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup ("tns__selecttypeunitproductbypage", PBGroupType.Structure,"","c:\\data\\syvizo_project\\projects\\stockmanager\\syvizo_proxylib.pbl",null,"webservice")]
public class c__tns__selecttypeunitproductbypage : PBStructure
{
	public PBString comp = PBString.DefaultValue;
	public PBString type03 = PBString.DefaultValue;
	public PBString type02 = PBString.DefaultValue;
	public PBString page = PBString.DefaultValue;
	public PBString pagesize = PBString.DefaultValue;
	public override Object Clone() 
	{
		// base.Clone creates the copy, and the five assignments after it give the clone this
		// instance's member values.
		c__tns__selecttypeunitproductbypage cloneStru = (c__tns__selecttypeunitproductbypage)base.Clone();
		cloneStru.comp = comp;
		cloneStru.type03 = type03;
		cloneStru.type02 = type02;
		cloneStru.page = page;
		cloneStru.pagesize = pagesize;
		return cloneStru;
	}
	public static explicit operator c__tns__selecttypeunitproductbypage (PBAny v) 
	{
		if (v.Value is PBUnboundedArray)	// a structure passed by value is being converted.
		{
			//  traverse that array's dimension(s) to get all members and dump them
			PBUnboundedArray bindarr = (PBUnboundedArray)(PBArray)v;
			// A fresh instance is filled from 1-based slots: 1 comp, 2 type03, 3 type02, 4 page, 5
			// pagesize.
			c__tns__selecttypeunitproductbypage me = new c__tns__selecttypeunitproductbypage();
			me.comp = (PBString)(PBAny)bindarr[1];
			me.type03 = (PBString)(PBAny)bindarr[2];
			me.type02 = (PBString)(PBAny)bindarr[3];
			me.page = (PBString)(PBAny)bindarr[4];
			me.pagesize = (PBString)(PBAny)bindarr[5];
			return me;
		}
		// A value that is not an array is cast straight to this class; any other non-null type
		// makes the cast throw InvalidCastException.
		return (c__tns__selecttypeunitproductbypage)v.Value;
	}
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{  
		// Adds the members in slot order; the third Add is type02, so the explicit PBAny operator
		// reads it back from slot 3.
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
[PBStructureLayout("tns__selecttypeunitproductbypage")]
public struct c__tns__selecttypeunitproductbypage_ansi
{
	/// <summary>
	/// Sequential layout with Pack = 1 means the marshaled fields follow this declaration order
	/// with no padding, so reordering them changes the layout.
	/// </summary>
	public string comp;
	public string type03;
	public string type02;
	public string page;
	public string pagesize;
	public static implicit operator c__tns__selecttypeunitproductbypage_ansi (c__tns__selecttypeunitproductbypage other) 
	{
		c__tns__selecttypeunitproductbypage_ansi stru = new c__tns__selecttypeunitproductbypage_ansi();
		stru.comp = (string)other.comp;
		stru.type03 = (string)other.type03;
		stru.type02 = (string)other.type02;
		stru.page = (string)other.page;
		stru.pagesize = (string)other.pagesize;
		return stru;
	}
	public static implicit operator c__tns__selecttypeunitproductbypage (c__tns__selecttypeunitproductbypage_ansi other) 
	{
		// The new class instance's members start at PBString.DefaultValue and are then overwritten
		// one by one from the struct's strings.
		c__tns__selecttypeunitproductbypage stru = new c__tns__selecttypeunitproductbypage();
		stru.comp = (PBString)other.comp;
		stru.type03 = (PBString)other.type03;
		stru.type02 = (PBString)other.type02;
		stru.page = (PBString)other.page;
		stru.pagesize = (PBString)other.pagesize;
		return stru;		
	}
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
[PBStructureLayout("tns__selecttypeunitproductbypage")]
public struct c__tns__selecttypeunitproductbypage_unicode
{
	/// <summary>
	/// Same fields as the ansi struct; CharSet.Unicode marshals the strings as wide characters.
	/// </summary>
	public string comp;
	public string type03;
	public string type02;
	public string page;
	public string pagesize;
	public static implicit operator c__tns__selecttypeunitproductbypage_unicode (c__tns__selecttypeunitproductbypage other) 
	{
		c__tns__selecttypeunitproductbypage_unicode stru = new c__tns__selecttypeunitproductbypage_unicode();
		stru.comp = (string)other.comp;
		stru.type03 = (string)other.type03;
		stru.type02 = (string)other.type02;
		stru.page = (string)other.page;
		stru.pagesize = (string)other.pagesize;
		return stru;
	}
	public static implicit operator c__tns__selecttypeunitproductbypage (c__tns__selecttypeunitproductbypage_unicode other) 
	{
		c__tns__selecttypeunitproductbypage stru = new c__tns__selecttypeunitproductbypage();
		stru.comp = (PBString)other.comp;
		stru.type03 = (PBString)other.type03;
		stru.type02 = (PBString)other.type02;
		stru.page = (PBString)other.page;
		stru.pagesize = (PBString)other.pagesize;
		return stru;		
	}
}
