/*
 * Reads and writes header records and crate-scan records for a TAKIPGUID, against either a local
 * SQL Server Compact database (frmGiris.ConnectionString) or a SQL Server database
 * (frmGiris.ConnectionStringERP) whose tables carry a ZZZ_ prefix. Every method opens its own
 * connection, runs one or two statements and closes it, so no connection or transaction is shared
 * between calls. Errors are caught and turned into false, 0 or null rather than thrown. The
 * TAKIPGUID links the rows: it keys a MUSTAHSILMASTER header, tags each MUSTAHSILKASA scan, and
 * appears as MASTERTAKIPGUID on MUSTAHSILDETAY lines, whose sums MustahsilMasterGuncelle writes
 * back onto the header.
 */
using System;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Data;



namespace MustahsilWin
{
    /// <summary>
    /// Row shape of the MUSTAHSILKASA table plus static helpers that insert, count, look up and
    /// delete its rows one statement at a time.
    /// </summary>
    public class MUSTAHSILKASA
    {
        public int ID { get; set; }
        public string TAKIPGUID { get; set; }
        public string BARKOD { get; set; }
        public DateTime ZAMAN { get; set; }
        /// <summary>
        /// Every row inserted by MustahsilKasaKaydet starts with 0 here.
        /// </summary>
        public int AKTARILDI { get; set; }




        /// <summary>
        /// Inserts one scan row for the pair and returns true only when the insert reports at least
        /// one affected row.
        /// </summary>
        public static bool MustahsilKasaKaydet(string TAKIPGUID, string BARKOD)
        {
            bool donecek = false;
            // Only the empty string is rejected here; a null argument passes this check and goes
            // on to the insert.
            if (TAKIPGUID == "" || BARKOD == "")
                return false;

            SqlCeConnection conn = new SqlCeConnection(frmGiris.ConnectionString);

            try
            {
                conn.Open();

                // ZAMAN comes from the database clock through GETDATE(), not from the caller, and
                // AKTARILDI is fixed at 0.
                String CMDINSERT = "INSERT INTO MUSTAHSILKASA (TAKIPGUID, BARKOD , ZAMAN,AKTARILDI) VALUES ( @TAKIPGUID,  @BARKOD,GETDATE(),0)";


                SqlCeCommand InsertCommand = new SqlCeCommand(CMDINSERT, conn);

                InsertCommand.Parameters.Add("@TAKIPGUID", System.Data.SqlDbType.NVarChar);
                InsertCommand.Parameters.Add("@BARKOD", System.Data.SqlDbType.NVarChar);

                InsertCommand.Parameters["@TAKIPGUID"].Value = TAKIPGUID;
                InsertCommand.Parameters["@BARKOD"].Value = BARKOD;



                // ExecuteNonQuery returns the affected row count, so a single successful insert
                // gives 1 and the result below becomes true.
                int sonuc = InsertCommand.ExecuteNonQuery();





                conn.Close();

                if (sonuc > 0)
                    donecek = true;
                else
                    donecek = false;


            }
            catch (SqlCeException ex)
            {



                // Only SqlCeException is handled; any other exception type propagates to the
                // caller.
                conn.Close();
                donecek = false;
            }


            return donecek;
        }

        /// <summary>
        /// Returns the KASAADEDI stored on the header row whose TAKIPGUID matches, which callers
        /// can compare with OkutulmusKasaSayisi for the same key.
        /// </summary>
        public static int OkutulacakKasaSayisi(string TAKIPGUID)
        {
            int sonuc = 0;
            if (TAKIPGUID == "")
                return 0;

            SqlCeConnection conn = new SqlCeConnection(frmGiris.ConnectionString);

            try
            {
                conn.Open();

                // If several header rows share the TAKIPGUID, only the first one the reader
                // returns is used.
                String SQLST = "SELECT KASAADEDI AS SONUC FROM MUSTAHSILMASTER WHERE TAKIPGUID=@TAKIPGUID";


                SqlCeCommand command = new SqlCeCommand(SQLST, conn);
                command.Parameters.AddWithValue("@TAKIPGUID", TAKIPGUID);


                SqlCeDataReader reader = command.ExecuteReader();



                if (reader.Read())
                {
                    // A NULL KASAADEDI becomes an empty string, so int.Parse throws; the catch
                    // below then returns the initial 0, the same result as no matching row.
                    sonuc = int.Parse(reader["SONUC"].ToString());




                }




                reader.Close();
                conn.Close();


            }
            catch
            {

                conn.Close();
            }


            return sonuc;
        }

