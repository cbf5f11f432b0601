/*
 * Checks a user code and password against ZZZ_KULLANICILAR. Both static methods run the same
 * parameterized query on their own connection; one reports whether any row matches, the other
 * reads that row's YONETICI flag.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace MustahsilWin
{
    public class Kullanicilar
    {
        public static bool KullaniciGirisKontrol(string kullaniciAdi, string sifre)
        {
            bool sonuc = false;
            // The connection string is read from frmGiris; if it is unset, Open throws and the
            // catch returns false.
            SqlConnection sqlCon = new SqlConnection(MustahsilWin.frmGiris.ConnectionStringLOGOURETIM);
            try
            {
                sqlCon.Open();
                SqlCommand cmd = new SqlCommand("SELECT * FROM ZZZ_KULLANICILAR WHERE KULLANICIKODU=@kullaniciAdi AND SIFRE=@sifre", sqlCon);
                // Null arguments become empty strings, so the parameters always carry a value.
                cmd.Parameters.AddWithValue("@kullaniciAdi", kullaniciAdi ?? string.Empty);
                cmd.Parameters.AddWithValue("@sifre", sifre ?? string.Empty);
                SqlDataReader rd = cmd.ExecuteReader();

                // Only the first row is read; any match, even among duplicate user codes, gives
                // true.
                if (rd.Read())
                {
                    sonuc = true;
                }
                rd.Close();
                sqlCon.Close();
            }
            catch (Exception ex)
            {
                // Any failure, from opening to reading, leaves sonuc false, so errors look like a
                // rejected login.
                sqlCon.Close();             
            }

            return sonuc;

        }


        public static bool Yoneticimi(string kullaniciAdi, string sifre)
        {
            bool sonuc = false;
            SqlConnection sqlCon = new SqlConnection(MustahsilWin.frmGiris.ConnectionStringLOGOURETIM);
            try
            {
                sqlCon.Open();
                SqlCommand cmd = new SqlCommand("SELECT * FROM ZZZ_KULLANICILAR WHERE KULLANICIKODU=@kullaniciAdi AND SIFRE=@sifre", sqlCon);
                cmd.Parameters.AddWithValue("@kullaniciAdi", kullaniciAdi ?? string.Empty);
                cmd.Parameters.AddWithValue("@sifre", sifre ?? string.Empty);
                SqlDataReader rd = cmd.ExecuteReader();

                if (rd.Read())
                {
                    // A bit column prints as "True", hence the uppercase compare; "1" also counts,
                    // while DBNull, "0" or "False" stay false.
                    if (rd["YONETICI"].ToString().ToUpper() == "TRUE" || rd["YONETICI"].ToString() == "1")
                        sonuc = true;
                    else
                        sonuc = false;
                }
                rd.Close();
                sqlCon.Close();
            }
            catch (Exception ex)
            {
                sqlCon.Close();
            }

            return sonuc;

        }


        
    }
}
