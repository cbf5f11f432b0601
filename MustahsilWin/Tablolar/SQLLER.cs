/*
 * Brings a SQL Server database up to the schema of the receipt module and keeps the T-SQL for it
 * in static strings: seven CREATE TABLE scripts, two functions and three procedures that compute
 * the deductions for one detail row and record the result. TablolariOlustur drives the work. It
 * asks tabloVarmi, fonksiyonVarmi and procedureVarmi what already exists and sends whole scripts
 * through SQLCalistir. For a table that exists, it lets eksikKolonlariEkle read the script text
 * line by line and add each column that kolonVarmi reports absent. The only shared state is
 * frmGiris.ConnectionStringERP, plus frmGiris.ERPTYPE for choosing procedures; every method opens
 * and closes its own connection, so the methods need no call order among themselves. A probe
 * failure reads as "absent", which leads to CREATE or ADD attempts whose errors SQLCalistir turns
 * into a false that nobody sees.
 */
using System;
using System.Data.SqlClient;
using System.Linq;

namespace MustahsilWin.Tablolar
{
    /// <summary>
    /// Schema scripts and existence checks for the receipt module. Every method opens its own
    /// connection to frmGiris.ConnectionStringERP, so that value must be set before any call.
    /// </summary>
    public static class SQLLER
    {

    /// <summary>
    /// Brings the helper tables and functions up to date. Missing tables and functions are
    /// created; an existing table gets the columns of its script that it lacks, and an existing
    /// function gets its script rewritten from CREATE to ALTER. Stored procedures are only
    /// created when absent, so changes to their text never reach a database that already has them.
    /// Each step goes through SQLCalistir, which swallows SQL errors, so one failing step does not
    /// stop the rest and nothing reports it.
    /// </summary>
    public static void TablolariOlustur()
    {
        // Order matters only loosely: these tables have no foreign keys between them, but the
        // procedures created below expect the detail and header tables to exist when they run.
        if (tabloVarmi("ZZZ_KULLANICILAR")) eksikKolonlariEkle("ZZZ_KULLANICILAR", ZZZ_KULLANICILAR); else SQLCalistir(ZZZ_KULLANICILAR);
        // For an existing ZZZ_SEZON this line costs three queries: one table check, then one
        // kolonVarmi check each for SEZON and BIRIMNUMARASI, each on a fresh connection. Larger
        // tables cost one query per column line.
        if (tabloVarmi("ZZZ_SEZON")) eksikKolonlariEkle("ZZZ_SEZON", ZZZ_SEZON); else SQLCalistir(ZZZ_SEZON);
        // No script in this class reads ZZZ_AKTIFSEZON or ZZZ_SEZON, so their contents do not
        // affect posting.
        if (tabloVarmi("ZZZ_AKTIFSEZON")) eksikKolonlariEkle("ZZZ_AKTIFSEZON", ZZZ_AKTIFSEZON); else SQLCalistir(ZZZ_AKTIFSEZON);
        // ZZZ_BOLGELER is not read by any script here. sp_MBT_MustahsilKaydet takes the region
        // from the detail row's BOLGEKODU after passing it through dbo.mbtTurkcedenNetsise. It
        // then matches that value to TBLPROJE.PROJE_ACIKLAMA to find a project; no match, or an
        // empty PROJE_KODU, leaves the project NULL.
        if (tabloVarmi("ZZZ_BOLGELER")) eksikKolonlariEkle("ZZZ_BOLGELER", ZZZ_BOLGELER); else SQLCalistir(ZZZ_BOLGELER);
        // Both procedures that mark postings update the master by MASTERTAKIPGUID with the amounts
        // of the single detail they handle. A master with several details therefore ends up
        // holding the figures of whichever detail was processed last.
        if (tabloVarmi("ZZZ_MUSTAHSILMASTER")) eksikKolonlariEkle("ZZZ_MUSTAHSILMASTER", ZZZ_MUSTAHSILMASTER); else SQLCalistir(ZZZ_MUSTAHSILMASTER);
        // The posting procedures take MUSTERIKODU as the account code and drop the time part of
        // TARIH and VADETARIHI; VADETARIHI becomes the due date of the account entry and
        // CEK_TARIH. They divide BRUTTUTAR by NETKG while reading, so a zero NETKG with a non-NULL
        // BRUTTUTAR raises a divide error before anything is written. A NULL BORC takes the
        // no-debt branch but also turns the stock note, built by concatenating CAST(BORC), into
        // NULL.
        if (tabloVarmi("ZZZ_MUSTAHSILDETAY")) eksikKolonlariEkle("ZZZ_MUSTAHSILDETAY", ZZZ_MUSTAHSILDETAY); else SQLCalistir(ZZZ_MUSTAHSILDETAY);
        // ZZZ_MUSTAHSILKASA lies outside the posting procedures; none of them reads or updates it.
        if (tabloVarmi("ZZZ_MUSTAHSILKASA")) eksikKolonlariEkle("ZZZ_MUSTAHSILKASA", ZZZ_MUSTAHSILKASA); else SQLCalistir(ZZZ_MUSTAHSILKASA);
        // Functions are re-sent on every run with ALTER, so edits to fn_nvarcharToInt and
        // MustahsilVadeTarihi do reach existing databases, unlike the procedures.
        SQLCalistir(fonksiyonVarmi("fn_nvarcharToInt") ? fn_nvarcharToInt.Replace("CREATE", "ALTER") : fn_nvarcharToInt);
        // String.Replace is ordinal and case-sensitive and replaces every occurrence. Only the
        // header of each function script may therefore hold the upper-case word CREATE; any other
        // occurrence would be rewritten too. sp_MBT_MustahsilKaydet and
        // sp_MBT_LOGO_MustahsilKaydet call fn_nvarcharToInt every time they number a receipt, so
        // it has to exist by the time they run.
        SQLCalistir(fonksiyonVarmi("MustahsilVadeTarihi") ? MustahsilVadeTarihi.Replace("CREATE", "ALTER") : MustahsilVadeTarihi);

        // Only the procedures for the configured ERP are installed. Any ERPTYPE other than
        // "NETSIS" or "LOGO" (the comparison is exact and case-sensitive) gets tables and
        // functions but no posting procedure.
        if (frmGiris.ERPTYPE == "NETSIS")
        {
            // The procedure installed here numbers receipts per user: a detail user code of 'muh1'
            // to 'muh6' selects series MSA to MSF, and any other code selects MUS. The next number
            // is the highest fn_nvarcharToInt(FATIRS_NO) among TBLMUSTAHSI rows starting with the
            // series, read WITH(NOLOCK) before the transaction starts; with no rows it is the
            // series plus a fixed seed. So MSB000000000041 as the highest gives MSB000000000042.
            // GIB_FATIRS_NO is the series, the current year, then the number from its seventh
            // character on, so a 15-character number gives 16 characters.
            if (!procedureVarmi("sp_MBT_MustahsilKaydet"))
                SQLCalistir(sp_MBT_MustahsilKaydet);
            // sp_MBT_MustahsilKaydetTek posts under the number passed in @NETSISFISNOGELEN (at
            // most 15 characters) instead of computing one, so keeping numbers unique is up to the
            // caller. Its GIB number always starts with MUS, PROJE_KODU stays NULL, and its
            // recording-user value and fixed ledger codes differ. In both procedures installed
            // here the account name is split at its last space: 'AAA BBB CCC' puts 'AAA BBB' in
            // CARI_ISIM and 'CCC' in CARI_SOYAD, while a name without a space lands whole in both.
            if (!procedureVarmi("sp_MBT_MustahsilKaydetTek"))
                SQLCalistir(sp_MBT_MustahsilKaydetTek);
        }
        else if (frmGiris.ERPTYPE == "LOGO")
        {
            // sp_MBT_LOGO_MustahsilKaydet neither opens a transaction nor sets XACT_ABORT, so its
            // master and detail UPDATEs commit one by one. It reads names from LG_124_CLCARD and
            // LG_124_ITEMS. SQL Server checks table names only when a procedure runs, so creating
            // it succeeds even where those tables are absent.
            if (!procedureVarmi("sp_MBT_LOGO_MustahsilKaydet"))
                SQLCalistir(sp_MBT_LOGO_MustahsilKaydet);
        }
    }

    /// <summary>
    /// Adds to an existing table each column of its CREATE TABLE script that it does not have,
    /// one ALTER TABLE ... ADD each, with the type the script gives it.
    /// </summary>
    public static void eksikKolonlariEkle(string TabloAdi, string tabloBetigi)
    {
        // Splitting on line feeds leaves a trailing carriage return on each piece when the source
        // text uses CRLF; the Trim below removes it.
        foreach (string satir in tabloBetigi.Split('\n'))
        {
            // Trim also strips the leading tab that every column line of the scripts carries.
            string kolon = satir.Trim();
            // Only lines that open with '[' and end with ',' count as columns, which skips the
            // CREATE line, the constraint line and the key line '[ID] ASC', since it has no comma.
            // The name is the text between the first '[' and ']': '[BORC] [float] NULL,' checks
            // BORC and sends ALTER TABLE [dbo].[ZZZ_MUSTAHSILDETAY] ADD [BORC] [float] NULL. A NOT
            // NULL line carries no DEFAULT, so SQL Server refuses it on a table with rows, and
            // only SQLCalistir's unused false records that.
            if (kolon.StartsWith("[") && kolon.EndsWith(",") && !kolonVarmi(TabloAdi, kolon.Substring(1, kolon.IndexOf(']') - 1)))
                SQLCalistir("ALTER TABLE [dbo].[" + TabloAdi + "] ADD " + kolon.TrimEnd(','));
        }
    }

    /// <summary>
    /// True only if a connection can be opened. Any exception, including a malformed connection
    /// string, yields false.
    /// </summary>
    public static bool ERPBaglantisiVarmi()
    {
        bool sonuc = false;
        // SqlConnection parses the string in its constructor, and this line is outside the try. A
        // malformed string therefore throws ArgumentException out of this method instead of
        // returning false.
        SqlConnection baglanti = new SqlConnection(frmGiris.ConnectionStringERP);
        try
        {
            // Open uses the connection string's connect timeout (15 seconds when none is given),
            // so an unreachable server blocks the caller that long before false comes back.
            baglanti.Open();
            // With pooling, the SqlClient default, Close hands the physical connection back to the
            // pool, so a following call with the same string usually reuses it.
            baglanti.Close();
            // Reached only when Open and Close both succeed. No query is run, so this proves the
            // server is reachable and the login works, not that any table can be read.
            sonuc = true;
        }
        catch (Exception)
        {
            // Close on a connection that never opened does nothing, so it cannot raise a second
            // exception inside the catch.
            baglanti.Close();
            sonuc = false;
        }
        return sonuc;
    }

    /// <summary>
    /// Runs one batch with no parameters and reports success as true/false. Only SqlException is
    /// caught; other exceptions, such as a connection string that cannot be parsed, propagate to
    /// the caller. The timeout is 7200 seconds (2 hours), so a long schema change blocks the
    /// calling thread for up to that long.
    /// </summary>
    public static bool SQLCalistir(string sql)
    {
        bool sonuc = false;
        // Built outside the try, so an unparsable connection string throws ArgumentException
        // straight out of here. TablolariOlustur does not catch it, so the whole upgrade stops at
        // its first step.
        SqlConnection baglanti = new SqlConnection(frmGiris.ConnectionStringERP);
        try
        {
            // Open failures, such as a server that cannot be reached, raise SqlException and land
            // in the catch. When the server is down, every step of TablolariOlustur then just
            // returns false.
            baglanti.Open();
            // The whole script goes as one batch. CREATE PROCEDURE and CREATE FUNCTION must start
            // their batch, which is why each script is sent alone. A GO separator in a script
            // would reach the server as plain text and fail, since SqlCommand does not split
            // batches.
            SqlCommand komut = new SqlCommand(sql, baglanti);
            // The value is in seconds and bounds only the command's execution; Open keeps the
            // connection string's own timeout.
            komut.CommandTimeout = 7200;
            // The affected-row count is discarded, and PRINT output is not read. Success means
            // only that no SqlException occurred, so a batch that changes nothing still yields
            // true.
            komut.ExecuteNonQuery();
            sonuc = true;
            baglanti.Close();
        }
        catch (SqlException)
        {
            // The exception and its message are dropped here, so the caller learns only false;
            // TablolariOlustur ignores even that.
            sonuc = false;
            baglanti.Close();
        }
        // true only when Open and ExecuteNonQuery both completed without a SqlException.
        return sonuc;
    }

    /// <summary>
    /// Looks a trigger up by name in sysobjects (type 'TR'). A null name is sent as DBNull and
    /// matches nothing. Errors return false.
    /// </summary>
    public static bool triggerVarmi(string triggerAdi)
    {
        // Constructed before the try, so only errors from Open onward reach the bare catch below.
        SqlConnection baglanti = new SqlConnection(frmGiris.ConnectionStringERP);
        try
        {
            baglanti.Open();
            // sysobjects with type 'TR' covers triggers only. The name match follows the database
            // collation, so on a case-insensitive database the case of triggerAdi does not matter.
            string sorgu = "SET DATEFORMAT ymd SELECT * FROM dbo.sysobjects WHERE Name = @Ad AND type = 'TR'";
            SqlCommand komut = new SqlCommand(sorgu, baglanti);
            // The name travels as a parameter; AddWithValue infers nvarchar from a string. A NULL
            // sent as DBNull makes "Name = @Ad" unknown for every row.
            komut.Parameters.AddWithValue("@Ad", (object)triggerAdi ?? DBNull.Value);
            SqlDataReader okuyucu = komut.ExecuteReader();
            // Read is true when at least one row exists; only existence matters, so no column of
            // the SELECT * is ever read.
            bool varmi = okuyucu.Read();
            okuyucu.Close();
            baglanti.Close();
            return varmi;
        }
        catch
        {
            baglanti.Close();
            return false;
        }
    }

    /// <summary>
    /// True when the column exists on a table of that name in any schema. Errors return false
    /// rather than throwing.
    /// </summary>
    public static bool kolonVarmi(string TabloAdi, string KolonAdi)
    {
        SqlConnection baglanti = new SqlConnection(frmGiris.ConnectionStringERP);
        bool varmi = false;
        try
        {
            baglanti.Open();
            // INFORMATION_SCHEMA.COLUMNS shows only objects the login holds some permission on. A
            // column the login cannot see counts as absent, and eksikKolonlariEkle will then try
            // to add it.
            string sorgu = "SET DATEFORMAT ymd SELECT COUNT(*) AS SAYI FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @TabloAdi AND COLUMN_NAME=@KolonAdi";
            SqlCommand komut = new SqlCommand(sorgu, baglanti);
            // A NULL table or column name goes as DBNull. The equality test is then never true, so
            // the count is 0 and the result is false.
            komut.Parameters.AddWithValue("@TabloAdi", (object)TabloAdi ?? DBNull.Value);
            komut.Parameters.AddWithValue("@KolonAdi", (object)KolonAdi ?? DBNull.Value);
            SqlDataReader okuyucu = komut.ExecuteReader();
            // COUNT(*) always returns exactly one row, so Read succeeds whenever the query itself
            // ran.
            if (okuyucu.Read())
            {
                // COUNT returns an int, and the ToString/int.Parse round trip just recovers it.
                int sayi = int.Parse(okuyucu["SAYI"].ToString());
                if (sayi > 0)
                {
                    varmi = true;
                }
            }
            okuyucu.Close();
            baglanti.Close();
        }
        catch
        {
            // This catch has no filter, so any failure leaves varmi false. eksikKolonlariEkle then
            // sends ALTER TABLE ADD, which errors inside SQLCalistir if the column was there after
            // all.
            baglanti.Close();
        }
        // false means either "no such column" or "the check failed"; callers cannot tell the two
        // apart.
        return varmi;
    }

    /// <summary>
    /// True if a table or view with this name exists in any schema, because
    /// INFORMATION_SCHEMA.TABLES lists both and the query is not schema-qualified. Any failure,
    /// including an unreachable server, returns false. TablolariOlustur then sends a CREATE script,
    /// which fails silently in SQLCalistir.
    /// </summary>
    public static bool tabloVarmi(string TabloAdi)
    {
        SqlConnection baglanti = new SqlConnection(frmGiris.ConnectionStringERP);
        bool varmi = false;
        try
        {
            baglanti.Open();
            // Name comparison follows the database collation. Like COLUMNS, this view lists only
            // tables the login may see, so an invisible table reads as absent and TablolariOlustur
            // sends a CREATE for it.
            string sorgu = "SET DATEFORMAT ymd SELECT COUNT(*) AS SAYI FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @TabloAdi";
            SqlCommand komut = new SqlCommand(sorgu, baglanti);
            komut.Parameters.AddWithValue("@TabloAdi", (object)TabloAdi ?? DBNull.Value);
            SqlDataReader okuyucu = komut.ExecuteReader();
            if (okuyucu.Read())
            {
                int sayi = int.Parse(okuyucu["SAYI"].ToString());
                // Any positive count means present: the same name in two schemas gives 2, which is
                // still true.
                if (sayi > 0)
                {
                    varmi = true;
                }
            }
            okuyucu.Close();
            baglanti.Close();
        }
        catch
        {
            baglanti.Close();
        }
        return varmi;
    }

    /// <summary>
    /// True when a scalar or table function with this name is listed. Any error returns false, in
    /// which case the caller sends CREATE instead of ALTER.
    /// </summary>
    public static bool fonksiyonVarmi(string fonksiyonAdi)
    {
        SqlConnection baglanti = new SqlConnection(frmGiris.ConnectionStringERP);
        try
        {
            baglanti.Open();
            // ROUTINE_TYPE 'FUNCTION' covers scalar and table-valued functions but excludes
            // procedures, so a procedure of the same name does not count. For T-SQL routines
            // SPECIFIC_NAME equals the routine name.
            string sorgu = "SET DATEFORMAT ymd SELECT * FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_TYPE = 'FUNCTION' AND SPECIFIC_NAME=@Ad";
            SqlCommand komut = new SqlCommand(sorgu, baglanti);
            komut.Parameters.AddWithValue("@Ad", (object)fonksiyonAdi ?? DBNull.Value);
            SqlDataReader okuyucu = komut.ExecuteReader();
            // A function the login cannot see reads as absent. The CREATE that TablolariOlustur
            // then sends fails inside SQLCalistir, leaving the old function text in place.
            bool varmi = okuyucu.Read();
            okuyucu.Close();
            baglanti.Close();
            return varmi;
        }
        catch
        {
            baglanti.Close();
            return false;
        }
    }

    /// <summary>
    /// Checks sys.procedures by name only. Only SqlException is caught and treated as not present;
    /// other exceptions propagate.
    /// </summary>
    public static bool procedureVarmi(string procedureAdi)
    {
        // varmi stays false on a SqlException as well. TablolariOlustur then tries a CREATE, which
        // fails without notice if the procedure does exist.
        bool varmi = false;
        // Like the other probes, the connection is built outside the try. Because the catch here
        // is filtered, exceptions from Open other than SqlException, such as
        // InvalidOperationException when the pool is exhausted, propagate to the caller.
        SqlConnection baglanti = new SqlConnection(frmGiris.ConnectionStringERP);
        try
        {
            baglanti.Open();
            // sys.procedures covers every schema of the current database, and the test is not tied
            // to dbo. A procedure of the same name in another schema therefore stops the dbo one
            // from being created.
            string sorgu = "SELECT NAME FROM sys.procedures WHERE name=@Ad";
            SqlCommand komut = new SqlCommand(sorgu, baglanti);
            komut.Parameters.AddWithValue("@Ad", (object)procedureAdi ?? DBNull.Value);
            SqlDataReader okuyucu = komut.ExecuteReader();
            // Procedure names are unique only per schema, so more than one row means the name
            // exists in several schemas; the first row is enough.
            if (okuyucu.Read())
            {
                varmi = true;
            }
            okuyucu.Close();
            baglanti.Close();
        }
        catch (SqlException)
        {
            baglanti.Close();
        }
        // false covers both "absent" and "SqlException"; every other exception has already left
        // the method.
        return varmi;
    }

    /// <summary>
    /// User table keyed by KULLANICIKODU, not by the IDENTITY ID. The bit columns are per-feature
    /// permission flags. The posting procedure picks the receipt series from this code
    /// (muh1..muh6).
    /// </summary>
    public static string ZZZ_KULLANICILAR = @"CREATE TABLE [dbo].[ZZZ_KULLANICILAR](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[KULLANICIKODU] [nvarchar](50) NOT NULL,
	[KULLANICIADI] [nvarchar](150) NULL,
	[SIFRE] [nvarchar](150) NULL,
	[SIPARISGORUNTULEME] [bit] NULL,
	[SIPARISONAYLAMA] [bit] NULL,
	[ISEMRIACMA] [bit] NULL,
	[ISEMRIGOREVLENDIRME] [bit] NULL,
	[RAPORLAR] [bit] NULL,
	[URETIM] [bit] NULL,
	[SERBESTURETIM] [bit] NULL,
	[YONETICI] [bit] NULL,
	[SEVKIYAT] [bit] NULL,
	[GUMRUK] [bit] NULL,
	[ARACYUKLEME] [bit] NULL,
	[SEVKIYATONAY] [bit] NULL,
	[SATIS] [bit] NULL,
	[REWORK] [bit] NULL,
	[ETIKETDUZELTME] [bit] NULL,
	[ETIKETSILME] [bit] NULL,
	[KASAHAREKET] [bit] NULL,
	[CreatedOn] [datetime] NULL,
	[CreatedBy] [int] NULL,
	[LastModifiedOn] [datetime] NULL,
	[LastModifiedBy] [int] NULL,
	[CreateTime] [float] NULL,
	[Active] [bit] NULL,
	[HAMMADDE] [bit] NULL,
	[HAMMADDEDOKUM] [bit] NULL,
	[URETIMIKINCIKALITE] [bit] NULL,
	[URETIMIKINCIKALITEMARKET] [bit] NULL,
	[REWORKIKINCIKALITE] [bit] NULL,
	[REWORKIKINCIKALITEMARKET] [bit] NULL,
	[AKTIF] [int] NULL,
	[OptimisticLockField] [int] NULL,
	[KASATRANSFER] [bit] NULL,
 CONSTRAINT [PK_ZZZ_KULLANICILAR] PRIMARY KEY CLUSTERED 
(
	[KULLANICIKODU] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY]";

