/*
 * Lets the user search farmers by name, TC number or both, pick one row, and hand its code back to
 * the calling form. BtnBul_Click picks a query from which boxes are filled and from the caller.
 * MusterileriDoldur runs that query against either the local SQL CE file or the ERP SQL Server
 * database and refills the four-column list. The list's click and Enter handlers read the selected
 * row's columns by position, ask for confirmation through frmMessageBox, and then write the code
 * into txtKod and close. Enter in either text box runs the search, and Escape closes the window
 * from any control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace MustahsilWin
{
    /// <summary>
    /// Lookup window for picking a farmer. The confirmed customer code is written into the caller's
    /// txtKod. The caller form also decides whether the local database or the ERP database is
    /// searched.
    /// </summary>
    public class frmRehberMusteriler : Form
    {
        /// <summary>
        /// Public and read again on every search and fill, so the data source follows whatever form
        /// is stored here at that moment.
        /// </summary>
        public Form frmKim;
        /// <summary>
        /// Written only when the user confirms a row. Closing with Escape or KAPAT, or cancelling
        /// the confirmation, leaves its text unchanged.
        /// </summary>
        public TextBox txtKod;
        private GroupBox groupBox1;
        private TextBox txtTcKimlikNo;
        private Label label2;
        private TextBox txtUnvan;
        private Label label1;
        /// <summary>
        /// Each item holds the ID as its text and three subitems: the identity number, the name and
        /// the code.
        /// </summary>
        private ListView lvListeMusteriler;
        private ColumnHeader columnHeader1ID;
        private ColumnHeader columnHeaderTCKN;
        private ColumnHeader columnHeader3AdSoyad;
        private ColumnHeader columnHeader1MusteriKodu;
        /// <summary>
        /// Made invisible in InitializeComponent, so its click handler cannot be reached until
        /// something shows the button.
        /// </summary>
        private Button btnYeniMusteriAc;
        private Button btnKapat;
        private Button btnBul;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// frm is only used to choose the data source by its ToString() text. txt receives the
        /// chosen MUSTERIKODU. Both must be non-null before searching or confirming.
        /// </summary>
        public frmRehberMusteriler(Form frm, TextBox txt)
        {
            frmKim = frm;
            txtKod = txt;
            InitializeComponent();
        }

        private void FrmRehberMusteriler_Load(object sender, EventArgs e)
        {
            // Focus starts on the name box, so the first Enter there goes through txtUnvan_KeyDown
            // and runs a name search.
            txtUnvan.Focus();
        }

        private void FrmRehberMusteriler_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) { Close(); }
            // KeyPreview is on, so this runs before the text boxes' and list's own KeyDown
            // handlers. Handled is not set, so those handlers still run, and Enter both searches
            // or confirms and queues a Tab.
            if (e.KeyCode == Keys.Return) { SendKeys.Send("{TAB}"); }
        }

        /// <summary>
        /// Searching does not follow typing: it waits for Enter in a box or the LİSTELE button.
        /// </summary>
        private void TxtUnvan_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Like the name box, a change here does not start a search on its own.
        /// </summary>
        private void TxtTcKimlikNo_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Runs sql with the given parameters and refills the list. Every query passed in must
        /// return ID, TCKIMLIKNUMARASI, VERGINUMARASI, UNVAN and MUSTERIKODU, which is why the ERP
        /// queries alias their columns to these names.
        /// </summary>
        private void MusterileriDoldur(string sql, Dictionary<string, string> parametreler)
        {

            // Any caller whose ToString() contains frmMustahsilMuhasebe reads from the ERP
            // connection. Every other caller reads the local SQL CE file.
            if(frmKim.ToString().Contains("frmMustahsilMuhasebe") == false)
            {
                // A new connection is opened for each fill and closed on both the success path and
                // the SqlCeException path.
                SqlCeConnection con = new SqlCeConnection(frmGiris.ConnectionString);
                try
                {
                    con.Open();
                    SqlCeCommand komut = new SqlCeCommand(sql, con);
                    foreach (KeyValuePair<string, string> parametre in parametreler)
                    {
                        // Every value is sent as a string. The LIKE patterns are built in SQL
                        // around the parameter, so a % or _ typed by the user still acts as a
                        // wildcard.
                        komut.Parameters.AddWithValue(parametre.Key, parametre.Value);
                    }
                    SqlCeDataReader dr = komut.ExecuteReader();
                    // The list is cleared only after the reader opens. A query that throws leaves
                    // the previous results on screen.
                    lvListeMusteriler.Items.Clear();
                    while (dr.Read())
                    {
                        ListViewItem lvi = lvListeMusteriler.Items.Add(dr["ID"].ToString());

                        // The second column shows the TC number, falls back to the tax number, and
                        // otherwise adds an empty value. A subitem is always added, because the
                        // selection handlers read SubItems[1] to [3] by position. A DB NULL gives
                        // "" here.
                        if (dr["TCKIMLIKNUMARASI"].ToString() != "")
                        {
                            lvi.SubItems.Add(dr["TCKIMLIKNUMARASI"].ToString());
                        }
                        else if (dr["VERGINUMARASI"].ToString() != "")
                        {
                            lvi.SubItems.Add(dr["VERGINUMARASI"].ToString());
                        }
                        else
                        {
                            lvi.SubItems.Add(dr["TCKIMLIKNUMARASI"].ToString());
                        }

                        // SubItems[2] is the name and SubItems[3] is the code. The click and Enter
                        // handlers depend on this order.
                        lvi.SubItems.Add(dr["UNVAN"].ToString());
                        lvi.SubItems.Add(dr["MUSTERIKODU"].ToString());


                    }
                    dr.Close();
                    con.Close();
                }
                catch (SqlCeException hata)
                {
                    con.Close();
                    MessageBox.Show(hata.Message);
                }
            }else
            {
                // Follows the same steps as the local branch, but with SqlClient types and the ERP
                // connection string.
                SqlConnection con = new SqlConnection(frmGiris.ConnectionStringERP);
                try
                {
                    con.Open();
                    SqlCommand komut = new SqlCommand(sql, con);
                    foreach (KeyValuePair<string, string> parametre in parametreler)
                    {
                        komut.Parameters.AddWithValue(parametre.Key, parametre.Value);
                    }
                    SqlDataReader dr = komut.ExecuteReader();
                    lvListeMusteriler.Items.Clear();
                    while (dr.Read())
                    {
                        // Every ERP query selects ID=0, so each row in this branch shows 0 in the
                        // narrow ID column.
                        ListViewItem lvi = lvListeMusteriler.Items.Add(dr["ID"].ToString());

                        if (dr["TCKIMLIKNUMARASI"].ToString() != "")
                        {
                            lvi.SubItems.Add(dr["TCKIMLIKNUMARASI"].ToString());
                        }
                        else if (dr["VERGINUMARASI"].ToString() != "")
                        {
                            lvi.SubItems.Add(dr["VERGINUMARASI"].ToString());
                        }
                        else
                        {
                            lvi.SubItems.Add(dr["TCKIMLIKNUMARASI"].ToString());
                        }

                        lvi.SubItems.Add(dr["UNVAN"].ToString());
                        lvi.SubItems.Add(dr["MUSTERIKODU"].ToString());


                    }
                    dr.Close();
                    con.Close();
                }
                catch (SqlException hata)
                {
                    // Close is also called when Open itself failed. Closing a connection that
                    // never opened is allowed by SqlConnection.
                    con.Close();
                    MessageBox.Show(hata.Message);
                }
            }


            

            // Preselecting the first row lets Enter in the list confirm it without a click.
            if (lvListeMusteriler.Items.Count > 0) {
                lvListeMusteriler.Items[0].Selected = true;
                // Focused marks the item inside the list only. Keyboard focus stays on whichever
                // control already had it.
                lvListeMusteriler.Items[0].Focused = true; 
            }
            
        }

        /// <summary>
        /// Only rows with a non-empty code can be chosen. The answer is read from the static
        /// frmMessageBox.GELENCEVAP after the dialog closes. OK writes the code and closes; any
        /// other answer returns and keeps the window open.
        /// </summary>
        private void LvListeMusteriler_Click(object sender, EventArgs e)
        {
            // MultiSelect is false, so at most one item is selected, and the loop acts only on
            // that one.
            string MUSTERIKODU = "", UNVANI="";
            string TCKN;
            for (int i = 0; i < lvListeMusteriler.Items.Count; i++)
            {
                if (lvListeMusteriler.Items[i].Selected == true)
                {
                    // This holds the TC number, the tax number or an empty string, as
                    // MusterileriDoldur chose for this row.
                    TCKN = lvListeMusteriler.Items[i].SubItems[1].Text;
                    UNVANI = lvListeMusteriler.Items[i].SubItems[2].Text;
                    MUSTERIKODU = lvListeMusteriler.Items[i].SubItems[3].Text;

                    if(MUSTERIKODU !="")
                    {
                        frmMessageBox fmb = new frmMessageBox("Adı Soyadı :" + UNVANI + "\nTC Kimlik Numarası:" + TCKN + "\nolan Kaydı seçtiniz. Doğru ise OK deyip devam ediniz. Değilse vazgeçebilirsiniz.");
                        // ShowDialog blocks until the confirmation window closes, so GELENCEVAP is
                        // read only after the user has answered.
                        fmb.ShowDialog();
                        if(frmMessageBox.GELENCEVAP=="OK")
                        {
                            // Setting Text raises TextChanged on the caller's box when the value
                            // differs, and this happens before this window closes.
                            txtKod.Text = MUSTERIKODU;
                            Close();
                        }
                        else
                        {
                            return;
                        }
                        
                    }
                    
                }
            }
                

            
        }

        private void BtnYeniMusteriAc_Click(object sender, EventArgs e)
        {
            // The static value is cleared first, so a number saved during an earlier opening is
            // not picked up again.
            frmYeniMusteri.kaydedilenTcKimlikNumarasi = "";
            frmYeniMusteri frm = new frmYeniMusteri();
            frm.ShowDialog();

            // A non-empty value after the dialog returns is taken as the TC number that the
            // new-customer form stored.
            if (frmYeniMusteri.kaydedilenTcKimlikNumarasi != "")
            {
                // Only fills the TC box; the user still has to run the search.
                txtTcKimlikNo.Text = frmYeniMusteri.kaydedilenTcKimlikNumarasi;
                frmYeniMusteri.kaydedilenTcKimlikNumarasi = "";
            }
        }

        /// <summary>
        /// Which query runs depends on which boxes are filled. When both are empty, nothing
        /// happens.
        /// </summary>
        private void BtnBul_Click(object sender, EventArgs e)
        {
            // Choosing the branch: a name "ali" with an empty TC box comes here. An empty name
            // with TC "123" goes to the second branch, and two filled boxes go to the third.
            if (txtUnvan.Text != "" && txtTcKimlikNo.Text == "")
            {
                if (txtUnvan.Text == "") return;
                // A single character does not start a search.
                if (txtUnvan.Text.Length < 2) return;
                string ek="";
                string sql;
                Dictionary<string, string> kelimeParametreleri = new Dictionary<string, string>();
                // '*' splits the input into words that must all appear in the name. For example,
                // "ali*veli" gives UNVAN LIKE '%ali%' AND UNVAN LIKE '%veli%'. A trailing '*' adds
                // an empty word, which matches every row.
                if (txtUnvan.Text.Contains("*"))
                {
                    // Split keeps empty pieces. So "ali**veli" gives three words, "ali", "" and
                    // "veli", and the empty middle one matches every name.
                    string[] kelimeler = txtUnvan.Text.Split('*');
                    for (int i = 0; i < kelimeler.Length; i++)
                    {
                        // Each word gets its own numbered parameter, @kelime0, @kelime1 and so on,
                        // so the typed text is never put into the SQL string.
                        ek = ek + " AND UNVAN LIKE '%' + @kelime" + i + " + '%'";
                        kelimeParametreleri.Add("@kelime" + i, kelimeler[i]);
                    }
                }

                // @unvan is the single-pattern search, used as it stands when the input holds no
                // '*'.
                Dictionary<string, string> parametreler = new Dictionary<string, string> { { "@unvan", txtUnvan.Text } };
                sql = "SELECT * FROM MUSTERILER WHERE UNVAN LIKE '%' + @unvan + '%'";

                if (ek != "")
                {
                    // 1=1 lets every generated fragment start with AND.
                    sql = "SELECT * FROM MUSTERILER WHERE 1=1" + ek;
                    // The word parameters replace @unvan, which the generated SQL does not
                    // reference.
                    parametreler = kelimeParametreleri;
                }

                // For the ERP, the word split is dropped and the whole text, including any '*', is
                // searched as one pattern.
                if(frmKim.ToString().Contains("frmMustahsilMuhasebe"))
                {
                    parametreler = new Dictionary<string, string> { { "@unvan", txtUnvan.Text } };
                    // The inner join on CARI_KOD keeps only cards that also have a row in
                    // TBLCASABITEK. dbo.TRK is applied to CARI_ISIM both where the name is shown
                    // and where it is matched.
                    sql = "SELECT ID=0,MUSTERIKODU=M.CARI_KOD,UNVAN= dbo.TRK( M.CARI_ISIM),TCKIMLIKNUMARASI=MEK.TCKIMLIKNO,VERGINUMARASI=M.VERGI_NUMARASI FROM TBLCASABIT M,TBLCASABITEK MEK WHERE M.CARI_KOD=MEK.CARI_KOD AND M.CARI_TIP='M' AND [dbo].[TRK](M.CARI_ISIM) LIKE N'%' + @unvan + N'%'";

                    // The LOGO query replaces the one above. TCKNO fills both identity columns.
                    if (frmGiris.ERPTYPE == "LOGO")
                    {
                        sql = "SELECT ID=0,MUSTERIKODU=M.CODE,UNVAN= M.DEFINITION_,TCKIMLIKNUMARASI=M.TCKNO,VERGINUMARASI=M.TCKNO FROM LG_124_CLCARD M WHERE M.DEFINITION_ LIKE '%' + @unvan + '%'";
                    }
                }
                    

                MusterileriDoldur(sql, parametreler);
            }
            else if (txtTcKimlikNo.Text != "" && txtUnvan.Text == "")
            {
                if (txtTcKimlikNo.Text == "") return;
                // This is the same two-character minimum as the name search, so a single digit
                // lists nothing.
                if (txtTcKimlikNo.Text.Length < 2) return;
                Dictionary<string, string> parametreler = new Dictionary<string, string> { { "@tckn", txtTcKimlikNo.Text } };
                // The TC number is matched as a substring. The tax number gets no added wildcards,
                // so it matches only the whole value unless the input itself holds % or _.
                string sql = "SELECT * FROM MUSTERILER WHERE TCKIMLIKNUMARASI LIKE '%' + @tckn + '%' OR VERGINUMARASI LIKE @tckn";

                if (frmKim.ToString().Contains("frmMustahsilMuhasebe"))
                {
                    // The ERP TC search matches only MEK.TCKIMLIKNO. The tax number is shown but
                    // not searched.
                    sql = "SELECT ID=0,MUSTERIKODU=M.CARI_KOD,UNVAN= dbo.TRK( M.CARI_ISIM),TCKIMLIKNUMARASI=MEK.TCKIMLIKNO,VERGINUMARASI=M.VERGI_NUMARASI FROM TBLCASABIT M,TBLCASABITEK MEK WHERE M.CARI_KOD=MEK.CARI_KOD AND M.CARI_TIP='M' AND MEK.TCKIMLIKNO LIKE '%' + @tckn + '%'";

                    if (frmGiris.ERPTYPE == "LOGO")
                    {
                        sql = "SELECT ID=0,MUSTERIKODU=M.CODE,UNVAN= M.DEFINITION_,TCKIMLIKNUMARASI=M.TCKNO,VERGINUMARASI=M.TCKNO FROM LG_124_CLCARD M WHERE M.TCKNO LIKE '%' + @tckn + '%'";
                    }
                }

                MusterileriDoldur(sql, parametreler);
            }
            else if(txtUnvan.Text != "" && txtTcKimlikNo.Text != "")
            {
                // With both boxes filled there is no length minimum and no '*' word split, so the
                // name text is searched as one pattern.
                Dictionary<string, string> parametreler = new Dictionary<string, string> { { "@tckn", txtTcKimlikNo.Text }, { "@unvan", txtUnvan.Text } };
                string sql = "SELECT * FROM MUSTERILER WHERE (TCKIMLIKNUMARASI LIKE '%' + @tckn + '%' OR VERGINUMARASI LIKE @tckn) AND (UNVAN LIKE '%' + @unvan + '%')";

                if (frmKim.ToString().Contains("frmMustahsilMuhasebe"))
                {
                    // Here the name is matched against CARI_ISIM as stored, unlike the name-only
                    // ERP query. The displayed UNVAN still goes through dbo.TRK.
                    sql = "SELECT ID=0,MUSTERIKODU=M.CARI_KOD,UNVAN= dbo.TRK( M.CARI_ISIM),TCKIMLIKNUMARASI=MEK.TCKIMLIKNO,VERGINUMARASI=M.VERGI_NUMARASI FROM TBLCASABIT M,TBLCASABITEK MEK WHERE M.CARI_KOD=MEK.CARI_KOD AND M.CARI_TIP='M' AND (MEK.TCKIMLIKNO LIKE '%' + @tckn + '%' AND M.CARI_ISIM LIKE '%' + @unvan + '%')";

                    if(frmGiris.ERPTYPE == "LOGO")
                    {
                        sql = "SELECT ID=0,MUSTERIKODU=M.CODE,UNVAN= M.DEFINITION_,TCKIMLIKNUMARASI=M.TCKNO,VERGINUMARASI=M.TCKNO FROM LG_124_CLCARD M WHERE M.TCKNO LIKE '%' + @tckn + '%' AND M.DEFINITION_ LIKE '%' + @unvan + '%'";
                    }
                }


                MusterileriDoldur(sql, parametreler);
            }
        }

        private void BtnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void txtUnvan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The KeyEventArgs is passed on as the EventArgs. BtnBul_Click reads neither of
                // its arguments.
                this.BtnBul_Click(sender,e);
            }
        }

        private void txtTcKimlikNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.BtnBul_Click(sender, e);
            }
        }

        /// <summary>
        /// Keyboard path with the same rules as the click handler.
        /// </summary>
        private void lvListeMusteriler_KeyDown(object sender, KeyEventArgs e)
        {
            // Arrow keys keep the list's own behaviour and move the selection, so Enter acts on
            // the row the user moved to or on the row preselected after a fill.
            if (e.KeyCode == Keys.Return)
            {
                string MUSTERIKODU = "", UNVANI = "";
                string TCKN;
                for (int i = 0; i < lvListeMusteriler.Items.Count; i++)
                {
                    if (lvListeMusteriler.Items[i].Selected == true)
                    {
                        TCKN = lvListeMusteriler.Items[i].SubItems[1].Text;
                        UNVANI = lvListeMusteriler.Items[i].SubItems[2].Text;
                        MUSTERIKODU = lvListeMusteriler.Items[i].SubItems[3].Text;

                        if (MUSTERIKODU != "")
                        {
                            frmMessageBox fmb = new frmMessageBox("Adı Soyadı :" + UNVANI + "\nTC Kimlik Numarası:" + TCKN + "\nolan Kaydı seçtiniz. Doğru ise OK deyip devam ediniz. Değilse vazgeçebilirsiniz.");
                            fmb.ShowDialog();
                            if (frmMessageBox.GELENCEVAP == "OK")
                            {
                                txtKod.Text = MUSTERIKODU;
                                Close();
                            }
                            else
                            {
                                return;
                            }

                        }

                    }
                }
            }
        }

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose, while base.Dispose takes
        /// care of the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, with the search boxes and buttons inside groupBox1 and the list below
        /// it, anchored so it grows with the window. KeyPreview = true is what lets
        /// FrmRehberMusteriler_KeyDown see every key first, and MultiSelect = false keeps the
        /// selection loops to one row. The order of the four columns added here must match the
        /// order in which MusterileriDoldur adds subitems, because the selection handlers read them
        /// by index.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnBul = new System.Windows.Forms.Button();
            this.btnKapat = new System.Windows.Forms.Button();
            this.btnYeniMusteriAc = new System.Windows.Forms.Button();
            this.txtTcKimlikNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUnvan = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lvListeMusteriler = new System.Windows.Forms.ListView();
            this.columnHeader1ID = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTCKN = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3AdSoyad = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1MusteriKodu = new System.Windows.Forms.ColumnHeader();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.ForestGreen;
            this.groupBox1.Controls.Add(this.btnBul);
            this.groupBox1.Controls.Add(this.btnKapat);
            this.groupBox1.Controls.Add(this.btnYeniMusteriAc);
            this.groupBox1.Controls.Add(this.txtTcKimlikNo);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtUnvan);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(4, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(992, 136);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Müstahsil Ara";
            // 
            // btnBul
            // 
            this.btnBul.BackColor = System.Drawing.Color.YellowGreen;
            this.btnBul.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnBul.ForeColor = System.Drawing.Color.White;
            this.btnBul.Location = new System.Drawing.Point(442, 26);
            this.btnBul.Name = "btnBul";
            this.btnBul.Size = new System.Drawing.Size(163, 91);
            this.btnBul.TabIndex = 4;
            this.btnBul.Text = "LİSTELE";
            this.btnBul.UseVisualStyleBackColor = false;
            this.btnBul.Click += new System.EventHandler(this.BtnBul_Click);
            // 
            // btnKapat
            // 
            this.btnKapat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnKapat.BackColor = System.Drawing.Color.Gold;
            this.btnKapat.Location = new System.Drawing.Point(834, 26);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(140, 91);
            this.btnKapat.TabIndex = 7;
            this.btnKapat.Text = "KAPAT";
            this.btnKapat.UseVisualStyleBackColor = false;
            this.btnKapat.Click += new System.EventHandler(this.BtnKapat_Click);
            // 
            // btnYeniMusteriAc
            // 
            this.btnYeniMusteriAc.BackColor = System.Drawing.Color.YellowGreen;
            this.btnYeniMusteriAc.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnYeniMusteriAc.ForeColor = System.Drawing.Color.Black;
            this.btnYeniMusteriAc.Location = new System.Drawing.Point(638, 26);
            this.btnYeniMusteriAc.Name = "btnYeniMusteriAc";
            this.btnYeniMusteriAc.Size = new System.Drawing.Size(163, 91);
            this.btnYeniMusteriAc.TabIndex = 6;
            this.btnYeniMusteriAc.Text = "Yeni Müşteri Aç";
            this.btnYeniMusteriAc.UseVisualStyleBackColor = false;
            this.btnYeniMusteriAc.Visible = false;
            this.btnYeniMusteriAc.Click += new System.EventHandler(this.BtnYeniMusteriAc_Click);
            // 
            // txtTcKimlikNo
            // 
            this.txtTcKimlikNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtTcKimlikNo.Location = new System.Drawing.Point(139, 80);
            this.txtTcKimlikNo.Name = "txtTcKimlikNo";
            this.txtTcKimlikNo.Size = new System.Drawing.Size(297, 38);
            this.txtTcKimlikNo.TabIndex = 3;
            this.txtTcKimlikNo.TextChanged += new System.EventHandler(this.TxtTcKimlikNo_TextChanged);
            this.txtTcKimlikNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTcKimlikNo_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "TC KİMLİK NO :";
            // 
            // txtUnvan
            // 
            this.txtUnvan.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtUnvan.Location = new System.Drawing.Point(139, 27);
            this.txtUnvan.Name = "txtUnvan";
            this.txtUnvan.Size = new System.Drawing.Size(297, 38);
            this.txtUnvan.TabIndex = 1;
            this.txtUnvan.TextChanged += new System.EventHandler(this.TxtUnvan_TextChanged);
            this.txtUnvan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUnvan_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "ADI SOYADI :";
            // 
            // lvListeMusteriler
            // 
            this.lvListeMusteriler.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lvListeMusteriler.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1ID,
            this.columnHeaderTCKN,
            this.columnHeader3AdSoyad,
            this.columnHeader1MusteriKodu});
            this.lvListeMusteriler.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.lvListeMusteriler.FullRowSelect = true;
            this.lvListeMusteriler.GridLines = true;
            this.lvListeMusteriler.HideSelection = false;
            this.lvListeMusteriler.Location = new System.Drawing.Point(4, 148);
            this.lvListeMusteriler.MultiSelect = false;
            this.lvListeMusteriler.Name = "lvListeMusteriler";
            this.lvListeMusteriler.Size = new System.Drawing.Size(992, 401);
            this.lvListeMusteriler.TabIndex = 5;
            this.lvListeMusteriler.UseCompatibleStateImageBehavior = false;
            this.lvListeMusteriler.View = System.Windows.Forms.View.Details;
            this.lvListeMusteriler.Click += new System.EventHandler(this.LvListeMusteriler_Click);
            this.lvListeMusteriler.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvListeMusteriler_KeyDown);
            // 
            // columnHeader1ID
            // 
            this.columnHeader1ID.Text = "ID";
            this.columnHeader1ID.Width = 10;
            // 
            // columnHeaderTCKN
            // 
            this.columnHeaderTCKN.Text = "TCKN";
            this.columnHeaderTCKN.Width = 350;
            // 
            // columnHeader3AdSoyad
            // 
            this.columnHeader3AdSoyad.Text = "Ad Soyad";
            this.columnHeader3AdSoyad.Width = 364;
            // 
            // columnHeader1MusteriKodu
            // 
            this.columnHeader1MusteriKodu.Text = "Kodu";
            this.columnHeader1MusteriKodu.Width = 265;
            // 
            // frmRehberMusteriler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 561);
            this.Controls.Add(this.lvListeMusteriler);
            this.Controls.Add(this.groupBox1);
            this.KeyPreview = true;
            this.Name = "frmRehberMusteriler";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MÜSTAHSİL SEÇİNİZ";
            this.Load += new System.EventHandler(this.FrmRehberMusteriler_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmRehberMusteriler_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