        /// <summary>
        /// Counts MUSTAHSILKASA rows for the TAKIPGUID, so each inserted scan row adds one,
        /// duplicates of the same BARKOD included.
        /// </summary>
        public static int OkutulmusKasaSayisi(string TAKIPGUID)
        {
            int sonuc = 0;
            if (TAKIPGUID == "")
                return 0;

            SqlCeConnection conn = new SqlCeConnection(frmGiris.ConnectionString);

            try
            {
                conn.Open();

                // COUNT(*) always yields exactly one row, so Read succeeds and a key with no scans
                // gives 0.
                String SQLST = "SELECT COUNT(*) AS SONUC FROM MUSTAHSILKASA WHERE TAKIPGUID=@TAKIPGUID";


                SqlCeCommand command = new SqlCeCommand(SQLST, conn);
                command.Parameters.AddWithValue("@TAKIPGUID", TAKIPGUID);


                SqlCeDataReader reader = command.ExecuteReader();



                if (reader.Read())
                {
                    sonuc = int.Parse(reader["SONUC"].ToString());




                }




                reader.Close();
                conn.Close();


            }
            catch
            {

                conn.Close();
            }


            return sonuc;
        }

        /// <summary>
        /// Reports whether at least one scan row exists with both the given TAKIPGUID and BARKOD;
        /// empty input or any error gives false.
        /// </summary>
        public static bool MustahsilKasaKaydiVarmi(string TAKIPGUID, string BARKOD)
        {
            bool donecek = false;
            if (TAKIPGUID == "" || BARKOD == "")
                return false;

            SqlCeConnection conn = new SqlCeConnection(frmGiris.ConnectionString);

            try
            {
                conn.Open();

                // The first row read is enough to answer, so none of the selected columns are
                // actually used.
                String SQLST = "SELECT * FROM MUSTAHSILKASA WHERE TAKIPGUID=@TAKIPGUID AND BARKOD=@BARKOD";


                SqlCeCommand command = new SqlCeCommand(SQLST, conn);
                command.Parameters.AddWithValue("@TAKIPGUID", TAKIPGUID);
                command.Parameters.AddWithValue("@BARKOD", BARKOD);


                SqlCeDataReader reader = command.ExecuteReader();



                if (reader.Read())
                {

                    donecek = true;


                }




                reader.Close();
                conn.Close();


            }
            catch
            {

                conn.Close();
            }


            return donecek;
        }

        /// <summary>
        /// Deletes every scan row matching both values; a true result only means the statement ran
        /// without an exception.
        /// </summary>
        public static bool MustahsilKasaKaydiSil(string TAKIPGUID, string BARKOD)
        {
            bool donecek = false;
            if (TAKIPGUID == "" || BARKOD == "")
                return false;

            SqlCeConnection conn = new SqlCeConnection(frmGiris.ConnectionString);

            try
            {
                conn.Open();

                String SQLST = "DELETE FROM MUSTAHSILKASA WHERE TAKIPGUID=@TAKIPGUID AND BARKOD=@BARKOD";


                SqlCeCommand command = new SqlCeCommand(SQLST, conn);
                command.Parameters.AddWithValue("@TAKIPGUID", TAKIPGUID);
                command.Parameters.AddWithValue("@BARKOD", BARKOD);
                // The affected row count is ignored, so a delete that matches nothing still
                // reaches the true assignment below.
                command.ExecuteNonQuery();
                donecek = true;




                conn.Close();


            }
            catch
            {

                conn.Close();
            }


            return donecek;
        }
    }






