// Stand-in for the company web service (SOAP 1.1, namespace http://tempuri.org/), which these
// machines cannot reach. It listens on localhost only and answers every operation of the client
// VersiyonGuncelleme.MustahsilWS.WebService from its own SQLite data file; what it serves is what
// a test or a person puts into that file (see the README).
// Start: mono MustahsilWS.exe [port] [data file] [appSifre]   (defaults: 8731 mustahsilws.db mustahsil)
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Mono.Data.Sqlite;

namespace MustahsilWin.Stubs
{
    public class MustahsilWS : IDisposable
    {
        const string Ns = "http://tempuri.org/";
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>The data file's tables; dates are stored as yyyy-MM-dd HH:mm:ss text.</summary>
        public const string Sema = @"
CREATE TABLE IF NOT EXISTS AYARLAR (AD TEXT PRIMARY KEY, DEGER TEXT);
CREATE TABLE IF NOT EXISTS KULLANICILAR (KULLANICIKODU TEXT PRIMARY KEY, KULLANICIADI TEXT, SIFRE TEXT, YONETICI TEXT DEFAULT '0');
CREATE TABLE IF NOT EXISTS BANKALAR (NETBANKAKODU TEXT PRIMARY KEY, BANKAKODU TEXT, BANKAADI TEXT);
CREATE TABLE IF NOT EXISTS BANKASUBELERI (NETBANKAKODU TEXT, NETSUBEKODU TEXT, SUBEKODU TEXT, SUBEADI TEXT, PRIMARY KEY (NETBANKAKODU, NETSUBEKODU));
CREATE TABLE IF NOT EXISTS BOLGELER (BOLGEKODU TEXT PRIMARY KEY, BOLGEADI TEXT, HAMMADDESTOKKODU TEXT, IKINCIKALITESTOKKODU TEXT, SEZONKODU TEXT);
CREATE TABLE IF NOT EXISTS MUSTERILER (MUSTERIKODU TEXT PRIMARY KEY, UNVAN TEXT, ADRES TEXT, IL TEXT, ILCE TEXT, VERGIDAIRESI TEXT, VERGINUMARASI TEXT,
  TCKIMLIKNUMARASI TEXT, TELEFON TEXT, BOLGEKODU TEXT, KAYITTARIHI TEXT, DUZELTMETARIHI TEXT, IBANNUMARASI TEXT, BANKAKODU TEXT, SUBEKODU TEXT,
  HESAPNO TEXT, ODEMEVADESI INT, NETBANKAKODU TEXT, NETSUBEKODU TEXT);
CREATE TABLE IF NOT EXISTS MUSTAHSILDETAY (TAKIPGUID TEXT PRIMARY KEY, MASTERTAKIPGUID TEXT, STOKKODU TEXT, OKUTULANBARKOD TEXT, KULLANICIKODU TEXT,
  SEZONKODU TEXT, MUSTERIKODU TEXT, BOLGEKODU TEXT, TARIH TEXT, KASAADEDI INT, BRUTKG REAL, DARA REAL, FIRE REAL, NETKG REAL, FIYAT REAL,
  NETTUTAR REAL, ONAYLANDIMI INT, ZAMAN TEXT, IMZA BLOB);";

        readonly HttpListener dinleyici = new HttpListener();
        readonly string veriDosyasi;
        readonly string appSifre;

        public MustahsilWS(int port, string veriDosyasi, string appSifre)
        {
            this.veriDosyasi = veriDosyasi;
            this.appSifre = appSifre;
            using (var baglanti = Baglan())
                new SqliteCommand(Sema, baglanti).ExecuteNonQuery();
            dinleyici.Prefixes.Add("http://localhost:" + port + "/");
            dinleyici.Start();
            new Thread(Dinle) { IsBackground = true }.Start();
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8731;
            var ws = new MustahsilWS(port, args.Length > 1 ? args[1] : "mustahsilws.db", args.Length > 2 ? args[2] : "mustahsil");
            Console.WriteLine("MustahsilWS stand-in: http://localhost:" + port + "/WebService.asmx, data " + Path.GetFullPath(ws.veriDosyasi));
            Thread.Sleep(Timeout.Infinite);
        }

        public void Dispose() { dinleyici.Close(); }

