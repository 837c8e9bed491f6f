// Stand-in for the PowerBuilder .NET runtime: the transaction object and embedded SQL.
// A transaction connects through System.Data.SqlClient; on a transaction that is not connected every
// statement sets SQLCode -1 and SQLErrText, leaves its output variables untouched, and Retrieve gives -1.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Sybase.PowerBuilder.DB;

namespace Sybase.PowerBuilder
{
    public class PBTransaction : PBNonVisualObject
    {
        public PBString DBMS = PBString.DefaultValue, Database = PBString.DefaultValue, LogID = PBString.DefaultValue,
            LogPass = PBString.DefaultValue, ServerName = PBString.DefaultValue, DBParm = PBString.DefaultValue,
            SQLErrText = PBString.DefaultValue;
        public PBBoolean AutoCommit = PBBoolean.False;
        public PBLong SQLCode = PBLong.DefaultValue;
        internal SqlConnection Connection;
        internal SqlTransaction Open;

        /// <summary>DataWindow source for a SELECT: the syntax that Create takes is the SQL itself, tagged.</summary>
        public PBString SyntaxFromSQL(PBString sql, PBString style, ref PBString errors)
        {
            errors = PBString.DefaultValue;
            // PowerBuilder's SyntaxFromSQL asks the connected database for the result columns and
            // builds a full DataWindow definition in the given style. This stub reads neither the
            // connection nor style, wraps the SQL in a fixed template and always returns empty
            // errors.
            return new PBString("release 12;\r\ntable(retrieve=\"" + sql.ToString().Replace("\"", "~\"") + "\")");
        }

        internal bool Ready()
        {
            if (Connection != null) return true;
            SQLCode = -1;
            SQLErrText = "Transaction not connected";
            return false;
        }

        internal void Fail(Exception e)
        {
            SQLCode = -1; SQLErrText = e.Message;
        }

        internal SqlCommand Command(string sql, IEnumerable<object> args)
        {
            if (!AutoCommit && Open == null) Open = Connection.BeginTransaction();
            var c = new SqlCommand(sql, Connection, AutoCommit ? null : Open);
            int i = 0;
            foreach (var a in args ?? new object[0])
                c.Parameters.AddWithValue("@p" + i++, PBSQLValue.ToDb(a));
            return c;
        }
    }

    static class PBSQLValue
    {
        public static object ToDb(object a)
        {
            if (a is PBAny any) a = any.Value;
            if (a is IPBValue p) a = p.Value;
            if (a is TimeSpan t) a = t.ToString();
            return a ?? DBNull.Value;
        }

        public static IPBValue FromDb(object v, PBDataType type)
        {
            if (v == null || v is DBNull)
                switch (type)
                {
                    case PBDataType.Long: case PBDataType.LONG: case PBDataType.LONG_TYPE: return PBLong.NullValue;
                    case PBDataType.Int: case PBDataType.INTEGER: case PBDataType.Integer: return PBInt.NullValue;
                    case PBDataType.Dec: case PBDataType.Decimal: case PBDataType.DECIMAL: case PBDataType.DecimalType: case PBDataType.PBDecimal: return PBDecimal.NullValue;
                    // Real columns come back as PBDouble here, though PowerBuilder's real is
                    // single precision.
                    case PBDataType.Double: case PBDataType.Real: return PBDouble.NullValue;
                    case PBDataType.DateTime: case PBDataType.DATETIME: case PBDataType.PBDateTime: return PBDateTime.NullValue;
                    case PBDataType.Date: return PBDate.NullValue;
                    case PBDataType.Blob: return PBBlob.NullValue;
                    default: return PBString.NullValue;
                }
            var a = new PBAny(v is byte[] b ? new PBBlob(b) : v is DateTime d ? (object)new PBDateTime(d) : v is TimeSpan ts ? new PBTime(ts) : v);
            switch (type)
            {
                case PBDataType.Long: case PBDataType.LONG: case PBDataType.LONG_TYPE: return (PBLong)a;
                case PBDataType.Int: case PBDataType.INTEGER: case PBDataType.Integer: return (PBInt)a;
                case PBDataType.Dec: case PBDataType.Decimal: case PBDataType.DECIMAL: case PBDataType.DecimalType: case PBDataType.PBDecimal: return v is decimal m ? new PBDecimal(m) : (PBDecimal)a;
                case PBDataType.Double: case PBDataType.Real: return (PBDouble)a;
                case PBDataType.DateTime: case PBDataType.DATETIME: case PBDataType.PBDateTime: return (PBDateTime)a;
                case PBDataType.Date: return PBSystemFunctions.Date(a);
                case PBDataType.Blob: return (PBBlob)a;
                case PBDataType.Boolean: return (PBBoolean)a;
                default: return (PBString)a;
            }
        }
    }
}

