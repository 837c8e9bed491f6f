// Stand-in for the PowerBuilder .NET runtime: the DataStore. Its syntax is the SELECT that
// SyntaxFromSQL tagged; Retrieve runs it on the transaction, and Describe gives the rows as XML.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security;
using System.Text;

namespace Sybase.PowerBuilder
{
    /// <summary>The columns of a DataStore by name: [column, buffer, rows, current].</summary>
    public class PBDWObject : PBExtObject
    {
        readonly WinWebDataWindowCommon.PBDataStore ds;
        internal PBDWObject(WinWebDataWindowCommon.PBDataStore d) { ds = d; }
        /// <summary>
        /// The buffer and current arguments are ignored here and below: the value always comes from
        /// the one row list, whereas PowerBuilder reads the primary, filter or delete buffer, and
        /// the current or original value, as asked.
        /// </summary>
        public PBAny this[PBString column, PBUInt buffer, PBLong[] rows, PBBoolean current]
        {
            get => ds.GetItem(column, rows.Length == 0 ? 0 : (int)rows[0]);
            set => ds.SetItem(column, rows.Length == 0 ? 0 : (int)rows[0], value);
        }
        static int Row(PBArray rows) => rows.Count == 0 ? 0 : (int)PBNumber.Of(rows[1]);
        public override PBAny this[PBString column, PBUInt buffer, PBArray rows, PBBoolean current = default]
        {
            get => ds.GetItem(column, Row(rows));
            set => ds.SetItem(column, Row(rows), value);
        }
    }
}

namespace Sybase.PowerBuilder.WinWebDataWindowCommon
{
    public class PBDataStore : PBNonVisualObject
    {
        string sql;
        PBTransaction trans;
        readonly List<string> columns = new List<string>();
        readonly List<Type> types = new List<Type>();
        readonly List<object[]> rows = new List<object[]>();

        /// <summary>Column data by name: dw.Object.column[row].</summary>
        public PBDWObject Object => new PBDWObject(this);

        internal PBAny GetItem(string column, int row)
        {
            int c = columns.IndexOf(column.ToLowerInvariant());
            if (c < 0 || row < 1 || row > rows.Count) PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded, column, row);
            var v = rows[row - 1][c];
            switch (v)
            {
                case null: case DBNull _: return new PBAny(null);
                case IPBValue p: return new PBAny(p);
                case string x: return new PBAny(new PBString(x));
                case decimal x: return new PBAny(new PBDecimal(x));
                case int x: return new PBAny(new PBLong(x));
                case short x: return new PBAny(new PBInt(x));
                case long x: return new PBAny(new PBDecimal(x));
                case double x: return new PBAny(new PBDouble(x));
                case float x: return new PBAny(new PBDouble(x));
                case bool x: return new PBAny(new PBBoolean(x));
                case DateTime x: return new PBAny(new PBDateTime(x));
                case byte[] x: return new PBAny(new PBBlob(x));
                default: return new PBAny(new PBString(v.ToString()));
            }
        }

