// Stand-in for Microsoft SQL Server, which does not run here: it speaks just enough of the TDS wire
// protocol for System.Data.SqlClient and runs every statement on one shared in-memory SQLite
// database, after generic rewrites of the T-SQL forms that SQLite lacks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

public class SqlServerStandIn
{
    static readonly byte[] vCollation = { 9, 4, 0xD0, 0, 0x34 };
    readonly SqliteConnection vDb = new SqliteConnection("Data Source=:memory:");
    readonly TcpListener vListener;
    object vTranOwner;
    long vTranId;

    public int Port => ((IPEndPoint)vListener.LocalEndpoint).Port;

    public SqlServerStandIn(int pPort)
    {
        vDb.Open();
        vListener = new TcpListener(IPAddress.Loopback, pPort);
        vListener.Start();
        new Thread(() => { while (true) { TcpClient vClient = vListener.AcceptTcpClient(); new Thread(() => Serve(vClient)) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();
    }

    static void Main(string[] args)
    {
        Console.WriteLine(new SqlServerStandIn(int.Parse(args[0])).Port);
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>
    /// No code here compares any part of a request with a password, so any User ID and Password
    /// connect, whereas SQL Server refuses a wrong login.
    /// </summary>
    void Serve(TcpClient pClient)
    {
        object vMe = new object();
        Stream vStream = pClient.GetStream();
        try
        {
            while (true)
            {
                MemoryStream vData = new MemoryStream();
                byte[] vHeader = new byte[8];
                bool vReset = false;
                do
                {
                    vStream.ReadExactly(vHeader);
                    vReset |= (vHeader[1] & 8) != 0;
                    byte[] vBody = new byte[(vHeader[2] << 8 | vHeader[3]) - 8];
                    vStream.ReadExactly(vBody);
                    vData.Write(vBody);
                } while ((vHeader[1] & 1) == 0);
                vData.Position = 0;
                BinaryWriter w = new BinaryWriter(new MemoryStream());
                lock (vDb)
                {
                    if (vReset) EndTran(vMe, "ROLLBACK");
                    Reply(vHeader[0], new BinaryReader(vData), w, vMe);
                }
                Send(vStream, ((MemoryStream)w.BaseStream).ToArray());
            }
        }
        catch (Exception) { }
        finally
        {
            lock (vDb) EndTran(vMe, "ROLLBACK");
            pClient.Close();
        }
    }

    void Reply(byte pType, BinaryReader r, BinaryWriter w, object pMe)
    {
        if (pType == 0x12)
        {
            // PRELOGIN: VERSION 15.0, ENCRYPTION 2 (not supported)
            w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 15, 0, 7, 0xD0, 0, 0, 2 });
            return;
        }
        if (pType == 0x10)
        {
            w.Write(new byte[] { 0xE3, 8, 0, 7, 5 }); w.Write(vCollation); w.Write((byte)0);
            w.Write(new byte[] { 0xAD, 16, 0, 1, 0x74, 0, 0, 4, 3 }); w.Write(Encoding.Unicode.GetBytes("SQL")); w.Write(new byte[] { 15, 0, 0, 0 });
            Done(w, 0, 0, 0);
            return;
        }
        r.ReadBytes(r.ReadInt32() - 4);
        if (pType == 0x01)
            Run(Encoding.Unicode.GetString(r.ReadBytes((int)(r.BaseStream.Length - r.BaseStream.Position))), new Dictionary<string, object>(), w);
        else if (pType == 0x03)
        {
            r.ReadBytes(6);
            List<(string, object)> vParams = new List<(string, object)>();
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                string vName = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                r.ReadByte();
                vParams.Add((vName, Value(r)));
            }
            Run((string)vParams[0].Item2, vParams.Skip(2).ToDictionary(p => p.Item1, p => p.Item2, StringComparer.OrdinalIgnoreCase), w);
        }
        else if (pType == 0x0E)
        {
            short vRequest = r.ReadInt16();
            byte[] vId = BitConverter.GetBytes(vRequest == 5 ? ++vTranId : vTranId);
            // Every client shares the one SQLite connection. While one client holds a transaction,
            // other clients' statements run inside it and end with its commit or rollback, and a
            // second client's begin fails. SQL Server keeps each connection's transaction apart.
            if (vRequest == 5)
            {
                new SqliteCommand("BEGIN", vDb).ExecuteNonQuery();
                vTranOwner = pMe;
                w.Write(new byte[] { 0xE3, 11, 0, 8, 8 }); w.Write(vId); w.Write((byte)0);
            }
            else
            {
                EndTran(pMe, vRequest == 7 ? "COMMIT" : "ROLLBACK");
                w.Write(new byte[] { 0xE3, 11, 0, (byte)(vRequest == 7 ? 9 : 10), 0, 8 }); w.Write(vId);
            }
            Done(w, 0, 0, 0);
        }
        else Done(w, 0, 0, 0);
    }

    void EndTran(object pMe, string pSQL)
    {
        if (vTranOwner != pMe) return;
        vTranOwner = null;
        new SqliteCommand(pSQL, vDb).ExecuteNonQuery();
    }

    static object Value(BinaryReader r)
    {
        byte vType = r.ReadByte();
        if (vType == 0xE7 || vType == 0x63)
        {
            int vMax = vType == 0x63 ? r.ReadInt32() : r.ReadUInt16();
            r.ReadBytes(5);
            if (vMax == 0xFFFF)
            {
                if (r.ReadInt64() == -1) return null;
                MemoryStream vText = new MemoryStream();
                for (int n; (n = r.ReadInt32()) > 0;) vText.Write(r.ReadBytes(n));
                return Encoding.Unicode.GetString(vText.ToArray());
            }
            int vLength = vType == 0x63 ? r.ReadInt32() : r.ReadUInt16();
            return vLength == -1 || vLength == 0xFFFF && vType == 0xE7 ? null : Encoding.Unicode.GetString(r.ReadBytes(vLength));
        }
        r.ReadByte();
        byte vScale = vType == 0x6C ? r.ReadBytes(2)[1] : (byte)0;
        int vLen = r.ReadByte();
        if (vLen == 0) return null;
        switch (vType)
        {
            case 0x26: return vLen == 4 ? r.ReadInt32() : r.ReadInt64();
            case 0x6D: return r.ReadDouble();
            case 0x6F: return new DateTime(1900, 1, 1).AddDays(r.ReadInt32()).AddTicks(r.ReadUInt32() * 100000L / 3);
            default:
                bool vNegative = r.ReadByte() == 0;
                int[] vBits = Enumerable.Range(0, 4).Select(i => i < (vLen - 1) / 4 ? r.ReadInt32() : 0).ToArray();
                return new decimal(vBits[0], vBits[1], vBits[2], vNegative, vScale);
        }
    }

    static string Rewrite(string pSQL)
    {
        string vSQL = Regex.Replace(pSQL, @"TOP\s+100\s+PERCENT|dbo\.", "", RegexOptions.IgnoreCase);
        vSQL = Regex.Replace(vSQL, @"DELETE\s+(\w+)\s+FROM\s+(\w+)\s+((AS\s+)?\1\b[^;]*)", "DELETE FROM $2 WHERE rowid IN (SELECT $1.rowid FROM $2 $3\n)", RegexOptions.IgnoreCase);
        return Regex.Replace(vSQL, @"UPDATE\s+(\w+)\s+(SET\b[^;]*?)\bFROM\s+(\w+)\s+((AS\s+)?\1\b[^;]*)", "UPDATE $3 $2\nWHERE rowid IN (SELECT $1.rowid FROM $3 $4\n)", RegexOptions.IgnoreCase);
    }

    long Changes() => (long)new SqliteCommand("SELECT total_changes()", vDb).ExecuteScalar();

    void Run(string pSQL, Dictionary<string, object> pParams, BinaryWriter w)
    {
        long vBefore = Changes();
        try
        {
            SqliteCommand vCommand = new SqliteCommand(Rewrite(pSQL), vDb);
            foreach (string vName in Regex.Matches(vCommand.CommandText, @"@\w+").Select(m => m.Value).Distinct())
                if (pParams.TryGetValue(vName, out object vValue)) vCommand.Parameters.AddWithValue(vName, vValue ?? DBNull.Value);
            using SqliteDataReader vReader = vCommand.ExecuteReader();
            do if (vReader.FieldCount > 0) Rows(vReader, w); while (vReader.NextResult());
        }
        catch (Exception e)
        {
            // Any failure reaches the client as the same fixed error number with SQLite's message
            // text, whereas SQL Server sends a distinct number for each kind of error.
            w.BaseStream.SetLength(0);
            byte[] vText = Encoding.Unicode.GetBytes(e.Message.Length > 2000 ? e.Message[..2000] : e.Message);
            w.Write((byte)0xAA); w.Write((ushort)(vText.Length + 14)); w.Write(50000); w.Write((byte)1); w.Write((byte)16);
            w.Write((ushort)(vText.Length / 2)); w.Write(vText); w.Write((short)0); w.Write(0);
            Done(w, 2, 0, 0);
            return;
        }
        Done(w, 0x10, 0, Changes() - vBefore);
    }

    static void Rows(SqliteDataReader pReader, BinaryWriter w)
    {
        List<object[]> vRows = new List<object[]>();
        while (pReader.Read()) { object[] vRow = new object[pReader.FieldCount]; pReader.GetValues(vRow); vRows.Add(vRow); }
        char[] vKinds = new char[pReader.FieldCount];
        w.Write((byte)0x81); w.Write((short)vKinds.Length);
        for (int i = 0; i < vKinds.Length; i++)
        {
            List<object> vValues = vRows.Select(v => v[i]).Where(v => v != DBNull.Value).ToList();
            string vDeclared = vValues.Count > 0 ? "" : pReader.GetDataTypeName(i).ToUpperInvariant();
            // A column's kind is chosen from the values in this result, not from its declared
            // type, so the same column can read back as text, a 64-bit integer or a double from
            // one query to the next. SQL Server reports the declared type every time.
            vKinds[i] = vValues.Any(v => !(v is long || v is double)) ? 'S' : vValues.Any(v => v is double) ? 'F' : vValues.Count > 0 || vDeclared.Contains("INT") ? 'I'
                : Regex.IsMatch(vDeclared, "DEC|NUM|REAL|FLOA|DOUB|MONEY") ? 'F' : 'S';
            w.Write(0); w.Write((short)1);
            if (vKinds[i] == 'S') { w.Write(new byte[] { 0xE7, 0x40, 0x1F }); w.Write(vCollation); }
            else w.Write(new byte[] { (byte)(vKinds[i] == 'I' ? 0x26 : 0x6D), 8 });
            string vName = pReader.GetName(i);
            vName = vName.Length > 128 ? vName[..128] : vName;
            w.Write((byte)vName.Length); w.Write(Encoding.Unicode.GetBytes(vName));
        }
        foreach (object[] vRow in vRows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < vKinds.Length; i++)
            {
                if (vRow[i] == DBNull.Value) { if (vKinds[i] == 'S') w.Write((ushort)0xFFFF); else w.Write((byte)0); }
                else if (vKinds[i] == 'I') { w.Write((byte)8); w.Write(Convert.ToInt64(vRow[i])); }
                else if (vKinds[i] == 'F') { w.Write((byte)8); w.Write(Convert.ToDouble(vRow[i])); }
                else
                {
                    byte[] vText = Encoding.Unicode.GetBytes(Convert.ToString(vRow[i], System.Globalization.CultureInfo.InvariantCulture));
                    w.Write((ushort)vText.Length); w.Write(vText);
                }
            }
        }
        Done(w, 0x11, 0xC1, vRows.Count);
    }

    static void Done(BinaryWriter w, short pStatus, short pCommand, long pCount)
    {
        w.Write((byte)0xFD); w.Write(pStatus); w.Write(pCommand); w.Write(pCount);
    }

    static void Send(Stream pStream, byte[] pData)
    {
        MemoryStream vOut = new MemoryStream();
        byte vId = 1;
        for (int o = 0; ; o += 4088)
        {
            int n = Math.Min(4088, pData.Length - o);
            bool vLast = o + n >= pData.Length;
            vOut.Write(new byte[] { 4, (byte)(vLast ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, vId++, 0 });
            vOut.Write(pData, o, n);
            if (vLast) break;
        }
        pStream.Write(vOut.ToArray());
    }
}