        SqliteConnection Baglan()
        {
            var baglanti = new SqliteConnection("Data Source=" + veriDosyasi);
            baglanti.Open();
            return baglanti;
        }

        void Dinle()
        {
            while (dinleyici.IsListening)
            {
                HttpListenerContext istek;
                try { istek = dinleyici.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Cevapla(istek));
            }
        }

        void Cevapla(HttpListenerContext baglam)
        {
            string govde;
            try
            {
                XElement islem = XDocument.Load(baglam.Request.InputStream).Descendants(XName.Get("Body", SoapNs)).Single().Elements().First();
                var p = islem.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
                object sonuc = Calistir(islem.Name.LocalName, p);
                govde = Zarf(w =>
                {
                    w.WriteStartElement(islem.Name.LocalName + "Response", Ns);
                    if (sonuc != null)
                    {
                        var s = new XmlSerializer(sonuc.GetType(), new XmlRootAttribute(islem.Name.LocalName + "Result") { Namespace = Ns });
                        s.Serialize(w, sonuc);
                    }
                    w.WriteEndElement();
                });
                baglam.Response.StatusCode = 200;
            }
            catch (Exception ex)
            {
                govde = Zarf(w =>
                {
                    w.WriteStartElement("soap", "Fault", SoapNs);
                    w.WriteElementString("faultcode", "soap:Server");
                    w.WriteElementString("faultstring", ex.Message);
                    w.WriteElementString("detail", "");
                    w.WriteEndElement();
                });
                baglam.Response.StatusCode = 500;
            }
            byte[] veri = Encoding.UTF8.GetBytes(govde);
            baglam.Response.ContentType = "text/xml; charset=utf-8";
            baglam.Response.ContentLength64 = veri.Length;
            baglam.Response.OutputStream.Write(veri, 0, veri.Length);
            baglam.Response.Close();
        }

