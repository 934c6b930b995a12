// Stand-in for SQL Server: speaks the TDS that Mono's SqlClient sends for BlogDAL's calls, on in-memory SQLite.
// Usage: SqlServer <port> <T-SQL script>; the script's batches run at start, its procedures when an RPC names them.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer;

public static class Program
{
    private static readonly SqliteConnection mDatabase = new SqliteConnection("Data Source=:memory:");
    private static readonly Dictionary<string, string> mProcedures = new Dictionary<string, string>();
    private static readonly byte[] mCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    public static void Main(string[] args)
    {
        mDatabase.Open();
        foreach (string batch in Regex.Split(File.ReadAllText(args[1]), @"^GO\s*$", RegexOptions.Multiline))
        {
            Match procedure = Regex.Match(batch, @"CREATE PROCEDURE (\w+)[\s\S]*?\bAS\b([\s\S]*)");
            if (procedure.Success)
            {
                mProcedures[procedure.Groups[1].Value] = procedure.Groups[2].Value;
            }
            else if (batch.Trim().Length > 0)
            {
                // SQLite numbers only an INTEGER PRIMARY KEY itself
                string sql = Regex.Replace(batch, @"\bint IDENTITY\(\d+,\s*\d+\)", "INTEGER");
                Execute(new SqliteCommand(sql, mDatabase));
            }
        }
        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)).Start();
        }
    }

    private static void Serve(TcpClient client)
    {
        NetworkStream stream = client.GetStream();
        byte[] header = new byte[8];
        try
        {
            while (true)
            {
                // a request's packets up to the last, status bit 0x01
                MemoryStream request = new MemoryStream();
                do
                {
                    stream.ReadExactly(header);
                    byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
                    stream.ReadExactly(body);
                    request.Write(body);
                }
                while ((header[1] & 0x01) == 0);
                Send(stream, Answer(header[0], new MemoryStream(request.ToArray())));
            }
        }
        catch (EndOfStreamException)
        {
        }
        catch (Exception error)
        {
            Console.Error.WriteLine(error);
        }
        client.Close();
    }

    private static byte[] Answer(byte type, MemoryStream request)
    {
        if (type == 0x12)
        {
            // PRELOGIN: encryption not supported, so the client stays on plain TDS
            return new byte[] { 0x01, 0x00, 0x06, 0x00, 0x01, 0xFF, 0x02 };
        }
        if (type == 0x10)
        {
            // LOGIN7: anyone is let in. ENVCHANGE to the collation, which NVARCHAR parameters need, LOGINACK, DONE
            return new byte[] { 0xE3, 0x08, 0x00, 0x07, 0x05, 0x09, 0x04, 0xD0, 0x00, 0x34, 0x00, 0xAD, 0x0A, 0x00, 0x01, 0x74, 0x00,
                0x00, 0x04, 0x00, 0x00, 0x00, 0x00, 0x00, 0xFD, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        }
        BinaryReader reader = new BinaryReader(request, Encoding.Unicode);
        request.Position = reader.ReadInt32(); // past ALL_HEADERS
        SqliteCommand command = new SqliteCommand(null, mDatabase);
        if (type == 0x01)
        {
            command.CommandText = new string(reader.ReadChars((int)(request.Length - request.Position) / 2));
            return Execute(command);
        }
        ushort nameLength = reader.ReadUInt16();
        string name = nameLength == 0xFFFF ? null : new string(reader.ReadChars(nameLength));
        // past the option flags, and without a name the procedure id: the callers send only 10, sp_executesql
        reader.ReadBytes(name == null ? 4 : 2);
        while (request.Position < request.Length)
        {
            string parameterName = new string(reader.ReadChars(reader.ReadByte()));
            reader.ReadByte();
            command.Parameters.AddWithValue(parameterName, ReadValue(reader));
        }
        if (name == null)
        {
            // sp_executesql: the statement, the declarations, then the real parameters
            command.CommandText = (string)command.Parameters[0].Value;
            command.Parameters.RemoveAt(0);
            command.Parameters.RemoveAt(0);
        }
        else
        {
            command.CommandText = mProcedures[name];
        }
        return Execute(command);
    }

    private static object ReadValue(BinaryReader reader)
    {
        // INTN (0x26) or NVARCHAR (0xE7): the callers send no other type, and no NULL
        if (reader.ReadByte() == 0x26)
        {
            reader.ReadBytes(2);
            return reader.ReadInt32();
        }
        ushort maxLength = reader.ReadUInt16();
        reader.ReadBytes(5);
        if (maxLength != 0xFFFF)
        {
            return Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadUInt16()));
        }
        // NVARCHAR(MAX) comes as PLP: the total length, then chunks up to one of length 0
        reader.ReadUInt64();
        MemoryStream text = new MemoryStream();
        for (uint chunk = reader.ReadUInt32(); chunk > 0; chunk = reader.ReadUInt32())
        {
            text.Write(reader.ReadBytes((int)chunk));
        }
        return Encoding.Unicode.GetString(text.ToArray());
    }

    private static byte[] Execute(SqliteCommand command)
    {
        MemoryStream reply = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(reply, Encoding.Unicode);
        lock (mDatabase)
        {
            using SqliteDataReader reader = command.ExecuteReader();
            int rows = 0;
            if (reader.FieldCount > 0)
            {
                // every column goes as a nullable NVARCHAR(MAX): BlogDAL reads each value through ToString()
                writer.Write((byte)0x81);
                writer.Write((ushort)reader.FieldCount);
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    writer.Write(new byte[] { 0x00, 0x00, 0x00, 0x00, 0x01, 0x00, 0xE7, 0xFF, 0xFF });
                    writer.Write(mCollation);
                    writer.Write((byte)reader.GetName(i).Length);
                    writer.Write(reader.GetName(i).ToCharArray());
                }
            }
            while (reader.Read())
            {
                rows++;
                writer.Write((byte)0xD1);
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // PLP: the total length, one chunk unless empty, then a chunk of length 0
                    byte[] text = Encoding.Unicode.GetBytes(reader.GetString(i));
                    writer.Write((ulong)text.Length);
                    if (text.Length > 0)
                    {
                        writer.Write(text.Length);
                        writer.Write(text);
                    }
                    writer.Write(0);
                }
            }
            // DONE, status 0x10: the row count is valid
            writer.Write((byte)0xFD);
            writer.Write((ushort)0x10);
            writer.Write((ushort)0);
            writer.Write((ulong)Math.Max(reader.FieldCount > 0 ? rows : reader.RecordsAffected, 0));
        }
        return reply.ToArray();
    }

    private static void Send(Stream stream, byte[] reply)
    {
        // reply packets stay within 4096 bytes, the 8-byte header included
        int offset = 0;
        byte packetId = 1;
        do
        {
            int length = Math.Min(4088, reply.Length - offset);
            byte status = (byte)(offset + length == reply.Length ? 0x01 : 0x00);
            stream.Write(new byte[] { 0x04, status, (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, packetId++, 0 });
            stream.Write(reply, offset, length);
            offset += length;
        }
        while (offset < reply.Length);
    }
}