    /// <summary>
    /// Row shape of the header table plus static helpers that insert, total, flag and look up
    /// headers by TAKIPGUID in either database.
    /// </summary>
    public class MUSTAHSILMASTER
    {
        public int ID { get; set; }
        public string KULLANICIKODU { get; set; }
        public string SEZONKODU { get; set; }
        public string MUSTERIKODU { get; set; }
        public string BOLGEKODU { get; set; }
        public DateTime TARIH { get; set; }
        /// <summary>
        /// Rewritten by MustahsilMasterGuncelle from the summed detail lines, together with the
        /// weight and amount columns.
        /// </summary>
        public int KASAADEDI { get; set; }
        public double BRUTKG { get; set; }
        public double DARA { get; set; }
        public double FIRE { get; set; }
        public double NETKG { get; set; }
        public double NETTUTAR { get; set; }
        /// <summary>
        /// Set to 1 by MustahsilMasterYazdirildi and checked by MustahsilMasterYazdirilmismi.
        /// </summary>
        public int ONAYLANDIMI { get; set; }
        public int YAZDIRILDIMI { get; set; }
        public string TAKIPGUID { get; set; }
        public DateTime ZAMAN { get; set; }
        public DateTime VADETARIHI { get; set; }




        /// <summary>
        /// Inserts one header row into the local database from the given values and returns true
        /// when at least one row is affected.
        /// </summary>
        public static bool MustahsilMasterKaydet(string KULLANICIKODU, string SEZONKODU, string MUSTERIKODU, string BOLGEKODU, DateTime TARIH, int KASAADEDI, float BRUTKG, float DARA, float FIRE, float NETKG, float NETTUTAR, int ONAYLANDIMI, string MASTERTAKIPGUID, DateTime ZAMAN, int YAZDIRILDIMI, DateTime VADETARIHI)
        {
            bool donecek = false;

            SqlCeConnection conn = new SqlCeConnection(frmGiris.ConnectionString);

            try
            {
                conn.Open();

                // AKTARILDI is not a parameter; every new header is written with 0 in that column.
                String CMDINSERT = "INSERT INTO MUSTAHSILMASTER (KULLANICIKODU, SEZONKODU, MUSTERIKODU, BOLGEKODU, TARIH, KASAADEDI, BRUTKG, DARA, FIRE, NETKG, NETTUTAR, ONAYLANDIMI, TAKIPGUID,  ZAMAN,YAZDIRILDIMI,AKTARILDI,VADETARIHI) VALUES ( @KULLANICIKODU, @SEZONKODU, @MUSTERIKODU, @BOLGEKODU, @TARIH, @KASAADEDI, @BRUTKG, @DARA, @FIRE, @NETKG, @NETTUTAR, @ONAYLANDIMI, @TAKIPGUID,  @ZAMAN,@YAZDIRILDIMI,0,@VADETARIHI)";


                SqlCeCommand InsertCommand = new SqlCeCommand(CMDINSERT, conn);

                InsertCommand.Parameters.Add("@KULLANICIKODU", System.Data.SqlDbType.NVarChar);
                InsertCommand.Parameters.Add("@SEZONKODU", System.Data.SqlDbType.NVarChar);
                InsertCommand.Parameters.Add("@MUSTERIKODU", System.Data.SqlDbType.NVarChar);
                InsertCommand.Parameters.Add("@BOLGEKODU", System.Data.SqlDbType.NVarChar);
                // The float arguments are bound to Float parameters, and the DateTime values go in
                // as given with no range check here.
                InsertCommand.Parameters.Add("@TARIH", System.Data.SqlDbType.DateTime);
                InsertCommand.Parameters.Add("@KASAADEDI", System.Data.SqlDbType.Int);
                InsertCommand.Parameters.Add("@BRUTKG", System.Data.SqlDbType.Float);
                InsertCommand.Parameters.Add("@DARA", System.Data.SqlDbType.Float);
                InsertCommand.Parameters.Add("@FIRE", System.Data.SqlDbType.Float);
                InsertCommand.Parameters.Add("@NETKG", System.Data.SqlDbType.Float);
                InsertCommand.Parameters.Add("@NETTUTAR", System.Data.SqlDbType.Float);
                InsertCommand.Parameters.Add("@ONAYLANDIMI", System.Data.SqlDbType.Int);
                InsertCommand.Parameters.Add("@TAKIPGUID", System.Data.SqlDbType.NVarChar);
                InsertCommand.Parameters.Add("@ZAMAN", System.Data.SqlDbType.DateTime);
                InsertCommand.Parameters.Add("@YAZDIRILDIMI", System.Data.SqlDbType.Int);
                InsertCommand.Parameters.Add("@VADETARIHI", System.Data.SqlDbType.DateTime);
            
               


                InsertCommand.Parameters["@KULLANICIKODU"].Value = KULLANICIKODU;
                InsertCommand.Parameters["@SEZONKODU"].Value = SEZONKODU;
                InsertCommand.Parameters["@MUSTERIKODU"].Value = MUSTERIKODU;
                InsertCommand.Parameters["@BOLGEKODU"].Value = BOLGEKODU;
                InsertCommand.Parameters["@TARIH"].Value = TARIH;
                InsertCommand.Parameters["@KASAADEDI"].Value = KASAADEDI;
                InsertCommand.Parameters["@BRUTKG"].Value = BRUTKG;
                InsertCommand.Parameters["@DARA"].Value = DARA;
                InsertCommand.Parameters["@FIRE"].Value = FIRE;
                InsertCommand.Parameters["@NETKG"].Value = NETKG;
                InsertCommand.Parameters["@NETTUTAR"].Value = NETTUTAR;
                InsertCommand.Parameters["@ONAYLANDIMI"].Value = ONAYLANDIMI;
                // The MASTERTAKIPGUID argument is stored in the header's own TAKIPGUID column, the
                // key that every other method in this class filters on.
                InsertCommand.Parameters["@TAKIPGUID"].Value = MASTERTAKIPGUID;
                InsertCommand.Parameters["@ZAMAN"].Value = ZAMAN;
                InsertCommand.Parameters["@YAZDIRILDIMI"].Value = YAZDIRILDIMI;
                InsertCommand.Parameters["@VADETARIHI"].Value = VADETARIHI;
             


                int sonuc = InsertCommand.ExecuteNonQuery();





                conn.Close();

                if (sonuc > 0)
                    donecek = true;
                else
                    donecek = false;


            }
            catch (SqlCeException ex)
            {



                
                // Only SqlCeException is caught; other exceptions leave this method without being
                // handled.
                conn.Close();
                donecek = false;
            }


            return donecek;
        }


