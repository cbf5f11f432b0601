/*
 * Keeps region rows in the local database, one per BOLGEKODU, each with a name, two stock codes
 * and a season code. Kaydet uses Varmi to decide between inserting a full row and updating every
 * column except BOLGEKODU. It opens its own connection from frmGiris.ConnectionString for each
 * step. Because the update sets every non-key column from the arguments, callers must pass all
 * current values, not only the changed ones. Caught errors become a false result, while non-SqlCe
 * exceptions during an insert propagate.
 */
using System;
using System.Web;
using System.Data.SqlServerCe;

namespace MustahsilWin
{
    public class BOLGELER
    {
        public int ID { get; set; }
        public string BOLGEKODU { get; set; }
        public string BOLGEADI { get; set; }
        public string HAMMADDESTOKKODU { get; set; }
        public string IKINCIKALITESTOKKODU { get; set; }
        public string SEZONKODU { get; set; }

        /// <summary>
        /// The result is true when the chosen statement affected one or more rows, and false when
        /// none did or a caught exception occurred. Example: Kaydet("01","A","H1","K1","S1")
        /// inserts region 01. Calling it again with "01" and new stock codes rewrites BOLGEADI,
        /// both stock codes and SEZONKODU of that row.
        /// </summary>
        public static bool Kaydet(string BOLGEKODU, string BOLGEADI, string HAMMADDESTOKKODU, string IKINCIKALITESTOKKODU, string SEZONKODU)
        {
            bool Donus = false;
            SqlCeConnection baglan = new SqlCeConnection(frmGiris.ConnectionString);
            if (Varmi(BOLGEKODU) == false)
            {
                try
                {
                    baglan.Open();
                    // The statement text is split across two string literals joined with +. The
                    // column list and the value list must keep the same order of the five names,
                    // or values land in the wrong columns.
                    string sorguCumlesi = "INSERT INTO BOLGELER (BOLGEKODU,BOLGEADI,HAMMADDESTOKKODU,IKINCIKALITESTOKKODU,SEZONKODU) VALUES (@BOLGEKODU,@BOLGEADI,@HAMMADDESTOKKODU," +
                        "@IKINCIKALITESTOKKODU,@SEZONKODU)";
                    SqlCeCommand sorgu = new SqlCeCommand(sorguCumlesi, baglan);
                    sorgu.Parameters.Add("@BOLGEKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@BOLGEADI", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@HAMMADDESTOKKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@IKINCIKALITESTOKKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@SEZONKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters["@BOLGEKODU"].Value = BOLGEKODU;
                    sorgu.Parameters["@BOLGEADI"].Value = BOLGEADI;
                    sorgu.Parameters["@HAMMADDESTOKKODU"].Value = HAMMADDESTOKKODU;
                    sorgu.Parameters["@IKINCIKALITESTOKKODU"].Value = IKINCIKALITESTOKKODU;
                    sorgu.Parameters["@SEZONKODU"].Value = SEZONKODU;
                    int sonuc = sorgu.ExecuteNonQuery();
                    baglan.Close();
                    if (sonuc > 0) Donus = true;
                    else Donus = false;
                }

                catch (SqlCeException ex)
                {
                    // Insert errors other than SqlCeException are not caught here.
                    baglan.Close();
                    Donus = false;
                }
            }
            else
            {
                try
                {
                    baglan.Open();
                    // BOLGEKODU is used only to find the row, so a region cannot be renamed
                    // through Kaydet.
                    string sorguCumlesi = "UPDATE BOLGELER SET BOLGEADI=@BOLGEADI,HAMMADDESTOKKODU=@HAMMADDESTOKKODU,IKINCIKALITESTOKKODU=@IKINCIKALITESTOKKODU,SEZONKODU=@SEZONKODU WHERE BOLGEKODU=@BOLGEKODU";
                    SqlCeCommand sorgu = new SqlCeCommand(sorguCumlesi, baglan);
                    sorgu.Parameters.Add("@BOLGEKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@BOLGEADI", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@HAMMADDESTOKKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@IKINCIKALITESTOKKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters.Add("@SEZONKODU", System.Data.SqlDbType.NVarChar);
                    sorgu.Parameters["@BOLGEKODU"].Value = BOLGEKODU;
                    sorgu.Parameters["@BOLGEADI"].Value = BOLGEADI;
                    sorgu.Parameters["@HAMMADDESTOKKODU"].Value = HAMMADDESTOKKODU;
                    sorgu.Parameters["@IKINCIKALITESTOKKODU"].Value = IKINCIKALITESTOKKODU;
                    sorgu.Parameters["@SEZONKODU"].Value = SEZONKODU;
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
        /// True when any row carries the given BOLGEKODU. Null is searched as an empty string, and
        /// any failure gives false, which leads Kaydet to try an insert.
        /// </summary>
        public static bool Varmi(string BOLGEKODU)
        {
            bool Donus = false;
            SqlCeConnection baglan = new SqlCeConnection(frmGiris.ConnectionString);
            try
            {
                baglan.Open();
                SqlCeCommand komut = new SqlCeCommand("SELECT * FROM BOLGELER WHERE BOLGEKODU=@BOLGEKODU", baglan);
                komut.Parameters.AddWithValue("@BOLGEKODU", BOLGEKODU ?? string.Empty);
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
