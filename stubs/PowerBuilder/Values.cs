// Stand-in for the PowerBuilder .NET runtime: the value types (string, boolean, date, time, datetime,
// blob, any). PowerBuilder semantics: a value may be NULL; NULL propagates through operations and a
// comparison with NULL is never true.
using System;
using System.Globalization;

namespace Sybase.PowerBuilder
{
    public interface IPBValue
    {
        bool Null { get; }
        object Value { get; }
    }

    public struct PBString : IPBValue
    {
        readonly string v;
        readonly bool isNull;
        public PBString(string s) { v = s ?? ""; isNull = s == null; }
        public PBString(PBString s) { this = s; }
        public static readonly PBString DefaultValue = new PBString("");
        public static PBString NullValue => new PBString((string)null);
        public bool Null => isNull;
        public void SetNull() => this = NullValue;
        public void AssignFrom(PBString x) => this = x;
        public bool IsNull => isNull;
        object IPBValue.Value => isNull ? null : Value;
        public string Value => isNull ? null : (v ?? "");
        public int Length => (v ?? "").Length;
        public override string ToString() => v ?? "";
        public override bool Equals(object o) => o is PBString s && !isNull && !s.isNull && s.ToString() == ToString();
        public override int GetHashCode() => ToString().GetHashCode();
        public static implicit operator PBString(string s) => new PBString(s);
        public static implicit operator string(PBString s) => s.Value;
        public static implicit operator PBString(char c) => new PBString(c.ToString());
        public static explicit operator PBString(PBAny a) => a.Value == null ? NullValue : a.Value is IPBValue p && p.Null ? NullValue : new PBString(PBAny.Text(a.Value));
        public static implicit operator PBString(PBChar c) => c.Null ? NullValue : new PBString(c.Value.ToString());
        public static explicit operator PBString(PBBlob b) => PBSystemFunctions.String(b);
        public static explicit operator PBString(PBLong l) => l.Null ? NullValue : new PBString(l.Value.ToString());
        public static explicit operator PBString(PBInt l) => l.Null ? NullValue : new PBString(l.Value.ToString());
        public static explicit operator PBString(PBDecimal l) => l.Null ? NullValue : new PBString(l.ToString());
        public static explicit operator PBString(PBDouble l) => l.Null ? NullValue : new PBString(l.ToString());
        public static explicit operator PBString(System.Text.StringBuilder b) => new PBString(b?.ToString());
        public static explicit operator PBString(PBUnboundedCharArray a) => a.ToPBString();
        public static PBString operator +(PBString a, PBString b) => a.isNull || b.isNull ? NullValue : new PBString(a.ToString() + b.ToString());
        public string Trim() => ToString().Trim();
        public static PBBoolean operator ==(PBString a, PBString b) => PBBoolean.Compare(a.isNull || b.isNull, a.ToString() == b.ToString());
        public static PBBoolean operator !=(PBString a, PBString b) => PBBoolean.Compare(a.isNull || b.isNull, a.ToString() != b.ToString());
        public static PBBoolean operator <(PBString a, PBString b) => PBBoolean.Compare(a.isNull || b.isNull, string.CompareOrdinal(a.v, b.v) < 0);
        public static PBBoolean operator >(PBString a, PBString b) => PBBoolean.Compare(a.isNull || b.isNull, string.CompareOrdinal(a.v, b.v) > 0);
        public static PBBoolean operator <=(PBString a, PBString b) => PBBoolean.Compare(a.isNull || b.isNull, string.CompareOrdinal(a.v, b.v) <= 0);
        public static PBBoolean operator >=(PBString a, PBString b) => PBBoolean.Compare(a.isNull || b.isNull, string.CompareOrdinal(a.v, b.v) >= 0);
    }

