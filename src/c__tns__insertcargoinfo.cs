/*
 * Moves the two string fields cname and cnum of one structure between the PBStructure class that
 * script code uses, a positional any-array, and two sequential-layout structs used for native
 * marshaling. The explicit operator and ToUnboundedAnyArray depend on the same field order. Both
 * structs convert to and from the class one field at a time.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("tns__insertcargoinfo", PBGroupType.Structure, "", @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null, "webservice")]
public class c__tns__insertcargoinfo : PBStructure
{
    public PBString cname = PBString.DefaultValue;
    public PBString cnum = PBString.DefaultValue;

    /// <summary>
    /// The base copies whatever state PBStructure holds, and then each field is assigned onto the
    /// copy. A field added to the class but not added here keeps its default value on clones.
    /// </summary>
    public override Object Clone() { 
        c__tns__insertcargoinfo copy = (c__tns__insertcargoinfo)base.Clone();
        copy.cname = this.cname;
        copy.cnum = this.cnum;
        return copy;
    }

    public static explicit operator c__tns__insertcargoinfo(PBAny v)
    {
        // Array elements are read by position starting at index 1, so element 1 becomes cname and
        // element 2 becomes cnum. Any other value is cast directly to this class.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray arrOfAny = (PBUnboundedArray)((PBArray)v);
            c__tns__insertcargoinfo val = new c__tns__insertcargoinfo();
            val.cname = (PBString)((PBAny)((PBArray)arrOfAny)[1]);
            val.cnum = (PBString)((PBAny)((PBArray)arrOfAny)[2]);
            return val;
        }

        return (c__tns__insertcargoinfo)v.Value;
    } 

    /// <summary>
    /// Elements are written in the order the explicit operator reads them, so converting the result
    /// back gives the same two fields.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
        ((PBArray)arr).Add(new PBAny(cname));
        ((PBArray)arr).Add(new PBAny(cnum));
        return arr;
    }
}

/// <summary>
/// Sequential layout with Pack = 1 puts the fields in declaration order with no padding. No CharSet
/// is given, so the strings marshal as ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1 )]
[PBStructureLayout("tns__insertcargoinfo")]
public struct c__tns__insertcargoinfo_ansi
{
    public string cname;

    public string cnum;

    public static implicit operator c__tns__insertcargoinfo_ansi (c__tns__insertcargoinfo other)
    {
        c__tns__insertcargoinfo_ansi buf = new c__tns__insertcargoinfo_ansi();
        buf.cname = (string)other.cname;
        buf.cnum = (string)other.cnum;
        return buf;
    }

    public static implicit operator c__tns__insertcargoinfo (c__tns__insertcargoinfo_ansi other)
    {
        c__tns__insertcargoinfo ret = new c__tns__insertcargoinfo();
        ret.cname = (PBString)other.cname;
        ret.cnum = (PBString)other.cnum;
        return ret;
    }
}

/// <summary>
/// This struct matches the ANSI one field for field, but CharSet.Unicode marshals each string as
/// wide characters.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode )]
[PBStructureLayout("tns__insertcargoinfo")]
public struct c__tns__insertcargoinfo_unicode
{
    public string cname;

    public string cnum;

    public static implicit operator c__tns__insertcargoinfo_unicode (c__tns__insertcargoinfo other)
    {
        c__tns__insertcargoinfo_unicode buf = new c__tns__insertcargoinfo_unicode();
        buf.cname = (string)other.cname;
        buf.cnum = (string)other.cnum;
        return buf;
    }

    public static implicit operator c__tns__insertcargoinfo (c__tns__insertcargoinfo_unicode other)
    {
        c__tns__insertcargoinfo ret = new c__tns__insertcargoinfo();
        ret.cname = (PBString)other.cname;
        ret.cnum = (PBString)other.cnum;
        return ret;
    }
}
