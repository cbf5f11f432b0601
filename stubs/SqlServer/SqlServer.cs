// Stand-in for the ERP's SQL Server, which these machines lack. A plain server on 127.0.0.1 that
// speaks as much of SQL Server's wire protocol (TDS 7.4, unencrypted) as this project's SqlClient
// calls need, and keeps each database named at login in its own SQLite file in its folder. T-SQL
// is turned into SQLite's dialect by MustahsilWin.Stubs.TSql; functions and procedures are only
// recorded as existing, their bodies are not run. Each database comes with the ERP's own tables
// that the project reads (TBLCASABIT, TBLCASABITEK, LG_124_CLCARD) and the function dbo.TRK, which
// hands back its argument.
// Start: mono SqlServer.exe [port] [folder]   (defaults: 14330 .)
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

namespace MustahsilWin.Stubs
{
    [SqliteFunction(Name = "TRK", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class TRK : SqliteFunction
    {
        public override object Invoke(object[] args) { return args[0]; }
    }

    public class SqlServer : IDisposable
    {
        /// <summary>The ERP's own tables that the project reads, and the record of routines.</summary>
        public const string Sema = @"
CREATE TABLE IF NOT EXISTS TBLCASABIT (CARI_KOD nvarchar(35) PRIMARY KEY, CARI_ISIM nvarchar(100), CARI_ADRES nvarchar(100), CARI_TIP nvarchar(1), VERGI_NUMARASI nvarchar(15));
CREATE TABLE IF NOT EXISTS TBLCASABITEK (CARI_KOD nvarchar(35) PRIMARY KEY, TCKIMLIKNO nvarchar(15));
CREATE TABLE IF NOT EXISTS LG_124_CLCARD (LOGICALREF INTEGER PRIMARY KEY AUTOINCREMENT, CODE nvarchar(17), DEFINITION_ nvarchar(51), ADDR1 nvarchar(51), TCKNO nvarchar(15));
CREATE TABLE IF NOT EXISTS SQLSERVER_ROUTINES (NAME nvarchar(128) PRIMARY KEY, TYPE nvarchar(20), TEXT nvarchar);";

        static readonly string[,] Katalog =
        {
            { @"\bINFORMATION_SCHEMA\.ROUTINES\b", "(SELECT NAME AS SPECIFIC_NAME, NAME AS ROUTINE_NAME, TYPE AS ROUTINE_TYPE FROM SQLSERVER_ROUTINES)" },
            { @"\bsys\.procedures\b", "(SELECT NAME AS name FROM SQLSERVER_ROUTINES WHERE TYPE='PROCEDURE')" },
            { @"(\[?dbo\]?\.)?\[?\bsysobjects\b\]?", "(SELECT name AS Name, 'U' AS type FROM sqlite_master WHERE type='table' UNION ALL SELECT NAME, CASE TYPE WHEN 'PROCEDURE' THEN 'P' ELSE 'FN' END FROM SQLSERVER_ROUTINES)" },
        };

        static readonly byte[] Harmanlama = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        readonly TcpListener dinleyici;
        readonly string klasor;

        static SqlServer() { SqliteFunction.RegisterFunction(typeof(TRK)); }

        public SqlServer(int port, string klasor)
        {
            this.klasor = klasor;
            dinleyici = new TcpListener(IPAddress.Loopback, port);
            dinleyici.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient istemci = dinleyici.AcceptTcpClient();
                        new Thread(() => Oturum(istemci)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)dinleyici.LocalEndpoint).Port; } }

        public static void Main(string[] args)
        {
            var sunucu = new SqlServer(args.Length > 0 ? int.Parse(args[0]) : 14330, args.Length > 1 ? args[1] : ".");
            Console.WriteLine("SQL Server stand-in: 127.0.0.1," + sunucu.Port + ", databases in " + Path.GetFullPath(sunucu.klasor));
            Thread.Sleep(Timeout.Infinite);
        }

        public void Dispose() { dinleyici.Stop(); }

        void Oturum(TcpClient istemci)
        {
            SqliteConnection veritabani = null;
            try
            {
                using (istemci)
                {
                    NetworkStream akis = istemci.GetStream();
                    byte tur;
                    byte[] veri;
                    while (PaketOku(akis, out tur, out veri))
                    {
                        var cevap = new Yazici();
                        switch (tur)
                        {
                            case 0x12: OnGiris(cevap); break;
                            case 0x10:
                                veritabani = Giris(veri, cevap);
                                break;
                            case 0x01:
                                Calistir(veritabani, Metin(veri, TumBasliklar(veri), veri.Length), null, cevap, false);
                                break;
                            case 0x03:
                                Rpc(veritabani, veri, cevap);
                                break;
                            default:
                                cevap.Done(0xFD, 0x20, 0, 0);
                                break;
                        }
                        // The last DONE of an answer carries no MORE bit; an RPC ends in DONEPROC.
                        if (tur != 0x03) cevap.SonDoneBitir();
                        PaketYaz(akis, cevap.Bayt());
                    }
                }
            }
            catch (Exception)
            {
                // A broken or unreadable session is dropped; the server goes on.
            }
            finally
            {
                if (veritabani != null) veritabani.Dispose();
            }
        }

        static bool PaketOku(Stream akis, out byte tur, out byte[] veri)
        {
            var tum = new MemoryStream();
            byte[] baslik = new byte[8];
            tur = 0;
            while (true)
            {
                if (!TamOku(akis, baslik, 8)) { veri = null; return false; }
                tur = baslik[0];
                int uzunluk = (baslik[2] << 8) | baslik[3];
                byte[] parca = new byte[uzunluk - 8];
                if (!TamOku(akis, parca, parca.Length)) { veri = null; return false; }
                tum.Write(parca, 0, parca.Length);
                if ((baslik[1] & 0x01) != 0) break;
            }
            veri = tum.ToArray();
            return true;
        }

        static bool TamOku(Stream akis, byte[] tampon, int n)
        {
            for (int okunan = 0; okunan < n;)
            {
                int k = akis.Read(tampon, okunan, n - okunan);
                if (k <= 0) return false;
                okunan += k;
            }
            return true;
        }

        static void PaketYaz(Stream akis, byte[] veri)
        {
            const int Azami = 4096 - 8;
            byte no = 1;
            for (int i = 0; i == 0 || i < veri.Length; i += Azami)
            {
                int n = Math.Min(Azami, veri.Length - i);
                bool son = i + n >= veri.Length;
                byte[] paket = new byte[n + 8];
                paket[0] = 0x04;
                paket[1] = (byte)(son ? 0x01 : 0x00);
                paket[2] = (byte)((n + 8) >> 8);
                paket[3] = (byte)(n + 8);
                paket[6] = no++;
                Buffer.BlockCopy(veri, i, paket, 8, n);
                akis.Write(paket, 0, paket.Length);
            }
            akis.Flush();
        }

        static void OnGiris(Yazici c)
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, then the option data.
            byte[][] secenekler = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int konum = secenekler.Length * 5 + 1;
            for (int i = 0; i < secenekler.Length; i++)
            {
                c.B((byte)i).B((byte)(konum >> 8)).B((byte)konum).B(0).B((byte)secenekler[i].Length);
                konum += secenekler[i].Length;
            }
            c.B(0xFF);
            foreach (byte[] s in secenekler) c.Bs(s);
        }

