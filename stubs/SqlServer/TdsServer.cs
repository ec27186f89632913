// Stand-in for a SQL Server host, not SQL Server: a small server that speaks the part of SQL Server's
// wire protocol (TDS 7.4) that SqlClient uses to log in and to run a batch. Pre-login is answered with
// encryption not supported; the login opens the database NAME it names as the SQLite file NAME.db in
// the folder that DATABOY_STANDIN_DATA names, and fails when there is none. A batch runs on SQLite and
// is answered with column metadata, rows and a done token with the row count, or an error token. The
// information_schema, sys* and sys.* catalogs are answered from SQLite's catalog, and the procedures
// and functions that a user creates are kept (StandInCatalog.KeepProcedure). Logins and passwords
// are taken as given; Windows authentication is not supported.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace DataBoy.StandIn
{
    public class TdsServer
    {
        private const byte SqlBatchPacket = 0x01, ReplyPacket = 0x04, AttentionPacket = 0x06, LoginPacket = 0x10, PreLoginPacket = 0x12;
        private const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        private const int PacketSize = 4096;
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private const string CatalogViews = @"
create temp view information_schema_tables as
    select name as table_name, case type when 'table' then 'BASE TABLE' else 'VIEW' end collate nocase as table_type from stub_objects;
create temp view information_schema_views as select name as table_name from stub_objects where type = 'view';
create temp view information_schema_routines as select name as routine_name, type as routine_type from stub_procedure_names;
create temp view information_schema_columns as
    select table_name, column_name, position as ordinal_position, data_type, size as character_maximum_length,
        case when not_null then 'NO' else 'YES' end as is_nullable
    from stub_columns;
create temp view sysobjects as select id, name, case type when 'table' then 'U' else 'V' end as xtype from stub_objects;
create temp view sysindexes as
    select id, index_id as indid, index_name as name,
        (case when is_unique then 2 else 0 end) | (case when index_id = 1 then 16 else 0 end) | (case when is_primary then 2048 else 0 end) as status
    from stub_indexes;
create temp view sysindexkeys as select id, index_id as indid, column_id as colid, position as keyno from stub_index_columns;
create temp view syscolumns as select id, position as colid, column_name as name from stub_columns;
create temp view sys_tables as select id as object_id, name from stub_objects where type = 'table';
create temp view sys_indexes as
    select id as object_id, index_id, index_name as name, case when index_id = 1 then 1 else 2 end as type,
        is_primary as is_primary_key, is_unique
    from stub_indexes;
create temp view sys_index_columns as
    select id as object_id, index_id, column_id, position as key_ordinal, 0 as is_included_column from stub_index_columns;
create temp view sys_columns as select id as object_id, position as column_id, column_name as name from stub_columns;
";
        private const string CatalogSchemas = "information_schema|sys";

        private readonly TcpListener _listener;

        public TdsServer(int port)
        {
            // Listens on the loopback address only, so clients on other machines cannot connect,
            // unlike SQL Server, which listens on the addresses it is configured for.
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        public static void Main(string[] args)
        {
            TdsServer server = new TdsServer(args.Length > 0 ? int.Parse(args[0]) : 1433);
            server.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:{0}, databases in {1}", server.Port, Path.GetFullPath(StandInCatalog.Folder));
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            _listener.Start();
            Thread thread = new Thread(Accept);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client = _listener.AcceptTcpClient();
                Thread thread = new Thread(Serve);
                thread.IsBackground = true;
                thread.Start(client);
            }
        }

        private static void Serve(object state)
        {
            SqliteConnection db = null;
            using (TcpClient client = (TcpClient)state)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    byte type;
                    byte[] message;
                    while (ReadMessage(stream, out type, out message))
                    {
                        if (type == PreLoginPacket)
                        {
                            Send(stream, PreLoginReply());
                        }
                        else if (type == LoginPacket)
                        {
                            db = Login(stream, message);
                            if (db == null)
                            {
                                return;
                            }
                        }
                        else if (type == SqlBatchPacket && db != null)
                        {
                            Send(stream, Batch(db, message));
                        }
                        else if (type == AttentionPacket)
                        {
                            // This thread handles one message at a time, so an attention is read
                            // only after the batch before it has been answered, and it stops
                            // nothing. SQL Server cancels the running batch before it acknowledges
                            // the attention.
                            TokenWriter reply = new TokenWriter();
                            reply.Done(DoneAttention, 0);
                            Send(stream, reply.ToArray());
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                catch (IOException)
                {
                }
                finally
                {
                    if (db != null)
                    {
                        db.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Reads the packets of one message; false when the client has closed the connection.
        /// </summary>
        private static bool ReadMessage(Stream stream, out byte type, out byte[] message)
        {
            MemoryStream body = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            message = null;
            while (true)
            {
                if (!ReadFully(stream, header, 8))
                {
                    return false;
                }
                type = header[0];
                byte[] payload = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(stream, payload, payload.Length))
                {
                    return false;
                }
                body.Write(payload, 0, payload.Length);
                if ((header[1] & 0x01) != 0)
                {
                    message = body.ToArray();
                    return true;
                }
            }
        }

        private static bool ReadFully(Stream stream, byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }

        /// <summary>
        /// Sends a reply message in packets of at most PacketSize bytes.
        /// </summary>
        private static void Send(Stream stream, byte[] payload)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int length = Math.Min(PacketSize - 8, payload.Length - offset);
                bool last = offset + length == payload.Length;
                byte[] packet = new byte[length + 8];
                packet[0] = ReplyPacket;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)(packet.Length >> 8);
                packet[3] = (byte)packet.Length;
                packet[6] = packetId++;
                Buffer.BlockCopy(payload, offset, packet, 8, length);
                stream.Write(packet, 0, packet.Length);
                offset += length;
            } while (offset < payload.Length);
        }

        /// <summary>
        /// Options VERSION, ENCRYPTION (not supported), INSTOPT (no instance error) and MARS (off).
        /// </summary>
        private static byte[] PreLoginReply()
        {
            byte[][] options = { new byte[] { 10, 0, 0, 0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0x00 }, new byte[] { 0x00 } };
            byte[] tokens = { 0x00, 0x01, 0x02, 0x04 };
            MemoryStream reply = new MemoryStream();
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                reply.Write(new byte[] { tokens[i], (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length }, 0, 5);
                offset += options[i].Length;
            }
            reply.WriteByte(0xFF);
            foreach (byte[] option in options)
            {
                reply.Write(option, 0, option.Length);
            }
            return reply.ToArray();
        }

        /// <summary>
        /// Opens the database that the login names; on failure sends the error and returns null.
        /// </summary>
        private static SqliteConnection Login(Stream stream, byte[] login)
        {
            string database = Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, 68), BitConverter.ToUInt16(login, 70) * 2);
            TokenWriter reply = new TokenWriter();
            SqliteConnection db = null;
            try
            {
                // An empty database name fails the login, unlike SQL Server, which then opens the
                // login's default database.
                if (database.Length > 0)
                {
                    db = StandInCatalog.Open(StandInCatalog.PathOf(database), CatalogViews);
                }
            }
            catch (Exception)
            {
                db = null;
            }
            if (db == null)
            {
                reply.Error(4060, 11, string.Format("Cannot open database \"{0}\" requested by the login. The login failed.", database));
                reply.Done(DoneError, 0);
                Send(stream, reply.ToArray());
                return null;
            }

            reply.EnvChange(1, database, "master");
            reply.EnvChangeCollation();
            reply.EnvChange(4, PacketSize.ToString(CultureInfo.InvariantCulture), PacketSize.ToString(CultureInfo.InvariantCulture));
            reply.LoginAck();
            reply.Done(0, 0);
            Send(stream, reply.ToArray());
            return db;
        }

        /// <summary>
        /// Runs a batch: each result set becomes column metadata, rows and a done token with its row
        /// count; a batch without results gets one done token, with the rows it changed where it is an
        /// insert, update or delete.
        /// </summary>
        private static byte[] Batch(SqliteConnection db, byte[] batch)
        {
            int headers = BitConverter.ToInt32(batch, 0);
            string sql = Encoding.Unicode.GetString(batch, headers, batch.Length - headers);
            TokenWriter reply = new TokenWriter();
            try
            {
                // A create procedure or function statement is only recorded as a name and a type,
                // and its body is neither checked nor stored as SQL Server would do. A drop of an
                // unknown procedure comes back as an error token.
                if (StandInCatalog.KeepProcedure(db, sql, @"create\s+(?<type>procedure|function)"))
                {
                    reply.Done(0, 0);
                    return reply.ToArray();
                }
                List<Result> results = new List<Result>();
                int affected;
                using (SqliteCommand command = db.CreateCommand())
                {
                    // Only the information_schema and sys prefixes are rewritten. Another schema
                    // prefix, such as dbo., reaches SQLite unchanged, where SQL Server would
                    // resolve it as a schema.
                    command.CommandText = StandInCatalog.Rewrite(sql, CatalogSchemas);
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        do
                        {
                            if (reader.FieldCount > 0)
                            {
                                results.Add(Result.Read(reader));
                            }
                        } while (reader.NextResult());
                        affected = reader.RecordsAffected;
                    }
                }
                if (results.Count == 0)
                {
                    // A count only for a change of rows, as SQL Server sends: SQLite's count stays
                    // the last change's through a statement such as create table.
                    bool changes = Regex.IsMatch(sql, @"^\s*(insert|update|delete)\s", RegexOptions.IgnoreCase);
                    reply.Done(changes ? DoneCount : (ushort)0, affected);
                }
                for (int i = 0; i < results.Count; i++)
                {
                    results[i].Write(reply);
                    reply.Done((ushort)(DoneCount | (i < results.Count - 1 ? DoneMore : 0)), results[i].Rows.Count);
                }
            }
            catch (SqliteException e)
            {
                reply = new TokenWriter();
                // Every SQLite error becomes error 50000 of severity 16 and carries only the last
                // line of SQLite's message, where SQL Server sends its own number and severity for
                // each error.
                reply.Error(50000, 16, e.Message.Substring(e.Message.LastIndexOf('\n') + 1));
                reply.Done(DoneError, 0);
            }
            return reply.ToArray();
        }

        /// <summary>
        /// One result set. Each column's type follows its values: integers as bigint, numbers as
        /// float, bytes as varbinary(max), anything else as nvarchar(max).
        /// </summary>
        private class Result
        {
            public string[] Names;
            public Type[] Types;
            public List<object[]> Rows = new List<object[]>();

            public static Result Read(SqliteDataReader reader)
            {
                Result result = new Result();
                result.Names = new string[reader.FieldCount];
                result.Types = new Type[reader.FieldCount];
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    result.Names[i] = reader.GetName(i);
                }
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    result.Rows.Add(row);
                }
                for (int i = 0; i < result.Types.Length; i++)
                {
                    Type type = null;
                    foreach (object[] row in result.Rows)
                    {
                        // Types come from the values, not from declared column types as SQL Server
                        // sends them. Values 1 and 2.5 give float, and 1 and "a" give
                        // nvarchar(max). A column holding only nulls, or a result with no rows,
                        // gives nvarchar(max).
                        Type valueType = row[i] is int ? typeof(long) : row[i].GetType();
                        if (row[i] is DBNull || type == valueType)
                        {
                            continue;
                        }
                        bool numbers = (type == typeof(long) || type == typeof(double)) && (valueType == typeof(long) || valueType == typeof(double));
                        type = type == null ? valueType : (numbers ? typeof(double) : typeof(string));
                    }
                    result.Types[i] = type == typeof(long) || type == typeof(double) || type == typeof(byte[]) ? type : typeof(string);
                }
                return result;
            }

            public void Write(TokenWriter writer)
            {
                writer.ColumnMetadata(Names, Types);
                foreach (object[] row in Rows)
                {
                    writer.Row(row, Types);
                }
            }
        }

        /// <summary>
        /// Writes TDS tokens, little-endian.
        /// </summary>
        private class TokenWriter
        {
            private readonly MemoryStream _stream = new MemoryStream();
            private readonly BinaryWriter _writer;

            public TokenWriter()
            {
                _writer = new BinaryWriter(_stream, Encoding.Unicode);
            }

            public byte[] ToArray()
            {
                _writer.Flush();
                return _stream.ToArray();
            }

            private void BVarChar(string text)
            {
                if (text.Length > 128)
                {
                    text = text.Substring(0, 128);
                }
                _writer.Write((byte)text.Length);
                _writer.Write(Encoding.Unicode.GetBytes(text));
            }

            private void Token(byte token, Action<TokenWriter> body)
            {
                TokenWriter inner = new TokenWriter();
                body(inner);
                byte[] bytes = inner.ToArray();
                _writer.Write(token);
                _writer.Write((ushort)bytes.Length);
                _writer.Write(bytes);
            }

            public void EnvChange(byte type, string newValue, string oldValue)
            {
                Token(0xE3, w => { w._writer.Write(type); w.BVarChar(newValue); w.BVarChar(oldValue); });
            }

            public void EnvChangeCollation()
            {
                Token(0xE3, w => { w._writer.Write((byte)7); w._writer.Write((byte)Collation.Length); w._writer.Write(Collation); w._writer.Write((byte)0); });
            }

            public void LoginAck()
            {
                Token(0xAD, w =>
                {
                    w._writer.Write((byte)1);
                    w._writer.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                    // The login acknowledgement carries fixed text and fixed version bytes, where
                    // SQL Server reports its own name and version.
                    w.BVarChar("SQL Server stand-in");
                    w._writer.Write(new byte[] { 10, 0, 0, 0 });
                });
            }

            public void Error(int number, byte severity, string message)
            {
                Token(0xAA, w =>
                {
                    w._writer.Write(number);
                    w._writer.Write((byte)1);
                    w._writer.Write(severity);
                    w._writer.Write((ushort)message.Length);
                    w._writer.Write(Encoding.Unicode.GetBytes(message));
                    w.BVarChar("localhost");
                    w.BVarChar(string.Empty);
                    w._writer.Write(1);
                });
            }

            public void Done(ushort status, long rowCount)
            {
                _writer.Write((byte)0xFD);
                _writer.Write(status);
                _writer.Write((ushort)0);
                _writer.Write(rowCount);
            }

            public void ColumnMetadata(string[] names, Type[] types)
            {
                _writer.Write((byte)0x81);
                _writer.Write((ushort)names.Length);
                for (int i = 0; i < names.Length; i++)
                {
                    _writer.Write(0u);
                    _writer.Write((ushort)0x0001);
                    if (types[i] == typeof(long))
                    {
                        _writer.Write(new byte[] { 0x26, 8 });
                    }
                    else if (types[i] == typeof(double))
                    {
                        _writer.Write(new byte[] { 0x6D, 8 });
                    }
                    else if (types[i] == typeof(byte[]))
                    {
                        _writer.Write((byte)0xA5);
                        _writer.Write((ushort)0xFFFF);
                    }
                    else
                    {
                        _writer.Write((byte)0xE7);
                        _writer.Write((ushort)0xFFFF);
                        _writer.Write(Collation);
                    }
                    BVarChar(names[i]);
                }
            }

            public void Row(object[] values, Type[] types)
            {
                _writer.Write((byte)0xD1);
                for (int i = 0; i < values.Length; i++)
                {
                    object value = values[i];
                    if (types[i] == typeof(long) || types[i] == typeof(double))
                    {
                        if (value is DBNull)
                        {
                            _writer.Write((byte)0);
                        }
                        else
                        {
                            _writer.Write((byte)8);
                            if (types[i] == typeof(long))
                            {
                                _writer.Write(Convert.ToInt64(value));
                            }
                            else
                            {
                                _writer.Write(Convert.ToDouble(value));
                            }
                        }
                    }
                    else if (value is DBNull)
                    {
                        _writer.Write(ulong.MaxValue);
                    }
                    else
                    {
                        byte[] bytes = value as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                        _writer.Write((ulong)bytes.Length);
                        if (bytes.Length > 0)
                        {
                            _writer.Write(bytes.Length);
                            _writer.Write(bytes);
                        }
                        _writer.Write(0);
                    }
                }
            }
        }
    }
}