    public struct PBChar : IPBValue
    {
        public readonly char Value; readonly bool isNull;
        public PBChar(char c) { Value = c; isNull = false; }
        PBChar(bool n) { Value = '\0'; isNull = n; }
        public static PBChar NullValue => new PBChar(true);
        public bool Null => isNull;
        public void SetNull() => this = NullValue;
        public void AssignFrom(PBChar x) => this = x;
        object IPBValue.Value => isNull ? (object)null : Value;
        public static implicit operator PBChar(char c) => new PBChar(c);
        public static explicit operator PBChar(PBString s) => new PBChar(s.Length > 0 ? s.ToString()[0] : '\0');
        public static explicit operator PBChar(PBAny a) => a.Value is PBChar c ? c : (PBChar)new PBString(PBAny.Text(a.Value));
        public static explicit operator char(PBChar c) => c.Value;
        public static PBBoolean operator ==(PBChar a, PBChar b) => PBBoolean.Compare(a.isNull || b.isNull, a.Value == b.Value);
        public static PBBoolean operator !=(PBChar a, PBChar b) => PBBoolean.Compare(a.isNull || b.isNull, a.Value != b.Value);
        public override string ToString() => Value.ToString();
    }

    public struct PBBoolean : IPBValue
    {
        readonly bool v; readonly bool isNull;
        public PBBoolean(bool value) { v = value; isNull = false; }
        PBBoolean(bool b, bool n) { v = b; isNull = n; }
        public static readonly PBBoolean True = new PBBoolean(true), False = new PBBoolean(false);
        public static readonly PBBoolean DefaultValue = False;
        public static PBBoolean NullValue => new PBBoolean(false, true);
        public bool Null => isNull;
        public void SetNull() => this = NullValue;
        public void AssignFrom(PBBoolean x) => this = x;
        public bool Value => v && !isNull;
        object IPBValue.Value => isNull ? (object)null : v;
        public static implicit operator PBBoolean(bool b) => new PBBoolean(b);
        public static implicit operator bool(PBBoolean b) => b.Value;
        public static explicit operator PBBoolean(PBAny a) { switch (a.Value) { case PBBoolean b: return b; case bool x: return new PBBoolean(x); default: return NullValue; } }
        public static PBBoolean operator !(PBBoolean b) => b.isNull ? b : new PBBoolean(!b.v);
        /// <summary>A comparison: NULL when an operand is NULL.</summary>
        public static PBBoolean Compare(bool anyNull, bool result) => anyNull ? NullValue : new PBBoolean(result);
        // AND and OR in three-valued logic: FALSE AND NULL is FALSE, TRUE OR NULL is TRUE, else NULL wins.
        public static PBBoolean operator &(PBBoolean a, PBBoolean b) => (!a.isNull && !a.v) || (!b.isNull && !b.v) ? False : a.isNull || b.isNull ? NullValue : True;
        public static PBBoolean operator |(PBBoolean a, PBBoolean b) => (!a.isNull && a.v) || (!b.isNull && b.v) ? True : a.isNull || b.isNull ? NullValue : False;
        public static bool operator true(PBBoolean b) => !b.isNull && b.v;
        public static bool operator false(PBBoolean b) => !b.isNull && !b.v;
        public static PBBoolean operator ==(PBBoolean a, PBBoolean b) => Compare(a.isNull || b.isNull, a.v == b.v);
        public static PBBoolean operator !=(PBBoolean a, PBBoolean b) => Compare(a.isNull || b.isNull, a.v != b.v);
        public override bool Equals(object o) => o is PBBoolean other && (bool)(this == other);
        public override int GetHashCode() => v.GetHashCode();
        public override string ToString() => isNull ? "" : v ? "true" : "false";
    }

    /// <summary>The boolean as some generated code names it.</summary>
    public struct PBBool
    {
        readonly PBBoolean b;
        PBBool(PBBoolean x) { b = x; }
        public static implicit operator PBBool(PBBoolean x) => new PBBool(x);
        public static implicit operator PBBool(bool x) => new PBBool(new PBBoolean(x));
        public static implicit operator PBBoolean(PBBool x) => x.b;
        public static implicit operator bool(PBBool x) => x.b.Value;
    }