        /// <summary>
        /// Only the database name is read from the login record. The user name and password are
        /// never checked, so any login succeeds, whereas SQL Server refuses wrong credentials. A
        /// database that does not exist yet is opened as a new SQLite file named after it in the
        /// folder and given the schema, whereas SQL Server fails such a login.
        /// </summary>
        SqliteConnection Giris(byte[] veri, Yazici c)
        {
            int ib = BitConverter.ToUInt16(veri, 68), cch = BitConverter.ToUInt16(veri, 70);
            string ad = cch == 0 ? "master" : Encoding.Unicode.GetString(veri, ib, cch * 2);
            var baglanti = new SqliteConnection("Data Source=" + Path.Combine(klasor, ad + ".db"));
            baglanti.Open();
            new SqliteCommand(Sema, baglanti).ExecuteNonQuery();

            c.EnvChange(1, Ucs(ad), Ucs("master"));
            c.EnvChange(7, Harmanlama, new byte[0]);
            // The packet size the client asks for at login is not read, and 4096 is always
            // reported, whereas SQL Server settles on the size the client requested.
            c.EnvChange(4, Ucs("4096"), Ucs("4096"));
            var ack = new Yazici().B(1).Bs(new byte[] { 0x74, 0, 0, 4 }).BVarchar("Microsoft SQL Server").Bs(new byte[] { 15, 0, 0x07, 0xD0 });
            c.B(0xAD).U16(ack.Uzunluk).Bs(ack.Bayt());
            c.Done(0xFD, 0, 0, 0);
            return baglanti;
        }