namespace Sybase.PowerBuilder.DB
{
    public class DBOutputVarInfo
    {
        public DBOutputVarInfo(bool @byte) { }
    }

    /// <summary>An embedded SQL statement: its text parts with the host variables between them.</summary>
    public class DBStatement
    {
        internal readonly string[] Parts;
        public DBStatement(string[] parts, IPBValue[] args) { Parts = parts; }
        public DBStatement(DBStatement inner, params DBOutputVarInfo[] outputs) { Parts = inner.Parts; }
        /// <summary>The SQL with @p0, @p1 ... where the host variables stand.</summary>
        internal string Sql()
        {
            var sb = new StringBuilder(Parts[0]);
            for (int i = 1; i < Parts.Length; i++) sb.Append("@p").Append(i - 1).Append(Parts[i]);
            return sb.ToString();
        }
    }

    public static class PBSQL
    {
        /// <summary>CONNECT: opens the transaction's database through System.Data.SqlClient.</summary>
        public static void Start<T>(object context, T t, PBBoolean freeDBLibraries) where T : PBTransaction
        {
            if (t.Connection != null) { t.SQLCode = -1; t.SQLErrText = "Transaction already connected"; return; }
            try
            {
                // DBMS and DBParm are not read, so every connection goes to SQL Server through
                // SqlClient with a fixed 5-second timeout, whereas PowerBuilder picks the database
                // interface from DBMS.
                var b = new SqlConnectionStringBuilder { DataSource = t.ServerName, InitialCatalog = t.Database, ConnectTimeout = 5 };
                if (t.LogID.Length > 0) { b.UserID = t.LogID; b.Password = t.LogPass; } else b.IntegratedSecurity = true;
                var c = new SqlConnection(b.ConnectionString);
                c.Open();
                t.Connection = c;
                t.SQLCode = 0; t.SQLErrText = "";
            }
            catch (Exception e) { t.Fail(e); }
        }

        public static void Select<T>(object context, DBStatement s, IPBValue[] args, IPBValue[] outputs, PBDataType[] types, T t) where T : PBTransaction
        {
            if (!t.Ready()) return;
            try
            {
                using (var r = t.Command(s.Sql(), args).ExecuteReader())
                {
                    // Only the first row is read. PowerBuilder reports an error when a singleton
                    // SELECT returns more than one row, which this stub does not.
                    if (!r.Read()) { t.SQLCode = 100; t.SQLErrText = ""; return; }
                    for (int i = 0; i < outputs.Length && i < r.FieldCount; i++)
                        outputs[i] = PBSQLValue.FromDb(r.GetValue(i), types[i]);
                    t.SQLCode = 0; t.SQLErrText = "";
                }
            }
            catch (Exception e) { t.Fail(e); }
        }

        static void Execute(DBStatement s, IEnumerable<object> args, PBTransaction t)
        {
            if (!t.Ready()) return;
            try
            {
                int n = t.Command(s.Sql(), args).ExecuteNonQuery();
                t.SQLCode = n == 0 ? 100 : 0; t.SQLErrText = "";
            }
            catch (Exception e) { t.Fail(e); }
        }

        public static void Insert<T>(object context, DBStatement s, IPBValue[] args, T t) where T : PBTransaction => Execute(s, args, t);
        public static void Update<T>(object context, DBStatement s, IPBValue[] args, T t) where T : PBTransaction => Execute(s, args, t);
        public static void Delete<T>(object context, DBStatement s, IPBValue[] args, T t) where T : PBTransaction => Execute(s, args, t);

        /// <summary>UPDATEBLOB table SET column = :blob WHERE ...</summary>
        public static void UpdateBlob<T>(object context, DBStatement s, IPBValue[] args, PBBlob blob, T t) where T : PBTransaction
        {
            var sql = s.Sql();
            if (sql.TrimStart().StartsWith("updateblob", StringComparison.OrdinalIgnoreCase)) sql = "update" + sql.TrimStart().Substring(10);
            // The blob argument is never read, since only args go to the statement, while
            // PowerBuilder's UPDATEBLOB writes the blob into the column.
            Execute(new DBStatement(new[] { sql }, null), args, t);
        }

        public static void ExecuteDynamically1<T>(object context, string sql, T t) where T : PBTransaction => Execute(new DBStatement(new[] { sql }, null), null, t);

        public static void Commit<T>(object context, T t) where T : PBTransaction
        {
            if (!t.Ready()) return;
            try { t.Open?.Commit(); t.Open = null; t.SQLCode = 0; t.SQLErrText = ""; }
            catch (Exception e) { t.Fail(e); }
        }

        public static void Rollback<T>(object context, T t) where T : PBTransaction
        {
            if (!t.Ready()) return;
            try { t.Open?.Rollback(); t.Open = null; t.SQLCode = 0; t.SQLErrText = ""; }
            catch (Exception e) { t.Fail(e); }
        }
    }
}
