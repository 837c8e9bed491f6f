/*
 * Converts the loadcommentsheader structure, whose fields comp, page and pagesize are all strings,
 * between the PBStructure class and a positional any-array. The explicit operator reads positions
 * 1 to 3 in the same order ToUnboundedAnyArray writes them.
 */
using System;
using Sybase.PowerBuilder;

[PBGroup("tns__loadcommentsheader", PBGroupType.Structure, "", @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null, "webservice")]
public class c__tns__loadcommentsheader : PBStructure
{
    public PBString comp = PBString.DefaultValue;
    public PBString page = PBString.DefaultValue;
    public PBString pagesize = PBString.DefaultValue;

    public override Object Clone() { 
        c__tns__loadcommentsheader copy = (c__tns__loadcommentsheader)base.Clone();
        copy.comp = this.comp;
        copy.page = this.page;
        copy.pagesize = this.pagesize;
        return copy;
    }

    public static explicit operator c__tns__loadcommentsheader(PBAny v)
    {
        // Elements 1, 2 and 3 map to comp, page and pagesize. A non-array value is cast directly.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray arrOfAny = (PBUnboundedArray)((PBArray)v);
            c__tns__loadcommentsheader val = new c__tns__loadcommentsheader();
            val.comp = (PBString)((PBAny)((PBArray)arrOfAny)[1]);
            val.page = (PBString)((PBAny)((PBArray)arrOfAny)[2]);
            val.pagesize = (PBString)((PBAny)((PBArray)arrOfAny)[3]);
            return val;
        }

        return (c__tns__loadcommentsheader)v.Value;
    } 

    /// <summary>
    /// Writing in declaration order lets the explicit operator rebuild the same three fields.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
        ((PBArray)arr).Add(new PBAny(comp));
        ((PBArray)arr).Add(new PBAny(page));
        ((PBArray)arr).Add(new PBAny(pagesize));
        return arr;
    }
}