        /// <summary>
        /// Same insert as MustahsilMasterKaydet but sent through SqlConnection to
        /// ZZZ_MUSTAHSILMASTER in the ERP database.
        /// </summary>
        public static bool MustahsilMasterKaydetERP(string KULLANICIKODU, string SEZONKODU, string MUSTERIKODU, string BOLGEKODU, DateTime TARIH, int KASAADEDI, float BRUTKG, float DARA, float FIRE, float NETKG, float NETTUTAR, int ONAYLANDIMI, string MASTERTAKIPGUID, DateTime ZAMAN, int YAZDIRILDIMI, DateTime VADETARIHI)
        {
            bool donecek = false;

            SqlConnection conn = new SqlConnection(frmGiris.ConnectionStringERP);

            try
            {
                conn.Open();

                // Besides AKTARILDI = 0, the extra columns of this table get fixed values: NULL
                // for NETSISFISNO and 0 for BRUTTUTAR, BORSA, STOPAJ, FON and BAGKURKESINTI.
                String CMDINSERT = "INSERT INTO ZZZ_MUSTAHSILMASTER (KULLANICIKODU, SEZONKODU, MUSTERIKODU, BOLGEKODU, TARIH, KASAADEDI, BRUTKG, DARA, FIRE, NETKG, NETTUTAR, ONAYLANDIMI, TAKIPGUID,  ZAMAN,YAZDIRILDIMI,AKTARILDI,VADETARIHI,NETSISFISNO,BRUTTUTAR,BORSA,STOPAJ,FON,BAGKURKESINTI) VALUES ( @KULLANICIKODU, @SEZONKODU, @MUSTERIKODU, @BOLGEKODU, @TARIH, @KASAADEDI, @BRUTKG, @DARA, @FIRE, @NETKG, @NETTUTAR, @ONAYLANDIMI, @TAKIPGUID,  @ZAMAN,@YAZDIRILDIMI,0,@VADETARIHI,NULL,0,0,0,0,0)";


                SqlCommand InsertCommand = new SqlCommand(CMDINSERT, conn);

                InsertCommand.Parameters.Add("@KULLANICIKODU", System.Data.SqlDbType.NVarChar);
                InsertCommand.Parameters.Add("@SEZONKODU", System.Data.SqlDbType.NVarChar);
                InsertCommand.Parameters.Add("@MUSTERIKODU", System.Data.SqlDbType.NVarChar);
                InsertCommand.Parameters.Add("@BOLGEKODU", System.Data.SqlDbType.NVarChar);
                InsertCommand.Parameters.Add("@TARIH", System.Data.SqlDbType.DateTime);
                InsertCommand.Parameters.Add("@KASAADEDI", System.Data.SqlDbType.Int);
                InsertCommand.Parameters.Add("@BRUTKG", System.Data.SqlDbType.Float);
                InsertCommand.Parameters.Add("@DARA", System.Data.SqlDbType.Float);
                InsertCommand.Parameters.Add("@FIRE", System.Data.SqlDbType.Float);
                InsertCommand.Parameters.Add("@NETKG", System.Data.SqlDbType.Float);
                InsertCommand.Parameters.Add("@NETTUTAR", System.Data.SqlDbType.Float);
                InsertCommand.Parameters.Add("@ONAYLANDIMI", System.Data.SqlDbType.Int);
                InsertCommand.Parameters.Add("@TAKIPGUID", System.Data.SqlDbType.NVarChar);
                InsertCommand.Parameters.Add("@ZAMAN", System.Data.SqlDbType.DateTime);
                InsertCommand.Parameters.Add("@YAZDIRILDIMI", System.Data.SqlDbType.Int);
                InsertCommand.Parameters.Add("@VADETARIHI", System.Data.SqlDbType.DateTime);



                InsertCommand.Parameters["@KULLANICIKODU"].Value = KULLANICIKODU;
                InsertCommand.Parameters["@SEZONKODU"].Value = SEZONKODU;
                InsertCommand.Parameters["@MUSTERIKODU"].Value = MUSTERIKODU;
                InsertCommand.Parameters["@BOLGEKODU"].Value = BOLGEKODU;
                InsertCommand.Parameters["@TARIH"].Value = TARIH;
                InsertCommand.Parameters["@KASAADEDI"].Value = KASAADEDI;
                InsertCommand.Parameters["@BRUTKG"].Value = BRUTKG;
                InsertCommand.Parameters["@DARA"].Value = DARA;
                InsertCommand.Parameters["@FIRE"].Value = FIRE;
                InsertCommand.Parameters["@NETKG"].Value = NETKG;
                InsertCommand.Parameters["@NETTUTAR"].Value = NETTUTAR;
                InsertCommand.Parameters["@ONAYLANDIMI"].Value = ONAYLANDIMI;
                InsertCommand.Parameters["@TAKIPGUID"].Value = MASTERTAKIPGUID;
                InsertCommand.Parameters["@ZAMAN"].Value = ZAMAN;
                InsertCommand.Parameters["@YAZDIRILDIMI"].Value = YAZDIRILDIMI;
                InsertCommand.Parameters["@VADETARIHI"].Value = VADETARIHI;



                int sonuc = InsertCommand.ExecuteNonQuery();





                conn.Close();

                if (sonuc > 0)
                    donecek = true;
                else
                    donecek = false;


            }
            catch (SqlException ex)
            {




                // Only SqlException is caught; with the insert failing, the method reports false.
                conn.Close();
                donecek = false;
            }


            return donecek;
        }



