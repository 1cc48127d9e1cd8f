// Stand-in of Microsoft SQL Server for the project's tests and runs: the TDS (MS-TDS 7.2) packet
// layer and the token writer used to answer System.Data.SqlClient.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServer
{
    /// <summary>Reads and writes whole TDS messages (one or more packets of up to PacketSize bytes).</summary>
    sealed class TdsStream
    {
        public const byte SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, Login7 = 16, TransMgr = 14, PreLogin = 18;
        readonly Stream stream;
        public int PacketSize = 4096;
        public byte LastStatus;   // status of the first packet of the last message (0x08/0x10 = reset connection)

        public TdsStream(Stream s) { stream = s; }

        /// <summary>Returns the message type, or -1 when the client closed the connection.</summary>
        public int Read(out byte[] data)
        {
            var ms = new MemoryStream();
            var header = new byte[8];
            int type = -1; bool first = true;
            while (true)
            {
                if (!ReadFully(header, 8)) { data = null; return -1; }
                int len = (header[2] << 8) | header[3];
                if (len < 8) throw new IOException("bad TDS packet length");
                var body = new byte[len - 8];
                if (!ReadFully(body, body.Length)) { data = null; return -1; }
                ms.Write(body, 0, body.Length);
                if (first) { type = header[0]; LastStatus = header[1]; first = false; }
                if ((header[1] & 0x01) != 0) break;
            }
            data = ms.ToArray();
            return type;
        }

        bool ReadFully(byte[] buf, int count)
        {
            int got = 0;
            while (got < count)
            {
                int n = stream.Read(buf, got, count - got);
                if (n <= 0) return false;
                got += n;
            }
            return true;
        }

        public void Write(byte type, byte[] payload)
        {
            int max = PacketSize - 8, offset = 0; byte id = 1;
            do
            {
                int n = Math.Min(max, payload.Length - offset);
                bool last = offset + n >= payload.Length;
                var packet = new byte[n + 8];
                packet[0] = type; packet[1] = (byte)(last ? 1 : 0);
                packet[2] = (byte)((n + 8) >> 8); packet[3] = (byte)(n + 8);
                // Bytes 4 and 5, the SPID, stay zero, whereas SQL Server puts the session's
                // process id there.
                packet[6] = id++;
                Buffer.BlockCopy(payload, offset, packet, 8, n);
                stream.Write(packet, 0, packet.Length);
                offset += n;
            } while (offset < payload.Length);
            stream.Flush();
        }
    }

    /// <summary>Little-endian reader over a received message.</summary>
    sealed class PayloadReader
    {
        public readonly byte[] Data; public int Pos;
        public PayloadReader(byte[] data, int pos = 0) { Data = data; Pos = pos; }
        public bool AtEnd { get { return Pos >= Data.Length; } }
        public byte Byte() { return Data[Pos++]; }
        public ushort UShort() { Pos += 2; return (ushort)(Data[Pos - 2] | (Data[Pos - 1] << 8)); }
        public int Int() { Pos += 4; return BitConverter.ToInt32(Data, Pos - 4); }
        public uint UInt() { Pos += 4; return BitConverter.ToUInt32(Data, Pos - 4); }
        public long Long() { Pos += 8; return BitConverter.ToInt64(Data, Pos - 8); }
        public byte[] Bytes(int n) { var b = new byte[n]; Buffer.BlockCopy(Data, Pos, b, 0, n); Pos += n; return b; }
        public string Unicode(int chars) { Pos += chars * 2; return Encoding.Unicode.GetString(Data, Pos - chars * 2, chars * 2); }
        public string BVarChar() { return Unicode(Byte()); }
        public string UsVarChar() { return Unicode(UShort()); }

        /// <summary>Skips ALL_HEADERS (TDS 7.2+) and returns its transaction descriptor, if any.</summary>
        public long SkipAllHeaders()
        {
            long descriptor = 0;
            int total = BitConverter.ToInt32(Data, Pos);
            if (total < 4 || Pos + total > Data.Length) return 0;
            int end = Pos + total, p = Pos + 4;
            while (p + 6 <= end)
            {
                int len = BitConverter.ToInt32(Data, p); int type = Data[p + 4] | (Data[p + 5] << 8);
                if (type == 2 && len >= 14) descriptor = BitConverter.ToInt64(Data, p + 6);
                if (len <= 0) break;
                p += len;
            }
            Pos = end;
            return descriptor;
        }
    }

    /// <summary>One output column: its TDS type and how its values are written.</summary>
    sealed class TdsColumn
    {
        public string Name;
        public byte Type;      // 0x26 INTN, 0x68 BITN, 0x6D FLTN, 0x6F DATETIMN, 0xE7 NVARCHAR, 0xA5 BIGVARBINARY, 0x24 GUIDN
        public int Size;       // fixed size for the N types; 0xFFFF for PLP (max) types
    }

    /// <summary>Builds the token stream of one reply message.</summary>
    sealed class TokenWriter
    {
        /// <summary>
        /// The same collation is sent for the session and for every nvarchar column, while SQL
        /// Server reports each database's and each column's own collation.
        /// </summary>
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
        public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;
        readonly MemoryStream ms = new MemoryStream();
        readonly BinaryWriter w;
        public TokenWriter() { w = new BinaryWriter(ms, Encoding.Unicode); }
        public byte[] ToArray() { return ms.ToArray(); }
        public bool Empty { get { return ms.Length == 0; } }

        void BVarChar(string s) { s = s ?? ""; if (s.Length > 255) s = s.Substring(0, 255); w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
        void UsVarChar(string s) { s = s ?? ""; w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

        public void Done(byte token, ushort status, ushort curCmd, long count)
        {
            w.Write(token); w.Write(status); w.Write(curCmd); w.Write(count);
        }
        public void Done(ushort status, ushort curCmd = 0, long count = 0) { Done(0xFD, status, curCmd, count); }

        public void Error(int number, byte cls, string message, string server = "SqlServer")
        {
            message = message ?? ""; if (message.Length > 4000) message = message.Substring(0, 4000);
            int len = 4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4;
            // State and line number are always 1 and the procedure name is empty, where SQL Server
            // fills in the real values.
            w.Write((byte)0xAA); w.Write((ushort)len); w.Write(number); w.Write((byte)1); w.Write(cls);
            UsVarChar(message); BVarChar(server); BVarChar(""); w.Write(1);
        }

        public void EnvString(byte type, string newValue, string oldValue)
        {
            w.Write((byte)0xE3); w.Write((ushort)(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2));
            w.Write(type); BVarChar(newValue); BVarChar(oldValue);
        }

        public void EnvCollation()
        {
            w.Write((byte)0xE3); w.Write((ushort)(1 + 1 + 5 + 1)); w.Write((byte)7);
            w.Write((byte)5); w.Write(Collation); w.Write((byte)0);
        }

        /// <summary>Begin (8), commit (9) or rollback (10) transaction, with its 8-byte descriptor.</summary>
        public void EnvTransaction(byte type, long descriptor)
        {
            w.Write((byte)0xE3); w.Write((ushort)11); w.Write(type);
            if (type == 8) { w.Write((byte)8); w.Write(descriptor); w.Write((byte)0); }
            else { w.Write((byte)0); w.Write((byte)8); w.Write(descriptor); }
        }

        public void LoginAck(string program, byte major, byte minor, ushort build)
        {
            w.Write((byte)0xAD); w.Write((ushort)(1 + 4 + 1 + program.Length * 2 + 4));
            // Version 7.2 is sent whatever TDS version the login asked for, whereas SQL Server
            // answers with a version both sides support.
            w.Write((byte)1); w.Write(new byte[] { 0x72, 0x09, 0x00, 0x02 }); // TDS 7.2 (SQL Server 2005+)
            BVarChar(program); w.Write(major); w.Write(minor); w.Write((byte)(build >> 8)); w.Write((byte)build);
        }

        public void ReturnStatus(int value) { w.Write((byte)0x79); w.Write(value); }

        public void ColMetadata(IList<TdsColumn> cols)
        {
            w.Write((byte)0x81); w.Write((ushort)cols.Count);
            foreach (var c in cols)
            {
                // Every column is flagged nullable whatever its real definition, while SQL Server
                // reports each column's own nullability.
                w.Write(0); w.Write((ushort)0x0009); // user type; flags: nullable, updatable unknown
                w.Write(c.Type);
                if (c.Type == 0xE7) { w.Write((ushort)c.Size); w.Write(Collation); }
                else if (c.Type == 0xA5) w.Write((ushort)c.Size);
                else w.Write((byte)c.Size);
                BVarChar(c.Name);
            }
        }

        public void Row(IList<TdsColumn> cols, object[] values)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < cols.Count; i++) Value(cols[i], values[i]);
        }

        void Value(TdsColumn c, object v)
        {
            bool isNull = v == null || v is DBNull;
            bool plp = c.Size == 0xFFFF;
            if (isNull)
            {
                if (plp) w.Write(ulong.MaxValue);
                else if (c.Type == 0xE7 || c.Type == 0xA5) w.Write((ushort)0xFFFF);
                else w.Write((byte)0);
                return;
            }
            switch (c.Type)
            {
                case 0x26:
                    w.Write((byte)c.Size);
                    if (c.Size == 8) w.Write(Convert.ToInt64(v)); else if (c.Size == 4) w.Write(Convert.ToInt32(v));
                    else if (c.Size == 2) w.Write(Convert.ToInt16(v)); else w.Write(Convert.ToByte(v));
                    break;
                case 0x68: w.Write((byte)1); w.Write((byte)(Convert.ToBoolean(v) ? 1 : 0)); break;
                case 0x6D:
                    w.Write((byte)c.Size);
                    if (c.Size == 4) w.Write(Convert.ToSingle(v)); else w.Write(Convert.ToDouble(v));
                    break;
                case 0x6F: w.Write((byte)8); WriteDateTime(w, Convert.ToDateTime(v)); break;
                case 0x24: w.Write((byte)16); w.Write(((Guid)v).ToByteArray()); break;
                default:
                    byte[] bytes = c.Type == 0xA5 ? (byte[])v : Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                    if (plp)
                    {
                        w.Write((ulong)bytes.Length);
                        if (bytes.Length > 0) { w.Write(bytes.Length); w.Write(bytes); }
                        w.Write(0);
                    }
                    else { w.Write((ushort)bytes.Length); w.Write(bytes); }
                    break;
            }
        }

        static readonly DateTime Epoch = new DateTime(1900, 1, 1);

        /// <summary>DATETIME: days since 1900-01-01, then 1/300 seconds since midnight.</summary>
        public static void WriteDateTime(BinaryWriter w, DateTime d)
        {
            int days = (int)(d.Date - Epoch).TotalDays;
            long ticks = (long)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
            if (ticks >= 300L * 86400) { days++; ticks = 0; }
            w.Write(days); w.Write((uint)ticks);
        }

        public static DateTime ReadDateTime(int days, uint ticks)
        {
            return Epoch.AddDays(days).AddMilliseconds(Math.Round(ticks / 0.3));
        }
    }
}
