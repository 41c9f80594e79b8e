// Part of the SQL Server stand-in: one client connection speaking TDS 7.4 (pre-login, login,
// SQL batch, RPC sp_executesql, attention). Statements: SELECT 1, SELECT db_id(...), USE,
// CREATE/ALTER/DROP DATABASE; any other statement is accepted and does nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    /// <summary>
    /// Run reads whole TDS messages, answers each by its type and writes the reply split into
    /// packets. Batches and sp_executesql calls both end in Execute, which tracks the current
    /// database through USE and reads or changes the Databases id files.
    /// </summary>
    class TdsSession
    {
        private const byte TypeBatch = 0x01, TypeRpc = 0x03, TypeReply = 0x04, TypeAttention = 0x06, TypeLogin = 0x10, TypePreLogin = 0x12;
        private const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        private const int PacketSize = 4096;

        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly string _instance;
        private readonly Databases _databases;
        private string _database = "master";

        public TdsSession(TcpClient client, string instance)
        {
            _client = client;
            _stream = client.GetStream();
            _instance = instance;
            _databases = new Databases(instance);
        }

        public void Run()
        {
            try
            {
                using (_client)
                {
                    while (true)
                    {
                        byte type;
                        var payload = ReadMessage(out type);
                        if (payload == null)
                        {
                            return;
                        }
                        switch (type)
                        {
                            case TypePreLogin:
                                Send(PreLoginResponse());
                                break;
                            case TypeLogin:
                                Send(Login(payload));
                                break;
                            case TypeBatch:
                                Send(Execute(Encoding.Unicode.GetString(payload, SkipHeaders(payload), payload.Length - SkipHeaders(payload)), null, false));
                                break;
                            case TypeRpc:
                                Send(Rpc(payload));
                                break;
                            case TypeAttention:
                                Send(Done(0xFD, DoneAttention, 0));
                                break;
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
        }

        #region Packets

        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(buffer, read, count - read);
                if (n == 0)
                {
                    return null;
                }
                read += n;
            }
            return buffer;
        }

        /// <summary>
        /// Joins the packets of one message; null when the client closed the connection.
        /// </summary>
        private byte[] ReadMessage(out byte type)
        {
            type = 0;
            var message = new MemoryStream();
            while (true)
            {
                var header = ReadExactly(8);
                if (header == null)
                {
                    return null;
                }
                type = header[0];
                var data = ReadExactly(((header[2] << 8) | header[3]) - 8);
                if (data == null)
                {
                    return null;
                }
                message.Write(data, 0, data.Length);
                if ((header[1] & 0x01) != 0)
                {
                    return message.ToArray();
                }
            }
        }

        private void Send(byte[] payload)
        {
            byte packetId = 1;
            int offset = 0;
            do
            {
                int count = Math.Min(PacketSize - 8, payload.Length - offset);
                bool last = offset + count == payload.Length;
                // Bytes 4 and 5 carry the session id, fixed at 51 for every connection, where SQL
                // Server gives each session its own.
                var header = new byte[] { TypeReply, (byte)(last ? 0x01 : 0x00), (byte)((count + 8) >> 8), (byte)(count + 8), 0, 51, packetId++, 0 };
                _stream.Write(header, 0, header.Length);
                _stream.Write(payload, offset, count);
                offset += count;
            }
            while (offset < payload.Length);
        }

        private static int SkipHeaders(byte[] payload)
        {
            return BitConverter.ToInt32(payload, 0);
        }

        #endregion

        #region Tokens

        private static void Write(MemoryStream ms, params byte[] bytes)
        {
            ms.Write(bytes, 0, bytes.Length);
        }

        private static byte[] UShort(int value)
        {
            return BitConverter.GetBytes((ushort)value);
        }

        private static byte[] BVarChar(string value)
        {
            var text = Encoding.Unicode.GetBytes(value);
            var result = new byte[text.Length + 1];
            result[0] = (byte)value.Length;
            text.CopyTo(result, 1);
            return result;
        }

        private static byte[] Token(byte token, MemoryStream body)
        {
            var ms = new MemoryStream();
            Write(ms, token);
            Write(ms, UShort((int)body.Length));
            Write(ms, body.ToArray());
            return ms.ToArray();
        }

        private static byte[] Error(SqlError error)
        {
            // State, procedure and line are fixed at 1, empty and 1, where SQL Server reports the
            // real state and the statement's line in the batch.
            var body = new MemoryStream();
            Write(body, BitConverter.GetBytes(error.Number));
            Write(body, 1, error.Class);
            Write(body, UShort(error.Message.Length));
            Write(body, Encoding.Unicode.GetBytes(error.Message));
            Write(body, BVarChar(Environment.MachineName));
            Write(body, BVarChar(string.Empty));
            Write(body, BitConverter.GetBytes(1));
            return Token(0xAA, body);
        }

        private static byte[] EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            var body = new MemoryStream();
            Write(body, type);
            Write(body, newValue);
            Write(body, oldValue);
            return Token(0xE3, body);
        }

        private static byte[] Done(byte token, ushort status, long rowCount)
        {
            var ms = new MemoryStream();
            Write(ms, token);
            Write(ms, UShort(status));
            Write(ms, UShort(0xC1));
            Write(ms, BitConverter.GetBytes(rowCount));
            return ms.ToArray();
        }

        /// <summary>
        /// One unnamed nullable int column and its single row.
        /// </summary>
        private static byte[] IntResult(int? value)
        {
            var ms = new MemoryStream();
            Write(ms, 0x81, 1, 0, 0, 0, 0, 0, 0x01, 0, 0x26, 4, 0);
            Write(ms, 0xD1);
            if (value == null)
            {
                Write(ms, 0);
            }
            else
            {
                Write(ms, 4);
                Write(ms, BitConverter.GetBytes(value.Value));
            }
            return ms.ToArray();
        }

        #endregion

        /// <summary>
        /// Version 14.0.1000, encryption not supported, instance matched, no MARS.
        /// </summary>
        private static byte[] PreLoginResponse()
        {
            var ms = new MemoryStream();
            // The client's pre-login options are not read and the reply is fixed. Encryption is
            // refused with 0x02, so a client that requires encryption cannot connect, while SQL
            // Server can negotiate it.
            var options = new[] { new byte[] { 14, 0, 0x03, 0xE8, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                Write(ms, (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length);
                offset += options[i].Length;
            }
            Write(ms, 0xFF);
            foreach (var option in options)
            {
                Write(ms, option);
            }
            return ms.ToArray();
        }

        private static byte[] LoginBytes(byte[] login, int position)
        {
            var bytes = new byte[BitConverter.ToUInt16(login, position + 2) * 2];
            Array.Copy(login, BitConverter.ToUInt16(login, position), bytes, 0, bytes.Length);
            return bytes;
        }

        private static string LoginField(byte[] login, int position)
        {
            return Encoding.Unicode.GetString(LoginBytes(login, position));
        }

        /// <summary>
        /// sa with the password setup recorded, into an existing database (master when none is named).
        /// </summary>
        private byte[] Login(byte[] login)
        {
            var user = LoginField(login, 40);
            var passwordBytes = LoginBytes(login, 44);
            for (int i = 0; i < passwordBytes.Length; i++)
            {
                int b = passwordBytes[i] ^ 0xA5;
                passwordBytes[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
            }
            var password = Encoding.Unicode.GetString(passwordBytes);
            var database = LoginField(login, 68);
            if (database.Length == 0)
            {
                database = "master";
            }

            var ms = new MemoryStream();
            var loginFailed = new SqlError(18456, 14, $"Login failed for user '{user}'.");
            // Only sa with its recorded SQL password gets in; every other login, Windows
            // authentication included, fails with 18456, where SQL Server accepts any login it
            // has.
            if (!InstanceStore.IsInstalled(_instance) || !string.Equals(user, "sa", StringComparison.OrdinalIgnoreCase) ||
                password != File.ReadAllText(InstanceStore.GetSaPasswordPath(_instance)))
            {
                Write(ms, Error(loginFailed));
                Write(ms, Done(0xFD, DoneError, 0));
                return ms.ToArray();
            }
            if (_databases.GetId(database) == null)
            {
                Write(ms, Error(new SqlError(4060, 11, $"Cannot open database \"{database}\" requested by the login. The login failed.")));
                Write(ms, Error(loginFailed));
                Write(ms, Done(0xFD, DoneError, 0));
                return ms.ToArray();
            }
            _database = database;
            Write(ms, EnvChange(1, BVarChar(database), BVarChar("master")));
            Write(ms, EnvChange(7, new byte[] { 5, 0x09, 0x04, 0xD0, 0x00, 0x34 }, new byte[] { 0 }));
            // The packet size is always 4096, whatever the login asked for, where SQL Server
            // grants the requested size.
            Write(ms, EnvChange(4, BVarChar(PacketSize.ToString()), BVarChar(PacketSize.ToString())));
            var ack = new MemoryStream();
            Write(ack, 1, 0x74, 0x00, 0x00, 0x04);
            Write(ack, BVarChar("Microsoft SQL Server"));
            Write(ack, 14, 0, 0x03, 0xE8);
            Write(ms, Token(0xAD, ack));
            Write(ms, Done(0xFD, 0, 0));
            return ms.ToArray();
        }

        /// <summary>
        /// sp_executesql (procedure id 10): the statement, its declarations, then the named values.
        /// Any other procedure only returns.
        /// </summary>
        private byte[] Rpc(byte[] payload)
        {
            var reader = new BinaryReader(new MemoryStream(payload, SkipHeaders(payload), payload.Length - SkipHeaders(payload)), Encoding.Unicode);
            var nameLength = reader.ReadUInt16();
            var procedure = nameLength == 0xFFFF ? reader.ReadUInt16().ToString() : new string(reader.ReadChars(nameLength));
            reader.ReadUInt16();
            var values = new List<KeyValuePair<string, object>>();
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                var name = new string(reader.ReadChars(reader.ReadByte()));
                reader.ReadByte();
                values.Add(new KeyValuePair<string, object>(name, ReadValue(reader)));
            }
            if ((procedure != "10" && !procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) || values.Count == 0)
            {
                var ms = new MemoryStream();
                Write(ms, 0x79, 0, 0, 0, 0);
                Write(ms, Done(0xFE, 0, 0));
                return ms.ToArray();
            }
            var parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 2; i < values.Count; i++)
            {
                parameters[values[i].Key] = values[i].Value;
            }
            return Execute((string)values[0].Value, parameters, true);
        }

        private static object ReadValue(BinaryReader reader)
        {
            // Only INTN, NVARCHAR and VARCHAR values are read; any other type throws
            // NotSupportedException, where SQL Server accepts every TDS type.
            var type = reader.ReadByte();
            switch (type)
            {
                case 0x26:
                    reader.ReadByte();
                    var length = reader.ReadByte();
                    return length == 0 ? null : (object)(length == 8 ? reader.ReadInt64() : length == 4 ? reader.ReadInt32() : length == 2 ? reader.ReadInt16() : reader.ReadByte());
                case 0xE7:
                case 0xA7:
                    var maxLength = reader.ReadUInt16();
                    // The five collation bytes are skipped and VARCHAR is always decoded as code
                    // page 1252, where SQL Server uses the collation sent.
                    reader.ReadBytes(5);
                    var encoding = type == 0xE7 ? Encoding.Unicode : Encoding.GetEncoding(1252);
                    if (maxLength != 0xFFFF)
                    {
                        var size = reader.ReadUInt16();
                        return size == 0xFFFF ? null : encoding.GetString(reader.ReadBytes(size));
                    }
                    if (reader.ReadUInt64() == ulong.MaxValue)
                    {
                        return null;
                    }
                    var text = new MemoryStream();
                    uint chunk;
                    while ((chunk = reader.ReadUInt32()) != 0)
                    {
                        Write(text, reader.ReadBytes((int)chunk));
                    }
                    return encoding.GetString(text.ToArray());
                default:
                    throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
            }
        }

        /// <summary>
        /// A database name as written after its keyword: [name] (with ]] for ]) or a plain word.
        /// </summary>
        private static string DatabaseName(string text)
        {
            text = text.Trim();
            if (!text.StartsWith("["))
            {
                return Regex.Match(text, @"^[^\s;]+").Value;
            }
            var name = new StringBuilder();
            for (int i = 1; i < text.Length; i++)
            {
                if (text[i] == ']')
                {
                    if (i + 1 < text.Length && text[i + 1] == ']')
                    {
                        i++;
                    }
                    else
                    {
                        break;
                    }
                }
                name.Append(text[i]);
            }
            return name.ToString();
        }

        private int? DbId(string argument, Dictionary<string, object> parameters)
        {
            argument = argument.Trim();
            if (argument.StartsWith("@"))
            {
                object value;
                return parameters != null && parameters.TryGetValue(argument, out value) && value != null ? _databases.GetId(value.ToString()) : null;
            }
            // db_id() with no argument looks up an empty name here, where SQL Server returns the
            // current database's id.
            return _databases.GetId(argument.TrimStart('N').Trim('\''));
        }

        /// <summary>
        /// Runs the statements line by line; the first error ends the batch.
        /// </summary>
        private byte[] Execute(string sql, Dictionary<string, object> parameters, bool inProcedure)
        {
            var ms = new MemoryStream();
            byte doneToken = inProcedure ? (byte)0xFF : (byte)0xFD;
            ushort status = 0;
            try
            {
                // Each line is matched as one whole statement, so a statement spread over lines,
                // or two statements on one line, is skipped without error; SQL Server parses the
                // whole batch.
                foreach (var line in sql.Split('\n'))
                {
                    var statement = line.Trim().TrimEnd(';').Trim();
                    Match match;
                    if ((match = Regex.Match(statement, @"^SELECT\s+1$", RegexOptions.IgnoreCase)).Success)
                    {
                        Write(ms, IntResult(1));
                        Write(ms, Done(doneToken, DoneMore | DoneCount, 1));
                    }
                    else if ((match = Regex.Match(statement, @"^SELECT\s+db_id\s*\((.*)\)$", RegexOptions.IgnoreCase)).Success)
                    {
                        Write(ms, IntResult(DbId(match.Groups[1].Value, parameters)));
                        Write(ms, Done(doneToken, DoneMore | DoneCount, 1));
                    }
                    else if ((match = Regex.Match(statement, @"^USE\s+(.+)$", RegexOptions.IgnoreCase)).Success)
                    {
                        var name = DatabaseName(match.Groups[1].Value);
                        if (_databases.GetId(name) == null)
                        {
                            throw new SqlError(911, 16, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
                        }
                        Write(ms, EnvChange(1, BVarChar(name), BVarChar(_database)));
                        _database = name;
                    }
                    else if ((match = Regex.Match(statement, @"^CREATE\s+DATABASE\s+(.+)$", RegexOptions.IgnoreCase)).Success)
                    {
                        _databases.Create(DatabaseName(match.Groups[1].Value));
                    }
                    else if ((match = Regex.Match(statement, @"^ALTER\s+DATABASE\s+(.+)$", RegexOptions.IgnoreCase)).Success)
                    {
                        // Only existence is checked; the options after the name are ignored, where
                        // SQL Server applies them.
                        var name = DatabaseName(match.Groups[1].Value);
                        if (_databases.GetId(name) == null)
                        {
                            throw new SqlError(5011, 14, $"User does not have permission to alter database '{name}', the database does not exist, or the database is not in a state that allows access checks.");
                        }
                    }
                    else if ((match = Regex.Match(statement, @"^DROP\s+DATABASE\s+(.+)$", RegexOptions.IgnoreCase)).Success)
                    {
                        // A database in use, even this session's current one, is dropped, where
                        // SQL Server refuses with error 3702.
                        _databases.Drop(DatabaseName(match.Groups[1].Value));
                    }
                }
            }
            catch (SqlError error)
            {
                Write(ms, Error(error));
                status = DoneError;
            }
            if (inProcedure)
            {
                Write(ms, 0x79, 0, 0, 0, 0);
                Write(ms, Done(0xFE, status, 0));
            }
            else
            {
                Write(ms, Done(0xFD, status, 0));
            }
            return ms.ToArray();
        }
    }
}
