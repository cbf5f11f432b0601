using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using MustahsilWin.Stubs;
using VersiyonGuncelleme.MustahsilWS;
using Xunit;

namespace MustahsilWin.Tests
{
    /// <summary>The web service: the pull at start, the new farmer's code and each client operation.</summary>
    public class WebServisTestler : IDisposable
    {
        readonly string veriDosyasi = Path.Combine(Path.GetTempPath(), "ws-" + Guid.NewGuid().ToString("N") + ".db");
        readonly MustahsilWS servis;

        public WebServisTestler()
        {
            var bos = new TcpListener(IPAddress.Loopback, 0);
            bos.Start();
            int port = ((IPEndPoint)bos.LocalEndpoint).Port;
            bos.Stop();
            servis = new MustahsilWS(port, veriDosyasi, "gizli");
            frmGiris.appSifre = "gizli";
            MustahsilOP.ws.Url = "http://localhost:" + port + "/WebService.asmx";
            // AKTIFSEZON is the season that the login test expects in sezonKodu and that
            // AktifSezon returns; DOWNLOADURL is what DownloadUrl returns.
            Veri("INSERT INTO AYARLAR VALUES ('AKTIFSEZON','KIRAZ'),('DOWNLOADURL','http://localhost/yeni.zip')");
        }

        public void Dispose() { servis.Dispose(); }

        void Veri(string sql)
        {
            using (var baglanti = new SqliteConnection("Data Source=" + veriDosyasi))
            {
                baglanti.Open();
                new SqliteCommand(sql, baglanti).ExecuteNonQuery();
            }
        }

        [Fact]
        public void BaslangictaServistenCekilenKullaniciGirisYapar()
        {
            string bugun = DateTime.Today.ToString("yyyy-MM-dd");
            // M1 was registered today, M2 was corrected today, and M3 has both dates in the past;
            // the asserts show that only M1 and M2 reach the local database.
            Veri("INSERT INTO KULLANICILAR VALUES ('ws','Servis','s1','True');" +
                 "INSERT INTO BANKALAR VALUES ('10','B10','ZIRAAT');" +
                 "INSERT INTO BANKASUBELERI VALUES ('10','20','S20','KEMALPASA');" +
                 "INSERT INTO BOLGELER VALUES ('B1','BOLGE 1','H10','K10','KIRAZ');" +
                 "INSERT INTO MUSTERILER (MUSTERIKODU,UNVAN,TCKIMLIKNUMARASI,BOLGEKODU,KAYITTARIHI,DUZELTMETARIHI,ODEMEVADESI) VALUES" +
                 " ('M1','ALI','111','B1','" + bugun + " 08:00:00',NULL,30),('M2','VELI','222','B1','2025-01-01','" + bugun + " 09:30:00',NULL)," +
                 " ('M3','ESKI','333','B1','2025-01-01','2025-02-01',0)");
            // The local file does not exist yet, and the ERP string points at a closed port, so
            // everything checked below must come from the service; the empty sezonKodu must be
            // filled by the pull.
            frmGiris.ConnectionString = "Data Source=" + Path.Combine(Path.GetTempPath(), "cek-" + Guid.NewGuid().ToString("N") + ".sdf");
            frmGiris.ConnectionStringERP = "Data Source=127.0.0.1,1;Initial Catalog=ERP;User ID=sa;Password=sa;Connect Timeout=1";
            frmGiris.sezonKodu = "";
            // Any message box is answered with OK so a modal dialog cannot block the test, and a
            // Sayi of 0 confirms that none appeared.
            using (var mesaj = Diyalog<frmMessageBox>.Cevap("btnOK"))
            using (var giris = new frmGiris())
            {
                giris.Show();
                Assert.Equal(0, mesaj.Sayi);
            }
            Assert.Equal("KIRAZ", frmGiris.sezonKodu);
            Assert.True(KULLANICILAR.KullaniciGirisKontrol("ws", "s1"));
            Assert.True(KULLANICILAR.Yoneticimi("ws", "s1"));
            Assert.True(BANKALAR.Varmi("10"));
            Assert.True(BANKASUBELERI.Varmi("10", "20"));
            Assert.True(BOLGELER.Varmi("B1"));
            Assert.True(MUSTERILER.Varmi("M1"));
            Assert.True(MUSTERILER.Varmi("M2"));
            Assert.False(MUSTERILER.Varmi("M3"));
            // ODEMEVADESI 30 is carried over exactly as stored on the service.
            Assert.Equal("30", Ortak.Deger("SELECT ODEMEVADESI FROM MUSTERILER WHERE MUSTERIKODU='M1'"));
        }

