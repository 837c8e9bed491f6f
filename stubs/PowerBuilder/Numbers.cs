// Stand-in for the PowerBuilder .NET runtime: the numeric types. Generated pattern, one struct a type:
// NULL propagates through arithmetic, and a comparison with NULL is never true.
using System;
using System.Globalization;

namespace Sybase.PowerBuilder
{
    public struct PBByte : IPBValue, IFormattable
    {
        readonly byte v; readonly bool isNull;
        public PBByte(byte x) { v = x; isNull = false; }
        PBByte(byte x, bool n) { v = x; isNull = n; }
        public static readonly PBByte DefaultValue = new PBByte(0);
        public static PBByte NullValue => new PBByte(0, true);
        public bool Null => isNull;
        public byte Value => v;
        public byte value => v;
        object IPBValue.Value => isNull ? (object)null : v;
        public override string ToString() => isNull ? "" : v.ToString(CultureInfo.InvariantCulture);
        public string ToString(string f, IFormatProvider c) => isNull ? "" : v.ToString(f, c ?? CultureInfo.InvariantCulture);
        public override bool Equals(object o) => o is PBByte x && (bool)(this == x);
        public void AssignFrom(PBByte x) => this = x;
        public PBByte ToPBByte(int length = -1) => this;
        public static PBByte Zero => new PBByte(0);
        public static PBByte One => new PBByte(1);
        public void SetNull() => this = NullValue;
        public override int GetHashCode() => v.GetHashCode();
        public static implicit operator PBByte(byte x) => new PBByte(x);
        public static explicit operator byte(PBByte x) => (byte)x.v;
        public static explicit operator PBByte(short x) => new PBByte((byte)x);
        public static explicit operator short(PBByte x) => (short)x.v;
        public static explicit operator PBByte(ushort x) => new PBByte((byte)x);
        public static explicit operator ushort(PBByte x) => (ushort)x.v;
        public static explicit operator PBByte(int x) => new PBByte((byte)x);
        public static explicit operator int(PBByte x) => (int)x.v;
        public static explicit operator PBByte(uint x) => new PBByte((byte)x);
        public static explicit operator uint(PBByte x) => (uint)x.v;
        public static explicit operator PBByte(long x) => new PBByte((byte)x);
        public static explicit operator long(PBByte x) => (long)x.v;
        public static explicit operator PBByte(float x) => new PBByte((byte)x);
        public static explicit operator float(PBByte x) => (float)x.v;
        public static explicit operator PBByte(double x) => new PBByte((byte)x);
        public static explicit operator double(PBByte x) => (double)x.v;
        public static explicit operator PBByte(decimal x) => new PBByte((byte)x);
        public static explicit operator decimal(PBByte x) => (decimal)x.v;
        public static explicit operator PBByte(PBInt x) => x.Null ? NullValue : new PBByte((byte)x.Value);
        public static explicit operator PBByte(PBUInt x) => x.Null ? NullValue : new PBByte((byte)x.Value);
        public static explicit operator PBByte(PBLong x) => x.Null ? NullValue : new PBByte((byte)x.Value);
        public static explicit operator PBByte(PBULong x) => x.Null ? NullValue : new PBByte((byte)x.Value);
        public static explicit operator PBByte(PBDecimal x) => x.Null ? NullValue : new PBByte((byte)x.Value);
        public static explicit operator PBByte(PBDouble x) => x.Null ? NullValue : new PBByte((byte)x.Value);
        public static explicit operator PBByte(PBString x) => x.Null ? NullValue : new PBByte((byte)PBNumber.Parse(x.ToString()));
        public static explicit operator PBByte(PBAny x) => x.Null ? NullValue : x.Value is PBByte y ? y : new PBByte((byte)PBNumber.Of(x.Value));
        public static explicit operator PBByte(PBBoolean x) => x.Null ? NullValue : new PBByte((byte)(x.Value ? 1 : 0));
        public static PBByte operator +(PBByte a, PBByte b) => a.isNull || b.isNull ? NullValue : new PBByte((byte)(a.v + b.v));
        public static PBByte operator -(PBByte a, PBByte b) => a.isNull || b.isNull ? NullValue : new PBByte((byte)(a.v - b.v));
        public static PBByte operator *(PBByte a, PBByte b) => a.isNull || b.isNull ? NullValue : new PBByte((byte)(a.v * b.v));
        public static PBByte operator /(PBByte a, PBByte b) { if (a.isNull || b.isNull) return NullValue; if (b.v == 0) PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero); return new PBByte((byte)(a.v / b.v)); }
        public static PBByte operator %(PBByte a, PBByte b) => a.isNull || b.isNull || b.v == 0 ? NullValue : new PBByte((byte)(a.v % b.v));
        public static PBByte operator -(PBByte a) => a.isNull ? a : new PBByte((byte)(-a.v));
        public static PBByte operator ++(PBByte a) => a.isNull ? a : new PBByte((byte)(a.v + 1));
        public static PBByte operator --(PBByte a) => a.isNull ? a : new PBByte((byte)(a.v - 1));
        public static PBBoolean operator ==(PBByte a, PBByte b) => PBBoolean.Compare(a.isNull || b.isNull, a.v == b.v);
        public static PBBoolean operator !=(PBByte a, PBByte b) => PBBoolean.Compare(a.isNull || b.isNull, a.v != b.v);
        public static PBBoolean operator <(PBByte a, PBByte b) => PBBoolean.Compare(a.isNull || b.isNull, a.v < b.v);
        public static PBBoolean operator >(PBByte a, PBByte b) => PBBoolean.Compare(a.isNull || b.isNull, a.v > b.v);
        public static PBBoolean operator <=(PBByte a, PBByte b) => PBBoolean.Compare(a.isNull || b.isNull, a.v <= b.v);
        public static PBBoolean operator >=(PBByte a, PBByte b) => PBBoolean.Compare(a.isNull || b.isNull, a.v >= b.v);
    }

    public struct PBInt : IPBValue, IFormattable
    {
        readonly short v; readonly bool isNull;
        public PBInt(short x) { v = x; isNull = false; }
        PBInt(short x, bool n) { v = x; isNull = n; }
        public static readonly PBInt DefaultValue = new PBInt(0);
        public static PBInt NullValue => new PBInt(0, true);
        public bool Null => isNull;
        public short Value => v;
        public short value => v;
        object IPBValue.Value => isNull ? (object)null : v;
        public override string ToString() => isNull ? "" : v.ToString(CultureInfo.InvariantCulture);
        public string ToString(string f, IFormatProvider c) => isNull ? "" : v.ToString(f, c ?? CultureInfo.InvariantCulture);
        public override bool Equals(object o) => o is PBInt x && (bool)(this == x);
        public void AssignFrom(PBInt x) => this = x;
        public PBInt ToPBInt(int length = -1) => this;
        public static PBInt Zero => new PBInt(0);
        public static PBInt One => new PBInt(1);
        public void SetNull() => this = NullValue;
        public override int GetHashCode() => v.GetHashCode();
        public static implicit operator PBInt(short x) => new PBInt(x);
        public static explicit operator PBInt(byte x) => new PBInt((short)x);
        public static explicit operator byte(PBInt x) => (byte)x.v;
        public static explicit operator short(PBInt x) => (short)x.v;
        public static explicit operator PBInt(ushort x) => new PBInt((short)x);
        public static explicit operator ushort(PBInt x) => (ushort)x.v;
        public static explicit operator PBInt(int x) => new PBInt((short)x);
        public static implicit operator int(PBInt x) => (int)x.v;
        public static explicit operator PBInt(uint x) => new PBInt((short)x);
        public static explicit operator uint(PBInt x) => (uint)x.v;
        public static explicit operator PBInt(long x) => new PBInt((short)x);
        public static explicit operator long(PBInt x) => (long)x.v;
        public static explicit operator PBInt(float x) => new PBInt((short)x);
        public static explicit operator float(PBInt x) => (float)x.v;
        public static explicit operator PBInt(double x) => new PBInt((short)x);
        public static explicit operator double(PBInt x) => (double)x.v;
        public static explicit operator PBInt(decimal x) => new PBInt((short)x);
        public static explicit operator decimal(PBInt x) => (decimal)x.v;
        public static implicit operator PBInt(PBByte x) => x.Null ? NullValue : new PBInt((short)x.Value);
        public static explicit operator PBInt(PBUInt x) => x.Null ? NullValue : new PBInt((short)x.Value);
        public static explicit operator PBInt(PBLong x) => x.Null ? NullValue : new PBInt((short)x.Value);
        public static explicit operator PBInt(PBULong x) => x.Null ? NullValue : new PBInt((short)x.Value);
        public static explicit operator PBInt(PBDecimal x) => x.Null ? NullValue : new PBInt((short)x.Value);
        public static explicit operator PBInt(PBDouble x) => x.Null ? NullValue : new PBInt((short)x.Value);
        public static explicit operator PBInt(PBString x) => x.Null ? NullValue : new PBInt((short)PBNumber.Parse(x.ToString()));
        public static explicit operator PBInt(PBAny x) => x.Null ? NullValue : x.Value is PBInt y ? y : new PBInt((short)PBNumber.Of(x.Value));
        public static explicit operator PBInt(PBBoolean x) => x.Null ? NullValue : new PBInt((short)(x.Value ? 1 : 0));
        public static PBInt operator +(PBInt a, PBInt b) => a.isNull || b.isNull ? NullValue : new PBInt((short)(a.v + b.v));
        public static PBInt operator -(PBInt a, PBInt b) => a.isNull || b.isNull ? NullValue : new PBInt((short)(a.v - b.v));
        public static PBInt operator *(PBInt a, PBInt b) => a.isNull || b.isNull ? NullValue : new PBInt((short)(a.v * b.v));
        public static PBInt operator /(PBInt a, PBInt b) { if (a.isNull || b.isNull) return NullValue; if (b.v == 0) PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero); return new PBInt((short)(a.v / b.v)); }
        public static PBInt operator %(PBInt a, PBInt b) => a.isNull || b.isNull || b.v == 0 ? NullValue : new PBInt((short)(a.v % b.v));
        public static PBInt operator -(PBInt a) => a.isNull ? a : new PBInt((short)(-a.v));
        public static PBInt operator ++(PBInt a) => a.isNull ? a : new PBInt((short)(a.v + 1));
        public static PBInt operator --(PBInt a) => a.isNull ? a : new PBInt((short)(a.v - 1));
        public static PBBoolean operator ==(PBInt a, PBInt b) => PBBoolean.Compare(a.isNull || b.isNull, a.v == b.v);
        public static PBBoolean operator !=(PBInt a, PBInt b) => PBBoolean.Compare(a.isNull || b.isNull, a.v != b.v);
        public static PBBoolean operator <(PBInt a, PBInt b) => PBBoolean.Compare(a.isNull || b.isNull, a.v < b.v);
        public static PBBoolean operator >(PBInt a, PBInt b) => PBBoolean.Compare(a.isNull || b.isNull, a.v > b.v);
        public static PBBoolean operator <=(PBInt a, PBInt b) => PBBoolean.Compare(a.isNull || b.isNull, a.v <= b.v);
        public static PBBoolean operator >=(PBInt a, PBInt b) => PBBoolean.Compare(a.isNull || b.isNull, a.v >= b.v);
    }

    public struct PBUInt : IPBValue, IFormattable
    {
        readonly ushort v; readonly bool isNull;
        public PBUInt(ushort x) { v = x; isNull = false; }
        PBUInt(ushort x, bool n) { v = x; isNull = n; }
        public static readonly PBUInt DefaultValue = new PBUInt(0);
        public static PBUInt NullValue => new PBUInt(0, true);
        public bool Null => isNull;
        public ushort Value => v;
        public ushort value => v;
        object IPBValue.Value => isNull ? (object)null : v;
        public override string ToString() => isNull ? "" : v.ToString(CultureInfo.InvariantCulture);
        public string ToString(string f, IFormatProvider c) => isNull ? "" : v.ToString(f, c ?? CultureInfo.InvariantCulture);
        public override bool Equals(object o) => o is PBUInt x && (bool)(this == x);
        public void AssignFrom(PBUInt x) => this = x;
        public PBUInt ToPBUInt(int length = -1) => this;
        public static PBUInt Zero => new PBUInt(0);
        public static PBUInt One => new PBUInt(1);
        public void SetNull() => this = NullValue;
        public override int GetHashCode() => v.GetHashCode();
        public static implicit operator PBUInt(ushort x) => new PBUInt(x);
        public static explicit operator PBUInt(byte x) => new PBUInt((ushort)x);
        public static explicit operator byte(PBUInt x) => (byte)x.v;
        public static explicit operator PBUInt(short x) => new PBUInt((ushort)x);
        public static explicit operator short(PBUInt x) => (short)x.v;
        public static explicit operator ushort(PBUInt x) => (ushort)x.v;
        public static explicit operator PBUInt(int x) => new PBUInt((ushort)x);
        public static explicit operator int(PBUInt x) => (int)x.v;
        public static explicit operator PBUInt(uint x) => new PBUInt((ushort)x);
        public static explicit operator uint(PBUInt x) => (uint)x.v;
        public static explicit operator PBUInt(long x) => new PBUInt((ushort)x);
        public static explicit operator long(PBUInt x) => (long)x.v;
        public static explicit operator PBUInt(float x) => new PBUInt((ushort)x);
        public static explicit operator float(PBUInt x) => (float)x.v;
        public static explicit operator PBUInt(double x) => new PBUInt((ushort)x);
        public static explicit operator double(PBUInt x) => (double)x.v;
        public static explicit operator PBUInt(decimal x) => new PBUInt((ushort)x);
        public static explicit operator decimal(PBUInt x) => (decimal)x.v;
        public static implicit operator PBUInt(PBByte x) => x.Null ? NullValue : new PBUInt((ushort)x.Value);
        public static explicit operator PBUInt(PBInt x) => x.Null ? NullValue : new PBUInt((ushort)x.Value);
        public static explicit operator PBUInt(PBLong x) => x.Null ? NullValue : new PBUInt((ushort)x.Value);
        public static explicit operator PBUInt(PBULong x) => x.Null ? NullValue : new PBUInt((ushort)x.Value);
        public static explicit operator PBUInt(PBDecimal x) => x.Null ? NullValue : new PBUInt((ushort)x.Value);
        public static explicit operator PBUInt(PBDouble x) => x.Null ? NullValue : new PBUInt((ushort)x.Value);
        public static explicit operator PBUInt(PBString x) => x.Null ? NullValue : new PBUInt((ushort)PBNumber.Parse(x.ToString()));
        public static explicit operator PBUInt(PBAny x) => x.Null ? NullValue : x.Value is PBUInt y ? y : new PBUInt((ushort)PBNumber.Of(x.Value));
        public static explicit operator PBUInt(PBBoolean x) => x.Null ? NullValue : new PBUInt((ushort)(x.Value ? 1 : 0));
        public static PBUInt operator +(PBUInt a, PBUInt b) => a.isNull || b.isNull ? NullValue : new PBUInt((ushort)(a.v + b.v));
        public static PBUInt operator -(PBUInt a, PBUInt b) => a.isNull || b.isNull ? NullValue : new PBUInt((ushort)(a.v - b.v));
        public static PBUInt operator *(PBUInt a, PBUInt b) => a.isNull || b.isNull ? NullValue : new PBUInt((ushort)(a.v * b.v));
        public static PBUInt operator /(PBUInt a, PBUInt b) { if (a.isNull || b.isNull) return NullValue; if (b.v == 0) PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero); return new PBUInt((ushort)(a.v / b.v)); }
        public static PBUInt operator %(PBUInt a, PBUInt b) => a.isNull || b.isNull || b.v == 0 ? NullValue : new PBUInt((ushort)(a.v % b.v));
        public static PBUInt operator -(PBUInt a) => a.isNull ? a : new PBUInt((ushort)(-a.v));
        public static PBUInt operator ++(PBUInt a) => a.isNull ? a : new PBUInt((ushort)(a.v + 1));
        public static PBUInt operator --(PBUInt a) => a.isNull ? a : new PBUInt((ushort)(a.v - 1));
        public static PBBoolean operator ==(PBUInt a, PBUInt b) => PBBoolean.Compare(a.isNull || b.isNull, a.v == b.v);
        public static PBBoolean operator !=(PBUInt a, PBUInt b) => PBBoolean.Compare(a.isNull || b.isNull, a.v != b.v);
        public static PBBoolean operator <(PBUInt a, PBUInt b) => PBBoolean.Compare(a.isNull || b.isNull, a.v < b.v);
        public static PBBoolean operator >(PBUInt a, PBUInt b) => PBBoolean.Compare(a.isNull || b.isNull, a.v > b.v);
        public static PBBoolean operator <=(PBUInt a, PBUInt b) => PBBoolean.Compare(a.isNull || b.isNull, a.v <= b.v);
        public static PBBoolean operator >=(PBUInt a, PBUInt b) => PBBoolean.Compare(a.isNull || b.isNull, a.v >= b.v);
    }

    public struct PBLong : IPBValue, IFormattable
    {
        readonly int v; readonly bool isNull;
        public PBLong(int x) { v = x; isNull = false; }
        PBLong(int x, bool n) { v = x; isNull = n; }
        public static readonly PBLong DefaultValue = new PBLong(0);
        public static PBLong NullValue => new PBLong(0, true);
        public bool Null => isNull;
        public int Value => v;
        public int value => v;
        object IPBValue.Value => isNull ? (object)null : v;
        public override string ToString() => isNull ? "" : v.ToString(CultureInfo.InvariantCulture);
        public string ToString(string f, IFormatProvider c) => isNull ? "" : v.ToString(f, c ?? CultureInfo.InvariantCulture);
        public override bool Equals(object o) => o is PBLong x && (bool)(this == x);
        public void AssignFrom(PBLong x) => this = x;
        public PBLong ToPBLong(int length = -1) => this;
        public static PBLong Zero => new PBLong(0);
        public static PBLong One => new PBLong(1);
        public void SetNull() => this = NullValue;
        public override int GetHashCode() => v.GetHashCode();
        public static implicit operator PBLong(int x) => new PBLong(x);
        public static explicit operator PBLong(byte x) => new PBLong((int)x);
        public static explicit operator byte(PBLong x) => (byte)x.v;
        public static explicit operator PBLong(short x) => new PBLong((int)x);
        public static explicit operator short(PBLong x) => (short)x.v;
        public static explicit operator PBLong(ushort x) => new PBLong((int)x);
        public static explicit operator ushort(PBLong x) => (ushort)x.v;
        public static explicit operator int(PBLong x) => (int)x.v;
        public static explicit operator PBLong(uint x) => new PBLong((int)x);
        public static explicit operator uint(PBLong x) => (uint)x.v;
        public static explicit operator PBLong(long x) => new PBLong((int)x);
        public static explicit operator long(PBLong x) => (long)x.v;
        public static explicit operator PBLong(float x) => new PBLong((int)x);
        public static explicit operator float(PBLong x) => (float)x.v;
        public static explicit operator PBLong(double x) => new PBLong((int)x);
        public static explicit operator double(PBLong x) => (double)x.v;
        public static explicit operator PBLong(decimal x) => new PBLong((int)x);
        public static explicit operator decimal(PBLong x) => (decimal)x.v;
        public static implicit operator PBLong(PBByte x) => x.Null ? NullValue : new PBLong((int)x.Value);
        public static implicit operator PBLong(PBInt x) => x.Null ? NullValue : new PBLong((int)x.Value);
        public static implicit operator PBLong(PBUInt x) => x.Null ? NullValue : new PBLong((int)x.Value);
        public static explicit operator PBLong(PBULong x) => x.Null ? NullValue : new PBLong((int)x.Value);
        public static explicit operator PBLong(PBDecimal x) => x.Null ? NullValue : new PBLong((int)x.Value);
        public static explicit operator PBLong(PBDouble x) => x.Null ? NullValue : new PBLong((int)x.Value);
        public static explicit operator PBLong(PBString x) => x.Null ? NullValue : new PBLong((int)PBNumber.Parse(x.ToString()));
        public static explicit operator PBLong(PBAny x) => x.Null ? NullValue : x.Value is PBLong y ? y : new PBLong((int)PBNumber.Of(x.Value));
        public static explicit operator PBLong(PBBoolean x) => x.Null ? NullValue : new PBLong((int)(x.Value ? 1 : 0));
        public static PBLong operator +(PBLong a, PBLong b) => a.isNull || b.isNull ? NullValue : new PBLong((int)(a.v + b.v));
        public static PBLong operator -(PBLong a, PBLong b) => a.isNull || b.isNull ? NullValue : new PBLong((int)(a.v - b.v));
        public static PBLong operator *(PBLong a, PBLong b) => a.isNull || b.isNull ? NullValue : new PBLong((int)(a.v * b.v));
        public static PBLong operator /(PBLong a, PBLong b) { if (a.isNull || b.isNull) return NullValue; if (b.v == 0) PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero); return new PBLong((int)(a.v / b.v)); }
        public static PBLong operator %(PBLong a, PBLong b) => a.isNull || b.isNull || b.v == 0 ? NullValue : new PBLong((int)(a.v % b.v));
        public static PBLong operator -(PBLong a) => a.isNull ? a : new PBLong((int)(-a.v));
        public static PBLong operator ++(PBLong a) => a.isNull ? a : new PBLong((int)(a.v + 1));
        public static PBLong operator --(PBLong a) => a.isNull ? a : new PBLong((int)(a.v - 1));
        public static PBBoolean operator ==(PBLong a, PBLong b) => PBBoolean.Compare(a.isNull || b.isNull, a.v == b.v);
        public static PBBoolean operator !=(PBLong a, PBLong b) => PBBoolean.Compare(a.isNull || b.isNull, a.v != b.v);
        public static PBBoolean operator <(PBLong a, PBLong b) => PBBoolean.Compare(a.isNull || b.isNull, a.v < b.v);
        public static PBBoolean operator >(PBLong a, PBLong b) => PBBoolean.Compare(a.isNull || b.isNull, a.v > b.v);
        public static PBBoolean operator <=(PBLong a, PBLong b) => PBBoolean.Compare(a.isNull || b.isNull, a.v <= b.v);
        public static PBBoolean operator >=(PBLong a, PBLong b) => PBBoolean.Compare(a.isNull || b.isNull, a.v >= b.v);
    }

    public struct PBULong : IPBValue, IFormattable
    {
        readonly uint v; readonly bool isNull;
        public PBULong(uint x) { v = x; isNull = false; }
        PBULong(uint x, bool n) { v = x; isNull = n; }
        public static readonly PBULong DefaultValue = new PBULong(0);
        public static PBULong NullValue => new PBULong(0, true);
        public bool Null => isNull;
        public uint Value => v;
        public uint value => v;
        object IPBValue.Value => isNull ? (object)null : v;
        public override string ToString() => isNull ? "" : v.ToString(CultureInfo.InvariantCulture);
        public string ToString(string f, IFormatProvider c) => isNull ? "" : v.ToString(f, c ?? CultureInfo.InvariantCulture);
        public override bool Equals(object o) => o is PBULong x && (bool)(this == x);
        public void AssignFrom(PBULong x) => this = x;
        public PBULong ToPBULong(int length = -1) => this;
        public static PBULong Zero => new PBULong(0);
        public static PBULong One => new PBULong(1);
        public void SetNull() => this = NullValue;
        public override int GetHashCode() => v.GetHashCode();
        public static implicit operator PBULong(uint x) => new PBULong(x);
        public static explicit operator PBULong(byte x) => new PBULong((uint)x);
        public static explicit operator byte(PBULong x) => (byte)x.v;
        public static explicit operator PBULong(short x) => new PBULong((uint)x);
        public static explicit operator short(PBULong x) => (short)x.v;
        public static explicit operator PBULong(ushort x) => new PBULong((uint)x);
        public static explicit operator ushort(PBULong x) => (ushort)x.v;
        public static explicit operator PBULong(int x) => new PBULong((uint)x);
        public static explicit operator int(PBULong x) => (int)x.v;
        public static explicit operator uint(PBULong x) => (uint)x.v;
        public static explicit operator PBULong(long x) => new PBULong((uint)x);
        public static explicit operator long(PBULong x) => (long)x.v;
        public static explicit operator PBULong(float x) => new PBULong((uint)x);
        public static explicit operator float(PBULong x) => (float)x.v;
        public static explicit operator PBULong(double x) => new PBULong((uint)x);
        public static explicit operator double(PBULong x) => (double)x.v;
        public static explicit operator PBULong(decimal x) => new PBULong((uint)x);
        public static explicit operator decimal(PBULong x) => (decimal)x.v;
        public static implicit operator PBULong(PBByte x) => x.Null ? NullValue : new PBULong((uint)x.Value);
        public static explicit operator PBULong(PBInt x) => x.Null ? NullValue : new PBULong((uint)x.Value);
        public static implicit operator PBULong(PBUInt x) => x.Null ? NullValue : new PBULong((uint)x.Value);
        public static explicit operator PBULong(PBLong x) => x.Null ? NullValue : new PBULong((uint)x.Value);
        public static explicit operator PBULong(PBDecimal x) => x.Null ? NullValue : new PBULong((uint)x.Value);
        public static explicit operator PBULong(PBDouble x) => x.Null ? NullValue : new PBULong((uint)x.Value);
        public static explicit operator PBULong(PBString x) => x.Null ? NullValue : new PBULong((uint)PBNumber.Parse(x.ToString()));
        public static explicit operator PBULong(PBAny x) => x.Null ? NullValue : x.Value is PBULong y ? y : new PBULong((uint)PBNumber.Of(x.Value));
        public static explicit operator PBULong(PBBoolean x) => x.Null ? NullValue : new PBULong((uint)(x.Value ? 1 : 0));
        public static PBULong operator +(PBULong a, PBULong b) => a.isNull || b.isNull ? NullValue : new PBULong((uint)(a.v + b.v));
        public static PBULong operator -(PBULong a, PBULong b) => a.isNull || b.isNull ? NullValue : new PBULong((uint)(a.v - b.v));
        public static PBULong operator *(PBULong a, PBULong b) => a.isNull || b.isNull ? NullValue : new PBULong((uint)(a.v * b.v));
        public static PBULong operator /(PBULong a, PBULong b) { if (a.isNull || b.isNull) return NullValue; if (b.v == 0) PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero); return new PBULong((uint)(a.v / b.v)); }
        public static PBULong operator %(PBULong a, PBULong b) => a.isNull || b.isNull || b.v == 0 ? NullValue : new PBULong((uint)(a.v % b.v));
        public static PBULong operator -(PBULong a) => a.isNull ? a : new PBULong((uint)(-a.v));
        public static PBULong operator ++(PBULong a) => a.isNull ? a : new PBULong((uint)(a.v + 1));
        public static PBULong operator --(PBULong a) => a.isNull ? a : new PBULong((uint)(a.v - 1));
        public static PBBoolean operator ==(PBULong a, PBULong b) => PBBoolean.Compare(a.isNull || b.isNull, a.v == b.v);
        public static PBBoolean operator !=(PBULong a, PBULong b) => PBBoolean.Compare(a.isNull || b.isNull, a.v != b.v);
        public static PBBoolean operator <(PBULong a, PBULong b) => PBBoolean.Compare(a.isNull || b.isNull, a.v < b.v);
        public static PBBoolean operator >(PBULong a, PBULong b) => PBBoolean.Compare(a.isNull || b.isNull, a.v > b.v);
        public static PBBoolean operator <=(PBULong a, PBULong b) => PBBoolean.Compare(a.isNull || b.isNull, a.v <= b.v);
        public static PBBoolean operator >=(PBULong a, PBULong b) => PBBoolean.Compare(a.isNull || b.isNull, a.v >= b.v);
    }

    public struct PBDecimal : IPBValue, IFormattable
    {
        readonly decimal v; readonly bool isNull;
        public PBDecimal(decimal x) { v = x; isNull = false; }
        PBDecimal(decimal x, bool n) { v = x; isNull = n; }
        public static readonly PBDecimal DefaultValue = new PBDecimal(0);
        public static PBDecimal NullValue => new PBDecimal(0, true);
        public bool Null => isNull;
        public decimal Value => v;
        public decimal value => v;
        object IPBValue.Value => isNull ? (object)null : v;
        public override string ToString() => isNull ? "" : v.ToString(CultureInfo.InvariantCulture);
        public string ToString(string f, IFormatProvider c) => isNull ? "" : v.ToString(f, c ?? CultureInfo.InvariantCulture);
        public override bool Equals(object o) => o is PBDecimal x && (bool)(this == x);
        public void AssignFrom(PBDecimal x) => this = x;
        public PBDecimal ToPBDecimal(int length = -1) => this;
        public static PBDecimal Zero => new PBDecimal(0);
        public static PBDecimal One => new PBDecimal(1);
        public void SetNull() => this = NullValue;
        public override int GetHashCode() => v.GetHashCode();
        public static implicit operator PBDecimal(decimal x) => new PBDecimal(x);
        public static implicit operator PBDecimal(int x) => new PBDecimal(x);
        public static explicit operator PBDecimal(byte x) => new PBDecimal((decimal)x);
        public static explicit operator byte(PBDecimal x) => (byte)x.v;
        public static explicit operator PBDecimal(short x) => new PBDecimal((decimal)x);
        public static explicit operator short(PBDecimal x) => (short)x.v;
        public static explicit operator PBDecimal(ushort x) => new PBDecimal((decimal)x);
        public static explicit operator ushort(PBDecimal x) => (ushort)x.v;
        public static explicit operator int(PBDecimal x) => (int)x.v;
        public static explicit operator PBDecimal(uint x) => new PBDecimal((decimal)x);
        public static explicit operator uint(PBDecimal x) => (uint)x.v;
        public static explicit operator PBDecimal(long x) => new PBDecimal((decimal)x);
        public static explicit operator long(PBDecimal x) => (long)x.v;
        public static explicit operator PBDecimal(float x) => new PBDecimal((decimal)x);
        public static explicit operator float(PBDecimal x) => (float)x.v;
        public static explicit operator PBDecimal(double x) => new PBDecimal((decimal)x);
        public static explicit operator double(PBDecimal x) => (double)x.v;
        public static explicit operator decimal(PBDecimal x) => (decimal)x.v;
        public static implicit operator PBDecimal(PBByte x) => x.Null ? NullValue : new PBDecimal((decimal)x.Value);
        public static implicit operator PBDecimal(PBInt x) => x.Null ? NullValue : new PBDecimal((decimal)x.Value);
        public static implicit operator PBDecimal(PBUInt x) => x.Null ? NullValue : new PBDecimal((decimal)x.Value);
        public static implicit operator PBDecimal(PBLong x) => x.Null ? NullValue : new PBDecimal((decimal)x.Value);
        public static implicit operator PBDecimal(PBULong x) => x.Null ? NullValue : new PBDecimal((decimal)x.Value);
        public static explicit operator PBDecimal(PBDouble x) => x.Null ? NullValue : new PBDecimal((decimal)x.Value);
        public static explicit operator PBDecimal(PBString x) => x.Null ? NullValue : new PBDecimal((decimal)PBNumber.ParseDec(x.ToString()));
        public static explicit operator PBDecimal(PBAny x) => x.Null ? NullValue : x.Value is PBDecimal y ? y : new PBDecimal((decimal)PBNumber.Of(x.Value));
        public static explicit operator PBDecimal(PBBoolean x) => x.Null ? NullValue : new PBDecimal((decimal)(x.Value ? 1 : 0));
        public static PBDecimal operator +(PBDecimal a, PBDecimal b) => a.isNull || b.isNull ? NullValue : new PBDecimal((decimal)(a.v + b.v));
        public static PBDecimal operator -(PBDecimal a, PBDecimal b) => a.isNull || b.isNull ? NullValue : new PBDecimal((decimal)(a.v - b.v));
        public static PBDecimal operator *(PBDecimal a, PBDecimal b) => a.isNull || b.isNull ? NullValue : new PBDecimal((decimal)(a.v * b.v));
        public static PBDecimal operator /(PBDecimal a, PBDecimal b) { if (a.isNull || b.isNull) return NullValue; if (b.v == 0) PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero); return new PBDecimal((decimal)(a.v / b.v)); }
        public static PBDecimal operator %(PBDecimal a, PBDecimal b) => a.isNull || b.isNull || b.v == 0 ? NullValue : new PBDecimal((decimal)(a.v % b.v));
        public static PBDecimal operator -(PBDecimal a) => a.isNull ? a : new PBDecimal((decimal)(-a.v));
        public static PBDecimal operator ++(PBDecimal a) => a.isNull ? a : new PBDecimal((decimal)(a.v + 1));
        public static PBDecimal operator --(PBDecimal a) => a.isNull ? a : new PBDecimal((decimal)(a.v - 1));
        public static PBBoolean operator ==(PBDecimal a, PBDecimal b) => PBBoolean.Compare(a.isNull || b.isNull, a.v == b.v);
        public static PBBoolean operator !=(PBDecimal a, PBDecimal b) => PBBoolean.Compare(a.isNull || b.isNull, a.v != b.v);
        public static PBBoolean operator <(PBDecimal a, PBDecimal b) => PBBoolean.Compare(a.isNull || b.isNull, a.v < b.v);
        public static PBBoolean operator >(PBDecimal a, PBDecimal b) => PBBoolean.Compare(a.isNull || b.isNull, a.v > b.v);
        public static PBBoolean operator <=(PBDecimal a, PBDecimal b) => PBBoolean.Compare(a.isNull || b.isNull, a.v <= b.v);
        public static PBBoolean operator >=(PBDecimal a, PBDecimal b) => PBBoolean.Compare(a.isNull || b.isNull, a.v >= b.v);
    }

    public struct PBDouble : IPBValue, IFormattable
    {
        readonly double v; readonly bool isNull;
        public PBDouble(double x) { v = x; isNull = false; }
        PBDouble(double x, bool n) { v = x; isNull = n; }
        public static readonly PBDouble DefaultValue = new PBDouble(0);
        public static PBDouble NullValue => new PBDouble(0, true);
        public bool Null => isNull;
        public double Value => v;
        public double value => v;
        object IPBValue.Value => isNull ? (object)null : v;
        public override string ToString() => isNull ? "" : v.ToString(CultureInfo.InvariantCulture);
        public string ToString(string f, IFormatProvider c) => isNull ? "" : v.ToString(f, c ?? CultureInfo.InvariantCulture);
        public override bool Equals(object o) => o is PBDouble x && (bool)(this == x);
        public void AssignFrom(PBDouble x) => this = x;
        public PBDouble ToPBDouble(int length = -1) => this;
        public static PBDouble Zero => new PBDouble(0);
        public static PBDouble One => new PBDouble(1);
        public void SetNull() => this = NullValue;
        public override int GetHashCode() => v.GetHashCode();
        public static implicit operator PBDouble(double x) => new PBDouble(x);
        public static implicit operator PBDouble(int x) => new PBDouble(x);
        public static explicit operator PBDouble(byte x) => new PBDouble((double)x);
        public static explicit operator byte(PBDouble x) => (byte)x.v;
        public static explicit operator PBDouble(short x) => new PBDouble((double)x);
        public static explicit operator short(PBDouble x) => (short)x.v;
        public static explicit operator PBDouble(ushort x) => new PBDouble((double)x);
        public static explicit operator ushort(PBDouble x) => (ushort)x.v;
        public static explicit operator int(PBDouble x) => (int)x.v;
        public static explicit operator PBDouble(uint x) => new PBDouble((double)x);
        public static explicit operator uint(PBDouble x) => (uint)x.v;
        public static explicit operator PBDouble(long x) => new PBDouble((double)x);
        public static explicit operator long(PBDouble x) => (long)x.v;
        public static explicit operator PBDouble(float x) => new PBDouble((double)x);
        public static explicit operator float(PBDouble x) => (float)x.v;
        public static explicit operator double(PBDouble x) => (double)x.v;
        public static explicit operator PBDouble(decimal x) => new PBDouble((double)x);
        public static explicit operator decimal(PBDouble x) => (decimal)x.v;
        public static implicit operator PBDouble(PBByte x) => x.Null ? NullValue : new PBDouble((double)x.Value);
        public static implicit operator PBDouble(PBInt x) => x.Null ? NullValue : new PBDouble((double)x.Value);
        public static implicit operator PBDouble(PBUInt x) => x.Null ? NullValue : new PBDouble((double)x.Value);
        public static implicit operator PBDouble(PBLong x) => x.Null ? NullValue : new PBDouble((double)x.Value);
        public static implicit operator PBDouble(PBULong x) => x.Null ? NullValue : new PBDouble((double)x.Value);
        public static implicit operator PBDouble(PBDecimal x) => x.Null ? NullValue : new PBDouble((double)x.Value);
        public static explicit operator PBDouble(PBString x) => x.Null ? NullValue : new PBDouble((double)PBNumber.Parse(x.ToString()));
        public static explicit operator PBDouble(PBAny x) => x.Null ? NullValue : x.Value is PBDouble y ? y : new PBDouble((double)PBNumber.Of(x.Value));
        public static explicit operator PBDouble(PBBoolean x) => x.Null ? NullValue : new PBDouble((double)(x.Value ? 1 : 0));
        public static PBDouble operator +(PBDouble a, PBDouble b) => a.isNull || b.isNull ? NullValue : new PBDouble((double)(a.v + b.v));
        public static PBDouble operator -(PBDouble a, PBDouble b) => a.isNull || b.isNull ? NullValue : new PBDouble((double)(a.v - b.v));
        public static PBDouble operator *(PBDouble a, PBDouble b) => a.isNull || b.isNull ? NullValue : new PBDouble((double)(a.v * b.v));
        public static PBDouble operator /(PBDouble a, PBDouble b) { if (a.isNull || b.isNull) return NullValue; if (b.v == 0) PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero); return new PBDouble((double)(a.v / b.v)); }
        public static PBDouble operator %(PBDouble a, PBDouble b) => a.isNull || b.isNull || b.v == 0 ? NullValue : new PBDouble((double)(a.v % b.v));
        public static PBDouble operator -(PBDouble a) => a.isNull ? a : new PBDouble((double)(-a.v));
        public static PBDouble operator ++(PBDouble a) => a.isNull ? a : new PBDouble((double)(a.v + 1));
        public static PBDouble operator --(PBDouble a) => a.isNull ? a : new PBDouble((double)(a.v - 1));
        public static PBBoolean operator ==(PBDouble a, PBDouble b) => PBBoolean.Compare(a.isNull || b.isNull, a.v == b.v);
        public static PBBoolean operator !=(PBDouble a, PBDouble b) => PBBoolean.Compare(a.isNull || b.isNull, a.v != b.v);
        public static PBBoolean operator <(PBDouble a, PBDouble b) => PBBoolean.Compare(a.isNull || b.isNull, a.v < b.v);
        public static PBBoolean operator >(PBDouble a, PBDouble b) => PBBoolean.Compare(a.isNull || b.isNull, a.v > b.v);
        public static PBBoolean operator <=(PBDouble a, PBDouble b) => PBBoolean.Compare(a.isNull || b.isNull, a.v <= b.v);
        public static PBBoolean operator >=(PBDouble a, PBDouble b) => PBBoolean.Compare(a.isNull || b.isNull, a.v >= b.v);
    }

    static class PBNumber
    {
        public static decimal ParseDec(string s) => decimal.TryParse((s ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0;
        public static double Parse(string s) => double.TryParse((s ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0;
        public static double Of(object o)
        {
            if (o is PBAny a) o = a.Value;
            if (o is IPBValue p) o = p.Value;
            switch (o)
            {
                case null: return 0;
                case string s: return Parse(s);
                case bool b: return b ? 1 : 0;
                case IConvertible c: return c.ToDouble(CultureInfo.InvariantCulture);
                default: return 0;
            }
        }
    }
}