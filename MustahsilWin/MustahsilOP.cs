/*
 * Manages a local SQL Server Compact database and fills it from a web service. On first setup,
 * VeriTabaniKur creates the database file and VarsayilanTablolariOlustur creates the tables, then
 * stamps VERSIYON with 999. On later starts, VersiyonGuncellemeIslemleri compares that stamp with
 * frmGiris.versiyon and adds any missing tables and columns. Every database helper opens its own
 * connection from frmGiris.ConnectionString, so that value must be set before any call. The fetch
 * methods pull lists through the shared ws proxy using frmGiris.appSifre, skip rows marked
 * deleted, hand each row to a table class's Kaydet and record progress in alinanVeriSayisi.
 */
using MustahsilWin.Islemler;
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;


namespace MustahsilWin
{
    /// <summary>
    /// Apart from VeriTabaniBaglantisiVarmi, which needs an instance, every member is static and is
    /// reached through the class name.
    /// </summary>
    public class MustahsilOP
    {
        #region  Web servis tanimlari

        /// <summary>
        /// One proxy is created when the type initializes, and every web service call in this class
        /// goes through it. Its methods return their DataSet directly, so each call blocks the
        /// caller until the service answers or throws.
        /// </summary>
        public static MustahsilWin.Islemler.Islem ws = new MustahsilWin.Islemler.Islem();
        /// <summary>
        /// Set to the 1-based index of the row being processed by whichever fetch method ran last,
        /// so after a loop of 5 rows it holds 5. No method resets it, so an empty result leaves the
        /// previous run's value in place.
        /// </summary>
        public static int alinanVeriSayisi = 0;
        #endregion

        #region Genel Fonksiyonlar

        public static bool InternetBaglantisiVarmi()
        {
            string Adres = "www.google.com.tr";
            bool baglantiDurumu = false;
            System.Net.NetworkInformation.Ping istek = new System.Net.NetworkInformation.Ping();
            try
            {
                // Waits at most 3000 ms. Any status other than Success falls through to the false
                // result, and exceptions such as a failed name lookup are swallowed by the empty
                // catch.
                System.Net.NetworkInformation.PingReply cevap = istek.Send(Adres, 3000);
                if (cevap.Status == System.Net.NetworkInformation.IPStatus.Success) 
                    return true;

            }
            catch
            {
                
            }
            return baglantiDurumu;

        }

        public static bool VeritabaniDosyasiVarmi(string DosyaAdi)
        {
            bool durum = false;

            // File.Exists gives false for a null or empty path, or one the process cannot read, so
            // those cases report that no database file exists.
            if (System.IO.File.Exists(DosyaAdi)) durum = true;


            return durum;
        }

        private bool VeriTabaniBaglantisiVarmi()
        {
            bool durum = false;
            // Opening and closing right away is the whole test; only a SqlCeException is caught,
            // and it is shown to the user before false is returned.
            SqlCeConnection baglanti = new SqlCeConnection(frmGiris.ConnectionString);
            try
            {
                baglanti.Open();
                baglanti.Close();
                durum = true;
            }
            catch (SqlCeException ex)
            {
                durum = false;
                frmMessageBox fmb = new frmMessageBox(ex.Message);
                fmb.ShowDialog();

            }

            return durum;

        }


        public static bool VeriTabaniKur()
        {
            bool durum = false;
            // CreateDatabase builds the file named in the connection string. Any SqlCeException is
            // shown in a dialog and turns into false, and nothing is created.
            SqlCeEngine motor = new SqlCeEngine(frmGiris.ConnectionString);
            try
            {
                motor.CreateDatabase();
                motor.Dispose();
                durum = true;
            }
            catch (SqlCeException ex)
            {
                durum = false;
                frmMessageBox fmb = new frmMessageBox(ex.Message);
                fmb.ShowDialog();
            }

            return durum;
        }