        /// <summary>
        /// Recomputes a local header's totals from its MUSTAHSILDETAY lines and writes them back;
        /// the result is that of the update statement, or false on any exception.
        /// </summary>
        public static bool MustahsilMasterGuncelle(string MASTERTAKIPGUID)
        {
            bool donecek = false;

            // The sums are grouped by the header fields, so lines for one MASTERTAKIPGUID that
            // differ in user, season, customer, region, date or approval form separate groups, and
            // only the first group read is used.
            string SQLST = "SELECT SUM(KASAADEDI) AS KASAADEDI,SUM(BRUTKG) AS BRUTKG,SUM(DARA) AS DARA,SUM(FIRE) AS FIRE,SUM(NETKG) AS NETKG,SUM(NETTUTAR) AS NETTUTAR " +
          "FROM MUSTAHSILDETAY WHERE MASTERTAKIPGUID=@MASTERTAKIPGUID " +
                "GROUP BY KULLANICIKODU,SEZONKODU,MUSTERIKODU,BOLGEKODU,TARIH,ONAYLANDIMI,MASTERTAKIPGUID";

            SqlCeConnection conn = new SqlCeConnection(frmGiris.ConnectionString);

            try
            {


                // Totals are kept as strings because they are pasted straight into the UPDATE text
                // below; "0" is what gets written when no group is read.
                string KASAADEDI = "0";

                string BRUTKG = "0";
                string DARA = "0";
                string NETKG = "0";
                string NETTUTAR = "0";




                conn.Open();
                SqlCeCommand command = new SqlCeCommand(SQLST, conn);
                command.Parameters.AddWithValue("@MASTERTAKIPGUID", MASTERTAKIPGUID);



                SqlCeDataReader reader = command.ExecuteReader();



                // SUM over the group's non-NULL values; a column whose values are all NULL gives
                // an empty string, which would leave an empty value in the UPDATE text.
                if (reader.Read())
                {
                    KASAADEDI = reader["KASAADEDI"].ToString();

                    BRUTKG = reader["BRUTKG"].ToString();
                    DARA = reader["DARA"].ToString();
                    NETKG = reader["NETKG"].ToString();
                    NETTUTAR = reader["NETTUTAR"].ToString();



                }




                // The reader is read once only, so the connection is closed before the update,
                // which runs through MustahsilOP.SQLCalistir on its own.
                conn.Close();
                donecek = true;
                // If no detail row matched, every total keeps its default "0", so the header is
                // set to zero. A line without crates still counts in the weights and the amount.
                {
                    // Totals are inlined as text; Replace swaps a decimal comma for a point, so
                    // "12,5" becomes 12.5, and FIRE is written as 0. The key is quoted with single
                    // quotes doubled, so O'K is sent as 'O''K', and a null key becomes ''.
                    String CMDLINESTR = "UPDATE MUSTAHSILMASTER SET BRUTKG=" + BRUTKG.Replace(",", ".") + ",KASAADEDI = " + KASAADEDI.Replace(",", ".") + ", DARA = " + DARA.Replace(",", ".") + ", FIRE = 0, NETKG = " + NETKG.Replace(",", ".") + ", NETTUTAR = " + NETTUTAR.Replace(",", ".") + " where TAKIPGUID='" + (MASTERTAKIPGUID ?? "").Replace("'", "''") + "'";
                    // The overall result is whatever SQLCalistir returns; its second argument is
                    // passed as false here and in every other call in this class.
                    donecek = MustahsilOP.SQLCalistir(CMDLINESTR, false);
                }
            }
            catch
            {

                conn.Close();
                donecek = false;

            }

            return donecek;

        }


