// Stand-in for the PowerBuilder .NET runtime: arrays. Indexes start at 1; an unbounded array grows
// when an index past its end is assigned, the new elements taking the type's default value.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sybase.PowerBuilder
{
    public abstract class PBArray
    {
        protected List<IPBValue> items = new List<IPBValue>();
        protected abstract IPBValue Default();
        public int Count => items.Count;
        public static explicit operator PBArray(PBAny a) => (PBArray)a.Value;
        public IPBValue this[int i]
        {
            get { Check(i); if (i > items.Count) Extend(i); return items[i - 1]; }
            set { Check(i); if (i > items.Count) Extend(i); items[i - 1] = value; }
        }
        public IPBValue this[PBLong i] { get => this[(int)i]; set => this[(int)i] = value; }
        static void Check(int i) { if (i < 1) PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded, i); }
        /// <summary>Grows the array to hold index i and gives i back.</summary>
        public int Extend(int i) { while (items.Count < i) items.Add(Default()); return i; }
        public int Extend(PBLong i) => Extend((int)i);
        public void AssignFrom(PBArray other) { items.Clear(); items.AddRange(other.items); }
        /// <summary>A string assigned to a char array fills it with the string's characters.</summary>
        public void AssignFrom(PBString s) { items.Clear(); foreach (var c in s.ToString()) items.Add(new PBChar(c)); }
        public void Add(IPBValue v) => items.Add(v);
        public void SetNull() => items.Clear();
        public IEnumerable<IPBValue> Items => items;
        public object Clone() { var c = (PBArray)MemberwiseClone(); c.items = new List<IPBValue>(items); return c; }
        public PBLong UpperBound() => new PBLong(items.Count);
    }

    public class PBUnboundedArray : PBArray
    {
        protected override IPBValue Default() => PBAny.DefaultValue;
    }
    public class PBUnboundedAnyArray : PBUnboundedArray
    {
        public PBUnboundedAnyArray() { }
        public PBUnboundedAnyArray(PBAny[] values) { foreach (var v in values) Add(v); }
    }
    public class PBUnboundedStringArray : PBUnboundedArray
    {
        protected override IPBValue Default() => PBString.DefaultValue;
        public PBUnboundedStringArray() { }
        public PBUnboundedStringArray(PBString[] values) { foreach (var v in values) Add(v); }
    }
    public class PBUnboundedLongArray : PBUnboundedArray
    {
        protected override IPBValue Default() => PBLong.DefaultValue;
        public PBUnboundedLongArray() { }
        public PBUnboundedLongArray(PBLong[] values) { foreach (var v in values) Add(v); }
        public PBUnboundedLongArray(PBLong value) { Add(value); }
    }
    public class PBUnboundedByteArray : PBUnboundedArray
    {
        protected override IPBValue Default() => PBByte.DefaultValue;
    }
    public class PBUnboundedCharArray : PBUnboundedArray
    {
        protected override IPBValue Default() => new PBChar('\0');
        public static explicit operator PBUnboundedCharArray(PBString s) { var a = new PBUnboundedCharArray(); foreach (var c in s.ToString()) a.Add(new PBChar(c)); return a; }
        /// <summary>The characters up to the first NUL, as a string.</summary>
        public PBString ToPBString() => new PBString(new string(items.Select(c => ((PBChar)c).Value).TakeWhile(c => c != '\0').ToArray()));
    }
}
