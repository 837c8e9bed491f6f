/*
 * Converts the eight-field insertshopping structure between the PBStructure class, a positional
 * any-array, and ANSI and Unicode structs laid out for native marshaling. All fields, qty and
 * price included, are held as strings in every form, so no conversion does any numeric work. The
 * array reader and writer share one field order, positions 1 to 8. Clone and the two struct pairs
 * copy the same eight fields by name, so all of them must change together when a field is added.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("tns__insertshopping", PBGroupType.Structure, "", @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null, "webservice")]
public class c__tns__insertshopping : PBStructure
{
    public PBString comp = PBString.DefaultValue;
    public PBString u = PBString.DefaultValue;
    public PBString code = PBString.DefaultValue;
    public PBString name = PBString.DefaultValue;
    public PBString desc = PBString.DefaultValue;
    public PBString qty = PBString.DefaultValue;
    public PBString price = PBString.DefaultValue;
    public PBString art = PBString.DefaultValue;

    /// <summary>
    /// After base.Clone, the eight fields are reassigned one by one. Any field missing from this
    /// list would come back with its default value.
    /// </summary>
    public override Object Clone() { 
        c__tns__insertshopping copy = (c__tns__insertshopping)base.Clone();
        copy.comp = this.comp;
        copy.u = this.u;
        copy.code = this.code;
        copy.name = this.name;
        copy.desc = this.desc;
        copy.qty = this.qty;
        copy.price = this.price;
        copy.art = this.art;
        return copy;
    }

    public static explicit operator c__tns__insertshopping(PBAny v)
    {
        // An array is read by 1-based position in declaration order: element 1 is comp, element 4
        // is name, and element 8 is art. Any other value is taken to already be this class and is
        // cast directly.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray arrOfAny = (PBUnboundedArray)((PBArray)v);
            c__tns__insertshopping val = new c__tns__insertshopping();
            val.comp = (PBString)((PBAny)((PBArray)arrOfAny)[1]);
            val.u = (PBString)((PBAny)((PBArray)arrOfAny)[2]);
            val.code = (PBString)((PBAny)((PBArray)arrOfAny)[3]);
            val.name = (PBString)((PBAny)((PBArray)arrOfAny)[4]);
            val.desc = (PBString)((PBAny)((PBArray)arrOfAny)[5]);
            val.qty = (PBString)((PBAny)((PBArray)arrOfAny)[6]);
            val.price = (PBString)((PBAny)((PBArray)arrOfAny)[7]);
            val.art = (PBString)((PBAny)((PBArray)arrOfAny)[8]);
            return val;
        }

        return (c__tns__insertshopping)v.Value;
    } 

    /// <summary>
    /// This is the inverse of the explicit operator. Writing in the same order puts qty at position
    /// 6 and price at position 7, where the reader expects them.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
        ((PBArray)arr).Add(new PBAny(comp));
        ((PBArray)arr).Add(new PBAny(u));
        ((PBArray)arr).Add(new PBAny(code));
        ((PBArray)arr).Add(new PBAny(name));
        ((PBArray)arr).Add(new PBAny(desc));
        ((PBArray)arr).Add(new PBAny(qty));
        ((PBArray)arr).Add(new PBAny(price));
        ((PBArray)arr).Add(new PBAny(art));
        return arr;
    }
}

/// <summary>
/// Pack = 1 and sequential layout make the native field order match the declarations below with no
/// gaps. The default character set makes these strings ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1 )]
[PBStructureLayout("tns__insertshopping")]
public struct c__tns__insertshopping_ansi
{
    public string comp;

    public string u;

    public string code;

    public string name;

    public string desc;

    public string qty;

    public string price;

    public string art;

    /// <summary>
    /// The class is copied into the struct by casting each PBString to string.
    /// </summary>
    public static implicit operator c__tns__insertshopping_ansi (c__tns__insertshopping other)
    {
        c__tns__insertshopping_ansi buf = new c__tns__insertshopping_ansi();
        buf.comp = (string)other.comp;
        buf.u = (string)other.u;
        buf.code = (string)other.code;
        buf.name = (string)other.name;
        buf.desc = (string)other.desc;
        buf.qty = (string)other.qty;
        buf.price = (string)other.price;
        buf.art = (string)other.art;
        return buf;
    }

    /// <summary>
    /// A fresh class is created and each string is cast back to PBString.
    /// </summary>
    public static implicit operator c__tns__insertshopping (c__tns__insertshopping_ansi other)
    {
        c__tns__insertshopping ret = new c__tns__insertshopping();
        ret.comp = (PBString)other.comp;
        ret.u = (PBString)other.u;
        ret.code = (PBString)other.code;
        ret.name = (PBString)other.name;
        ret.desc = (PBString)other.desc;
        ret.qty = (PBString)other.qty;
        ret.price = (PBString)other.price;
        ret.art = (PBString)other.art;
        return ret;
    }
}

/// <summary>
/// The Unicode version keeps the same field order, so both structs share the layout named in
/// PBStructureLayout and differ only in string encoding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode )]
[PBStructureLayout("tns__insertshopping")]
public struct c__tns__insertshopping_unicode
{
    public string comp;

    public string u;

    public string code;

    public string name;

    public string desc;

    public string qty;

    public string price;

    public string art;

    /// <summary>
    /// This direction fills the Unicode struct one field at a time.
    /// </summary>
    public static implicit operator c__tns__insertshopping_unicode (c__tns__insertshopping other)
    {
        c__tns__insertshopping_unicode buf = new c__tns__insertshopping_unicode();
        buf.comp = (string)other.comp;
        buf.u = (string)other.u;
        buf.code = (string)other.code;
        buf.name = (string)other.name;
        buf.desc = (string)other.desc;
        buf.qty = (string)other.qty;
        buf.price = (string)other.price;
        buf.art = (string)other.art;
        return buf;
    }

    /// <summary>
    /// The struct is converted back into a new class instance, field by field.
    /// </summary>
    public static implicit operator c__tns__insertshopping (c__tns__insertshopping_unicode other)
    {
        c__tns__insertshopping ret = new c__tns__insertshopping();
        ret.comp = (PBString)other.comp;
        ret.u = (PBString)other.u;
        ret.code = (PBString)other.code;
        ret.name = (PBString)other.name;
        ret.desc = (PBString)other.desc;
        ret.qty = (PBString)other.qty;
        ret.price = (PBString)other.price;
        ret.art = (PBString)other.art;
        return ret;
    }
}