        /// <summary>
        /// ERP counterpart of MustahsilMasterGuncelle, summing ZZZ_MUSTAHSILDETAY and updating
        /// ZZZ_MUSTAHSILMASTER through SqlConnection.
        /// </summary>
        public static bool MustahsilMasterGuncelleERP(string MASTERTAKIPGUID)
        {
            bool donecek = false;

            // The same grouping applies as in the local version, so only the first group's sums
            // reach the header.
            string SQLST = "SELECT SUM(KASAADEDI) AS KASAADEDI,SUM(BRUTKG) AS BRUTKG,SUM(DARA) AS DARA,SUM(FIRE) AS FIRE,SUM(NETKG) AS NETKG,SUM(NETTUTAR) AS NETTUTAR " +
          "FROM ZZZ_MUSTAHSILDETAY WHERE MASTERTAKIPGUID=@MASTERTAKIPGUID " +
                "GROUP BY KULLANICIKODU,SEZONKODU,MUSTERIKODU,BOLGEKODU,TARIH,ONAYLANDIMI,MASTERTAKIPGUID";

            SqlConnection conn = new SqlConnection(frmGiris.ConnectionStringERP);

            try
            {


                string KASAADEDI = "0";

                string BRUTKG = "0";
                string DARA = "0";
                string NETKG = "0";
                string NETTUTAR = "0";




                conn.Open();
                SqlCommand command = new SqlCommand(SQLST, conn);
                command.Parameters.AddWithValue("@MASTERTAKIPGUID", MASTERTAKIPGUID);



                // Values read through SqlDataReader are turned into text with ToString, so decimal
                // separators follow the current culture, which is why the comma replacement below
                // is applied.
                SqlDataReader reader = command.ExecuteReader();



                if (reader.Read())
                {
                    KASAADEDI = reader["KASAADEDI"].ToString();

                    BRUTKG = reader["BRUTKG"].ToString();
                    DARA = reader["DARA"].ToString();
                    NETKG = reader["NETKG"].ToString();
                    NETTUTAR = reader["NETTUTAR"].ToString();



                }




                conn.Close();
                donecek = true;
                // With no detail rows the totals are set to zero, as in the local version.
                {
                    // Built the same way as the local update, with the key's single quotes doubled
                    // and a decimal comma in each total replaced by a point.
                    String CMDLINESTR = "UPDATE ZZZ_MUSTAHSILMASTER SET BRUTKG=" + BRUTKG.Replace(",", ".") + ",KASAADEDI = " + KASAADEDI.Replace(",", ".") + ", DARA = " + DARA.Replace(",", ".") + ", FIRE = 0, NETKG = " + NETKG.Replace(",", ".") + ", NETTUTAR = " + NETTUTAR.Replace(",", ".") + " where TAKIPGUID='" + (MASTERTAKIPGUID ?? "").Replace("'", "''") + "'";
                    donecek = MustahsilOP.SQLCalistirERP(CMDLINESTR, false);
                }
            }
            catch
            {

                conn.Close();
                donecek = false;

            }

            return donecek;

        }


   

