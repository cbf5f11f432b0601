using System;
using System.Drawing;
using System.Windows.Forms;

namespace MustahsilWin
{
    /// <summary>
    /// New farmer card. The code is asked from the web service; the farmer is stored locally as a
    /// new record (YENIKAYITMI 1) and its TC number is left in kaydedilenTcKimlikNumarasi.
    /// </summary>
    public class frmYeniMusteri : Form
    {
        /// <summary>
        /// Set only after a successful save and never cleared here, so callers can read the last
        /// saved number after this form closes.
        /// </summary>
        public static string kaydedilenTcKimlikNumarasi = "";

        private TextBox txtTcKimlikNo;
        private TextBox txtUnvan;
        private TextBox txtTelefon;
        private TextBox txtAdres;
        private TextBox txtIl;
        private TextBox txtIlce;
        private ComboBox cmbBolge;
        private Button btnKaydet;
        private Button btnKapat;

        public frmYeniMusteri()
        {
            InitializeComponent();
        }

        private void FrmYeniMusteri_Load(object sender, EventArgs e)
        {
            // The box is a DropDownList, so cmbBolge.Text stays empty until a region is picked,
            // and an empty region is saved as empty.
            frmMustahsil.KodlariDoldur(cmbBolge, "SELECT BOLGEKODU AS KOD FROM BOLGELER ORDER BY BOLGEKODU");
        }

        private void BtnKaydet_Click(object sender, EventArgs e)
        {
            if (txtTcKimlikNo.Text == "" || txtUnvan.Text == "")
            {
                new frmMessageBox("TC kimlik numarası ve adı soyadı boş olamaz!").ShowDialog();
                return;
            }
            try
            {
                string musteriKodu = MustahsilOP.ws.YeniMusteriKoduVer(frmGiris.appSifre);
                if (MUSTERILER.Kaydet(musteriKodu, txtUnvan.Text, txtAdres.Text, txtIl.Text, txtIlce.Text, "", "", txtTcKimlikNo.Text, txtTelefon.Text, cmbBolge.Text, 1, DateTime.Now, DateTime.Now, "", "", "", "", 0, "", ""))
                {
                    kaydedilenTcKimlikNumarasi = txtTcKimlikNo.Text;
                    // The form closes only on success; after a failure the entries stay for
                    // another try.
                    Close();
                }
                else
                {
                    new frmMessageBox("Müstahsil kaydedilemedi!").ShowDialog();
                }
            }
            catch (Exception ex)
            {
                new frmMessageBox("Web servisinden müstahsil kodu alınamadı!\n" + ex.Message).ShowDialog();
            }
        }

        private void BtnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            string[] etiketler = { "TC KİMLİK NO :", "ADI SOYADI :", "TELEFON :", "ADRES :", "İL :", "İLÇE :", "BÖLGE :" };
            Control[] kutular =
            {
                this.txtTcKimlikNo = new TextBox { Name = "txtTcKimlikNo" },
                this.txtUnvan = new TextBox { Name = "txtUnvan" },
                this.txtTelefon = new TextBox { Name = "txtTelefon" },
                this.txtAdres = new TextBox { Name = "txtAdres" },
                this.txtIl = new TextBox { Name = "txtIl" },
                this.txtIlce = new TextBox { Name = "txtIlce" },
                this.cmbBolge = new ComboBox { Name = "cmbBolge", DropDownStyle = ComboBoxStyle.DropDownList }
            };
            for (int i = 0; i < kutular.Length; i++)
            {
                this.Controls.Add(new Label { Name = "label" + (i + 1), Text = etiketler[i], Location = new Point(8, 14 + i * 44), Size = new Size(160, 36), TextAlign = ContentAlignment.MiddleRight });
                kutular[i].Location = new Point(176, 14 + i * 44);
                kutular[i].Size = new Size(380, 36);
                kutular[i].TabIndex = i;
                this.Controls.Add(kutular[i]);
            }
            this.btnKaydet = new Button { Name = "btnKaydet", Text = "KAYDET", BackColor = Color.YellowGreen, Location = new Point(176, 330), Size = new Size(185, 64), TabIndex = 7 };
            this.btnKapat = new Button { Name = "btnKapat", Text = "KAPAT", BackColor = Color.Gold, Location = new Point(371, 330), Size = new Size(185, 64), TabIndex = 8 };
            this.btnKaydet.Click += new EventHandler(this.BtnKaydet_Click);
            this.btnKapat.Click += new EventHandler(this.BtnKapat_Click);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.btnKapat);
            this.ClientSize = new Size(580, 410);
            this.Name = "frmYeniMusteri";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "YENİ MÜSTAHSİL";
            this.Load += new EventHandler(this.FrmYeniMusteri_Load);
            this.ResumeLayout(false);
        }
    }
}
