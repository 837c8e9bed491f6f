/*
 * Defines web-service request structures that carry the strings comp, page and pagesize, with some
 * adding code or sales. They come in two forms that convert into each other. Each PBStructure
 * class holds PBString fields. It flattens them into an any-array in a fixed order and rebuilds
 * itself from such an array through its explicit PBAny conversion, so both must keep the same
 * field order. Each _ansi and _unicode struct repeats those fields as sequential,
 * single-byte-packed strings and converts implicitly both ways with its class by casting every
 * field between PBString and string. The two structs differ only in the character set their
 * strings are marshaled with.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Without a CharSet, StructLayout marshals string fields as ANSI. Pack = 1 puts no padding between
/// fields, so declaration order alone fixes the native layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__loadcommentsheader")]
public struct c__tns__loadcommentsheader_ansi {
    /// <summary>
    /// Under LayoutKind.Sequential these three strings are laid out in declaration order, so
    /// reordering or inserting a field changes what the native side reads.
    /// </summary>
    public string comp;
    public string page;
    public string pagesize;

    /// <summary>
    /// Runs implicitly wherever the managed structure is assigned to this struct. Each PBString
    /// field is cast to a .NET string one by one, so a new field added to the class is silently
    /// dropped unless it is added here too.
    /// </summary>
    public static implicit operator c__tns__loadcommentsheader_ansi(c__tns__loadcommentsheader other) {
        return new c__tns__loadcommentsheader_ansi() {
            comp = (string)other.comp,
            page = (string)other.page,
            pagesize = (string)other.pagesize,
        };
    }
    /// <summary>
    /// Builds a new class instance and wraps each string back into a PBString. Together with the
    /// operator above this gives a round trip class → struct → class over the same three fields.
    /// </summary>
    public static implicit operator c__tns__loadcommentsheader(c__tns__loadcommentsheader_ansi other) {
        c__tns__loadcommentsheader value = new c__tns__loadcommentsheader();
        value.comp = (PBString)other.comp;
        value.page = (PBString)other.page;
        value.pagesize = (PBString)other.pagesize;
        return value;
    }
}

/// <summary>
/// Same fields and order as the ANSI struct. CharSet.Unicode makes the marshaler pass the strings
/// as UTF-16, so text outside the ANSI code page is not narrowed on the way out.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
[PBStructureLayout("tns__loadcommentsheader")]
public struct c__tns__loadcommentsheader_unicode {
    public string comp;
    public string page;
    public string pagesize;

    public static implicit operator c__tns__loadcommentsheader_unicode(c__tns__loadcommentsheader other) {
        return new c__tns__loadcommentsheader_unicode() {
            comp = (string)other.comp,
            page = (string)other.page,
            pagesize = (string)other.pagesize,
        };
    }
    /// <summary>
    /// Mirrors the ANSI conversion back to the managed class; only the source struct's character
    /// set differs.
    /// </summary>
    public static implicit operator c__tns__loadcommentsheader(c__tns__loadcommentsheader_unicode other) {
        c__tns__loadcommentsheader value = new c__tns__loadcommentsheader();
        value.comp = (PBString)other.comp;
        value.page = (PBString)other.page;
        value.pagesize = (PBString)other.pagesize;
        return value;
    }
}

/// <summary>
/// Managed request structure with four PBString fields. Their order here is also the order used by
/// ToUnboundedAnyArray and by the explicit PBAny conversion.
/// </summary>
[PBGroup("tns__loadorderdetailbyorderno", PBGroupType.Structure, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\syvizo_proxylib.pbl", null, "webservice")]
public class c__tns__loadorderdetailbyorderno : PBStructure {
    /// <summary>
    /// base.Clone supplies the new instance of this exact type. Each field is then reassigned from
    /// this instance so the copy carries the same four values.
    /// </summary>
    public override object Clone() {
        c__tns__loadorderdetailbyorderno value = (c__tns__loadorderdetailbyorderno)base.Clone();
        value.comp = comp;
        value.code = code;
        value.page = page;
        value.pagesize = pagesize;
        return value;
    }

    /// <summary>
    /// Fields start at PBString.DefaultValue rather than a null reference, so a fresh instance can
    /// be flattened or converted before any field is set.
    /// </summary>
    public PBString comp = PBString.DefaultValue;
    public PBString code = PBString.DefaultValue;
    public PBString page = PBString.DefaultValue;
    public PBString pagesize = PBString.DefaultValue;

    /// <summary>
    /// Adds the fields in declaration order: comp, code, page, pagesize. The explicit PBAny
    /// conversion below reads them back by position, so the two lists must change together.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray array = new PBUnboundedAnyArray();
        array.Add(new PBAny(comp));
        array.Add(new PBAny(code));
        array.Add(new PBAny(page));
        array.Add(new PBAny(pagesize));
        return array;
    }
    
    /// <summary>
    /// Accepts either a flattened any-array or a boxed instance of this class. Any other value in
    /// v.Value makes the cast in the else branch throw InvalidCastException.
    /// </summary>
    public static explicit operator c__tns__loadorderdetailbyorderno(PBAny v) {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
            c__tns__loadorderdetailbyorderno value = new c__tns__loadorderdetailbyorderno();
            // Indexing starts at 1, matching PowerBuilder arrays, so [1] is the first value added.
            // For example, flattening comp="A", code="B", page="2", pagesize="50" and converting
            // back reads "A", "B", "2", "50" from positions 1 to 4.
            value.comp = (PBString)(PBAny)((PBArray)array)[1];
            value.code = (PBString)(PBAny)((PBArray)array)[2];
            value.page = (PBString)(PBAny)((PBArray)array)[3];
            value.pagesize = (PBString)(PBAny)((PBArray)array)[4];
            return value;
        } else {
            // Not an array, so the value is expected to already be this class; the cast returns
            // that same object, not a copy.
            return (c__tns__loadorderdetailbyorderno)v.Value;
        }
    }
}

/// <summary>
/// ANSI marshaling form of the four-field order-detail request, with the same field order as the
/// class.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__loadorderdetailbyorderno")]
public struct c__tns__loadorderdetailbyorderno_ansi {
    /// <summary>
    /// Keep these four in the class's order; the packed sequential layout depends on it.
    /// </summary>
    public string comp;
    public string code;
    public string page;
    public string pagesize;

    /// <summary>
    /// Copies comp, code, page and pagesize out of the managed structure as plain strings.
    /// </summary>
    public static implicit operator c__tns__loadorderdetailbyorderno_ansi(c__tns__loadorderdetailbyorderno other) {
        return new c__tns__loadorderdetailbyorderno_ansi() {
            comp = (string)other.comp,
            code = (string)other.code,
            page = (string)other.page,
            pagesize = (string)other.pagesize,
        };
    }
    /// <summary>
    /// Rebuilds a new managed structure from the four strings, wrapping each as a PBString.
    /// </summary>
    public static implicit operator c__tns__loadorderdetailbyorderno(c__tns__loadorderdetailbyorderno_ansi other) {
        c__tns__loadorderdetailbyorderno value = new c__tns__loadorderdetailbyorderno();
        value.comp = (PBString)other.comp;
        value.code = (PBString)other.code;
        value.page = (PBString)other.page;
        value.pagesize = (PBString)other.pagesize;
        return value;
    }
}

/// <summary>
/// UTF-16 marshaling twin of the ANSI struct above; fields and conversions are identical.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
[PBStructureLayout("tns__loadorderdetailbyorderno")]
public struct c__tns__loadorderdetailbyorderno_unicode {
    public string comp;
    public string code;
    public string page;
    public string pagesize;

    /// <summary>
    /// Same field-by-field cast as the ANSI version; only the struct's CharSet differs.
    /// </summary>
    public static implicit operator c__tns__loadorderdetailbyorderno_unicode(c__tns__loadorderdetailbyorderno other) {
        return new c__tns__loadorderdetailbyorderno_unicode() {
            comp = (string)other.comp,
            code = (string)other.code,
            page = (string)other.page,
            pagesize = (string)other.pagesize,
        };
    }
    /// <summary>
    /// Wraps each UTF-16 string back into a PBString on a new class instance.
    /// </summary>
    public static implicit operator c__tns__loadorderdetailbyorderno(c__tns__loadorderdetailbyorderno_unicode other) {
        c__tns__loadorderdetailbyorderno value = new c__tns__loadorderdetailbyorderno();
        value.comp = (PBString)other.comp;
        value.code = (PBString)other.code;
        value.page = (PBString)other.page;
        value.pagesize = (PBString)other.pagesize;
        return value;
    }
}

/// <summary>
/// Five-field request. sales sits between comp and code, which shifts code to position 3 in the
/// flattened array.
/// </summary>
[PBGroup("tns__orderhistorybycuscode", PBGroupType.Structure, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\syvizo_proxylib.pbl", null, "webservice")]
public class c__tns__orderhistorybycuscode : PBStructure {
    /// <summary>
    /// Copies all five fields onto the base clone. A field left out here would keep whatever value
    /// base.Clone gave it.
    /// </summary>
    public override object Clone() {
        c__tns__orderhistorybycuscode value = (c__tns__orderhistorybycuscode)base.Clone();
        value.comp = comp;
        value.sales = sales;
        value.code = code;
        value.page = page;
        value.pagesize = pagesize;
        return value;
    }

    /// <summary>
    /// All five fields default to PBString.DefaultValue until set.
    /// </summary>
    public PBString comp = PBString.DefaultValue;
    public PBString sales = PBString.DefaultValue;
    public PBString code = PBString.DefaultValue;
    public PBString page = PBString.DefaultValue;
    public PBString pagesize = PBString.DefaultValue;

    /// <summary>
    /// Flattens in the order comp, sales, code, page, pagesize; the PBAny conversion depends on
    /// exactly this sequence.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray array = new PBUnboundedAnyArray();
        array.Add(new PBAny(comp));
        array.Add(new PBAny(sales));
        array.Add(new PBAny(code));
        array.Add(new PBAny(page));
        array.Add(new PBAny(pagesize));
        return array;
    }
    
    /// <summary>
    /// Reads a flattened array back by position or unboxes an existing instance; any other value
    /// type throws on the final cast.
    /// </summary>
    public static explicit operator c__tns__orderhistorybycuscode(PBAny v) {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
            c__tns__orderhistorybycuscode value = new c__tns__orderhistorybycuscode();
            // Positions 1 to 5 map to comp, sales, code, page, pagesize. For example, the array
            // {"A","S","C","1","20"} yields sales="S" and pagesize="20".
            value.comp = (PBString)(PBAny)((PBArray)array)[1];
            value.sales = (PBString)(PBAny)((PBArray)array)[2];
            value.code = (PBString)(PBAny)((PBArray)array)[3];
            value.page = (PBString)(PBAny)((PBArray)array)[4];
            value.pagesize = (PBString)(PBAny)((PBArray)array)[5];
            return value;
        } else {
            // Non-array input must already be this class; otherwise the cast throws.
            return (c__tns__orderhistorybycuscode)v.Value;
        }
    }
}

/// <summary>
/// ANSI, single-byte-packed mirror of the five-field customer-history request.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__orderhistorybycuscode")]
public struct c__tns__orderhistorybycuscode_ansi {
    /// <summary>
    /// Native layout order: comp, sales, code, page, pagesize.
    /// </summary>
    public string comp;
    public string sales;
    public string code;
    public string page;
    public string pagesize;

    /// <summary>
    /// Casts each of the five PBString fields to string.
    /// </summary>
    public static implicit operator c__tns__orderhistorybycuscode_ansi(c__tns__orderhistorybycuscode other) {
        return new c__tns__orderhistorybycuscode_ansi() {
            comp = (string)other.comp,
            sales = (string)other.sales,
            code = (string)other.code,
            page = (string)other.page,
            pagesize = (string)other.pagesize,
        };
    }
    /// <summary>
    /// Builds a new managed instance from the five strings.
    /// </summary>
    public static implicit operator c__tns__orderhistorybycuscode(c__tns__orderhistorybycuscode_ansi other) {
        c__tns__orderhistorybycuscode value = new c__tns__orderhistorybycuscode();
        value.comp = (PBString)other.comp;
        value.sales = (PBString)other.sales;
        value.code = (PBString)other.code;
        value.page = (PBString)other.page;
        value.pagesize = (PBString)other.pagesize;
        return value;
    }
}

/// <summary>
/// UTF-16 variant of the same five-field layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
[PBStructureLayout("tns__orderhistorybycuscode")]
public struct c__tns__orderhistorybycuscode_unicode {
    public string comp;
    public string sales;
    public string code;
    public string page;
    public string pagesize;

    /// <summary>
    /// Field-by-field copy as in the ANSI struct.
    /// </summary>
    public static implicit operator c__tns__orderhistorybycuscode_unicode(c__tns__orderhistorybycuscode other) {
        return new c__tns__orderhistorybycuscode_unicode() {
            comp = (string)other.comp,
            sales = (string)other.sales,
            code = (string)other.code,
            page = (string)other.page,
            pagesize = (string)other.pagesize,
        };
    }
    /// <summary>
    /// Wraps the UTF-16 strings back into PBString fields on a new instance.
    /// </summary>
    public static implicit operator c__tns__orderhistorybycuscode(c__tns__orderhistorybycuscode_unicode other) {
        c__tns__orderhistorybycuscode value = new c__tns__orderhistorybycuscode();
        value.comp = (PBString)other.comp;
        value.sales = (PBString)other.sales;
        value.code = (PBString)other.code;
        value.page = (PBString)other.page;
        value.pagesize = (PBString)other.pagesize;
        return value;
    }
}

/// <summary>
/// Has the same fields and order as the customer-history class. It is a separate type, though, and
/// its PBAny conversion casts only to itself.
/// </summary>
[PBGroup("tns__orderhistorybysales", PBGroupType.Structure, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\syvizo_proxylib.pbl", null, "webservice")]
public class c__tns__orderhistorybysales : PBStructure {
    /// <summary>
    /// Same clone pattern: base.Clone, then reassign all five fields.
    /// </summary>
    public override object Clone() {
        c__tns__orderhistorybysales value = (c__tns__orderhistorybysales)base.Clone();
        value.comp = comp;
        value.sales = sales;
        value.code = code;
        value.page = page;
        value.pagesize = pagesize;
        return value;
    }

    public PBString comp = PBString.DefaultValue;
    public PBString sales = PBString.DefaultValue;
    public PBString code = PBString.DefaultValue;
    public PBString page = PBString.DefaultValue;
    public PBString pagesize = PBString.DefaultValue;

    /// <summary>
    /// Same five-position order; flattened arrays from this class and the customer-history class
    /// are therefore interchangeable by position.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray array = new PBUnboundedAnyArray();
        array.Add(new PBAny(comp));
        array.Add(new PBAny(sales));
        array.Add(new PBAny(code));
        array.Add(new PBAny(page));
        array.Add(new PBAny(pagesize));
        return array;
    }
    
    /// <summary>
    /// An array is rebuilt by position. Boxed input must be this exact class, not the look-alike
    /// customer-history class.
    /// </summary>
    public static explicit operator c__tns__orderhistorybysales(PBAny v) {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
            c__tns__orderhistorybysales value = new c__tns__orderhistorybysales();
            // Positions 1 to 5 hold comp, sales, code, page and pagesize.
            value.comp = (PBString)(PBAny)((PBArray)array)[1];
            value.sales = (PBString)(PBAny)((PBArray)array)[2];
            value.code = (PBString)(PBAny)((PBArray)array)[3];
            value.page = (PBString)(PBAny)((PBArray)array)[4];
            value.pagesize = (PBString)(PBAny)((PBArray)array)[5];
            return value;
        } else {
            return (c__tns__orderhistorybysales)v.Value;
        }
    }
}

/// <summary>
/// ANSI mirror of the sales-history request.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__orderhistorybysales")]
public struct c__tns__orderhistorybysales_ansi {
    public string comp;
    public string sales;
    public string code;
    public string page;
    public string pagesize;

    /// <summary>
    /// Converts the managed structure into this marshalable form field by field.
    /// </summary>
    public static implicit operator c__tns__orderhistorybysales_ansi(c__tns__orderhistorybysales other) {
        return new c__tns__orderhistorybysales_ansi() {
            comp = (string)other.comp,
            sales = (string)other.sales,
            code = (string)other.code,
            page = (string)other.page,
            pagesize = (string)other.pagesize,
        };
    }
    /// <summary>
    /// Converts back into a new managed instance.
    /// </summary>
    public static implicit operator c__tns__orderhistorybysales(c__tns__orderhistorybysales_ansi other) {
        c__tns__orderhistorybysales value = new c__tns__orderhistorybysales();
        value.comp = (PBString)other.comp;
        value.sales = (PBString)other.sales;
        value.code = (PBString)other.code;
        value.page = (PBString)other.page;
        value.pagesize = (PBString)other.pagesize;
        return value;
    }
}

/// <summary>
/// UTF-16 mirror of the sales-history request.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
[PBStructureLayout("tns__orderhistorybysales")]
public struct c__tns__orderhistorybysales_unicode {
    public string comp;
    public string sales;
    public string code;
    public string page;
    public string pagesize;

    /// <summary>
    /// Same per-field cast as the ANSI struct.
    /// </summary>
    public static implicit operator c__tns__orderhistorybysales_unicode(c__tns__orderhistorybysales other) {
        return new c__tns__orderhistorybysales_unicode() {
            comp = (string)other.comp,
            sales = (string)other.sales,
            code = (string)other.code,
            page = (string)other.page,
            pagesize = (string)other.pagesize,
        };
    }
    /// <summary>
    /// Rebuilds the managed structure from UTF-16 strings.
    /// </summary>
    public static implicit operator c__tns__orderhistorybysales(c__tns__orderhistorybysales_unicode other) {
        c__tns__orderhistorybysales value = new c__tns__orderhistorybysales();
        value.comp = (PBString)other.comp;
        value.sales = (PBString)other.sales;
        value.code = (PBString)other.code;
        value.page = (PBString)other.page;
        value.pagesize = (PBString)other.pagesize;
        return value;
    }
}

/// <summary>
/// Five-field pending-order request with the same field order as the history requests.
/// </summary>
[PBGroup("tns__orderpendingbycuscode", PBGroupType.Structure, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\syvizo_proxylib.pbl", null, "webservice")]
public class c__tns__orderpendingbycuscode : PBStructure {
    /// <summary>
    /// Reassigns all five fields onto the base clone.
    /// </summary>
    public override object Clone() {
        c__tns__orderpendingbycuscode value = (c__tns__orderpendingbycuscode)base.Clone();
        value.comp = comp;
        value.sales = sales;
        value.code = code;
        value.page = page;
        value.pagesize = pagesize;
        return value;
    }

    public PBString comp = PBString.DefaultValue;
    public PBString sales = PBString.DefaultValue;
    public PBString code = PBString.DefaultValue;
    public PBString page = PBString.DefaultValue;
    public PBString pagesize = PBString.DefaultValue;

    /// <summary>
    /// Flattens in the order comp, sales, code, page, pagesize.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray array = new PBUnboundedAnyArray();
        array.Add(new PBAny(comp));
        array.Add(new PBAny(sales));
        array.Add(new PBAny(code));
        array.Add(new PBAny(page));
        array.Add(new PBAny(pagesize));
        return array;
    }
    
    /// <summary>
    /// Rebuilds from positions 1 to 5, or unboxes an existing instance. A mismatched type throws.
    /// </summary>
    public static explicit operator c__tns__orderpendingbycuscode(PBAny v) {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
            c__tns__orderpendingbycuscode value = new c__tns__orderpendingbycuscode();
            value.comp = (PBString)(PBAny)((PBArray)array)[1];
            value.sales = (PBString)(PBAny)((PBArray)array)[2];
            value.code = (PBString)(PBAny)((PBArray)array)[3];
            value.page = (PBString)(PBAny)((PBArray)array)[4];
            value.pagesize = (PBString)(PBAny)((PBArray)array)[5];
            return value;
        } else {
            return (c__tns__orderpendingbycuscode)v.Value;
        }
    }
}

/// <summary>
/// ANSI layout for the customer pending-order request.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__orderpendingbycuscode")]
public struct c__tns__orderpendingbycuscode_ansi {
    public string comp;
    public string sales;
    public string code;
    public string page;
    public string pagesize;

    /// <summary>
    /// Copies the five PBString fields out as strings.
    /// </summary>
    public static implicit operator c__tns__orderpendingbycuscode_ansi(c__tns__orderpendingbycuscode other) {
        return new c__tns__orderpendingbycuscode_ansi() {
            comp = (string)other.comp,
            sales = (string)other.sales,
            code = (string)other.code,
            page = (string)other.page,
            pagesize = (string)other.pagesize,
        };
    }
    /// <summary>
    /// Wraps the strings into a new managed instance.
    /// </summary>
    public static implicit operator c__tns__orderpendingbycuscode(c__tns__orderpendingbycuscode_ansi other) {
        c__tns__orderpendingbycuscode value = new c__tns__orderpendingbycuscode();
        value.comp = (PBString)other.comp;
        value.sales = (PBString)other.sales;
        value.code = (PBString)other.code;
        value.page = (PBString)other.page;
        value.pagesize = (PBString)other.pagesize;
        return value;
    }
}

/// <summary>
/// UTF-16 layout for the same request.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
[PBStructureLayout("tns__orderpendingbycuscode")]
public struct c__tns__orderpendingbycuscode_unicode {
    public string comp;
    public string sales;
    public string code;
    public string page;
    public string pagesize;

    /// <summary>
    /// Copies out exactly as the ANSI conversion does.
    /// </summary>
    public static implicit operator c__tns__orderpendingbycuscode_unicode(c__tns__orderpendingbycuscode other) {
        return new c__tns__orderpendingbycuscode_unicode() {
            comp = (string)other.comp,
            sales = (string)other.sales,
            code = (string)other.code,
            page = (string)other.page,
            pagesize = (string)other.pagesize,
        };
    }
    /// <summary>
    /// Converts back into a new managed instance.
    /// </summary>
    public static implicit operator c__tns__orderpendingbycuscode(c__tns__orderpendingbycuscode_unicode other) {
        c__tns__orderpendingbycuscode value = new c__tns__orderpendingbycuscode();
        value.comp = (PBString)other.comp;
        value.sales = (PBString)other.sales;
        value.code = (PBString)other.code;
        value.page = (PBString)other.page;
        value.pagesize = (PBString)other.pagesize;
        return value;
    }
}

/// <summary>
/// Sales pending-order request; its fields, order and conversions match the customer pending-order
/// class.
/// </summary>
[PBGroup("tns__orderpendingbysales", PBGroupType.Structure, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\syvizo_proxylib.pbl", null, "webservice")]
public class c__tns__orderpendingbysales : PBStructure {
    /// <summary>
    /// Copies all five fields onto the instance base.Clone returns.
    /// </summary>
    public override object Clone() {
        c__tns__orderpendingbysales value = (c__tns__orderpendingbysales)base.Clone();
        value.comp = comp;
        value.sales = sales;
        value.code = code;
        value.page = page;
        value.pagesize = pagesize;
        return value;
    }

    public PBString comp = PBString.DefaultValue;
    public PBString sales = PBString.DefaultValue;
    public PBString code = PBString.DefaultValue;
    public PBString page = PBString.DefaultValue;
    public PBString pagesize = PBString.DefaultValue;

    /// <summary>
    /// Flattened order is comp, sales, code, page, pagesize, read back by the conversion below.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray array = new PBUnboundedAnyArray();
        array.Add(new PBAny(comp));
        array.Add(new PBAny(sales));
        array.Add(new PBAny(code));
        array.Add(new PBAny(page));
        array.Add(new PBAny(pagesize));
        return array;
    }
    
    /// <summary>
    /// An array input is read by position 1 to 5. Any other value must already be this class, or
    /// the cast throws.
    /// </summary>
    public static explicit operator c__tns__orderpendingbysales(PBAny v) {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
            c__tns__orderpendingbysales value = new c__tns__orderpendingbysales();
            value.comp = (PBString)(PBAny)((PBArray)array)[1];
            value.sales = (PBString)(PBAny)((PBArray)array)[2];
            value.code = (PBString)(PBAny)((PBArray)array)[3];
            value.page = (PBString)(PBAny)((PBArray)array)[4];
            value.pagesize = (PBString)(PBAny)((PBArray)array)[5];
            return value;
        } else {
            return (c__tns__orderpendingbysales)v.Value;
        }
    }
}

/// <summary>
/// ANSI, single-byte-packed mirror of the sales pending-order request.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[PBStructureLayout("tns__orderpendingbysales")]
public struct c__tns__orderpendingbysales_ansi {
    public string comp;
    public string sales;
    public string code;
    public string page;
    public string pagesize;

    /// <summary>
    /// Casts each of the five fields to string for marshaling.
    /// </summary>
    public static implicit operator c__tns__orderpendingbysales_ansi(c__tns__orderpendingbysales other) {
        return new c__tns__orderpendingbysales_ansi() {
            comp = (string)other.comp,
            sales = (string)other.sales,
            code = (string)other.code,
            page = (string)other.page,
            pagesize = (string)other.pagesize,
        };
    }
    /// <summary>
    /// Rebuilds a new managed structure from the five strings. This is the last conversion pair in
    /// the set.
    /// </summary>
    public static implicit operator c__tns__orderpendingbysales(c__tns__orderpendingbysales_ansi other) {
        c__tns__orderpendingbysales value = new c__tns__orderpendingbysales();
        value.comp = (PBString)other.comp;
        value.sales = (PBString)other.sales;
        value.code = (PBString)other.code;
        value.page = (PBString)other.page;
        value.pagesize = (PBString)other.pagesize;
        return value;
    }
}
