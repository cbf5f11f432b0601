using System;
using System.Web;
using System.Data.SqlServerCe;

namespace MustahsilWin
{
    public class KULLANICILAR
    {
        public int ID { get; set; }
        public string KULLANICIKODU { get; set; }
        public string KULLANICIADI { get; set; }
        public string SIFRE { get; set; }
        public int YONETICI { get; set; }
        public static bool Kaydet(string KULLANICIKODU, string KULLANICIADI, string SIFRE,int YONETICI)
        {
            bool Donus = false;
            SqlCeConnection baglan = new SqlCeConnection(frmGiris.ConnectionString);
            if (Varmi(KULLANICIKODU) == false)
            {
                try
                {
                    baglan.Open();
                    string sorguCumlesi = "INSERT INTO KULLANICILAR (KULLANICIKODU,KULLANICIADI,SIFRE,YONETICI) VALUES (@KULLANICIKODU,@KULLANICIADI,@SIFRE,@YONETICI)";
                    SqlCeCommand sorgu = new SqlCeCommand(sorguCumlesi, baglan);
                    sorgu.Parameters.Add("@KULLANICIKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@KULLANICIADI", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@SIFRE", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@YONETICI", System.Data.SqlDbType.Int);
                    sorgu.Parameters["@KULLANICIKODU"].Value = KULLANICIKODU;
                    sorgu.Parameters["@KULLANICIADI"].Value = KULLANICIADI;
                    sorgu.Parameters["@SIFRE"].Value = SIFRE;
                    sorgu.Parameters["@YONETICI"].Value = YONETICI;
                    int sonuc = sorgu.ExecuteNonQuery();
                    baglan.Close();
                    if (sonuc > 0) Donus = true;
                    else Donus = false;
                }

                catch (SqlCeException ex)
                {
                    string s = ex.Message.ToString();
                    baglan.Close();
                    Donus = false;
                }
            }
            else
            {
                try
                {
                    baglan.Open();
                    string sorguCumlesi = "UPDATE KULLANICILAR SET KULLANICIADI=@KULLANICIADI,SIFRE=@SIFRE,YONETICI=@YONETICI WHERE KULLANICIKODU=@KULLANICIKODU";
                    SqlCeCommand sorgu = new SqlCeCommand(sorguCumlesi, baglan);
                    sorgu.Parameters.Add("@KULLANICIKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@KULLANICIADI", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@SIFRE", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@YONETICI", System.Data.SqlDbType.Int);
                    sorgu.Parameters["@KULLANICIKODU"].Value = KULLANICIKODU;
                    sorgu.Parameters["@KULLANICIADI"].Value = KULLANICIADI;
                    sorgu.Parameters["@SIFRE"].Value = SIFRE;
                    sorgu.Parameters["@YONETICI"].Value = YONETICI;
                    int sonuc = sorgu.ExecuteNonQuery();
                    baglan.Close();
                    if (sonuc > 0) Donus = true;
                    else Donus = false;
                    Donus = true;
                }

                catch (Exception ex)
                {
                    baglan.Close();
                    Donus = false;
                }
            }
            return Donus;
        }
        public static bool Varmi(string kullaniciAdi)
        {
            bool Donus = false;
            SqlCeConnection baglan = new SqlCeConnection(frmGiris.ConnectionString);
            try
            {
                baglan.Open();
                SqlCeCommand komut = new SqlCeCommand("SELECT * FROM KULLANICILAR WHERE KULLANICIKODU=@KULLANICIKODU", baglan);
                komut.Parameters.AddWithValue("@KULLANICIKODU", kullaniciAdi ?? string.Empty);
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
        public static bool KullaniciGirisKontrol(string kullaniciAdi, string sifre)
        {
            bool Donus = false;
            SqlCeConnection baglan = new SqlCeConnection(frmGiris.ConnectionString);
            try
            {
                baglan.Open();
                SqlCeCommand komut = new SqlCeCommand("SELECT * FROM KULLANICILAR WHERE KULLANICIKODU=@KULLANICIKODU AND SIFRE=@SIFRE", baglan);
                komut.Parameters.AddWithValue("@KULLANICIKODU", kullaniciAdi ?? string.Empty);
                komut.Parameters.AddWithValue("@SIFRE", sifre ?? string.Empty);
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
        public static bool Yoneticimi(string kullaniciAdi, string sifre)
        {
            bool Donus = false;
            SqlCeConnection baglan = new SqlCeConnection(frmGiris.ConnectionString);
            try
            {
                baglan.Open();
                SqlCeCommand komut = new SqlCeCommand("SELECT * FROM KULLANICILAR WHERE KULLANICIKODU=@KULLANICIKODU AND SIFRE=@SIFRE", baglan);
                komut.Parameters.AddWithValue("@KULLANICIKODU", kullaniciAdi ?? string.Empty);
                komut.Parameters.AddWithValue("@SIFRE", sifre ?? string.Empty);
                SqlCeDataReader oku = komut.ExecuteReader();
                if (oku.Read())
                {
                    if (oku["YONETICI"].ToString()=="1")Donus = true;else Donus = false;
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
