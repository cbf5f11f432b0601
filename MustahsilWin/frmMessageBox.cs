using System;
using System.Drawing;
using System.Windows.Forms;

namespace MustahsilWin
{
    /// <summary>
    /// Modal message window. The answer is left in the static GELENCEVAP: "OK" for the OK button,
    /// "VAZGEC" for the other one, "" when the window is closed otherwise.
    /// </summary>
    public class frmMessageBox : Form
    {
        public static string GELENCEVAP = "";
        private Label lblMesaj;
        private Button btnOK;
        private Button btnVazgec;

        public frmMessageBox(string mesaj)
        {
            InitializeComponent();
            lblMesaj.Text = mesaj;
            GELENCEVAP = "";
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            GELENCEVAP = "OK";
            Close();
        }

        private void BtnVazgec_Click(object sender, EventArgs e)
        {
            GELENCEVAP = "VAZGEC";
            Close();
        }

        private void InitializeComponent()
        {
            this.lblMesaj = new Label();
            this.btnOK = new Button();
            this.btnVazgec = new Button();
            this.SuspendLayout();
            this.lblMesaj.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            this.lblMesaj.Location = new Point(12, 12);
            this.lblMesaj.Name = "lblMesaj";
            this.lblMesaj.Size = new Size(576, 160);
            this.lblMesaj.TextAlign = ContentAlignment.MiddleCenter;
            this.btnOK.BackColor = Color.YellowGreen;
            this.btnOK.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            this.btnOK.Location = new Point(120, 184);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(170, 70);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.BtnOK_Click);
            this.btnVazgec.BackColor = Color.Gold;
            this.btnVazgec.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            this.btnVazgec.Location = new Point(310, 184);
            this.btnVazgec.Name = "btnVazgec";
            this.btnVazgec.Size = new Size(170, 70);
            this.btnVazgec.Text = "VAZGEÇ";
            this.btnVazgec.Click += new EventHandler(this.BtnVazgec_Click);
            this.ClientSize = new Size(600, 270);
            this.Controls.Add(this.lblMesaj);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnVazgec);
            this.AcceptButton = this.btnOK;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmMessageBox";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "...:::Bilgi:::...";
            this.ResumeLayout(false);
        }
    }
}
