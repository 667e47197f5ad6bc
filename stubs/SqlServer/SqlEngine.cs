// SQL Server stand-in: runs the statements, rewritten for SQLite, through Mono.Data.Sqlite (Mono's own, loaded
// at run time), and gives each result column the type SQL Server would: the declared type of the column in the
// schema, or for computed columns one that fits the values (integer → int, real → float, text → nvarchar or
// datetime, blob → varbinary).
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    enum SqlKind { Int, Float, Bit, DateTime, String, Binary }

    class ColType
    {
        public SqlKind Kind;
        public int Size;
        public ColType(SqlKind kind, int size) { Kind = kind; Size = size; }
    }

    class ResultSet
    {
        public string[] Names;
        public ColType[] Types;
        public List<object[]> Rows = new List<object[]>();
    }

    class StatementResult
    {
        public ResultSet Rows;        // null: the statement returns no rows
        public long Count = -1;       // rows read or changed; -1: none to report
        public byte CurCmd;           // TDS DONE CurCmd: 0xC1 SELECT, 0xC3 INSERT, 0xC4 DELETE, 0xC5 UPDATE
    }

    class SqlEngine
    {
        const string ConnectionType = "Mono.Data.Sqlite.SqliteConnection, Mono.Data.Sqlite, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756";
        static readonly Regex DateText = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d(:\d\d(\.\d+)?)?$");
        static readonly string[] DateFormats = { "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF" };

        readonly string m_File;
        // column name → true when every table that has it declares it as text
        Dictionary<string, bool> m_TextColumns = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

        public SqlEngine(string file)
        {
            m_File = file;
        }

        public DbConnection Open()
        {
            Type type = Type.GetType(ConnectionType, true);
            DbConnection conn = (DbConnection)Activator.CreateInstance(type);
            conn.ConnectionString = "Data Source=" + m_File + ";Version=3";
            conn.Open();
            Run(conn, "PRAGMA busy_timeout=10000");
            return conn;
        }

        /// <summary>Creates the tables of the T-SQL schema script that are not there yet.</summary>
        public void CreateSchema(string schema)
        {
            using (DbConnection conn = Open())
            {
                Run(conn, "PRAGMA journal_mode=WAL");
                foreach (string stmt in SqlRewriter.RewriteSchema(schema ?? ""))
                {
                    try { Run(conn, stmt); }
                    catch (DbException e) { throw new InvalidOperationException(Message(e) + " in: " + stmt, e); }
                }
                LoadColumnTypes(conn);
            }
        }

        /// <summary>A statement without results. Waiting for another connection's lock gives up after 20 s,
        /// before the client's own 30 s timeout.</summary>
        internal static void Run(DbConnection conn, string sql)
        {
            using (DbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandTimeout = 20;
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        void LoadColumnTypes(DbConnection conn)
        {
            List<string> tables = new List<string>();
            Dictionary<string, bool> text = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
            using (DbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT name FROM sqlite_master WHERE type='table'";
                using (DbDataReader r = cmd.ExecuteReader())
                    while (r.Read()) tables.Add(r.GetString(0));
                foreach (string table in tables)
                {
                    cmd.CommandText = "PRAGMA table_info(\"" + table.Replace("\"", "\"\"") + "\")";
                    using (DbDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            ColType t = FromDeclared(Convert.ToString(r["type"]));
                            bool isText = t != null && t.Kind == SqlKind.String;
                            string name = Convert.ToString(r["name"]);
                            bool old;
                            text[name] = text.TryGetValue(name, out old) ? old && isText : isText;
                        }
                }
            }
            m_TextColumns = text;
        }

        /// <summary>Runs a T-SQL batch on the connection; stops at the first failing statement and returns its
        /// message in error.</summary>
        public List<StatementResult> Execute(DbConnection conn, string sql, IList<KeyValuePair<string, object>> parameters, out string error)
        {
            error = null;
            List<StatementResult> results = new List<StatementResult>();
            Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if (parameters != null)
                foreach (KeyValuePair<string, object> p in parameters) values[p.Key] = p.Value;
            Predicate<string> isText = delegate(string name)
            {
                object v;
                bool col;
                if (name.StartsWith("@")) return values.TryGetValue(name, out v) && v is string;
                return m_TextColumns.TryGetValue(name, out col) && col;
            };
            List<string> statements;
            try { statements = SqlRewriter.Rewrite(sql, isText); }
            catch (Exception e) { error = "Incorrect syntax: " + e.Message; return results; }
            foreach (string stmt in statements)
            {
                string verb = Regex.Match(stmt, @"^\W*(\w+)").Groups[1].Value.ToUpperInvariant();
                StatementResult result = new StatementResult();
                // SET statements are accepted and ignored here, so options such as NOCOUNT change
                // nothing, unlike SQL Server, which applies them to the session.
                if (verb == "SET") { results.Add(result); continue; }    // session options: nothing to do
                try
                {
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        // A statement blocked by another connection fails after the 20 s limit
                        // here, while SQL Server by default (LOCK_TIMEOUT -1) waits for a lock
                        // without a limit of its own.
                        cmd.CommandTimeout = 20;
                        cmd.CommandText = stmt;
                        foreach (KeyValuePair<string, object> p in values)
                        {
                            DbParameter dp = cmd.CreateParameter();
                            dp.ParameterName = p.Key;
                            dp.Value = Bindable(p.Value);
                            cmd.Parameters.Add(dp);
                        }
                        using (DbDataReader r = cmd.ExecuteReader())
                        {
                            if (r.FieldCount > 0) result.Rows = Read(r);
                            else if (verb == "INSERT" || verb == "UPDATE" || verb == "DELETE") result.Count = r.RecordsAffected;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failing statement ends the batch here. SQL Server ends only the failing
                    // statement for many run-time errors, such as a constraint violation, and runs
                    // the rest of the batch.
                    error = e is DbException ? Message((DbException)e) : e.Message;
                    return results;
                }
                if (result.Rows != null) result.Count = result.Rows.Rows.Count;
                result.CurCmd = verb == "INSERT" ? (byte)0xC3 : verb == "DELETE" ? (byte)0xC4 : verb == "UPDATE" ? (byte)0xC5 : result.Rows != null ? (byte)0xC1 : (byte)0;
                if (verb == "CREATE" || verb == "ALTER" || verb == "DROP") LoadColumnTypes(conn);
                results.Add(result);
            }
            return results;
        }

        /// <summary>SQLite's own message: Mono.Data.Sqlite puts the name of the error code on a line before it.</summary>
        internal static string Message(DbException e)
        {
            string m = e.Message;
            int nl = m.IndexOf('\n');
            return nl >= 0 ? m.Substring(nl + 1).Trim() : m;
        }

        static object Bindable(object v)
        {
            if (v == null) return DBNull.Value;
            if (v is DateTime) return ((DateTime)v).ToString(SqlRewriter.DateFormat, CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? 1L : 0L;
            // Decimal parameters are bound as double, so digits beyond about 15 significant ones
            // can be lost, unlike SQL Server, which keeps decimal values exact.
            if (v is decimal) return (double)(decimal)v;
            if (v is Guid) return v.ToString();
            return v;
        }

        static ResultSet Read(DbDataReader r)
        {
            ResultSet rs = new ResultSet();
            int n = r.FieldCount;
            rs.Names = new string[n];
            rs.Types = new ColType[n];
            for (int i = 0; i < n; i++)
            {
                rs.Names[i] = r.GetName(i);
                rs.Types[i] = FromDeclared(r.GetDataTypeName(i));
            }
            while (r.Read())
            {
                object[] row = new object[n];
                for (int i = 0; i < n; i++) row[i] = r.GetValue(i);
                rs.Rows.Add(row);
            }
            for (int i = 0; i < n; i++)
            {
                if (rs.Types[i] == null) rs.Types[i] = FromValues(rs.Rows, i);
                foreach (object[] row in rs.Rows) row[i] = ToKind(row[i], rs.Types[i].Kind);
            }
            return rs;
        }

        /// <summary>The SQL Server type of a declared column type, or null when there is none (computed column).</summary>
        static ColType FromDeclared(string declared)
        {
            string d = (declared ?? "").ToLowerInvariant();
            int p = d.IndexOf('(');
            if (p >= 0) d = d.Substring(0, p);
            switch (d.Trim())
            {
                case "int": case "integer": return new ColType(SqlKind.Int, 4);
                case "smallint": return new ColType(SqlKind.Int, 2);
                case "tinyint": return new ColType(SqlKind.Int, 1);
                case "bigint": return new ColType(SqlKind.Int, 8);
                // decimal, numeric, money and smallmoney come back as 8-byte float here, while SQL
                // Server returns them as exact decimal or money values.
                case "float": case "double": case "decimal": case "numeric": case "money": case "smallmoney": return new ColType(SqlKind.Float, 8);
                case "real": return new ColType(SqlKind.Float, 4);
                case "bit": return new ColType(SqlKind.Bit, 1);
                // date and datetime2 are reported as 8-byte datetime, while SQL Server sends each
                // as its own type, with date carrying no time.
                case "datetime": case "datetime2": case "date": return new ColType(SqlKind.DateTime, 8);
                case "smalldatetime": return new ColType(SqlKind.DateTime, 4);
                // uniqueidentifier comes back as a string here, while SQL Server returns a 16-byte
                // GUID.
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "uniqueidentifier": return new ColType(SqlKind.String, 0);
                case "image": case "varbinary": case "binary": case "blob": return new ColType(SqlKind.Binary, 0);
            }
            return null;
        }

        static ColType FromValues(List<object[]> rows, int i)
        {
            ColType t = null;
            foreach (object[] row in rows)
            {
                object v = row[i];
                ColType c;
                if (v == null || v is DBNull) continue;
                if (v is long || v is int || v is short || v is byte)
                {
                    long l = Convert.ToInt64(v);
                    c = new ColType(SqlKind.Int, l < int.MinValue || l > int.MaxValue ? 8 : 4);
                }
                else if (v is double || v is float || v is decimal) c = new ColType(SqlKind.Float, 8);
                else if (v is bool) c = new ColType(SqlKind.Bit, 1);
                else if (v is DateTime) c = new ColType(SqlKind.DateTime, 8);
                else if (v is byte[]) c = new ColType(SqlKind.Binary, 0);
                else c = DateText.IsMatch(v.ToString()) ? new ColType(SqlKind.DateTime, 8) : new ColType(SqlKind.String, 0);
                if (t == null || (t.Kind == c.Kind && c.Size > t.Size)) t = c;
                else if (t.Kind != c.Kind)
                {
                    bool numbers = (t.Kind == SqlKind.Int || t.Kind == SqlKind.Float) && (c.Kind == SqlKind.Int || c.Kind == SqlKind.Float);
                    // Mixed int and nvarchar values give nvarchar here, while SQL Server applies
                    // data type precedence and gives int.
                    t = numbers ? new ColType(SqlKind.Float, 8)
                        : t.Kind == SqlKind.Binary || c.Kind == SqlKind.Binary ? new ColType(SqlKind.Binary, 0) : new ColType(SqlKind.String, 0);
                }
            }
            // A computed column with no non-null value, even over zero rows, is typed int here,
            // while SQL Server reports the expression's own type.
            return t ?? new ColType(SqlKind.Int, 4);
        }

        static object ToKind(object v, SqlKind kind)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            CultureInfo inv = CultureInfo.InvariantCulture;
            switch (kind)
            {
                case SqlKind.Int: return v is bool ? ((bool)v ? 1L : 0L) : Convert.ToInt64(v, inv);
                case SqlKind.Float: return Convert.ToDouble(v, inv);
                case SqlKind.Bit: return v is bool ? (bool)v : v is string ? ((string)v == "1" || string.Equals((string)v, "true", StringComparison.OrdinalIgnoreCase)) : Convert.ToDouble(v, inv) != 0;
                case SqlKind.DateTime:
                    if (v is DateTime) return v;
                    DateTime d;
                    string s = Convert.ToString(v, inv);
                    if (DateTime.TryParseExact(s, DateFormats, inv, DateTimeStyles.None, out d) || DateTime.TryParse(s, inv, DateTimeStyles.None, out d)) return d;
                    throw new FormatException("Conversion failed when converting date and/or time from character string '" + s + "'.");
                case SqlKind.String:
                    if (v is DateTime) return ((DateTime)v).ToString(SqlRewriter.DateFormat, inv);
                    if (v is double) return ((double)v).ToString("R", inv);
                    if (v is bool) return (bool)v ? "1" : "0";
                    if (v is byte[]) return System.Text.Encoding.UTF8.GetString((byte[])v);
                    return Convert.ToString(v, inv);
                default:
                    return v is byte[] ? v : v is string ? System.Text.Encoding.UTF8.GetBytes((string)v) : System.Text.Encoding.UTF8.GetBytes(Convert.ToString(v, inv));
            }
        }
    }
}
