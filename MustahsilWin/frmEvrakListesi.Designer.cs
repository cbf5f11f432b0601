namespace MustahsilWin
{
	public partial class frmEvrakListesi : System.Windows.Forms.Form
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnKapat = new System.Windows.Forms.Button();
			this.btnEvrakDetay = new System.Windows.Forms.Button();
			this.lvListe = new System.Windows.Forms.ListView();
			this.columnHeaderID = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTCKimlik = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderUnvan = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderBolge = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderKasaAdedi = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderBrut = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDara = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderNet = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFiyat = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderNetTutar = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderYeniMusterimi = new System.Windows.Forms.ColumnHeader();
			this.btnNetTutar = new System.Windows.Forms.Button();
			this.btnNetKG = new System.Windows.Forms.Button();
			this.btnDara = new System.Windows.Forms.Button();
			this.btnBrutKG = new System.Windows.Forms.Button();
			this.btnToplamKasaAdedi = new System.Windows.Forms.Button();
			this.btnListele = new System.Windows.Forms.Button();
			this.dtpBitis = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.dtpBaslangic = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			base.SuspendLayout();
			this.panel1.BackColor = System.Drawing.Color.CornflowerBlue;
			this.panel1.Controls.Add(this.btnKapat);
			this.panel1.Controls.Add(this.btnEvrakDetay);
			this.panel1.Controls.Add(this.lvListe);
			this.panel1.Controls.Add(this.btnNetTutar);
			this.panel1.Controls.Add(this.btnNetKG);
			this.panel1.Controls.Add(this.btnDara);
			this.panel1.Controls.Add(this.btnBrutKG);
			this.panel1.Controls.Add(this.btnToplamKasaAdedi);
			this.panel1.Controls.Add(this.btnListele);
			this.panel1.Controls.Add(this.dtpBitis);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.dtpBaslangic);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1008, 576);
			this.panel1.TabIndex = 0;
			this.btnKapat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnKapat.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
			this.btnKapat.ForeColor = System.Drawing.Color.White;
			this.btnKapat.Location = new System.Drawing.Point(781, 54);
			this.btnKapat.Name = "btnKapat";
			this.btnKapat.Size = new System.Drawing.Size(215, 38);
			this.btnKapat.TabIndex = 39;
			this.btnKapat.Text = "KAPAT";
			this.btnKapat.UseVisualStyleBackColor = true;
			this.btnKapat.Click += new System.EventHandler(this.BtnKapat_Click);
			this.btnEvrakDetay.BackColor = System.Drawing.Color.Gold;
			this.btnEvrakDetay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
			this.btnEvrakDetay.Location = new System.Drawing.Point(781, 7);
			this.btnEvrakDetay.Name = "btnEvrakDetay";
			this.btnEvrakDetay.Size = new System.Drawing.Size(215, 39);
			this.btnEvrakDetay.TabIndex = 38;
			this.btnEvrakDetay.Text = "EVRAK DETAY";
			this.btnEvrakDetay.UseVisualStyleBackColor = false;
			this.btnEvrakDetay.Visible = false;
			this.btnEvrakDetay.Click += new System.EventHandler(this.BtnEvrakDetay_Click);
			this.lvListe.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lvListe.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
			{
				this.columnHeaderID,
				this.columnHeaderTCKimlik,
				this.columnHeaderUnvan,
				this.columnHeaderBolge,
				this.columnHeaderKasaAdedi,
				this.columnHeaderBrut,
				this.columnHeaderDara,
				this.columnHeaderNet,
				this.columnHeaderFiyat,
				this.columnHeaderNetTutar,
				this.columnHeaderYeniMusterimi
			});
			this.lvListe.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
			this.lvListe.FullRowSelect = true;
			this.lvListe.GridLines = true;
			this.lvListe.HideSelection = false;
			this.lvListe.Location = new System.Drawing.Point(3, 98);
			this.lvListe.Name = "lvListe";
			this.lvListe.Size = new System.Drawing.Size(993, 420);
			this.lvListe.TabIndex = 37;
			this.lvListe.TabStop = false;
			this.lvListe.UseCompatibleStateImageBehavior = false;
			this.lvListe.View = System.Windows.Forms.View.Details;
			this.lvListe.Click += new System.EventHandler(this.LvListe_Click);
			this.columnHeaderID.Text = "ID";
			this.columnHeaderID.Width = 10;
			this.columnHeaderTCKimlik.Text = "TCKN";
			this.columnHeaderTCKimlik.Width = 118;
			this.columnHeaderUnvan.Text = "Ad Soyad";
			this.columnHeaderUnvan.Width = 154;
			this.columnHeaderBolge.Text = "Bölge";
			this.columnHeaderBolge.Width = 99;
			this.columnHeaderKasaAdedi.Text = "Kasa";
			this.columnHeaderKasaAdedi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderKasaAdedi.Width = 63;
			this.columnHeaderBrut.Text = "Brüt";
			this.columnHeaderBrut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderBrut.Width = 92;
			this.columnHeaderDara.Text = "Dara";
			this.columnHeaderDara.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderDara.Width = 88;
			this.columnHeaderNet.Text = "Net";
			this.columnHeaderNet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderNet.Width = 81;
			this.columnHeaderFiyat.Text = "Fiyat";
			this.columnHeaderFiyat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderFiyat.Width = 56;
			this.columnHeaderNetTutar.Text = "Tutar";
			this.columnHeaderNetTutar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderNetTutar.Width = 84;
			this.columnHeaderYeniMusterimi.Text = "Yeni Müşterimi";
			this.columnHeaderYeniMusterimi.Width = 132;
			this.btnNetTutar.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnNetTutar.BackColor = System.Drawing.Color.Orange;
			this.btnNetTutar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnNetTutar.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
			this.btnNetTutar.Location = new System.Drawing.Point(814, 524);
			this.btnNetTutar.Name = "btnNetTutar";
			this.btnNetTutar.Size = new System.Drawing.Size(185, 40);
			this.btnNetTutar.TabIndex = 36;
			this.btnNetTutar.Text = "0";
			this.btnNetTutar.UseVisualStyleBackColor = false;
			this.btnNetKG.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnNetKG.BackColor = System.Drawing.Color.Orange;
			this.btnNetKG.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnNetKG.Location = new System.Drawing.Point(623, 524);
			this.btnNetKG.Name = "btnNetKG";
			this.btnNetKG.Size = new System.Drawing.Size(185, 40);
			this.btnNetKG.TabIndex = 35;
			this.btnNetKG.TabStop = false;
			this.btnNetKG.Text = "NET KG: 0";
			this.btnNetKG.UseVisualStyleBackColor = false;
			this.btnDara.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnDara.BackColor = System.Drawing.Color.Gold;
			this.btnDara.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDara.Location = new System.Drawing.Point(388, 524);
			this.btnDara.Name = "btnDara";
			this.btnDara.Size = new System.Drawing.Size(185, 40);
			this.btnDara.TabIndex = 34;
			this.btnDara.TabStop = false;
			this.btnDara.Text = "DARA KG: 0";
			this.btnDara.UseVisualStyleBackColor = false;
			this.btnBrutKG.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnBrutKG.BackColor = System.Drawing.Color.Gold;
			this.btnBrutKG.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBrutKG.Location = new System.Drawing.Point(197, 524);
			this.btnBrutKG.Name = "btnBrutKG";
			this.btnBrutKG.Size = new System.Drawing.Size(185, 40);
			this.btnBrutKG.TabIndex = 33;
			this.btnBrutKG.TabStop = false;
			this.btnBrutKG.Text = "BRUT KG: 0";
			this.btnBrutKG.UseVisualStyleBackColor = false;
			this.btnToplamKasaAdedi.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnToplamKasaAdedi.BackColor = System.Drawing.Color.Gold;
			this.btnToplamKasaAdedi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnToplamKasaAdedi.Location = new System.Drawing.Point(6, 524);
			this.btnToplamKasaAdedi.Name = "btnToplamKasaAdedi";
			this.btnToplamKasaAdedi.Size = new System.Drawing.Size(185, 40);
			this.btnToplamKasaAdedi.TabIndex = 32;
			this.btnToplamKasaAdedi.TabStop = false;
			this.btnToplamKasaAdedi.Text = "TOPLAM KASA ADEDI:0";
			this.btnToplamKasaAdedi.UseVisualStyleBackColor = false;
			this.btnListele.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnListele.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
			this.btnListele.ForeColor = System.Drawing.Color.White;
			this.btnListele.Location = new System.Drawing.Point(588, 9);
			this.btnListele.Name = "btnListele";
			this.btnListele.Size = new System.Drawing.Size(187, 38);
			this.btnListele.TabIndex = 4;
			this.btnListele.Text = "Listele";
			this.btnListele.UseVisualStyleBackColor = true;
			this.btnListele.Click += new System.EventHandler(this.BtnListele_Click);
			this.dtpBitis.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
			this.dtpBitis.Location = new System.Drawing.Point(147, 54);
			this.dtpBitis.Name = "dtpBitis";
			this.dtpBitis.Size = new System.Drawing.Size(435, 38);
			this.dtpBitis.TabIndex = 3;
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(12, 63);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Bitis Tarihi :";
			this.dtpBaslangic.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
			this.dtpBaslangic.Location = new System.Drawing.Point(147, 9);
			this.dtpBaslangic.Name = "dtpBaslangic";
			this.dtpBaslangic.Size = new System.Drawing.Size(435, 38);
			this.dtpBaslangic.TabIndex = 1;
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(12, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(129, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Başlangıç Tarihi :";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(1008, 576);
			base.Controls.Add(this.panel1);
			base.Name = "frmEvrakListesi";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = " Evrak Listesi";
			base.Load += new System.EventHandler(this.FrmEvrakListesi_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			base.ResumeLayout(false);
		}

		private string secilenSatirID = "";

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Panel panel1;

		private System.Windows.Forms.Button btnListele;

		private System.Windows.Forms.DateTimePicker dtpBitis;

		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.DateTimePicker dtpBaslangic;

		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.Button btnNetTutar;

		private System.Windows.Forms.Button btnNetKG;

		private System.Windows.Forms.Button btnDara;

		private System.Windows.Forms.Button btnBrutKG;

		private System.Windows.Forms.Button btnToplamKasaAdedi;

		private System.Windows.Forms.ListView lvListe;

		private System.Windows.Forms.ColumnHeader columnHeaderID;

		private System.Windows.Forms.ColumnHeader columnHeaderTCKimlik;

		private System.Windows.Forms.ColumnHeader columnHeaderUnvan;

		private System.Windows.Forms.ColumnHeader columnHeaderBolge;

		private System.Windows.Forms.ColumnHeader columnHeaderKasaAdedi;

		private System.Windows.Forms.ColumnHeader columnHeaderBrut;

		private System.Windows.Forms.ColumnHeader columnHeaderDara;

		private System.Windows.Forms.ColumnHeader columnHeaderNet;

		private System.Windows.Forms.ColumnHeader columnHeaderFiyat;

		private System.Windows.Forms.ColumnHeader columnHeaderNetTutar;

		private System.Windows.Forms.Button btnEvrakDetay;

		private System.Windows.Forms.ColumnHeader columnHeaderYeniMusterimi;

		private System.Windows.Forms.Button btnKapat;
	}
}