        public static void VarsayilanTablolariOlustur()
        {
            // Each table keys on its code column, while ID is only an identity counter, so a
            // repeated code is rejected by the primary key.
            string sql = "CREATE TABLE KULLANICILAR (ID INT IDENTITY(1,1) NOT NULL,KULLANICIKODU NVARCHAR(50) PRIMARY KEY NOT NULL,KULLANICIADI NVARCHAR(50) NULL,SIFRE NVARCHAR(50) NOT NULL,YONETICI INT NOT NULL)";
            // The result of SQLCalistir is ignored here, so one CREATE that fails (for example, on
            // an existing table) does not stop the ones after it.
            SQLCalistir(sql, false);

            string sql2 = "CREATE TABLE BOLGELER (ID INT IDENTITY(1,1) NOT NULL,BOLGEKODU NVARCHAR(50) PRIMARY KEY NOT NULL,BOLGEADI NVARCHAR(50) NOT NULL,HAMMADDESTOKKODU NVARCHAR(50) NULL,IKINCIKALITESTOKKODU NVARCHAR(50) NULL,SEZONKODU NVARCHAR(50) NOT NULL)";
            SQLCalistir(sql2, false);

            string sql3 = "CREATE TABLE SEZONLAR (ID INT IDENTITY(1,1) NOT NULL,SEZONKODU NVARCHAR(50) PRIMARY KEY NOT NULL,SEZONADI NVARCHAR(50) NOT NULL)";
            SQLCalistir(sql3, false);

            string sql4 = "CREATE TABLE STOKLAR (ID INT IDENTITY(1,1) NOT NULL,STOKKODU NVARCHAR(50) PRIMARY KEY NOT NULL,STOKADI NVARCHAR(50) NOT NULL,SEZONKODU NVARCHAR (50) NOT NULL)";
            SQLCalistir(sql4, false);

            string sql5 = "CREATE TABLE MUSTERILER (ID INT IDENTITY(1,1) NOT NULL,MUSTERIKODU NVARCHAR(50) PRIMARY KEY NOT NULL,UNVAN NVARCHAR(50) NOT NULL,ADRES NVARCHAR(255) NULL,IL NVARCHAR(50) NULL,ILCE NVARCHAR(50) NULL,VERGINUMARASI NVARCHAR(20) NULL,TCKIMLIKNUMARASI NVARCHAR(20) NULL,TELEFON NVARCHAR(50) NULL, BOLGEKODU NVARCHAR(50) NULL,YENIKAYITMI INT NOT NULL,KAYITTARIHI DATETIME NULL,DUZELTMETARIHI DATETIME NULL)";
            SQLCalistir(sql5, false);

            string sql6 = "CREATE TABLE MUSTAHSILMASTER (ID INT IDENTITY(1,1) NOT NULL,KULLANICIKODU NVARCHAR(50) NOT NULL,SEZONKODU NVARCHAR (50) NOT NULL,MUSTERIKODU NVARCHAR(50) NOT NULL,BOLGEKODU NVARCHAR(50) NOT NULL,TARIH DATETIME NOT NULL,KASAADEDI INT NOT NULL,BRUTKG FLOAT NOT NULL,DARA FLOAT NOT NULL,FIRE FLOAT NOT NULL,NETKG FLOAT NOT NULL,NETTUTAR FLOAT NOT NULL,ONAYLANDIMI INT NOT NULL,TAKIPGUID NVARCHAR(50) NOT NULL,ZAMAN DATETIME NOT NULL,YAZDIRILDIMI int NOT NULL,VADETARIHI DATETIME NULL)";
            SQLCalistir(sql6, false);

            string sql7 = "CREATE TABLE MUSTAHSILDETAY (ID INT IDENTITY(1,1) NOT NULL,STOKKODU NVARCHAR(50) NOT NULL,OKUTULANBARKOD NVARCHAR(255) NULL,KULLANICIKODU NVARCHAR(50) NOT NULL,SEZONKODU NVARCHAR (50) NOT NULL,MUSTERIKODU NVARCHAR(50) NOT NULL,BOLGEKODU NVARCHAR(50) NOT NULL,TARIH DATETIME NOT NULL,KASAADEDI INT NOT NULL,BRUTKG FLOAT NOT NULL,DARA FLOAT NOT NULL,FIRE FLOAT NOT NULL,NETKG FLOAT NOT NULL,FIYAT FLOAT NOT NULL,NETTUTAR FLOAT NOT NULL,ONAYLANDIMI INT NOT NULL,MASTERTAKIPGUID NVARCHAR(50) NOT NULL,TAKIPGUID NVARCHAR(50) NOT NULL,ZAMAN DATETIME NOT NULL,VADETARIHI DATETIME NULL,TCKIMLIKNO NVARCHAR(50) NULL)";
            SQLCalistir(sql7, false);

            string sql8 = "CREATE TABLE MUSTAHSILKASA (ID INT IDENTITY(1,1) NOT NULL,TAKIPGUID NVARCHAR(50) NOT NULL,BARKOD NVARCHAR(255) NOT NULL,ZAMAN DATETIME NOT NULL,AKTARILDI INT NOT NULL)";
            SQLCalistir(sql8, false);

            string sql9 = "CREATE TABLE VERSIYON (ID INT IDENTITY(1,1) NOT NULL,VERSIYON INT NOT NULL)";
            SQLCalistir(sql9, false);

            // 999 marks a freshly created schema. VersiyonGuncellemeIslemleri compares this value
            // with frmGiris.versiyon on later starts.
            SQLCalistir("INSERT INTO VERSIYON (VERSIYON) VALUES (999)", false);
        }

