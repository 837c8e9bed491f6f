/*
 * Converts the two-field loadcommentsdetail structure, with comp and gid, between the PBStructure
 * class, a positional any-array, and ANSI and Unicode marshaling structs. The array reader and
 * writer agree that comp is position 1 and gid is position 2. Each struct copies both strings in
 * either direction.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("tns__loadcommentsdetail", PBGroupType.Structure, "", @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null, "webservice")]
public class c__tns__loadcommentsdetail : PBStructure
{
    public PBString comp = PBString.DefaultValue;
    public PBString gid = PBString.DefaultValue;

    /// <summary>
    /// Both fields are reassigned onto the object from base.Clone. A field missing here would reset
    /// to its default on clones.
    /// </summary>
    public override Object Clone() { 
        c__tns__loadcommentsdetail copy = (c__tns__loadcommentsdetail)base.Clone();
        copy.comp = this.comp;
        copy.gid = this.gid;
        return copy;
    }

    public static explicit operator c__tns__loadcommentsdetail(PBAny v)
    {
        // An array is read from index 1, so element 1 gives comp and element 2 gives gid. Anything
        // else is cast directly to this class.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray arrOfAny = (PBUnboundedArray)((PBArray)v);
            c__tns__loadcommentsdetail val = new c__tns__loadcommentsdetail();
            val.comp = (PBString)((PBAny)((PBArray)arrOfAny)[1]);
            val.gid = (PBString)((PBAny)((PBArray)arrOfAny)[2]);
            return val;
        }

        return (c__tns__loadcommentsdetail)v.Value;
    } 

    /// <summary>
    /// Writes comp and then gid, matching the positions the explicit operator reads.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
        ((PBArray)arr).Add(new PBAny(comp));
        ((PBArray)arr).Add(new PBAny(gid));
        return arr;
    }
}

/// <summary>
/// Pack = 1 with sequential layout fixes comp before gid in native memory without padding. The
/// default character set makes both strings ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1 )]
[PBStructureLayout("tns__loadcommentsdetail")]
public struct c__tns__loadcommentsdetail_ansi
{
    public string comp;

    public string gid;

    public static implicit operator c__tns__loadcommentsdetail_ansi (c__tns__loadcommentsdetail other)
    {
        c__tns__loadcommentsdetail_ansi buf = new c__tns__loadcommentsdetail_ansi();
        buf.comp = (string)other.comp;
        buf.gid = (string)other.gid;
        return buf;
    }

    public static implicit operator c__tns__loadcommentsdetail (c__tns__loadcommentsdetail_ansi other)
    {
        c__tns__loadcommentsdetail ret = new c__tns__loadcommentsdetail();
        ret.comp = (PBString)other.comp;
        ret.gid = (PBString)other.gid;
        return ret;
    }
}

/// <summary>
/// Same layout as the ANSI struct, but with wide-character strings because of CharSet.Unicode.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode )]
[PBStructureLayout("tns__loadcommentsdetail")]
public struct c__tns__loadcommentsdetail_unicode
{
    public string comp;

    public string gid;

    public static implicit operator c__tns__loadcommentsdetail_unicode (c__tns__loadcommentsdetail other)
    {
        c__tns__loadcommentsdetail_unicode buf = new c__tns__loadcommentsdetail_unicode();
        buf.comp = (string)other.comp;
        buf.gid = (string)other.gid;
        return buf;
    }

    public static implicit operator c__tns__loadcommentsdetail (c__tns__loadcommentsdetail_unicode other)
    {
        c__tns__loadcommentsdetail ret = new c__tns__loadcommentsdetail();
        ret.comp = (PBString)other.comp;
        ret.gid = (PBString)other.gid;
        return ret;
    }
}