    public struct PBDate : IPBValue
    {
        readonly DateTime v; readonly bool isNull;
        public PBDate(DateTime d) { v = d.Date; isNull = false; }
        public PBDate(int y, int m, int d) : this(new DateTime(y, m, d)) { }
        PBDate(bool n) { v = new DateTime(1900, 1, 1); isNull = n; }
        public static readonly PBDate DefaultValue = new PBDate(new DateTime(1900, 1, 1));
        public static PBDate NullValue => new PBDate(true);
        public bool Null => isNull;
        public void SetNull() => this = NullValue;
        public void AssignFrom(PBDate x) => this = x;
        public DateTime Value => v == default ? new DateTime(1900, 1, 1) : v;
        object IPBValue.Value => isNull ? (object)null : Value;
        public static explicit operator PBDate(PBAny a) => PBSystemFunctions.Date(a);
        public static explicit operator DateTime(PBDate d) => d.Value;
        public static PBBoolean operator ==(PBDate a, PBDate b) => PBBoolean.Compare(a.isNull || b.isNull, a.Value == b.Value);
        public static PBBoolean operator !=(PBDate a, PBDate b) => PBBoolean.Compare(a.isNull || b.isNull, a.Value != b.Value);
        public static PBBoolean operator <(PBDate a, PBDate b) => PBBoolean.Compare(a.isNull || b.isNull, a.Value < b.Value);
        public static PBBoolean operator >(PBDate a, PBDate b) => PBBoolean.Compare(a.isNull || b.isNull, a.Value > b.Value);
        public static PBBoolean operator <=(PBDate a, PBDate b) => PBBoolean.Compare(a.isNull || b.isNull, a.Value <= b.Value);
        public static PBBoolean operator >=(PBDate a, PBDate b) => PBBoolean.Compare(a.isNull || b.isNull, a.Value >= b.Value);
        /// <summary>
        /// This stub always gives a fixed yyyy-MM-dd text, whatever the regional settings. In
        /// PowerBuilder, the text of a date follows the system's short date format.
        /// </summary>
        public override string ToString() => Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
    }

    public struct PBTime : IPBValue
    {
        readonly TimeSpan v; readonly bool isNull;
        public PBTime(TimeSpan t) { v = t; isNull = false; }
        public PBTime(DateTime t) : this(t.TimeOfDay) { }
        public PBTime(int h, int m, int s) : this(new TimeSpan(h, m, s)) { }
        public PBTime(PBString s) { this = PBSystemFunctions.Time(s); }
        PBTime(bool n) { v = TimeSpan.Zero; isNull = n; }
        public static readonly PBTime DefaultValue = new PBTime(TimeSpan.Zero);
        public static PBTime NullValue => new PBTime(true);
        public bool Null => isNull;
        public void SetNull() => this = NullValue;
        public void AssignFrom(PBTime x) => this = x;
        public TimeSpan Value => v;
        object IPBValue.Value => isNull ? (object)null : v;
        public static explicit operator PBTime(PBAny a) => PBSystemFunctions.Time(a);
        public static PBBoolean operator ==(PBTime a, PBTime b) => PBBoolean.Compare(a.isNull || b.isNull, a.v == b.v);
        public static PBBoolean operator !=(PBTime a, PBTime b) => PBBoolean.Compare(a.isNull || b.isNull, a.v != b.v);
        public static PBBoolean operator <(PBTime a, PBTime b) => PBBoolean.Compare(a.isNull || b.isNull, a.v < b.v);
        public static PBBoolean operator >(PBTime a, PBTime b) => PBBoolean.Compare(a.isNull || b.isNull, a.v > b.v);
        public static PBBoolean operator <=(PBTime a, PBTime b) => PBBoolean.Compare(a.isNull || b.isNull, a.v <= b.v);
        public static PBBoolean operator >=(PBTime a, PBTime b) => PBBoolean.Compare(a.isNull || b.isNull, a.v >= b.v);
        public override string ToString() => new DateTime(v.Ticks).ToString("HH:mm:ss", CultureInfo.InvariantCulture);
    }