        static byte[] Ucs(string s) { return Encoding.Unicode.GetBytes(s); }

        static int TumBasliklar(byte[] veri) { return BitConverter.ToInt32(veri, 0); }

        static string Metin(byte[] veri, int bas, int son) { return Encoding.Unicode.GetString(veri, bas, son - bas); }

        /// <summary>An RPC: sp_executesql with its statement, declarations and named parameters.</summary>
        void Rpc(SqliteConnection veritabani, byte[] veri, Yazici c)
        {
            var o = new Okuyucu(veri, TumBasliklar(veri));
            int adUzunlugu = o.U16();
            // The procedure name or id in the RPC is read and dropped, so every RPC is run as
            // sp_executesql. Its first parameter is taken as the statement and the next one, the
            // declarations, is discarded. SQL Server, by contrast, runs whichever procedure the
            // RPC names.
            if (adUzunlugu == 0xFFFF) o.U16(); else o.Metin(adUzunlugu);
            o.U16();
            var parametreler = new List<KeyValuePair<string, object>>();
            while (o.Kalan > 0)
            {
                string ad = o.Metin(o.B());
                o.B();
                parametreler.Add(new KeyValuePair<string, object>(ad, o.Deger()));
            }
            string sql = (string)parametreler[0].Value;
            parametreler.RemoveRange(0, Math.Min(2, parametreler.Count));
            Calistir(veritabani, sql, parametreler, c, true);
        }