        internal void SetItem(string column, int row, PBAny value)
        {
            int c = columns.IndexOf(column.ToLowerInvariant());
            if (c < 0 || row < 1 || row > rows.Count) PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded, column, row);
            rows[row - 1][c] = value.Value;
        }

        /// <summary>
        /// Create keeps only the SQL after retrieve=" and leaves the store without columns until
        /// Retrieve runs. PowerBuilder's Create builds the columns from the syntax itself.
        /// </summary>
        public PBInt Create(PBString syntax)
        {
            var s = syntax.ToString();
            int i = s.IndexOf("retrieve=\"", StringComparison.Ordinal);
            if (i < 0) return new PBInt(-1);
            sql = s.Substring(i + 10, s.LastIndexOf('"') - i - 10).Replace("~\"", "\"");
            columns.Clear(); rows.Clear();
            return new PBInt(1);
        }

        /// <summary>
        /// The error buffer is always emptied, even when Create gives -1. PowerBuilder fills it
        /// with the error text.
        /// </summary>
        public PBInt Create(PBString syntax, ref PBString errors) { errors = PBString.DefaultValue; return Create(syntax); }

        public PBInt SetTransObject(PBTransaction t) { trans = t; return new PBInt(1); }

        public PBLong Retrieve(params object[] args)
        {
            if (sql == null || trans == null || !trans.Ready()) return new PBLong(-1);
            try
            {
                using (var r = trans.Command(sql, args).ExecuteReader())
                {
                    columns.Clear(); types.Clear(); rows.Clear();
                    for (int i = 0; i < r.FieldCount; i++) { columns.Add(r.GetName(i).ToLowerInvariant()); types.Add(r.GetFieldType(i)); }
                    while (r.Read())
                    {
                        var row = new object[r.FieldCount];
                        r.GetValues(row);
                        rows.Add(row);
                    }
                }
                trans.SQLCode = 0;
                return new PBLong(rows.Count);
            }
            catch (Exception e) { trans.Fail(e); return new PBLong(-1); }
        }

        public PBLong RowCount() => new PBLong(rows.Count);

        /// <summary>Loads rows from DataWindow XML (&lt;data_row&gt; elements, one child a column), as Describe
        /// gives them; the columns are the first row's. The number of rows, or -1 for text that isn't XML.</summary>
        public PBLong ImportString(PBString xml)
        {
            System.Xml.Linq.XDocument doc;
            try { doc = System.Xml.Linq.XDocument.Parse(xml.ToString()); }
            catch (System.Xml.XmlException) { return new PBLong(-1); }
            var data = doc.Descendants("data_row").ToList();
            if (columns.Count == 0 && data.Count > 0)
                foreach (var e in data[0].Elements()) { columns.Add(e.Name.LocalName.ToLowerInvariant()); types.Add(typeof(string)); }
            foreach (var r in data)
                rows.Add(columns.Select(c => (object)r.Elements().FirstOrDefault(e => e.Name.LocalName.ToLowerInvariant() == c)?.Value).ToArray());
            return new PBLong(data.Count);
        }

        /// <summary>The DataWindow object whose syntax the store takes; a web target has no library to load it
        /// from, so the store keeps only its name.</summary>
        public PBString DataObject { get; set; } = PBString.DefaultValue;
        /// <summary>The current row: the first, when the store has rows.</summary>
        public PBLong GetRow() => new PBLong(rows.Count > 0 ? 1 : 0);
        public PBInt AcceptText() => new PBInt(1);
        /// <summary>
        /// The value is stored as it comes. PowerBuilder's SetItem gives -1 for a value whose type
        /// does not match the column.
        /// </summary>
        public PBInt SetItem(PBLong row, PBString column, PBAny value)
        {
            if ((int)row < 1 || (int)row > rows.Count || !columns.Contains(column.ToString().ToLowerInvariant())) return new PBInt(-1);
            SetItem(column, (int)row, value);
            return new PBInt(1);
        }
        /// <summary>Writes the changes back through the transaction: -1 when it is not connected, or when there are
        /// rows, as the store has no update table (its DataObject can't be loaded); 1 with nothing to write.</summary>
        public PBInt Update(params object[] flags) => new PBInt((short)(trans == null || !trans.Ready() || rows.Count > 0 ? -1 : 1));
        public PBString GetItemString(PBLong row, PBString column) => (PBString)GetItem(column, (int)row);
        public PBDecimal GetItemDecimal(PBLong row, PBString column) => (PBDecimal)GetItem(column, (int)row);

        /// <summary>The rows as XML ("datawindow.data.XML"), the column list ("DataWindow.Objects", tab separated),
        /// "datawindow.column.count", and a column's type, name and coltype; "!" for anything else.</summary>
        public PBString Describe(PBString what)
        {
            var w = what.ToString().Trim().ToLowerInvariant();
            if (w == "datawindow.objects") return new PBString(string.Join("\t", columns));
            if (w == "datawindow.column.count") return new PBString(columns.Count.ToString());
            int dot = w.LastIndexOf('.'), c = dot < 0 ? -1 : columns.IndexOf(w.Substring(0, dot));
            if (c >= 0)
                switch (w.Substring(dot + 1))
                {
                    case "type": return new PBString("column");
                    case "name": return new PBString(columns[c]);
                    case "coltype": return new PBString(ColType(types[c]));
                }
            if (w != "datawindow.data.xml") return new PBString("!");
            var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-16LE\" standalone=\"no\"?>\r\n<data>");
            foreach (var row in rows)
            {
                sb.Append("<data_row>");
                for (int i = 0; i < columns.Count; i++)
                    sb.Append('<').Append(columns[i]).Append('>').Append(SecurityElement.Escape(Text(row[i]))).Append("</").Append(columns[i]).Append('>');
                sb.Append("</data_row>");
            }
            return new PBString(sb.Append("</data>").ToString());
        }

        static string ColType(Type t) =>
            t == typeof(string) ? "char(255)" : t == typeof(decimal) ? "decimal(4)" : t == typeof(int) || t == typeof(short) || t == typeof(byte) ? "long"
            : t == typeof(long) ? "longlong" : t == typeof(double) || t == typeof(float) ? "number" : t == typeof(DateTime) ? "datetime"
            : t == typeof(TimeSpan) ? "time" : t == typeof(byte[]) ? "blob" : "char(255)";

        static string Text(object v) => v == null || v is DBNull ? "" : v is DateTime d ? d.ToString("yyyy-MM-ddTHH:mm:ss") : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
    }
}