        /// <summary>
        /// Marks the local header for the key with YAZDIRILDIMI = 1; returns whatever SQLCalistir
        /// reports.
        /// </summary>
        public static bool MustahsilMasterYazdirildi(string MASTERTAKIPGUID)
        {
            // The key is inlined, so single quotes are doubled and null becomes an empty string,
            // which matches no header with a non-empty key.
            String CMDLINESTR = "UPDATE MUSTAHSILMASTER SET YAZDIRILDIMI=1 WHERE TAKIPGUID='" + (MASTERTAKIPGUID ?? "").Replace("'", "''") + "'";
            return MustahsilOP.SQLCalistir(CMDLINESTR, false);
        }

        /// <summary>
        /// True only when a header row with this TAKIPGUID also has YAZDIRILDIMI equal to 1; no row
        /// or any error gives false.
        /// </summary>
        public static bool MustahsilMasterYazdirilmismi(string TAKIPGUID)
        {
            bool donecek = false;

            SqlCeConnection conn = new SqlCeConnection(frmGiris.ConnectionString);

            try
            {
                conn.Open();

                String SQLST = "SELECT * FROM MUSTAHSILMASTER WHERE TAKIPGUID=@TAKIPGUID AND YAZDIRILDIMI=1";


                SqlCeCommand command = new SqlCeCommand(SQLST, conn);
                command.Parameters.AddWithValue("@TAKIPGUID", TAKIPGUID);


                SqlCeDataReader reader = command.ExecuteReader();



                if (reader.Read())
                {

                    donecek = true;


                }




                reader.Close();
                conn.Close();


            }
            catch
            {

                conn.Close();
            }


            return donecek;
        }
        /// <summary>
        /// Returns the IMZA column of the first header row with this TAKIPGUID, or null when there
        /// is no such row.
        /// </summary>
        public static byte[] MustahsilMasterImzaKaydi(string TAKIPGUID)
        {
            byte[] donecek = null;

            SqlCeConnection conn = new SqlCeConnection(frmGiris.ConnectionString);

            try
            {
                conn.Open();

                String SQLST = "SELECT * FROM MUSTAHSILMASTER WHERE TAKIPGUID=@TAKIPGUID";


                SqlCeCommand command = new SqlCeCommand(SQLST, conn);
                command.Parameters.AddWithValue("@TAKIPGUID", TAKIPGUID);


                SqlCeDataReader reader = command.ExecuteReader();



                if (reader.Read())
                {

                    // A NULL IMZA is DBNull, which cannot be cast to byte[]; the resulting
                    // exception is caught and the method returns null.
                    donecek = (byte[])reader["IMZA"];


                }




                reader.Close();
                conn.Close();


            }
            catch
            {

                conn.Close();
            }


            return donecek;
        }

