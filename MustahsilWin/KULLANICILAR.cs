/*
 * Stores local user accounts and checks logins against them. Kaydet upserts a user by
 * KULLANICIKODU, passing the given password through SifreOzeti so the SIFRE column holds a salted
 * digest. KullaniciGirisKontrol and Yoneticimi each read the row for a code and hand the typed
 * password and the stored value to SifreDogrumu, which recomputes the digest with the stored salt.
 * Yoneticimi additionally requires YONETICI to read as 1. Each database method opens its own
 * connection from frmGiris.ConnectionString and turns caught errors into false.
 */
using System;
using System.Web;
using System.Data.SqlServerCe;
using System.Security.Cryptography;

namespace MustahsilWin
{
    public class KULLANICILAR
    {
        public int ID { get; set; }
        public string KULLANICIKODU { get; set; }
        public string KULLANICIADI { get; set; }
        public string SIFRE { get; set; }
        public int YONETICI { get; set; }
        /// <summary>
        /// Kaydet must be given the plain password, because both paths hash SIFRE afresh with a new
        /// random salt. Saving the same user twice therefore stores different text that still
        /// verifies, while passing an already stored digest would hash that digest. YONETICI is
        /// stored as an integer, and Yoneticimi treats only 1 as administrator.
        /// </summary>
        public static bool Kaydet(string KULLANICIKODU, string KULLANICIADI, string SIFRE,int YONETICI)
        {
            bool Donus = false;
            SqlCeConnection baglan = new SqlCeConnection(frmGiris.ConnectionString);
            // When Varmi fails on an exception it returns false, and this branch then attempts an
            // insert.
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
                    sorgu.Parameters["@SIFRE"].Value = SifreOzeti(SIFRE, null);
                    sorgu.Parameters["@YONETICI"].Value = YONETICI;
                    int sonuc = sorgu.ExecuteNonQuery();
                    baglan.Close();
                    if (sonuc > 0) Donus = true;
                    else Donus = false;
                }

                catch (SqlCeException ex)
                {
                    baglan.Close();
                    Donus = false;
                }
            }
            else
            {
                try
                {
                    baglan.Open();
                    // The update rewrites the name, password digest and YONETICI together, keyed
                    // by KULLANICIKODU.
                    string sorguCumlesi = "UPDATE KULLANICILAR SET KULLANICIADI=@KULLANICIADI,SIFRE=@SIFRE,YONETICI=@YONETICI WHERE KULLANICIKODU=@KULLANICIKODU";
                    SqlCeCommand sorgu = new SqlCeCommand(sorguCumlesi, baglan);
                    sorgu.Parameters.Add("@KULLANICIKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@KULLANICIADI", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@SIFRE", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@YONETICI", System.Data.SqlDbType.Int);
                    sorgu.Parameters["@KULLANICIKODU"].Value = KULLANICIKODU;
                    sorgu.Parameters["@KULLANICIADI"].Value = KULLANICIADI;
                    sorgu.Parameters["@SIFRE"].Value = SifreOzeti(SIFRE, null);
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
        /// <summary>
        /// The stored form of a password: a PBKDF2 (SHA-256) digest under a random salt, kept as
        /// salt$digest in base64 (49 characters, within SIFRE's 50). A given salt gives the same text.
        /// </summary>
        private static string SifreOzeti(string sifre, byte[] tuz)
        {
            // 18 bytes is a multiple of 3, so its base64 text is exactly 24 characters with no
            // padding; SifreDogrumu relies on that length.
            if (tuz == null)
            {
                tuz = new byte[18];
                using (RandomNumberGenerator rastgele = RandomNumberGenerator.Create()) rastgele.GetBytes(tuz);
            }
            // Changing the iteration count, algorithm or output length makes existing stored
            // digests stop matching, because SifreDogrumu recomputes them through this method.
            using (Rfc2898DeriveBytes ozet = new Rfc2898DeriveBytes(sifre ?? string.Empty, tuz, 10000, HashAlgorithmName.SHA256))
                return Convert.ToBase64String(tuz) + "$" + Convert.ToBase64String(ozet.GetBytes(18));
        }
        /// <summary>
        /// True when the password gives the stored digest. A row saved before passwords were
        /// hashed holds the password itself; it is compared as it is until the next pull from the
        /// web service saves it again.
        /// </summary>
        private static bool SifreDogrumu(string sifre, string kayitli)
        {
            // Base64 text never contains '$', so a stored digest splits into exactly two parts of
            // 24 characters. Example: a stored plain value "abc" gives one part and is compared
            // directly, while a 49-character digest reuses its first 24 characters as the salt. A
            // 24-character first part that is not valid base64 makes FromBase64String throw, and
            // the callers turn that into false.
            string[] parcalar = kayitli.Split('$');
            if (parcalar.Length != 2 || parcalar[0].Length != 24 || parcalar[1].Length != 24) return kayitli == sifre;
            return SifreOzeti(sifre, Convert.FromBase64String(parcalar[0])) == kayitli;
        }
        /// <summary>
        /// True when a row has this value in KULLANICIKODU. Null is searched as an empty string,
        /// and any exception yields false.
        /// </summary>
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
        /// <summary>
        /// Login succeeds only when a row exists for the code and its stored SIFRE verifies; only
        /// the first matching row is read. A missing user, a wrong password and a database error
        /// all give the same false.
        /// </summary>
        public static bool KullaniciGirisKontrol(string kullaniciAdi, string sifre)
        {
            bool Donus = false;
            SqlCeConnection baglan = new SqlCeConnection(frmGiris.ConnectionString);
            try
            {
                baglan.Open();
                SqlCeCommand komut = new SqlCeCommand("SELECT * FROM KULLANICILAR WHERE KULLANICIKODU=@KULLANICIKODU", baglan);
                komut.Parameters.AddWithValue("@KULLANICIKODU", kullaniciAdi ?? string.Empty);
                SqlCeDataReader oku = komut.ExecuteReader();
                if (oku.Read() && SifreDogrumu(sifre ?? string.Empty, oku["SIFRE"].ToString()))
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
        /// <summary>
        /// Checks the password the same way as KullaniciGirisKontrol before looking at YONETICI, so
        /// a correct code with a wrong password never counts as administrator.
        /// </summary>
        public static bool Yoneticimi(string kullaniciAdi, string sifre)
        {
            bool Donus = false;
            SqlCeConnection baglan = new SqlCeConnection(frmGiris.ConnectionString);
            try
            {
                baglan.Open();
                SqlCeCommand komut = new SqlCeCommand("SELECT * FROM KULLANICILAR WHERE KULLANICIKODU=@KULLANICIKODU", baglan);
                komut.Parameters.AddWithValue("@KULLANICIKODU", kullaniciAdi ?? string.Empty);
                SqlCeDataReader oku = komut.ExecuteReader();
                if (oku.Read() && SifreDogrumu(sifre ?? string.Empty, oku["SIFRE"].ToString()))
                {
                    // The column is compared as text. A value of 1 gives true, while 0, any other
                    // number, or a null column (which becomes an empty string) gives false.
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
