/*
 * Shows a maximized menu form whose buttons each open a modal dialog and dispose it once it
 * closes; "Zurück" closes the menu itself. When the form loads, Common.SetFormSize sizes it, and
 * InitTexte replaces some designer captions with text from the text classes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pocket.ACS.Radix;


namespace PocketWelvobex
{
	public class fMain2 : System.Windows.Forms.Form
 {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btClose;
		private System.Windows.Forms.Button btArtikelInfo;
		private System.Windows.Forms.Button btInventur;
		private System.Windows.Forms.Button btnPaketkorrekturbuchung;
		private System.Windows.Forms.Button btnEinbuchungZuschnitt;

		public fMain2()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose call, not when called from
			// a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btClose = new System.Windows.Forms.Button();
            this.btArtikelInfo = new System.Windows.Forms.Button();
            this.btInventur = new System.Windows.Forms.Button();
            this.btnPaketkorrekturbuchung = new System.Windows.Forms.Button();
            this.btnEinbuchungZuschnitt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.btClose.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btClose.Location = new System.Drawing.Point(3, 414);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(632, 38);
            this.btClose.TabIndex = 100;
            this.btClose.Text = "Zurück";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // btArtikelInfo
            // 
            this.btArtikelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btArtikelInfo.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btArtikelInfo.Location = new System.Drawing.Point(3, 39);
            this.btArtikelInfo.Name = "btArtikelInfo";
            this.btArtikelInfo.Size = new System.Drawing.Size(632, 30);
            this.btArtikelInfo.TabIndex = 1;
            this.btArtikelInfo.Text = "Artikel-Info";
            this.btArtikelInfo.Click += new System.EventHandler(this.btArtikelInfo_Click);
            // 
            // btInventur
            // 
            this.btInventur.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btInventur.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btInventur.Location = new System.Drawing.Point(3, 75);
            this.btInventur.Name = "btInventur";
            this.btInventur.Size = new System.Drawing.Size(632, 30);
            this.btInventur.TabIndex = 1;
            this.btInventur.Text = "Inventur";
            this.btInventur.Click += new System.EventHandler(this.btInventur_Click);
            // 
            // btnPaketkorrekturbuchung
            // 
            this.btnPaketkorrekturbuchung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPaketkorrekturbuchung.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnPaketkorrekturbuchung.Location = new System.Drawing.Point(3, 3);
            this.btnPaketkorrekturbuchung.Name = "btnPaketkorrekturbuchung";
            this.btnPaketkorrekturbuchung.Size = new System.Drawing.Size(632, 30);
            this.btnPaketkorrekturbuchung.TabIndex = 0;
            this.btnPaketkorrekturbuchung.Text = "Korrektur Paket";
            this.btnPaketkorrekturbuchung.Click += new System.EventHandler(this.btnPaketkorrekturbuchung_Click);
            // 
            // btnEinbuchungZuschnitt
            // 
            this.btnEinbuchungZuschnitt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEinbuchungZuschnitt.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnEinbuchungZuschnitt.Location = new System.Drawing.Point(3, 111);
            this.btnEinbuchungZuschnitt.Name = "btnEinbuchungZuschnitt";
            this.btnEinbuchungZuschnitt.Size = new System.Drawing.Size(632, 30);
            this.btnEinbuchungZuschnitt.TabIndex = 2;
            this.btnEinbuchungZuschnitt.Text = "Einbuchung Zuschnitt";
            this.btnEinbuchungZuschnitt.Click += new System.EventHandler(this.btnEinbuchungZuschnitt_Click);
            // 
            // fMain2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.ControlBox = false;
            this.Controls.Add(this.btnPaketkorrekturbuchung);
            this.Controls.Add(this.btInventur);
            this.Controls.Add(this.btArtikelInfo);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btnEinbuchungZuschnitt);
            this.Name = "fMain2";
            this.Text = "Menù";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fMain2_Load);
            this.ResumeLayout(false);

    }
		#endregion
		
		private void fMain2_Load(object sender, System.EventArgs e)
		{
			Pocket.ACS.Radix.Common.SetFormSize( this );
			// Only the title and three buttons get new captions here, so the package-correction
			// and cut-booking buttons keep their designer text.
			InitTexte();
		}
		
		private void btClose_Click(object sender, System.EventArgs e)
		{
			// The form has no control box, so this button is the only close control on the form.
			Close();
		}


		private void InitTexte()
		{
			this.Text = ACSText.Menu;

			this.btArtikelInfo.Text = PocketWelvobexTechnikText.ArtikelInfo;
			this.btInventur.Text = ACSText.Inventar;
			this.btClose.Text = PocketWelvobexTechnikText.Zurueck;
		}
	 
		
		private void btArtikelInfo_Click(object sender, System.EventArgs e)
		{
			// ShowDialog blocks until the dialog closes, and the dialog is disposed right after;
			// the other buttons follow the same pattern.
			fArtikelinfo oDialog = new fArtikelinfo("");
			oDialog.ShowDialog();
			oDialog.Dispose();
		}

        private void btnPaketkorrekturbuchung_Click(object sender, EventArgs e)
        {
            // Starts the correction dialog with two empty strings and zero as its arguments.
            fPaketkorrekturbuchung oDialog = new fPaketkorrekturbuchung("","",0);
            oDialog.ShowDialog();
            oDialog.Dispose();
        }

        


        private void btInventur_Click(object sender, System.EventArgs e)
        {
            fInventar oDialog = new fInventar();
            oDialog.ShowDialog();
            oDialog.Dispose();
        }


        private void btnEinbuchungZuschnitt_Click(object sender, EventArgs e)
        {
            fEinbuchungZuschnitt oDialog = new fEinbuchungZuschnitt();
            oDialog.ShowDialog();
            oDialog.Dispose();

        }
		
	}
}
