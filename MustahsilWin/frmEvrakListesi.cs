/*
 * Lists records from MUSTERILER joined to MUSTAHSILMASTER for a chosen date range, then lets the
 * user open one of them in frmMustahsil. The Listele button runs the query, fills lvListe and
 * writes five column totals onto the footer buttons. Clicking a row stores its first-column value
 * in secilenSatirID and reveals the detail button. The detail button passes that value to
 * frmMustahsil through its static members and shows that form as a dialog.
 */
using System;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Windows.Forms;

namespace MustahsilWin
{
	public partial class frmEvrakListesi : Form
	{
		public frmEvrakListesi()
		{
			this.InitializeComponent();
		}

		private void BtnListele_Click(object sender, EventArgs e)
		{
			this.Listele(this.dtpBaslangic.Value, this.dtpBitis.Value);
		}

		private void Listele(DateTime BaslangicTarihi, DateTime BitisTarihi)
		{
			// The range runs from midnight of the start day to 23:59:00 of the end day, so the
			// time parts of both pickers are ignored.
			string baslangic = string.Format("{0:yyyy-MM-dd 00:00:00}", BaslangicTarihi);
			string bitis = string.Format("{0:yyyy-MM-dd 23:59:00}", BitisTarihi);
			string tarihKosulu = " AND MM.TARIH BETWEEN @baslangic AND @bitis";
			// FIYAT is derived per row as NETTUTAR/NETKG, e.g. 500 over 250 kg gives 2. Rows come
			// newest first by ZAMAN.
			string cmdText = "SELECT M.UNVAN,M.TCKIMLIKNUMARASI,M.YENIKAYITMI,MM.*,(MM.NETTUTAR/MM.NETKG) AS FIYAT " + " FROM MUSTERILER M,MUSTAHSILMASTER MM WHERE M.MUSTERIKODU=MM.MUSTERIKODU " + tarihKosulu + " order by MM.ZAMAN DESC";
			SqlCeConnection sqlCeConnection = new SqlCeConnection(frmGiris.ConnectionString);
			try
			{
				sqlCeConnection.Open();
				SqlCeCommand sqlCeCommand = new SqlCeCommand(cmdText, sqlCeConnection);
				sqlCeCommand.Parameters.AddWithValue("@baslangic", baslangic);
				sqlCeCommand.Parameters.AddWithValue("@bitis", bitis);
				SqlCeDataReader sqlCeDataReader = sqlCeCommand.ExecuteReader();
				// The list is cleared only after the query has run, so if opening or executing
				// throws, the previous rows stay on screen.
				this.lvListe.Items.Clear();
				double toplamKasaAdedi = 0.0;
				double toplamBrutKG = 0.0;
				double toplamDara = 0.0;
				double toplamNetKG = 0.0;
				double toplamNetTutar = 0.0;
				while (sqlCeDataReader.Read())
				{
					// The item text is TAKIPGUID, which LvListe_Click reads back as the row key.
					ListViewItem listViewItem = this.lvListe.Items.Add(sqlCeDataReader["TAKIPGUID"].ToString());
					listViewItem.SubItems.Add(sqlCeDataReader["TCKIMLIKNUMARASI"].ToString());
					listViewItem.SubItems.Add(sqlCeDataReader["UNVAN"].ToString());
					listViewItem.SubItems.Add(sqlCeDataReader["BOLGEKODU"].ToString());
					listViewItem.SubItems.Add(sqlCeDataReader["KASAADEDI"].ToString());
					listViewItem.SubItems.Add(sqlCeDataReader["BRUTKG"].ToString());
					listViewItem.SubItems.Add(sqlCeDataReader["DARA"].ToString());
					listViewItem.SubItems.Add(sqlCeDataReader["NETKG"].ToString());
					listViewItem.SubItems.Add(sqlCeDataReader["FIYAT"].ToString());
					listViewItem.SubItems.Add(sqlCeDataReader["NETTUTAR"].ToString());
					if (sqlCeDataReader["YENIKAYITMI"].ToString() == "1")
					{
						listViewItem.SubItems.Add("EVET");
					}
					else
					{
						listViewItem.SubItems.Add("HAYIR");
					}
					// Totals parse each value's text with the culture named in
					// frmGiris.isletimSistemiDili. A parse error jumps to the catch, leaving the
					// rows added so far and the old footer texts.
					toplamKasaAdedi += double.Parse(sqlCeDataReader["KASAADEDI"].ToString(), new CultureInfo(frmGiris.isletimSistemiDili));
					toplamBrutKG += double.Parse(sqlCeDataReader["BRUTKG"].ToString(), new CultureInfo(frmGiris.isletimSistemiDili));
					toplamDara += double.Parse(sqlCeDataReader["DARA"].ToString(), new CultureInfo(frmGiris.isletimSistemiDili));
					toplamNetKG += double.Parse(sqlCeDataReader["NETKG"].ToString(), new CultureInfo(frmGiris.isletimSistemiDili));
					toplamNetTutar += double.Parse(sqlCeDataReader["NETTUTAR"].ToString(), new CultureInfo(frmGiris.isletimSistemiDili));
				}
				sqlCeDataReader.Close();
				sqlCeConnection.Close();
				this.btnToplamKasaAdedi.Text = "TOPLAM KASA ADEDI :" + toplamKasaAdedi.ToString();
				this.btnBrutKG.Text = "BRUT KG : " + toplamBrutKG.ToString();
				this.btnDara.Text = "DARA KG :" + toplamDara.ToString();
				this.btnNetKG.Text = "NET KG :" + toplamNetKG.ToString();
				this.btnNetTutar.Text = toplamNetTutar.ToString();
			}
			catch (Exception ex)
			{
				sqlCeConnection.Close();
				new frmMessageBox(ex.Message).ShowDialog();
			}
		}

		private void LvListe_Click(object sender, EventArgs e)
		{
			string secilenSatirID = "";
			for (int i = 0; i < this.lvListe.Items.Count; i++)
			{
				if (this.lvListe.Items[i].Selected)
				{
					// Every item is checked, so when several are selected, the last one wins. An
					// empty key leaves the earlier selection and button state unchanged.
					secilenSatirID = this.lvListe.Items[i].SubItems[0].Text;
					if (secilenSatirID != "")
					{
						this.secilenSatirID = secilenSatirID;
						this.btnEvrakDetay.Visible = true;
					}
				}
			}
		}

		private void BtnEvrakDetay_Click(object sender, EventArgs e)
		{
			if (this.secilenSatirID != "")
			{
				// The view flag and key are set on frmMustahsil before the new instance is created
				// and shown.
				frmMustahsil.EVRAKGORUNTULE = true;
				frmMustahsil.GELENMASTERTAKIPGUID = this.secilenSatirID;
				new frmMustahsil().ShowDialog();
			}
		}

		private void FrmEvrakListesi_Load(object sender, EventArgs e)
		{
		}

		private void BtnKapat_Click(object sender, EventArgs e)
		{
			base.Close();
		}
	}
}
