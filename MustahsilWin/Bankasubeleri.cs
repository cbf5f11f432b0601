/*
 * Saves bank branch rows locally, identified by the pair NETBANKAKODU and NETSUBEKODU together.
 * Kaydet checks the pair with Varmi and then either inserts a new row or updates SUBEKODU and
 * SUBEADI of the existing one. Each step opens a fresh connection from frmGiris.ConnectionString.
 * The same branch code under a different bank is a different row, so both parts of the key must be
 * passed. Caught failures come back as false, while non-SqlCe errors raised while inserting
 * propagate.
 */
using System;
using System.Web;
using System.Data.SqlServerCe;

namespace MustahsilWin
{
    public class BANKASUBELERI
    {
        public int ID { get; set; }
        public string NETBANKAKODU { get; set; }
        public string NETSUBEKODU { get; set; }
        public string SUBEKODU { get; set; }
        public string SUBEADI { get; set; }
        /// <summary>
        /// Returns true when the INSERT or UPDATE touched at least one row. Example:
        /// Kaydet("10","5","005","A") adds a row. Kaydet("10","5","006","B") then changes that
        /// row's SUBEKODU and SUBEADI, while Kaydet("11","5","005","A") adds a second row because
        /// the bank part differs.
        /// </summary>
        public static bool Kaydet(string NETBANKAKODU, string NETSUBEKODU, string SUBEKODU, string SUBEADI)
        {
            bool Donus = false;
            SqlCeConnection baglan = new SqlCeConnection(frmGiris.ConnectionString);
            if (Varmi(NETBANKAKODU, NETSUBEKODU) == false)
            {
                try
                {
                    baglan.Open();
                    string sorguCumlesi = "INSERT INTO BANKASUBELERI (NETBANKAKODU,NETSUBEKODU,SUBEKODU,SUBEADI) VALUES (@NETBANKAKODU,@NETSUBEKODU,@SUBEKODU,@SUBEADI)";
                    SqlCeCommand sorgu = new SqlCeCommand(sorguCumlesi, baglan);
                    sorgu.Parameters.Add("@NETBANKAKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@NETSUBEKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@SUBEKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@SUBEADI", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters["@NETBANKAKODU"].Value = NETBANKAKODU;
                    sorgu.Parameters["@NETSUBEKODU"].Value = NETSUBEKODU;
                    sorgu.Parameters["@SUBEKODU"].Value = SUBEKODU;
                    sorgu.Parameters["@SUBEADI"].Value = SUBEADI;
                    int sonuc = sorgu.ExecuteNonQuery();
                    baglan.Close();
                    if (sonuc > 0) Donus = true;
                    else Donus = false;
                }

                catch (SqlCeException ex)
                {
                    // Only SqlCeException is caught on the insert path; other exception types
                    // leave the method.
                    baglan.Close();
                    Donus = false;
                }
            }
            else
            {
                try
                {
                    baglan.Open();
                    // Both key columns appear in the WHERE clause, matching exactly the pair Varmi
                    // looked up, and neither key column is changed.
                    string sorguCumlesi = "UPDATE BANKASUBELERI SET SUBEKODU=@SUBEKODU,SUBEADI=@SUBEADI WHERE NETBANKAKODU=@NETBANKAKODU AND NETSUBEKODU=@NETSUBEKODU";
                    SqlCeCommand sorgu = new SqlCeCommand(sorguCumlesi, baglan);
                    sorgu.Parameters.Add("@NETBANKAKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@NETSUBEKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@SUBEKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@SUBEADI", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters["@NETBANKAKODU"].Value = NETBANKAKODU;
                    sorgu.Parameters["@NETSUBEKODU"].Value = NETSUBEKODU;
                    sorgu.Parameters["@SUBEKODU"].Value = SUBEKODU;
                    sorgu.Parameters["@SUBEADI"].Value = SUBEADI;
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
        /// Reports whether a row exists for the pair, reading only the first result. Null parts are
        /// sent as empty strings, so a null branch code matches a row stored with an empty one. An
        /// exception gives false, which makes Kaydet take the insert path.
        /// </summary>
        public static bool Varmi(string NETBANKAKODU, string NETSUBEKODU)
        {
            bool Donus = false;
            SqlCeConnection baglan = new SqlCeConnection(frmGiris.ConnectionString);
            try
            {
                baglan.Open();
                SqlCeCommand komut = new SqlCeCommand("SELECT * FROM BANKASUBELERI WHERE NETBANKAKODU=@NETBANKAKODU AND NETSUBEKODU=@NETSUBEKODU", baglan);
                komut.Parameters.AddWithValue("@NETBANKAKODU", NETBANKAKODU ?? string.Empty);
                komut.Parameters.AddWithValue("@NETSUBEKODU", NETSUBEKODU ?? string.Empty);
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
