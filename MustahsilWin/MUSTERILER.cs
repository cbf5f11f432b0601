/*
 * Reads and writes customer records keyed by MUSTERIKODU in the local SQL Server Compact database
 * reached through frmGiris.ConnectionString. It also reads customer name, address and identity
 * number from an external SQL Server ERP database reached through frmGiris.ConnectionStringERP.
 * Every method is static and opens its own connection for each call, so no connection or
 * transaction is shared between calls. Kaydet calls Varmi first to choose between INSERT and
 * UPDATE. The ERP queries switch table and column names on frmGiris.ERPTYPE. Errors become neutral
 * return values such as false, "", today's date or -1, and several methods also show a modal
 * message box.
 */
using System.Data;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System;

namespace MustahsilWin
{
    /// <summary>
    /// The properties mirror part of a customer row, but none of the static methods read or fill
    /// them. Kaydet takes all its columns as arguments, including several that have no property
    /// here (VERGIDAIRESI, IBANNUMARASI, bank fields, ODEMEVADESI).
    /// </summary>
    public class MUSTERILER
    {
        public int ID { get; set; }
        public string MUSTERIKODU { get; set; }
        public string UNVAN { get; set; }
        public string ADRES { get; set; }
        public string IL { get; set; }
        public string ILCE { get; set; }
        public string VERGINUMARASI { get; set; }
        public string TCKIMLIKNUMARASI { get; set; }
        public string TELEFON { get; set; }
        public string BOLGEKODU { get; set; }
        public int YENIKAYITMI { get; set; }
        public DateTime KAYITTARIHI { get; set; }
        public DateTime DUZELTMETARIHI { get; set; }
        /// <summary>
        /// Upserts one customer by MUSTERIKODU and returns true only when the executed statement
        /// reports at least one affected row. Varmi runs on its own connection before this one is
        /// opened. Varmi returns false on any error, so a failed existence check also leads here to
        /// an INSERT attempt.
        /// </summary>
        public static bool Kaydet(string MUSTERIKODU, string UNVAN, string ADRES, string IL, string ILCE, string VERGIDAIRESI, string VERGINUMARASI, string TCKIMLIKNUMARASI, string TELEFON, string BOLGEKODU, int YENIKAYITMI, DateTime KAYITTARIHI, DateTime DUZELTMETARIHI, string IBANNUMARASI, string BANKAKODU, string SUBEKODU, string HESAPNO, int ODEMEVADESI, string NETBANKAKODU, string NETSUBEKODU)
        {
            bool Sonuc = false;
            // The connection is created before the branch but opened inside each try, so an Open
            // failure is handled by that branch's catch and turns into false.
            SqlCeConnection Baglanti = new SqlCeConnection(frmGiris.ConnectionString);
            if (!Varmi(MUSTERIKODU))
            {

                try
                {
                    Baglanti.Open();
                    string Sql = "INSERT INTO MUSTERILER (MUSTERIKODU,UNVAN,ADRES,IL,ILCE,VERGIDAIRESI,VERGINUMARASI,TCKIMLIKNUMARASI,TELEFON,BOLGEKODU,YENIKAYITMI,KAYITTARIHI,DUZELTMETARIHI,IBANNUMARASI,ODEMEVADESI,BANKAKODU,SUBEKODU,HESAPNO,NETBANKAKODU,NETSUBEKODU) VALUES (@MUSTERIKODU,@UNVAN,@ADRES,@IL,@ILCE,@VERGIDAIRESI,@VERGINUMARASI,@TCKIMLIKNUMARASI,@TELEFON,@BOLGEKODU,@YENIKAYITMI,@KAYITTARIHI,@DUZELTMETARIHI,@IBANNUMARASI,@ODEMEVADESI,@BANKAKODU,@SUBEKODU,@HESAPNO,@NETBANKAKODU,@NETSUBEKODU)";
                    SqlCeCommand Komut = new SqlCeCommand(Sql, Baglanti);
                    // Parameters are bound by name, so the order they are added in (ILCE before IL
                    // here) need not match the column list in the SQL text. Every parameter
                    // declared here must still receive a value below.
                    Komut.Parameters.Add("@MUSTERIKODU", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@UNVAN", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@ADRES", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@ILCE", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@IL", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@VERGIDAIRESI", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@VERGINUMARASI", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@TCKIMLIKNUMARASI", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@TELEFON", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@BOLGEKODU", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@YENIKAYITMI", SqlDbType.Int);
                    Komut.Parameters.Add("@KAYITTARIHI", SqlDbType.DateTime);
                    Komut.Parameters.Add("@DUZELTMETARIHI", SqlDbType.DateTime);
                    Komut.Parameters.Add("@IBANNUMARASI", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@ODEMEVADESI", SqlDbType.Int);
                    Komut.Parameters.Add("@BANKAKODU", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@SUBEKODU", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@HESAPNO", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@NETBANKAKODU", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@NETSUBEKODU", SqlDbType.NVarChar);
                    Komut.Parameters["@MUSTERIKODU"].Value = MUSTERIKODU;
                    Komut.Parameters["@UNVAN"].Value = UNVAN;
                    Komut.Parameters["@ADRES"].Value = ADRES;
                    Komut.Parameters["@IL"].Value = IL;
                    Komut.Parameters["@ILCE"].Value = ILCE;
                    Komut.Parameters["@VERGIDAIRESI"].Value = VERGIDAIRESI;
                    Komut.Parameters["@VERGINUMARASI"].Value = VERGINUMARASI;
                    Komut.Parameters["@TCKIMLIKNUMARASI"].Value = TCKIMLIKNUMARASI;
                    Komut.Parameters["@TELEFON"].Value = TELEFON;
                    Komut.Parameters["@BOLGEKODU"].Value = BOLGEKODU;
                    Komut.Parameters["@YENIKAYITMI"].Value = YENIKAYITMI;
                    Komut.Parameters["@KAYITTARIHI"].Value = KAYITTARIHI;
                    Komut.Parameters["@DUZELTMETARIHI"].Value = DUZELTMETARIHI;
                    Komut.Parameters["@IBANNUMARASI"].Value = IBANNUMARASI;
                    Komut.Parameters["@ODEMEVADESI"].Value = ODEMEVADESI;
                    Komut.Parameters["@BANKAKODU"].Value = BANKAKODU;
                    Komut.Parameters["@SUBEKODU"].Value = SUBEKODU;
                    Komut.Parameters["@HESAPNO"].Value = HESAPNO;
                    Komut.Parameters["@NETBANKAKODU"].Value = NETBANKAKODU;
                    Komut.Parameters["@NETSUBEKODU"].Value = NETSUBEKODU;
                    // ExecuteNonQuery returns the affected row count. A single-row INSERT that
                    // succeeds gives 1 and therefore true.
                    int i = Komut.ExecuteNonQuery();
                    Baglanti.Close();
                    if (i > 0) Sonuc = true; else Sonuc = false;
                }
                catch (SqlCeException exception)
                {
                    // The error is not surfaced; callers only see the false return.
                    Baglanti.Close();
                    // Only SqlCeException is caught in this branch, so any other exception type
                    // propagates to the caller.
                    Sonuc = false;
                }
            }
            else
            {
                try
                {
                    Baglanti.Open();
                    // Every column except the key is overwritten, KAYITTARIHI included. Whatever
                    // values the caller passes replace the stored ones, and the key itself cannot
                    // be changed here.
                    string Sql = "UPDATE MUSTERILER SET UNVAN=@UNVAN,ADRES=@ADRES,IL=@IL,ILCE=@ILCE,VERGIDAIRESI=@VERGIDAIRESI,VERGINUMARASI=@VERGINUMARASI,TCKIMLIKNUMARASI=@TCKIMLIKNUMARASI,TELEFON=@TELEFON,BOLGEKODU=@BOLGEKODU,YENIKAYITMI=@YENIKAYITMI,KAYITTARIHI=@KAYITTARIHI,DUZELTMETARIHI=@DUZELTMETARIHI,IBANNUMARASI=@IBANNUMARASI,ODEMEVADESI=@ODEMEVADESI,BANKAKODU=@BANKAKODU,SUBEKODU=@SUBEKODU,HESAPNO=@HESAPNO,NETBANKAKODU=@NETBANKAKODU,NETSUBEKODU=@NETSUBEKODU WHERE MUSTERIKODU=@MUSTERIKODU";
                    SqlCeCommand Komut = new SqlCeCommand(Sql, Baglanti);
                    Komut.Parameters.Add("@MUSTERIKODU", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@UNVAN", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@ADRES", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@ILCE", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@IL", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@VERGIDAIRESI", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@VERGINUMARASI", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@TCKIMLIKNUMARASI", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@TELEFON", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@BOLGEKODU", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@YENIKAYITMI", SqlDbType.Int);
                    Komut.Parameters.Add("@KAYITTARIHI", SqlDbType.DateTime);
                    Komut.Parameters.Add("@DUZELTMETARIHI", SqlDbType.DateTime);
                    Komut.Parameters.Add("@IBANNUMARASI", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@ODEMEVADESI", SqlDbType.Int);
                    Komut.Parameters.Add("@BANKAKODU", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@SUBEKODU", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@HESAPNO", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@NETBANKAKODU", SqlDbType.NVarChar);
                    Komut.Parameters.Add("@NETSUBEKODU", SqlDbType.NVarChar);
                    Komut.Parameters["@MUSTERIKODU"].Value = MUSTERIKODU;
                    Komut.Parameters["@UNVAN"].Value = UNVAN;
                    Komut.Parameters["@ADRES"].Value = ADRES;
                    Komut.Parameters["@IL"].Value = IL;
                    Komut.Parameters["@ILCE"].Value = ILCE;
                    Komut.Parameters["@VERGIDAIRESI"].Value = VERGIDAIRESI;
                    Komut.Parameters["@VERGINUMARASI"].Value = VERGINUMARASI;
                    Komut.Parameters["@TCKIMLIKNUMARASI"].Value = TCKIMLIKNUMARASI;
                    Komut.Parameters["@TELEFON"].Value = TELEFON;
                    Komut.Parameters["@BOLGEKODU"].Value = BOLGEKODU;
                    Komut.Parameters["@YENIKAYITMI"].Value = YENIKAYITMI;
                    Komut.Parameters["@KAYITTARIHI"].Value = KAYITTARIHI;
                    Komut.Parameters["@DUZELTMETARIHI"].Value = DUZELTMETARIHI;
                    Komut.Parameters["@IBANNUMARASI"].Value = IBANNUMARASI;
                    Komut.Parameters["@ODEMEVADESI"].Value = ODEMEVADESI;
                    Komut.Parameters["@BANKAKODU"].Value = BANKAKODU;
                    Komut.Parameters["@SUBEKODU"].Value = SUBEKODU;
                    Komut.Parameters["@HESAPNO"].Value = HESAPNO;
                    Komut.Parameters["@NETBANKAKODU"].Value = NETBANKAKODU;
                    Komut.Parameters["@NETSUBEKODU"].Value = NETSUBEKODU;
                    // An UPDATE that matches no row returns 0 and gives false, for example when
                    // the row was removed after Varmi found it.
                    int i = Komut.ExecuteNonQuery();
                    Baglanti.Close();
                    if (i > 0) Sonuc = true; else Sonuc = false;
                }
                catch
                {
                    // Unlike the insert branch, this catch takes any exception type.
                    Baglanti.Close();
                    Sonuc = false;
                }
            }
            return Sonuc;
        }
        /// <summary>
        /// Reports whether at least one MUSTERILER row has this code. A null code is searched as
        /// the empty string. Any exception leaves the result false, so callers cannot tell "not
        /// found" from "could not check".
        /// </summary>
        public static bool Varmi(string MUSTERIKODU)
        {
            bool Sonuc = false;
            SqlCeConnection Baglanti = new SqlCeConnection(frmGiris.ConnectionString);
            try
            {
                Baglanti.Open();
                SqlCeCommand Komut = new SqlCeCommand("SELECT * FROM MUSTERILER WHERE MUSTERIKODU=@MUSTERIKODU", Baglanti);
                Komut.Parameters.AddWithValue("@MUSTERIKODU", MUSTERIKODU ?? "");
                SqlCeDataReader dr = Komut.ExecuteReader();
                // Only the first row is read; duplicate codes still give true.
                if (dr.Read())
                {
                    Sonuc = true;
                }
                dr.Close();
                Baglanti.Close();
            }
            catch
            {
                Baglanti.Close();
            }
            return Sonuc;
        }


        /// <summary>
        /// Same existence check as Varmi, but against the ERP database. It uses the LG_124_CLCARD
        /// table when ERPTYPE is "LOGO" and TBLCASABIT otherwise. Errors also give false here.
        /// </summary>
        public static bool VarmiERP(string MUSTERIKODU)
        {
            bool Sonuc = false;
            SqlConnection Baglanti = new SqlConnection(frmGiris.ConnectionStringERP);
            try
            {
                Baglanti.Open();
                string Sql = "SELECT * FROM TBLCASABIT WHERE CARI_KOD=@KOD";
                // The comparison is exact and case-sensitive. Any other ERPTYPE value, null
                // included, keeps the TBLCASABIT query.
                if (frmGiris.ERPTYPE == "LOGO") Sql = "SELECT * FROM LG_124_CLCARD WHERE CODE=@KOD";
                SqlCommand Komut = new SqlCommand(Sql, Baglanti);
                Komut.Parameters.AddWithValue("@KOD", MUSTERIKODU ?? "");
                SqlDataReader dr = Komut.ExecuteReader();
                if (dr.Read())
                {
                    Sonuc = true;
                }
                dr.Close();
                Baglanti.Close();
            }
            catch
            {
                Baglanti.Close();
            }
            return Sonuc;
        }


        /// <summary>
        /// Returns the ERP address for a customer code. The result is "" when the code is empty, no
        /// row matches, the column is null or the query fails. Open is called before the try, so a
        /// connection failure propagates to the caller instead of reaching the catch below.
        /// </summary>
        public static string MusteriAdresiNetsisten(string MusteriKodu)
        {
            // Only the empty string returns early. A null code goes on to the query and is sent as
            // "".
            if (MusteriKodu == "")
                return "";
            else
            {
                string Sonuc = "";
                SqlConnection Baglanti = new SqlConnection(frmGiris.ConnectionStringERP);
                Baglanti.Open();
                try
                {
                    // Both ERP queries alias their column to ADRES, so the read below needs no
                    // ERPTYPE check.
                    string Sql = "select dbo.TRK(CARI_ADRES) AS ADRES from TBLCASABIT WHERE CARI_KOD=@KOD";

                    if (frmGiris.ERPTYPE == "LOGO") Sql = "select ADDR1 AS ADRES from LG_124_CLCARD WHERE CODE=@KOD";

                    SqlCommand Komut = new SqlCommand(Sql, Baglanti);
                    Komut.Parameters.AddWithValue("@KOD", MusteriKodu ?? "");
                    SqlDataReader Dr = Komut.ExecuteReader();
                    if (Dr.Read())
                    {
                        // Calling ToString on a database null yields "", so a null address gives
                        // the same result as a missing row.
                        Sonuc = Dr["ADRES"].ToString();
                    }
                    Dr.Close();
                    Dr.Dispose();
                    Dr = null;
                    Baglanti.Close();
                    Baglanti.Dispose();
                    Baglanti = null;
                }
                catch
                {
                    // After a query error the user sees a modal message box, and the method still
                    // returns "".
                    Baglanti.Close();
                    Sonuc = "";
                    frmMessageBox fmb = new frmMessageBox("Versiyon uyuşmazlığı!\n Lütfen Norvelia ile irtibata geçip sorunu bildirin.");
                    fmb.ShowDialog();
                }

                return Sonuc;
            }
        }

        /// <summary>
        /// Same flow as MusteriAdresiNetsisten, but it reads the customer title. Both ERP queries
        /// alias their column to UNVAN. Empty, unknown or failing lookups give "", and Open
        /// failures propagate to the caller.
        /// </summary>
        public static string MusteriUnvanNetsisten(string MusteriKodu)
        {
            if (MusteriKodu == "")
                return "";
            else
            {
                string Sonuc = "";
                SqlConnection Baglanti = new SqlConnection(frmGiris.ConnectionStringERP);
                Baglanti.Open();
                try
                {
                    string Sql = "select dbo.TRK(CARI_ISIM) AS UNVAN from TBLCASABIT WHERE CARI_KOD=@KOD";
                    if (frmGiris.ERPTYPE == "LOGO") Sql = "select DEFINITION_ AS UNVAN from LG_124_CLCARD WHERE CODE=@KOD";
                    SqlCommand Komut = new SqlCommand(Sql, Baglanti);
                    Komut.Parameters.AddWithValue("@KOD", MusteriKodu ?? "");
                    SqlDataReader Dr = Komut.ExecuteReader();
                    if (Dr.Read())
                    {
                        Sonuc = Dr["UNVAN"].ToString();
                    }
                    Dr.Close();
                    Dr.Dispose();
                    Dr = null;
                    Baglanti.Close();
                    Baglanti.Dispose();
                    Baglanti = null;
                }
                catch
                {
                    Baglanti.Close();
                    Sonuc = "";

                    frmMessageBox fmb = new frmMessageBox("Versiyon uyuşmazlığı!\n Lütfen Norvelia ile irtibata geçip sorunu bildirin.");
                    fmb.ShowDialog();
                }

                return Sonuc;
            }
        }


        /// <summary>
        /// Local-database counterpart of MusteriUnvanNetsisten. It reads UNVAN from the first
        /// MUSTERILER row with the given code and returns "" for an empty code, no match or a query
        /// error. Open sits outside the try.
        /// </summary>
        public static string MusteriUnvan(string MusteriKodu)
        {
            if (MusteriKodu == "")
                return "";
            else
            {
                string Sonuc = "";
                SqlCeConnection Baglanti = new SqlCeConnection(frmGiris.ConnectionString);
                Baglanti.Open();
                try
                {
                    SqlCeCommand Komut = new SqlCeCommand("SELECT * from MUSTERILER WHERE MUSTERIKODU=@MUSTERIKODU", Baglanti);
                    Komut.Parameters.AddWithValue("@MUSTERIKODU", MusteriKodu ?? "");
                    SqlCeDataReader Dr = Komut.ExecuteReader();
                    if (Dr.Read())
                    {
                        Sonuc = Dr["UNVAN"].ToString();
                    }
                    Dr.Close();
                    Dr.Dispose();
                    Dr = null;
                    Baglanti.Close();
                    Baglanti.Dispose();
                    Baglanti = null;
                }
                catch
                {
                    Baglanti.Close();
                    Sonuc = "";
                    frmMessageBox fmb = new frmMessageBox("Versiyon uyuşmazlığı!\n Lütfen Norvelia ile irtibata geçip sorunu bildirin.");
                    fmb.ShowDialog();
                }

                return Sonuc;
            }
        }

        /// <summary>
        /// Reads TCKIMLIKNUMARASI from the first matching local MUSTERILER row, following the same
        /// rules as MusteriUnvan: "" for an empty code, no match or a query error, and Open
        /// failures propagate.
        /// </summary>
        public static string MusteriTCKIMLIKNUMARASI(string MusteriKodu)
        {
            if (MusteriKodu == "")
                return "";
            else
            {
                string Sonuc = "";
                SqlCeConnection Baglanti = new SqlCeConnection(frmGiris.ConnectionString);
                Baglanti.Open();
                try
                {
                    SqlCeCommand Komut = new SqlCeCommand("SELECT * from MUSTERILER WHERE MUSTERIKODU=@MUSTERIKODU", Baglanti);
                    Komut.Parameters.AddWithValue("@MUSTERIKODU", MusteriKodu ?? "");
                    SqlCeDataReader Dr = Komut.ExecuteReader();
                    if (Dr.Read())
                    {
                        Sonuc = Dr["TCKIMLIKNUMARASI"].ToString();
                    }
                    Dr.Close();
                    Dr.Dispose();
                    Dr = null;
                    Baglanti.Close();
                    Baglanti.Dispose();
                    Baglanti = null;
                }
                catch
                {
                    Baglanti.Close();
                    Sonuc = "";
                    frmMessageBox fmb = new frmMessageBox("Versiyon uyuşmazlığı!\n Lütfen Norvelia ile irtibata geçip sorunu bildirin.");
                    fmb.ShowDialog();
                }

                return Sonuc;
            }
        }


        /// <summary>
        /// ERP lookup of the identity number. Empty, unknown or failing lookups give "", and Open
        /// failures propagate.
        /// </summary>
        public static string MusteriTCKIMLIKNUMARASINETSISDEN(string MusteriKodu)
        {
            if (MusteriKodu == "")
                return "";
            else
            {
                string Sonuc = "";
                SqlConnection Baglanti = new SqlConnection(frmGiris.ConnectionStringERP);
                Baglanti.Open();
                try
                {
                    // The non-LOGO branch reads TBLCASABITEK rather than TBLCASABIT. The SQL
                    // Server "alias = expression" form names the column TCKIMLIKNUMARASI, the same
                    // name the LOGO query produces with AS, so one read serves both.
                    string Sql = "SELECT TCKIMLIKNUMARASI=TCKIMLIKNO from TBLCASABITEK WHERE CARI_KOD=@KOD";
                    if (frmGiris.ERPTYPE == "LOGO") Sql = "select TCKNO AS TCKIMLIKNUMARASI from LG_124_CLCARD WHERE CODE=@KOD";
                    SqlCommand Komut = new SqlCommand(Sql, Baglanti);
                    Komut.Parameters.AddWithValue("@KOD", MusteriKodu ?? "");
                    SqlDataReader Dr = Komut.ExecuteReader();
                    if (Dr.Read())
                    {
                        Sonuc = Dr["TCKIMLIKNUMARASI"].ToString();
                    }
                    Dr.Close();
                    Dr.Dispose();
                    Dr = null;
                    Baglanti.Close();
                    Baglanti.Dispose();
                    Baglanti = null;
                }
                catch
                {
                    Baglanti.Close();
                    Sonuc = "";
                    frmMessageBox fmb = new frmMessageBox("Versiyon uyuşmazlığı!\n Lütfen Norvelia ile irtibata geçip sorunu bildirin.");
                    fmb.ShowDialog();
                }
                return Sonuc;
            }
        }
        /// <summary>
        /// Returns the latest date found on any customer row, taking for each row the later of
        /// KAYITTARIHI and DUZELTMETARIHI. Rows where either date is null are skipped. Today's date
        /// is returned when no row qualifies.
        /// </summary>
        public static DateTime SonTarih()
        {
            DateTime Sonuc = DateTime.Today;
            SqlCeConnection Baglanti = new SqlCeConnection(frmGiris.ConnectionString);
            // Open is outside the try, and the catch takes only SqlCeException. Connection
            // failures and parse errors from DateTime.Parse therefore propagate to the caller.
            Baglanti.Open();
            try
            {
                // Rows are ordered by the later of their two dates. For example, rows (kayit 5th,
                // duzeltme 3rd) and (kayit 1st, duzeltme 4th) yield the 5th.
                SqlCeDataReader Dr = new SqlCeCommand("SELECT TOP 1 KAYITTARIHI,DUZELTMETARIHI FROM MUSTERILER WHERE KAYITTARIHI IS NOT NULL AND DUZELTMETARIHI IS NOT NULL ORDER BY CASE WHEN DUZELTMETARIHI >= KAYITTARIHI THEN DUZELTMETARIHI ELSE KAYITTARIHI END DESC", Baglanti).ExecuteReader();
                if (Dr.Read())
                {
                    // The row-level choice repeats the ORDER BY's CASE. For example, KAYITTARIHI
                    // on the 10th and DUZELTMETARIHI on the 2nd gives the 10th. Values are passed
                    // through ToString and DateTime.Parse, so they round-trip through the current
                    // culture's date format.
                    if (DateTime.Parse(Dr["DUZELTMETARIHI"].ToString()) >= DateTime.Parse(Dr["KAYITTARIHI"].ToString()))
                        Sonuc = DateTime.Parse(Dr["DUZELTMETARIHI"].ToString());
                    else
                        Sonuc = DateTime.Parse(Dr["KAYITTARIHI"].ToString());
                }
                Dr.Close();
                Dr.Dispose();
                Dr = null;
                Baglanti.Close();
                Baglanti.Dispose();
                Baglanti = null;
            }
            catch (SqlCeException exception)
            {

                Baglanti.Close();
                // On a database error the method falls back to today's date and also shows a modal
                // message box.
                Sonuc = DateTime.Today;

                frmMessageBox fmb = new frmMessageBox("Versiyon uyuşmazlığı!\n Lütfen Norvelia ile irtibata geçip sorunu bildirin.");
                fmb.ShowDialog();
            }
            return Sonuc;
        }
        /// <summary>
        /// Counts the MUSTERILER rows whose YENIKAYITMI is 1. It returns -1 on any error, so
        /// callers can tell a failure apart from a genuine zero.
        /// </summary>
        public static int AktarilmamisMusteriKayitSayisi()
        {
            int Sonuc = 0;
            SqlCeConnection Baglanti = new SqlCeConnection(frmGiris.ConnectionString);
            try
            {
                Baglanti.Open();
                SqlCeCommand Komut = new SqlCeCommand("SELECT COUNT(*) AS SONUC FROM MUSTERILER WHERE YENIKAYITMI=1", Baglanti);
                SqlCeDataReader dr = Komut.ExecuteReader();
                if (dr.Read())
                {
                    // COUNT(*) without GROUP BY always produces exactly one row, so Read succeeds
                    // and a table with no matching rows gives 0.
                    Sonuc = int.Parse(dr["SONUC"].ToString());
                }
                dr.Close();
                Baglanti.Close();
            }
            catch
            {
                Baglanti.Close();
                Sonuc = -1;
            }
            return Sonuc;
        }
    }
}