    public struct PBDateTime : IPBValue
    {
        readonly DateTime v; readonly bool isNull;
        public PBDateTime(DateTime d) { v = d; isNull = false; }
        public PBDateTime(PBDate d, PBTime t) { v = d.Value + t.Value; isNull = d.Null || t.Null; }
        PBDateTime(bool n) { v = new DateTime(1900, 1, 1); isNull = n; }
        public static readonly PBDateTime DefaultValue = new PBDateTime(new DateTime(1900, 1, 1));
        public static PBDateTime NullValue => new PBDateTime(true);
        public bool Null => isNull;
        public void SetNull() => this = NullValue;
        public void AssignFrom(PBDateTime x) => this = x;
        public DateTime Value => v == default ? new DateTime(1900, 1, 1) : v;
        object IPBValue.Value => isNull ? (object)null : Value;
        public static implicit operator PBDateTime(DateTime d) => new PBDateTime(d);
        public static explicit operator DateTime(PBDateTime d) => d.Value;
        public static explicit operator PBDateTime(PBAny a) => a.Value is PBDateTime d ? d : a.Value is DateTime x ? new PBDateTime(x) : PBSystemFunctions.DateTime(a);
        public static PBBoolean operator ==(PBDateTime a, PBDateTime b) => PBBoolean.Compare(a.isNull || b.isNull, a.Value == b.Value);
        public static PBBoolean operator !=(PBDateTime a, PBDateTime b) => PBBoolean.Compare(a.isNull || b.isNull, a.Value != b.Value);
        public static PBBoolean operator <(PBDateTime a, PBDateTime b) => PBBoolean.Compare(a.isNull || b.isNull, a.Value < b.Value);
        public static PBBoolean operator >(PBDateTime a, PBDateTime b) => PBBoolean.Compare(a.isNull || b.isNull, a.Value > b.Value);
        public static PBBoolean operator <=(PBDateTime a, PBDateTime b) => PBBoolean.Compare(a.isNull || b.isNull, a.Value <= b.Value);
        public static PBBoolean operator >=(PBDateTime a, PBDateTime b) => PBBoolean.Compare(a.isNull || b.isNull, a.Value >= b.Value);
        public override string ToString() => Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
    }

    public struct PBBlob : IPBValue
    {
        readonly byte[] v; readonly bool isNull;
        public PBBlob(byte[] b) { v = b ?? new byte[0]; isNull = b == null; }
        public static readonly PBBlob DefaultValue = new PBBlob(new byte[0]);
        public static PBBlob NullValue => new PBBlob(null);
        public bool Null => isNull;
        public void SetNull() => this = NullValue;
        public byte[] Value => isNull ? null : (v ?? new byte[0]);
        object IPBValue.Value => Value;
        public int Length => (v ?? new byte[0]).Length;
        public static implicit operator PBBlob(byte[] b) => new PBBlob(b);
        public static explicit operator byte[](PBBlob b) => b.Value;
        public static explicit operator PBBlob(PBAny a) => a.Value is PBBlob b ? b : new PBBlob(a.Value as byte[]);
        public PBBlob ToPBBlob() => this;
        public PBBlob ToPBBlob(int length) => this;
        public void AssignFrom(PBBlob b) => this = b;
        public static PBBlob operator +(PBBlob a, PBBlob b)
        {
            if (a.isNull || b.isNull) return NullValue;
            var r = new byte[a.Length + b.Length];
            Buffer.BlockCopy(a.Value, 0, r, 0, a.Length); Buffer.BlockCopy(b.Value, 0, r, a.Length, b.Length);
            return new PBBlob(r);
        }
    }

