/*
 * Inserts stock items, each with a code, a name and a season code, into the local SQL Server
 * Compact STOKLAR table through frmGiris.ConnectionString.
 */
using System.Data;
using System.Data.SqlServerCe;

namespace MustahsilWin
{
    public class STOKLAR
    {
        public int ID { get; set; }
        public string STOKKODU { get; set; }
        public string STOKADI { get; set; }
        public string SEZONKODU { get; set; }
        /// <summary>
        /// There is no existence check, unlike the other Kaydet methods, so every call attempts a
        /// new INSERT. Any exception, including a failed Open, gives false, and true requires at
        /// least one affected row.
        /// </summary>
        public static bool Kaydet( string STOKKODU, string STOKADI,string SEZONKODU )
        {
            bool Sonuc = false;
            SqlCeConnection Baglanti = new SqlCeConnection( frmGiris.ConnectionString );
            
            try
            {
                Baglanti.Open();
                string Sql = "INSERT INTO STOKLAR (STOKKODU,STOKADI,SEZONKODU) VALUES (@STOKKODU,@STOKADI,@SEZONKODU)";
                SqlCeCommand Komut = new SqlCeCommand( Sql, Baglanti );
                Komut.Parameters.Add( "@STOKKODU", SqlDbType.NVarChar );
                Komut.Parameters.Add( "@STOKADI", SqlDbType.NVarChar );
                Komut.Parameters.Add( "@SEZONKODU", SqlDbType.NVarChar );
                Komut.Parameters[ "@STOKKODU" ].Value = STOKKODU;
                Komut.Parameters[ "@STOKADI" ].Value = STOKADI;
                Komut.Parameters[ "@SEZONKODU" ].Value = SEZONKODU;
                int i = Komut.ExecuteNonQuery();
                Baglanti.Close();
                if ( i > 0 ) Sonuc = true; else Sonuc = false;
            }
            catch
            {
                Baglanti.Close();
                Sonuc = false;
            }
           
            return Sonuc;
        }

    }
}