        public static void VersiyonGuncellemeIslemleri()
        {
            // Databases made before the VERSIYON table existed get it here, stamped 999. The
            // DELETE keeps the table to a single row before the INSERT.
            if (!TabloVarMi("VERSIYON"))
            {
                string sql9 = "CREATE TABLE VERSIYON (ID INT IDENTITY(1,1) NOT NULL,VERSIYON INT NOT NULL)";
                SQLCalistir(sql9, false);
                SQLCalistir("DELETE FROM VERSIYON", false);
                SQLCalistir("INSERT INTO VERSIYON (VERSIYON) VALUES (999)", false);
            }


            // If frmGiris.versiyon is 1000 and the stored stamp is 999, then 999 < 1000 and the
            // block runs; after it writes 1000, the next start finds 1000 not less than 1000 and
            // skips it. A read failure yields 0, which sends the block to run.
            int Versiyon = VersiyonOku();

            if (Versiyon < frmGiris.versiyon)
            {
                // Each added column is nullable, so ALTER TABLE succeeds on tables that already
                // hold rows.
                if (!TabloKolonVarMi("MUSTAHSILMASTER", "YAZDIRILDIMI"))
                {
                    TabloKolonOlustur("MUSTAHSILMASTER", "YAZDIRILDIMI", "INT", " NULL");
                }

                if (!TabloKolonVarMi("MUSTERILER", "VERGIDAIRESI"))
                {
                    TabloKolonOlustur("MUSTERILER", "VERGIDAIRESI", "NVARCHAR(50)", " NULL");
                }

                if (!TabloKolonVarMi("MUSTERILER", "ODEMEVADESI"))
                {
                    TabloKolonOlustur("MUSTERILER", "ODEMEVADESI", "INT", " NULL");
                }

                if (!TabloKolonVarMi("MUSTERILER", "BANKAKODU"))
                {
                    TabloKolonOlustur("MUSTERILER", "BANKAKODU", "NVARCHAR(10)", " NULL");
                }

                if (!TabloKolonVarMi("MUSTERILER", "SUBEKODU"))
                {
                    TabloKolonOlustur("MUSTERILER", "SUBEKODU", "NVARCHAR(10)", " NULL");
                }

                if (!TabloKolonVarMi("MUSTERILER", "NETBANKAKODU"))
                {
                    TabloKolonOlustur("MUSTERILER", "NETBANKAKODU", "NVARCHAR(10)", " NULL");
                }

                if (!TabloKolonVarMi("MUSTERILER", "NETSUBEKODU"))
                {
                    TabloKolonOlustur("MUSTERILER", "NETSUBEKODU", "NVARCHAR(10)", " NULL");
                }

                if (!TabloKolonVarMi("MUSTERILER", "HESAPNO"))
                {
                    TabloKolonOlustur("MUSTERILER", "HESAPNO", "NVARCHAR(50)", " NULL");
                }

                if (!TabloKolonVarMi("MUSTERILER", "IBANNUMARASI"))
                {
                    TabloKolonOlustur("MUSTERILER", "IBANNUMARASI", "NVARCHAR(50)", " NULL");
                }

                // New tables are created only when missing, so rerunning the block does not fail
                // on them.
                if (!TabloVarMi("BANKALAR"))
                {
                    string sql3 = "CREATE TABLE BANKALAR (ID INT IDENTITY(1,1) NOT NULL,BANKAKODU NVARCHAR(50) NOT NULL,NETBANKAKODU NVARCHAR(50) NOT NULL,BANKAADI NVARCHAR(50) NOT NULL)";
                    SQLCalistir(sql3, false);
                }

                if (!TabloVarMi("BANKASUBELERI"))
                {
                    string sql3 = "CREATE TABLE BANKASUBELERI (ID INT IDENTITY(1,1) NOT NULL,SUBEKODU NVARCHAR(50) NOT NULL,NETBANKAKODU NVARCHAR(50) NOT NULL,NETSUBEKODU NVARCHAR(50) NOT NULL,SUBEADI NVARCHAR(50) NOT NULL)";
                    SQLCalistir(sql3, false);
                }

                if (!TabloVarMi("GUNLUK"))
                {
                    string sql3 = "CREATE TABLE GUNLUK (ID INT IDENTITY(1,1) NOT NULL,BOLGEKODU NVARCHAR(50) NOT NULL,FIYAT FLOAT NOT NULL,TARIH DATETIME NOT NULL,VADETARIHI DATETIME NOT NULL)";
                    SQLCalistir(sql3, false);

                }

                if (!TabloKolonVarMi("MUSTAHSILMASTER","AKTARILDI"))
                {
                    TabloKolonOlustur("MUSTAHSILMASTER", "AKTARILDI", "INT", " NULL");
                    // The new column starts as NULL on old rows, so this sets them all to 0 and
                    // gives every existing record a definite value.
                    SQLCalistir("UPDATE MUSTAHSILMASTER SET AKTARILDI=0",false);
                }

                if (!TabloKolonVarMi("MUSTAHSILDETAY", "AKTARILDI"))
                {
                    TabloKolonOlustur("MUSTAHSILDETAY", "AKTARILDI", "INT", " NULL");
                    SQLCalistir("UPDATE MUSTAHSILDETAY SET AKTARILDI=0",false);
                    // When the detail column is first added, the master rows are also set to 0, so
                    // both tables start from the same flag value.
                    SQLCalistir("UPDATE MUSTAHSILMASTER SET AKTARILDI=0",false);
                }

                if (!TabloKolonVarMi("MUSTAHSILMASTER", "IMZA"))
                {
                    TabloKolonOlustur("MUSTAHSILMASTER", "IMZA", "IMAGE", " NULL");
                }

                if (!TabloKolonVarMi("GUNLUK", "VADETARIHI"))
                {
                    TabloKolonOlustur("GUNLUK", "VADETARIHI", "DATETIME", " NULL");
                }

                if (!TabloKolonVarMi("MUSTAHSILMASTER", "VADETARIHI"))
                {
                    TabloKolonOlustur("MUSTAHSILMASTER", "VADETARIHI", "DATETIME", " NULL");
                }

                if (!TabloKolonVarMi("MUSTAHSILDETAY", "VADETARIHI"))
                {
                    TabloKolonOlustur("MUSTAHSILDETAY", "VADETARIHI", "DATETIME", " NULL");
                }

                if (!TabloKolonVarMi("MUSTAHSILDETAY", "TCKIMLIKNO"))
                {
                    TabloKolonOlustur("MUSTAHSILDETAY", "TCKIMLIKNO", "NVARCHAR(50)", " NULL");
                }

                if (!TabloVarMi("MUSTAHSILKASA"))
                {
                    string sql8 = "CREATE TABLE MUSTAHSILKASA (ID INT IDENTITY(1,1) NOT NULL,TAKIPGUID NVARCHAR(50) NOT NULL,BARKOD NVARCHAR(255) NOT NULL,ZAMAN DATETIME NOT NULL,AKTARILDI INT NOT NULL)";
                    SQLCalistir(sql8, false);
                }

                // A MUSTAHSILKASA created just above already has AKTARILDI, so this branch only
                // acts on older copies of the table that lack it.
                if (!TabloKolonVarMi("MUSTAHSILKASA", "AKTARILDI"))
                {
                    TabloKolonOlustur("MUSTAHSILKASA", "AKTARILDI", "INT", " NULL");
                    SQLCalistir("UPDATE MUSTAHSILKASA SET AKTARILDI=0",false);
                }

                if (!TabloKolonVarMi("MUSTAHSILDETAY", "NETSISFISNO"))
                {
                    TabloKolonOlustur("MUSTAHSILDETAY", "NETSISFISNO", "NVARCHAR(50)", " NULL");
                }

                // Each step above checks before it creates, so running the block more than once
                // adds nothing twice. The single version row is then replaced with 1000.
                SQLCalistir("DELETE FROM VERSIYON", false);
                SQLCalistir("INSERT INTO VERSIYON (VERSIYON) VALUES (1000)", false);

            }
        }