        static string Zarf(Action<XmlWriter> icerik)
        {
            var sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteStartElement("soap", "Body", SoapNs);
                icerik(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        static string Tarih(string xsdTarih)
        {
            return XmlConvert.ToDateTime(xsdTarih, XmlDateTimeSerializationMode.Local).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        object Calistir(string islem, Dictionary<string, string> p)
        {
            if (islem != "DownloadUrl" && (!p.ContainsKey("appSifre") || p["appSifre"] != appSifre))
                throw new Exception("appSifre hatalı.");
            switch (islem)
            {
                case "DownloadUrl": return Ayar("DOWNLOADURL");
                case "AktifSezon": return Ayar("AKTIFSEZON");
                case "KullaniciListesi": return Liste("SELECT KULLANICIKODU,KULLANICIADI,SIFRE,YONETICI FROM KULLANICILAR", null);
                case "BankaListesi": return Liste("SELECT NETBANKAKODU,BANKAKODU,BANKAADI FROM BANKALAR", null);
                case "BankaSubeListesi": return Liste("SELECT NETBANKAKODU,NETSUBEKODU,SUBEKODU,SUBEADI FROM BANKASUBELERI", null);
                case "BolgeListesi": return Liste("SELECT BOLGEKODU,BOLGEADI,HAMMADDESTOKKODU,IKINCIKALITESTOKKODU,SEZONKODU FROM BOLGELER", null);
                case "MustahsilListesi":
                    return Liste("SELECT * FROM MUSTERILER WHERE julianday(KAYITTARIHI) >= julianday(@SONTARIH) OR julianday(DUZELTMETARIHI) >= julianday(@SONTARIH)",
                        new Dictionary<string, object> { { "@SONTARIH", Tarih(p["SONTARIH"]) } });
                case "YeniMusteriKoduVer":
                    using (var baglanti = Baglan())
                    {
                        // Numbers are handed out once, and a code some farmer already has is skipped.
                        object son = new SqliteCommand("SELECT DEGER FROM AYARLAR WHERE AD='SONMUSTERINO'", baglanti).ExecuteScalar();
                        long n = son == null ? 0 : long.Parse((string)son, CultureInfo.InvariantCulture);
                        var varmi = new SqliteCommand("SELECT COUNT(*) FROM MUSTERILER WHERE MUSTERIKODU=@KOD", baglanti);
                        string kod;
                        do
                        {
                            kod = "M" + (++n).ToString("D6", CultureInfo.InvariantCulture);
                            varmi.Parameters.Clear();
                            varmi.Parameters.AddWithValue("@KOD", kod);
                        } while ((long)varmi.ExecuteScalar() > 0);
                        var sakla = new SqliteCommand("INSERT OR REPLACE INTO AYARLAR (AD,DEGER) VALUES ('SONMUSTERINO',@N)", baglanti);
                        sakla.Parameters.AddWithValue("@N", n.ToString(CultureInfo.InvariantCulture));
                        sakla.ExecuteNonQuery();
                        return kod;
                    }
                case "MustahsilCariKartAc":
                    p["KAYITTARIHI"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    // A null string is left out of the request, so VD and VN may be missing.
                    string vd, vn;
                    p.TryGetValue("VD", out vd);
                    p.TryGetValue("VN", out vn);
                    p["VERGIDAIRESI"] = vd;
                    p["VERGINUMARASI"] = vn;
                    return Ekle("MUSTERILER", p, "MUSTERIKODU", "UNVAN", "ADRES", "IL", "ILCE", "TELEFON", "BOLGEKODU", "VERGIDAIRESI", "VERGINUMARASI",
                        "TCKIMLIKNUMARASI", "IBANNUMARASI", "BANKAKODU", "SUBEKODU", "HESAPNO", "NETBANKAKODU", "NETSUBEKODU", "KAYITTARIHI");
                case "MustahsilDetayKaydet":
                    p["TARIH"] = Tarih(p["TARIH"]);
                    p["ZAMAN"] = Tarih(p["ZAMAN"]);
                    return Ekle("MUSTAHSILDETAY", p, "TAKIPGUID", "MASTERTAKIPGUID", "STOKKODU", "OKUTULANBARKOD", "KULLANICIKODU", "SEZONKODU", "MUSTERIKODU",
                        "BOLGEKODU", "TARIH", "KASAADEDI", "BRUTKG", "DARA", "FIRE", "NETKG", "FIYAT", "NETTUTAR", "ONAYLANDIMI", "ZAMAN", "IMZA");
            }
            throw new Exception("Bilinmeyen işlem: " + islem);
        }

        string Ayar(string ad)
        {
            using (var baglanti = Baglan())
            {
                var komut = new SqliteCommand("SELECT DEGER FROM AYARLAR WHERE AD=@AD", baglanti);
                komut.Parameters.AddWithValue("@AD", ad);
                return komut.ExecuteScalar() as string;
            }
        }

        DataSet Liste(string sql, Dictionary<string, object> parametreler)
        {
            using (var baglanti = Baglan())
            {
                var komut = new SqliteCommand(sql, baglanti);
                if (parametreler != null)
                    foreach (var p in parametreler) komut.Parameters.AddWithValue(p.Key, p.Value);
                var ds = new DataSet("Liste");
                var dt = new DataTable("Tablo");
                using (var dr = komut.ExecuteReader())
                {
                    for (int i = 0; i < dr.FieldCount; i++) dt.Columns.Add(dr.GetName(i), typeof(string));
                    while (dr.Read())
                    {
                        var satir = new object[dr.FieldCount];
                        for (int i = 0; i < dr.FieldCount; i++)
                            satir[i] = dr.IsDBNull(i) ? (object)DBNull.Value : Convert.ToString(dr.GetValue(i), CultureInfo.InvariantCulture);
                        dt.Rows.Add(satir);
                    }
                }
                ds.Tables.Add(dt);
                return ds;
            }
        }

        /// <summary>Inserts a row of the request's values; false where its key is taken.</summary>
        bool Ekle(string tablo, Dictionary<string, string> p, params string[] kolonlar)
        {
            using (var baglanti = Baglan())
            {
                var komut = new SqliteCommand("INSERT OR IGNORE INTO " + tablo + " (" + string.Join(",", kolonlar) + ") VALUES (@" + string.Join(",@", kolonlar) + ")", baglanti);
                foreach (string k in kolonlar)
                {
                    string deger;
                    p.TryGetValue(k, out deger);
                    komut.Parameters.AddWithValue("@" + k, k == "IMZA" && deger != null ? (object)Convert.FromBase64String(deger) : deger);
                }
                return komut.ExecuteNonQuery() > 0;
            }
        }
    }
}
