// SQL Server stand-in: a TDS server (written from the public [MS-TDS] specification) on 127.0.0.1, speaking as
// much of the protocol as System.Data.SqlClient uses: PRELOGIN without encryption, LOGIN7 for any login, SQL
// batches, RPC sp_executesql with typed parameters, transaction-manager requests (begin/commit/rollback), and
// results as COLMETADATA / ROW / DONE / ERROR tokens. Each connection has its own SQLite connection.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    /// <summary>
    /// Serves SQL Server's TDS protocol on the loopback address, backed by the SqlEngine database
    /// file. Start creates the schema, then a background thread accepts clients and gives each one
    /// a TdsSession with its own thread and SPID. Each session reads whole messages, answers them,
    /// and removes itself when the client disconnects. Stop closes the listener and the open
    /// sessions, then deletes a temporary database together with its -wal and -shm files.
    /// </summary>
    public class TdsServer
    {
        readonly int m_RequestedPort;
        readonly string m_DatabaseFile, m_SchemaFile;
        readonly List<TdsSession> m_Sessions = new List<TdsSession>();
        string m_File;
        TcpListener m_Listener;
        SqlEngine m_Engine;
        int m_NextSpid = 51;

        /// <summary>port 0 picks a free one. databaseFile null or "": a temporary database removed at Stop.
        /// schemaFile null: db/schema.sql found upwards from the program's folder or the current folder.</summary>
        public TdsServer(int port, string databaseFile, string schemaFile)
        {
            m_RequestedPort = port;
            m_DatabaseFile = databaseFile;
            m_SchemaFile = schemaFile;
        }

        public int Port { get; private set; }

        /// <summary>The database file in use.</summary>
        public string DatabaseFile { get { return m_File; } }

        public void Start()
        {
            m_File = string.IsNullOrEmpty(m_DatabaseFile) ? Path.GetTempFileName() : Path.GetFullPath(m_DatabaseFile);
            m_Engine = new SqlEngine(m_File);
            string schema = m_SchemaFile ?? FindSchema();
            m_Engine.CreateSchema(schema == null ? "" : File.ReadAllText(schema));
            m_Listener = new TcpListener(IPAddress.Loopback, m_RequestedPort);
            m_Listener.Start();
            Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
            Thread t = new Thread(Accept);
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>Runs a T-SQL script (e.g. the reference rows after the schema) on the started database;
        /// stops at the first failing statement with its message.</summary>
        public void RunScript(string sql)
        {
            string error;
            using (DbConnection conn = m_Engine.Open())
                m_Engine.Execute(conn, sql, null, out error);
            if (error != null) throw new InvalidOperationException(error);
        }

        public void Stop()
        {
            if (m_Listener == null) return;
            m_Listener.Stop();
            m_Listener = null;
            TdsSession[] all;
            lock (m_Sessions) all = m_Sessions.ToArray();
            foreach (TdsSession s in all) s.Close();
            if (string.IsNullOrEmpty(m_DatabaseFile))
                foreach (string f in new string[] { m_File, m_File + "-wal", m_File + "-shm" })
                    if (File.Exists(f)) File.Delete(f);
        }

        void Accept()
        {
            TcpListener listener = m_Listener;
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }   // stopped
                TdsSession s = new TdsSession(this, m_Engine, client, Interlocked.Increment(ref m_NextSpid));
                lock (m_Sessions) m_Sessions.Add(s);
                Thread t = new Thread(s.Run);
                t.IsBackground = true;
                t.Start();
            }
        }

        internal void Remove(TdsSession s)
        {
            lock (m_Sessions) m_Sessions.Remove(s);
        }

        static string FindSchema()
        {
            foreach (string start in new string[] { AppDomain.CurrentDomain.BaseDirectory, Environment.CurrentDirectory })
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    string f = Path.Combine(Path.Combine(d.FullName, "db"), "schema.sql");
                    if (File.Exists(f)) return f;
                }
            return null;
        }
    }

    /// <summary>One client connection.</summary>
    class TdsSession
    {
        // packet types
        const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, TransactionManager = 0x0E, Login7 = 0x10, PreLogin = 0x12;
        // tokens
        const byte ColMetadata = 0x81, Error = 0xAA, LoginAck = 0xAD, Row = 0xD1, EnvChange = 0xE3, ReturnStatus = 0x79, Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
        // DONE status
        const ushort DoneMore = 0x01, DoneError = 0x02, DoneInXact = 0x04, DoneCount = 0x10, DoneAttn = 0x20;
        // Chinese_PRC_CI_AS: LCID 0x0804 (code page 936), ignore case, kana and width
        static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
        static readonly DateTime Base = new DateTime(1900, 1, 1);
        static long s_NextTransaction;

        readonly TdsServer m_Server;
        readonly SqlEngine m_Engine;
        readonly TcpClient m_Client;
        readonly int m_Spid;
        Stream m_Stream;
        DbConnection m_Conn;
        long m_Transaction;          // descriptor of the open transaction, 0: none
        int m_PacketSize = 4096;
        byte m_PacketId;
        Encoding m_Ansi;

        public TdsSession(TdsServer server, SqlEngine engine, TcpClient client, int spid)
        {
            m_Server = server;
            m_Engine = engine;
            m_Client = client;
            m_Spid = spid;
        }

        public void Run()
        {
            try
            {
                m_Stream = m_Client.GetStream();
                m_Conn = m_Engine.Open();
                byte type, status;
                byte[] data;
                while (ReadMessage(out type, out status, out data))
                {
                    // A reset-connection request here only rolls back an open transaction, while
                    // SQL Server also resets the rest of the session state (temporary tables, SET
                    // options), as sp_reset_connection does.
                    if ((status & 0x08) != 0) Rollback();     // reset connection: a pooled connection is reused
                    switch (type)
                    {
                        case PreLogin: PreLoginReply(); break;
                        case Login7: LoginReply(data); break;
                        case SqlBatch: Execute(Encoding.Unicode.GetString(data, Headers(data), data.Length - Headers(data)), null, false); break;
                        case Rpc: RpcReply(data); break;
                        case TransactionManager: TransactionReply(data); break;
                        // Requests are handled one at a time, so by the time an attention arrives
                        // the earlier request has already been fully answered and nothing is
                        // cancelled; SQL Server cancels a batch that is still running.
                        case Attention:
                            MemoryStream m = new MemoryStream();
                            WriteDone(m, Done, DoneAttn, 0, 0);
                            Send(m);
                            break;
                        default:
                            SendError("Unsupported TDS request type " + type + ".");
                            break;
                    }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                Close();
                m_Server.Remove(this);
            }
        }

        public void Close()
        {
            lock (this)
            {
                try { Rollback(); } catch (Exception) { }
                if (m_Conn != null) m_Conn.Dispose();
                m_Conn = null;
                m_Client.Close();
            }
        }

        // ---- packets ----

        bool ReadMessage(out byte type, out byte status, out byte[] data)
        {
            MemoryStream m = new MemoryStream();
            byte[] header = new byte[8];
            type = status = 0;
            data = null;
            bool first = true;
            while (true)
            {
                if (!ReadFully(header, 8)) return false;
                if (first) { type = header[0]; status = header[1]; first = false; }
                int length = (header[2] << 8) | header[3];
                byte[] body = new byte[Math.Max(0, length - 8)];
                if (!ReadFully(body, body.Length)) return false;
                m.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0) break;
            }
            data = m.ToArray();
            return true;
        }

        bool ReadFully(byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = m_Stream.Read(buffer, done, count - done);
                if (n <= 0) return false;
                done += n;
            }
            return true;
        }

        void Send(MemoryStream message)
        {
            byte[] data = message.ToArray();
            int max = m_PacketSize - 8, offset = 0;
            do
            {
                int n = Math.Min(max, data.Length - offset);
                bool last = offset + n >= data.Length;
                byte[] header = { Reply, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), (byte)(m_Spid >> 8), (byte)m_Spid, ++m_PacketId, 0 };
                m_Stream.Write(header, 0, 8);
                m_Stream.Write(data, offset, n);
                offset += n;
            } while (offset < data.Length);
            m_Stream.Flush();
        }

        /// <summary>Length of the ALL_HEADERS that begins SQL batch, RPC and transaction-manager requests.</summary>
        static int Headers(byte[] data)
        {
            if (data.Length < 4) return 0;
            int total = BitConverter.ToInt32(data, 0);
            return total >= 4 && total <= data.Length ? total : 0;
        }

        // ---- login ----

        void PreLoginReply()
        {
            MemoryStream m = new MemoryStream();
            // option tokens (token, offset, length) then the data: VERSION, ENCRYPTION = NOT_SUP, INSTOPT, THREADID, MARS
            byte[][] options = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                m.WriteByte((byte)i);
                WriteUShortBE(m, offset);
                WriteUShortBE(m, options[i].Length);
                offset += options[i].Length;
            }
            m.WriteByte(0xFF);
            foreach (byte[] o in options) m.Write(o, 0, o.Length);
            Send(m);
        }

        /// <summary>
        /// Accepts any user, password and database name, and reports the login's database as
        /// current without checking it; SQL Server refuses a bad login or an unknown database.
        /// </summary>
        void LoginReply(byte[] p)
        {
            uint version = BitConverter.ToUInt32(p, 4);
            int size = BitConverter.ToInt32(p, 8);
            string database = Encoding.Unicode.GetString(p, BitConverter.ToUInt16(p, 68), BitConverter.ToUInt16(p, 70) * 2);
            if (database.Length == 0) database = "master";
            if (version < 0x72000000 || version > 0x74000004) version = 0x74000004;
            MemoryStream m = new MemoryStream();
            WriteEnvChange(m, 1, database, "master");
            WriteEnvChange(m, 7, Collation, new byte[0]);
            WriteEnvChange(m, 2, "us_english", "");
            MemoryStream ack = new MemoryStream();
            ack.WriteByte(1);                                             // interface: T-SQL
            ack.WriteByte((byte)(version >> 24)); ack.WriteByte((byte)(version >> 16)); ack.WriteByte((byte)(version >> 8)); ack.WriteByte((byte)version);
            WriteBVarChar(ack, "Microsoft SQL Server");
            ack.Write(new byte[] { 11, 0, 0x0C, 0x38 }, 0, 4);           // 11.0.3128
            m.WriteByte(LoginAck);
            WriteUShort(m, (int)ack.Length);
            ack.WriteTo(m);
            int packetSize = size >= 512 && size <= 32767 ? size : 4096;
            WriteEnvChange(m, 4, packetSize.ToString(), "4096");
            WriteDone(m, Done, 0, 0, 0);
            Send(m);
            m_PacketSize = packetSize;
        }

        // ---- requests ----

        void RpcReply(byte[] p)
        {
            int pos = Headers(p);
            string proc;
            int nameLength = BitConverter.ToUInt16(p, pos);
            pos += 2;
            if (nameLength == 0xFFFF)
            {
                int id = BitConverter.ToUInt16(p, pos);
                pos += 2;
                proc = id == 10 ? "sp_executesql" : "#" + id;
            }
            else
            {
                proc = Encoding.Unicode.GetString(p, pos, nameLength * 2);
                pos += nameLength * 2;
            }
            pos += 2;                                                     // option flags
            List<KeyValuePair<string, object>> args = new List<KeyValuePair<string, object>>();
            try
            {
                while (pos < p.Length && p[pos] != 0xFF && p[pos] != 0x80)
                {
                    int n = p[pos++];
                    string name = Encoding.Unicode.GetString(p, pos, n * 2);
                    // The parameter status byte is skipped, so output parameters are never sent
                    // back; SQL Server returns their values as RETURNVALUE tokens.
                    pos += n * 2 + 1;                                     // name, status flags
                    args.Add(new KeyValuePair<string, object>(name, ReadValue(p, ref pos)));
                }
            }
            catch (NotSupportedException e)
            {
                SendError(e.Message);
                return;
            }
            // Only sp_executesql runs, whether it is sent by name or as id 10; SQL Server would
            // run any other stored procedure instead of giving this error.
            if (!string.Equals(proc, "sp_executesql", StringComparison.OrdinalIgnoreCase) || args.Count < 1 || !(args[0].Value is string))
            {
                SendError("Could not find stored procedure '" + proc + "'.");
                return;
            }
            // @stmt, @params (the declarations), then the parameters themselves
            Execute((string)args[0].Value, args.GetRange(Math.Min(2, args.Count), args.Count - Math.Min(2, args.Count)), true);
        }

        void Execute(string sql, List<KeyValuePair<string, object>> parameters, bool rpc)
        {
            string error;
            List<StatementResult> results = m_Engine.Execute(m_Conn, sql, parameters, out error);
            MemoryStream m = new MemoryStream();
            byte done = rpc ? DoneInProc : Done;
            ushort inXact = m_Transaction != 0 ? DoneInXact : (ushort)0;
            for (int i = 0; i < results.Count; i++)
            {
                StatementResult r = results[i];
                if (r.Rows != null) WriteResultSet(m, r.Rows);
                bool more = rpc || error != null || i < results.Count - 1;
                WriteDone(m, done, (ushort)((more ? DoneMore : 0) | (r.Count >= 0 ? DoneCount : 0) | inXact), r.CurCmd, r.Count);
            }
            if (error != null)
            {
                WriteError(m, error);
                if (!rpc) WriteDone(m, Done, (ushort)(DoneError | inXact), 0, 0);
            }
            if (rpc)
            {
                m.WriteByte(ReturnStatus);
                WriteInt(m, error != null ? -6 : 0);
                WriteDone(m, DoneProc, (ushort)((error != null ? DoneError : 0) | inXact), 0, 0);
            }
            else if (results.Count == 0 && error == null) WriteDone(m, Done, inXact, 0, 0);
            Send(m);
        }

        void TransactionReply(byte[] p)
        {
            int pos = Headers(p);
            int request = BitConverter.ToUInt16(p, pos);
            pos += 2;
            MemoryStream m = new MemoryStream();
            try
            {
                // The isolation level and name in a begin request are ignored, and the begin is
                // always BEGIN IMMEDIATE, whereas SQL Server applies the requested isolation
                // level; requests other than begin, commit and rollback, such as save-transaction,
                // get an error here.
                if (request == 5)                                         // TM_BEGIN_XACT
                    Begin(m);
                else if (request == 7 || request == 8)                    // TM_COMMIT_XACT, TM_ROLLBACK_XACT
                {
                    if (m_Transaction == 0)
                        throw new InvalidOperationException("The " + (request == 7 ? "COMMIT" : "ROLLBACK") + " TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    Run(request == 7 ? "COMMIT" : "ROLLBACK");
                    WriteEnvChange(m, (byte)(request == 7 ? 9 : 10), new byte[0], BitConverter.GetBytes(m_Transaction));
                    m_Transaction = 0;
                    // The transaction name is skipped, so a rollback always ends the whole
                    // transaction; in SQL Server, rolling back to a named savepoint keeps the
                    // transaction open.
                    pos += 1 + p[pos] * 2;                                // transaction name
                    if (pos < p.Length && (p[pos] & 0x01) != 0) Begin(m); // fBeginXact: a new one follows
                }
                else throw new InvalidOperationException("Unsupported transaction manager request " + request + ".");
            }
            catch (Exception e)
            {
                WriteError(m, e is DbException ? SqlEngine.Message((DbException)e) : e.Message);
                WriteDone(m, Done, DoneError, 0, 0);
                Send(m);
                return;
            }
            WriteDone(m, Done, 0, 0, 0);
            Send(m);
        }

        void Begin(MemoryStream m)
        {
            Run("BEGIN IMMEDIATE");
            m_Transaction = Interlocked.Increment(ref s_NextTransaction);
            WriteEnvChange(m, 8, BitConverter.GetBytes(m_Transaction), new byte[0]);
        }

        void Rollback()
        {
            if (m_Transaction == 0 || m_Conn == null) return;
            m_Transaction = 0;
            Run("ROLLBACK");
        }

        void Run(string sql)
        {
            SqlEngine.Run(m_Conn, sql);
        }

        void SendError(string message)
        {
            MemoryStream m = new MemoryStream();
            WriteError(m, message);
            WriteDone(m, Done, DoneError, 0, 0);
            Send(m);
        }

        // ---- parameter values (TYPE_INFO + value) ----

        object ReadValue(byte[] p, ref int pos)
        {
            byte type = p[pos++];
            int len;
            switch (type)
            {
                case 0x26:                                                // INTN
                case 0x6D:                                                // FLTN
                case 0x68:                                                // BITN
                case 0x6F:                                                // DATETIMN
                    pos++;
                    len = p[pos++];
                    int at = pos;
                    pos += len;
                    if (len == 0) return DBNull.Value;
                    if (type == 0x26) return len == 1 ? p[at] : len == 2 ? BitConverter.ToInt16(p, at) : len == 4 ? BitConverter.ToInt32(p, at) : (object)BitConverter.ToInt64(p, at);
                    if (type == 0x6D) return len == 4 ? (double)BitConverter.ToSingle(p, at) : BitConverter.ToDouble(p, at);
                    if (type == 0x68) return p[at] != 0;
                    if (len == 4) return Base.AddDays(BitConverter.ToUInt16(p, at)).AddMinutes(BitConverter.ToUInt16(p, at + 2));
                    return Base.AddDays(BitConverter.ToInt32(p, at)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(p, at + 4) * 10 / 3.0));
                case 0x6A:                                                // DECIMALN
                case 0x6C:                                                // NUMERICN
                    pos++;
                    pos++;
                    int scale = p[pos++];
                    len = p[pos++];
                    if (len == 0) return DBNull.Value;
                    decimal d = 0;
                    for (int i = len - 1; i >= 1; i--) d = d * 256 + p[pos + i];
                    if (p[pos] == 0) d = -d;
                    pos += len;
                    for (int i = 0; i < scale; i++) d /= 10;
                    return d;
                case 0x24:                                                // GUID
                    pos++;
                    len = p[pos++];
                    pos += len;
                    if (len == 0) return DBNull.Value;
                    byte[] g = new byte[16];
                    Array.Copy(p, pos - 16, g, 0, 16);
                    return new Guid(g);
                case 0xE7: case 0xEF:                                     // NVARCHAR, NCHAR
                case 0xA7: case 0xAF:                                     // VARCHAR, CHAR
                case 0xA5: case 0xAD:                                     // VARBINARY, BINARY
                    int max = BitConverter.ToUInt16(p, pos);
                    pos += 2;
                    if (type != 0xA5 && type != 0xAD) pos += 5;           // collation
                    byte[] bytes;
                    if (max == 0xFFFF) bytes = ReadPlp(p, ref pos);
                    else
                    {
                        len = BitConverter.ToUInt16(p, pos);
                        pos += 2;
                        bytes = len == 0xFFFF ? null : Slice(p, ref pos, len);
                    }
                    return Decode(type, bytes);
                case 0x22: case 0x23: case 0x63:                          // IMAGE, TEXT, NTEXT
                    pos += 4;
                    if (type != 0x22) pos += 5;
                    len = BitConverter.ToInt32(p, pos);
                    pos += 4;
                    return Decode(type, len < 0 ? null : Slice(p, ref pos, len));
            }
            // Types that SQL Server accepts as parameters, such as datetime2, date, time, money
            // and xml, are rejected here.
            throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported.");
        }

        object Decode(byte type, byte[] bytes)
        {
            if (bytes == null) return DBNull.Value;
            if (type == 0xE7 || type == 0xEF || type == 0x63) return Encoding.Unicode.GetString(bytes);
            if (type == 0xA7 || type == 0xAF || type == 0x23) return Ansi.GetString(bytes);
            return bytes;
        }

        Encoding Ansi
        {
            get
            {
                if (m_Ansi == null)
                {
                    try { m_Ansi = Encoding.GetEncoding(936); }
                    catch (Exception) { m_Ansi = Encoding.UTF8; }
                }
                return m_Ansi;
            }
        }

        static byte[] Slice(byte[] p, ref int pos, int len)
        {
            byte[] b = new byte[len];
            Array.Copy(p, pos, b, 0, len);
            pos += len;
            return b;
        }

        static byte[] ReadPlp(byte[] p, ref int pos)
        {
            ulong total = BitConverter.ToUInt64(p, pos);
            pos += 8;
            if (total == ulong.MaxValue) return null;
            MemoryStream m = new MemoryStream();
            while (true)
            {
                int chunk = BitConverter.ToInt32(p, pos);
                pos += 4;
                if (chunk == 0) break;
                m.Write(p, pos, chunk);
                pos += chunk;
            }
            return m.ToArray();
        }

        // ---- tokens ----

        void WriteResultSet(MemoryStream m, ResultSet rs)
        {
            m.WriteByte(ColMetadata);
            WriteUShort(m, rs.Names.Length);
            for (int i = 0; i < rs.Names.Length; i++)
            {
                ColType t = rs.Types[i];
                WriteInt(m, 0);                                           // user type
                WriteUShort(m, 0x0009);                                   // nullable, updatable unknown
                // Every string column is announced as nvarchar(max) and every other kind not
                // listed as varbinary(max), whatever type it was declared with; SQL Server reports
                // each column's declared type and length.
                switch (t.Kind)
                {
                    case SqlKind.Int: m.WriteByte(0x26); m.WriteByte((byte)t.Size); break;
                    case SqlKind.Float: m.WriteByte(0x6D); m.WriteByte((byte)t.Size); break;
                    case SqlKind.Bit: m.WriteByte(0x68); m.WriteByte(1); break;
                    case SqlKind.DateTime: m.WriteByte(0x6F); m.WriteByte((byte)t.Size); break;
                    case SqlKind.String: m.WriteByte(0xE7); WriteUShort(m, 0xFFFF); m.Write(Collation, 0, 5); break;   // nvarchar(max)
                    default: m.WriteByte(0xA5); WriteUShort(m, 0xFFFF); break;                                           // varbinary(max)
                }
                WriteBVarChar(m, rs.Names[i]);
            }
            foreach (object[] row in rs.Rows)
            {
                m.WriteByte(Row);
                for (int i = 0; i < row.Length; i++) WriteValue(m, rs.Types[i], row[i]);
            }
        }

        static void WriteValue(MemoryStream m, ColType t, object v)
        {
            bool isNull = v is DBNull;
            if (t.Kind == SqlKind.String || t.Kind == SqlKind.Binary)
            {
                if (isNull) { m.Write(BitConverter.GetBytes(ulong.MaxValue), 0, 8); return; }
                byte[] b = t.Kind == SqlKind.String ? Encoding.Unicode.GetBytes((string)v) : (byte[])v;
                m.Write(BitConverter.GetBytes((ulong)b.Length), 0, 8);
                if (b.Length > 0) { WriteInt(m, b.Length); m.Write(b, 0, b.Length); }
                WriteInt(m, 0);
                return;
            }
            if (isNull) { m.WriteByte(0); return; }
            m.WriteByte((byte)t.Size);
            byte[] data;
            switch (t.Kind)
            {
                case SqlKind.Int:
                    data = BitConverter.GetBytes((long)v);
                    break;
                case SqlKind.Float:
                    data = t.Size == 4 ? BitConverter.GetBytes((float)(double)v) : BitConverter.GetBytes((double)v);
                    break;
                case SqlKind.Bit:
                    data = new byte[] { (byte)((bool)v ? 1 : 0) };
                    break;
                default:
                    DateTime d = (DateTime)v;
                    int days = (d.Date - Base).Days;
                    if (t.Size == 4)
                    {
                        int minutes = (int)Math.Round(d.TimeOfDay.TotalMinutes);
                        if (minutes >= 1440) { days++; minutes -= 1440; }
                        data = new byte[4];
                        Array.Copy(BitConverter.GetBytes((ushort)days), 0, data, 0, 2);
                        Array.Copy(BitConverter.GetBytes((ushort)minutes), 0, data, 2, 2);
                    }
                    else
                    {
                        long ticks = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                        if (ticks >= 300L * 86400) { days++; ticks -= 300L * 86400; }
                        data = new byte[8];
                        Array.Copy(BitConverter.GetBytes(days), 0, data, 0, 4);
                        Array.Copy(BitConverter.GetBytes((uint)ticks), 0, data, 4, 4);
                    }
                    break;
            }
            m.Write(data, 0, t.Size);
        }

        static void WriteDone(MemoryStream m, byte token, ushort status, byte curCmd, long count)
        {
            m.WriteByte(token);
            WriteUShort(m, status);
            WriteUShort(m, curCmd);
            m.Write(BitConverter.GetBytes(count < 0 ? 0 : count), 0, 8);
        }

        static void WriteError(MemoryStream m, string message)
        {
            MemoryStream e = new MemoryStream();
            WriteInt(e, 50000);                                           // number
            e.WriteByte(1);                                               // state
            e.WriteByte(16);                                              // class: an error the user can fix
            WriteUShort(e, message.Length);
            byte[] text = Encoding.Unicode.GetBytes(message);
            e.Write(text, 0, text.Length);
            WriteBVarChar(e, "SqlServerStandIn");
            WriteBVarChar(e, "");
            WriteInt(e, 1);                                               // line
            m.WriteByte(Error);
            WriteUShort(m, (int)e.Length);
            e.WriteTo(m);
        }

        static void WriteEnvChange(MemoryStream m, byte type, string newValue, string oldValue)
        {
            MemoryStream e = new MemoryStream();
            e.WriteByte(type);
            WriteBVarChar(e, newValue);
            WriteBVarChar(e, oldValue);
            m.WriteByte(EnvChange);
            WriteUShort(m, (int)e.Length);
            e.WriteTo(m);
        }

        static void WriteEnvChange(MemoryStream m, byte type, byte[] newValue, byte[] oldValue)
        {
            m.WriteByte(EnvChange);
            WriteUShort(m, 3 + newValue.Length + oldValue.Length);
            m.WriteByte(type);
            m.WriteByte((byte)newValue.Length);
            m.Write(newValue, 0, newValue.Length);
            m.WriteByte((byte)oldValue.Length);
            m.Write(oldValue, 0, oldValue.Length);
        }

        static void WriteBVarChar(MemoryStream m, string s)
        {
            if (s.Length > 255) s = s.Substring(0, 255);
            m.WriteByte((byte)s.Length);
            byte[] b = Encoding.Unicode.GetBytes(s);
            m.Write(b, 0, b.Length);
        }

        static void WriteUShort(MemoryStream m, int v)
        {
            m.WriteByte((byte)v);
            m.WriteByte((byte)(v >> 8));
        }

        static void WriteUShortBE(MemoryStream m, int v)
        {
            m.WriteByte((byte)(v >> 8));
            m.WriteByte((byte)v);
        }

        static void WriteInt(MemoryStream m, int v)
        {
            m.Write(BitConverter.GetBytes(v), 0, 4);
        }
    }
}
