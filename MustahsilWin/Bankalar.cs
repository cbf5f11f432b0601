/*
 * Saves bank rows in the local SQL Server Compact database, keyed by NETBANKAKODU. Kaydet first
 * asks Varmi whether a row with that key exists, then runs an INSERT or an UPDATE. Each step opens
 * its own connection built from frmGiris.ConnectionString, so that connection string must be set
 * before either method is called. Both methods return false on caught errors rather than throwing,
 * except that non-SqlCe exceptions on the insert path propagate.
 */
using System;
using System.Web;
using System.Data.SqlServerCe;

namespace MustahsilWin
{
    public class BANKALAR
    {
        public int ID { get; set; }
        public string NETBANKAKODU { get; set; }
        public string BANKAKODU { get; set; }
        public string BANKADI { get; set; }
        /// <summary>
        /// Upserts by NETBANKAKODU. With no existing row it inserts all three values; otherwise it
        /// overwrites BANKAKODU and BANKAADI of the matching rows. The result is true when
        /// ExecuteNonQuery reports at least one affected row. Example: Kaydet("10","0010","X") on
        /// an empty table inserts, and a second call with "10" updates that row.
        /// </summary>
        public static bool Kaydet(string NETBANKAKODU, string BANKAKODU, string BANKAADI)
        {
            bool Donus = false;
            SqlCeConnection baglan = new SqlCeConnection(frmGiris.ConnectionString);
            // If Varmi hits an exception (for example, the database cannot be opened), it returns
            // false, so this branch then tries an insert.
            if (Varmi(NETBANKAKODU) == false)
            {
                try
                {
                    baglan.Open();
                    string sorguCumlesi = "INSERT INTO BANKALAR (NETBANKAKODU,BANKAKODU,BANKAADI) VALUES (@NETBANKAKODU,@BANKAKODU,@BANKAADI)";
                    SqlCeCommand sorgu = new SqlCeCommand(sorguCumlesi, baglan);
                    sorgu.Parameters.Add("@NETBANKAKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@BANKAKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@BANKAADI", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters["@NETBANKAKODU"].Value = NETBANKAKODU;
                    sorgu.Parameters["@BANKAKODU"].Value = BANKAKODU;
                    sorgu.Parameters["@BANKAADI"].Value = BANKAADI;
                    int sonuc = sorgu.ExecuteNonQuery();
                    baglan.Close();
                    if (sonuc > 0) Donus = true;
                    else Donus = false;
                }

                catch (SqlCeException ex)
                {
                    // Only SqlCeException reaches this handler; other exception types leave the
                    // method.
                    baglan.Close();
                    Donus = false;
                }
            }
            else
            {
                try
                {
                    baglan.Open();
                    // NETBANKAKODU is only the filter here, so the key itself is never changed by
                    // an update.
                    string sorguCumlesi = "UPDATE BANKALAR SET BANKAKODU=@BANKAKODU,BANKAADI=@BANKAADI WHERE NETBANKAKODU=@NETBANKAKODU";
                    SqlCeCommand sorgu = new SqlCeCommand(sorguCumlesi, baglan);
                    sorgu.Parameters.Add("@NETBANKAKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@BANKAKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@BANKAADI", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters["@NETBANKAKODU"].Value = NETBANKAKODU;
                    sorgu.Parameters["@BANKAKODU"].Value = BANKAKODU;
                    sorgu.Parameters["@BANKAADI"].Value = BANKAADI;
                    int sonuc = sorgu.ExecuteNonQuery();
                    baglan.Close();
                    if (sonuc > 0) Donus = true;
                    else Donus = false;
                }

                catch (Exception ex)
                {
                    baglan.Close();
                    Donus = false;
                }
            }
            return Donus;
        }
        /// <summary>
        /// True when at least one row has the given NETBANKAKODU. A null code is searched as an
        /// empty string, and any exception yields false.
        /// </summary>
        public static bool Varmi(string NETBANKAKODU)
        {
            bool Donus = false;
            SqlCeConnection baglan = new SqlCeConnection(frmGiris.ConnectionString);
            try
            {
                baglan.Open();
                SqlCeCommand komut = new SqlCeCommand("SELECT * FROM BANKALAR WHERE NETBANKAKODU=@NETBANKAKODU", baglan);
                komut.Parameters.AddWithValue("@NETBANKAKODU", NETBANKAKODU ?? string.Empty);
                SqlCeDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    Donus = true;
                }
                oku.Close();
                baglan.Close();
            }
            catch (Exception ex)
            {
                baglan.Close();
            }
            return Donus;
        }
    }
}
