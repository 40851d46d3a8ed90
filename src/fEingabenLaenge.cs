/*
 * Asks the user for a length in centimetres in a modal dialog that shows an explanatory text.
 * OpenLaengeneingabe opens the form and reads back laenge afterwards; the Weiter button and the
 * Enter key both validate through IsLaengeOK, which sets laenge and closes the dialog with OK only
 * when the text is empty or parses as a number.
 */
using System;
using System.Windows.Forms;

namespace PocketWelvobex
{
    public partial class fEingabenLaenge : Form
    {
        public double laenge = 0;

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Button btWeiter;
        private System.Windows.Forms.TextBox edLaenge;
        private System.Windows.Forms.Label laArtikel;
        private System.Windows.Forms.Button btAbbrechen;
        public TextBox edInfo;

        public static DialogResult OpenLaengeneingabe(string infoText, out double laenge)
        {
            using (fEingabenLaenge frm = new fEingabenLaenge())
            {
                frm.edInfo.Text = infoText;
                DialogResult res = frm.ShowDialog();
                // Read before the using block disposes the form; on Cancel this is 0, since laenge
                // keeps a parsed value only when OK closes the dialog.
                laenge = frm.laenge;
                return res;
            }
        }

        public fEingabenLaenge()
        {
            InitializeComponent();
        }

        private void btWeiter_Click(object sender, EventArgs e)
        {
            if (IsLaengeOK())
                this.DialogResult = DialogResult.OK;
        }

        private void btAbbrechen_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void edLaenge_KeyPress(object sender, KeyPressEventArgs e)
        {
            // (char)13 is Enter, so pressing it in the box acts like Weiter.
            if (e.KeyChar == (char)13 && IsLaengeOK())
                this.DialogResult = DialogResult.OK;
        }

        #region Private methods
        private bool IsLaengeOK()
        {
            // Reset so that a failed parse leaves 0 rather than an earlier value.
            laenge  = 0; // as default

            string strLen = edLaenge.Text;

            // user is allowed to enter  no Lenge at all
            if (!string.IsNullOrEmpty(strLen))
            {
                try
                {
                    // Parsed with the current culture's number format.
                    laenge = double.Parse(strLen);
                }
                catch
                {
                    MessageBox.Show("Eingegebener Wert ist keine gültige Zahl", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }
        #endregion

        private void fEingabenLaenge_Load(object sender, EventArgs e)
        {
            edLaenge.Focus();
        }
    }
}