    /// <summary>The Any type: holds a value of any other type, or NULL.</summary>
    public struct PBAny : IPBValue
    {
        public readonly object Value;
        public PBAny(object o) { Value = o is PBAny a ? a.Value : o; }
        public static readonly PBAny DefaultValue = new PBAny(null);
        public bool Null => Value == null || Value is IPBValue p && p.Null;
        object IPBValue.Value => Value is IPBValue p ? p.Value : Value;
        public static implicit operator PBAny(PBString v) => new PBAny(v);
        public static implicit operator PBAny(PBBoolean v) => new PBAny(v);
        public static implicit operator PBAny(PBDate v) => new PBAny(v);
        public static implicit operator PBAny(PBTime v) => new PBAny(v);
        public static implicit operator PBAny(PBDateTime v) => new PBAny(v);
        public static implicit operator PBAny(PBBlob v) => new PBAny(v);
        public static implicit operator PBAny(PBChar v) => new PBAny(v);
        public static implicit operator PBAny(PBInt v) => new PBAny(v);
        public static implicit operator PBAny(PBUInt v) => new PBAny(v);
        public static implicit operator PBAny(PBLong v) => new PBAny(v);
        public static implicit operator PBAny(PBULong v) => new PBAny(v);
        public static implicit operator PBAny(PBDecimal v) => new PBAny(v);
        public static implicit operator PBAny(PBDouble v) => new PBAny(v);
        public static implicit operator PBAny(PBByte v) => new PBAny(v);
        public static implicit operator PBAny(PBArray v) => new PBAny(v);
        public static implicit operator PBAny(PBPowerObject v) => new PBAny(v);
        public static implicit operator PBAny(string v) => new PBAny(new PBString(v));
        public static explicit operator PBAny(int v) => new PBAny(new PBLong(v));
        // Arithmetic on Any values is on their numbers (decimal); NULL in gives NULL out.
        static PBAny Calc(PBAny a, PBAny b, Func<decimal, decimal, decimal> f) =>
            a.Null || b.Null ? new PBAny(PBDecimal.NullValue) : new PBAny(new PBDecimal(f((decimal)PBNumber.Of(a), (decimal)PBNumber.Of(b))));
        public static PBAny operator +(PBAny a, PBAny b) => Calc(a, b, (x, y) => x + y);
        public static PBAny operator -(PBAny a, PBAny b) => Calc(a, b, (x, y) => x - y);
        public static PBAny operator *(PBAny a, PBAny b) => Calc(a, b, (x, y) => x * y);
        public static PBAny operator /(PBAny a, PBAny b)
        {
            if (!b.Null && PBNumber.Of(b) == 0) PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero);
            return Calc(a, b, (x, y) => x / y);
        }
        public static PBBoolean operator <(PBAny a, PBAny b) => PBBoolean.Compare(a.Null || b.Null, PBNumber.Of(a) < PBNumber.Of(b));
        public static PBBoolean operator >(PBAny a, PBAny b) => PBBoolean.Compare(a.Null || b.Null, PBNumber.Of(a) > PBNumber.Of(b));
        public static PBBoolean operator <=(PBAny a, PBAny b) => PBBoolean.Compare(a.Null || b.Null, PBNumber.Of(a) <= PBNumber.Of(b));
        public static PBBoolean operator >=(PBAny a, PBAny b) => PBBoolean.Compare(a.Null || b.Null, PBNumber.Of(a) >= PBNumber.Of(b));
        /// <summary>Numbers compare as numbers, anything else as its text; NULL when either is NULL.</summary>
        public static PBBoolean operator ==(PBAny a, PBAny b) => PBBoolean.Compare(a.Null || b.Null, Same(a, b));
        public static PBBoolean operator !=(PBAny a, PBAny b) => PBBoolean.Compare(a.Null || b.Null, !Same(a, b));
        static bool Same(PBAny a, PBAny b)
        {
            object x = ((IPBValue)a).Value, y = ((IPBValue)b).Value;
            return x is IConvertible && !(x is string) && y is IConvertible && !(y is string) && !(x is DateTime) && !(y is DateTime)
                ? PBNumber.Of(x) == PBNumber.Of(y) : Text(x) == Text(y);
        }
        public override bool Equals(object o) => o is PBAny a && (bool)(this == a);
        public override int GetHashCode() => Text(Value)?.GetHashCode() ?? 0;
        /// <summary>The text of a value as String() gives it without a format.</summary>
        internal static string Text(object o)
        {
            if (o is PBAny a) o = a.Value;
            if (o is IPBValue p && p.Null) return null;
            switch (o)
            {
                case null: return null;
                case PBBoolean b: return b.Value ? "true" : "false";
                case IFormattable f when !(o is DateTime): return f.ToString(null, CultureInfo.InvariantCulture);
                default: return o.ToString();
            }
        }
        public override string ToString() => Text(Value) ?? "";
    }
}
