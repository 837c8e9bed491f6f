// Stand-in for the PowerBuilder .NET runtime: the system functions that the project calls, with
// PowerBuilder semantics (1-based positions, NULL in gives NULL out).
using System;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Sybase.PowerBuilder
{
    public partial class PBSystemFunctions
    {
        protected PBSystemFunctions() { }
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static PBBoolean IsNull(PBAny v) => new PBBoolean(v.Null);
        public static PBBoolean IsNull(object v) => new PBBoolean(v == null || new PBAny(v).Null);

        // ---- strings
        public static PBString Trim(PBString s) => s.Null ? s : new PBString(s.ToString().Trim(' '));
        public static PBString Trim(PBAny s) => Trim((PBString)s);
        public static PBString Trim(PBString s, PBBoolean all) => s.Null ? s : new PBString(all ? s.ToString().Trim() : s.ToString().Trim(' '));
        public static PBString Upper(PBString s) => s.Null ? s : new PBString(s.ToString().ToUpperInvariant());
        public static PBString Lower(PBString s) => s.Null ? s : new PBString(s.ToString().ToLowerInvariant());
        public static PBLong Len(PBString s) => s.Null ? PBLong.NullValue : new PBLong(s.Length);
        public static PBLong Len(PBBlob b) => b.Null ? PBLong.NullValue : new PBLong(b.Length);
        public static PBLong Pos(PBString s, PBString find) => Pos(s, find, new PBLong(1));
        public static PBLong Pos(PBString s, PBString find, PBLong start)
        {
            if (s.Null || find.Null || start.Null) return PBLong.NullValue;
            int st = Math.Max((int)start, 1) - 1;
            if (st > s.Length) return new PBLong(0);
            return new PBLong(s.ToString().IndexOf(find.ToString(), st, StringComparison.Ordinal) + 1);
        }
        public static PBString Left(PBString s, PBLong n) => s.Null || n.Null ? PBString.NullValue : new PBString(s.ToString().Substring(0, Clamp((int)n, s.Length)));
        public static PBString Right(PBString s, PBLong n) => s.Null || n.Null ? PBString.NullValue : new PBString(s.ToString().Substring(s.Length - Clamp((int)n, s.Length)));
        public static PBString Mid(PBString s, PBLong start) => Mid(s, start, new PBLong(int.MaxValue));
        public static PBString Mid(PBString s, PBLong start, PBLong n)
        {
            if (s.Null || start.Null || n.Null) return PBString.NullValue;
            int st = (int)start - 1;
            if (st < 0 || st >= s.Length) return PBString.DefaultValue;
            return new PBString(s.ToString().Substring(st, Clamp((int)n, s.Length - st)));
        }
        public static PBString Replace(PBString s, PBLong start, PBLong n, PBString with)
        {
            if (s.Null || start.Null || n.Null || with.Null) return PBString.NullValue;
            var t = s.ToString();
            int st = Clamp((int)start - 1, t.Length);
            return new PBString(t.Substring(0, st) + with + t.Substring(st + Clamp((int)n, t.Length - st)));
        }
        // The A functions count bytes of the text's encoding, not characters.
        static readonly Encoding Bytes = Encoding.UTF8;
        /// <summary>
        /// Counts UTF-8 bytes, so "é" counts as 2 here. PowerBuilder's A functions count bytes of
        /// the ANSI/DBCS form, where the same letter in code page 1252 counts as 1.
        /// </summary>
        public static PBLong LenA(PBString s) => s.Null ? PBLong.NullValue : new PBLong(Bytes.GetByteCount(s.ToString()));
        public static PBLong PosA(PBString s, PBString find) => PosA(s, find, new PBLong(1));
        public static PBLong PosA(PBString s, PBString find, PBLong start)
        {
            if (s.Null || find.Null || start.Null) return PBLong.NullValue;
            var b = Bytes.GetBytes(s.ToString()); var f = Bytes.GetBytes(find.ToString());
            for (int i = Math.Max((int)start, 1) - 1; i + f.Length <= b.Length; i++)
                if (b.Skip(i).Take(f.Length).SequenceEqual(f)) return new PBLong(i + 1);
            return new PBLong(0);
        }
        public static PBString LeftA(PBString s, PBLong n) => MidA(s, new PBLong(1), n);
        public static PBString RightA(PBString s, PBLong n) => s.Null || n.Null ? PBString.NullValue : MidA(s, new PBLong(Math.Max(1, Bytes.GetByteCount(s.ToString()) - (int)n + 1)), n);
        public static PBString MidA(PBString s, PBLong start) => MidA(s, start, new PBLong(int.MaxValue));
        public static PBString MidA(PBString s, PBLong start, PBLong n)
        {
            if (s.Null || start.Null || n.Null) return PBString.NullValue;
            var b = Bytes.GetBytes(s.ToString());
            int st = (int)start - 1;
            if (st < 0 || st >= b.Length) return PBString.DefaultValue;
            return new PBString(Bytes.GetString(b, st, Clamp((int)n, b.Length - st)));
        }
        /// <summary>The object itself; a null object reference is a runtime error.</summary>
        public static T PBCheckNull<T>(T o) where T : class
        {
            if (o == null) PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference);
            return o;
        }
        static int Clamp(int n, int max) => Math.Max(0, Math.Min(n, max));
        public static PBString Space(PBLong n) => new PBString(new string(' ', Math.Max(0, (int)n)));
        /// <summary>
        /// A NULL string gives an empty string here. PowerBuilder's Fill returns NULL when any
        /// argument is NULL.
        /// </summary>
        public static PBString Fill(PBString s, PBLong n) => s.Null || s.Length == 0 ? PBString.DefaultValue : new PBString(string.Concat(Enumerable.Repeat(s.ToString(), (int)n / s.Length + 1)).Substring(0, Math.Max(0, (int)n)));
        public static PBChar Char(PBAny v) => v.Value is PBString s ? (PBChar)s : new PBChar((char)(int)PBNumber.Of(v.Value));
        /// <summary>
        /// Casts the code to a signed short, so a character above 32767 comes out negative.
        /// PowerBuilder's Asc returns an unsigned integer.
        /// </summary>
        public static PBInt Asc(PBString s) => s.Null ? PBInt.NullValue : new PBInt((short)(s.Length == 0 ? 0 : s.ToString()[0]));

        // ---- conversions
        public static PBString String(PBAny v) => String(v, PBString.DefaultValue);
        public static PBString String(PBBlob b) => b.Null ? PBString.NullValue : new PBString(Encoding.Unicode.GetString(b.Value));
        public static PBString String(PBAny v, PBString format)
        {
            if (v.Null || format.Null) return PBString.NullValue;
            var f = format.ToString();
            switch (v.Value)
            {
                // With an empty format, dates, datetimes and times get fixed masks here.
                // PowerBuilder uses the formats from the Windows regional settings.
                case PBDate d: return new PBString(FormatDate(d.Value, f.Length == 0 ? "yyyy-mm-dd" : f));
                case PBDateTime d: return new PBString(FormatDate(d.Value, f.Length == 0 ? "yyyy-mm-dd hh:mm:ss" : f));
                case PBTime t: return new PBString(FormatDate(new DateTime(t.Value.Ticks), f.Length == 0 ? "hh:mm:ss" : f));
                case PBBlob b: return String(b);
                case IFormattable n when f.Length > 0: return new PBString(n.ToString(f, Inv));
                default: return new PBString(PBAny.Text(v.Value));
            }
        }
        /// <summary>A PowerBuilder date/time mask in .NET terms: mm after h is minutes, else month.</summary>
        static string FormatDate(DateTime d, string mask)
        {
            var sb = new StringBuilder();
            bool afterHour = false;
            foreach (Match m in Regex.Matches(mask, "yyyy|yy|mmmm|mmm|mm|m|dddd|ddd|dd|d|hh|h|ss|s|fff|am/pm|.", RegexOptions.IgnoreCase))
            {
                var t = m.Value.ToLowerInvariant();
                string r;
                switch (t)
                {
                    case "yyyy": r = d.ToString("yyyy", Inv); break;
                    case "yy": r = d.ToString("yy", Inv); break;
                    case "mmmm": r = d.ToString("MMMM", Inv); break;
                    case "mmm": r = d.ToString("MMM", Inv); break;
                    case "mm": r = afterHour ? d.ToString("mm", Inv) : d.ToString("MM", Inv); break;
                    case "m": r = afterHour ? d.Minute.ToString(Inv) : d.Month.ToString(Inv); break;
                    case "dddd": r = d.ToString("dddd", Inv); break;
                    case "ddd": r = d.ToString("ddd", Inv); break;
                    case "dd": r = d.ToString("dd", Inv); break;
                    case "d": r = d.Day.ToString(Inv); break;
                    case "hh": r = mask.IndexOf("am/pm", StringComparison.OrdinalIgnoreCase) >= 0 ? d.ToString("hh", Inv) : d.ToString("HH", Inv); break;
                    // Always gives the 24-hour value here, even when the mask holds am/pm.
                    // PowerBuilder switches to 12-hour hours whenever an AM/PM marker is present.
                    case "h": r = d.Hour.ToString(Inv); break;
                    case "ss": r = d.ToString("ss", Inv); break;
                    case "s": r = d.Second.ToString(Inv); break;
                    case "fff": r = d.ToString("fff", Inv); break;
                    // Always lower case here, and only the am/pm form is matched. PowerBuilder
                    // writes AM/PM in upper case when the mask does, and also accepts A/P and a/p.
                    case "am/pm": r = d.Hour < 12 ? "am" : "pm"; break;
                    default: r = m.Value; break;
                }
                if (t == "hh" || t == "h") afterHour = true;
                else if (t != "mm" && t != "m" && t.Length > 1) afterHour = false;
                sb.Append(r);
            }
            return sb.ToString();
        }

        public static PBLong Long(PBAny v) => v.Null ? PBLong.NullValue : new PBLong((int)PBNumber.Of(v.Value));
        public static PBInt Integer(PBAny v) => v.Null ? PBInt.NullValue : new PBInt((short)PBNumber.Of(v.Value));
        public static PBDouble Double(PBAny v) => v.Null ? PBDouble.NullValue : new PBDouble(PBNumber.Of(v.Value));
        public static PBDecimal Dec(PBAny v)
        {
            if (v.Null) return PBDecimal.NullValue;
            if (v.Value is PBString s) return decimal.TryParse(s.ToString().Trim(), NumberStyles.Float, Inv, out var d) ? new PBDecimal(d) : new PBDecimal(0);
            return new PBDecimal((decimal)PBNumber.Of(v.Value));
        }
        public static PBBoolean IsNumber(PBString s) => s.Null ? PBBoolean.NullValue : new PBBoolean(double.TryParse(s.ToString().Trim(), NumberStyles.Float, Inv, out _));

        // ---- dates and times
        static readonly string[] DateForms = { "yyyy/M/d", "yyyy-M-d", "yyyy.M.d", "yyyyMMdd", "M/d/yyyy", "d/M/yyyy" };
        static bool ParseDate(string s, out System.DateTime d)
        {
            s = (s ?? "").Trim();
            var datePart = s.Split(' ', 'T')[0];
            return System.DateTime.TryParseExact(datePart, DateForms, Inv, DateTimeStyles.None, out d) || System.DateTime.TryParse(s, Inv, DateTimeStyles.None, out d);
        }
        public static PBDate Today() => new PBDate(System.DateTime.Today);
        public static PBTime Now() => new PBTime(System.DateTime.Now);
        public static PBDate Date(PBAny v)
        {
            if (v.Null) return PBDate.NullValue;
            switch (v.Value)
            {
                case PBDate d: return d;
                case PBDateTime dt: return new PBDate(dt.Value);
                case DateTime x: return new PBDate(x);
                default: return ParseDate(PBAny.Text(v.Value), out var r) ? new PBDate(r) : new PBDate(1900, 1, 1);
            }
        }
        public static PBDate Date(PBLong y, PBLong m, PBLong d) => y.Null || m.Null || d.Null ? PBDate.NullValue : new PBDate((int)y, (int)m, (int)d);
        public static PBTime Time(PBAny v)
        {
            if (v.Null) return PBTime.NullValue;
            switch (v.Value)
            {
                case PBTime t: return t;
                case PBDateTime dt: return new PBTime(dt.Value);
                default:
                    var s = PBAny.Text(v.Value).Trim();
                    if (s.Contains(' ')) s = s.Substring(s.LastIndexOf(' ') + 1);
                    return TimeSpan.TryParse(s, Inv, out var ts) ? new PBTime(ts) : new PBTime(TimeSpan.Zero);
            }
        }
        public static PBTime Time(PBLong h, PBLong m, PBLong s) => new PBTime((int)h, (int)m, (int)s);
        public static PBDateTime DateTime(PBDate d, PBTime t) => new PBDateTime(d, t);
        public static PBDateTime DateTime(PBDate d) => new PBDateTime(d, PBTime.DefaultValue);
        public static PBDateTime DateTime(PBAny v)
        {
            if (v.Null) return PBDateTime.NullValue;
            if (v.Value is PBDateTime x) return x;
            if (v.Value is PBDate d) return new PBDateTime(d, PBTime.DefaultValue);
            return System.DateTime.TryParse(PBAny.Text(v.Value), Inv, DateTimeStyles.None, out var r) ? new PBDateTime(r) : PBDateTime.NullValue;
        }
        public static PBBoolean IsDate(PBString s) => s.Null ? PBBoolean.NullValue : new PBBoolean(ParseDate(s, out _));
        public static PBInt Year(PBDate d) => d.Null ? PBInt.NullValue : new PBInt((short)d.Value.Year);
        public static PBInt Month(PBDate d) => d.Null ? PBInt.NullValue : new PBInt((short)d.Value.Month);
        public static PBInt Day(PBDate d) => d.Null ? PBInt.NullValue : new PBInt((short)d.Value.Day);
        public static PBInt Hour(PBTime t) => t.Null ? PBInt.NullValue : new PBInt((short)t.Value.Hours);
        public static PBInt Minute(PBTime t) => t.Null ? PBInt.NullValue : new PBInt((short)t.Value.Minutes);
        public static PBInt Second(PBTime t) => t.Null ? PBInt.NullValue : new PBInt((short)t.Value.Seconds);
        public static PBDate RelativeDate(PBDate d, PBLong n) => d.Null || n.Null ? PBDate.NullValue : new PBDate(d.Value.AddDays((int)n));
        public static PBLong DaysAfter(PBDate a, PBDate b) => a.Null || b.Null ? PBLong.NullValue : new PBLong((int)(b.Value - a.Value).TotalDays);
        public static PBLong SecondsAfter(PBTime a, PBTime b) => a.Null || b.Null ? PBLong.NullValue : new PBLong((int)(b.Value - a.Value).TotalSeconds);

        // ---- numbers
        public static PBDecimal Round(PBDecimal x, PBInt n) => x.Null || n.Null ? PBDecimal.NullValue : new PBDecimal(Math.Round(x.Value, (int)n, MidpointRounding.AwayFromZero));
        public static PBDouble Round(PBDouble x, PBInt n) => x.Null || n.Null ? PBDouble.NullValue : new PBDouble(Math.Round(x.Value, (int)n, MidpointRounding.AwayFromZero));
        public static PBLong Mod(PBLong a, PBLong b) => a % b;
        public static PBDecimal Mod(PBDecimal a, PBDecimal b) => a % b;
        public static PBDouble Sqrt(PBDouble x) => x.Null ? x : new PBDouble(Math.Sqrt(x.Value));
        public static PBDouble Sin(PBDouble x) => x.Null ? x : new PBDouble(Math.Sin(x.Value));
        public static PBDouble Cos(PBDouble x) => x.Null ? x : new PBDouble(Math.Cos(x.Value));
        public static PBDouble ATan(PBDouble x) => x.Null ? x : new PBDouble(Math.Atan(x.Value));
        public static PBDouble Pi(PBDouble x) => x.Null ? x : new PBDouble(Math.PI * x.Value);
        public static PBLong Ceiling(PBDecimal x) => x.Null ? PBLong.NullValue : new PBLong((int)Math.Ceiling(x.Value));
        static Random random = new Random();
        public static void Randomize(PBInt seed) => random = (int)seed == 0 ? new Random() : new Random((int)seed);
        /// <summary>A random whole number from 1 to n.</summary>
        public static PBLong Rand(PBLong n) => n.Null ? PBLong.NullValue : new PBLong(random.Next(1, (int)n + 1));
        public static PBDouble Int(PBDouble x) => x.Null ? x : new PBDouble(Math.Floor(x.Value));
        public static PBLong Int(PBDecimal x) => x.Null ? PBLong.NullValue : new PBLong((int)Math.Floor(x.Value));

        // ---- arrays
        public static PBLong UpperBound(PBAny a) => a.Value is PBArray arr ? arr.UpperBound() : PBLong.NullValue;

        // ---- settings
        /// <summary>A setting of the web application's configuration (appSettings); empty when absent.</summary>
        public static PBString GetConfigSetting(PBString key) => new PBString(ConfigurationManager.AppSettings[key.ToString()] ?? "");
    }
}