    /// <summary>
    /// Season list keyed by the season name itself.
    /// </summary>
    public static string ZZZ_SEZON = @"CREATE TABLE [dbo].[ZZZ_SEZON](
	[SEZON] [nvarchar](100) NOT NULL,
	[BIRIMNUMARASI] [int] NULL,
 CONSTRAINT [PK_ZZZ_SEZON] PRIMARY KEY CLUSTERED 
(
	[SEZON] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY]";

    /// <summary>
    /// Active-season settings keyed by ID. The stock-code columns are plain strings with no foreign
    /// keys.
    /// </summary>
    public static string ZZZ_AKTIFSEZON = @"CREATE TABLE [dbo].[ZZZ_AKTIFSEZON](
	[CreatedOn] [datetime] NULL,
	[CreatedBy] [int] NULL,
	[LastModifiedOn] [datetime] NULL,
	[LastModifiedBy] [int] NULL,
	[CreateTime] [float] NULL,
	[ID] [int] IDENTITY(1,1) NOT FOR REPLICATION NOT NULL,
	[Active] [bit] NULL,
	[HAMMADDESTOKKODU] [nvarchar](100) NULL,
	[IKINCIKALITESTOKKODU] [nvarchar](100) NULL,
	[IKINCIKALITESTOKKODUDIGER1] [nvarchar](100) NULL,
	[IKINCIKALITESTOKKODUDIGER2] [nvarchar](100) NULL,
	[IKINCIKALITESTOKKODUDIGER3] [nvarchar](100) NULL,
	[IKINCIKALITEVARSAYILANCARIKODU] [nvarchar](100) NULL,
	[SEZON] [nvarchar](100) NULL,
	[AKTIF] [int] NULL,
	[OptimisticLockField] [int] NULL,
 CONSTRAINT [PK_ZZZ_AKTIFSEZON] PRIMARY KEY CLUSTERED 
(
	[ID] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY]
";
    /// <summary>
    /// Regions. BOLGEKODU is not unique here; the key is ID.
    /// </summary>
    public static string ZZZ_BOLGELER = @"CREATE TABLE [dbo].[ZZZ_BOLGELER](
	[CreatedOn] [datetime] NULL,
	[CreatedBy] [int] NULL,
	[LastModifiedOn] [datetime] NULL,
	[LastModifiedBy] [int] NULL,
	[CreateTime] [float] NULL,
	[ID] [int] IDENTITY(1,1) NOT FOR REPLICATION NOT NULL,
	[Active] [bit] NULL,
	[BOLGEKODU] [nvarchar](100) NULL,
	[BOLGEADI] [nvarchar](100) NULL,
	[HAMMADDESTOKKODU] [nvarchar](100) NULL,
	[IKINCIKALITESTOKKODU] [nvarchar](100) NULL,
	[SEZON] [nvarchar](100) NULL,
	[AKTIF] [int] NULL,
	[ISEMRITIPI] [nvarchar](100) NULL,
	[SECILI] [bit] NULL,
	[PLAKA] [nvarchar](100) NULL,
	[OptimisticLockField] [int] NULL,
 CONSTRAINT [PK_ZZZ_BOLGELER] PRIMARY KEY CLUSTERED 
(
	[ID] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY]";
    /// <summary>
    /// Receipt header. Detail rows point to it through their MASTERTAKIPGUID = this TAKIPGUID.
    /// AKTARILDI=1 is set by the NETSIS procedures after posting, and they also write the computed
    /// amounts back here.
    /// </summary>
    public static string ZZZ_MUSTAHSILMASTER = @"CREATE TABLE [dbo].[ZZZ_MUSTAHSILMASTER](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[KULLANICIKODU] [nvarchar](50) NOT NULL,
	[SEZONKODU] [nvarchar](50) NOT NULL,
	[MUSTERIKODU] [nvarchar](50) NOT NULL,
	[BOLGEKODU] [nvarchar](50) NOT NULL,
	[TARIH] [datetime] NOT NULL,
	[KASAADEDI] [int] NOT NULL,
	[BRUTKG] [float] NOT NULL,
	[DARA] [float] NOT NULL,
	[FIRE] [float] NOT NULL,
	[NETKG] [float] NOT NULL,
	[NETTUTAR] [float] NOT NULL,
	[ONAYLANDIMI] [int] NOT NULL,
	[TAKIPGUID] [nvarchar](50) NOT NULL,
	[ZAMAN] [datetime] NOT NULL,
	[AKTARILDI] [int] NULL,
	[YAZDIRILDIMI] [int] NULL,
	[IMZA] [image] NULL,
	[VADETARIHI] [datetime] NULL,
	[NETSISFISNO] [nvarchar](50) NULL,
	[BRUTTUTAR] [float] NULL,
	[BORSA] [float] NULL,
	[STOPAJ] [float] NULL,
	[FON] [float] NULL,
	[BAGKURKESINTI] [float] NULL,
 CONSTRAINT [PK_ZZZ_MUSTAHSILMASTER] PRIMARY KEY CLUSTERED 
(
	[ID] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";
    /// <summary>
    /// Receipt detail, one product line per TAKIPGUID. The posting procedures read only rows with
    /// BORCSORGULANDI=1; the NETSIS ones also require AKTARILDI=0. BORC holds the social-security
    /// debt that drives the deduction branch, and NETKG must be non-zero for the unit price.
    /// </summary>
    public static string ZZZ_MUSTAHSILDETAY = @"CREATE TABLE [dbo].[ZZZ_MUSTAHSILDETAY](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[STOKKODU] [nvarchar](50) NOT NULL,
	[OKUTULANBARKOD] [nvarchar](255) NULL,
	[KULLANICIKODU] [nvarchar](50) NOT NULL,
	[SEZONKODU] [nvarchar](50) NOT NULL,
	[MUSTERIKODU] [nvarchar](50) NOT NULL,
	[BOLGEKODU] [nvarchar](50) NOT NULL,
	[TARIH] [datetime] NOT NULL,
	[KASAADEDI] [int] NOT NULL,
	[BRUTKG] [float] NOT NULL,
	[DARA] [float] NOT NULL,
	[FIRE] [float] NOT NULL,
	[NETKG] [float] NOT NULL,
	[FIYAT] [float] NOT NULL,
	[NETTUTAR] [float] NOT NULL,
	[ONAYLANDIMI] [int] NOT NULL,
	[MASTERTAKIPGUID] [nvarchar](50) NULL,
	[TAKIPGUID] [nvarchar](50) NOT NULL,
	[ZAMAN] [datetime] NOT NULL,
	[AKTARILDI] [int] NULL,
	[VADETARIHI] [datetime] NULL,
	[TCKIMLIKNO] [nvarchar](50) NULL,
	[BORC] [float] NULL,
	[BORCSORGULANDI] [int] NULL,
	[NETSISFISNO] [nvarchar](50) NULL,
	[BRUTTUTAR] [float] NULL,
	[BORSA] [float] NULL,
	[STOPAJ] [float] NULL,
	[FON] [float] NULL,
	[BAGKURKESINTI] [float] NULL,
 CONSTRAINT [PK_ZZZ_MUSTAHSILDETAY] PRIMARY KEY CLUSTERED 
(
	[ID] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY]";

    /// <summary>
    /// Scanned crate barcodes, linked by TAKIPGUID. Every column except ID accepts NULL.
    /// </summary>
    public static string ZZZ_MUSTAHSILKASA = @"CREATE TABLE [dbo].[ZZZ_MUSTAHSILKASA](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[TAKIPGUID] [nvarchar](50) NULL,
	[BARKOD] [nvarchar](255) NULL,
	[ZAMAN] [datetime] NULL,
	[ISEMRINO] [nvarchar](50) NULL,
	[AKTARILDI] [int] NULL,
 CONSTRAINT [PK_ZZZ_MUSTAHSILKASA] PRIMARY KEY CLUSTERED 
(
	[ID] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY]";


    public static string sp_MBT_MustahsilKaydet = @"CREATE PROCEDURE [dbo].[sp_MBT_MustahsilKaydet]
	(		
		@TAKIPGUID NVARCHAR(50)-- ZZZ_MUSTAHSILDETAY DEKI TAKIPGUID		
		
	)
AS
BEGIN
		DECLARE @KeyFieldValue nvarchar(20)	
       --10 06 2024 10:15
       -- SET NOCOUNT ON added to prevent extra result sets from
	   -- interfering with SELECT statements.
		SET NOCOUNT ON;
		SET XACT_ABORT ON;
		-- gelen fis Numarasına göre evrak aktaracagız....
		DECLARE @SUBE_KODU INT
		SET @SUBE_KODU=32767
        -- KULLANICI BAZLI SERI EKLEME 21.05.2024
        DECLARE @KULLANICIKODUBUL NVARCHAR(50)        
        SELECT @KULLANICIKODUBUL=KULLANICIKODU FROM ZZZ_MUSTAHSILDETAY WHERE TAKIPGUID=@TAKIPGUID
        
        DECLARE @MUSTAHSILSERIONEK NVARCHAR(3)
        IF @KULLANICIKODUBUL='muh1'
        BEGIN
            SET @MUSTAHSILSERIONEK='MSA'
        END
        IF @KULLANICIKODUBUL='muh2'
        BEGIN
            SET @MUSTAHSILSERIONEK='MSB'
        END
        IF @KULLANICIKODUBUL='muh3'
        BEGIN
            SET @MUSTAHSILSERIONEK='MSC'
        END
        IF @KULLANICIKODUBUL='muh4'
        BEGIN
            SET @MUSTAHSILSERIONEK='MSD'
        END
        IF @KULLANICIKODUBUL='muh5'
        BEGIN
            SET @MUSTAHSILSERIONEK='MSE'
        END
        IF @KULLANICIKODUBUL='muh6'
        BEGIN
            SET @MUSTAHSILSERIONEK='MSF'
        END
        IF @MUSTAHSILSERIONEK='' OR @MUSTAHSILSERIONEK IS NULL
        BEGIN
            SET @MUSTAHSILSERIONEK='MUS'
        END

		DECLARE @NETSISFISNO NVARCHAR(30)
        SELECT @NETSISFISNO=(CASE WHEN ISNULL(MAX(dbo.fn_nvarcharToInt(FATIRS_NO)),@MUSTAHSILSERIONEK+Cast('202400000001' as nvarchar(12)))='' THEN @MUSTAHSILSERIONEK+Cast('202400000001' as nvarchar(12)) ELSE ISNULL(MAX(dbo.fn_nvarcharToInt(FATIRS_NO)),@MUSTAHSILSERIONEK+Cast('202400000001' as nvarchar(12)))  END) FROM TBLMUSTAHSI WITH(NOLOCK) where FATIRS_NO LIKE '' + @MUSTAHSILSERIONEK + '%'
		
		
		DECLARE @GIB_FATIRS_NO NVARCHAR(30)

		--SELECT @GIB_FATIRS_NO=ISNULL(MAX([dbo].[fn_nvarcharToInt](GIB_FATIRS_NO)),@MUSTAHSILSERIONEK+CAST( Year(GetDate()) as Nvarchar(4))+'00000001')  FROM TBLMUSTAHSI WITH(NOLOCK) where FATIRS_NO LIKE '' + @MUSTAHSILSERIONEK + '%'
		SET  @GIB_FATIRS_NO= @MUSTAHSILSERIONEK + CAST(YEAR(GetDate()) AS nvarchar(4)) + SUBSTRING(@NETSISFISNO,7,12)
		--
		DECLARE @CARI_KOD NVARCHAR(50)
		DECLARE @CARI_ISIM NVARCHAR(100)
		DECLARE @CARI_ADRES NVARCHAR(100)
		DECLARE @CARI_IL NVARCHAR(50)
		DECLARE @CARI_ILCE NVARCHAR(50)
		DECLARE @CARI_VERGI_DAIRE NVARCHAR(50)
		DECLARE @CARI_VERGI_NO NVARCHAR(50)
		DECLARE @TARIH DATETIME		
		DECLARE @BRUTTUTAR FLOAT
		DECLARE @STOPAJ FLOAT
		DECLARE @BORSA FLOAT
		DECLARE @CEK_TARIH DATETIME
		DECLARE @BAGKURKESINTISI FLOAT
		DECLARE @NETMIKTAR FLOAT
		DECLARE @STOKKODU NVARCHAR (50)
		DECLARE @URUN_ISMI NVARCHAR (50)
		DECLARE @URUN_FIATI FLOAT
		DECLARE @I_YEDEK8 INT
		DECLARE @TCKIMLIKNO NVARCHAR(25)
		DECLARE @CARI_AD NVARCHAR (50)
		DECLARE @CARI_SOYAD NVARCHAR(50)
		DECLARE @EKALANACIKLAMA NVARCHAR (100)
		DECLARE @SGKBORCU FLOAT
		DECLARE @NETTUTAR FLOAT
		DECLARE @ENT_REF_KEY NVARCHAR(50)
		DECLARE @MASTERTAKIPGUID NVARCHAR(50)
        DECLARE @BOLGEKODU NVARCHAR(50)
        DECLARE @PROJEKODU NVARCHAR(50)
		DECLARE @ILKNETTUTAR FLOAT
		--
		SELECT @ILKNETTUTAR=NETTUTAR,@MASTERTAKIPGUID=MASTERTAKIPGUID,@CARI_KOD=MUSTERIKODU,@TARIH=Convert(date,TARIH, 104),@BRUTTUTAR=BRUTTUTAR,@NETTUTAR=NETTUTAR,@STOPAJ=STOPAJ,@BORSA=BORSA,@CEK_TARIH=Convert(date,VADETARIHI, 104),@BAGKURKESINTISI=BAGKURKESINTI,@NETMIKTAR=NETKG,@STOKKODU=STOKKODU,@URUN_FIATI=(BRUTTUTAR/NETKG),@TCKIMLIKNO=TCKIMLIKNO,@SGKBORCU=BORC,@BOLGEKODU=dbo.mbtTurkcedenNetsise(BOLGEKODU) FROM ZZZ_MUSTAHSILDETAY WHERE TAKIPGUID=@TAKIPGUID /*AND ONAYLANDIMI=1*/ AND AKTARILDI=0 AND BORCSORGULANDI=1        
		
		SELECT @CARI_ISIM=CARI_ISIM,@CARI_ADRES=CARI_ADRES,@CARI_IL=CARI_IL,@CARI_ILCE=CARI_ILCE, @CARI_VERGI_DAIRE=VERGI_DAIRESI,@CARI_VERGI_NO=VERGI_NUMARASI FROM TBLCASABIT WHERE CARI_KOD=@CARI_KOD

		SELECT @URUN_ISMI=STOK_ADI FROM TBLSTSABIT WHERE STOK_KODU=@STOKKODU
		
		SELECT @PROJEKODU=PROJE_KODU FROM TBLPROJE WITH(NOLOCK) WHERE PROJE_ACIKLAMA=dbo.mbtTurkcedenNetsise(@BOLGEKODU)
        IF @PROJEKODU='' SET @PROJEKODU=NULL
		--
		DECLARE @ADSOYAD VARCHAR(100)

		SET @ADSOYAD = @CARI_ISIM
		SELECT @CARI_AD= LEFT(@adsoyad,LEN(@ADSOYAD)-CHARINDEX(' ', REVERSE(@ADSOYAD))),@CARI_SOYAD=RIGHT(@ADSOYAD, ISNULL(NULLIF(CHARINDEX(' ', REVERSE(@ADSOYAD)) - 1, -1),LEN(@ADSOYAD)))
		
		
		
		SET @ENT_REF_KEY = CAST('21' AS NVARCHAR(2)) + CAST(@NETSISFISNO AS NVARCHAR(50)) + CAST(@CARI_KOD AS NVARCHAR(50))

		--en buyuk if
		IF @CARI_KOD IS NULL
		BEGIN
			PRINT 'KAYIT BULUNAMADI'
		END
		ELSE
			BEGIN -- EN UZUN BEGIN EN ALLATN IKINCISI OLMASI LAZIM SONU

		DECLARE @BAGKURKESINTISIMEVZUAT FLOAT

		SET @BAGKURKESINTISI =0 -- bızım kesıntı tutarı
		SET @BAGKURKESINTISIMEVZUAT =0 --SGK MEVZUTARINA GORE OLMASI GEREKEN TUTAR
		SET @BAGKURKESINTISIMEVZUAT = (@NETTUTAR / 0.95904) * 0.02 -- MEVZUATA GORE ALINMASI GEREKEN TUTAR HESAPLANDI
		--		
		IF @SGKBORCU>0 
			BEGIN 
				IF @SGKBORCU>=@BAGKURKESINTISIMEVZUAT
				BEGIN
					SET @BRUTTUTAR = @NETTUTAR / 0.95904
					SET @STOPAJ = @BRUTTUTAR * 0.02
					SET @BAGKURKESINTISI =@BRUTTUTAR * 0.02
					SET @BORSA = (@BRUTTUTAR-@STOPAJ-@BAGKURKESINTISI) *0.001
				END
				ELSE
				BEGIN	
					SET @BRUTTUTAR = (@NETTUTAR + @SGKBORCU -(@SGKBORCU*0.001)) / 0.97902
					SET @STOPAJ = @BRUTTUTAR *0.02
					SET @BAGKURKESINTISI = @SGKBORCU
					SET @BORSA = (@BRUTTUTAR - @STOPAJ -@SGKBORCU) * 0.001
				END
			END
		ELSE
		BEGIN
			--bagkur borcu yoksa
			SET @BRUTTUTAR =@NETTUTAR / 0.979019999999999
			SET @STOPAJ = @BRUTTUTAR * 0.02
			SET @BORSA = (@BRUTTUTAR - @STOPAJ)*0.001			 
		END
		--YENI HESAPLAMA BITIS		
					
		--TOPLAMLARDA KURUS YUVARLAMA ISLEMLERI
			DECLARE @STOPAJYUVARLAMA FLOAT
			DECLARE @BORSAYUVARLAMA FLOAT
			DECLARE @BAGKURKESINTIYUVARLAMA FLOAT
			DECLARE @BRUTTUTARYUVARLAMA FLOAT

			SET @STOPAJYUVARLAMA = ROUND(@STOPAJ,2)
			SET @BORSAYUVARLAMA = ROUND(@BORSA,2)
			SET @BAGKURKESINTIYUVARLAMA = ROUND (@BAGKURKESINTISI,2)
			--
			SET @STOPAJ = @STOPAJYUVARLAMA
			SET @BORSA = @BORSAYUVARLAMA
			SET @BAGKURKESINTISI = @BAGKURKESINTIYUVARLAMA
			SET @BRUTTUTAR = @NETTUTAR + @STOPAJ + @BORSA + @BAGKURKESINTISI
			SET @BRUTTUTAR = ROUND (@BRUTTUTAR,2)

		--KURUS YUVARLAMA BITIS

		SET @EKALANACIKLAMA ='SGK : ' + CAST(@SGKBORCU AS NVARCHAR(50))+  ' Kesinti : ' + CAST(@BAGKURKESINTISI AS NVARCHAR(50))+ ' STOPAJ:' + CAST(@STOPAJ AS NVARCHAR(50)) + ' BORSA:' + CAST(@BORSA AS NVARCHAR(50))

		SET @URUN_FIATI = @BRUTTUTAR / @NETMIKTAR

		IF @BAGKURKESINTISI>0 
		BEGIN
			SET  @I_YEDEK8=2
		END		
		ELSE
		BEGIN
			SET @I_YEDEK8 =1 
		END
		--
		--DECLARE @TRIGGERKAPAT NVARCHAR(100) 
		--SET @TRIGGERKAPAT='DISABLE TRIGGER NLTTBLMUSTAHSI ON TBLMUSTAHSI'
		--EXECUTE sp_executesql @TRIGGERKAPAT
		--
		-- Every row of the posting goes in, or none: an error in any insert below rolls all back.
		BEGIN TRANSACTION
		INSERT INTO [dbo].[TBLMUSTAHSI]
           ([SUBE_KODU]
           ,[FATIRS_NO]
           ,[TIPI]
           ,[CARI_ISIM]
           ,[CARI_ADRES]
           ,[CARI_IL]
           ,[CARI_ILCE]
           ,[CARI_VERGI_DAIRE]
           ,[CARI_VERGI_NO]
           ,[TARIH]
           ,[CARI_KODU]
           ,[BRUTTUTAR]
           ,[FATKALEM_ADEDI]
           ,[FON]
           ,[STOPAJ]
           ,[BORSA]
           ,[AVANS]
           ,[CEK_NO]
           ,[BANKA]
           ,[CEK_TARIH]
           ,[CEK_TUTAR]
           ,[BAGKURNO]
           ,[MERA]
           ,[ODEMEGUNU]
           ,[BAGKUR]
           ,[BABA_ADI]
           ,[DOGUMYT]
           ,[MIKTAR]
           ,[URUN_KODU]
           ,[URUN_ISMI]
           ,[URUN_FIATI]
           ,[TESMNO]
           ,[KASA_KODU]
           ,[S_YEDEK1]
           ,[S_YEDEK2]
           ,[F_YEDEK3]
           ,[F_YEDEK4]
           ,[F_YEDEK5]
           ,[C_YEDEK6]
           ,[B_YEDEK7]
           ,[I_YEDEK8]
           ,[L_YEDEK9]
           ,[D_YEDEK10]
           ,[KAYITYAPANKUL]
           ,[KAYITTARIHI]
           ,[DUZELTMEYAPANKUL]
           ,[DUZELTMETARIHI]
           ,[PROJE_KODU]
           ,[TCNO]
           ,[KESINTI_DAHIL]
           ,[CARI_SOYAD]
           ,[ODEME_TURU]
           ,[GIB_FATIRS_NO]
           ,[EBELGE]
           ,[OZELKESTOP]
           ,[ODEKOD]
           ,[BFORM])
     VALUES
           (@SUBE_KODU --SUBE_KODU, [dbo].[TDBSMALLINT],>
           ,@NETSISFISNO--<FATIRS_NO, [dbo].[TDBBELGENO],>
           ,2--<TIPI, [dbo].[TDBSMALLINT],>
           ,@CARI_AD --<CARI_ISIM, varchar(50),>
           ,@CARI_ADRES--<CARI_ADRES, varchar(50),>
           ,@CARI_IL--<CARI_IL, varchar(15),>
           ,@CARI_ILCE --<CARI_ILCE, varchar(15),>
           ,@CARI_VERGI_DAIRE --<CARI_VERGI_DAIRE, varchar(15),>
           ,@CARI_VERGI_NO --<CARI_VERGI_NO, varchar(15),>
           ,@TARIH --<TARIH, [dbo].[TDBDATETIME],>
           ,@CARI_KOD --<CARI_KODU, [dbo].[TDBCARIKOD],>
           ,@BRUTTUTAR--<BRUTTUTAR, [dbo].[TDBFLOAT],>
           ,1--<FATKALEM_ADEDI, [dbo].[TDBSMALLINT],>
           ,0--<FON, [dbo].[TDBFLOAT],>
           ,@STOPAJ--<STOPAJ, [dbo].[TDBFLOAT],>
           ,@BORSA --<BORSA, [dbo].[TDBFLOAT],>
           ,0--<AVANS, [dbo].[TDBFLOAT],>
           ,NULL--<CEK_NO, [dbo].[TDBBELGENO],>
           ,NULL--<BANKA, varchar(9),>
           ,@CEK_TARIH --<CEK_TARIH, [dbo].[TDBDATETIME],>
           ,0--<CEK_TUTAR, [dbo].[TDBFLOAT],>
           ,@BAGKURKESINTISI--<BAGKURNO, [dbo].[TDBFLOAT],>
           ,0--<MERA, [dbo].[TDBFLOAT],>
           ,0--<ODEMEGUNU, [dbo].[TDBBYTE],>
           ,NULL--<BAGKUR, varchar(50),>
           ,NULL--<BABA_ADI, varchar(50),>
           ,NULL--<DOGUMYT, varchar(50),>
           ,@NETMIKTAR--<MIKTAR, [dbo].[TDBFLOAT],>
           ,@STOKKODU--<URUN_KODU, [dbo].[TDBSTOKKOD],>
           ,@URUN_ISMI --<URUN_ISMI, varchar(50),>
           ,@URUN_FIATI--<URUN_FIATI, [dbo].[TDBFLOAT],>
           ,NULL--<TESMNO, [dbo].[TDBCARIKOD],>
           ,NULL--<KASA_KODU, varchar(8),>
           ,NULL--<S_YEDEK1, varchar(8),>
           ,NULL--<S_YEDEK2, varchar(8),>
           ,0--<F_YEDEK3, [dbo].[TDBFLOAT],>
           ,0--<F_YEDEK4, [dbo].[TDBFLOAT],>
           ,0--<F_YEDEK5, [dbo].[TDBFLOAT],>
           ,NULL--<C_YEDEK6, char(1),>
           ,0--<B_YEDEK7, [dbo].[TDBBYTE],>
           ,@I_YEDEK8--<I_YEDEK8, [dbo].[TDBSMALLINT],>
           ,0--<L_YEDEK9, [dbo].[TDBINTEGER],>
           ,NULL--<D_YEDEK10, [dbo].[TDBDATETIME],>
           ,'ENTKUL'--<KAYITYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<KAYITTARIHI, [dbo].[TDBDATETIME],>
           ,NULL--<DUZELTMEYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,NULL--<DUZELTMETARIHI, [dbo].[TDBDATETIME],>
           ,@PROJEKODU--<PROJE_KODU, [dbo].[TDBPROJEKOD],>
           ,@TCKIMLIKNO--<TCNO, varchar(15),>
           ,1--<KESINTI_DAHIL, [dbo].[TDBBYTE],>
           ,@CARI_SOYAD--<CARI_SOYAD, varchar(50),>
           ,NULL--<ODEME_TURU, [dbo].[TDBSMALLINT],>
           ,@GIB_FATIRS_NO--<GIB_FATIRS_NO, varchar(16),>
           ,1--<EBELGE, [dbo].[TDBINTEGER],>
           ,0--<OZELKESTOP, [dbo].[TDBFLOAT],>
           ,NULL--<ODEKOD, [dbo].[TDBGRUPKOD],>
           ,NULL--<BFORM, char(1),>
		   )
			--TBLMUSTAHSI BITTI TBL STHAR BASLADI
			INSERT INTO [dbo].[TBLSTHAR]
           ([STOK_KODU]
           ,[FISNO]
           ,[STHAR_GCMIK]
           ,[STHAR_GCMIK2]
           ,[CEVRIM]
           ,[STHAR_GCKOD]
           ,[STHAR_TARIH]
           ,[STHAR_NF]
           ,[STHAR_BF]
           ,[STHAR_IAF]
           ,[STHAR_KDV]
           ,[DEPO_KODU]
           ,[STHAR_ACIKLAMA]
           ,[STHAR_SATISK]
           ,[STHAR_MALFISK]
           ,[STHAR_FTIRSIP]
           ,[STHAR_SATISK2]
           ,[LISTE_FIAT]
           ,[STHAR_HTUR]
           ,[STHAR_DOVTIP]
           ,[PROMASYON_KODU]
           ,[STHAR_DOVFIAT]
           ,[STHAR_ODEGUN]
           ,[STRA_SATISK3]
           ,[STRA_SATISK4]
           ,[STRA_SATISK5]
           ,[STRA_SATISK6]
           ,[STHAR_BGTIP]
           ,[STHAR_KOD1]
           ,[STHAR_KOD2]
           ,[STHAR_SIPNUM]
           ,[STHAR_CARIKOD]
           ,[STHAR_SIP_TURU]
           ,[PLASIYER_KODU]
           ,[EKALAN_NEDEN]
           ,[EKALAN]
           ,[EKALAN1]
           ,[REDMIK]
           ,[REDNEDEN]
           ,[SIRA]
           ,[STRA_SIPKONT]
           ,[AMBAR_KABULNO]
           ,[FIRMA_DOVTIP]
           ,[FIRMA_DOVTUT]
           ,[FIRMA_DOVMAL]
           ,[UPDATE_KODU]
           ,[IRSALIYE_NO]
           ,[IRSALIYE_TARIH]
           ,[KOSULKODU]
           ,[ECZA_FAT_TIP]
           ,[STHAR_TESTAR]
           ,[OLCUBR]
           ,[VADE_TARIHI]
           ,[LISTE_NO]
           ,[BAGLANTI_NO]
           ,[SUBE_KODU]
           ,[MUH_KODU]
           ,[S_YEDEK1]
           ,[S_YEDEK2]
           ,[F_YEDEK3]
           ,[F_YEDEK4]
           ,[F_YEDEK5]
           ,[C_YEDEK6]
           ,[B_YEDEK7]
           ,[I_YEDEK8]
           ,[L_YEDEK9]
           ,[D_YEDEK10]
           ,[PROJE_KODU]
           ,[FIYATTARIHI]
           ,[KOSULTARIHI]
           ,[SATISK1TIP]
           ,[SATISK2TIP]
           ,[SATISK3TIP]
           ,[SATISK4TIP]
           ,[SATISK5TIP]
           ,[SATISK6TIP]
           ,[EXPORTTYPE]
           ,[EXPORTMIK]
           ,[DUZELTMETARIHI]
           ,[ONAYTIPI]
           ,[ONAYNUM]
           ,[KKMALF]
           ,[STRA_IRSKONT]
           ,[YAPKOD]
           ,[MAMYAPKOD]
           ,[OTVFIYAT]
           ,[ETIKETNUMARASI]
           ,[IRS_INCKEYNO]
           ,[YEDEK11]
           ,[YEDEK12]
           ,[YEDEK13]
           ,[YEDEK14]
           ,[YEDEK15]
           ,[YEDEK16]
           ,[YEDEK17]
           ,[YEDEK18]
           ,[YEDEK19]
           ,[YEDEK20])
     VALUES
           (@STOKKODU--<STOK_KODU, [dbo].[TDBSTOKKOD],>
           ,@NETSISFISNO--<FISNO, [dbo].[TDBBELGENO],>
           ,@NETMIKTAR --<STHAR_GCMIK, [dbo].[TDBFLOAT],>
           ,0--<STHAR_GCMIK2, [dbo].[TDBFLOAT],>
           ,0--<CEVRIM, decimal(28,14),>
           ,'G'--<STHAR_GCKOD, char(1),>
           ,@TARIH--<STHAR_TARIH, [dbo].[TDBDATETIME],>
           ,@URUN_FIATI--<STHAR_NF, [dbo].[TDBFLOAT],>
           ,@URUN_FIATI--<STHAR_BF, [dbo].[TDBFLOAT],>
           ,0--<STHAR_IAF, [dbo].[TDBFLOAT],>
           ,0--<STHAR_KDV, [dbo].[TDBKDVORAN],>
           ,1--<DEPO_KODU, [dbo].[TDBSMALLINT],>
           ,@CARI_KOD--<STHAR_ACIKLAMA, varchar(50),>
           ,0--<STHAR_SATISK, [dbo].[TDBFLOAT],>
           ,0--<STHAR_MALFISK, [dbo].[TDBFLOAT],>
           ,NULL--<STHAR_FTIRSIP, char(1),>
           ,0--<STHAR_SATISK2, [dbo].[TDBFLOAT],>
           ,0--<LISTE_FIAT, [dbo].[TDBBYTE],>
           ,'G'--<STHAR_HTUR, char(1),>
           ,0--<STHAR_DOVTIP, [dbo].[TDBBYTE],>
           ,0--<PROMASYON_KODU, [dbo].[TDBBYTE],>
           ,0--<STHAR_DOVFIAT, decimal(28,15),>
           ,NULL--<STHAR_ODEGUN, [dbo].[TDBSMALLINT],>
           ,0--<STRA_SATISK3, [dbo].[TDBFLOAT],>
           ,0--<STRA_SATISK4, [dbo].[TDBFLOAT],>
           ,0--<STRA_SATISK5, [dbo].[TDBFLOAT],>
           ,0--<STRA_SATISK6, [dbo].[TDBFLOAT],>
           ,'M'--<STHAR_BGTIP, char(1),>
           ,NULL--<STHAR_KOD1, char(1),>
           ,NULL--<STHAR_KOD2, char(1),>
           ,NULL--<STHAR_SIPNUM, [dbo].[TDBBELGENO],>
           ,@CARI_KOD--<STHAR_CARIKOD, [dbo].[TDBCARIKOD],>
           ,NULL--<STHAR_SIP_TURU, char(1),>
           ,NULL--<PLASIYER_KODU, [dbo].[TDBPLASIYER],>
           ,NULL--<EKALAN_NEDEN, char(1),>
           ,@EKALANACIKLAMA --<EKALAN, varchar(200),>
           ,'NORVELIA'--<EKALAN1, varchar(100),>
           ,0--<REDMIK, [dbo].[TDBFLOAT],>
           ,0--<REDNEDEN, [dbo].[TDBBYTE],>
           ,1--<SIRA, [dbo].[TDBSMALLINT],>
           ,0--<STRA_SIPKONT, [dbo].[TDBSMALLINT],>
           ,NULL--<AMBAR_KABULNO, [dbo].[TDBBELGENO],>
           ,0--<FIRMA_DOVTIP, [dbo].[TDBBYTE],>
           ,0--<FIRMA_DOVTUT, [dbo].[TDBFLOAT],>
           ,0--<FIRMA_DOVMAL, [dbo].[TDBFLOAT],>
           ,NULL--<UPDATE_KODU, char(1),>
           ,NULL--<IRSALIYE_NO, [dbo].[TDBBELGENO],>
           ,NULL--<IRSALIYE_TARIH, [dbo].[TDBDATETIME],>
           ,NULL--<KOSULKODU, varchar(8),>
           ,0--<ECZA_FAT_TIP, [dbo].[TDBBYTE],>
           ,NULL--<STHAR_TESTAR, [dbo].[TDBDATETIME],>
           ,1--<OLCUBR, [dbo].[TDBBYTE],>
           ,NULL--<VADE_TARIHI, [dbo].[TDBDATETIME],>
           ,NULL--<LISTE_NO, varchar(8),>
           ,0--<BAGLANTI_NO, [dbo].[TDBINTEGER],>
           ,@SUBE_KODU--<SUBE_KODU, [dbo].[TDBSMALLINT],>
           ,NULL--<MUH_KODU, [dbo].[TDBMUHKOD],>
           ,NULL--<S_YEDEK1, [dbo].[TDBREFKOD],>
           ,NULL--<S_YEDEK2, varchar(8),>
           ,NULL--<F_YEDEK3, [dbo].[TDBFLOAT],>
           ,NULL--<F_YEDEK4, [dbo].[TDBFLOAT],>
           ,0--<F_YEDEK5, [dbo].[TDBFLOAT],>
           ,NULL--<C_YEDEK6, char(1),>
           ,NULL--<B_YEDEK7, [dbo].[TDBBYTE],>
           ,NULL--<I_YEDEK8, [dbo].[TDBSMALLINT],>
           ,0--<L_YEDEK9, [dbo].[TDBINTEGER],>
           ,NULL--<D_YEDEK10, [dbo].[TDBDATETIME],>
           ,@PROJEKODU--<PROJE_KODU, [dbo].[TDBPROJEKOD],>
           ,NULL--<FIYATTARIHI, [dbo].[TDBDATETIME],>
           ,NULL--<KOSULTARIHI, [dbo].[TDBDATETIME],>
           ,0--<SATISK1TIP, [dbo].[TDBSMALLINT],>
           ,0--<SATISK2TIP, [dbo].[TDBSMALLINT],>
           ,0--<SATISK3TIP, [dbo].[TDBSMALLINT],>
           ,0--<SATISK4TIP, [dbo].[TDBSMALLINT],>
           ,0--<SATISK5TIP, [dbo].[TDBSMALLINT],>
           ,0--<SATISK6TIP, [dbo].[TDBSMALLINT],>
           ,0--<EXPORTTYPE, [dbo].[TDBBYTE],>
           ,0--<EXPORTMIK, [dbo].[TDBFLOAT],>
           ,NULL--<DUZELTMETARIHI, [dbo].[TDBDATETIME],>
           ,'A'--<ONAYTIPI, char(1),>
           ,0--<ONAYNUM, [dbo].[TDBINTEGER],>
           ,0--<KKMALF, [dbo].[TDBFLOAT],>
           ,0--<STRA_IRSKONT, [dbo].[TDBSMALLINT],>
           ,NULL--<YAPKOD, varchar(15),>
           ,NULL--<MAMYAPKOD, varchar(15),>
           ,0--<OTVFIYAT, [dbo].[TDBFLOAT],>
           ,NULL--<ETIKETNUMARASI, int,>
           ,NULL--<IRS_INCKEYNO, [dbo].[TDBINTEGER],>
           ,NULL--<YEDEK11, char(1),>
           ,NULL--<YEDEK12, char(1),>
           ,NULL--<YEDEK13, int,>
           ,NULL--<YEDEK14, int,>
           ,NULL--<YEDEK15, float,>
           ,NULL--<YEDEK16, float,>
           ,NULL--<YEDEK17, datetime,>
           ,NULL--<YEDEK18, datetime,>
           ,NULL--<YEDEK19, varchar(50),>
           ,NULL--<YEDEK20, varchar(50),>
		   )

		--STHR BİTTİ CAHAR BASLADI
		DECLARE @BRUTSTOKMUHASEBEKODU NVARCHAR (50) -- HER MUHSTAHSIL ICIN TEK SEZONA GORE DEGISIR
		DECLARE @NETTUTARSTOKMUHASEBEKODU NVARCHAR (50) -- HER MUHSTAHSIL ICIN TEK SEZONA GORE DEGISIR

		DECLARE @STOPAJMUHASEBEKODU NVARCHAR(50) -- SEONA GORE DEGISMEZ CARIYE GOREDE DEGISMEZ
		DECLARE @BORSAMUHASEBEKODU NVARCHAR(50) -- SEONA GORE DEGISMEZ CARIYE GOREDE DEGISMEZ
		DECLARE @BAGKURMUHASEBEKODU NVARCHAR(50) -- SEONA GORE DEGISMEZ CARIYE GOREDE DEGISMEZ

		IF @STOKKODU='H10'
		BEGIN
			SET @BRUTSTOKMUHASEBEKODU='153-1-01-01'
			--SET @NETTUTARSTOKMUHASEBEKODU='320-1-06-008'
            SELECT @NETTUTARSTOKMUHASEBEKODU=M_KOD FROM TBLCASABIT WITH(NOLOCK) WHERE CARI_KOD=@CARI_KOD
		END
		ELSE
			BEGIN
				SET @BRUTSTOKMUHASEBEKODU='153-1-01-02'
				--SET @NETTUTARSTOKMUHASEBEKODU='320-1-03-002'
				SELECT @NETTUTARSTOKMUHASEBEKODU=M_KOD FROM TBLCASABIT WITH(NOLOCK) WHERE CARI_KOD=@CARI_KOD
		END
		
		--ILERIDE NAR KIVI VS OLACAK ONAGORE BURASI DUZENLENECEK

		SET @STOPAJMUHASEBEKODU ='360-1-02-06'
		SET @BORSAMUHASEBEKODU = '369-1-02'
		SET @BAGKURMUHASEBEKODU ='369-1-01'

		INSERT INTO [dbo].[TBLCAHAR]
           ([SUBE_KODU]
           ,[CARI_KOD]
           ,[TARIH]
           ,[VADE_TARIHI]
           ,[BELGE_NO]
           ,[ACIKLAMA]
           ,[HKA]
           ,[BORC]
           ,[ALACAK]
           ,[BAKIYE]
           ,[DOVIZ_TURU]
           ,[DOVIZ_TUTAR]
           ,[RAPOR_KODU]
           ,[F9SC]
           ,[HAREKET_TURU]
           ,[MIKTAR]
           ,[ILAVE_RAPOR_KODU]
           ,[UPDATE_KODU]
           ,[KAPATILMIS_TUTAR]
           ,[ODEME_GUNU]
           ,[FIRMA_DOVIZ_TIPI]
           ,[FIRMA_DOVIZ_TUTARI]
           ,[PLASIYER_KODU]
           ,[ENT_REF_KEY]
           ,[RAPOR_KODU2]
           ,[DUZELTMETARIHI]
           ,[S_YEDEK1]
           ,[S_YEDEK2]
           ,[F_YEDEK1]
           ,[F_YEDEK2]
           ,[C_YEDEK1]
           ,[C_YEDEK2]
           ,[B_YEDEK1]
           ,[I_YEDEK1]
           ,[L_YEDEK1]
           ,[D_YEDEK1]
           ,[PROJE_KODU]
           ,[ONAYTIPI]
           ,[ONAYNUM]
           ,[BAGLANTI_NO])
     VALUES
           (@SUBE_KODU--<SUBE_KODU, [dbo].[TDBSMALLINT],>
           ,@CARI_KOD--<CARI_KOD, [dbo].[TDBCARIKOD],>
           ,@TARIH--<TARIH, [dbo].[TDBDATETIME],>
           ,@CEK_TARIH--<VADE_TARIHI, [dbo].[TDBDATETIME],>
           ,@NETSISFISNO--<BELGE_NO, [dbo].[TDBBELGENO],>
           ,'MÜSTAHSÝL MAKBUZU'--<ACIKLAMA, varchar(50),>
           ,'A'--<HKA, char(1),>
           ,0--<BORC, [dbo].[TDBFLOAT],>
           ,@NETTUTAR--<ALACAK, [dbo].[TDBFLOAT],>
           ,NULL--<BAKIYE, [dbo].[TDBFLOAT],>
           ,0--<DOVIZ_TURU, [dbo].[TDBBYTE],>
           ,0--<DOVIZ_TUTAR, [dbo].[TDBFLOAT],>
           ,''--<RAPOR_KODU, char(1),>
           ,''--<F9SC, char(1),>
           ,'B'--<HAREKET_TURU, char(1),>
           ,0--<MIKTAR, [dbo].[TDBFLOAT],>
           ,NULL--<ILAVE_RAPOR_KODU, varchar(2),>
           ,NULL--<UPDATE_KODU, char(1),>
           ,0--<KAPATILMIS_TUTAR, [dbo].[TDBFLOAT],>
           ,0--<ODEME_GUNU, [dbo].[TDBSMALLINT],>
           ,0--<FIRMA_DOVIZ_TIPI, [dbo].[TDBBYTE],>
           ,0--<FIRMA_DOVIZ_TUTARI, [dbo].[TDBFLOAT],>
           ,''--<PLASIYER_KODU, [dbo].[TDBPLASIYER],>
           ,@ENT_REF_KEY --<ENT_REF_KEY, [dbo].[TDBENTKEY],>
           ,''--<RAPOR_KODU2, varchar(15),>
           ,GETDATE() --<DUZELTMETARIHI, [dbo].[TDBDATETIME],>
           ,NULL--<S_YEDEK1, varchar(8),>
           ,NULL--<S_YEDEK2, varchar(8),>
           ,NULL--<F_YEDEK1, [dbo].[TDBFLOAT],>
           ,NULL--<F_YEDEK2, [dbo].[TDBFLOAT],>
           ,NULL--<C_YEDEK1, char(1),>
           ,NULL--<C_YEDEK2, char(1),>
           ,NULL--<B_YEDEK1, [dbo].[TDBBYTE],>
           ,NULL--<I_YEDEK1, [dbo].[TDBSMALLINT],>
           ,NULL--<L_YEDEK1, [dbo].[TDBINTEGER],>
           ,NULL--<D_YEDEK1, [dbo].[TDBDATETIME],>
           ,@PROJEKODU--<PROJE_KODU, [dbo].[TDBPROJEKOD],>
           ,'A'--<ONAYTIPI, char(1),>
           ,0--<ONAYNUM, [dbo].[TDBINTEGER],>
           ,0--<BAGLANTI_NO, [dbo].[TDBINTEGER],>
		   )
		   --TBLCAHAR BITTI MUHAGEC BASLADI
		   --MUHAGEC TE OLUSAN KESINTIYE GORE SATIR SAYISI OLUSACAK
		   DECLARE @ACIKLAMACARI NVARCHAR(50)
		   DECLARE @ACIKLAMAMAKBUZNO NVARCHAR (50)
		   SET @ACIKLAMACARI = SUBSTRING (@CARI_ISIM + '         ',0,10)+'.MUST.NO:' + @NETSISFISNO
		   SET @ACIKLAMAMAKBUZNO = 'MÜSTAHSÝL MAKB.NO:' + @NETSISFISNO


		   --BRUT KAYIT
		   INSERT INTO [dbo].[TBLMUHAGEC]
           ([SUBE_KODU]
           ,[MGECDK]
           ,[KS_KOD]
           ,[TARIH]
           ,[KOD]
           ,[ACIKLAMA]
           ,[MIKTAR]
           ,[TUTAR]
           ,[KULL_ID]
           ,[EVRAKTARIHI]
           ,[MUHREFKOD]
           ,[REFKOD]
           ,[ENTEGREFKEY]
           ,[KAYITTIPI]
           ,[DOVIZ_TIPI]
           ,[DOVTUT]
           ,[UPDATE_KODU]
           ,[MODULCHOICE]
           ,[YONTEM]
           ,[YEDEK1]
           ,[YEDEK2]
           ,[YEDEK3]
           ,[YEDEK4]
           ,[YEDEK5]
           ,[YEDEK6]
           ,[YEDEK7]
           ,[YEDEK8]
           ,[YEDEK9]
           ,[YEDEK10]
           ,[PROJE_KODU]
           ,[KAYITYAPANKUL]
           ,[KAYITTARIHI]
           ,[DUZELTMEYAPANKUL]
           ,[DUZELTMETARIHI]
           ,[ONAYTIPI]
           ,[ONAYNUM]
           ,[GUID]
           ,[ISLEMSIRANO]
           ,[KAYITSEKLI]
           ,[BELGE_TIPI]
           ,[BELGE_NO]
           ,[BELGE_TARIH]
           ,[ODEME_TURU]
           ,[KAYNAKDOVKUR])
     VALUES
           (@SUBE_KODU--<SUBE_KODU, [dbo].[TDBSMALLINT],>
           ,'SA'--<MGECDK, varchar(2),>
           ,'001'--<KS_KOD, varchar(8),>
           ,@TARIH--<TARIH, [dbo].[TDBDATETIME],>
           ,@BRUTSTOKMUHASEBEKODU --<KOD, varchar(35),>
           ,@ACIKLAMACARI--<ACIKLAMA, varchar(100),>
           ,0--<MIKTAR, [dbo].[TDBFLOAT],>
           ,@BRUTTUTAR--<TUTAR, [dbo].[TDBFLOAT],>
           ,1--<KULL_ID, [dbo].[TDBSMALLINT],>
           ,@TARIH--<EVRAKTARIHI, [dbo].[TDBDATETIME],>
           ,''--<MUHREFKOD, [dbo].[TDBREFKOD],>
           ,'MF'--<REFKOD, varchar(8),>
           ,@ENT_REF_KEY-- <ENTEGREFKEY, [dbo].[TDBENTKEY],>
           ,1--<KAYITTIPI, [dbo].[TDBBYTE],>
           ,0--<DOVIZ_TIPI, [dbo].[TDBBYTE],>
           ,0--<DOVTUT, [dbo].[TDBFLOAT],>
           ,''--<UPDATE_KODU, char(1),>
           ,''--<MODULCHOICE, varchar(30),>
           ,'E'--<YONTEM, char(1),>
           ,''--<YEDEK1, varchar(15),>
           ,''--<YEDEK2, varchar(15),>
           ,0--<YEDEK3, [dbo].[TDBFLOAT],>
           ,0--<YEDEK4, [dbo].[TDBFLOAT],>
           ,''--<YEDEK5, char(1),>
           ,''--<YEDEK6, char(1),>
           ,0--<YEDEK7, [dbo].[TDBBYTE],>
           ,2--<YEDEK8, [dbo].[TDBSMALLINT],>
           ,0--<YEDEK9, [dbo].[TDBINTEGER],>
           ,'1900-01-01 00:00:00.000'--<YEDEK10, [dbo].[TDBDATETIME],>
           ,0--<PROJE_KODU, [dbo].[TDBPROJEKOD],>
           ,'ENTKUL'--<KAYITYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<KAYITTARIHI, [dbo].[TDBDATETIME],>
           ,'ENTKUL'--<DUZELTMEYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<DUZELTMETARIHI, [dbo].[TDBDATETIME],>
           ,'A'--<ONAYTIPI, char(1),>
           ,0--<ONAYNUM, [dbo].[TDBINTEGER],>
           ,''--<GUID, varchar(50),>
           ,0--<ISLEMSIRANO, [dbo].[TDBINTEGER],>
           ,''--<KAYITSEKLI, char(1),>
           ,'Müstahsil'--<BELGE_TIPI, varchar(50),>
           ,@NETSISFISNO--<BELGE_NO, varchar(25),>
           ,@TARIH--<BELGE_TARIH, [dbo].[TDBDATETIME],>
           ,''--<ODEME_TURU, varchar(50),>
           ,''--<KAYNAKDOVKUR, varchar(100),>
		   )
		   --STOPAJ KAYIT
		   INSERT INTO [dbo].[TBLMUHAGEC]
           ([SUBE_KODU]
           ,[MGECDK]
           ,[KS_KOD]
           ,[TARIH]
           ,[KOD]
           ,[ACIKLAMA]
           ,[MIKTAR]
           ,[TUTAR]
           ,[KULL_ID]
           ,[EVRAKTARIHI]
           ,[MUHREFKOD]
           ,[REFKOD]
           ,[ENTEGREFKEY]
           ,[KAYITTIPI]
           ,[DOVIZ_TIPI]
           ,[DOVTUT]
           ,[UPDATE_KODU]
           ,[MODULCHOICE]
           ,[YONTEM]
           ,[YEDEK1]
           ,[YEDEK2]
           ,[YEDEK3]
           ,[YEDEK4]
           ,[YEDEK5]
           ,[YEDEK6]
           ,[YEDEK7]
           ,[YEDEK8]
           ,[YEDEK9]
           ,[YEDEK10]
           ,[PROJE_KODU]
           ,[KAYITYAPANKUL]
           ,[KAYITTARIHI]
           ,[DUZELTMEYAPANKUL]
           ,[DUZELTMETARIHI]
           ,[ONAYTIPI]
           ,[ONAYNUM]
           ,[GUID]
           ,[ISLEMSIRANO]
           ,[KAYITSEKLI]
           ,[BELGE_TIPI]
           ,[BELGE_NO]
           ,[BELGE_TARIH]
           ,[ODEME_TURU]
           ,[KAYNAKDOVKUR])
     VALUES
           (@SUBE_KODU--<SUBE_KODU, [dbo].[TDBSMALLINT],>
           ,'SA'--<MGECDK, varchar(2),>
           ,'001'--<KS_KOD, varchar(8),>
           ,@TARIH--<TARIH, [dbo].[TDBDATETIME],>
           ,@STOPAJMUHASEBEKODU --<KOD, varchar(35),>
           ,@ACIKLAMACARI--<ACIKLAMA, varchar(100),>
           ,0--<MIKTAR, [dbo].[TDBFLOAT],>
           ,-1*@STOPAJ--<TUTAR, [dbo].[TDBFLOAT],>
           ,1--<KULL_ID, [dbo].[TDBSMALLINT],>
           ,@TARIH--<EVRAKTARIHI, [dbo].[TDBDATETIME],>
           ,''--<MUHREFKOD, [dbo].[TDBREFKOD],>
           ,'MF'--<REFKOD, varchar(8),>
           ,@ENT_REF_KEY-- <ENTEGREFKEY, [dbo].[TDBENTKEY],>
           ,1--<KAYITTIPI, [dbo].[TDBBYTE],>
           ,0--<DOVIZ_TIPI, [dbo].[TDBBYTE],>
           ,0--<DOVTUT, [dbo].[TDBFLOAT],>
           ,''--<UPDATE_KODU, char(1),>
           ,''--<MODULCHOICE, varchar(30),>
           ,'E'--<YONTEM, char(1),>
           ,''--<YEDEK1, varchar(15),>
           ,''--<YEDEK2, varchar(15),>
           ,0--<YEDEK3, [dbo].[TDBFLOAT],>
           ,0--<YEDEK4, [dbo].[TDBFLOAT],>
           ,''--<YEDEK5, char(1),>
           ,''--<YEDEK6, char(1),>
           ,0--<YEDEK7, [dbo].[TDBBYTE],>
           ,2--<YEDEK8, [dbo].[TDBSMALLINT],>
           ,0--<YEDEK9, [dbo].[TDBINTEGER],>
           ,'1900-01-01 00:00:00.000'--<YEDEK10, [dbo].[TDBDATETIME],>
           ,0--<PROJE_KODU, [dbo].[TDBPROJEKOD],>
           ,'ENTKUL'--<KAYITYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<KAYITTARIHI, [dbo].[TDBDATETIME],>
           ,'ENTKUL'--<DUZELTMEYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<DUZELTMETARIHI, [dbo].[TDBDATETIME],>
           ,'A'--<ONAYTIPI, char(1),>
           ,0--<ONAYNUM, [dbo].[TDBINTEGER],>
           ,''--<GUID, varchar(50),>
           ,0--<ISLEMSIRANO, [dbo].[TDBINTEGER],>
           ,''--<KAYITSEKLI, char(1),>
           ,'Müstahsil'--<BELGE_TIPI, varchar(50),>
           ,@NETSISFISNO--<BELGE_NO, varchar(25),>
           ,@TARIH--<BELGE_TARIH, [dbo].[TDBDATETIME],>
           ,''--<ODEME_TURU, varchar(50),>
           ,''--<KAYNAKDOVKUR, varchar(100),>
		   )
		   --BORSA KAYIT
		   INSERT INTO [dbo].[TBLMUHAGEC]
           ([SUBE_KODU]
           ,[MGECDK]
           ,[KS_KOD]
           ,[TARIH]
           ,[KOD]
           ,[ACIKLAMA]
           ,[MIKTAR]
           ,[TUTAR]
           ,[KULL_ID]
           ,[EVRAKTARIHI]
           ,[MUHREFKOD]
           ,[REFKOD]
           ,[ENTEGREFKEY]
           ,[KAYITTIPI]
           ,[DOVIZ_TIPI]
           ,[DOVTUT]
           ,[UPDATE_KODU]
           ,[MODULCHOICE]
           ,[YONTEM]
           ,[YEDEK1]
           ,[YEDEK2]
           ,[YEDEK3]
           ,[YEDEK4]
           ,[YEDEK5]
           ,[YEDEK6]
           ,[YEDEK7]
           ,[YEDEK8]
           ,[YEDEK9]
           ,[YEDEK10]
           ,[PROJE_KODU]
           ,[KAYITYAPANKUL]
           ,[KAYITTARIHI]
           ,[DUZELTMEYAPANKUL]
           ,[DUZELTMETARIHI]
           ,[ONAYTIPI]
           ,[ONAYNUM]
           ,[GUID]
           ,[ISLEMSIRANO]
           ,[KAYITSEKLI]
           ,[BELGE_TIPI]
           ,[BELGE_NO]
           ,[BELGE_TARIH]
           ,[ODEME_TURU]
           ,[KAYNAKDOVKUR])
     VALUES
           (@SUBE_KODU--<SUBE_KODU, [dbo].[TDBSMALLINT],>
           ,'SA'--<MGECDK, varchar(2),>
           ,'001'--<KS_KOD, varchar(8),>
           ,@TARIH--<TARIH, [dbo].[TDBDATETIME],>
           ,@BORSAMUHASEBEKODU --<KOD, varchar(35),>
           ,@ACIKLAMACARI--<ACIKLAMA, varchar(100),>
           ,0--<MIKTAR, [dbo].[TDBFLOAT],>
           ,-1*@BORSA--<TUTAR, [dbo].[TDBFLOAT],>
           ,1--<KULL_ID, [dbo].[TDBSMALLINT],>
           ,@TARIH--<EVRAKTARIHI, [dbo].[TDBDATETIME],>
           ,''--<MUHREFKOD, [dbo].[TDBREFKOD],>
           ,'MF'--<REFKOD, varchar(8),>
           ,@ENT_REF_KEY-- <ENTEGREFKEY, [dbo].[TDBENTKEY],>
           ,1--<KAYITTIPI, [dbo].[TDBBYTE],>
           ,0--<DOVIZ_TIPI, [dbo].[TDBBYTE],>
           ,0--<DOVTUT, [dbo].[TDBFLOAT],>
           ,''--<UPDATE_KODU, char(1),>
           ,''--<MODULCHOICE, varchar(30),>
           ,'E'--<YONTEM, char(1),>
           ,''--<YEDEK1, varchar(15),>
           ,''--<YEDEK2, varchar(15),>
           ,0--<YEDEK3, [dbo].[TDBFLOAT],>
           ,0--<YEDEK4, [dbo].[TDBFLOAT],>
           ,''--<YEDEK5, char(1),>
           ,''--<YEDEK6, char(1),>
           ,0--<YEDEK7, [dbo].[TDBBYTE],>
           ,2--<YEDEK8, [dbo].[TDBSMALLINT],>
           ,0--<YEDEK9, [dbo].[TDBINTEGER],>
           ,'1900-01-01 00:00:00.000'--<YEDEK10, [dbo].[TDBDATETIME],>
           ,0--<PROJE_KODU, [dbo].[TDBPROJEKOD],>
           ,'ENTKUL'--<KAYITYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<KAYITTARIHI, [dbo].[TDBDATETIME],>
           ,'ENTKUL'--<DUZELTMEYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<DUZELTMETARIHI, [dbo].[TDBDATETIME],>
           ,'A'--<ONAYTIPI, char(1),>
           ,0--<ONAYNUM, [dbo].[TDBINTEGER],>
           ,''--<GUID, varchar(50),>
           ,0--<ISLEMSIRANO, [dbo].[TDBINTEGER],>
           ,''--<KAYITSEKLI, char(1),>
           ,'Müstahsil'--<BELGE_TIPI, varchar(50),>
           ,@NETSISFISNO--<BELGE_NO, varchar(25),>
           ,@TARIH--<BELGE_TARIH, [dbo].[TDBDATETIME],>
           ,''--<ODEME_TURU, varchar(50),>
           ,''--<KAYNAKDOVKUR, varchar(100),>
		   )

		   --NETTUTAR KAYIT
		   INSERT INTO [dbo].[TBLMUHAGEC]
           ([SUBE_KODU]
           ,[MGECDK]
           ,[KS_KOD]
           ,[TARIH]
           ,[KOD]
           ,[ACIKLAMA]
           ,[MIKTAR]
           ,[TUTAR]
           ,[KULL_ID]
           ,[EVRAKTARIHI]
           ,[MUHREFKOD]
           ,[REFKOD]
           ,[ENTEGREFKEY]
           ,[KAYITTIPI]
           ,[DOVIZ_TIPI]
           ,[DOVTUT]
           ,[UPDATE_KODU]
           ,[MODULCHOICE]
           ,[YONTEM]
           ,[YEDEK1]
           ,[YEDEK2]
           ,[YEDEK3]
           ,[YEDEK4]
           ,[YEDEK5]
           ,[YEDEK6]
           ,[YEDEK7]
           ,[YEDEK8]
           ,[YEDEK9]
           ,[YEDEK10]
           ,[PROJE_KODU]
           ,[KAYITYAPANKUL]
           ,[KAYITTARIHI]
           ,[DUZELTMEYAPANKUL]
           ,[DUZELTMETARIHI]
           ,[ONAYTIPI]
           ,[ONAYNUM]
           ,[GUID]
           ,[ISLEMSIRANO]
           ,[KAYITSEKLI]
           ,[BELGE_TIPI]
           ,[BELGE_NO]
           ,[BELGE_TARIH]
           ,[ODEME_TURU]
           ,[KAYNAKDOVKUR])
     VALUES
           (@SUBE_KODU--<SUBE_KODU, [dbo].[TDBSMALLINT],>
           ,'SA'--<MGECDK, varchar(2),>
           ,'001'--<KS_KOD, varchar(8),>
           ,@TARIH--<TARIH, [dbo].[TDBDATETIME],>
           ,@NETTUTARSTOKMUHASEBEKODU --<KOD, varchar(35),>
           ,@ACIKLAMAMAKBUZNO--<ACIKLAMA, varchar(100),>
           ,0--<MIKTAR, [dbo].[TDBFLOAT],>
           ,-1*@NETTUTAR--<TUTAR, [dbo].[TDBFLOAT],>
           ,1--<KULL_ID, [dbo].[TDBSMALLINT],>
           ,@TARIH--<EVRAKTARIHI, [dbo].[TDBDATETIME],>
           ,''--<MUHREFKOD, [dbo].[TDBREFKOD],>
           ,'MF'--<REFKOD, varchar(8),>
           ,@ENT_REF_KEY-- <ENTEGREFKEY, [dbo].[TDBENTKEY],>
           ,1--<KAYITTIPI, [dbo].[TDBBYTE],>
           ,0--<DOVIZ_TIPI, [dbo].[TDBBYTE],>
           ,0--<DOVTUT, [dbo].[TDBFLOAT],>
           ,''--<UPDATE_KODU, char(1),>
           ,''--<MODULCHOICE, varchar(30),>
           ,'E'--<YONTEM, char(1),>
           ,''--<YEDEK1, varchar(15),>
           ,''--<YEDEK2, varchar(15),>
           ,0--<YEDEK3, [dbo].[TDBFLOAT],>
           ,0--<YEDEK4, [dbo].[TDBFLOAT],>
           ,''--<YEDEK5, char(1),>
           ,''--<YEDEK6, char(1),>
           ,0--<YEDEK7, [dbo].[TDBBYTE],>
           ,2--<YEDEK8, [dbo].[TDBSMALLINT],>
           ,0--<YEDEK9, [dbo].[TDBINTEGER],>
           ,'1900-01-01 00:00:00.000'--<YEDEK10, [dbo].[TDBDATETIME],>
           ,0--<PROJE_KODU, [dbo].[TDBPROJEKOD],>
           ,'ENTKUL'--<KAYITYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<KAYITTARIHI, [dbo].[TDBDATETIME],>
           ,'ENTKUL'--<DUZELTMEYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<DUZELTMETARIHI, [dbo].[TDBDATETIME],>
           ,'A'--<ONAYTIPI, char(1),>
           ,0--<ONAYNUM, [dbo].[TDBINTEGER],>
           ,''--<GUID, varchar(50),>
           ,0--<ISLEMSIRANO, [dbo].[TDBINTEGER],>
           ,''--<KAYITSEKLI, char(1),>
           ,'Müstahsil'--<BELGE_TIPI, varchar(50),>
           ,@NETSISFISNO--<BELGE_NO, varchar(25),>
           ,@TARIH--<BELGE_TARIH, [dbo].[TDBDATETIME],>
           ,''--<ODEME_TURU, varchar(50),>
           ,''--<KAYNAKDOVKUR, varchar(100),>
		   )
		   IF @BAGKURKESINTISI>0
		   BEGIN
				--BAGKUR KAYIT
		   INSERT INTO [dbo].[TBLMUHAGEC]
           ([SUBE_KODU]
           ,[MGECDK]
           ,[KS_KOD]
           ,[TARIH]
           ,[KOD]
           ,[ACIKLAMA]
           ,[MIKTAR]
           ,[TUTAR]
           ,[KULL_ID]
           ,[EVRAKTARIHI]
           ,[MUHREFKOD]
           ,[REFKOD]
           ,[ENTEGREFKEY]
           ,[KAYITTIPI]
           ,[DOVIZ_TIPI]
           ,[DOVTUT]
           ,[UPDATE_KODU]
           ,[MODULCHOICE]
           ,[YONTEM]
           ,[YEDEK1]
           ,[YEDEK2]
           ,[YEDEK3]
           ,[YEDEK4]
           ,[YEDEK5]
           ,[YEDEK6]
           ,[YEDEK7]
           ,[YEDEK8]
           ,[YEDEK9]
           ,[YEDEK10]
           ,[PROJE_KODU]
           ,[KAYITYAPANKUL]
           ,[KAYITTARIHI]
           ,[DUZELTMEYAPANKUL]
           ,[DUZELTMETARIHI]
           ,[ONAYTIPI]
           ,[ONAYNUM]
           ,[GUID]
           ,[ISLEMSIRANO]
           ,[KAYITSEKLI]
           ,[BELGE_TIPI]
           ,[BELGE_NO]
           ,[BELGE_TARIH]
           ,[ODEME_TURU]
           ,[KAYNAKDOVKUR])
     VALUES
           (@SUBE_KODU--<SUBE_KODU, [dbo].[TDBSMALLINT],>
           ,'SA'--<MGECDK, varchar(2),>
           ,'001'--<KS_KOD, varchar(8),>
           ,@TARIH--<TARIH, [dbo].[TDBDATETIME],>
           ,@BAGKURMUHASEBEKODU --<KOD, varchar(35),>
           ,@ACIKLAMACARI--<ACIKLAMA, varchar(100),>
           ,0--<MIKTAR, [dbo].[TDBFLOAT],>
           ,-1*@BAGKURKESINTISI--<TUTAR, [dbo].[TDBFLOAT],>
           ,1--<KULL_ID, [dbo].[TDBSMALLINT],>
           ,@TARIH--<EVRAKTARIHI, [dbo].[TDBDATETIME],>
           ,''--<MUHREFKOD, [dbo].[TDBREFKOD],>
           ,'MF'--<REFKOD, varchar(8),>
           ,@ENT_REF_KEY-- <ENTEGREFKEY, [dbo].[TDBENTKEY],>
           ,1--<KAYITTIPI, [dbo].[TDBBYTE],>
           ,0--<DOVIZ_TIPI, [dbo].[TDBBYTE],>
           ,0--<DOVTUT, [dbo].[TDBFLOAT],>
           ,''--<UPDATE_KODU, char(1),>
           ,''--<MODULCHOICE, varchar(30),>
           ,'E'--<YONTEM, char(1),>
           ,''--<YEDEK1, varchar(15),>
           ,''--<YEDEK2, varchar(15),>
           ,0--<YEDEK3, [dbo].[TDBFLOAT],>
           ,0--<YEDEK4, [dbo].[TDBFLOAT],>
           ,''--<YEDEK5, char(1),>
           ,''--<YEDEK6, char(1),>
           ,0--<YEDEK7, [dbo].[TDBBYTE],>
           ,2--<YEDEK8, [dbo].[TDBSMALLINT],>
           ,0--<YEDEK9, [dbo].[TDBINTEGER],>
           ,'1900-01-01 00:00:00.000'--<YEDEK10, [dbo].[TDBDATETIME],>
           ,0--<PROJE_KODU, [dbo].[TDBPROJEKOD],>
           ,'ENTKUL'--<KAYITYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<KAYITTARIHI, [dbo].[TDBDATETIME],>
           ,'ENTKUL'--<DUZELTMEYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<DUZELTMETARIHI, [dbo].[TDBDATETIME],>
           ,'A'--<ONAYTIPI, char(1),>
           ,0--<ONAYNUM, [dbo].[TDBINTEGER],>
           ,''--<GUID, varchar(50),>
           ,0--<ISLEMSIRANO, [dbo].[TDBINTEGER],>
           ,''--<KAYITSEKLI, char(1),>
           ,'Müstahsil'--<BELGE_TIPI, varchar(50),>
           ,@NETSISFISNO--<BELGE_NO, varchar(25),>
           ,@TARIH--<BELGE_TARIH, [dbo].[TDBDATETIME],>
           ,''--<ODEME_TURU, varchar(50),>
           ,''--<KAYNAKDOVKUR, varchar(100),>
		   )
		   END
		   --BIZIM TARAFI ISARETLE
		   UPDATE ZZZ_MUSTAHSILMASTER SET AKTARILDI=1,NETSISFISNO=@NETSISFISNO,BRUTTUTAR=@BRUTTUTAR,STOPAJ=@STOPAJ,BORSA=@BORSA,BAGKURKESINTI=@BAGKURKESINTISI,FON=0 WHERE TAKIPGUID=@MASTERTAKIPGUID
           UPDATE ZZZ_MUSTAHSILDETAY SET AKTARILDI=1,NETSISFISNO=@NETSISFISNO,BRUTTUTAR=@BRUTTUTAR,STOPAJ=@STOPAJ,BORSA=@BORSA,BAGKURKESINTI=@BAGKURKESINTISI,FON=0 WHERE TAKIPGUID=@TAKIPGUID
		   COMMIT TRANSACTION

		  -- SELECT @BRUTTUTAR,@NETTUTAR,@NETMIKTAR

	END
END";

    /// <summary>
    /// Posts a detail row the way sp_MBT_MustahsilKaydet does, and all three procedures share this
    /// arithmetic. If BORC reaches (NETTUTAR/0.95904)*0.02, gross is NETTUTAR/0.95904 and STOPAJ
    /// and BAGKURKESINTI are each 2% of it: net 9590.40 with BORC 500 gives 10000, 200, 200 and
    /// BORSA 9.60. A smaller positive BORC is deducted whole: net 9690.30 with BORC 100 gives
    /// 10000, 200, 100 and 9.70. A zero or NULL BORC: net 9790.20 gives 10000, 200, 0 and 9.80. The
    /// cuts are rounded to cents and gross becomes net plus them; I_YEDEK8 is 2 when BAGKURKESINTI
    /// is above zero, else 1.
    /// </summary>
    public static string sp_MBT_MustahsilKaydetTek = @"CREATE PROCEDURE [dbo].[sp_MBT_MustahsilKaydetTek]
	(		
		@TAKIPGUID NVARCHAR(50),-- ZZZ_MUSTAHSILDETAY DEKI TAKIPGUID		
		@NETSISFISNOGELEN NVARCHAR(15)
	)
AS
BEGIN
		DECLARE @KeyFieldValue nvarchar(20)	

       -- SET NOCOUNT ON added to prevent extra result sets from
	   -- interfering with SELECT statements.
		SET NOCOUNT ON;
		SET XACT_ABORT ON;
		-- gelen fis Numarasına göre evrak aktaracagız....
		DECLARE @SUBE_KODU INT
		SET @SUBE_KODU=32767
		DECLARE @NETSISFISNO NVARCHAR(30)
		SELECT @NETSISFISNO=@NETSISFISNOGELEN --ISNULL(MAX(dbo.fn_nvarcharToInt(FATIRS_NO)),'MUS2024000000001') FROM TBLMUSTAHSI 

		DECLARE @GIB_FATIRS_NO NVARCHAR(30)
		SET  @GIB_FATIRS_NO= 'MUS' + CAST(YEAR(GetDate()) AS nvarchar(4)) + SUBSTRING(@NETSISFISNOGELEN,7,12)

		--
		DECLARE @CARI_KOD NVARCHAR(50)
		DECLARE @CARI_ISIM NVARCHAR(100)
		DECLARE @CARI_ADRES NVARCHAR(100)
		DECLARE @CARI_IL NVARCHAR(50)
		DECLARE @CARI_ILCE NVARCHAR(50)
		DECLARE @CARI_VERGI_DAIRE NVARCHAR(50)
		DECLARE @CARI_VERGI_NO NVARCHAR(50)
		DECLARE @TARIH DATETIME		
		DECLARE @BRUTTUTAR FLOAT
		DECLARE @STOPAJ FLOAT
		DECLARE @BORSA FLOAT
		DECLARE @CEK_TARIH DATETIME
		DECLARE @BAGKURKESINTISI FLOAT
		DECLARE @NETMIKTAR FLOAT
		DECLARE @STOKKODU NVARCHAR (50)
		DECLARE @URUN_ISMI NVARCHAR (50)
		DECLARE @URUN_FIATI FLOAT
		DECLARE @I_YEDEK8 INT
		DECLARE @TCKIMLIKNO NVARCHAR(25)
		DECLARE @CARI_AD NVARCHAR (50)
		DECLARE @CARI_SOYAD NVARCHAR(50)
		DECLARE @EKALANACIKLAMA NVARCHAR (100)
		DECLARE @SGKBORCU FLOAT
		DECLARE @NETTUTAR FLOAT
		DECLARE @ENT_REF_KEY NVARCHAR(50)
		DECLARE @MASTERTAKIPGUID NVARCHAR(50)
		DECLARE @ILKNETTUTAR FLOAT
		--
		SELECT @ILKNETTUTAR=NETTUTAR,@MASTERTAKIPGUID=MASTERTAKIPGUID,@CARI_KOD=MUSTERIKODU,@TARIH=Convert(date,TARIH, 104),@BRUTTUTAR=BRUTTUTAR,@NETTUTAR=NETTUTAR,@STOPAJ=STOPAJ,@BORSA=BORSA,@CEK_TARIH=Convert(date,VADETARIHI, 104),@BAGKURKESINTISI=BAGKURKESINTI,@NETMIKTAR=NETKG,@STOKKODU=STOKKODU,@URUN_FIATI=(BRUTTUTAR/NETKG),@TCKIMLIKNO=TCKIMLIKNO,@SGKBORCU=BORC FROM ZZZ_MUSTAHSILDETAY WHERE TAKIPGUID=@TAKIPGUID /*AND ONAYLANDIMI=1*/ AND AKTARILDI=0 AND BORCSORGULANDI=1
		
		SELECT @CARI_ISIM=CARI_ISIM,@CARI_ADRES=CARI_ADRES,@CARI_IL=CARI_IL,@CARI_ILCE=CARI_ILCE, @CARI_VERGI_DAIRE=VERGI_DAIRESI,@CARI_VERGI_NO=VERGI_NUMARASI FROM TBLCASABIT WHERE CARI_KOD=@CARI_KOD

		SELECT @URUN_ISMI=STOK_ADI FROM TBLSTSABIT WHERE STOK_KODU=@STOKKODU
		
		
		--
		DECLARE @ADSOYAD VARCHAR(100)

		SET @ADSOYAD = @CARI_ISIM
		SELECT @CARI_AD= LEFT(@adsoyad,LEN(@ADSOYAD)-CHARINDEX(' ', REVERSE(@ADSOYAD))),@CARI_SOYAD=RIGHT(@ADSOYAD, ISNULL(NULLIF(CHARINDEX(' ', REVERSE(@ADSOYAD)) - 1, -1),LEN(@ADSOYAD)))
		
		
		
		SET @ENT_REF_KEY = CAST('21' AS NVARCHAR(2)) + CAST(@NETSISFISNO AS NVARCHAR(50)) + CAST(@CARI_KOD AS NVARCHAR(50))

		--en buyuk if
		IF @CARI_KOD IS NULL
		BEGIN
			PRINT 'KAYIT BULUNAMADI'
		END
		ELSE
			BEGIN -- EN UZUN BEGIN EN ALLATN IKINCISI OLMASI LAZIM SONU

		DECLARE @BAGKURKESINTISIMEVZUAT FLOAT

		SET @BAGKURKESINTISI =0 -- bızım kesıntı tutarı
		SET @BAGKURKESINTISIMEVZUAT =0 --SGK MEVZUTARINA GORE OLMASI GEREKEN TUTAR
		SET @BAGKURKESINTISIMEVZUAT = (@NETTUTAR / 0.95904) * 0.02 -- MEVZUATA GORE ALINMASI GEREKEN TUTAR HESAPLANDI
		--		
		IF @SGKBORCU>0 
			BEGIN 
				IF @SGKBORCU>=@BAGKURKESINTISIMEVZUAT
				BEGIN
					SET @BRUTTUTAR = @NETTUTAR / 0.95904
					SET @STOPAJ = @BRUTTUTAR * 0.02
					SET @BAGKURKESINTISI =@BRUTTUTAR * 0.02
					SET @BORSA = (@BRUTTUTAR-@STOPAJ-@BAGKURKESINTISI) *0.001
				END
				ELSE
				BEGIN	
					SET @BRUTTUTAR = (@NETTUTAR + @SGKBORCU -(@SGKBORCU*0.001)) / 0.97902
					SET @STOPAJ = @BRUTTUTAR *0.02
					SET @BAGKURKESINTISI = @SGKBORCU
					SET @BORSA = (@BRUTTUTAR - @STOPAJ -@SGKBORCU) * 0.001
				END
			END
		ELSE
		BEGIN
			--bagkur borcu yoksa
			SET @BRUTTUTAR =@NETTUTAR / 0.979019999999999
			SET @STOPAJ = @BRUTTUTAR * 0.02
			SET @BORSA = (@BRUTTUTAR - @STOPAJ)*0.001			 
		END
		--YENI HESAPLAMA BITIS		
					
		--TOPLAMLARDA KURUS YUVARLAMA ISLEMLERI
			DECLARE @STOPAJYUVARLAMA FLOAT
			DECLARE @BORSAYUVARLAMA FLOAT
			DECLARE @BAGKURKESINTIYUVARLAMA FLOAT
			DECLARE @BRUTTUTARYUVARLAMA FLOAT

			SET @STOPAJYUVARLAMA = ROUND(@STOPAJ,2)
			SET @BORSAYUVARLAMA = ROUND(@BORSA,2)
			SET @BAGKURKESINTIYUVARLAMA = ROUND (@BAGKURKESINTISI,2)
			--
			SET @STOPAJ = @STOPAJYUVARLAMA
			SET @BORSA = @BORSAYUVARLAMA
			SET @BAGKURKESINTISI = @BAGKURKESINTIYUVARLAMA
			SET @BRUTTUTAR = @NETTUTAR + @STOPAJ + @BORSA + @BAGKURKESINTISI
			SET @BRUTTUTAR = ROUND (@BRUTTUTAR,2)

		--KURUS YUVARLAMA BITIS

		SET @EKALANACIKLAMA ='SGK : ' + CAST(@SGKBORCU AS NVARCHAR(50))+  ' Kesinti : ' + CAST(@BAGKURKESINTISI AS NVARCHAR(50))+ ' STOPAJ:' + CAST(@STOPAJ AS NVARCHAR(50)) + ' BORSA:' + CAST(@BORSA AS NVARCHAR(50))

		SET @URUN_FIATI = @BRUTTUTAR / @NETMIKTAR

		IF @BAGKURKESINTISI>0 
		BEGIN
			SET  @I_YEDEK8=2
		END		
		ELSE
		BEGIN
			SET @I_YEDEK8 =1 
		END
		--
		--DECLARE @TRIGGERKAPAT NVARCHAR(100) 
		--SET @TRIGGERKAPAT='DISABLE TRIGGER NLTTBLMUSTAHSI ON TBLMUSTAHSI'
		--EXECUTE sp_executesql @TRIGGERKAPAT
		--
		-- Every row of the posting goes in, or none: an error in any insert below rolls all back.
		BEGIN TRANSACTION
		INSERT INTO [dbo].[TBLMUSTAHSI]
           ([SUBE_KODU]
           ,[FATIRS_NO]
           ,[TIPI]
           ,[CARI_ISIM]
           ,[CARI_ADRES]
           ,[CARI_IL]
           ,[CARI_ILCE]
           ,[CARI_VERGI_DAIRE]
           ,[CARI_VERGI_NO]
           ,[TARIH]
           ,[CARI_KODU]
           ,[BRUTTUTAR]
           ,[FATKALEM_ADEDI]
           ,[FON]
           ,[STOPAJ]
           ,[BORSA]
           ,[AVANS]
           ,[CEK_NO]
           ,[BANKA]
           ,[CEK_TARIH]
           ,[CEK_TUTAR]
           ,[BAGKURNO]
           ,[MERA]
           ,[ODEMEGUNU]
           ,[BAGKUR]
           ,[BABA_ADI]
           ,[DOGUMYT]
           ,[MIKTAR]
           ,[URUN_KODU]
           ,[URUN_ISMI]
           ,[URUN_FIATI]
           ,[TESMNO]
           ,[KASA_KODU]
           ,[S_YEDEK1]
           ,[S_YEDEK2]
           ,[F_YEDEK3]
           ,[F_YEDEK4]
           ,[F_YEDEK5]
           ,[C_YEDEK6]
           ,[B_YEDEK7]
           ,[I_YEDEK8]
           ,[L_YEDEK9]
           ,[D_YEDEK10]
           ,[KAYITYAPANKUL]
           ,[KAYITTARIHI]
           ,[DUZELTMEYAPANKUL]
           ,[DUZELTMETARIHI]
           ,[PROJE_KODU]
           ,[TCNO]
           ,[KESINTI_DAHIL]
           ,[CARI_SOYAD]
           ,[ODEME_TURU]
           ,[GIB_FATIRS_NO]
           ,[EBELGE]
           ,[OZELKESTOP]
           ,[ODEKOD]
           ,[BFORM])
     VALUES
           (@SUBE_KODU --SUBE_KODU, [dbo].[TDBSMALLINT],>
           ,@NETSISFISNO--<FATIRS_NO, [dbo].[TDBBELGENO],>
           ,2--<TIPI, [dbo].[TDBSMALLINT],>
           ,@CARI_AD --<CARI_ISIM, varchar(50),>
           ,@CARI_ADRES--<CARI_ADRES, varchar(50),>
           ,@CARI_IL--<CARI_IL, varchar(15),>
           ,@CARI_ILCE --<CARI_ILCE, varchar(15),>
           ,@CARI_VERGI_DAIRE --<CARI_VERGI_DAIRE, varchar(15),>
           ,@CARI_VERGI_NO --<CARI_VERGI_NO, varchar(15),>
           ,@TARIH --<TARIH, [dbo].[TDBDATETIME],>
           ,@CARI_KOD --<CARI_KODU, [dbo].[TDBCARIKOD],>
           ,@BRUTTUTAR--<BRUTTUTAR, [dbo].[TDBFLOAT],>
           ,1--<FATKALEM_ADEDI, [dbo].[TDBSMALLINT],>
           ,0--<FON, [dbo].[TDBFLOAT],>
           ,@STOPAJ--<STOPAJ, [dbo].[TDBFLOAT],>
           ,@BORSA --<BORSA, [dbo].[TDBFLOAT],>
           ,0--<AVANS, [dbo].[TDBFLOAT],>
           ,NULL--<CEK_NO, [dbo].[TDBBELGENO],>
           ,NULL--<BANKA, varchar(9),>
           ,@CEK_TARIH --<CEK_TARIH, [dbo].[TDBDATETIME],>
           ,0--<CEK_TUTAR, [dbo].[TDBFLOAT],>
           ,@BAGKURKESINTISI--<BAGKURNO, [dbo].[TDBFLOAT],>
           ,0--<MERA, [dbo].[TDBFLOAT],>
           ,0--<ODEMEGUNU, [dbo].[TDBBYTE],>
           ,NULL--<BAGKUR, varchar(50),>
           ,NULL--<BABA_ADI, varchar(50),>
           ,NULL--<DOGUMYT, varchar(50),>
           ,@NETMIKTAR--<MIKTAR, [dbo].[TDBFLOAT],>
           ,@STOKKODU--<URUN_KODU, [dbo].[TDBSTOKKOD],>
           ,@URUN_ISMI --<URUN_ISMI, varchar(50),>
           ,@URUN_FIATI--<URUN_FIATI, [dbo].[TDBFLOAT],>
           ,NULL--<TESMNO, [dbo].[TDBCARIKOD],>
           ,NULL--<KASA_KODU, varchar(8),>
           ,NULL--<S_YEDEK1, varchar(8),>
           ,NULL--<S_YEDEK2, varchar(8),>
           ,0--<F_YEDEK3, [dbo].[TDBFLOAT],>
           ,0--<F_YEDEK4, [dbo].[TDBFLOAT],>
           ,0--<F_YEDEK5, [dbo].[TDBFLOAT],>
           ,NULL--<C_YEDEK6, char(1),>
           ,0--<B_YEDEK7, [dbo].[TDBBYTE],>
           ,@I_YEDEK8--<I_YEDEK8, [dbo].[TDBSMALLINT],>
           ,0--<L_YEDEK9, [dbo].[TDBINTEGER],>
           ,NULL--<D_YEDEK10, [dbo].[TDBDATETIME],>
           ,'NETSIS'--<KAYITYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<KAYITTARIHI, [dbo].[TDBDATETIME],>
           ,NULL--<DUZELTMEYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,NULL--<DUZELTMETARIHI, [dbo].[TDBDATETIME],>
           ,NULL--<PROJE_KODU, [dbo].[TDBPROJEKOD],>
           ,@TCKIMLIKNO--<TCNO, varchar(15),>
           ,1--<KESINTI_DAHIL, [dbo].[TDBBYTE],>
           ,@CARI_SOYAD--<CARI_SOYAD, varchar(50),>
           ,NULL--<ODEME_TURU, [dbo].[TDBSMALLINT],>
           ,@GIB_FATIRS_NO--<GIB_FATIRS_NO, varchar(16),>
           ,1--<EBELGE, [dbo].[TDBINTEGER],>
           ,0--<OZELKESTOP, [dbo].[TDBFLOAT],>
           ,NULL--<ODEKOD, [dbo].[TDBGRUPKOD],>
           ,NULL--<BFORM, char(1),>
		   )
			--TBLMUSTAHSI BITTI TBL STHAR BASLADI
			INSERT INTO [dbo].[TBLSTHAR]
           ([STOK_KODU]
           ,[FISNO]
           ,[STHAR_GCMIK]
           ,[STHAR_GCMIK2]
           ,[CEVRIM]
           ,[STHAR_GCKOD]
           ,[STHAR_TARIH]
           ,[STHAR_NF]
           ,[STHAR_BF]
           ,[STHAR_IAF]
           ,[STHAR_KDV]
           ,[DEPO_KODU]
           ,[STHAR_ACIKLAMA]
           ,[STHAR_SATISK]
           ,[STHAR_MALFISK]
           ,[STHAR_FTIRSIP]
           ,[STHAR_SATISK2]
           ,[LISTE_FIAT]
           ,[STHAR_HTUR]
           ,[STHAR_DOVTIP]
           ,[PROMASYON_KODU]
           ,[STHAR_DOVFIAT]
           ,[STHAR_ODEGUN]
           ,[STRA_SATISK3]
           ,[STRA_SATISK4]
           ,[STRA_SATISK5]
           ,[STRA_SATISK6]
           ,[STHAR_BGTIP]
           ,[STHAR_KOD1]
           ,[STHAR_KOD2]
           ,[STHAR_SIPNUM]
           ,[STHAR_CARIKOD]
           ,[STHAR_SIP_TURU]
           ,[PLASIYER_KODU]
           ,[EKALAN_NEDEN]
           ,[EKALAN]
           ,[EKALAN1]
           ,[REDMIK]
           ,[REDNEDEN]
           ,[SIRA]
           ,[STRA_SIPKONT]
           ,[AMBAR_KABULNO]
           ,[FIRMA_DOVTIP]
           ,[FIRMA_DOVTUT]
           ,[FIRMA_DOVMAL]
           ,[UPDATE_KODU]
           ,[IRSALIYE_NO]
           ,[IRSALIYE_TARIH]
           ,[KOSULKODU]
           ,[ECZA_FAT_TIP]
           ,[STHAR_TESTAR]
           ,[OLCUBR]
           ,[VADE_TARIHI]
           ,[LISTE_NO]
           ,[BAGLANTI_NO]
           ,[SUBE_KODU]
           ,[MUH_KODU]
           ,[S_YEDEK1]
           ,[S_YEDEK2]
           ,[F_YEDEK3]
           ,[F_YEDEK4]
           ,[F_YEDEK5]
           ,[C_YEDEK6]
           ,[B_YEDEK7]
           ,[I_YEDEK8]
           ,[L_YEDEK9]
           ,[D_YEDEK10]
           ,[PROJE_KODU]
           ,[FIYATTARIHI]
           ,[KOSULTARIHI]
           ,[SATISK1TIP]
           ,[SATISK2TIP]
           ,[SATISK3TIP]
           ,[SATISK4TIP]
           ,[SATISK5TIP]
           ,[SATISK6TIP]
           ,[EXPORTTYPE]
           ,[EXPORTMIK]
           ,[DUZELTMETARIHI]
           ,[ONAYTIPI]
           ,[ONAYNUM]
           ,[KKMALF]
           ,[STRA_IRSKONT]
           ,[YAPKOD]
           ,[MAMYAPKOD]
           ,[OTVFIYAT]
           ,[ETIKETNUMARASI]
           ,[IRS_INCKEYNO]
           ,[YEDEK11]
           ,[YEDEK12]
           ,[YEDEK13]
           ,[YEDEK14]
           ,[YEDEK15]
           ,[YEDEK16]
           ,[YEDEK17]
           ,[YEDEK18]
           ,[YEDEK19]
           ,[YEDEK20])
     VALUES
           (@STOKKODU--<STOK_KODU, [dbo].[TDBSTOKKOD],>
           ,@NETSISFISNO--<FISNO, [dbo].[TDBBELGENO],>
           ,@NETMIKTAR --<STHAR_GCMIK, [dbo].[TDBFLOAT],>
           ,0--<STHAR_GCMIK2, [dbo].[TDBFLOAT],>
           ,0--<CEVRIM, decimal(28,14),>
           ,'G'--<STHAR_GCKOD, char(1),>
           ,@TARIH--<STHAR_TARIH, [dbo].[TDBDATETIME],>
           ,@URUN_FIATI--<STHAR_NF, [dbo].[TDBFLOAT],>
           ,@URUN_FIATI--<STHAR_BF, [dbo].[TDBFLOAT],>
           ,0--<STHAR_IAF, [dbo].[TDBFLOAT],>
           ,0--<STHAR_KDV, [dbo].[TDBKDVORAN],>
           ,1--<DEPO_KODU, [dbo].[TDBSMALLINT],>
           ,@CARI_KOD--<STHAR_ACIKLAMA, varchar(50),>
           ,0--<STHAR_SATISK, [dbo].[TDBFLOAT],>
           ,0--<STHAR_MALFISK, [dbo].[TDBFLOAT],>
           ,NULL--<STHAR_FTIRSIP, char(1),>
           ,0--<STHAR_SATISK2, [dbo].[TDBFLOAT],>
           ,0--<LISTE_FIAT, [dbo].[TDBBYTE],>
           ,'G'--<STHAR_HTUR, char(1),>
           ,0--<STHAR_DOVTIP, [dbo].[TDBBYTE],>
           ,0--<PROMASYON_KODU, [dbo].[TDBBYTE],>
           ,0--<STHAR_DOVFIAT, decimal(28,15),>
           ,NULL--<STHAR_ODEGUN, [dbo].[TDBSMALLINT],>
           ,0--<STRA_SATISK3, [dbo].[TDBFLOAT],>
           ,0--<STRA_SATISK4, [dbo].[TDBFLOAT],>
           ,0--<STRA_SATISK5, [dbo].[TDBFLOAT],>
           ,0--<STRA_SATISK6, [dbo].[TDBFLOAT],>
           ,'M'--<STHAR_BGTIP, char(1),>
           ,NULL--<STHAR_KOD1, char(1),>
           ,NULL--<STHAR_KOD2, char(1),>
           ,NULL--<STHAR_SIPNUM, [dbo].[TDBBELGENO],>
           ,@CARI_KOD--<STHAR_CARIKOD, [dbo].[TDBCARIKOD],>
           ,NULL--<STHAR_SIP_TURU, char(1),>
           ,NULL--<PLASIYER_KODU, [dbo].[TDBPLASIYER],>
           ,NULL--<EKALAN_NEDEN, char(1),>
           ,@EKALANACIKLAMA --<EKALAN, varchar(200),>
           ,'NORVELIA'--<EKALAN1, varchar(100),>
           ,0--<REDMIK, [dbo].[TDBFLOAT],>
           ,0--<REDNEDEN, [dbo].[TDBBYTE],>
           ,1--<SIRA, [dbo].[TDBSMALLINT],>
           ,0--<STRA_SIPKONT, [dbo].[TDBSMALLINT],>
           ,NULL--<AMBAR_KABULNO, [dbo].[TDBBELGENO],>
           ,0--<FIRMA_DOVTIP, [dbo].[TDBBYTE],>
           ,0--<FIRMA_DOVTUT, [dbo].[TDBFLOAT],>
           ,0--<FIRMA_DOVMAL, [dbo].[TDBFLOAT],>
           ,NULL--<UPDATE_KODU, char(1),>
           ,NULL--<IRSALIYE_NO, [dbo].[TDBBELGENO],>
           ,NULL--<IRSALIYE_TARIH, [dbo].[TDBDATETIME],>
           ,NULL--<KOSULKODU, varchar(8),>
           ,0--<ECZA_FAT_TIP, [dbo].[TDBBYTE],>
           ,NULL--<STHAR_TESTAR, [dbo].[TDBDATETIME],>
           ,1--<OLCUBR, [dbo].[TDBBYTE],>
           ,NULL--<VADE_TARIHI, [dbo].[TDBDATETIME],>
           ,NULL--<LISTE_NO, varchar(8),>
           ,0--<BAGLANTI_NO, [dbo].[TDBINTEGER],>
           ,@SUBE_KODU--<SUBE_KODU, [dbo].[TDBSMALLINT],>
           ,NULL--<MUH_KODU, [dbo].[TDBMUHKOD],>
           ,NULL--<S_YEDEK1, [dbo].[TDBREFKOD],>
           ,NULL--<S_YEDEK2, varchar(8),>
           ,NULL--<F_YEDEK3, [dbo].[TDBFLOAT],>
           ,NULL--<F_YEDEK4, [dbo].[TDBFLOAT],>
           ,0--<F_YEDEK5, [dbo].[TDBFLOAT],>
           ,NULL--<C_YEDEK6, char(1),>
           ,NULL--<B_YEDEK7, [dbo].[TDBBYTE],>
           ,NULL--<I_YEDEK8, [dbo].[TDBSMALLINT],>
           ,0--<L_YEDEK9, [dbo].[TDBINTEGER],>
           ,NULL--<D_YEDEK10, [dbo].[TDBDATETIME],>
           ,NULL--<PROJE_KODU, [dbo].[TDBPROJEKOD],>
           ,NULL--<FIYATTARIHI, [dbo].[TDBDATETIME],>
           ,NULL--<KOSULTARIHI, [dbo].[TDBDATETIME],>
           ,0--<SATISK1TIP, [dbo].[TDBSMALLINT],>
           ,0--<SATISK2TIP, [dbo].[TDBSMALLINT],>
           ,0--<SATISK3TIP, [dbo].[TDBSMALLINT],>
           ,0--<SATISK4TIP, [dbo].[TDBSMALLINT],>
           ,0--<SATISK5TIP, [dbo].[TDBSMALLINT],>
           ,0--<SATISK6TIP, [dbo].[TDBSMALLINT],>
           ,0--<EXPORTTYPE, [dbo].[TDBBYTE],>
           ,0--<EXPORTMIK, [dbo].[TDBFLOAT],>
           ,NULL--<DUZELTMETARIHI, [dbo].[TDBDATETIME],>
           ,'A'--<ONAYTIPI, char(1),>
           ,0--<ONAYNUM, [dbo].[TDBINTEGER],>
           ,0--<KKMALF, [dbo].[TDBFLOAT],>
           ,0--<STRA_IRSKONT, [dbo].[TDBSMALLINT],>
           ,NULL--<YAPKOD, varchar(15),>
           ,NULL--<MAMYAPKOD, varchar(15),>
           ,0--<OTVFIYAT, [dbo].[TDBFLOAT],>
           ,NULL--<ETIKETNUMARASI, int,>
           ,NULL--<IRS_INCKEYNO, [dbo].[TDBINTEGER],>
           ,NULL--<YEDEK11, char(1),>
           ,NULL--<YEDEK12, char(1),>
           ,NULL--<YEDEK13, int,>
           ,NULL--<YEDEK14, int,>
           ,NULL--<YEDEK15, float,>
           ,NULL--<YEDEK16, float,>
           ,NULL--<YEDEK17, datetime,>
           ,NULL--<YEDEK18, datetime,>
           ,NULL--<YEDEK19, varchar(50),>
           ,NULL--<YEDEK20, varchar(50),>
		   )

		--STHR BİTTİ CAHAR BASLADI
		DECLARE @BRUTSTOKMUHASEBEKODU NVARCHAR (50) -- HER MUHSTAHSIL ICIN TEK SEZONA GORE DEGISIR
		DECLARE @NETTUTARSTOKMUHASEBEKODU NVARCHAR (50) -- HER MUHSTAHSIL ICIN TEK SEZONA GORE DEGISIR

		DECLARE @STOPAJMUHASEBEKODU NVARCHAR(50) -- SEONA GORE DEGISMEZ CARIYE GOREDE DEGISMEZ
		DECLARE @BORSAMUHASEBEKODU NVARCHAR(50) -- SEONA GORE DEGISMEZ CARIYE GOREDE DEGISMEZ
		DECLARE @BAGKURMUHASEBEKODU NVARCHAR(50) -- SEONA GORE DEGISMEZ CARIYE GOREDE DEGISMEZ

		IF @STOKKODU='H10'
		BEGIN
			SET @BRUTSTOKMUHASEBEKODU='150-1-01-01-01'
			--SET @NETTUTARSTOKMUHASEBEKODU='320-1-03-001'
            SELECT @NETTUTARSTOKMUHASEBEKODU=M_KOD FROM TBLCASABIT WITH(NOLOCK) WHERE CARI_KOD=@CARI_KOD
		END
		ELSE
			BEGIN
				SET @BRUTSTOKMUHASEBEKODU='150-1-01-01-02'
				--SET @NETTUTARSTOKMUHASEBEKODU='320-1-03-002'
				SELECT @NETTUTARSTOKMUHASEBEKODU=M_KOD FROM TBLCASABIT WITH(NOLOCK) WHERE CARI_KOD=@CARI_KOD
		END
		
		--ILERIDE NAR KIVI VS OLACAK ONAGORE BURASI DUZENLENECEK

		SET @STOPAJMUHASEBEKODU ='360-1-02-07'
		SET @BORSAMUHASEBEKODU = '360-1-02-08'
		SET @BAGKURMUHASEBEKODU ='361-1-02-01'

		INSERT INTO [dbo].[TBLCAHAR]
           ([SUBE_KODU]
           ,[CARI_KOD]
           ,[TARIH]
           ,[VADE_TARIHI]
           ,[BELGE_NO]
           ,[ACIKLAMA]
           ,[HKA]
           ,[BORC]
           ,[ALACAK]
           ,[BAKIYE]
           ,[DOVIZ_TURU]
           ,[DOVIZ_TUTAR]
           ,[RAPOR_KODU]
           ,[F9SC]
           ,[HAREKET_TURU]
           ,[MIKTAR]
           ,[ILAVE_RAPOR_KODU]
           ,[UPDATE_KODU]
           ,[KAPATILMIS_TUTAR]
           ,[ODEME_GUNU]
           ,[FIRMA_DOVIZ_TIPI]
           ,[FIRMA_DOVIZ_TUTARI]
           ,[PLASIYER_KODU]
           ,[ENT_REF_KEY]
           ,[RAPOR_KODU2]
           ,[DUZELTMETARIHI]
           ,[S_YEDEK1]
           ,[S_YEDEK2]
           ,[F_YEDEK1]
           ,[F_YEDEK2]
           ,[C_YEDEK1]
           ,[C_YEDEK2]
           ,[B_YEDEK1]
           ,[I_YEDEK1]
           ,[L_YEDEK1]
           ,[D_YEDEK1]
           ,[PROJE_KODU]
           ,[ONAYTIPI]
           ,[ONAYNUM]
           ,[BAGLANTI_NO])
     VALUES
           (@SUBE_KODU--<SUBE_KODU, [dbo].[TDBSMALLINT],>
           ,@CARI_KOD--<CARI_KOD, [dbo].[TDBCARIKOD],>
           ,@TARIH--<TARIH, [dbo].[TDBDATETIME],>
           ,@CEK_TARIH--<VADE_TARIHI, [dbo].[TDBDATETIME],>
           ,@NETSISFISNO--<BELGE_NO, [dbo].[TDBBELGENO],>
           ,'MÜSTAHSÝL MAKBUZU'--<ACIKLAMA, varchar(50),>
           ,'A'--<HKA, char(1),>
           ,0--<BORC, [dbo].[TDBFLOAT],>
           ,@NETTUTAR--<ALACAK, [dbo].[TDBFLOAT],>
           ,NULL--<BAKIYE, [dbo].[TDBFLOAT],>
           ,0--<DOVIZ_TURU, [dbo].[TDBBYTE],>
           ,0--<DOVIZ_TUTAR, [dbo].[TDBFLOAT],>
           ,''--<RAPOR_KODU, char(1),>
           ,''--<F9SC, char(1),>
           ,'B'--<HAREKET_TURU, char(1),>
           ,0--<MIKTAR, [dbo].[TDBFLOAT],>
           ,NULL--<ILAVE_RAPOR_KODU, varchar(2),>
           ,NULL--<UPDATE_KODU, char(1),>
           ,0--<KAPATILMIS_TUTAR, [dbo].[TDBFLOAT],>
           ,0--<ODEME_GUNU, [dbo].[TDBSMALLINT],>
           ,0--<FIRMA_DOVIZ_TIPI, [dbo].[TDBBYTE],>
           ,0--<FIRMA_DOVIZ_TUTARI, [dbo].[TDBFLOAT],>
           ,''--<PLASIYER_KODU, [dbo].[TDBPLASIYER],>
           ,@ENT_REF_KEY --<ENT_REF_KEY, [dbo].[TDBENTKEY],>
           ,''--<RAPOR_KODU2, varchar(15),>
           ,GETDATE() --<DUZELTMETARIHI, [dbo].[TDBDATETIME],>
           ,NULL--<S_YEDEK1, varchar(8),>
           ,NULL--<S_YEDEK2, varchar(8),>
           ,NULL--<F_YEDEK1, [dbo].[TDBFLOAT],>
           ,NULL--<F_YEDEK2, [dbo].[TDBFLOAT],>
           ,NULL--<C_YEDEK1, char(1),>
           ,NULL--<C_YEDEK2, char(1),>
           ,NULL--<B_YEDEK1, [dbo].[TDBBYTE],>
           ,NULL--<I_YEDEK1, [dbo].[TDBSMALLINT],>
           ,NULL--<L_YEDEK1, [dbo].[TDBINTEGER],>
           ,NULL--<D_YEDEK1, [dbo].[TDBDATETIME],>
           ,NULL--<PROJE_KODU, [dbo].[TDBPROJEKOD],>
           ,'A'--<ONAYTIPI, char(1),>
           ,0--<ONAYNUM, [dbo].[TDBINTEGER],>
           ,0--<BAGLANTI_NO, [dbo].[TDBINTEGER],>
		   )
		   --TBLCAHAR BITTI MUHAGEC BASLADI
		   --MUHAGEC TE OLUSAN KESINTIYE GORE SATIR SAYISI OLUSACAK
		   DECLARE @ACIKLAMACARI NVARCHAR(50)
		   DECLARE @ACIKLAMAMAKBUZNO NVARCHAR (50)
		   SET @ACIKLAMACARI = SUBSTRING (@CARI_ISIM + '         ',0,10)+'.MUST.NO:' + @NETSISFISNO
		   SET @ACIKLAMAMAKBUZNO = 'MÜSTAHSÝL MAKB.NO:' + @NETSISFISNO


		   --BRUT KAYIT
		   INSERT INTO [dbo].[TBLMUHAGEC]
           ([SUBE_KODU]
           ,[MGECDK]
           ,[KS_KOD]
           ,[TARIH]
           ,[KOD]
           ,[ACIKLAMA]
           ,[MIKTAR]
           ,[TUTAR]
           ,[KULL_ID]
           ,[EVRAKTARIHI]
           ,[MUHREFKOD]
           ,[REFKOD]
           ,[ENTEGREFKEY]
           ,[KAYITTIPI]
           ,[DOVIZ_TIPI]
           ,[DOVTUT]
           ,[UPDATE_KODU]
           ,[MODULCHOICE]
           ,[YONTEM]
           ,[YEDEK1]
           ,[YEDEK2]
           ,[YEDEK3]
           ,[YEDEK4]
           ,[YEDEK5]
           ,[YEDEK6]
           ,[YEDEK7]
           ,[YEDEK8]
           ,[YEDEK9]
           ,[YEDEK10]
           ,[PROJE_KODU]
           ,[KAYITYAPANKUL]
           ,[KAYITTARIHI]
           ,[DUZELTMEYAPANKUL]
           ,[DUZELTMETARIHI]
           ,[ONAYTIPI]
           ,[ONAYNUM]
           ,[GUID]
           ,[ISLEMSIRANO]
           ,[KAYITSEKLI]
           ,[BELGE_TIPI]
           ,[BELGE_NO]
           ,[BELGE_TARIH]
           ,[ODEME_TURU]
           ,[KAYNAKDOVKUR])
     VALUES
           (@SUBE_KODU--<SUBE_KODU, [dbo].[TDBSMALLINT],>
           ,'SA'--<MGECDK, varchar(2),>
           ,'001'--<KS_KOD, varchar(8),>
           ,@TARIH--<TARIH, [dbo].[TDBDATETIME],>
           ,@BRUTSTOKMUHASEBEKODU --<KOD, varchar(35),>
           ,@ACIKLAMACARI--<ACIKLAMA, varchar(100),>
           ,0--<MIKTAR, [dbo].[TDBFLOAT],>
           ,@BRUTTUTAR--<TUTAR, [dbo].[TDBFLOAT],>
           ,1--<KULL_ID, [dbo].[TDBSMALLINT],>
           ,@TARIH--<EVRAKTARIHI, [dbo].[TDBDATETIME],>
           ,''--<MUHREFKOD, [dbo].[TDBREFKOD],>
           ,'MF'--<REFKOD, varchar(8),>
           ,@ENT_REF_KEY-- <ENTEGREFKEY, [dbo].[TDBENTKEY],>
           ,1--<KAYITTIPI, [dbo].[TDBBYTE],>
           ,0--<DOVIZ_TIPI, [dbo].[TDBBYTE],>
           ,0--<DOVTUT, [dbo].[TDBFLOAT],>
           ,''--<UPDATE_KODU, char(1),>
           ,''--<MODULCHOICE, varchar(30),>
           ,'E'--<YONTEM, char(1),>
           ,''--<YEDEK1, varchar(15),>
           ,''--<YEDEK2, varchar(15),>
           ,0--<YEDEK3, [dbo].[TDBFLOAT],>
           ,0--<YEDEK4, [dbo].[TDBFLOAT],>
           ,''--<YEDEK5, char(1),>
           ,''--<YEDEK6, char(1),>
           ,0--<YEDEK7, [dbo].[TDBBYTE],>
           ,2--<YEDEK8, [dbo].[TDBSMALLINT],>
           ,0--<YEDEK9, [dbo].[TDBINTEGER],>
           ,'1900-01-01 00:00:00.000'--<YEDEK10, [dbo].[TDBDATETIME],>
           ,NULL--<PROJE_KODU, [dbo].[TDBPROJEKOD],>
           ,'NETSIS'--<KAYITYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<KAYITTARIHI, [dbo].[TDBDATETIME],>
           ,'NETSIS'--<DUZELTMEYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<DUZELTMETARIHI, [dbo].[TDBDATETIME],>
           ,'A'--<ONAYTIPI, char(1),>
           ,0--<ONAYNUM, [dbo].[TDBINTEGER],>
           ,''--<GUID, varchar(50),>
           ,0--<ISLEMSIRANO, [dbo].[TDBINTEGER],>
           ,''--<KAYITSEKLI, char(1),>
           ,'Müstahsil'--<BELGE_TIPI, varchar(50),>
           ,@NETSISFISNO--<BELGE_NO, varchar(25),>
           ,@TARIH--<BELGE_TARIH, [dbo].[TDBDATETIME],>
           ,''--<ODEME_TURU, varchar(50),>
           ,''--<KAYNAKDOVKUR, varchar(100),>
		   )
		   --STOPAJ KAYIT
		   INSERT INTO [dbo].[TBLMUHAGEC]
           ([SUBE_KODU]
           ,[MGECDK]
           ,[KS_KOD]
           ,[TARIH]
           ,[KOD]
           ,[ACIKLAMA]
           ,[MIKTAR]
           ,[TUTAR]
           ,[KULL_ID]
           ,[EVRAKTARIHI]
           ,[MUHREFKOD]
           ,[REFKOD]
           ,[ENTEGREFKEY]
           ,[KAYITTIPI]
           ,[DOVIZ_TIPI]
           ,[DOVTUT]
           ,[UPDATE_KODU]
           ,[MODULCHOICE]
           ,[YONTEM]
           ,[YEDEK1]
           ,[YEDEK2]
           ,[YEDEK3]
           ,[YEDEK4]
           ,[YEDEK5]
           ,[YEDEK6]
           ,[YEDEK7]
           ,[YEDEK8]
           ,[YEDEK9]
           ,[YEDEK10]
           ,[PROJE_KODU]
           ,[KAYITYAPANKUL]
           ,[KAYITTARIHI]
           ,[DUZELTMEYAPANKUL]
           ,[DUZELTMETARIHI]
           ,[ONAYTIPI]
           ,[ONAYNUM]
           ,[GUID]
           ,[ISLEMSIRANO]
           ,[KAYITSEKLI]
           ,[BELGE_TIPI]
           ,[BELGE_NO]
           ,[BELGE_TARIH]
           ,[ODEME_TURU]
           ,[KAYNAKDOVKUR])
     VALUES
           (@SUBE_KODU--<SUBE_KODU, [dbo].[TDBSMALLINT],>
           ,'SA'--<MGECDK, varchar(2),>
           ,'001'--<KS_KOD, varchar(8),>
           ,@TARIH--<TARIH, [dbo].[TDBDATETIME],>
           ,@STOPAJMUHASEBEKODU --<KOD, varchar(35),>
           ,@ACIKLAMACARI--<ACIKLAMA, varchar(100),>
           ,0--<MIKTAR, [dbo].[TDBFLOAT],>
           ,-1*@STOPAJ--<TUTAR, [dbo].[TDBFLOAT],>
           ,1--<KULL_ID, [dbo].[TDBSMALLINT],>
           ,@TARIH--<EVRAKTARIHI, [dbo].[TDBDATETIME],>
           ,''--<MUHREFKOD, [dbo].[TDBREFKOD],>
           ,'MF'--<REFKOD, varchar(8),>
           ,@ENT_REF_KEY-- <ENTEGREFKEY, [dbo].[TDBENTKEY],>
           ,1--<KAYITTIPI, [dbo].[TDBBYTE],>
           ,0--<DOVIZ_TIPI, [dbo].[TDBBYTE],>
           ,0--<DOVTUT, [dbo].[TDBFLOAT],>
           ,''--<UPDATE_KODU, char(1),>
           ,''--<MODULCHOICE, varchar(30),>
           ,'E'--<YONTEM, char(1),>
           ,''--<YEDEK1, varchar(15),>
           ,''--<YEDEK2, varchar(15),>
           ,0--<YEDEK3, [dbo].[TDBFLOAT],>
           ,0--<YEDEK4, [dbo].[TDBFLOAT],>
           ,''--<YEDEK5, char(1),>
           ,''--<YEDEK6, char(1),>
           ,0--<YEDEK7, [dbo].[TDBBYTE],>
           ,2--<YEDEK8, [dbo].[TDBSMALLINT],>
           ,0--<YEDEK9, [dbo].[TDBINTEGER],>
           ,'1900-01-01 00:00:00.000'--<YEDEK10, [dbo].[TDBDATETIME],>
           ,NULL--<PROJE_KODU, [dbo].[TDBPROJEKOD],>
           ,'NETSIS'--<KAYITYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<KAYITTARIHI, [dbo].[TDBDATETIME],>
           ,'NETSIS'--<DUZELTMEYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<DUZELTMETARIHI, [dbo].[TDBDATETIME],>
           ,'A'--<ONAYTIPI, char(1),>
           ,0--<ONAYNUM, [dbo].[TDBINTEGER],>
           ,''--<GUID, varchar(50),>
           ,0--<ISLEMSIRANO, [dbo].[TDBINTEGER],>
           ,''--<KAYITSEKLI, char(1),>
           ,'Müstahsil'--<BELGE_TIPI, varchar(50),>
           ,@NETSISFISNO--<BELGE_NO, varchar(25),>
           ,@TARIH--<BELGE_TARIH, [dbo].[TDBDATETIME],>
           ,''--<ODEME_TURU, varchar(50),>
           ,''--<KAYNAKDOVKUR, varchar(100),>
		   )
		   --BORSA KAYIT
		   INSERT INTO [dbo].[TBLMUHAGEC]
           ([SUBE_KODU]
           ,[MGECDK]
           ,[KS_KOD]
           ,[TARIH]
           ,[KOD]
           ,[ACIKLAMA]
           ,[MIKTAR]
           ,[TUTAR]
           ,[KULL_ID]
           ,[EVRAKTARIHI]
           ,[MUHREFKOD]
           ,[REFKOD]
           ,[ENTEGREFKEY]
           ,[KAYITTIPI]
           ,[DOVIZ_TIPI]
           ,[DOVTUT]
           ,[UPDATE_KODU]
           ,[MODULCHOICE]
           ,[YONTEM]
           ,[YEDEK1]
           ,[YEDEK2]
           ,[YEDEK3]
           ,[YEDEK4]
           ,[YEDEK5]
           ,[YEDEK6]
           ,[YEDEK7]
           ,[YEDEK8]
           ,[YEDEK9]
           ,[YEDEK10]
           ,[PROJE_KODU]
           ,[KAYITYAPANKUL]
           ,[KAYITTARIHI]
           ,[DUZELTMEYAPANKUL]
           ,[DUZELTMETARIHI]
           ,[ONAYTIPI]
           ,[ONAYNUM]
           ,[GUID]
           ,[ISLEMSIRANO]
           ,[KAYITSEKLI]
           ,[BELGE_TIPI]
           ,[BELGE_NO]
           ,[BELGE_TARIH]
           ,[ODEME_TURU]
           ,[KAYNAKDOVKUR])
     VALUES
           (@SUBE_KODU--<SUBE_KODU, [dbo].[TDBSMALLINT],>
           ,'SA'--<MGECDK, varchar(2),>
           ,'001'--<KS_KOD, varchar(8),>
           ,@TARIH--<TARIH, [dbo].[TDBDATETIME],>
           ,@BORSAMUHASEBEKODU --<KOD, varchar(35),>
           ,@ACIKLAMACARI--<ACIKLAMA, varchar(100),>
           ,0--<MIKTAR, [dbo].[TDBFLOAT],>
           ,-1*@BORSA--<TUTAR, [dbo].[TDBFLOAT],>
           ,1--<KULL_ID, [dbo].[TDBSMALLINT],>
           ,@TARIH--<EVRAKTARIHI, [dbo].[TDBDATETIME],>
           ,''--<MUHREFKOD, [dbo].[TDBREFKOD],>
           ,'MF'--<REFKOD, varchar(8),>
           ,@ENT_REF_KEY-- <ENTEGREFKEY, [dbo].[TDBENTKEY],>
           ,1--<KAYITTIPI, [dbo].[TDBBYTE],>
           ,0--<DOVIZ_TIPI, [dbo].[TDBBYTE],>
           ,0--<DOVTUT, [dbo].[TDBFLOAT],>
           ,''--<UPDATE_KODU, char(1),>
           ,''--<MODULCHOICE, varchar(30),>
           ,'E'--<YONTEM, char(1),>
           ,''--<YEDEK1, varchar(15),>
           ,''--<YEDEK2, varchar(15),>
           ,0--<YEDEK3, [dbo].[TDBFLOAT],>
           ,0--<YEDEK4, [dbo].[TDBFLOAT],>
           ,''--<YEDEK5, char(1),>
           ,''--<YEDEK6, char(1),>
           ,0--<YEDEK7, [dbo].[TDBBYTE],>
           ,2--<YEDEK8, [dbo].[TDBSMALLINT],>
           ,0--<YEDEK9, [dbo].[TDBINTEGER],>
           ,'1900-01-01 00:00:00.000'--<YEDEK10, [dbo].[TDBDATETIME],>
           ,NULL--<PROJE_KODU, [dbo].[TDBPROJEKOD],>
           ,'NETSIS'--<KAYITYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<KAYITTARIHI, [dbo].[TDBDATETIME],>
           ,'NETSIS'--<DUZELTMEYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<DUZELTMETARIHI, [dbo].[TDBDATETIME],>
           ,'A'--<ONAYTIPI, char(1),>
           ,0--<ONAYNUM, [dbo].[TDBINTEGER],>
           ,''--<GUID, varchar(50),>
           ,0--<ISLEMSIRANO, [dbo].[TDBINTEGER],>
           ,''--<KAYITSEKLI, char(1),>
           ,'Müstahsil'--<BELGE_TIPI, varchar(50),>
           ,@NETSISFISNO--<BELGE_NO, varchar(25),>
           ,@TARIH--<BELGE_TARIH, [dbo].[TDBDATETIME],>
           ,''--<ODEME_TURU, varchar(50),>
           ,''--<KAYNAKDOVKUR, varchar(100),>
		   )

		   --NETTUTAR KAYIT
		   INSERT INTO [dbo].[TBLMUHAGEC]
           ([SUBE_KODU]
           ,[MGECDK]
           ,[KS_KOD]
           ,[TARIH]
           ,[KOD]
           ,[ACIKLAMA]
           ,[MIKTAR]
           ,[TUTAR]
           ,[KULL_ID]
           ,[EVRAKTARIHI]
           ,[MUHREFKOD]
           ,[REFKOD]
           ,[ENTEGREFKEY]
           ,[KAYITTIPI]
           ,[DOVIZ_TIPI]
           ,[DOVTUT]
           ,[UPDATE_KODU]
           ,[MODULCHOICE]
           ,[YONTEM]
           ,[YEDEK1]
           ,[YEDEK2]
           ,[YEDEK3]
           ,[YEDEK4]
           ,[YEDEK5]
           ,[YEDEK6]
           ,[YEDEK7]
           ,[YEDEK8]
           ,[YEDEK9]
           ,[YEDEK10]
           ,[PROJE_KODU]
           ,[KAYITYAPANKUL]
           ,[KAYITTARIHI]
           ,[DUZELTMEYAPANKUL]
           ,[DUZELTMETARIHI]
           ,[ONAYTIPI]
           ,[ONAYNUM]
           ,[GUID]
           ,[ISLEMSIRANO]
           ,[KAYITSEKLI]
           ,[BELGE_TIPI]
           ,[BELGE_NO]
           ,[BELGE_TARIH]
           ,[ODEME_TURU]
           ,[KAYNAKDOVKUR])
     VALUES
           (@SUBE_KODU--<SUBE_KODU, [dbo].[TDBSMALLINT],>
           ,'SA'--<MGECDK, varchar(2),>
           ,'001'--<KS_KOD, varchar(8),>
           ,@TARIH--<TARIH, [dbo].[TDBDATETIME],>
           ,@NETTUTARSTOKMUHASEBEKODU --<KOD, varchar(35),>
           ,@ACIKLAMAMAKBUZNO--<ACIKLAMA, varchar(100),>
           ,0--<MIKTAR, [dbo].[TDBFLOAT],>
           ,-1*@NETTUTAR--<TUTAR, [dbo].[TDBFLOAT],>
           ,1--<KULL_ID, [dbo].[TDBSMALLINT],>
           ,@TARIH--<EVRAKTARIHI, [dbo].[TDBDATETIME],>
           ,''--<MUHREFKOD, [dbo].[TDBREFKOD],>
           ,'MF'--<REFKOD, varchar(8),>
           ,@ENT_REF_KEY-- <ENTEGREFKEY, [dbo].[TDBENTKEY],>
           ,1--<KAYITTIPI, [dbo].[TDBBYTE],>
           ,0--<DOVIZ_TIPI, [dbo].[TDBBYTE],>
           ,0--<DOVTUT, [dbo].[TDBFLOAT],>
           ,''--<UPDATE_KODU, char(1),>
           ,''--<MODULCHOICE, varchar(30),>
           ,'E'--<YONTEM, char(1),>
           ,''--<YEDEK1, varchar(15),>
           ,''--<YEDEK2, varchar(15),>
           ,0--<YEDEK3, [dbo].[TDBFLOAT],>
           ,0--<YEDEK4, [dbo].[TDBFLOAT],>
           ,''--<YEDEK5, char(1),>
           ,''--<YEDEK6, char(1),>
           ,0--<YEDEK7, [dbo].[TDBBYTE],>
           ,2--<YEDEK8, [dbo].[TDBSMALLINT],>
           ,0--<YEDEK9, [dbo].[TDBINTEGER],>
           ,'1900-01-01 00:00:00.000'--<YEDEK10, [dbo].[TDBDATETIME],>
           ,NULL--<PROJE_KODU, [dbo].[TDBPROJEKOD],>
           ,'NETSIS'--<KAYITYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<KAYITTARIHI, [dbo].[TDBDATETIME],>
           ,'NETSIS'--<DUZELTMEYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<DUZELTMETARIHI, [dbo].[TDBDATETIME],>
           ,'A'--<ONAYTIPI, char(1),>
           ,0--<ONAYNUM, [dbo].[TDBINTEGER],>
           ,''--<GUID, varchar(50),>
           ,0--<ISLEMSIRANO, [dbo].[TDBINTEGER],>
           ,''--<KAYITSEKLI, char(1),>
           ,'Müstahsil'--<BELGE_TIPI, varchar(50),>
           ,@NETSISFISNO--<BELGE_NO, varchar(25),>
           ,@TARIH--<BELGE_TARIH, [dbo].[TDBDATETIME],>
           ,''--<ODEME_TURU, varchar(50),>
           ,''--<KAYNAKDOVKUR, varchar(100),>
		   )
		   IF @BAGKURKESINTISI>0
		   BEGIN
				--BAGKUR KAYIT
		   INSERT INTO [dbo].[TBLMUHAGEC]
           ([SUBE_KODU]
           ,[MGECDK]
           ,[KS_KOD]
           ,[TARIH]
           ,[KOD]
           ,[ACIKLAMA]
           ,[MIKTAR]
           ,[TUTAR]
           ,[KULL_ID]
           ,[EVRAKTARIHI]
           ,[MUHREFKOD]
           ,[REFKOD]
           ,[ENTEGREFKEY]
           ,[KAYITTIPI]
           ,[DOVIZ_TIPI]
           ,[DOVTUT]
           ,[UPDATE_KODU]
           ,[MODULCHOICE]
           ,[YONTEM]
           ,[YEDEK1]
           ,[YEDEK2]
           ,[YEDEK3]
           ,[YEDEK4]
           ,[YEDEK5]
           ,[YEDEK6]
           ,[YEDEK7]
           ,[YEDEK8]
           ,[YEDEK9]
           ,[YEDEK10]
           ,[PROJE_KODU]
           ,[KAYITYAPANKUL]
           ,[KAYITTARIHI]
           ,[DUZELTMEYAPANKUL]
           ,[DUZELTMETARIHI]
           ,[ONAYTIPI]
           ,[ONAYNUM]
           ,[GUID]
           ,[ISLEMSIRANO]
           ,[KAYITSEKLI]
           ,[BELGE_TIPI]
           ,[BELGE_NO]
           ,[BELGE_TARIH]
           ,[ODEME_TURU]
           ,[KAYNAKDOVKUR])
     VALUES
           (@SUBE_KODU--<SUBE_KODU, [dbo].[TDBSMALLINT],>
           ,'SA'--<MGECDK, varchar(2),>
           ,'001'--<KS_KOD, varchar(8),>
           ,@TARIH--<TARIH, [dbo].[TDBDATETIME],>
           ,@BAGKURMUHASEBEKODU --<KOD, varchar(35),>
           ,@ACIKLAMACARI--<ACIKLAMA, varchar(100),>
           ,0--<MIKTAR, [dbo].[TDBFLOAT],>
           ,-1*@BAGKURKESINTISI--<TUTAR, [dbo].[TDBFLOAT],>
           ,1--<KULL_ID, [dbo].[TDBSMALLINT],>
           ,@TARIH--<EVRAKTARIHI, [dbo].[TDBDATETIME],>
           ,''--<MUHREFKOD, [dbo].[TDBREFKOD],>
           ,'MF'--<REFKOD, varchar(8),>
           ,@ENT_REF_KEY-- <ENTEGREFKEY, [dbo].[TDBENTKEY],>
           ,1--<KAYITTIPI, [dbo].[TDBBYTE],>
           ,0--<DOVIZ_TIPI, [dbo].[TDBBYTE],>
           ,0--<DOVTUT, [dbo].[TDBFLOAT],>
           ,''--<UPDATE_KODU, char(1),>
           ,''--<MODULCHOICE, varchar(30),>
           ,'E'--<YONTEM, char(1),>
           ,''--<YEDEK1, varchar(15),>
           ,''--<YEDEK2, varchar(15),>
           ,0--<YEDEK3, [dbo].[TDBFLOAT],>
           ,0--<YEDEK4, [dbo].[TDBFLOAT],>
           ,''--<YEDEK5, char(1),>
           ,''--<YEDEK6, char(1),>
           ,0--<YEDEK7, [dbo].[TDBBYTE],>
           ,2--<YEDEK8, [dbo].[TDBSMALLINT],>
           ,0--<YEDEK9, [dbo].[TDBINTEGER],>
           ,'1900-01-01 00:00:00.000'--<YEDEK10, [dbo].[TDBDATETIME],>
           ,NULL--<PROJE_KODU, [dbo].[TDBPROJEKOD],>
           ,'NETSIS'--<KAYITYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<KAYITTARIHI, [dbo].[TDBDATETIME],>
           ,'NETSIS'--<DUZELTMEYAPANKUL, [dbo].[TDBNETSISKUL],>
           ,GETDATE()--<DUZELTMETARIHI, [dbo].[TDBDATETIME],>
           ,'A'--<ONAYTIPI, char(1),>
           ,0--<ONAYNUM, [dbo].[TDBINTEGER],>
           ,''--<GUID, varchar(50),>
           ,0--<ISLEMSIRANO, [dbo].[TDBINTEGER],>
           ,''--<KAYITSEKLI, char(1),>
           ,'Müstahsil'--<BELGE_TIPI, varchar(50),>
           ,@NETSISFISNO--<BELGE_NO, varchar(25),>
           ,@TARIH--<BELGE_TARIH, [dbo].[TDBDATETIME],>
           ,''--<ODEME_TURU, varchar(50),>
           ,''--<KAYNAKDOVKUR, varchar(100),>
		   )
		   END
		   --BIZIM TARAFI ISARETLE
		   UPDATE ZZZ_MUSTAHSILMASTER SET AKTARILDI=1,NETSISFISNO=@NETSISFISNO,BRUTTUTAR=@BRUTTUTAR,STOPAJ=@STOPAJ,BORSA=@BORSA,BAGKURKESINTI=@BAGKURKESINTISI,FON=0 WHERE TAKIPGUID=@MASTERTAKIPGUID
           UPDATE ZZZ_MUSTAHSILDETAY SET AKTARILDI=1,NETSISFISNO=@NETSISFISNO,BRUTTUTAR=@BRUTTUTAR,STOPAJ=@STOPAJ,BORSA=@BORSA,BAGKURKESINTI=@BAGKURKESINTISI,FON=0 WHERE TAKIPGUID=@TAKIPGUID
		   COMMIT TRANSACTION

		  -- SELECT @BRUTTUTAR,@NETTUTAR,@NETMIKTAR

	END
END

";

    /// <summary>
    /// Returns its input incremented by one as a string, not an integer. Walking from the right, it
    /// adds one to a digit or an ASCII letter and stops; '9', 'z' and 'Z' become '0', 'a' and 'A'
    /// and carry left. Any other character, including non-ASCII letters, is copied and passes the
    /// carry on. A carry out of the leftmost character prepends '1', 'A' or 'a' by that character's
    /// type ('a' for a symbol). So 'MUS0009' gives 'MUS0010', 'AZ9' gives 'BA0' and '999' gives
    /// '1000'. NULL or '' yields '', which is why callers test for '' before using their seed.
    /// </summary>
    public static string fn_nvarcharToInt = @"CREATE FUNCTION [dbo].[fn_nvarcharToInt]
(
@STRING VARCHAR(255)
)
/*****************************************************************
** Name : Sequential Alpha Numeric String Incrementer
**
** Description : This function will increment the given alpha
**	numeric string in sequential order up to 255
**	characters. (The length can be easily modified)
**
** Parameters : varchar string (255)
** Returns : varchar string (255)
**
*****************************************************************/
RETURNS varchar(255) AS
BEGIN
DECLARE @REV_STRING VARCHAR(255),
@POSITION INT,
@CURR_CHAR CHAR(1),
@CURR_CHAR_TYPE VARCHAR(20),
@NEW_CHAR CHAR(1),
@PREV_CHAR CHAR(1),
@PREV_CHAR_TYPE VARCHAR(20),
@NEW_STRING VARCHAR(255),
@INCR_CHAR BIT,
@DEBUG VARCHAR(4000),
@CR CHAR(1)

--SET INITIAL DEFAULTS FOR VARIABLES
SET @INCR_CHAR = 1
SET @POSITION = 1
SET @REV_STRING = REVERSE(@STRING)
SET @NEW_STRING = ''
SET @DEBUG = ''
SET @CR = CHAR(10)

SET @DEBUG = @DEBUG + '---- STRING: ' + @STRING + ' ----' + @CR + @CR

--LOOP THROUGH ALL CHARACTERS IN REVERSE ORDER
--REVERSE ORDER SO THAT WHEN A CHARACTER IS AT ITS
--MAX VALUE AND THAT VALUE NEEDS TO BE RESET AND THE
--INCREMENT CARRIED TO THE NEXT CHARACTER ITS SIMPLER
WHILE @POSITION <= LEN(@STRING) BEGIN

SET @DEBUG = @DEBUG + '---- POSITION: ' + CAST(@POSITION AS VARCHAR(50)) + ' --(' + CAST(@INCR_CHAR AS CHAR(1)) + ')--' + @CR

--GET THE CURRENT POSITION CHARACTER
SET @CURR_CHAR = SUBSTRING(@REV_STRING, @POSITION, 1)
SET @NEW_CHAR = @CURR_CHAR

--DETERMING CHARACTER TYPE
IF @CURR_CHAR LIKE '[0-9]' SET @CURR_CHAR_TYPE = 'NUMERIC'
ELSE IF @CURR_CHAR LIKE '[A-Z]' AND ASCII(@CURR_CHAR) >= 97 AND ASCII(@CURR_CHAR) <= 122 SET @CURR_CHAR_TYPE = 'LOWER ALPHA'
ELSE IF @CURR_CHAR LIKE '[A-Z]' AND ASCII(@CURR_CHAR) >= 65 AND ASCII(@CURR_CHAR) <= 90 SET @CURR_CHAR_TYPE = 'UPPER ALPHA'
ELSE SET @CURR_CHAR_TYPE = 'SYMBOL'

SET @DEBUG = @DEBUG + 'CURRENT_CHAR: ' + @CURR_CHAR + @CR
SET @DEBUG = @DEBUG + 'CURRENT_CHAR_TYPE: ' + @CURR_CHAR_TYPE + @CR

--CHECK INCREMENT BIT TO SEE IF WE NEED TO INCREMENT THIS CHARACTER
IF @INCR_CHAR = 1 BEGIN
--INCREMENT IS NEEDED

IF @CURR_CHAR_TYPE = 'NUMERIC' BEGIN
--PERFORM NUMERICAL INCREMENT TO THIS CHARACTER
IF @CURR_CHAR = '9' BEGIN
--CHARACTER IS AT ITS MAX SEQUENCABLE VALUE
--RESET THE SEQUENCE AND CARRY THE INCREMENT
--TO THE NEXT CHARACTER
SET @NEW_CHAR = '0'
END ELSE BEGIN
--CONVERT THE CHARACTER TO A NUMBER AND ADD 1 THEN CONVERT BACK TO A CHARACTER
SET @NEW_CHAR = CAST(CAST(@CURR_CHAR AS INT) + 1 AS CHAR(1))
--INCREMENT BIT IS SET TO 0 BECAUSE INCREMENT WAS COMPLETED
SET @INCR_CHAR = 0
END
--ADD NEW CHARACTER TO STRING BUILT IN REVERSE ORDER SO THAT
--THE FINAL RECONSTRUCTION IS IN THE ORIGINAL ORDER
SET @NEW_STRING = @NEW_CHAR + @NEW_STRING
END

ELSE IF @CURR_CHAR_TYPE = 'LOWER ALPHA' BEGIN
--PERFORM ALPHABETIC INCREMENT TO THIS CHARACTER
IF @CURR_CHAR = 'z' BEGIN
--CHARACTER IS AT ITS MAX SEQUENCABLE VALUE
--RESET THE SEQUENCE AND CARRY THE INCREMENT
--TO THE NEXT CHARACTER
SET @NEW_CHAR = 'a'
END ELSE BEGIN
--CONVERT THE CHARACTER TO AN ASCII NUMBER AND ADD 1 THEN CONVERT BACK TO A CHARACTER
SET @NEW_CHAR = CHAR(ASCII(@CURR_CHAR) + 1)
--INCREMENT BIT IS SET TO 0 BECAUSE INCREMENT WAS COMPLETED
SET @INCR_CHAR = 0
END
--ADD NEW CHARACTER TO STRING BUILT IN REVERSE ORDER SO THAT
--THE FINAL RECONSTRUCTION IS IN THE ORIGINAL ORDER
SET @NEW_STRING = @NEW_CHAR + @NEW_STRING
END

ELSE IF @CURR_CHAR_TYPE = 'UPPER ALPHA' BEGIN
--PERFORM ALPHABETIC INCREMENT TO THIS CHARACTER
IF @CURR_CHAR = 'Z' BEGIN
--CHARACTER IS AT ITS MAX SEQUENCABLE VALUE
--RESET THE SEQUENCE AND CARRY THE INCREMENT
--TO THE NEXT CHARACTER
SET @NEW_CHAR = 'A'
END ELSE BEGIN
--CONVERT THE CHARACTER TO AN ASCII NUMBER AND ADD 1 THEN CONVERT BACK TO A CHARACTER
SET @NEW_CHAR = CHAR(ASCII(@CURR_CHAR) + 1)
--INCREMENT BIT IS SET TO 0 BECAUSE INCREMENT WAS COMPLETED
SET @INCR_CHAR = 0
END
--ADD NEW CHARACTER TO STRING BUILT IN REVERSE ORDER SO THAT
--THE FINAL RECONSTRUCTION IS IN THE ORIGINAL ORDER
SET @NEW_STRING = @NEW_CHAR + @NEW_STRING
END

ELSE BEGIN
--IF INCREMENT IS NEEDED BUT CHARACTER TYPE IS NOT
--ABLE TO BE INCREMENTED SUCH AS A SYMBOL THEN WE
--WILL PASS ON THE CURRENT CHARCTER AND THE NEXT
--CHARACTER WILL ATTEMPT TO GET INCREMENTED (CARRY THE INCREMENT)
SET @NEW_STRING = @CURR_CHAR + @NEW_STRING
END
END ELSE BEGIN
--NO INCREMENT WAS NEEDED SO THE CURRENT CHARACTER IS PASSED ON
SET @NEW_STRING = @CURR_CHAR + @NEW_STRING
END

SET @DEBUG = @DEBUG + 'NEW_CHAR: ' + @NEW_CHAR + @CR
SET @DEBUG = @DEBUG + 'NEW_STRING: ' + @NEW_STRING + @CR
SET @DEBUG = @DEBUG + 'POST_INCR INCR_CHAR: ' + CAST(@INCR_CHAR AS CHAR(1)) + @CR

--ADD ADDITIONAL CHARACTER IF NEEDED
IF @POSITION = LEN(@STRING) AND @INCR_CHAR = 1 BEGIN
--WE ARE AT THE LAST POSITION AND AN INCREMENT STILL NEEDS TO BE
--PERFORMED, SO WE MUST ADD AN ADDITIONAL CHARACTER TO THE STRING SINCE
--ALL OTHER POSITIONS WERE NOT ABLE TO BE INCREMENTED OR WERE AT THEIR
--MAXIMUM SEQUENCE
IF @CURR_CHAR_TYPE = 'NUMERIC' SET @NEW_STRING = '1' + @NEW_STRING
ELSE IF @CURR_CHAR_TYPE = 'LOWER ALPHA' SET @NEW_STRING = 'a' + @NEW_STRING
ELSE IF @CURR_CHAR_TYPE = 'UPPER ALPHA' SET @NEW_STRING = 'A' + @NEW_STRING
ELSE SET @NEW_STRING = 'a' + @NEW_STRING

--IF THE NUMERIC OR ALPHA CHARACTER TYPES ARE NOT MATCHED WE DEFAULT TO
--ADDING A LOWER CASE ALPHA CHARACTER
END

SET @DEBUG = @DEBUG + 'POST_ADD NEW_STRING: ' + @NEW_STRING + @CR

--SET THE PREVIOUS CHARACTER AND TYPE FOR THE NEXT ITERATION OF THE LOOP
SET @PREV_CHAR = @CURR_CHAR
SET @PREV_CHAR_TYPE = @CURR_CHAR_TYPE

--INCREMENT THE POSITION SO THE NEXT ITERATION MOVES TO THE NEXT CHARACTER
SET @POSITION = @POSITION + 1
END

RETURN @NEW_STRING
END";

    /// <summary>
    /// Moves a date forward to a Friday, dropping any time part because the parameter is a date.
    /// DATEPART(dw) counts Sunday as 1 and Friday as 6 only under the default DATEFIRST 7; a
    /// session with another DATEFIRST, for example one set through SET LANGUAGE, shifts every
    /// result. Sunday to Wednesday go to the Friday of the same week, so a Wednesday gains 2 days.
    /// Thursday gains 8, Friday 7 and Saturday 6, so a Thursday or Friday never gets the nearest
    /// Friday. No weekday produces the difference 6, and a NULL date comes back NULL through the
    /// final fallback.
    /// </summary>
    public static string MustahsilVadeTarihi = @"CREATE FUNCTION [dbo].[MustahsilVadeTarihi](@tarih date)
RETURNS Date
AS
BEGIN    
    Declare @HaftaninKacinciGunu int
	Declare @CumaFarki int
	Declare @sonuc date
	
	set @HaftaninKacinciGunu =DATEPART(dw,@tarih) -- pazardan itibaren
	--Cuma 6. Gun
	set @CumaFarki =6-@HaftaninKacinciGunu
	
	IF @CumaFarki=-1 set @sonuc=DATEADD(day, @CumaFarki+7, @tarih) --cumartesi
	IF @CumaFarki=0 set @sonuc=DATEADD(day, @CumaFarki+7, @tarih) --cuma
	IF @CumaFarki=1 set @sonuc=DATEADD(day, @CumaFarki+7, @tarih) --perşembe
	IF @CumaFarki=2 set @sonuc=DATEADD(day, @CumaFarki, @tarih) -- çarşamba
	IF @CumaFarki=3 set @sonuc=DATEADD(day, @CumaFarki, @tarih) --salı
	IF @CumaFarki=4 set @sonuc=DATEADD(day, @CumaFarki, @tarih) --pazartesi
	IF @CumaFarki=5 set @sonuc=DATEADD(day, @CumaFarki, @tarih) -- pazar
	IF @CumaFarki=6 set @sonuc=DATEADD(day, @CumaFarki, @tarih) --olamaz
	
        
  IF @sonuc is NULL SET @sonuc=@tarih
  RETURN @sonuc
END";

    /// <summary>
    /// LOGO variant. It computes the same deductions but writes nothing to ERP tables; it only
    /// stores the number and amounts back on the master and detail rows. AKTARILDI is left
    /// unchanged, both in what it sets and in the filter it reads with, so it can run repeatedly on
    /// the same row. The next number is the increment of the largest NETSISFISNO over all detail
    /// rows, regardless of prefix, with the seed 'MUS2024000000001'. If the row already has a
    /// non-empty NETSISFISNO, that number is kept, so reruns do not consume new numbers; a NULL or
    /// empty value takes the new one. The stock and net ledger codes are fixed by whether STOKKODU
    /// is 'H10'; they are not read from the account card. The account name is read from the LOGO
    /// account table's DEFINITION_ and split at the last space as in the NETSIS procedures.
    /// </summary>
    public static string sp_MBT_LOGO_MustahsilKaydet = @"CREATE PROCEDURE [dbo].[sp_MBT_LOGO_MustahsilKaydet]
	(		
		@TAKIPGUID NVARCHAR(50)-- ZZZ_MUSTAHSILDETAY DEKI TAKIPGUID		
		
	)
AS
BEGIN
		DECLARE @KeyFieldValue nvarchar(20)	

       -- SET NOCOUNT ON added to prevent extra result sets from
	   -- interfering with SELECT statements.
		SET NOCOUNT ON;
		-- gelen fis Numarasına göre evrak aktaracagız....
        --28 05 2024 09:24
		DECLARE @SUBE_KODU INT
		SET @SUBE_KODU=0
		DECLARE @NETSISFISNO NVARCHAR(30)
		SELECT @NETSISFISNO=(CASE WHEN ISNULL(MAX(dbo.fn_nvarcharToInt(NETSISFISNO)),'MUS2024000000001')='' THEN 'MUS2024000000001' ELSE ISNULL(MAX(dbo.fn_nvarcharToInt(NETSISFISNO)),'MUS2024000000001') END) FROM ZZZ_MUSTAHSILDETAY WITH(NOLOCK)
        --logo dan alma cunku XML den Tum Numaralar Aynı olur.
        --SELECT @NETSISFISNO=(CASE WHEN ISNULL(MAX(dbo.fn_nvarcharToInt(FICHENO)),'MUS2024000000001')='' THEN 'MUS2024000000001' ELSE ISNULL(MAX(dbo.fn_nvarcharToInt(FICHENO)),'MUS2024000000001') END) FROM LG_124_01_INVOICE WITH(NOLOCK) WHERE FICHENO LIKE 'MUS2024%'
        
        DECLARE @GIB_FATIRS_NO NVARCHAR(30)
				
		SET  @GIB_FATIRS_NO= 'MUS' + CAST(YEAR(GetDate()) AS nvarchar(4)) + SUBSTRING(@NETSISFISNO,7,12)
		--
		DECLARE @CARI_KOD NVARCHAR(50)
		DECLARE @CARI_ISIM NVARCHAR(100)
		DECLARE @CARI_ADRES NVARCHAR(100)
		DECLARE @CARI_IL NVARCHAR(50)
		DECLARE @CARI_ILCE NVARCHAR(50)
		DECLARE @CARI_VERGI_DAIRE NVARCHAR(50)
		DECLARE @CARI_VERGI_NO NVARCHAR(50)
		DECLARE @TARIH DATETIME		
		DECLARE @BRUTTUTAR FLOAT
		DECLARE @STOPAJ FLOAT
		DECLARE @BORSA FLOAT
		DECLARE @CEK_TARIH DATETIME
		DECLARE @BAGKURKESINTISI FLOAT
		DECLARE @NETMIKTAR FLOAT
		DECLARE @STOKKODU NVARCHAR (50)
		DECLARE @URUN_ISMI NVARCHAR (50)
		DECLARE @URUN_FIATI FLOAT
		DECLARE @I_YEDEK8 INT
		DECLARE @TCKIMLIKNO NVARCHAR(25)
		DECLARE @CARI_AD NVARCHAR (50)
		DECLARE @CARI_SOYAD NVARCHAR(50)
		DECLARE @EKALANACIKLAMA NVARCHAR (100)
		DECLARE @SGKBORCU FLOAT
		DECLARE @NETTUTAR FLOAT
		DECLARE @ENT_REF_KEY NVARCHAR(50)
		DECLARE @MASTERTAKIPGUID NVARCHAR(50)
		DECLARE @ILKNETTUTAR FLOAT
		--
		DECLARE @ESKIFISNO NVARCHAR(50)
		SELECT @ESKIFISNO=NETSISFISNO,@ILKNETTUTAR=NETTUTAR,@MASTERTAKIPGUID=MASTERTAKIPGUID,@CARI_KOD=MUSTERIKODU,@TARIH=Convert(date,TARIH, 104),@BRUTTUTAR=BRUTTUTAR,@NETTUTAR=NETTUTAR,@STOPAJ=STOPAJ,@BORSA=BORSA,@CEK_TARIH=Convert(date,VADETARIHI, 104),@BAGKURKESINTISI=BAGKURKESINTI,@NETMIKTAR=NETKG,@STOKKODU=STOKKODU,@URUN_FIATI=(BRUTTUTAR/NETKG),@TCKIMLIKNO=TCKIMLIKNO,@SGKBORCU=BORC FROM ZZZ_MUSTAHSILDETAY WITH(NOLOCK) WHERE TAKIPGUID=@TAKIPGUID /*AND ONAYLANDIMI=1 AND AKTARILDI=0*/ AND BORCSORGULANDI=1
		
		IF @ESKIFISNO<>''
		BEGIN
		SET @NETSISFISNO=@ESKIFISNO
		END

		SELECT @CARI_ISIM=DEFINITION_,@CARI_ADRES=ADDR1,@CARI_IL=CITY,@CARI_ILCE=TOWN, @CARI_VERGI_DAIRE=TAXOFFICE,@CARI_VERGI_NO=TCKNO FROM LG_124_CLCARD WITH(NOLOCK) WHERE CODE=@CARI_KOD

		SELECT @URUN_ISMI=NAME FROM LG_124_ITEMS WITH(NOLOCK) WHERE CODE=@STOKKODU
		
		
		--
		DECLARE @ADSOYAD VARCHAR(100)

		SET @ADSOYAD = @CARI_ISIM
		SELECT @CARI_AD= LEFT(@adsoyad,LEN(@ADSOYAD)-CHARINDEX(' ', REVERSE(@ADSOYAD))),@CARI_SOYAD=RIGHT(@ADSOYAD, ISNULL(NULLIF(CHARINDEX(' ', REVERSE(@ADSOYAD)) - 1, -1),LEN(@ADSOYAD)))
		
		
		
		SET @ENT_REF_KEY = CAST('21' AS NVARCHAR(2)) + CAST(@NETSISFISNO AS NVARCHAR(50)) + CAST(@CARI_KOD AS NVARCHAR(50))

		--en buyuk if
		IF @CARI_KOD IS NULL
		BEGIN
			PRINT 'KAYIT BULUNAMADI'
		END
		ELSE
			BEGIN -- EN UZUN BEGIN EN ALLATN IKINCISI OLMASI LAZIM SONU

		DECLARE @BAGKURKESINTISIMEVZUAT FLOAT

		SET @BAGKURKESINTISI =0 -- bızım kesıntı tutarı
		SET @BAGKURKESINTISIMEVZUAT =0 --SGK MEVZUTARINA GORE OLMASI GEREKEN TUTAR
		SET @BAGKURKESINTISIMEVZUAT = (@NETTUTAR / 0.95904) * 0.02 -- MEVZUATA GORE ALINMASI GEREKEN TUTAR HESAPLANDI
		--		
		IF @SGKBORCU>0 
			BEGIN 
				IF @SGKBORCU>=@BAGKURKESINTISIMEVZUAT
				BEGIN
					SET @BRUTTUTAR = @NETTUTAR / 0.95904
					SET @STOPAJ = @BRUTTUTAR * 0.02
					SET @BAGKURKESINTISI =@BRUTTUTAR * 0.02
					SET @BORSA = (@BRUTTUTAR-@STOPAJ-@BAGKURKESINTISI) *0.001
				END
				ELSE
				BEGIN	
					SET @BRUTTUTAR = (@NETTUTAR + @SGKBORCU -(@SGKBORCU*0.001)) / 0.97902
					SET @STOPAJ = @BRUTTUTAR *0.02
					SET @BAGKURKESINTISI = @SGKBORCU
					SET @BORSA = (@BRUTTUTAR - @STOPAJ -@SGKBORCU) * 0.001
				END
			END
		ELSE
		BEGIN
			--bagkur borcu yoksa
			SET @BRUTTUTAR =@NETTUTAR / 0.979019999999999
			SET @STOPAJ = @BRUTTUTAR * 0.02
			SET @BORSA = (@BRUTTUTAR - @STOPAJ)*0.001			 
		END
		--YENI HESAPLAMA BITIS		
					
		--TOPLAMLARDA KURUS YUVARLAMA ISLEMLERI
			DECLARE @STOPAJYUVARLAMA FLOAT
			DECLARE @BORSAYUVARLAMA FLOAT
			DECLARE @BAGKURKESINTIYUVARLAMA FLOAT
			DECLARE @BRUTTUTARYUVARLAMA FLOAT

			SET @STOPAJYUVARLAMA = ROUND(@STOPAJ,2)
			SET @BORSAYUVARLAMA = ROUND(@BORSA,2)
			SET @BAGKURKESINTIYUVARLAMA = ROUND (@BAGKURKESINTISI,2)
			--
			SET @STOPAJ = @STOPAJYUVARLAMA
			SET @BORSA = @BORSAYUVARLAMA
			SET @BAGKURKESINTISI = @BAGKURKESINTIYUVARLAMA
			SET @BRUTTUTAR = @NETTUTAR + @STOPAJ + @BORSA + @BAGKURKESINTISI
			SET @BRUTTUTAR = ROUND (@BRUTTUTAR,2)

		--KURUS YUVARLAMA BITIS

		SET @EKALANACIKLAMA ='SGK : ' + CAST(@SGKBORCU AS NVARCHAR(50))+  ' Kesinti : ' + CAST(@BAGKURKESINTISI AS NVARCHAR(50))+ ' STOPAJ:' + CAST(@STOPAJ AS NVARCHAR(50)) + ' BORSA:' + CAST(@BORSA AS NVARCHAR(50))

		SET @URUN_FIATI = @BRUTTUTAR / @NETMIKTAR

		IF @BAGKURKESINTISI>0 
		BEGIN
			SET  @I_YEDEK8=2
		END		
		ELSE
		BEGIN
			SET @I_YEDEK8 =1 
		END		
		
		--
		

		--STHR BİTTİ CAHAR BASLADI
		DECLARE @BRUTSTOKMUHASEBEKODU NVARCHAR (50) -- HER MUHSTAHSIL ICIN TEK SEZONA GORE DEGISIR
		DECLARE @NETTUTARSTOKMUHASEBEKODU NVARCHAR (50) -- HER MUHSTAHSIL ICIN TEK SEZONA GORE DEGISIR

		DECLARE @STOPAJMUHASEBEKODU NVARCHAR(50) -- SEONA GORE DEGISMEZ CARIYE GOREDE DEGISMEZ
		DECLARE @BORSAMUHASEBEKODU NVARCHAR(50) -- SEONA GORE DEGISMEZ CARIYE GOREDE DEGISMEZ
		DECLARE @BAGKURMUHASEBEKODU NVARCHAR(50) -- SEONA GORE DEGISMEZ CARIYE GOREDE DEGISMEZ

		IF @STOKKODU='H10'
		BEGIN
			SET @BRUTSTOKMUHASEBEKODU='150-1-01-01-01'
			SET @NETTUTARSTOKMUHASEBEKODU='320-1-03-001'
		END
		ELSE
			BEGIN
				SET @BRUTSTOKMUHASEBEKODU='150-1-02-01-01'
				SET @NETTUTARSTOKMUHASEBEKODU='320-1-03-002'
		END
		
		--ILERIDE NAR KIVI VS OLACAK ONAGORE BURASI DUZENLENECEK

		SET @STOPAJMUHASEBEKODU ='360-1-02-07'
		SET @BORSAMUHASEBEKODU = '360-1-02-08'
		SET @BAGKURMUHASEBEKODU ='361-1-02-01'

		
		   --TBLCAHAR BITTI MUHAGEC BASLADI
		   --MUHAGEC TE OLUSAN KESINTIYE GORE SATIR SAYISI OLUSACAK
		   DECLARE @ACIKLAMACARI NVARCHAR(50)
		   DECLARE @ACIKLAMAMAKBUZNO NVARCHAR (50)
		   SET @ACIKLAMACARI = SUBSTRING (@CARI_ISIM + '         ',0,10)+'.MUST.NO:' + @NETSISFISNO
		   SET @ACIKLAMAMAKBUZNO = 'MÜSTAHSÝL MAKB.NO:' + @NETSISFISNO
		   		   
		   --BIZIM TARAFI ISARETLE
		   --AKTARILDI YAPMIYORUZ CUNKU XML YAPACAK ORAYI
		   UPDATE ZZZ_MUSTAHSILMASTER SET NETSISFISNO=@NETSISFISNO,BRUTTUTAR=@BRUTTUTAR,STOPAJ=@STOPAJ,BORSA=@BORSA,BAGKURKESINTI=@BAGKURKESINTISI,FON=0 WHERE TAKIPGUID=@MASTERTAKIPGUID
           UPDATE ZZZ_MUSTAHSILDETAY SET NETSISFISNO=@NETSISFISNO,BRUTTUTAR=@BRUTTUTAR,STOPAJ=@STOPAJ,BORSA=@BORSA,BAGKURKESINTI=@BAGKURKESINTISI,FON=0 WHERE TAKIPGUID=@TAKIPGUID

		  -- SELECT @BRUTTUTAR,@NETTUTAR,@NETMIKTAR

	END
END


";

    }
}
