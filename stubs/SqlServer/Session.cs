// Stand-in of Microsoft SQL Server for the project's tests and runs: one client connection — login,
// SQL batches, sp_executesql, transactions — each statement handed on to PostgreSQL through Npgsql.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SqlServer
{
    sealed class Param
    {
        public string Name; public object Value; public NpgsqlDbType Type;
    }

    sealed class Session
    {
        static readonly object installLock = new object();
        static bool installed;
        static long nextDescriptor = 1;
        static readonly Dictionary<string, int> ErrorNumbers = new Dictionary<string, int> {
            { "42P01", 208 }, { "42703", 207 }, { "42601", 102 }, { "42883", 195 }, { "23505", 2627 }, { "23503", 547 }, { "23502", 515 },
            { "42P07", 2714 }, { "42710", 2714 }, { "42P06", 1801 }, { "3F000", 2760 }, { "22P02", 245 }, { "22001", 8152 },
            { "40001", 1205 }, { "40P01", 1205 }, { "42804", 206 }, { "22012", 8134 }, { "42702", 209 } };

        readonly TcpClient client;
        TdsStream tds;
        NpgsqlConnection pg;
        string database = "master", schema = "public", loginDatabase = "master";
        bool inTran; long descriptor;
        readonly bool trace = Environment.GetEnvironmentVariable("SQLSERVER_TRACE") == "1";

        public Session(TcpClient c) { client = c; }

        public void Run()
        {
            try
            {
                tds = new TdsStream(client.GetStream());
                if (!Login()) return;
                while (true)
                {
                    byte[] data;
                    int type = tds.Read(out data);
                    if (type < 0) break;
                    // Both reset flags, 0x08 and 0x10, roll back an open transaction here, while
                    // in SQL Server the 0x10 variant resets the connection but keeps its
                    // transaction open.
                    if ((tds.LastStatus & 0x18) != 0) ResetConnection();
                    var w = new TokenWriter();
                    if (type == TdsStream.SqlBatch)
                    {
                        var r = new PayloadReader(data); r.SkipAllHeaders();
                        Run(r.Unicode((data.Length - r.Pos) / 2), new List<Param>(), w, false);
                    }
                    else if (type == TdsStream.Rpc) Rpc(data, w);
                    else if (type == TdsStream.TransMgr) Transaction(data, w);
                    else if (type == TdsStream.Attention) w.Done(TokenWriter.DoneAttn);
                    else { w.Error(40000, 20, "Unsupported TDS packet type " + type); w.Done(TokenWriter.DoneError); }
                    tds.Write(TdsStream.Reply, w.ToArray());
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine("session ended: " + e); }
            finally
            {
                if (pg != null) pg.Dispose();
                client.Close();
            }
        }

        // ---------------------------------------------------------------- login

        bool Login()
        {
            byte[] data;
            int type = tds.Read(out data);
            if (type == TdsStream.PreLogin)
            {
                // VERSION, ENCRYPTION = NOT_SUP (never TLS), INSTOPT = 0, MARS = 0, terminator
                var reply = new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF,
                                         10, 50, 0x06, 0x40, 0, 0, 2, 0, 0 };
                tds.Write(TdsStream.Reply, reply);
                type = tds.Read(out data);
            }
            if (type != TdsStream.Login7) return false;
            int packetSize = BitConverter.ToInt32(data, 8);
            Func<int, string> field = at => Encoding.Unicode.GetString(data, BitConverter.ToUInt16(data, at), BitConverter.ToUInt16(data, at + 2) * 2);
            string user = field(40), db = field(68);
            var pwd = new byte[BitConverter.ToUInt16(data, 46) * 2];
            Buffer.BlockCopy(data, BitConverter.ToUInt16(data, 44), pwd, 0, pwd.Length);
            for (int i = 0; i < pwd.Length; i++) { int b = pwd[i] ^ 0xA5; pwd[i] = (byte)(((b & 0x0F) << 4) | (b >> 4)); }
            string password = Encoding.Unicode.GetString(pwd);
            bool sspi = (data[25] & 0x80) != 0;
            var w = new TokenWriter();
            string reason = null;
            if (sspi) reason = "Windows logins are not accepted by this stand-in; use SQL authentication.";
            else
            {
                try
                {
                    // The login name and password are passed straight through as PostgreSQL
                    // credentials, so the accepted logins are whatever roles PostgreSQL knows
                    // rather than SQL Server logins.
                    var csb = new NpgsqlConnectionStringBuilder(Program.PostgreSQL) { Username = user, Password = password };
                    pg = new NpgsqlConnection(csb.ToString());
                    pg.Open();
                }
                catch (PostgresException e) when (e.SqlState == "28P01" || e.SqlState == "28000") { reason = ""; }
                catch (Exception e) { reason = "PostgreSQL refused the connection: " + e.Message; }
            }
            if (reason != null)
            {
                w.Error(18456, 14, "Login failed for user '" + user + "'.");
                if (reason != "") w.Error(18456, 14, reason);
                w.Done(TokenWriter.DoneError);
                tds.Write(TdsStream.Reply, w.ToArray());
                return false;
            }
            Install();
            var off = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            Exec(string.Format("set time zone interval '{0}{1:hh\\:mm}' hour to minute", off < TimeSpan.Zero ? "-" : "+", off));
            if (string.IsNullOrEmpty(db)) db = "master";
            if (!UseDatabase(db, null))
            {
                w.Error(4060, 11, "Cannot open database \"" + db + "\" requested by the login. The login failed.");
                w.Error(18456, 14, "Login failed for user '" + user + "'.");
                w.Done(TokenWriter.DoneError);
                tds.Write(TdsStream.Reply, w.ToArray());
                return false;
            }
            loginDatabase = database;
            if (packetSize < 512 || packetSize > 32767) packetSize = 4096;
            w.EnvString(1, database, "master");
            w.EnvCollation();
            w.EnvString(4, packetSize.ToString(), "4096");
            // The reported product version is fixed at 10.50 build 1600, whatever the client asked
            // for.
            w.LoginAck("Microsoft SQL Server", 10, 50, 1600);
            w.Done(0);
            tds.Write(TdsStream.Reply, w.ToArray());
            tds.PacketSize = packetSize;
            return true;
        }

        void Install()
        {
            lock (installLock)
            {
                if (installed) return;
                try
                {
                    Exec("begin; select pg_advisory_xact_lock(14330); " + Catalog.Install + " commit;");
                    installed = true;
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("could not install the sqlsrv catalog schema: " + e.Message);
                    try { Exec("rollback"); } catch { }
                }
            }
        }

        /// <summary>
        /// Only the transaction and the current database are reset, while SQL Server's connection
        /// reset also clears session settings and temporary tables.
        /// </summary>
        void ResetConnection()
        {
            if (inTran) { try { Exec("rollback"); } catch { } inTran = false; }
            if (database != loginDatabase) UseDatabase(loginDatabase, null);
        }

        /// <summary>USE db: a SQL Server database is a PostgreSQL schema; master is public.</summary>
        bool UseDatabase(string name, TokenWriter w)
        {
            string s = name.ToLowerInvariant() == "master" ? "public" : name.ToLowerInvariant();
            using (var c = Cmd("select count(*) from pg_namespace where nspname = @n"))
            {
                c.Parameters.AddWithValue("n", s);
                if (Convert.ToInt32(c.ExecuteScalar()) == 0) return false;
            }
            string old = database;
            schema = s; database = name;
            ApplySearchPath();
            if (w != null) w.EnvString(1, database, old);
            return true;
        }

        void ApplySearchPath() { Exec("set search_path to \"" + schema.Replace("\"", "\"\"") + "\", sqlsrv"); }

        NpgsqlCommand Cmd(string sql) { return new NpgsqlCommand(sql, pg) { CommandTimeout = 0 }; }
        void Exec(string sql) { using (var c = Cmd(sql)) c.ExecuteNonQuery(); }

        // ---------------------------------------------------------------- statements

        void Run(string sql, List<Param> ps, TokenWriter w, bool rpc)
        {
            byte doneToken = rpc ? (byte)0xFF : (byte)0xFD;
            ushort final = 0;
            List<Stmt> stmts = null;
            try { stmts = Rewriter.Translate(sql); }
            catch (Exception e) { w.Error(102, 15, "Incorrect syntax (not supported by the SQL Server stand-in): " + e.Message); final = TokenWriter.DoneError; }
            if (trace) Console.Error.WriteLine("<< " + sql.Replace("\n", " ") + (stmts == null ? "" : string.Concat(stmts.Select(s => "\n   >> " + (s.Sql ?? "use " + s.UseDb)))));
            foreach (var st in stmts ?? new List<Stmt>())
            {
                if (st.UseDb != null)
                {
                    if (UseDatabase(st.UseDb, w)) continue;
                    w.Error(911, 16, "Database '" + st.UseDb + "' does not exist. Make sure that the name is entered correctly.");
                    final = TokenWriter.DoneError; break;
                }
                try { Execute(st, ps, w, doneToken); }
                catch (PostgresException e)
                {
                    int number;
                    // Any PostgreSQL state missing from the table is reported as number 50000
                    // instead of the specific number SQL Server would raise.
                    if (!ErrorNumbers.TryGetValue(e.SqlState, out number)) number = 50000;
                    if (trace) Console.Error.WriteLine("!! " + e.SqlState + " " + e.MessageText);
                    w.Error(number, (byte)(number == 1205 ? 13 : 16), e.MessageText + (string.IsNullOrEmpty(e.Detail) ? "" : " " + e.Detail));
                    final = TokenWriter.DoneError; break;
                }
            }
            if (rpc) { w.ReturnStatus(final == 0 ? 0 : -6); w.Done(0xFE, final, 0, 0); }
            else w.Done(final);
        }

        void Execute(Stmt st, List<Param> ps, TokenWriter w, byte doneToken)
        {
            if (inTran) Exec("savepoint sqlsrv_statement");
            try
            {
                if (st.Names.Count > 0)
                    using (var c = Cmd("insert into sqlsrv.names (lname, name) select lower(x), x from unnest(@n) x on conflict (lname) do update set name = excluded.name"))
                    {
                        c.Parameters.AddWithValue("n", st.Names.GroupBy(x => x.ToLowerInvariant()).Select(g => g.Last()).ToArray());
                        c.ExecuteNonQuery();
                    }
                using (var c = Cmd(st.Sql))
                {
                    foreach (var p in ps)
                        if (Regex.IsMatch(st.Sql, Regex.Escape(p.Name) + "(?![A-Za-z0-9_#$@])", RegexOptions.IgnoreCase))
                            c.Parameters.Add(new NpgsqlParameter(p.Name.TrimStart('@'), p.Type) { Value = p.Value });
                    using (var rd = c.ExecuteReader())
                    {
                        int k = 0;
                        do
                        {
                            if (rd.FieldCount > 0) WriteResult(rd, w, doneToken);
                            else
                            {
                                var s = rd.Statements.Count > k ? rd.Statements[k] : null;
                                ushort cmd = s == null ? (ushort)0 : s.StatementType == StatementType.Insert ? TokenWriter.CmdInsert
                                    : s.StatementType == StatementType.Update ? TokenWriter.CmdUpdate : s.StatementType == StatementType.Delete ? TokenWriter.CmdDelete : (ushort)0;
                                if (cmd != 0) w.Done(doneToken, TokenWriter.DoneMore | TokenWriter.DoneCount, cmd, (long)s.Rows);
                                else w.Done(doneToken, TokenWriter.DoneMore, 0, 0);
                            }
                            k++;
                        } while (rd.NextResult());
                    }
                }
                if (inTran) Exec("release savepoint sqlsrv_statement");
            }
            catch (PostgresException)
            {
                // As in SQL Server, a failed statement does not abort the client's transaction.
                if (inTran) { Exec("rollback to savepoint sqlsrv_statement"); Exec("release savepoint sqlsrv_statement"); ApplySearchPath(); }
                throw;
            }
        }

        void WriteResult(NpgsqlDataReader rd, TokenWriter w, byte doneToken)
        {
            int n = rd.FieldCount;
            var cols = new TdsColumn[n];
            for (int i = 0; i < n; i++)
            {
                string name = rd.GetName(i);
                var c = cols[i] = new TdsColumn { Name = name == "?column?" ? "" : name, Type = 0xE7, Size = 8000 };
                switch (rd.GetDataTypeOID(i))
                {
                    case 16: c.Type = 0x68; c.Size = 1; break;
                    case 21: c.Type = 0x26; c.Size = 2; break;
                    case 23: c.Type = 0x26; c.Size = 4; break;
                    case 20: case 26: c.Type = 0x26; c.Size = 8; break;
                    case 700: c.Type = 0x6D; c.Size = 4; break;
                    // numeric (1700) and money (790) columns are sent as 8-byte floats, so values
                    // beyond about 15 significant digits lose precision, while SQL Server sends
                    // decimal and money values exactly.
                    case 701: case 1700: case 790: c.Type = 0x6D; c.Size = 8; break;
                    // Date, timestamp and timestamptz columns all go out as datetime, so their
                    // values are kept only to 1/300 of a second.
                    case 1082: case 1114: case 1184: c.Type = 0x6F; c.Size = 8; break;
                    case 17: c.Type = 0xA5; c.Size = 0xFFFF; break;
                    case 2950: c.Type = 0x24; c.Size = 16; break;
                }
            }
            var rows = new List<object[]>();
            while (rd.Read())
            {
                var values = new object[n];
                for (int i = 0; i < n; i++)
                {
                    if (rd.IsDBNull(i)) { values[i] = DBNull.Value; continue; }
                    object v = rd.GetValue(i);
                    // Any type not matched above is sent as nvarchar text in its invariant-culture
                    // form. Rows are buffered before the metadata is written, so a single value
                    // longer than 4000 characters can still switch the column to nvarchar(max).
                    if (cols[i].Type == 0xE7)
                    {
                        string s = Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
                        if (s.Length > 4000) cols[i].Size = 0xFFFF;
                        v = s;
                    }
                    values[i] = v;
                }
                rows.Add(values);
            }
            w.ColMetadata(cols);
            foreach (var row in rows) w.Row(cols, row);
            w.Done(doneToken, TokenWriter.DoneMore | TokenWriter.DoneCount, TokenWriter.CmdSelect, rows.Count);
        }

        // ---------------------------------------------------------------- RPC (sp_executesql)

        void Rpc(byte[] data, TokenWriter w)
        {
            var r = new PayloadReader(data);
            r.SkipAllHeaders();
            while (!r.AtEnd)
            {
                int len = r.UShort();
                // A procedure sent by id runs only when the id is 10. SQL Server also accepts
                // other ids, such as those of sp_prepare and sp_execute.
                string proc = len == 0xFFFF ? (r.UShort() == 10 ? "sp_executesql" : "(procedure id)") : r.Unicode(len);
                r.UShort(); // option flags
                var ps = new List<Param>();
                string error = null;
                try
                {
                    while (!r.AtEnd && r.Data[r.Pos] != 0x80 && r.Data[r.Pos] != 0xFF) ps.Add(ReadParam(r));
                }
                catch (NotSupportedException e) { error = e.Message; r.Pos = r.Data.Length; }
                if (!r.AtEnd) r.Pos++;
                if (error != null) { w.Error(8016, 16, error); w.Done(0xFE, TokenWriter.DoneError, 0, 0); continue; }
                if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || ps.Count == 0 || !(ps[0].Value is string))
                {
                    w.Error(2812, 16, "Could not find stored procedure '" + proc + "'.");
                    w.Done(0xFE, TokenWriter.DoneError, 0, 0);
                    continue;
                }
                // The second parameter, the declaration list, is skipped. Parameter types
                // therefore come only from the TDS type info, never from the SQL types the client
                // declared.
                Run((string)ps[0].Value, ps.Skip(2).ToList(), w, true);
            }
        }

        static Param ReadParam(PayloadReader r)
        {
            var p = new Param { Name = r.BVarChar() };
            r.Byte(); // status flags (output parameters are not returned)
            byte type = r.Byte();
            int len;
            switch (type)
            {
                case 0x1F: p.Type = NpgsqlDbType.Unknown; break;
                case 0x30: p.Type = NpgsqlDbType.Smallint; p.Value = (short)r.Byte(); break;
                case 0x32: p.Type = NpgsqlDbType.Boolean; p.Value = r.Byte() != 0; break;
                case 0x34: p.Type = NpgsqlDbType.Smallint; p.Value = (short)r.UShort(); break;
                case 0x38: p.Type = NpgsqlDbType.Integer; p.Value = r.Int(); break;
                case 0x7F: p.Type = NpgsqlDbType.Bigint; p.Value = r.Long(); break;
                case 0x3B: p.Type = NpgsqlDbType.Real; p.Value = BitConverter.ToSingle(r.Bytes(4), 0); break;
                case 0x3E: p.Type = NpgsqlDbType.Double; p.Value = BitConverter.ToDouble(r.Bytes(8), 0); break;
                case 0x3D: p.Type = NpgsqlDbType.Timestamp; p.Value = FixedValue(0x6F, 8, r); break;
                case 0x3A: p.Type = NpgsqlDbType.Timestamp; p.Value = FixedValue(0x6F, 4, r); break;
                case 0x3C: p.Type = NpgsqlDbType.Numeric; p.Value = FixedValue(0x6E, 8, r); break;
                case 0x7A: p.Type = NpgsqlDbType.Numeric; p.Value = FixedValue(0x6E, 4, r); break;
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: case 0x24:
                    {
                        int max = r.Byte(); len = r.Byte();
                        p.Type = type == 0x68 ? NpgsqlDbType.Boolean : type == 0x6F ? NpgsqlDbType.Timestamp : type == 0x6E ? NpgsqlDbType.Numeric
                            : type == 0x24 ? NpgsqlDbType.Uuid : type == 0x6D ? (max == 4 ? NpgsqlDbType.Real : NpgsqlDbType.Double)
                            : max == 8 ? NpgsqlDbType.Bigint : max == 4 ? NpgsqlDbType.Integer : NpgsqlDbType.Smallint;
                        if (len > 0) p.Value = FixedValue(type, len, r);
                        break;
                    }
                case 0x6A: case 0x6C:
                    {
                        r.Byte(); r.Byte(); byte scale = r.Byte(); len = r.Byte();
                        p.Type = NpgsqlDbType.Numeric;
                        if (len > 0)
                        {
                            bool positive = r.Byte() == 1;
                            var m = new byte[16]; Buffer.BlockCopy(r.Data, r.Pos, m, 0, len - 1); r.Pos += len - 1;
                            p.Value = new decimal(BitConverter.ToInt32(m, 0), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), !positive, scale);
                        }
                        break;
                    }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
                    {
                        int max = r.UShort();
                        bool text = type != 0xA5 && type != 0xAD;
                        // The 5 collation bytes are skipped, so narrow text is always decoded as
                        // code page 1252 whatever collation the client sent.
                        if (text) r.Bytes(5);
                        byte[] bytes = max == 0xFFFF ? ReadPlp(r) : ReadBytes(r, r.UShort(), 0xFFFF);
                        // Text parameters go to PostgreSQL untyped, so it infers their type from
                        // where they are used.
                        p.Type = text ? NpgsqlDbType.Unknown : NpgsqlDbType.Bytea;
                        p.Value = bytes == null ? null : !text ? (object)bytes : Decode(type, bytes);
                        break;
                    }
                case 0x23: case 0x63: case 0x22:
                    {
                        r.Int();
                        if (type != 0x22) r.Bytes(5);
                        byte[] bytes = ReadBytes(r, r.Int(), -1);
                        p.Type = type == 0x22 ? NpgsqlDbType.Bytea : NpgsqlDbType.Unknown;
                        p.Value = bytes == null ? null : type == 0x22 ? (object)bytes : Decode(type, bytes);
                        break;
                    }
                default: throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " of " + p.Name + " is not supported by the SQL Server stand-in.");
            }
            if (p.Value == null) p.Value = DBNull.Value;
            return p;
        }

        static object FixedValue(byte type, int len, PayloadReader r)
        {
            switch (type)
            {
                case 0x26: return len == 1 ? (object)(short)r.Byte() : len == 2 ? (object)(short)r.UShort() : len == 4 ? (object)r.Int() : r.Long();
                case 0x68: return r.Byte() != 0;
                case 0x6D: return len == 4 ? (object)BitConverter.ToSingle(r.Bytes(4), 0) : BitConverter.ToDouble(r.Bytes(8), 0);
                case 0x6F: return len == 4 ? new DateTime(1900, 1, 1).AddDays(r.UShort()).AddMinutes(r.UShort()) : TokenWriter.ReadDateTime(r.Int(), r.UInt());
                case 0x6E:
                    if (len == 4) return r.Int() / 10000m;
                    long hi = r.Int(); uint lo = r.UInt();
                    return ((hi << 32) | lo) / 10000m;
                default: return new Guid(r.Bytes(16));
            }
        }

        static byte[] ReadBytes(PayloadReader r, int len, int nullLength)
        {
            if (len == nullLength) return null;
            return r.Bytes(len);
        }

        static byte[] ReadPlp(PayloadReader r)
        {
            long total = r.Long();
            if (total == -1) return null;
            var ms = new MemoryStream();
            while (true)
            {
                int chunk = r.Int();
                if (chunk == 0) break;
                ms.Write(r.Data, r.Pos, chunk); r.Pos += chunk;
            }
            return ms.ToArray();
        }

        static string Decode(byte type, byte[] bytes)
        {
            if (type == 0xE7 || type == 0xEF || type == 0x63) return Encoding.Unicode.GetString(bytes);
            try { return Encoding.GetEncoding(1252).GetString(bytes); }
            catch (Exception) { return Encoding.GetEncoding(28591).GetString(bytes); }
        }

        // ---------------------------------------------------------------- transaction manager requests

        void Transaction(byte[] data, TokenWriter w)
        {
            var r = new PayloadReader(data);
            r.SkipAllHeaders();
            int request = r.UShort();
            try
            {
                switch (request)
                {
                    case 5: // TM_BEGIN_XACT
                        Begin(r.Byte(), w);
                        break;
                    case 7: // TM_COMMIT_XACT
                    case 8: // TM_ROLLBACK_XACT
                        {
                            string name = r.AtEnd ? "" : r.BVarChar();
                            bool beginNew = !r.AtEnd && r.Byte() == 1;
                            if (request == 8 && name != "" && inTran)
                            {
                                Exec("rollback to savepoint \"" + name.Replace("\"", "\"\"") + "\"");
                                ApplySearchPath();
                                break;
                            }
                            if (inTran)
                            {
                                inTran = false;
                                try { Exec(request == 7 ? "commit" : "rollback"); }
                                catch (PostgresException) { w.EnvTransaction(10, descriptor); ApplySearchPath(); throw; }
                                if (request == 8) ApplySearchPath();
                                w.EnvTransaction((byte)(request == 7 ? 9 : 10), descriptor);
                            }
                            if (beginNew) { byte iso = r.Byte(); Begin(iso, w); }
                            break;
                        }
                    case 9: // TM_SAVE_XACT
                        Exec("savepoint \"" + r.BVarChar().Replace("\"", "\"\"") + "\"");
                        break;
                    default:
                        w.Error(40000, 16, "Transaction manager request " + request + " is not supported by the SQL Server stand-in.");
                        w.Done(TokenWriter.DoneError);
                        return;
                }
                w.Done(0);
            }
            catch (PostgresException e)
            {
                int number;
                if (!ErrorNumbers.TryGetValue(e.SqlState, out number)) number = 50000;
                w.Error(number, 16, e.MessageText);
                w.Done(TokenWriter.DoneError);
            }
        }

        void Begin(byte isolation, TokenWriter w)
        {
            if (!inTran)
            {
                string level = isolation == 1 ? " isolation level read uncommitted" : isolation == 2 ? " isolation level read committed"
                    : isolation == 3 || isolation == 5 ? " isolation level repeatable read" : isolation == 4 ? " isolation level serializable" : "";
                Exec("begin" + level);
                inTran = true;
                descriptor = System.Threading.Interlocked.Increment(ref nextDescriptor);
            }
            w.EnvTransaction(8, descriptor);
        }
    }
}