        private static int VersiyonOku()
        {
            int Versiyon = 0;

            SqlCeConnection baglanti = new SqlCeConnection(frmGiris.ConnectionString);

            try
            {
                baglanti.Open();
                // Only the first row is read; an empty table leaves Versiyon at 0. Any error,
                // including a non-numeric value in int.Parse, closes the connection and returns 0.
                SqlCeCommand komut = new SqlCeCommand("SELECT * FROM VERSIYON", baglanti);
                SqlCeDataReader veri = komut.ExecuteReader();

                if (veri.Read())
                {
                    Versiyon = int.Parse(veri["VERSIYON"].ToString());
                }

                veri.Close();
                baglanti.Close();

            }
            catch
            {
                baglanti.Close();
            }
            return Versiyon;
        }
        public static bool TabloVarMi(string tabloAdi)
        {
            bool sonuc = false;

            SqlCeConnection baglanti = new SqlCeConnection(frmGiris.ConnectionString);
            // The connection opens before the try, so a failure to open reaches the caller rather
            // than the dialog below.
            baglanti.Open();
            try
            {
                SqlCeCommand sorgu = new SqlCeCommand("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME=@tabloAdi", baglanti);
                // A null name becomes an empty string, which matches no table, so the result is
                // false.
                sorgu.Parameters.AddWithValue("@tabloAdi", tabloAdi ?? "");
                SqlCeDataReader dr = sorgu.ExecuteReader();
                if (dr.Read())
                {
                    sonuc = true;
                }
                dr.Close();
                dr.Dispose();
                dr = null;
                baglanti.Close();
                baglanti.Dispose();
                baglanti = null;
            }
            catch
            {
                baglanti.Close();
                frmMessageBox fmb = new frmMessageBox("Versiyon uyuşmazlığı!\n Lütfen Norvelia ile irtibata geçip sorunu bildirin.");
                fmb.ShowDialog();

            }
            return sonuc;
        }
        public static bool TabloKolonVarMi(string tablo, string kolon)
        {
            // There is no try here, so opening or query errors propagate to the caller.
            bool sonuc = true;

            SqlCeConnection baglanti = new SqlCeConnection(frmGiris.ConnectionString);
            baglanti.Open();
            SqlCeCommand sorgu = new SqlCeCommand("SELECT COUNT(*) AS SAYI FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @tablo AND COLUMN_NAME=@kolon", baglanti);
            sorgu.Parameters.AddWithValue("@tablo", tablo ?? "");
            sorgu.Parameters.AddWithValue("@kolon", kolon ?? "");
            SqlCeDataReader oku = sorgu.ExecuteReader();
            if (oku.Read())
            {
                // COUNT(*) comes back as a number, compared as text. Any count other than "0"
                // means the column exists.
                if (oku["SAYI"].ToString() != "0")
                {
                    sonuc = true;
                }
                else
                {
                    sonuc = false;
                }
            }
            else
            {
                // If no row comes back, the column is treated as present, which makes callers skip
                // creating it.
                sonuc = true;
            }
            oku.Close();
            oku.Dispose();
            oku = null;
            baglanti.Close();
            baglanti.Dispose();
            baglanti = null;

            return sonuc;
        }
        public static void TabloKolonOlustur(string tablo, string kolon, string tipi, string NULLorNOTNULL)
        {
            SqlCeConnection baglanti = new SqlCeConnection(frmGiris.ConnectionString);
            try
            {
                baglanti.Open();

                // The statement is joined from plain strings, so every argument must already be a
                // valid SQL fragment. With tipi "DATETIME" and " NULL" it reads "ALTER TABLE
                // GUNLUK ADD COLUMN VADETARIHI DATETIME  NULL".
                string Sql = "ALTER TABLE " + tablo + " ADD COLUMN " + kolon + " " + tipi + " " + NULLorNOTNULL;

                SqlCeCommand kmt = new SqlCeCommand(Sql, baglanti);
                kmt.ExecuteNonQuery();

                baglanti.Close();
                baglanti.Dispose();
                baglanti = null;
            }
            catch
            {
                baglanti.Close();
                baglanti.Dispose();
                baglanti = null;
            }

        }

