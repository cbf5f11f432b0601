using System;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace MustahsilWin
{
    /// <summary>
    /// Receipt form. With EVRAKGORUNTULE set it shows the stored receipt GELENMASTERTAKIPGUID
    /// read-only; otherwise it enters the lines of a new receipt: each line goes into
    /// MUSTAHSILDETAY under the receipt's key, the header is written once and its totals are
    /// rebuilt from the lines.
    /// </summary>
    public class frmMustahsil : Form
    {
        public static bool EVRAKGORUNTULE = false;
        public static string GELENMASTERTAKIPGUID = "";

        private bool evrakGoruntule;
        private string masterTakipGuid;

        private TextBox txtMusteriKodu;
        private Button btnMusteriSec;
        private Label lblUnvan;
        private ComboBox cmbBolge;
        private ComboBox cmbStok;
        private DateTimePicker dtpTarih;
        private TextBox txtKasaAdedi;
        private TextBox txtBrutKg;
        private TextBox txtDara;
        private TextBox txtFiyat;
        private Button btnKaydet;
        private Button btnYeniEvrak;
        private Button btnEvrakListesi;
        private Button btnKapat;
        private ListView lvDetay;
        private Label lblToplam;

        public frmMustahsil()
        {
            InitializeComponent();
            // The statics are taken once, so a receipt opened from the list does not turn the
            // next entry form into a view.
            evrakGoruntule = EVRAKGORUNTULE && !string.IsNullOrEmpty(GELENMASTERTAKIPGUID);
            EVRAKGORUNTULE = false;
            masterTakipGuid = evrakGoruntule ? GELENMASTERTAKIPGUID : Guid.NewGuid().ToString();
        }

        private void FrmMustahsil_Load(object sender, EventArgs e)
        {
            KodlariDoldur(cmbBolge, "SELECT BOLGEKODU AS KOD FROM BOLGELER ORDER BY BOLGEKODU");
            KodlariDoldur(cmbStok, "SELECT STOKKODU AS KOD FROM STOKLAR ORDER BY STOKKODU");
            MustahsilDetayReportLine evrak = EvrakGoster();
            if (evrakGoruntule)
            {
                if (evrak != null)
                {
                    txtMusteriKodu.Text = evrak.MUSTERIKODU;
                    cmbBolge.Text = evrak.BOLGEKODU;
                    dtpTarih.Value = evrak.TARIH;
                }
                foreach (Control c in new Control[] { txtMusteriKodu, btnMusteriSec, cmbBolge, cmbStok, dtpTarih, txtKasaAdedi, txtBrutKg, txtDara, txtFiyat, btnKaydet, btnYeniEvrak, btnEvrakListesi })
                    c.Enabled = false;
                Text = "MÜSTAHSİL EVRAK GÖRÜNTÜLEME";
            }
        }

        /// <summary>Fills a combo box with the KOD column of a local query.</summary>
        internal static void KodlariDoldur(ComboBox cmb, string sql)
        {
            SqlCeConnection baglanti = new SqlCeConnection(frmGiris.ConnectionString);
            try
            {
                baglanti.Open();
                SqlCeDataReader dr = new SqlCeCommand(sql, baglanti).ExecuteReader();
                cmb.Items.Clear();
                while (dr.Read())
                {
                    cmb.Items.Add(dr["KOD"].ToString());
                }
                dr.Close();
                baglanti.Close();
            }
            catch (SqlCeException ex)
            {
                baglanti.Close();
                new frmMessageBox(ex.Message).ShowDialog();
            }
            if (cmb.Items.Count > 0) cmb.SelectedIndex = 0;
        }

        /// <summary>
        /// Reads a stored receipt: the header with its farmer and TOPLAM totals, and one row in
        /// Lists for each MUSTAHSILDETAY line. Null when no header has this key.
        /// </summary>
        public static MustahsilDetayReportLine EvrakOku(string MASTERTAKIPGUID)
        {
            MustahsilDetayReportLine evrak = null;
            SqlCeConnection baglanti = new SqlCeConnection(frmGiris.ConnectionString);
            try
            {
                baglanti.Open();
                SqlCeCommand komut = new SqlCeCommand("SELECT MM.*,M.UNVAN,M.ADRES,M.IL,M.ILCE,M.VERGIDAIRESI,M.VERGINUMARASI,M.TELEFON FROM MUSTAHSILMASTER MM LEFT JOIN MUSTERILER M ON M.MUSTERIKODU=MM.MUSTERIKODU WHERE MM.TAKIPGUID=@TAKIPGUID", baglanti);
                komut.Parameters.AddWithValue("@TAKIPGUID", MASTERTAKIPGUID ?? "");
                SqlCeDataReader dr = komut.ExecuteReader();
                if (dr.Read())
                {
                    evrak = new MustahsilDetayReportLine
                    {
                        ID = Convert.ToInt32(dr["ID"]),
                        MUSTERIKODU = dr["MUSTERIKODU"].ToString(),
                        UNVAN = dr["UNVAN"].ToString(),
                        ADRES = dr["ADRES"].ToString(),
                        IL = dr["IL"].ToString(),
                        ILCE = dr["ILCE"].ToString(),
                        VD = dr["VERGIDAIRESI"].ToString(),
                        VN = dr["VERGINUMARASI"].ToString(),
                        TELEFON = dr["TELEFON"].ToString(),
                        BOLGEKODU = dr["BOLGEKODU"].ToString(),
                        TARIH = Convert.ToDateTime(dr["TARIH"]),
                        ZAMAN = Convert.ToDateTime(dr["ZAMAN"]),
                        MASTERTAKIPGUID = MASTERTAKIPGUID,
                        TOPLAMKASAADEDI = Convert.ToDouble(dr["KASAADEDI"]),
                        TOPLAMBRUTKG = Convert.ToDouble(dr["BRUTKG"]),
                        TOPLAMBDARA = Convert.ToDouble(dr["DARA"]),
                        TOPLAMFIRE = Convert.ToDouble(dr["FIRE"]),
                        TOPLAMNETKG = Convert.ToDouble(dr["NETKG"]),
                        TOPLAMNETTUTAR = Convert.ToDouble(dr["NETTUTAR"])
                    };
                }
                dr.Close();
                if (evrak != null)
                {
                    komut = new SqlCeCommand("SELECT D.*,S.STOKADI FROM MUSTAHSILDETAY D LEFT JOIN STOKLAR S ON S.STOKKODU=D.STOKKODU WHERE D.MASTERTAKIPGUID=@MASTERTAKIPGUID ORDER BY D.ID", baglanti);
                    komut.Parameters.AddWithValue("@MASTERTAKIPGUID", MASTERTAKIPGUID ?? "");
                    dr = komut.ExecuteReader();
                    while (dr.Read())
                    {
                        evrak.Lists.Add(new MustahsilDetayReportLine
                        {
                            ID = Convert.ToInt32(dr["ID"]),
                            STOKKODU = dr["STOKKODU"].ToString(),
                            STOKADI = dr["STOKADI"].ToString(),
                            KASAADEDI = Convert.ToDouble(dr["KASAADEDI"]),
                            BRUTKG = Convert.ToDouble(dr["BRUTKG"]),
                            DARA = Convert.ToDouble(dr["DARA"]),
                            FIRE = Convert.ToDouble(dr["FIRE"]),
                            NETKG = Convert.ToDouble(dr["NETKG"]),
                            FIYAT = Convert.ToDouble(dr["FIYAT"]),
                            NETTUTAR = Convert.ToDouble(dr["NETTUTAR"]),
                            ZAMAN = Convert.ToDateTime(dr["ZAMAN"]),
                            MASTERTAKIPGUID = MASTERTAKIPGUID,
                            TAKIPGUID = dr["TAKIPGUID"].ToString()
                        });
                    }
                    dr.Close();
                }
                baglanti.Close();
            }
            catch (SqlCeException ex)
            {
                baglanti.Close();
                new frmMessageBox(ex.Message).ShowDialog();
            }
            return evrak;
        }

        /// <summary>Shows the receipt's lines and totals, and hands back what it read.</summary>
        private MustahsilDetayReportLine EvrakGoster()
        {
            lvDetay.Items.Clear();
            lblToplam.Text = "";
            MustahsilDetayReportLine evrak = EvrakOku(masterTakipGuid);
            if (evrak == null) return null;
            lblUnvan.Text = evrak.UNVAN;
            foreach (MustahsilDetayReportLine satir in evrak.Lists)
            {
                ListViewItem lvi = lvDetay.Items.Add(satir.STOKKODU);
                lvi.SubItems.Add(satir.STOKADI);
                lvi.SubItems.Add(satir.KASAADEDI.ToString());
                lvi.SubItems.Add(satir.BRUTKG.ToString());
                lvi.SubItems.Add(satir.DARA.ToString());
                lvi.SubItems.Add(satir.NETKG.ToString());
                lvi.SubItems.Add(satir.FIYAT.ToString());
                lvi.SubItems.Add(satir.NETTUTAR.ToString());
            }
            lblToplam.Text = "KASA: " + evrak.TOPLAMKASAADEDI + "   BRÜT: " + evrak.TOPLAMBRUTKG + "   DARA: " + evrak.TOPLAMBDARA + "   NET: " + evrak.TOPLAMNETKG + "   TUTAR: " + evrak.TOPLAMNETTUTAR;
            return evrak;
        }

        private void BtnMusteriSec_Click(object sender, EventArgs e)
        {
            new frmRehberMusteriler(this, txtMusteriKodu).ShowDialog();
            lblUnvan.Text = MUSTERILER.MusteriUnvan(txtMusteriKodu.Text);
        }

        private void BtnKaydet_Click(object sender, EventArgs e)
        {
            int kasaAdedi;
            double brutKg, dara, fiyat;
            if (txtMusteriKodu.Text == "")
            {
                new frmMessageBox("Müstahsil seçiniz!").ShowDialog();
                return;
            }
            if (!int.TryParse(txtKasaAdedi.Text, out kasaAdedi) || !double.TryParse(txtBrutKg.Text, out brutKg)
                || !double.TryParse(txtDara.Text, out dara) || !double.TryParse(txtFiyat.Text, out fiyat))
            {
                new frmMessageBox("Kasa adedi, brüt, dara ve fiyat sayı olmalıdır!").ShowDialog();
                return;
            }
            double netKg = brutKg - dara;
            double netTutar = netKg * fiyat;
            DateTime tarih = dtpTarih.Value.Date;

            if (!DetayKaydet(cmbStok.Text, cmbBolge.Text, tarih, kasaAdedi, brutKg, dara, netKg, fiyat, netTutar))
            {
                new frmMessageBox("Satır kaydedilemedi!").ShowDialog();
                return;
            }
            if (!MUSTAHSILMASTER.MustahsilMasterKaydiVarmi(masterTakipGuid))
            {
                MUSTAHSILMASTER.MustahsilMasterKaydet(frmGiris.kullaniciKodu, frmGiris.sezonKodu, txtMusteriKodu.Text, cmbBolge.Text, tarih, 0, 0, 0, 0, 0, 0, 0, masterTakipGuid, DateTime.Now, 0, tarih);
            }
            MUSTAHSILMASTER.MustahsilMasterGuncelle(masterTakipGuid);
            txtKasaAdedi.Text = txtBrutKg.Text = txtDara.Text = "";
            EvrakGoster();
        }

        private bool DetayKaydet(string STOKKODU, string BOLGEKODU, DateTime TARIH, int KASAADEDI, double BRUTKG, double DARA, double NETKG, double FIYAT, double NETTUTAR)
        {
            bool sonuc = false;
            SqlCeConnection baglanti = new SqlCeConnection(frmGiris.ConnectionString);
            try
            {
                baglanti.Open();
                SqlCeCommand komut = new SqlCeCommand("INSERT INTO MUSTAHSILDETAY (STOKKODU,KULLANICIKODU,SEZONKODU,MUSTERIKODU,BOLGEKODU,TARIH,KASAADEDI,BRUTKG,DARA,FIRE,NETKG,FIYAT,NETTUTAR,ONAYLANDIMI,MASTERTAKIPGUID,TAKIPGUID,ZAMAN,VADETARIHI,TCKIMLIKNO,AKTARILDI) VALUES (@STOKKODU,@KULLANICIKODU,@SEZONKODU,@MUSTERIKODU,@BOLGEKODU,@TARIH,@KASAADEDI,@BRUTKG,@DARA,0,@NETKG,@FIYAT,@NETTUTAR,0,@MASTERTAKIPGUID,@TAKIPGUID,GETDATE(),@TARIH,@TCKIMLIKNO,0)", baglanti);
                komut.Parameters.AddWithValue("@STOKKODU", STOKKODU);
                komut.Parameters.AddWithValue("@KULLANICIKODU", frmGiris.kullaniciKodu);
                komut.Parameters.AddWithValue("@SEZONKODU", frmGiris.sezonKodu ?? "");
                komut.Parameters.AddWithValue("@MUSTERIKODU", txtMusteriKodu.Text);
                komut.Parameters.AddWithValue("@BOLGEKODU", BOLGEKODU);
                komut.Parameters.AddWithValue("@TARIH", TARIH);
                komut.Parameters.AddWithValue("@KASAADEDI", KASAADEDI);
                komut.Parameters.AddWithValue("@BRUTKG", BRUTKG);
                komut.Parameters.AddWithValue("@DARA", DARA);
                komut.Parameters.AddWithValue("@NETKG", NETKG);
                komut.Parameters.AddWithValue("@FIYAT", FIYAT);
                komut.Parameters.AddWithValue("@NETTUTAR", NETTUTAR);
                komut.Parameters.AddWithValue("@MASTERTAKIPGUID", masterTakipGuid);
                komut.Parameters.AddWithValue("@TAKIPGUID", Guid.NewGuid().ToString());
                komut.Parameters.AddWithValue("@TCKIMLIKNO", MUSTERILER.MusteriTCKIMLIKNUMARASI(txtMusteriKodu.Text));
                sonuc = komut.ExecuteNonQuery() > 0;
                baglanti.Close();
            }
            catch (SqlCeException)
            {
                baglanti.Close();
            }
            return sonuc;
        }

        private void BtnYeniEvrak_Click(object sender, EventArgs e)
        {
            masterTakipGuid = Guid.NewGuid().ToString();
            txtMusteriKodu.Text = lblUnvan.Text = "";
            EvrakGoster();
        }

        private void BtnEvrakListesi_Click(object sender, EventArgs e)
        {
            new frmEvrakListesi().ShowDialog();
        }

        private void BtnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private static T Yerlestir<T>(Control ebeveyn, T c, string ad, int x, int y, int en, int boy, string yazi = null) where T : Control
        {
            c.Name = ad;
            c.Location = new Point(x, y);
            c.Size = new Size(en, boy);
            if (yazi != null) c.Text = yazi;
            ebeveyn.Controls.Add(c);
            return c;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            string[] etiketler = { "MÜSTAHSİL :", "BÖLGE :", "ÜRÜN :", "TARİH :", "KASA ADEDİ :", "BRÜT KG :", "DARA KG :", "FİYAT :" };
            for (int i = 0; i < etiketler.Length; i++)
                Yerlestir(this, new Label { TextAlign = ContentAlignment.MiddleRight }, "label" + (i + 1), i < 4 ? 4 : 500, 12 + (i % 4) * 44, 130, 36, etiketler[i]);
            this.txtMusteriKodu = Yerlestir(this, new TextBox { ReadOnly = true }, "txtMusteriKodu", 140, 14, 160, 36);
            this.btnMusteriSec = Yerlestir(this, new Button { BackColor = Color.YellowGreen }, "btnMusteriSec", 304, 12, 60, 34, "...");
            this.lblUnvan = Yerlestir(this, new Label(), "lblUnvan", 368, 20, 130, 28);
            this.cmbBolge = Yerlestir(this, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cmbBolge", 140, 58, 220, 36);
            this.cmbStok = Yerlestir(this, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cmbStok", 140, 102, 220, 36);
            this.dtpTarih = Yerlestir(this, new DateTimePicker { Format = DateTimePickerFormat.Short }, "dtpTarih", 140, 146, 220, 36);
            this.txtKasaAdedi = Yerlestir(this, new TextBox(), "txtKasaAdedi", 636, 14, 160, 36);
            this.txtBrutKg = Yerlestir(this, new TextBox(), "txtBrutKg", 636, 58, 160, 36);
            this.txtDara = Yerlestir(this, new TextBox(), "txtDara", 636, 102, 160, 36);
            this.txtFiyat = Yerlestir(this, new TextBox(), "txtFiyat", 636, 146, 160, 36);
            this.btnKaydet = Yerlestir(this, new Button { BackColor = Color.YellowGreen }, "btnKaydet", 810, 12, 186, 78, "KAYDET");
            this.btnYeniEvrak = Yerlestir(this, new Button { BackColor = Color.YellowGreen }, "btnYeniEvrak", 810, 102, 186, 78, "YENİ EVRAK");
            this.lvDetay = Yerlestir(this, new ListView { View = View.Details, FullRowSelect = true, GridLines = true }, "lvDetay", 4, 192, 992, 300);
            this.lvDetay.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            foreach (string baslik in new[] { "Kodu", "Ürün", "Kasa", "Brüt", "Dara", "Net", "Fiyat", "Tutar" })
                this.lvDetay.Columns.Add(baslik, 120);
            this.lblToplam = Yerlestir(this, new Label { Anchor = AnchorStyles.Bottom | AnchorStyles.Left }, "lblToplam", 4, 500, 640, 56);
            this.btnEvrakListesi = Yerlestir(this, new Button { BackColor = Color.YellowGreen, Anchor = AnchorStyles.Bottom | AnchorStyles.Right }, "btnEvrakListesi", 656, 500, 170, 56, "EVRAK LİSTESİ");
            this.btnKapat = Yerlestir(this, new Button { BackColor = Color.Gold, Anchor = AnchorStyles.Bottom | AnchorStyles.Right }, "btnKapat", 836, 500, 160, 56, "KAPAT");
            this.btnMusteriSec.Click += new EventHandler(this.BtnMusteriSec_Click);
            this.btnKaydet.Click += new EventHandler(this.BtnKaydet_Click);
            this.btnYeniEvrak.Click += new EventHandler(this.BtnYeniEvrak_Click);
            this.btnEvrakListesi.Click += new EventHandler(this.BtnEvrakListesi_Click);
            this.btnKapat.Click += new EventHandler(this.BtnKapat_Click);
            this.ClientSize = new Size(1008, 566);
            this.Name = "frmMustahsil";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MÜSTAHSİL EVRAK GİRİŞİ";
            this.Load += new EventHandler(this.FrmMustahsil_Load);
            this.ResumeLayout(false);
        }
    }
}