        /// <summary>
        /// True when the local database holds at least one header with this TAKIPGUID; a failed
        /// connection or query also returns false.
        /// </summary>
        public static bool MustahsilMasterKaydiVarmi(string TAKIPGUID)
        {
            bool donecek = false;

            SqlCeConnection conn = new SqlCeConnection(frmGiris.ConnectionString);

            try
            {
                conn.Open();

                String SQLST = "SELECT * FROM MUSTAHSILMASTER WHERE TAKIPGUID=@TAKIPGUID";


                SqlCeCommand command = new SqlCeCommand(SQLST, conn);
                command.Parameters.AddWithValue("@TAKIPGUID", TAKIPGUID);


                SqlCeDataReader reader = command.ExecuteReader();



                if (reader.Read())
                {

                    donecek = true;


                }




                reader.Close();
                conn.Close();


            }
            catch
            {

                conn.Close();
            }


            return donecek;
        }


        /// <summary>
        /// True when a local detail line matches both the header key and its own TAKIPGUID;
        /// failures return false.
        /// </summary>
        public static bool MustahsilDetayKaydiVarmi(string MASTERTAKIPGUID, string TAKIPGUID)
        {
            bool donecek = false;

            SqlCeConnection conn = new SqlCeConnection(frmGiris.ConnectionString);

            try
            {
                conn.Open();

                // The detail line's header link is the MASTERTAKIPGUID column, while TAKIPGUID
                // identifies the line itself.
                String SQLST = "SELECT * FROM MUSTAHSILDETAY WHERE MASTERTAKIPGUID=@MASTERTAKIPGUID AND TAKIPGUID=@TAKIPGUID";


                SqlCeCommand command = new SqlCeCommand(SQLST, conn);
                command.Parameters.AddWithValue("@MASTERTAKIPGUID", MASTERTAKIPGUID);
                command.Parameters.AddWithValue("@TAKIPGUID", TAKIPGUID);


                SqlCeDataReader reader = command.ExecuteReader();



                if (reader.Read())
                {

                    donecek = true;


                }




                reader.Close();
                conn.Close();


            }
            catch
            {

                conn.Close();
            }


            return donecek;
        }



        /// <summary>
        /// ERP counterpart of MustahsilMasterKaydiVarmi, checking ZZZ_MUSTAHSILMASTER through
        /// SqlConnection; errors give false, so false can mean the row is absent or the ERP
        /// database could not be reached.
        /// </summary>
        public static bool MustahsilMasterKaydiVarmiERP(string TAKIPGUID)
        {
            bool donecek = false;

            SqlConnection conn = new SqlConnection(frmGiris.ConnectionStringERP);

            try
            {
                conn.Open();

                String SQLST = "SELECT * FROM ZZZ_MUSTAHSILMASTER WHERE TAKIPGUID=@TAKIPGUID";


                SqlCommand command = new SqlCommand(SQLST, conn);
                command.Parameters.AddWithValue("@TAKIPGUID", TAKIPGUID);


                SqlDataReader reader = command.ExecuteReader();



                if (reader.Read())
                {

                    donecek = true;


                }




                reader.Close();
                conn.Close();


            }
            catch
            {

                conn.Close();
            }


            return donecek;
        }


    }
}