namespace Sybase.PowerBuilder
{
    public enum PBEncoding { ANSI, ANSI_, UTF8, UTF16LE, UTF16BE }
    public class PBEncodingValue
    {
        public readonly PBEncoding Encoding;
        public PBEncodingValue(PBEncoding e) { Encoding = e; }
        /// <summary>
        /// ANSI and ANSI_ both map to code page 1252 here. PowerBuilder's ANSI encoding follows the
        /// system's ANSI code page.
        /// </summary>
        internal System.Text.Encoding Text => Encoding == PBEncoding.UTF8 ? System.Text.Encoding.UTF8 : Encoding == PBEncoding.UTF16BE ? System.Text.Encoding.BigEndianUnicode
            : Encoding == PBEncoding.UTF16LE ? System.Text.Encoding.Unicode : System.Text.Encoding.GetEncoding(1252);
    }

    public partial class PBSystemFunctions
    {
        public static PBString String(PBBlob b, PBEncodingValue e) => b.Null ? PBString.NullValue : new PBString(e.Text.GetString(b.Value));
        public static PBBlob Blob(PBAny v)
        {
            switch (v.Value)
            {
                case PBBlob b: return b;
                case PBArray a: return new PBBlob(a.Items.Select(x => (byte)PBNumber.Of(x)).ToArray());
                default: return v.Null ? PBBlob.NullValue : new PBBlob(Encoding.Unicode.GetBytes(PBAny.Text(v.Value)));
            }
        }
        public static PBBlob Blob(PBString s, PBEncodingValue e) => s.Null ? PBBlob.NullValue : new PBBlob(e.Text.GetBytes(s.ToString()));
        public static PBBlob BlobMid(PBBlob b, PBULong start) => BlobMid(b, start, new PBULong(uint.MaxValue));
        public static PBBlob BlobMid(PBBlob b, PBULong start, PBULong n)
        {
            if (b.Null || start.Null || n.Null) return PBBlob.NullValue;
            int st = (int)start - 1;
            if (st < 0 || st >= b.Length) return PBBlob.DefaultValue;
            return new PBBlob(b.Value.Skip(st).Take((int)Math.Min((uint)n, int.MaxValue)).ToArray());
        }
        public static PBUnboundedByteArray GetByteArray(PBBlob b)
        {
            var a = new PBUnboundedByteArray();
            foreach (var x in b.Value ?? new byte[0]) a.Add(new PBByte(x));
            return a;
        }
        public static PBDouble Mod(PBDouble a, PBDouble b) => a % b;
        public static PBLong Ceiling(PBDouble x) => x.Null ? PBLong.NullValue : new PBLong((int)Math.Ceiling(x.Value));
    }
}