        void Calistir(SqliteConnection veritabani, string sql, List<KeyValuePair<string, object>> parametreler, Yazici c, bool rpc)
        {
            byte sonIsaret = rpc ? (byte)0xFF : (byte)0xFD;
            try
            {
                Match rutin = Regex.Match(sql, @"^\s*(CREATE|ALTER)\s+(FUNCTION|PROCEDURE|PROC)\s+(?:\[?dbo\]?\.)?\[?(\w+)\]?", RegexOptions.IgnoreCase);
                SqliteCommand komut;
                if (rutin.Success)
                {
                    bool alter = rutin.Groups[1].Value.ToUpperInvariant() == "ALTER";
                    komut = new SqliteCommand(alter
                        ? "UPDATE SQLSERVER_ROUTINES SET TEXT=@TEXT WHERE NAME=@NAME"
                        : "INSERT INTO SQLSERVER_ROUTINES (NAME,TYPE,TEXT) VALUES (@NAME,@TYPE,@TEXT)", veritabani);
                    komut.Parameters.AddWithValue("@NAME", rutin.Groups[3].Value);
                    komut.Parameters.AddWithValue("@TYPE", rutin.Groups[2].Value.ToUpperInvariant() == "FUNCTION" ? "FUNCTION" : "PROCEDURE");
                    komut.Parameters.AddWithValue("@TEXT", sql);
                    if (komut.ExecuteNonQuery() == 0)
                        throw new SqliteException("Cannot alter '" + rutin.Groups[3].Value + "' because it does not exist.");
                    c.Done(sonIsaret, 0, 0, 0);
                }
                else
                {
                    for (int i = 0; i < Katalog.GetLength(0); i++)
                        sql = Regex.Replace(sql, Katalog[i, 0], Katalog[i, 1], RegexOptions.IgnoreCase);
                    komut = new SqliteCommand(TSql.Cevir(sql), veritabani);
                    if (parametreler != null)
                        foreach (var p in parametreler) komut.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
                    using (SqliteDataReader dr = komut.ExecuteReader())
                    {
                        bool sonuc = false;
                        do
                        {
                            if (dr.FieldCount == 0) continue;
                            sonuc = true;
                            c.Done(sonIsaret, 0x11, 0xC1, SonucYaz(dr, c));
                        } while (dr.NextResult());
                        if (!sonuc) c.Done(sonIsaret, 0x11, 0xC3, Math.Max(dr.RecordsAffected, 0));
                    }
                }
            }
            catch (Exception ex) when (ex is SqliteException || ex is FormatException || ex is InvalidCastException)
            {
                // Only the three exception types caught here become an error answer. Any other
                // exception leaves through Oturum's catch and the connection is closed with no
                // reply, whereas SQL Server reports the error and keeps the session open.
                c.Hata(ex.Message.Replace("\r", " ").Replace("\n", " "));
                c.Done(sonIsaret, 0x03, 0, 0);
            }
            if (rpc)
            {
                c.B(0x79).I32(0);
                c.Done(0xFE, 0, 0, 0);
            }
        }

