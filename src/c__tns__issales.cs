/*
 * Converts the three-field issales structure, with comp, u and p, between the PBStructure class, a
 * positional any-array, and ANSI and Unicode marshaling structs. Array positions 1, 2 and 3 match
 * declaration order both when reading and when writing. Each struct converts implicitly in both
 * directions by copying the three strings.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("tns__issales", PBGroupType.Structure, "", @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null, "webservice")]
public class c__tns__issales : PBStructure
{
    public PBString comp = PBString.DefaultValue;
    public PBString u = PBString.DefaultValue;
    public PBString p = PBString.DefaultValue;

    /// <summary>
    /// The three fields are assigned onto the base clone so the copy carries the current values
    /// rather than defaults.
    /// </summary>
    public override Object Clone() { 
        c__tns__issales copy = (c__tns__issales)base.Clone();
        copy.comp = this.comp;
        copy.u = this.u;
        copy.p = this.p;
        return copy;
    }

    public static explicit operator c__tns__issales(PBAny v)
    {
        // Array elements 1, 2 and 3 become comp, u and p. A non-array value is cast directly to
        // this class.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray arrOfAny = (PBUnboundedArray)((PBArray)v);
            c__tns__issales val = new c__tns__issales();
            val.comp = (PBString)((PBAny)((PBArray)arrOfAny)[1]);
            val.u = (PBString)((PBAny)((PBArray)arrOfAny)[2]);
            val.p = (PBString)((PBAny)((PBArray)arrOfAny)[3]);
            return val;
        }

        return (c__tns__issales)v.Value;
    } 

    /// <summary>
    /// Values are written in the order the explicit operator reads them, so a round trip restores
    /// comp, u and p.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
        ((PBArray)arr).Add(new PBAny(comp));
        ((PBArray)arr).Add(new PBAny(u));
        ((PBArray)arr).Add(new PBAny(p));
        return arr;
    }
}

/// <summary>
/// Sequential layout with Pack = 1 keeps the three strings in declaration order without padding.
/// The default character set marshals them as ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1 )]
[PBStructureLayout("tns__issales")]
public struct c__tns__issales_ansi
{
    public string comp;

    public string u;

    public string p;

    public static implicit operator c__tns__issales_ansi (c__tns__issales other)
    {
        c__tns__issales_ansi buf = new c__tns__issales_ansi();
        buf.comp = (string)other.comp;
        buf.u = (string)other.u;
        buf.p = (string)other.p;
        return buf;
    }

    public static implicit operator c__tns__issales (c__tns__issales_ansi other)
    {
        c__tns__issales ret = new c__tns__issales();
        ret.comp = (PBString)other.comp;
        ret.u = (PBString)other.u;
        ret.p = (PBString)other.p;
        return ret;
    }
}

/// <summary>
/// Same layout as the ANSI struct, with CharSet.Unicode marshaling the strings as wide characters.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode )]
[PBStructureLayout("tns__issales")]
public struct c__tns__issales_unicode
{
    public string comp;

    public string u;

    public string p;

    public static implicit operator c__tns__issales_unicode (c__tns__issales other)
    {
        c__tns__issales_unicode buf = new c__tns__issales_unicode();
        buf.comp = (string)other.comp;
        buf.u = (string)other.u;
        buf.p = (string)other.p;
        return buf;
    }

    public static implicit operator c__tns__issales (c__tns__issales_unicode other)
    {
        c__tns__issales ret = new c__tns__issales();
        ret.comp = (PBString)other.comp;
        ret.u = (PBString)other.u;
        ret.p = (PBString)other.p;
        return ret;
    }
}
