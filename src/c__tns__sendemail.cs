/*
 * Carries sendto, subject and body as one PowerBuilder structure and converts it to and from a
 * positional any-array and two marshaling structs. ToUnboundedAnyArray and the PBAny conversion
 * must keep the same field order, because the array carries positions, not names.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
[PBGroup("tns__sendemail", PBGroupType.Structure, ""
, @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null
, "webservice"
)]
public class c__tns__sendemail : PBStructure
{
    public override object Clone()
    {
        // Copies the three string fields onto the instance that base.Clone returns.
        c__tns__sendemail ret = (c__tns__sendemail)base.Clone();
        ret.sendto = this.sendto;
        ret.subject = this.subject;
        ret.body = this.body;
        return ret;
    }
    public static explicit operator c__tns__sendemail(PBAny v)
    {
        // A PBAny holding an unbounded array, such as the one ToUnboundedAnyArray produces, is
        // rebuilt field by field into a new instance.
        if ((v.Value is PBUnboundedArray))
        {
            PBUnboundedArray unboundedVal = (PBUnboundedArray)(PBArray)v;
            c__tns__sendemail typedVal = new c__tns__sendemail();
            // Reading starts at index 1 with sendto, then subject, then body; reordering these
            // without reordering the Add calls would swap fields on a round trip.
            typedVal.sendto = (PBString)(PBAny)unboundedVal[1];
            typedVal.subject = (PBString)(PBAny)unboundedVal[2];
            typedVal.body = (PBString)(PBAny)unboundedVal[3];
            return typedVal;
        }
        // Otherwise the held value must already be c__tns__sendemail: null yields null, and
        // another type throws InvalidCastException.
        return (c__tns__sendemail)v.Value;
    }
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        // Each field is wrapped in its own PBAny and added in declaration order.
        PBUnboundedAnyArray val0 = new PBUnboundedAnyArray();
        val0.Add(new PBAny(this.sendto));
        val0.Add(new PBAny(this.subject));
        val0.Add(new PBAny(this.body));
        return val0;
    }
    public PBString sendto = PBString.DefaultValue;
    public PBString subject = PBString.DefaultValue;
    public PBString body = PBString.DefaultValue;
    public c__tns__sendemail()
    {
    }
}
/// <summary>
/// Packed, sequential layout with the Ansi default: the three strings marshal as single-byte string
/// pointers in the order declared below.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__sendemail")]
public struct c__tns__sendemail_ansi
{
    public  string sendto;
    public  string subject;
    public  string body;
    public static implicit operator c__tns__sendemail_ansi(c__tns__sendemail other)
    {
        // Each PBString is cast to string, and the reverse operator casts back, so a round trip
        // copies every field.
        return new c__tns__sendemail_ansi() {sendto = (string)other.sendto, subject = (string)other.subject, body = (string)other.body};
    }
    public static implicit operator c__tns__sendemail(c__tns__sendemail_ansi other)
    {
        c__tns__sendemail ret = new c__tns__sendemail();
        ret.sendto = (PBString)other.sendto;
        ret.subject = (PBString)other.subject;
        ret.body = (PBString)other.body;
        return ret;
    }
}
/// <summary>
/// Same fields and order as the ansi struct, marshaled as UTF-16 strings.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
[PBStructureLayout("tns__sendemail")]
public struct c__tns__sendemail_unicode
{
    public  string sendto;
    public  string subject;
    public  string body;
    public static implicit operator c__tns__sendemail_unicode(c__tns__sendemail other)
    {
        return new c__tns__sendemail_unicode() {sendto = (string)other.sendto, subject = (string)other.subject, body = (string)other.body};
    }
    public static implicit operator c__tns__sendemail(c__tns__sendemail_unicode other)
    {
        c__tns__sendemail ret = new c__tns__sendemail();
        ret.sendto = (PBString)other.sendto;
        ret.subject = (PBString)other.subject;
        ret.body = (PBString)other.body;
        return ret;
    }
}