        /// <summary>Column types as declared (a [bit] is a bit), else as the first value found.</summary>
        static long SonucYaz(SqliteDataReader dr, Yazici c)
        {
            var satirlar = new List<object[]>();
            while (dr.Read())
            {
                var satir = new object[dr.FieldCount];
                for (int i = 0; i < satir.Length; i++) satir[i] = dr.IsDBNull(i) ? null : dr.GetValue(i);
                satirlar.Add(satir);
            }
            var turler = new Type[dr.FieldCount];
            for (int i = 0; i < turler.Length; i++)
            {
                string bildirilen = (dr.GetDataTypeName(i) ?? "").ToLowerInvariant();
                // Columns declared decimal, numeric or money are sent as float, so SqlClient hands
                // back a double where SQL Server would give a decimal. Columns declared date or
                // smalldatetime are sent as datetime.
                if (bildirilen.StartsWith("bit")) turler[i] = typeof(bool);
                else if (bildirilen.StartsWith("bigint")) turler[i] = typeof(long);
                else if (Regex.IsMatch(bildirilen, "^(int|smallint|tinyint)")) turler[i] = typeof(int);
                else if (Regex.IsMatch(bildirilen, "^(float|real|double|decimal|numeric|money)")) turler[i] = typeof(double);
                else if (Regex.IsMatch(bildirilen, "^(datetime|date|smalldatetime)")) turler[i] = typeof(DateTime);
                else if (Regex.IsMatch(bildirilen, "^(image|varbinary|binary|blob)")) turler[i] = typeof(byte[]);
                else if (Regex.IsMatch(bildirilen, "^(nvarchar|varchar|nchar|char|text|ntext)")) turler[i] = typeof(string);
                else
                {
                    object ilk = satirlar.Find(s => s[i] != null)?[i];
                    turler[i] = ilk == null ? typeof(string) : ilk is long || ilk is int ? (satirlar.TrueForAll(s => s[i] == null || Math.Abs(Convert.ToInt64(s[i])) <= int.MaxValue) ? typeof(int) : typeof(long))
                        : ilk is double || ilk is float || ilk is decimal ? typeof(double) : ilk.GetType();
                }
            }
            c.B(0x81).U16(turler.Length);
            for (int i = 0; i < turler.Length; i++)
            {
                // Every column is flagged nullable with user type 0, whatever its declaration,
                // whereas SQL Server reports each column's real nullability.
                c.I32(0).U16(0x0001);
                Type t = turler[i];
                if (t == typeof(bool)) c.B(0x68).B(1);
                else if (t == typeof(int)) c.B(0x26).B(4);
                else if (t == typeof(long)) c.B(0x26).B(8);
                else if (t == typeof(double)) c.B(0x6D).B(8);
                else if (t == typeof(DateTime)) c.B(0x6F).B(8);
                else if (t == typeof(byte[])) c.B(0xA5).U16(8000);
                else c.B(0xE7).U16(8000).Bs(Harmanlama);
                c.BVarchar(dr.GetName(i));
            }
            foreach (object[] satir in satirlar)
            {
                c.B(0xD1);
                for (int i = 0; i < turler.Length; i++)
                {
                    object v = satir[i];
                    Type t = turler[i];
                    if (t == typeof(string) || t == typeof(byte[]))
                    {
                        if (v == null) { c.U16(0xFFFF); continue; }
                        byte[] b = v as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                        c.U16(b.Length).Bs(b);
                    }
                    else if (v == null) c.B(0);
                    else if (t == typeof(bool)) c.B(1).B((byte)(Convert.ToBoolean(v) ? 1 : 0));
                    else if (t == typeof(int)) c.B(4).I32(Convert.ToInt32(v));
                    else if (t == typeof(long)) c.B(8).Bs(BitConverter.GetBytes(Convert.ToInt64(v)));
                    else if (t == typeof(double)) c.B(8).Bs(BitConverter.GetBytes(Convert.ToDouble(v)));
                    else
                    {
                        DateTime d = Convert.ToDateTime(v, CultureInfo.InvariantCulture);
                        c.B(8).I32((d.Date - new DateTime(1900, 1, 1)).Days).I32((int)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3));
                    }
                }
            }
            return satirlar.Count;
        }

        /// <summary>Reads an RPC's parameter values in the types SqlClient sends.</summary>
        class Okuyucu
        {
            readonly byte[] v;
            int k;

            public Okuyucu(byte[] veri, int konum) { v = veri; k = konum; }

            public int Kalan { get { return v.Length - k; } }
            public byte B() { return v[k++]; }
            public int U16() { k += 2; return BitConverter.ToUInt16(v, k - 2); }
            byte[] Bs(int n) { var b = new byte[n]; Buffer.BlockCopy(v, k, b, 0, n); k += n; return b; }
            public string Metin(int karakter) { return Encoding.Unicode.GetString(Bs(karakter * 2)); }

            byte[] Uzun(int azami)
            {
                if (azami != 0xFFFF)
                {
                    int n = U16();
                    return n == 0xFFFF ? null : Bs(n);
                }
                ulong toplam = BitConverter.ToUInt64(Bs(8), 0);
                if (toplam == ulong.MaxValue) return null;
                var m = new MemoryStream();
                for (int n; (n = BitConverter.ToInt32(Bs(4), 0)) != 0;) m.Write(Bs(n), 0, n);
                return m.ToArray();
            }

            public object Deger()
            {
                byte tur = B();
                switch (tur)
                {
                    case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                        {
                            int azami = U16();
                            Bs(5);
                            byte[] b = Uzun(azami);
                            // varchar and char parameters are decoded with one fixed code page,
                            // ignoring the five collation bytes skipped above. SQL Server decodes
                            // them by the collation the parameter carries.
                            return b == null ? null : (tur == 0xE7 || tur == 0xEF ? Encoding.Unicode : Encoding.GetEncoding(1254)).GetString(b);
                        }
                    case 0xA5: case 0xAD:
                        return Uzun(U16());
                    case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24:
                        {
                            B();
                            int n = B();
                            if (n == 0) return null;
                            byte[] b = Bs(n);
                            if (tur == 0x68) return b[0] != 0;
                            // A uniqueidentifier parameter is bound as its text form rather than
                            // as a GUID value.
                            if (tur == 0x24) return new Guid(b).ToString();
                            if (tur == 0x26) return n == 1 ? b[0] : n == 2 ? BitConverter.ToInt16(b, 0) : n == 4 ? BitConverter.ToInt32(b, 0) : (object)BitConverter.ToInt64(b, 0);
                            if (tur == 0x6D) return n == 4 ? (double)BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                            return n == 4
                                ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
                                : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
                        }
                    case 0x28: case 0x2A:
                        {
                            int olcek = tur == 0x2A ? B() : 0;
                            int n = B();
                            if (n == 0) return null;
                            byte[] b = Bs(n);
                            long zaman = 0;
                            for (int i = n - 4; i >= 0 && tur == 0x2A; i--) zaman = (zaman << 8) | b[i];
                            int gun = b[n - 3] | (b[n - 2] << 8) | (b[n - 1] << 16);
                            return new DateTime(1, 1, 1).AddDays(gun).AddTicks(zaman * (long)Math.Pow(10, 7 - olcek));
                        }
                    case 0x6A: case 0x6C:
                        {
                            B(); B();
                            int olcek = B();
                            int n = B();
                            if (n == 0) return null;
                            byte[] b = Bs(n);
                            decimal d = 0;
                            for (int i = n - 1; i >= 1; i--) d = d * 256 + b[i];
                            // A decimal or numeric parameter reaches SQLite as a double, so digits
                            // beyond double precision are lost, whereas SQL Server keeps the exact
                            // decimal.
                            return (double)((b[0] == 1 ? d : -d) / (decimal)Math.Pow(10, olcek));
                        }
                }
                // Any other parameter type throws out of Rpc, outside Calistir's error handling,
                // so the whole session is dropped, whereas SQL Server would accept the value.
                throw new NotSupportedException("TDS parameter type 0x" + tur.ToString("X2") + " is not handled by the stand-in.");
            }
        }

        /// <summary>Builds a token stream of the server's answer.</summary>
        class Yazici
        {
            readonly MemoryStream m = new MemoryStream();
            long sonDone = -1;

            public int Uzunluk { get { return (int)m.Length; } }
            public byte[] Bayt() { return m.ToArray(); }
            public Yazici B(byte b) { m.WriteByte(b); return this; }
            public Yazici Bs(byte[] b) { m.Write(b, 0, b.Length); return this; }
            public Yazici U16(int n) { return Bs(BitConverter.GetBytes((ushort)n)); }
            public Yazici I32(int n) { return Bs(BitConverter.GetBytes(n)); }
            public Yazici BVarchar(string s) { return B((byte)s.Length).Bs(Ucs(s)); }

            public void EnvChange(byte tur, byte[] yeni, byte[] eski)
            {
                bool metin = tur != 7;
                int n = 1 + 1 + yeni.Length + 1 + eski.Length;
                B(0xE3).U16(n).B(tur).B((byte)(metin ? yeni.Length / 2 : yeni.Length)).Bs(yeni).B((byte)(metin ? eski.Length / 2 : eski.Length)).Bs(eski);
            }

            public void Done(byte token, int durum, int komut, long satir)
            {
                // Every DONE and DONEINPROC is written with MORE; see SonDoneBitir.
                if (token == 0xFD || token == 0xFF) { sonDone = m.Length; durum |= 0x01; }
                B(token).U16(durum).U16(komut).Bs(BitConverter.GetBytes(satir));
            }

            public void SonDoneBitir()
            {
                if (sonDone < 0) return;
                byte[] b = m.GetBuffer();
                b[sonDone + 1] &= 0xFE;
            }

            public void Hata(string mesaj)
            {
                var h = new Yazici().I32(50000).B(1).B(16).U16(mesaj.Length).Bs(Ucs(mesaj)).BVarchar("SqlServerStandIn").B(0).I32(1);
                B(0xAA).U16(h.Uzunluk).Bs(h.Bayt());
            }
        }
    }
}
