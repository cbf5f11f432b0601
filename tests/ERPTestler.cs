using System;
using System.Data.SqlClient;
using System.IO;
using MustahsilWin.Stubs;
using MustahsilWin.Tablolar;
using Xunit;

namespace MustahsilWin.Tests
{
    /// <summary>The ERP database, against the SQL Server stand-in.</summary>
    public class ERPTestler : IDisposable
    {
        readonly SqlServer sunucu;

        public ERPTestler()
        {
            // A folder named with a new GUID keeps each test's databases apart from every other
            // test and run.
            string klasor = Path.Combine(Path.GetTempPath(), "erp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(klasor);
            // Baglanti reads the port back from sunucu.Port rather than using the 0 passed here,
            // so the connection strings can only be built after the server exists.
            sunucu = new SqlServer(0, klasor);
            // ERP and LOGOURETIM are separate catalogs on the same server; every test starts with
            // ERPTYPE NETSIS, and some switch to LOGO.
            frmGiris.ConnectionStringERP = Baglanti("ERP");
            frmGiris.ConnectionStringLOGOURETIM = Baglanti("LOGOURETIM");
            frmGiris.ERPTYPE = "NETSIS";
        }

        public void Dispose() { sunucu.Dispose(); }

        string Baglanti(string veritabani)
        {
            // The host and port are joined by a comma, which is the SqlClient form for a port;
            // Encrypt=false and a 5-second timeout are also set.
            return "Data Source=127.0.0.1," + sunucu.Port + ";Initial Catalog=" + veritabani + ";User ID=sa;Password=sa;Encrypt=false;Connect Timeout=5";
        }

        /// <summary>
        /// Opens its own connection, so the check does not depend on any connection the program
        /// keeps; ExecuteScalar returns the first column of the first row.
        /// </summary>
        static object Deger(string baglanti, string sql)
        {
            using (var b = new SqlConnection(baglanti))
            {
                b.Open();
                return new SqlCommand(sql, b).ExecuteScalar();
            }
        }

        [Fact]
        public void TablolariOlusturBosVeritabaniniKurarIkinciCalismaBozmaz()
        {
            Assert.True(SQLLER.ERPBaglantisiVarmi());
            Assert.False(SQLLER.tabloVarmi("ZZZ_MUSTAHSILMASTER"));
            // A table made by an older script gets the columns it lacks.
            Assert.True(SQLLER.SQLCalistir(SQLLER.ZZZ_MUSTAHSILKASA.Replace("[ISEMRINO] [nvarchar](50) NULL,", "")));
            Assert.False(SQLLER.kolonVarmi("ZZZ_MUSTAHSILKASA", "ISEMRINO"));
            SQLLER.TablolariOlustur();
            Assert.True(SQLLER.kolonVarmi("ZZZ_MUSTAHSILKASA", "ISEMRINO"));
            foreach (string tablo in new[] { "ZZZ_KULLANICILAR", "ZZZ_SEZON", "ZZZ_AKTIFSEZON", "ZZZ_BOLGELER", "ZZZ_MUSTAHSILMASTER", "ZZZ_MUSTAHSILDETAY", "ZZZ_MUSTAHSILKASA" })
                Assert.True(SQLLER.tabloVarmi(tablo), tablo);
            Assert.True(SQLLER.kolonVarmi("ZZZ_MUSTAHSILDETAY", "BORCSORGULANDI"));
            Assert.False(SQLLER.kolonVarmi("ZZZ_MUSTAHSILDETAY", "YOK"));
            // Besides tables, setup under NETSIS is expected to create both functions and both
            // NETSIS procedures, but not the LOGO procedure.
            Assert.True(SQLLER.fonksiyonVarmi("fn_nvarcharToInt"));
            Assert.True(SQLLER.fonksiyonVarmi("MustahsilVadeTarihi"));
            Assert.True(SQLLER.procedureVarmi("sp_MBT_MustahsilKaydet"));
            Assert.True(SQLLER.procedureVarmi("sp_MBT_MustahsilKaydetTek"));
            Assert.False(SQLLER.procedureVarmi("sp_MBT_LOGO_MustahsilKaydet"));
            Assert.False(SQLLER.triggerVarmi("TRG_YOK"));
            // A null table name gives false rather than an exception.
            Assert.False(SQLLER.tabloVarmi(null));

            // A row is added before the second run; a count of 1 afterwards shows that running
            // TablolariOlustur again neither empties ZZZ_SEZON nor adds rows to it.
            Assert.True(SQLLER.SQLCalistir("INSERT INTO ZZZ_SEZON (SEZON,BIRIMNUMARASI) VALUES ('KIRAZ',1)"));
            SQLLER.TablolariOlustur();
            Assert.Equal(1, Deger(frmGiris.ConnectionStringERP, "SELECT COUNT(*) FROM ZZZ_SEZON"));
            Assert.True(SQLLER.fonksiyonVarmi("MustahsilVadeTarihi"));

            // With LOGO selected and a separate catalog in use, setup installs
            // sp_MBT_LOGO_MustahsilKaydet and leaves out the NETSIS procedure.
            frmGiris.ERPTYPE = "LOGO";
            frmGiris.ConnectionStringERP = Baglanti("LOGOERP");
            SQLLER.TablolariOlustur();
            Assert.True(SQLLER.procedureVarmi("sp_MBT_LOGO_MustahsilKaydet"));
            Assert.False(SQLLER.procedureVarmi("sp_MBT_MustahsilKaydet"));
        }

        [Fact]
        public void BaslikERPyeYazilirBulunurVeSatirlardanGuncellenir()
        {
            SQLLER.TablolariOlustur();
            Assert.False(MUSTAHSILMASTER.MustahsilMasterKaydiVarmiERP("G1"));
            // The header is written with tracking guid G1 and zero totals, and TARIH is read back
            // as today's date.
            Assert.True(MUSTAHSILMASTER.MustahsilMasterKaydetERP("K1", "KIRAZ", "M1", "B1", DateTime.Today, 0, 0, 0, 0, 0, 0, 0, "G1", DateTime.Now, 0, DateTime.Today));
            Assert.True(MUSTAHSILMASTER.MustahsilMasterKaydiVarmiERP("G1"));
            Assert.Equal(DateTime.Today, Deger(frmGiris.ConnectionStringERP, "SELECT TARIH FROM ZZZ_MUSTAHSILMASTER"));

            // string.Format fills the columns in this order: {0} KASAADEDI, {1} BRUTKG, {2} DARA,
            // {3} NETKG, {4} NETTUTAR and {5} TAKIPGUID. Each row is tied to the header through
            // MASTERTAKIPGUID G1, and the N'' literal and GETDATE() stay in T-SQL form.
            string satir = "INSERT INTO ZZZ_MUSTAHSILDETAY (STOKKODU,KULLANICIKODU,SEZONKODU,MUSTERIKODU,BOLGEKODU,TARIH,KASAADEDI,BRUTKG,DARA,FIRE,NETKG,FIYAT,NETTUTAR,ONAYLANDIMI,MASTERTAKIPGUID,TAKIPGUID,ZAMAN) " +
                "VALUES ('H10','K1','KIRAZ','M1','B1','" + DateTime.Today.ToString("yyyy-MM-dd") + "',{0},{1},{2},0,{3},5,{4},0,'G1',N'{5}',GETDATE())";
            Assert.True(MustahsilOP.SQLCalistirERP(string.Format(satir, 2, 100.5, 10, 90.5, 452.5, "S1"), false));
            Assert.True(MustahsilOP.SQLCalistirERP(string.Format(satir, 3, 200, 20, 180, 900, "S2"), false));
            // A statement against a table that does not exist gives false instead of throwing.
            Assert.False(MustahsilOP.SQLCalistirERP("INSERT INTO YOK VALUES (1)", false));
            // The header totals are the sums of its rows: KASAADEDI 2+3=5, NETKG 90.5+180=270.5
            // and NETTUTAR 452.5+900=1352.5, and AKTARILDI stays 0.
            Assert.True(MUSTAHSILMASTER.MustahsilMasterGuncelleERP("G1"));
            using (var b = new SqlConnection(frmGiris.ConnectionStringERP))
            {
                b.Open();
                SqlDataReader dr = new SqlCommand("SELECT * FROM ZZZ_MUSTAHSILMASTER WHERE TAKIPGUID='G1'", b).ExecuteReader();
                Assert.True(dr.Read());
                Assert.Equal(5, dr["KASAADEDI"]);
                Assert.Equal(270.5, dr["NETKG"]);
                Assert.Equal(1352.5, dr["NETTUTAR"]);
                Assert.Equal(0, dr["AKTARILDI"]);
            }
        }

        [Fact]
        public void MusteriBilgileriNetsisVeLogodanOkunur()
        {
            // The NETSIS card tables are filled by position, and the second table holds the
            // identity number under the same code, 120.01.
            MustahsilOP.SQLCalistirERP("INSERT INTO TBLCASABIT VALUES ('120.01','ALI VELI','KEMALPASA IZMIR','M','1234567890')", false);
            MustahsilOP.SQLCalistirERP("INSERT INTO TBLCASABITEK VALUES ('120.01','11111111111')", false);
            Assert.True(MUSTERILER.VarmiERP("120.01"));
            Assert.Equal("ALI VELI", MUSTERILER.MusteriUnvanNetsisten("120.01"));
            Assert.Equal("KEMALPASA IZMIR", MUSTERILER.MusteriAdresiNetsisten("120.01"));
            Assert.Equal("11111111111", MUSTERILER.MusteriTCKIMLIKNUMARASINETSISDEN("120.01"));
            // An unknown or empty code gives false or an empty string rather than null or an
            // exception.
            Assert.False(MUSTERILER.VarmiERP("120.99"));
            Assert.Equal("", MUSTERILER.MusteriUnvanNetsisten("120.99"));
            Assert.Equal("", MUSTERILER.MusteriUnvanNetsisten(""));

            // Under LOGO the same lookup methods read LG_124_CLCARD, so the NETSIS row 120.01 is
            // no longer found.
            frmGiris.ERPTYPE = "LOGO";
            MustahsilOP.SQLCalistirERP("INSERT INTO LG_124_CLCARD (CODE,DEFINITION_,ADDR1,TCKNO) VALUES ('320.01','AYSE DEMIR','TORBALI','22222222222')", false);
            Assert.True(MUSTERILER.VarmiERP("320.01"));
            Assert.False(MUSTERILER.VarmiERP("120.01"));
            Assert.Equal("AYSE DEMIR", MUSTERILER.MusteriUnvanNetsisten("320.01"));
            Assert.Equal("TORBALI", MUSTERILER.MusteriAdresiNetsisten("320.01"));
            Assert.Equal("22222222222", MUSTERILER.MusteriTCKIMLIKNUMARASINETSISDEN("320.01"));
        }

        [Fact]
        public void ERPKullanicisiGirerVeYoneticiOlarakTaninir()
        {
            // Users are created directly in the LOGOURETIM catalog, and the asserts below show
            // Kullanicilar reading them from there.
            string logo = frmGiris.ConnectionStringLOGOURETIM;
            using (var b = new SqlConnection(logo))
            {
                b.Open();
                new SqlCommand(SQLLER.ZZZ_KULLANICILAR, b).ExecuteNonQuery();
                // One command is reused: after the first insert, @K and @Y are replaced through
                // the name indexer and the insert runs again, so @S stays 1 for both users.
                var ekle = new SqlCommand("INSERT INTO ZZZ_KULLANICILAR (KULLANICIKODU,SIFRE,YONETICI) VALUES (@K,@S,@Y)", b);
                ekle.Parameters.AddWithValue("@K", "mudur");
                ekle.Parameters.AddWithValue("@S", "1");
                ekle.Parameters.AddWithValue("@Y", true);
                ekle.ExecuteNonQuery();
                ekle.Parameters["@K"].Value = "isci";
                ekle.Parameters["@Y"].Value = false;
                ekle.ExecuteNonQuery();
            }
            // YONETICI comes back as the boolean true.
            Assert.Equal(true, Deger(logo, "SELECT YONETICI FROM ZZZ_KULLANICILAR WHERE KULLANICIKODU='mudur'"));
            Assert.True(Kullanicilar.KullaniciGirisKontrol("mudur", "1"));
            Assert.False(Kullanicilar.KullaniciGirisKontrol("mudur", "2"));
            // Only the user stored with YONETICI true counts as an administrator; isci is refused
            // even with the right password.
            Assert.True(Kullanicilar.Yoneticimi("mudur", "1"));
            Assert.False(Kullanicilar.Yoneticimi("isci", "1"));
        }

        [Fact]
        public void BaglantiKurulamayincaBulunamadiSayilir()
        {
            // Nothing is expected to listen on port 1, and the 1-second timeout makes each attempt
            // fail quickly; every helper below must report false rather than throw.
            frmGiris.ConnectionStringERP = "Data Source=127.0.0.1,1;Initial Catalog=ERP;User ID=sa;Password=sa;Connect Timeout=1";
            frmGiris.ConnectionStringLOGOURETIM = frmGiris.ConnectionStringERP;
            Assert.False(SQLLER.ERPBaglantisiVarmi());
            Assert.False(MUSTERILER.VarmiERP("120.01"));
            Assert.False(MUSTAHSILMASTER.MustahsilMasterKaydiVarmiERP("G1"));
            Assert.False(MustahsilOP.SQLCalistirERP("SELECT 1", false));
            Assert.False(Kullanicilar.KullaniciGirisKontrol("mudur", "1"));
            Assert.False(SQLLER.tabloVarmi("ZZZ_SEZON"));
        }
    }
}
