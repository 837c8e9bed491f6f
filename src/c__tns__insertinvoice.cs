/*
 * Carries the nine string fields of the insertinvoice structure between three forms: the
 * PBStructure class that script code uses, an unbounded any-array that holds the fields by
 * position, and two marshaling structs that differ only in character set. Every field is a string
 * in every form, so the conversions copy values and never parse them. Declaration order sets each
 * field's array position. The explicit operator reads positions 1 to 9 in the same sequence that
 * ToUnboundedAnyArray writes them. A new field must therefore go in the same place in the class,
 * both array methods, Clone, and both structs.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("tns__insertinvoice", PBGroupType.Structure, "", @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null, "webservice")]
public class c__tns__insertinvoice : PBStructure
{
    public PBString comp = PBString.DefaultValue;
    public PBString u = PBString.DefaultValue;
    public PBString amount = PBString.DefaultValue;
    public PBString discount = PBString.DefaultValue;
    public PBString delivery = PBString.DefaultValue;
    public PBString remark = PBString.DefaultValue;
    public PBString cc = PBString.DefaultValue;
    public PBString orderno = PBString.DefaultValue;
    public PBString str = PBString.DefaultValue;

    /// <summary>
    /// Each of the nine fields is copied onto the object that base.Clone returns. If a field were
    /// left out here, clones would carry that field's default instead of the source value.
    /// </summary>
    public override Object Clone() { 
        c__tns__insertinvoice copy = (c__tns__insertinvoice)base.Clone();
        copy.comp = this.comp;
        copy.u = this.u;
        copy.amount = this.amount;
        copy.discount = this.discount;
        copy.delivery = this.delivery;
        copy.remark = this.remark;
        copy.cc = this.cc;
        copy.orderno = this.orderno;
        copy.str = this.str;
        return copy;
    }

    public static explicit operator c__tns__insertinvoice(PBAny v)
    {
        // Positions are 1-based and follow declaration order: element 1 is comp, element 5 is
        // delivery, and element 9 is str. Any value other than an array is cast straight to this
        // class.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray arrOfAny = (PBUnboundedArray)((PBArray)v);
            c__tns__insertinvoice val = new c__tns__insertinvoice();
            val.comp = (PBString)((PBAny)((PBArray)arrOfAny)[1]);
            val.u = (PBString)((PBAny)((PBArray)arrOfAny)[2]);
            val.amount = (PBString)((PBAny)((PBArray)arrOfAny)[3]);
            val.discount = (PBString)((PBAny)((PBArray)arrOfAny)[4]);
            val.delivery = (PBString)((PBAny)((PBArray)arrOfAny)[5]);
            val.remark = (PBString)((PBAny)((PBArray)arrOfAny)[6]);
            val.cc = (PBString)((PBAny)((PBArray)arrOfAny)[7]);
            val.orderno = (PBString)((PBAny)((PBArray)arrOfAny)[8]);
            val.str = (PBString)((PBAny)((PBArray)arrOfAny)[9]);
            return val;
        }

        return (c__tns__insertinvoice)v.Value;
    } 

    /// <summary>
    /// Fields are appended in the order the explicit operator reads them, so element n of the
    /// result is the nth declared field. A round trip therefore restores all nine values.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
        ((PBArray)arr).Add(new PBAny(comp));
        ((PBArray)arr).Add(new PBAny(u));
        ((PBArray)arr).Add(new PBAny(amount));
        ((PBArray)arr).Add(new PBAny(discount));
        ((PBArray)arr).Add(new PBAny(delivery));
        ((PBArray)arr).Add(new PBAny(remark));
        ((PBArray)arr).Add(new PBAny(cc));
        ((PBArray)arr).Add(new PBAny(orderno));
        ((PBArray)arr).Add(new PBAny(str));
        return arr;
    }
}

/// <summary>
/// Sequential layout with Pack = 1 places these fields in native memory exactly in declaration
/// order, with no padding between them. With the default character set, each string marshals as
/// ANSI. Reordering the fields changes the native layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1 )]
[PBStructureLayout("tns__insertinvoice")]
public struct c__tns__insertinvoice_ansi
{
    public string comp;

    public string u;

    public string amount;

    public string discount;

    public string delivery;

    public string remark;

    public string cc;

    public string orderno;

    public string str;

    /// <summary>
    /// The struct is filled by casting each PBString to string, one field at a time.
    /// </summary>
    public static implicit operator c__tns__insertinvoice_ansi (c__tns__insertinvoice other)
    {
        c__tns__insertinvoice_ansi buf = new c__tns__insertinvoice_ansi();
        buf.comp = (string)other.comp;
        buf.u = (string)other.u;
        buf.amount = (string)other.amount;
        buf.discount = (string)other.discount;
        buf.delivery = (string)other.delivery;
        buf.remark = (string)other.remark;
        buf.cc = (string)other.cc;
        buf.orderno = (string)other.orderno;
        buf.str = (string)other.str;
        return buf;
    }

    /// <summary>
    /// The reverse conversion builds a new class instance, so every field starts at
    /// PBString.DefaultValue and is then overwritten from the struct.
    /// </summary>
    public static implicit operator c__tns__insertinvoice (c__tns__insertinvoice_ansi other)
    {
        c__tns__insertinvoice ret = new c__tns__insertinvoice();
        ret.comp = (PBString)other.comp;
        ret.u = (PBString)other.u;
        ret.amount = (PBString)other.amount;
        ret.discount = (PBString)other.discount;
        ret.delivery = (PBString)other.delivery;
        ret.remark = (PBString)other.remark;
        ret.cc = (PBString)other.cc;
        ret.orderno = (PBString)other.orderno;
        ret.str = (PBString)other.str;
        return ret;
    }
}

/// <summary>
/// Same fields and order as the ANSI struct, but CharSet.Unicode marshals each string as wide
/// characters.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode )]
[PBStructureLayout("tns__insertinvoice")]
public struct c__tns__insertinvoice_unicode
{
    public string comp;

    public string u;

    public string amount;

    public string discount;

    public string delivery;

    public string remark;

    public string cc;

    public string orderno;

    public string str;

    /// <summary>
    /// This conversion fills the Unicode struct field by field, just like its ANSI counterpart.
    /// </summary>
    public static implicit operator c__tns__insertinvoice_unicode (c__tns__insertinvoice other)
    {
        c__tns__insertinvoice_unicode buf = new c__tns__insertinvoice_unicode();
        buf.comp = (string)other.comp;
        buf.u = (string)other.u;
        buf.amount = (string)other.amount;
        buf.discount = (string)other.discount;
        buf.delivery = (string)other.delivery;
        buf.remark = (string)other.remark;
        buf.cc = (string)other.cc;
        buf.orderno = (string)other.orderno;
        buf.str = (string)other.str;
        return buf;
    }

    /// <summary>
    /// A new class instance is created, and each struct string is cast back to PBString.
    /// </summary>
    public static implicit operator c__tns__insertinvoice (c__tns__insertinvoice_unicode other)
    {
        c__tns__insertinvoice ret = new c__tns__insertinvoice();
        ret.comp = (PBString)other.comp;
        ret.u = (PBString)other.u;
        ret.amount = (PBString)other.amount;
        ret.discount = (PBString)other.discount;
        ret.delivery = (PBString)other.delivery;
        ret.remark = (PBString)other.remark;
        ret.cc = (PBString)other.cc;
        ret.orderno = (PBString)other.orderno;
        ret.str = (PBString)other.str;
        return ret;
    }
}