        /// <summary>
        /// Returns true only when ExecuteNonQuery completes. Any exception, such as invalid SQL or
        /// an open failure, is swallowed and gives false.
        /// </summary>
        public static bool SQLCalistir(string sql, bool mesajCiksinmi)
        {
            bool sonuc = false;

            SqlCeConnection baglanti = new SqlCeConnection(frmGiris.ConnectionString);
            try
            {
                baglanti.Open();

                SqlCeCommand kmt = new SqlCeCommand(sql, baglanti);
                kmt.ExecuteNonQuery();

                if (mesajCiksinmi)
                {
                    // The confirmation appears only after a successful execution and only when
                    // mesajCiksinmi is true.
                    MessageBox.Show("İşlem Yapıldı.", "...:::Bilgi:::...", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                }

                baglanti.Close();
                sonuc = true;
            }
            catch
            {
                baglanti.Close();
                sonuc = false;
            }

            baglanti.Dispose();
            baglanti = null;

            return sonuc;
        }

        /// <summary>
        /// Same pattern as SQLCalistir, but it runs against the SQL Server database in
        /// frmGiris.ConnectionStringERP through System.Data.SqlClient.
        /// </summary>
        public static bool SQLCalistirERP(string sql, bool mesajCiksinmi)
        {
            bool sonuc = false;

            System.Data.SqlClient.SqlConnection baglanti = new System.Data.SqlClient.SqlConnection(frmGiris.ConnectionStringERP);
            try
            {
                baglanti.Open();

                System.Data.SqlClient.SqlCommand kmt = new System.Data.SqlClient.SqlCommand(sql, baglanti);
                kmt.ExecuteNonQuery();

                if (mesajCiksinmi)
                {
                    MessageBox.Show("İşlem Yapıldı.", "...:::Bilgi:::...", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                }

                baglanti.Close();
                sonuc = true;
            }
            catch
            {
                baglanti.Close();
                sonuc = false;
            }

            baglanti.Dispose();
            baglanti = null;

            return sonuc;
        }
        #endregion

        #region WEBSERVIS KARAKTERISTIK ISLEMLER

        public static bool WebServisBaglantisiVarmi()
        {

            // Stores the service's active season code in frmGiris.sezonKodu. An exception from the
            // call propagates; otherwise the method reports true.
            frmGiris.sezonKodu=ws.AktifSezon(frmGiris.appSifre);
            return true;
        }



        /// <summary>
        /// Each public WebServisten method only delegates to the matching private or public worker
        /// below, which does the fetch and save.
        /// </summary>
        public static void WebServistenKullanicilariCek()
        {
            KullanicilariCek();
        }

        public static void KullanicilariCek()
        {
            // The list is expected in the first table of the returned DataSet.
            DataSet ds = ws.KullaniciListesi(frmGiris.appSifre);

            DataTable dt = ds.Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                alinanVeriSayisi = i + 1;
                System.Data.DataRow dr = dt.Rows[i];
                // Rows marked Deleted are skipped, but they still advance alinanVeriSayisi.
                if (dr.RowState != DataRowState.Deleted)
                {
                    int YONETICI = 0;
                    // Administrator flag: "True" in any letter case or "1" gives 1, and every
                    // other value, including empty, gives 0.
                    if (dr["YONETICI"].ToString().ToUpper() == "TRUE" || dr["YONETICI"].ToString() == "1") YONETICI = 1;

                    // Each user is handed to KULLANICILAR.Kaydet one at a time, with a save per
                    // row.
                    KULLANICILAR.Kaydet(dr["KULLANICIKODU"].ToString(), dr["KULLANICIADI"].ToString(), dr["SIFRE"].ToString(), YONETICI);
                }
                else
                {

                }

            }


        }



        public static void WebServistenBankalariCek()
        {
            BankalariCek();
        }

        private static void BankalariCek()
        {
            // Same loop as KullanicilariCek: first table, deleted rows skipped, one save per row.
            DataSet ds = ws.BankaListesi(frmGiris.appSifre);

            DataTable dt = ds.Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                alinanVeriSayisi = i + 1;
                System.Data.DataRow dr = dt.Rows[i];
                if (dr.RowState != DataRowState.Deleted)
                {
                    // NETBANKAKODU is passed first, then BANKAKODU and BANKAADI; this order must
                    // match BANKALAR.Kaydet's parameters.
                    BANKALAR.Kaydet(dr["NETBANKAKODU"].ToString(), dr["BANKAKODU"].ToString(), dr["BANKAADI"].ToString());
                }
                else
                {

                }

            }

            return;
        }


