/*
 * Defines the data shapes for four PowerBuilder web-service structures: two customer-list requests
 * with the same four string fields, a customer-info request with six strings, its response with a
 * boolean result and four strings, and a fourth structure with four strings. Each structure
 * appears three times: a PBStructure class used inside PowerBuilder code, plus an ANSI and a
 * Unicode struct with sequential, one-byte-packed layout for native marshaling. The class converts
 * to and from a PBUnboundedAnyArray by position, and each struct converts to and from the class
 * through implicit operators. Field order is therefore the shared contract among all three forms
 * and the array.
 */
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;
/// <summary>
/// The group name given here is repeated in the PBStructureLayout attribute on the two structs
/// below. Keep the three names identical when renaming, since that string is what the attributes
/// share.
/// </summary>
[PBGroup("tns__customerlistbysales", (PBGroupType)6, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\syvizo_proxylib.pbl", (string)null, "webservice")]
public class c__tns__customerlistbysales : PBStructure {
    /// <summary>
    /// Every field starts at PBString.DefaultValue, so a new instance, such as the ones the
    /// conversion operators create, already has a value in each field before any assignment.
    /// </summary>
    public PBString comp = PBString.DefaultValue;
    public PBString sales = PBString.DefaultValue;
    public PBString page = PBString.DefaultValue;
    public PBString pagesize = PBString.DefaultValue;
    public c__tns__customerlistbysales() {
    }
    /// <summary>
    /// Starts from base.Clone() and then sets each declared field from this instance. A field added
    /// to the class must also get a line here, or the clone will not carry that field.
    /// </summary>
    public override object Clone() {
        c__tns__customerlistbysales a = (c__tns__customerlistbysales)base.Clone();
        a.comp = comp;
        a.sales = sales;
        a.page = page;
        a.pagesize = pagesize;
        return a;
    }
    /// <summary>
    /// Accepts two shapes of PBAny. A value holding a PBUnboundedArray is unpacked by position into
    /// a new instance. Any other value is cast straight to this type.
    /// </summary>
    public static explicit operator c__tns__customerlistbysales(PBAny v) {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
            c__tns__customerlistbysales b = new c__tns__customerlistbysales();
            // Indexes are 1-based and follow declaration order, matching the order
            // ToUnboundedAnyArray adds fields: comp is at 1, pagesize at 4. A shorter array or an
            // element of another type fails here rather than yielding a partial object.
            b.comp = (PBString)(PBAny)((PBArray)a)[1];
            b.sales = (PBString)(PBAny)((PBArray)a)[2];
            b.page = (PBString)(PBAny)((PBArray)a)[3];
            b.pagesize = (PBString)(PBAny)((PBArray)a)[4];
            return b;
        }
        // Reached when the PBAny already holds a structure object. A held value of another type
        // makes this cast fail.
        return (c__tns__customerlistbysales)v.Value;
    }
    /// <summary>
    /// Packs the fields in declaration order, so the explicit PBAny operator can rebuild the object
    /// by reading positions 1 to 4 in the same order.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray a = new PBUnboundedAnyArray();
        a.Add(new PBAny(comp));
        a.Add(new PBAny(sales));
        a.Add(new PBAny(page));
        a.Add(new PBAny(pagesize));
        return a;
    }
}
/// <summary>
/// No CharSet is given, so C# marshals the string fields as ANSI. Pack = 1 leaves no padding
/// between fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__customerlistbysales")]
public struct c__tns__customerlistbysales_ansi {
    /// <summary>
    /// With sequential layout, the order of these fields is the order they are marshaled in. It
    /// matches the class field order.
    /// </summary>
    public string comp;
    public string sales;
    public string page;
    public string pagesize;
    /// <summary>
    /// Copies each PBString field into a plain string. The struct holds only these values and keeps
    /// no link back to the class instance.
    /// </summary>
    public static implicit operator c__tns__customerlistbysales_ansi(c__tns__customerlistbysales other) {
        return new c__tns__customerlistbysales_ansi {comp = (string)other.comp, sales = (string)other.sales, page = (string)other.page, pagesize = (string)other.pagesize};
    }
    /// <summary>
    /// Builds a new class instance and fills each field from the matching string, so the result is
    /// independent of the struct.
    /// </summary>
    public static implicit operator c__tns__customerlistbysales(c__tns__customerlistbysales_ansi other) {
        c__tns__customerlistbysales a = new c__tns__customerlistbysales();
        a.comp = (PBString)other.comp;
        a.sales = (PBString)other.sales;
        a.page = (PBString)other.page;
        a.pagesize = (PBString)other.pagesize;
        return a;
    }
}
/// <summary>
/// Same fields and conversions as the ANSI struct. CharSet.Unicode changes only how the strings are
/// marshaled.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
[PBStructureLayout("tns__customerlistbysales")]
public struct c__tns__customerlistbysales_unicode {
    public string comp;
    public string sales;
    public string page;
    public string pagesize;
    public static implicit operator c__tns__customerlistbysales_unicode(c__tns__customerlistbysales other) {
        return new c__tns__customerlistbysales_unicode {comp = (string)other.comp, sales = (string)other.sales, page = (string)other.page, pagesize = (string)other.pagesize};
    }
    public static implicit operator c__tns__customerlistbysales(c__tns__customerlistbysales_unicode other) {
        c__tns__customerlistbysales a = new c__tns__customerlistbysales();
        a.comp = (PBString)other.comp;
        a.sales = (PBString)other.sales;
        a.page = (PBString)other.page;
        a.pagesize = (PBString)other.pagesize;
        return a;
    }
}
/// <summary>
/// Same four fields, order and conversions as tns__customerlistbysales, registered under its own
/// group name. Changes to one are not picked up by the other.
/// </summary>
[PBGroup("tns__customerlistbysales2", (PBGroupType)6, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\syvizo_proxylib.pbl", (string)null, "webservice")]
public class c__tns__customerlistbysales2 : PBStructure {
    public PBString comp = PBString.DefaultValue;
    public PBString sales = PBString.DefaultValue;
    public PBString page = PBString.DefaultValue;
    public PBString pagesize = PBString.DefaultValue;
    public c__tns__customerlistbysales2() {
    }
    /// <summary>
    /// Sets every field explicitly after base.Clone(), as in the first structure.
    /// </summary>
    public override object Clone() {
        c__tns__customerlistbysales2 a = (c__tns__customerlistbysales2)base.Clone();
        a.comp = comp;
        a.sales = sales;
        a.page = page;
        a.pagesize = pagesize;
        return a;
    }
    public static explicit operator c__tns__customerlistbysales2(PBAny v) {
        // An unbounded array is read by position (comp=1, sales=2, page=3, pagesize=4). Anything
        // else is cast directly.
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
            c__tns__customerlistbysales2 b = new c__tns__customerlistbysales2();
            b.comp = (PBString)(PBAny)((PBArray)a)[1];
            b.sales = (PBString)(PBAny)((PBArray)a)[2];
            b.page = (PBString)(PBAny)((PBArray)a)[3];
            b.pagesize = (PBString)(PBAny)((PBArray)a)[4];
            return b;
        }
        return (c__tns__customerlistbysales2)v.Value;
    }
    /// <summary>
    /// Add order here must stay in step with the indexes read by the PBAny operator above.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray a = new PBUnboundedAnyArray();
        a.Add(new PBAny(comp));
        a.Add(new PBAny(sales));
        a.Add(new PBAny(page));
        a.Add(new PBAny(pagesize));
        return a;
    }
}
/// <summary>
/// ANSI string marshaling, one-byte packing, fields in the same order as the class.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__customerlistbysales2")]
public struct c__tns__customerlistbysales2_ansi {
    public string comp;
    public string sales;
    public string page;
    public string pagesize;
    public static implicit operator c__tns__customerlistbysales2_ansi(c__tns__customerlistbysales2 other) {
        return new c__tns__customerlistbysales2_ansi {comp = (string)other.comp, sales = (string)other.sales, page = (string)other.page, pagesize = (string)other.pagesize};
    }
    public static implicit operator c__tns__customerlistbysales2(c__tns__customerlistbysales2_ansi other) {
        c__tns__customerlistbysales2 a = new c__tns__customerlistbysales2();
        a.comp = (PBString)other.comp;
        a.sales = (PBString)other.sales;
        a.page = (PBString)other.page;
        a.pagesize = (PBString)other.pagesize;
        return a;
    }
}
/// <summary>
/// Unicode counterpart of the struct above, with identical fields and conversions.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
[PBStructureLayout("tns__customerlistbysales2")]
public struct c__tns__customerlistbysales2_unicode {
    public string comp;
    public string sales;
    public string page;
    public string pagesize;
    public static implicit operator c__tns__customerlistbysales2_unicode(c__tns__customerlistbysales2 other) {
        return new c__tns__customerlistbysales2_unicode {comp = (string)other.comp, sales = (string)other.sales, page = (string)other.page, pagesize = (string)other.pagesize};
    }
    public static implicit operator c__tns__customerlistbysales2(c__tns__customerlistbysales2_unicode other) {
        c__tns__customerlistbysales2 a = new c__tns__customerlistbysales2();
        a.comp = (PBString)other.comp;
        a.sales = (PBString)other.sales;
        a.page = (PBString)other.page;
        a.pagesize = (PBString)other.pagesize;
        return a;
    }
}
/// <summary>
/// Request-side structure with six strings. Its fields carry the same as_ names as the response
/// structure below, but that response has no as_comp or as_cuscode.
/// </summary>
[PBGroup("tns__f_getcusinf", (PBGroupType)6, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\syvizo_proxylib.pbl", (string)null, "webservice")]
public class c__tns__f_getcusinf : PBStructure {
    public PBString as_comp = PBString.DefaultValue;
    public PBString as_cuscode = PBString.DefaultValue;
    public PBString as_sales = PBString.DefaultValue;
    public PBString as_dept = PBString.DefaultValue;
    public PBString as_ccy = PBString.DefaultValue;
    public PBString as_cusname = PBString.DefaultValue;
    public c__tns__f_getcusinf() {
    }
    /// <summary>
    /// Every one of the six fields is set on the clone after base.Clone().
    /// </summary>
    public override object Clone() {
        c__tns__f_getcusinf a = (c__tns__f_getcusinf)base.Clone();
        a.as_comp = as_comp;
        a.as_cuscode = as_cuscode;
        a.as_sales = as_sales;
        a.as_dept = as_dept;
        a.as_ccy = as_ccy;
        a.as_cusname = as_cusname;
        return a;
    }
    /// <summary>
    /// Unpacks a PBUnboundedArray by position 1 to 6 in declaration order, or casts a held
    /// structure directly.
    /// </summary>
    public static explicit operator c__tns__f_getcusinf(PBAny v) {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
            c__tns__f_getcusinf b = new c__tns__f_getcusinf();
            b.as_comp = (PBString)(PBAny)((PBArray)a)[1];
            b.as_cuscode = (PBString)(PBAny)((PBArray)a)[2];
            b.as_sales = (PBString)(PBAny)((PBArray)a)[3];
            b.as_dept = (PBString)(PBAny)((PBArray)a)[4];
            // Position 5 is as_ccy and 6 is as_cusname here. The response structure stores the
            // same names at 4 and 5, because positions count within each structure.
            b.as_ccy = (PBString)(PBAny)((PBArray)a)[5];
            b.as_cusname = (PBString)(PBAny)((PBArray)a)[6];
            return b;
        }
        return (c__tns__f_getcusinf)v.Value;
    }
    /// <summary>
    /// Add order defines the positions the PBAny operator reads, from as_comp at 1 to as_cusname at
    /// 6.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray a = new PBUnboundedAnyArray();
        a.Add(new PBAny(as_comp));
        a.Add(new PBAny(as_cuscode));
        a.Add(new PBAny(as_sales));
        a.Add(new PBAny(as_dept));
        a.Add(new PBAny(as_ccy));
        a.Add(new PBAny(as_cusname));
        return a;
    }
}
/// <summary>
/// ANSI layout with six string fields in class order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__f_getcusinf")]
public struct c__tns__f_getcusinf_ansi {
    public string as_comp;
    public string as_cuscode;
    public string as_sales;
    public string as_dept;
    public string as_ccy;
    public string as_cusname;
    public static implicit operator c__tns__f_getcusinf_ansi(c__tns__f_getcusinf other) {
        // Each PBString is cast to string, field by field, in one object initializer.
        return new c__tns__f_getcusinf_ansi {as_comp = (string)other.as_comp, as_cuscode = (string)other.as_cuscode, as_sales = (string)other.as_sales, as_dept = (string)other.as_dept, as_ccy = (string)other.as_ccy, as_cusname = (string)other.as_cusname};
    }
    public static implicit operator c__tns__f_getcusinf(c__tns__f_getcusinf_ansi other) {
        c__tns__f_getcusinf a = new c__tns__f_getcusinf();
        a.as_comp = (PBString)other.as_comp;
        a.as_cuscode = (PBString)other.as_cuscode;
        a.as_sales = (PBString)other.as_sales;
        a.as_dept = (PBString)other.as_dept;
        a.as_ccy = (PBString)other.as_ccy;
        a.as_cusname = (PBString)other.as_cusname;
        return a;
    }
}
/// <summary>
/// Unicode counterpart with the same six fields and conversions.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
[PBStructureLayout("tns__f_getcusinf")]
public struct c__tns__f_getcusinf_unicode {
    public string as_comp;
    public string as_cuscode;
    public string as_sales;
    public string as_dept;
    public string as_ccy;
    public string as_cusname;
    public static implicit operator c__tns__f_getcusinf_unicode(c__tns__f_getcusinf other) {
        return new c__tns__f_getcusinf_unicode {as_comp = (string)other.as_comp, as_cuscode = (string)other.as_cuscode, as_sales = (string)other.as_sales, as_dept = (string)other.as_dept, as_ccy = (string)other.as_ccy, as_cusname = (string)other.as_cusname};
    }
    public static implicit operator c__tns__f_getcusinf(c__tns__f_getcusinf_unicode other) {
        c__tns__f_getcusinf a = new c__tns__f_getcusinf();
        a.as_comp = (PBString)other.as_comp;
        a.as_cuscode = (PBString)other.as_cuscode;
        a.as_sales = (PBString)other.as_sales;
        a.as_dept = (PBString)other.as_dept;
        a.as_ccy = (PBString)other.as_ccy;
        a.as_cusname = (PBString)other.as_cusname;
        return a;
    }
}
/// <summary>
/// Result structure: a boolean flag first, followed by four strings.
/// </summary>
[PBGroup("tns__f_getcusinfresponse", (PBGroupType)6, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\syvizo_proxylib.pbl", (string)null, "webservice")]
public class c__tns__f_getcusinfresponse : PBStructure {
    /// <summary>
    /// Starts at PBBoolean.DefaultValue, so a new instance has a defined flag before the operators
    /// assign it.
    /// </summary>
    public PBBoolean f_getcusinfresult = PBBoolean.DefaultValue;
    public PBString as_sales = PBString.DefaultValue;
    public PBString as_dept = PBString.DefaultValue;
    public PBString as_ccy = PBString.DefaultValue;
    public PBString as_cusname = PBString.DefaultValue;
    public c__tns__f_getcusinfresponse() {
    }
    /// <summary>
    /// Copies the flag and all four strings onto the clone.
    /// </summary>
    public override object Clone() {
        c__tns__f_getcusinfresponse a = (c__tns__f_getcusinfresponse)base.Clone();
        a.f_getcusinfresult = f_getcusinfresult;
        a.as_sales = as_sales;
        a.as_dept = as_dept;
        a.as_ccy = as_ccy;
        a.as_cusname = as_cusname;
        return a;
    }
    public static explicit operator c__tns__f_getcusinfresponse(PBAny v) {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
            c__tns__f_getcusinfresponse b = new c__tns__f_getcusinfresponse();
            // The boolean sits at position 1, which shifts as_sales to 2, unlike its position 3 in
            // the request. An array whose first element is not a boolean fails on this cast.
            b.f_getcusinfresult = (PBBoolean)(PBAny)((PBArray)a)[1];
            b.as_sales = (PBString)(PBAny)((PBArray)a)[2];
            b.as_dept = (PBString)(PBAny)((PBArray)a)[3];
            b.as_ccy = (PBString)(PBAny)((PBArray)a)[4];
            b.as_cusname = (PBString)(PBAny)((PBArray)a)[5];
            return b;
        }
        return (c__tns__f_getcusinfresponse)v.Value;
    }
    /// <summary>
    /// The flag is added first, so the position of each string is its index in the class's field
    /// order (as_sales=2 ... as_cusname=5).
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray a = new PBUnboundedAnyArray();
        a.Add(new PBAny(f_getcusinfresult));
        a.Add(new PBAny(as_sales));
        a.Add(new PBAny(as_dept));
        a.Add(new PBAny(as_ccy));
        a.Add(new PBAny(as_cusname));
        return a;
    }
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__f_getcusinfresponse")]
public struct c__tns__f_getcusinfresponse_ansi {
    /// <summary>
    /// The flag is stored as a 16-bit integer rather than a bool, because the operators below
    /// encode it as 1 or 0.
    /// </summary>
    public short f_getcusinfresult;
    public string as_sales;
    public string as_dept;
    public string as_ccy;
    public string as_cusname;
    public static implicit operator c__tns__f_getcusinfresponse_ansi(c__tns__f_getcusinfresponse other) {
        // A result equal to true becomes 1 and anything else becomes 0. For example, True gives 1
        // and False gives 0.
        return new c__tns__f_getcusinfresponse_ansi {f_getcusinfresult = (short)((bool)(other.f_getcusinfresult == (PBBoolean)true) ? PBInt.One : PBInt.Zero), as_sales = (string)other.as_sales, as_dept = (string)other.as_dept, as_ccy = (string)other.as_ccy, as_cusname = (string)other.as_cusname};
    }
    public static implicit operator c__tns__f_getcusinfresponse(c__tns__f_getcusinfresponse_ansi other) {
        c__tns__f_getcusinfresponse a = new c__tns__f_getcusinfresponse();
        // Only 0 maps to False, and every other value maps to True. So a native 2 becomes True and
        // goes back out as 1.
        a.f_getcusinfresult = other.f_getcusinfresult == 0 ? PBBoolean.False : PBBoolean.True;
        a.as_sales = (PBString)other.as_sales;
        a.as_dept = (PBString)other.as_dept;
        a.as_ccy = (PBString)other.as_ccy;
        a.as_cusname = (PBString)other.as_cusname;
        return a;
    }
}
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
[PBStructureLayout("tns__f_getcusinfresponse")]
public struct c__tns__f_getcusinfresponse_unicode {
    /// <summary>
    /// Same short-encoded flag as the ANSI struct. Only the string marshaling differs.
    /// </summary>
    public short f_getcusinfresult;
    public string as_sales;
    public string as_dept;
    public string as_ccy;
    public string as_cusname;
    public static implicit operator c__tns__f_getcusinfresponse_unicode(c__tns__f_getcusinfresponse other) {
        // Encodes the flag as 1 when it equals true and 0 otherwise, then copies the four strings.
        return new c__tns__f_getcusinfresponse_unicode {f_getcusinfresult = (short)((bool)(other.f_getcusinfresult == (PBBoolean)true) ? PBInt.One : PBInt.Zero), as_sales = (string)other.as_sales, as_dept = (string)other.as_dept, as_ccy = (string)other.as_ccy, as_cusname = (string)other.as_cusname};
    }
    public static implicit operator c__tns__f_getcusinfresponse(c__tns__f_getcusinfresponse_unicode other) {
        c__tns__f_getcusinfresponse a = new c__tns__f_getcusinfresponse();
        // Decodes with the same rule: 0 gives False and any nonzero value gives True.
        a.f_getcusinfresult = other.f_getcusinfresult == 0 ? PBBoolean.False : PBBoolean.True;
        a.as_sales = (PBString)other.as_sales;
        a.as_dept = (PBString)other.as_dept;
        a.as_ccy = (PBString)other.as_ccy;
        a.as_cusname = (PBString)other.as_cusname;
        return a;
    }
}
/// <summary>
/// Four string fields, with comp first. The other three are named u, s and e and are used as they
/// stand.
/// </summary>
[PBGroup("tns__history", (PBGroupType)6, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\syvizo_proxylib.pbl", (string)null, "webservice")]
public class c__tns__history : PBStructure {
    public PBString comp = PBString.DefaultValue;
    public PBString u = PBString.DefaultValue;
    public PBString s = PBString.DefaultValue;
    public PBString e = PBString.DefaultValue;
    public c__tns__history() {
    }
    /// <summary>
    /// Sets all four fields on the clone after base.Clone().
    /// </summary>
    public override object Clone() {
        c__tns__history a = (c__tns__history)base.Clone();
        a.comp = comp;
        a.u = u;
        a.s = s;
        a.e = e;
        return a;
    }
    /// <summary>
    /// Positions 1 to 4 map to comp, u, s and e in that order. A value that is not an array is cast
    /// directly.
    /// </summary>
    public static explicit operator c__tns__history(PBAny v) {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
            c__tns__history b = new c__tns__history();
            b.comp = (PBString)(PBAny)((PBArray)a)[1];
            b.u = (PBString)(PBAny)((PBArray)a)[2];
            b.s = (PBString)(PBAny)((PBArray)a)[3];
            b.e = (PBString)(PBAny)((PBArray)a)[4];
            return b;
        }
        return (c__tns__history)v.Value;
    }
    /// <summary>
    /// Add order fixes the positions read back by the PBAny operator, so reordering the fields here
    /// without changing those indexes would swap values.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray a = new PBUnboundedAnyArray();
        a.Add(new PBAny(comp));
        a.Add(new PBAny(u));
        a.Add(new PBAny(s));
        a.Add(new PBAny(e));
        return a;
    }
}
/// <summary>
/// ANSI marshaling, one-byte packing, fields in the same order as the class.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__history")]
public struct c__tns__history_ansi {
    public string comp;
    public string u;
    public string s;
    public string e;
    public static implicit operator c__tns__history_ansi(c__tns__history other) {
        return new c__tns__history_ansi {comp = (string)other.comp, u = (string)other.u, s = (string)other.s, e = (string)other.e};
    }
    public static implicit operator c__tns__history(c__tns__history_ansi other) {
        c__tns__history a = new c__tns__history();
        a.comp = (PBString)other.comp;
        a.u = (PBString)other.u;
        a.s = (PBString)other.s;
        a.e = (PBString)other.e;
        return a;
    }
}
/// <summary>
/// Unicode counterpart of the struct above, with the same four fields and conversions.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
[PBStructureLayout("tns__history")]
public struct c__tns__history_unicode {
    public string comp;
    public string u;
    public string s;
    public string e;
    public static implicit operator c__tns__history_unicode(c__tns__history other) {
        return new c__tns__history_unicode {comp = (string)other.comp, u = (string)other.u, s = (string)other.s, e = (string)other.e};
    }
    /// <summary>
    /// Builds a fresh class instance, converting each string back to PBString.
    /// </summary>
    public static implicit operator c__tns__history(c__tns__history_unicode other) {
        c__tns__history a = new c__tns__history();
        a.comp = (PBString)other.comp;
        a.u = (PBString)other.u;
        a.s = (PBString)other.s;
        a.e = (PBString)other.e;
        return a;
    }
}
