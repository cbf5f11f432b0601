/*
 * Stores seasons in the local SQL Server Compact SEZONLAR table, keyed by SEZONKODU, through
 * frmGiris.ConnectionString. Kaydet calls Varmi on a separate connection to decide between
 * inserting a new season and renaming an existing one. It returns true only when a row was
 * affected.
 */
using System.Data;
using System.Data.SqlServerCe;

namespace MustahsilWin {
    public class SEZONLAR {
        public int ID { get; set; }
        public string SEZONKODU { get; set; }
        public string SEZONADI { get; set; }
        /// <summary>
        /// The insert branch catches only SqlCeException, while the update branch catches any
        /// exception. Both turn the error into false.
        /// </summary>
        public static bool Kaydet( string SEZONKODU, string SEZONADI ) {
            bool Sonuc = false;
            SqlCeConnection Baglanti = new SqlCeConnection( frmGiris.ConnectionString );
            // Varmi returns false on any error, so a failed check leads to an INSERT attempt.
            if ( !Varmi( SEZONKODU ) ) {

                try {
                    Baglanti.Open();
                    string Sql = "INSERT INTO SEZONLAR (SEZONKODU,SEZONADI) VALUES (@SEZONKODU,@SEZONADI)";
                    SqlCeCommand Komut = new SqlCeCommand( Sql, Baglanti );
                    Komut.Parameters.Add( "@SEZONKODU", SqlDbType.NVarChar );
                    Komut.Parameters.Add( "@SEZONADI", SqlDbType.NVarChar );
                    Komut.Parameters[ "@SEZONKODU" ].Value = SEZONKODU;
                    Komut.Parameters[ "@SEZONADI" ].Value = SEZONADI;
                    int i = Komut.ExecuteNonQuery();
                    Baglanti.Close();
                    if ( i > 0 ) Sonuc = true; else Sonuc = false;
                } catch ( SqlCeException exception ) {
                    Baglanti.Close();
                    Sonuc = false;
                }
            } else {
                try {
                    Baglanti.Open();
                    // Only SEZONADI changes; the code is the match key and stays as it is.
                    string Sql = "UPDATE SEZONLAR SET SEZONADI=@SEZONADI WHERE SEZONKODU=@SEZONKODU";
                    SqlCeCommand Komut = new SqlCeCommand( Sql, Baglanti );
                    Komut.Parameters.Add( "@SEZONKODU", SqlDbType.NVarChar );
                    Komut.Parameters.Add( "@SEZONADI", SqlDbType.NVarChar );
                    Komut.Parameters[ "@SEZONKODU" ].Value = SEZONKODU;
                    Komut.Parameters[ "@SEZONADI" ].Value = SEZONADI;
                    int i = Komut.ExecuteNonQuery();
                    Baglanti.Close();
                    if ( i > 0 ) Sonuc = true; else Sonuc = false;
                } catch {
                    Baglanti.Close();
                    Sonuc = false;
                }
            }
            return Sonuc;
        }
        /// <summary>
        /// True when at least one SEZONLAR row has this code. A null code is searched as "", and
        /// any exception gives false.
        /// </summary>
        public static bool Varmi( string SEZONKODU ) {
            bool Sonuc = false;
            SqlCeConnection Baglanti = new SqlCeConnection( frmGiris.ConnectionString );
            try {
                Baglanti.Open();
                SqlCeCommand Komut = new SqlCeCommand( "SELECT * FROM SEZONLAR WHERE SEZONKODU=@SEZONKODU", Baglanti );
                Komut.Parameters.AddWithValue( "@SEZONKODU", SEZONKODU ?? "" );
                SqlCeDataReader dr = Komut.ExecuteReader();
                if ( dr.Read() ) {
                    Sonuc = true;
                }
                dr.Close();
                Baglanti.Close();
            } catch {
                Baglanti.Close();
            }
            return Sonuc;
        }
    }
}