        [Fact]
        public void YanlisAppSifreReddedilir()
        {
            frmGiris.appSifre = "yanlis";
            // A wrong password comes back as a SoapException whose message names appSifre, and the
            // pull method lets it through as well.
            var hata = Assert.Throws<SoapException>(() => MustahsilOP.WebServisBaglantisiVarmi());
            Assert.Contains("appSifre", hata.Message);
            Assert.Throws<SoapException>(() => MustahsilOP.WebServistenKullanicilariCek());
        }

        [Fact]
        public void YeniMusteriServisinKoduylaKaydedilir()
        {
            Ortak.YeniVeritabani();
            // With M000001 already in the service's data, the saved farmer gets M000002 and the
            // next direct request gets M000003.
            Veri("INSERT INTO MUSTERILER (MUSTERIKODU,UNVAN) VALUES ('M000001','VAR')");
            frmYeniMusteri.kaydedilenTcKimlikNumarasi = "";
            using (var form = new frmYeniMusteri())
            {
                form.Show();
                using (var mesaj = Diyalog<frmMessageBox>.Cevap("btnOK"))
                {
                    // Saving with empty fields shows a message containing 'boş olamaz', which the
                    // Diyalog answers with OK.
                    Ortak.Tikla(form, "BtnKaydet_Click");
                    Assert.Contains("boş olamaz", mesaj.Metin);
                }
                Ortak.Alan<TextBox>(form, "txtTcKimlikNo").Text = "12345678901";
                Ortak.Alan<TextBox>(form, "txtUnvan").Text = "YENI CIFTCI";
                Ortak.Tikla(form, "BtnKaydet_Click");
            }
            Assert.Equal("12345678901", frmYeniMusteri.kaydedilenTcKimlikNumarasi);
            // The saved row carries the code issued by the service, the title, and YENIKAYITMI 1.
            Assert.Equal("M000002|YENI CIFTCI|1", Ortak.Deger("SELECT MUSTERIKODU||'|'||UNVAN||'|'||YENIKAYITMI FROM MUSTERILER"));
            // Each code is handed out once.
            Assert.Equal("M000003", MustahsilOP.ws.YeniMusteriKoduVer("gizli"));
        }

        [Fact]
        public void IstemcininKalanIslemleri()
        {
            var ws = MustahsilOP.ws;
            Assert.Equal("http://localhost/yeni.zip", ws.DownloadUrl());
            Assert.True(ws.MustahsilCariKartAc("gizli", "C1", "ALI", "ADRES", "IZMIR", "KEMALPASA", "555", "B1", "VD", "VN", "111", "TR00", "B10", "S20", "1", "10", "20"));
            // Opening the same account code C1 a second time gives false.
            Assert.False(ws.MustahsilCariKartAc("gizli", "C1", "VELI", "", "", "", "", "", null, null, "", "", "", "", "", "", ""));
            Assert.Equal(1, ws.MustahsilListesi("gizli", DateTime.Today).Tables[0].Rows.Count);
            Assert.True(ws.MustahsilDetayKaydet("gizli", "H10", "", "K1", "KIRAZ", "C1", "B1", DateTime.Today, 2, 100, 10, 0, 90, 5, 450, 0, "G1", "S1", DateTime.Now, new byte[] { 1, 2, 3 }));
            // A second save with the same TAKIPGUID S1 gives false, and the query below shows that
            // the first save's signature bytes are kept.
            Assert.False(ws.MustahsilDetayKaydet("gizli", "H10", "", "K1", "KIRAZ", "C1", "B1", DateTime.Today, 2, 100, 10, 0, 90, 5, 450, 0, "G1", "S1", DateTime.Now, null));
            using (var baglanti = new SqliteConnection("Data Source=" + veriDosyasi))
            {
                baglanti.Open();
                Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])new SqliteCommand("SELECT IMZA FROM MUSTAHSILDETAY WHERE TAKIPGUID='S1'", baglanti).ExecuteScalar());
            }

            // The asynchronous call reports through its Completed event; the ManualResetEvent lets
            // the test wait up to 10 seconds and fail if the event never fires.
            var bitti = new ManualResetEvent(false);
            string sezon = null;
            ws.AktifSezonCompleted += (s, e) => { sezon = e.Result; bitti.Set(); };
            ws.AktifSezonAsync("gizli");
            Assert.True(bitti.WaitOne(10000));
            Assert.Equal("KIRAZ", sezon);
        }
    }
}
