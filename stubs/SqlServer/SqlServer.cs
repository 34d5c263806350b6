// Stand-in for SQL Server, which Linux lacks. It listens where SqlClient takes "(local)", 127.0.0.1:1433,
// loads the script named first into a fresh SQLite database file named second, and answers SqlClient with
// the least TDS that 008's calls need: pre-login without encryption, login, and each statement (an RPC
// sp_executesql with its named parameters, or a plain batch) run for real on that database.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    class SqlServer
    {
        static string connectionString;

        static void Main(string[] args)
        {
            File.Delete(args[1]);
            connectionString = "Data Source=" + args[1];
            using (var db = new SqliteConnection(connectionString))
            {
                db.Open();
                new SqliteCommand(File.ReadAllText(args[0]), db).ExecuteNonQuery();
            }
            var listener = new TcpListener(IPAddress.Loopback, 1433);
            listener.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1:1433, database " + args[1]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)).Start();
            }
        }

        // Answers each message of one connection until the client closes it.
        static void Serve(TcpClient client)
        {
            using (client)
            using (var db = new SqliteConnection(connectionString))
            {
                db.Open();
                NetworkStream stream = client.GetStream();
                try
                {
                    while (true)
                    {
                        var message = new MemoryStream();
                        byte[] header = new byte[8];
                        do
                        {
                            stream.ReadExactly(header);
                            byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
                            stream.ReadExactly(body);
                            message.Write(body);
                        } while ((header[1] & 1) == 0);
                        byte[] reply = Answer(header[0], message.ToArray(), db);
                        int length = reply.Length + 8;
                        // Each reply goes out as one packet marked last, whereas SQL Server splits
                        // a reply into packets of the negotiated size.
                        stream.Write(new byte[] { 4, 1, (byte)(length >> 8), (byte)length, 0, 0, 1, 0 });
                        stream.Write(reply);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        static byte[] Answer(byte type, byte[] data, SqliteConnection db)
        {
            if (type == 0x12)
                // PRELOGIN: VERSION at offset 11 (6 bytes), ENCRYPTION at 17 (1 byte): not supported.
                return new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2 };
            return Build(w =>
            {
                // Any login is accepted without looking at user name or password, whereas SQL
                // Server checks them.
                if (type == 0x10)
                {
                    // LOGIN7: the database asked for, collation, packet size, LOGINACK, DONE.
                    string database = Encoding.Unicode.GetString(data, BitConverter.ToUInt16(data, 68), BitConverter.ToUInt16(data, 70) * 2);
                    Token(w, 0xE3, Build(b => { b.Write((byte)1); Name(b, database); Name(b, ""); }));
                    Token(w, 0xE3, new byte[] { 7, 5, 9, 4, 0xD0, 0, 0x34, 0 });
                    Token(w, 0xE3, Build(b => { b.Write((byte)4); Name(b, "4096"); Name(b, "4096"); }));
                    Token(w, 0xAD, Build(b => { b.Write((byte)1); b.Write(new byte[] { 0x74, 0, 0, 4 }); Name(b, "SqlServer stand-in"); b.Write(new byte[] { 16, 0, 0, 0 }); }));
                    Done(w, 0, 0);
                    return;
                }
                try
                {
                    // Batches and RPCs both end with DONE and a row count, whereas SQL Server ends
                    // an RPC with a return status and DONEPROC.
                    Done(w, 0x10, Execute(type, data, db));
                }
                catch (Exception ex)
                {
                    Token(w, 0xAA, Build(b =>
                    {
                        // Every failure reports error 50000, state 1, severity 16, whereas SQL
                        // Server gives each error its own number.
                        b.Write(50000);
                        b.Write((byte)1);
                        b.Write((byte)16);
                        b.Write((ushort)ex.Message.Length);
                        b.Write(ex.Message.ToCharArray());
                        Name(b, "");
                        Name(b, "");
                        b.Write(0);
                    }));
                    Done(w, 0x02, 0);
                }
            });
        }

        // Runs a batch (0x01) or an RPC sp_executesql (0x03) and returns the rows it changed.
        static int Execute(byte type, byte[] data, SqliteConnection db)
        {
            var reader = new BinaryReader(new MemoryStream(data), Encoding.Unicode);
            reader.BaseStream.Position = reader.ReadInt32();
            SqliteCommand command = db.CreateCommand();
            if (type == 0x01)
                command.CommandText = new string(reader.ReadChars((int)(data.Length - reader.BaseStream.Position) / 2));
            else if (type == 0x03)
            {
                reader.ReadBytes(6);
                for (int i = 0; reader.BaseStream.Position < data.Length; i++)
                {
                    string name = new string(reader.ReadChars(reader.ReadByte()));
                    reader.ReadByte();
                    object value = Value(reader);
                    if (i == 0)
                        command.CommandText = (string)value;
                    else if (i > 1)
                        command.Parameters.AddWithValue(name, value);
                }
            }
            else
                throw new NotSupportedException("TDS message type " + type);
            // SQLite runs the text rather than T-SQL, and any rows a query yields are never sent
            // back.
            return command.ExecuteNonQuery();
        }

        static object Value(BinaryReader reader)
        {
            byte type = reader.ReadByte();
            if (type == 0xE7)
            {
                reader.ReadBytes(7);
                return new string(reader.ReadChars(reader.ReadUInt16() / 2));
            }
            if (type == 0x26 && reader.ReadByte() == 4 && reader.ReadByte() == 4)
                return reader.ReadInt32();
            // Only NVARCHAR and four-byte INT parameters are read here, whereas SQL Server accepts
            // other parameter types too.
            throw new NotSupportedException("TDS type " + type);
        }

        static void Done(BinaryWriter w, ushort status, long count)
        {
            w.Write((byte)0xFD);
            w.Write(status);
            w.Write((ushort)0);
            w.Write(count);
        }

        static void Token(BinaryWriter w, byte token, byte[] body)
        {
            w.Write(token);
            w.Write((ushort)body.Length);
            w.Write(body);
        }

        // B_VARCHAR: a one-byte length in characters, then UTF-16LE.
        static void Name(BinaryWriter w, string text)
        {
            w.Write((byte)text.Length);
            w.Write(text.ToCharArray());
        }

        static byte[] Build(Action<BinaryWriter> write)
        {
            var buffer = new MemoryStream();
            write(new BinaryWriter(buffer, Encoding.Unicode));
            return buffer.ToArray();
        }
    }
}
