namespace PocketWelvobex
{
    partial class fEingabenLaenge
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.btWeiter = new System.Windows.Forms.Button();
            this.edLaenge = new System.Windows.Forms.TextBox();
            this.laArtikel = new System.Windows.Forms.Label();
            this.btAbbrechen = new System.Windows.Forms.Button();
            this.edInfo = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btWeiter
            // 
            this.btWeiter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btWeiter.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btWeiter.Location = new System.Drawing.Point(4, 424);
            this.btWeiter.Name = "btWeiter";
            this.btWeiter.Size = new System.Drawing.Size(106, 28);
            this.btWeiter.TabIndex = 93;
            this.btWeiter.Text = "Weiter";
            this.btWeiter.Click += new System.EventHandler(this.btWeiter_Click);
            // 
            // edLaenge
            // 
            this.edLaenge.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.edLaenge.Location = new System.Drawing.Point(83, 9);
            this.edLaenge.Name = "edLaenge";
            this.edLaenge.Size = new System.Drawing.Size(549, 23);
            this.edLaenge.TabIndex = 92;
            this.edLaenge.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edLaenge_KeyPress);
            // 
            // laArtikel
            // 
            this.laArtikel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.laArtikel.Location = new System.Drawing.Point(4, 11);
            this.laArtikel.Name = "laArtikel";
            this.laArtikel.Size = new System.Drawing.Size(68, 18);
            this.laArtikel.Text = "Länge in CM";
            // 
            // btAbbrechen
            // 
            this.btAbbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAbbrechen.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btAbbrechen.Location = new System.Drawing.Point(115, 424);
            this.btAbbrechen.Name = "btAbbrechen";
            this.btAbbrechen.Size = new System.Drawing.Size(517, 28);
            this.btAbbrechen.TabIndex = 101;
            this.btAbbrechen.Text = "Abbrechen";
            this.btAbbrechen.Click += new System.EventHandler(this.btAbbrechen_Click);
            // 
            // edInfo
            // 
            this.edInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.edInfo.BackColor = System.Drawing.SystemColors.Info;
            this.edInfo.Location = new System.Drawing.Point(4, 38);
            this.edInfo.Multiline = true;
            this.edInfo.Name = "edInfo";
            this.edInfo.ReadOnly = true;
            this.edInfo.Size = new System.Drawing.Size(628, 380);
            this.edInfo.TabIndex = 103;
            // 
            // fEingabenLaenge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.edInfo);
            this.Controls.Add(this.btAbbrechen);
            this.Controls.Add(this.btWeiter);
            this.Controls.Add(this.edLaenge);
            this.Controls.Add(this.laArtikel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fEingabenLaenge";
            this.Text = "Eingaben Länge";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fEingabenLaenge_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