        public static void WebServistenBankaSubeleriniCek()
        {
            BankaSubeleriniCek();
        }

        private static void BankaSubeleriniCek()
        {
            DataSet ds = ws.BankaSubeListesi(frmGiris.appSifre);

            DataTable dt = ds.Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                alinanVeriSayisi = i + 1;
                System.Data.DataRow dr = dt.Rows[i];
                if (dr.RowState != DataRowState.Deleted)
                {
                    // Argument order is NETBANKAKODU, NETSUBEKODU, SUBEKODU, SUBEADI, and it must
                    // stay in step with BANKASUBELERI.Kaydet.
                    BANKASUBELERI.Kaydet(dr["NETBANKAKODU"].ToString(),dr["NETSUBEKODU"].ToString(), dr["SUBEKODU"].ToString(), dr["SUBEADI"].ToString());
                }
                else
                {

                }

            }

            return;
        }


        public static void WebServistenBolgeleriCek()
        {
            BolgeleriCek();
        }

        private static void BolgeleriCek()
        {
            DataSet ds = ws.BolgeListesi(frmGiris.appSifre);

            DataTable dt = ds.Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                alinanVeriSayisi = i + 1;
                System.Data.DataRow dr = dt.Rows[i];
                if (dr.RowState != DataRowState.Deleted)
                {
                    // Both stock codes are read with ToString, so a DBNull value arrives at
                    // BOLGELER.Kaydet as an empty string.
                    BOLGELER.Kaydet(dr["BOLGEKODU"].ToString(), dr["BOLGEADI"].ToString(), dr["HAMMADDESTOKKODU"].ToString(),dr["IKINCIKALITESTOKKODU"].ToString(), dr["SEZONKODU"].ToString());
                }
                else
                {

                }

            }
        }

        public static void WebServistenMusterileriCek(DateTime SONTARIH)
        {
            MusterileriCek(SONTARIH);
        }

        private static void MusterileriCek(DateTime SONTARIH)
        {
            // SONTARIH is passed to the service together with the password, so the result depends
            // on the date the caller supplies.
            DataSet ds = ws.MustahsilListesi(frmGiris.appSifre, SONTARIH);

            DataTable dt = ds.Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                alinanVeriSayisi = i + 1;
                System.Data.DataRow dr = dt.Rows[i];
                if (dr.RowState != DataRowState.Deleted)
                {
                    // Fallback dates sit 3650 days before today. A DBNull value gives "" from
                    // ToString, so missing dates keep the fallback.
                    DateTime KAYITTARIHI = DateTime.Today.AddDays(-3650);
                    DateTime DUZELTMETARIHI = DateTime.Today.AddDays(-3650);
                    if (dr["KAYITTARIHI"].ToString() != null && dr["KAYITTARIHI"].ToString() != "")
                    {
                        // DateTime.Parse uses the current culture, and text it cannot read throws,
                        // which ends the whole loop.
                        KAYITTARIHI = DateTime.Parse(dr["KAYITTARIHI"].ToString());
                    }

                    if (dr["DUZELTMETARIHI"].ToString() != null && dr["DUZELTMETARIHI"].ToString() != "")
                    {
                        DUZELTMETARIHI = DateTime.Parse(dr["DUZELTMETARIHI"].ToString());
                    }

                    // An empty ODEMEVADESI becomes 0, and a literal 0 is passed in the slot after
                    // BOLGEKODU. Every other field goes through ToString, so DBNull becomes "".
                    MUSTERILER.Kaydet(dr["MUSTERIKODU"].ToString(), dr["UNVAN"].ToString(), dr["ADRES"].ToString(), dr["IL"].ToString(), dr["ILCE"].ToString(), dr["VERGIDAIRESI"].ToString(), dr["VERGINUMARASI"].ToString(), dr["TCKIMLIKNUMARASI"].ToString(), dr["TELEFON"].ToString(), dr["BOLGEKODU"].ToString(), 0, KAYITTARIHI, DUZELTMETARIHI, dr["IBANNUMARASI"].ToString(), dr["BANKAKODU"].ToString(), dr["SUBEKODU"].ToString(), dr["HESAPNO"].ToString(), (dr["ODEMEVADESI"].ToString() != "" ? int.Parse(dr["ODEMEVADESI"].ToString()) : 0), dr["NETBANKAKODU"].ToString(), dr["NETSUBEKODU"].ToString());
                }
                else
                {

                }

            }
        }

        public static void WebServistenStokKartlariniAc()
        {
            StokKartlariniAc();
        }

        private static void StokKartlariniAc()
        {
            // These are fixed stock cards, two per season; the third argument is the season code
            // that SezonKartlariniAc saves.
            STOKLAR.Kaydet("H10","KİRAZ","KIRAZ");
            STOKLAR.Kaydet("K10","KİRAZ MAMUL","KIRAZ");
            STOKLAR.Kaydet("H20","İNCİR","INCIR");
            STOKLAR.Kaydet("K20","İNCİR MAMUL","INCIR");
        }

        public static void WebServistenSezonKartlariniAc()
        {
            SezonKartlariniAc();
        }

        private static void SezonKartlariniAc()
        {
            // The two season records use the same text for code and name.
            SEZONLAR.Kaydet("KIRAZ", "KIRAZ");
            SEZONLAR.Kaydet("INCIR", "INCIR");
        }

        public static bool WebServisleVerileriGonder()
        {
            bool VeriGonderildimi = true;
            return VeriGonderildimi;
        }

        #endregion

    }
}
