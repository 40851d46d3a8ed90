namespace PocketWelvobex
{
    // ReSharper disable once RedundantNameQualifier
    partial class fInventar : global::System.Windows.Forms.Form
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.edDatum = new System.Windows.Forms.DateTimePicker();
            this.laDatum = new System.Windows.Forms.Label();
            this.edInventarkode = new System.Windows.Forms.TextBox();
            this.laKode = new System.Windows.Forms.Label();
            this.btSpeichern = new System.Windows.Forms.Button();
            this.laMenge = new System.Windows.Forms.Label();
            this.edArtikel = new System.Windows.Forms.TextBox();
            this.laArtikel = new System.Windows.Forms.Label();
            this.btAbbrechen = new System.Windows.Forms.Button();
            this.laInfo = new System.Windows.Forms.TextBox();
            this.edMenge = new System.Windows.Forms.TextBox();
            this.edInventarkodes = new System.Windows.Forms.ComboBox();
            this.edInhalt = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // edDatum
            // 
            this.edDatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.edDatum.Location = new System.Drawing.Point(70, 30);
            this.edDatum.Name = "edDatum";
            this.edDatum.Size = new System.Drawing.Size(108, 24);
            this.edDatum.TabIndex = 20;
            this.edDatum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edDatum_KeyPress);
            // 
            // laDatum
            // 
            this.laDatum.Location = new System.Drawing.Point(3, 33);
            this.laDatum.Name = "laDatum";
            this.laDatum.Size = new System.Drawing.Size(60, 18);
            this.laDatum.Text = "Datum";
            // 
            // edInventarkode
            // 
            this.edInventarkode.Location = new System.Drawing.Point(70, 3);
            this.edInventarkode.Name = "edInventarkode";
            this.edInventarkode.Size = new System.Drawing.Size(69, 23);
            this.edInventarkode.TabIndex = 10;
            this.edInventarkode.GotFocus += new System.EventHandler(this.edTextbox_GotFocus);
            this.edInventarkode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edInventarkode_KeyPress);
            // 
            // laKode
            // 
            this.laKode.Location = new System.Drawing.Point(3, 6);
            this.laKode.Name = "laKode";
            this.laKode.Size = new System.Drawing.Size(60, 18);
            this.laKode.Text = "Kode";
            // 
            // btSpeichern
            // 
            this.btSpeichern.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btSpeichern.Location = new System.Drawing.Point(3, 388);
            this.btSpeichern.Name = "btSpeichern";
            this.btSpeichern.Size = new System.Drawing.Size(130, 38);
            this.btSpeichern.TabIndex = 80;
            this.btSpeichern.Text = "Speichern";
            this.btSpeichern.Click += new System.EventHandler(this.btSpeichern_Click);
            // 
            // laMenge
            // 
            this.laMenge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom)));
            this.laMenge.Location = new System.Drawing.Point(3, 362);
            this.laMenge.Name = "laMenge";
            this.laMenge.Size = new System.Drawing.Size(60, 18);
            this.laMenge.Text = "Menge";
            // 
            // edArtikel
            // 
            this.edArtikel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.edArtikel.Location = new System.Drawing.Point(70, 58);
            this.edArtikel.Name = "edArtikel";
            this.edArtikel.Size = new System.Drawing.Size(563, 23);
            this.edArtikel.TabIndex = 30;
            this.edArtikel.GotFocus += new System.EventHandler(this.edTextbox_GotFocus);
            this.edArtikel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edArtikel_KeyPress);
            // 
            // laArtikel
            // 
            this.laArtikel.Location = new System.Drawing.Point(3, 61);
            this.laArtikel.Name = "laArtikel";
            this.laArtikel.Size = new System.Drawing.Size(60, 18);
            this.laArtikel.Text = "Artik./SN";
            // 
            // btAbbrechen
            // 
            this.btAbbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btAbbrechen.Location = new System.Drawing.Point(140, 388);
            this.btAbbrechen.Name = "btAbbrechen";
            this.btAbbrechen.Size = new System.Drawing.Size(495, 38);
            this.btAbbrechen.TabIndex = 90;
            this.btAbbrechen.Text = "Abbrechen";
            this.btAbbrechen.Click += new System.EventHandler(this.btAbbrechen_Click);
            // 
            // laInfo
            // 
            this.laInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Bottom)));
            this.laInfo.BackColor = System.Drawing.SystemColors.Info;
            this.laInfo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.laInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.laInfo.Location = new System.Drawing.Point(3, 432);
            this.laInfo.Name = "laInfo";
            this.laInfo.ReadOnly = true;
            this.laInfo.Size = new System.Drawing.Size(632, 19);
            this.laInfo.TabIndex = 100;
            this.laInfo.TabStop = false;
            // 
            // edMenge
            // 
            this.edMenge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom)));
            this.edMenge.Location = new System.Drawing.Point(70, 359);
            this.edMenge.Name = "edMenge";
            this.edMenge.Size = new System.Drawing.Size(69, 23);
            this.edMenge.TabIndex = 60;
            this.edMenge.GotFocus += new System.EventHandler(this.edTextbox_GotFocus);
            this.edMenge.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edMenge_KeyPress);
            // 
            // edInventarkodes
            // 
            this.edInventarkodes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.edInventarkodes.Location = new System.Drawing.Point(145, 3);
            this.edInventarkodes.Name = "edInventarkodes";
            this.edInventarkodes.Size = new System.Drawing.Size(488, 23);
            this.edInventarkodes.TabIndex = 15;
            this.edInventarkodes.TabStop = false;
            this.edInventarkodes.SelectedIndexChanged += new System.EventHandler(this.edInventarkodes_SelectedIndexChanged);
            // 
            // edInhalt
            // 
            this.edInhalt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.edInhalt.BackColor = System.Drawing.Color.Cornsilk;
            this.edInhalt.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.edInhalt.Location = new System.Drawing.Point(3, 87);
            this.edInhalt.Multiline = true;
            this.edInhalt.Name = "edInhalt";
            this.edInhalt.ReadOnly = true;
            this.edInhalt.Size = new System.Drawing.Size(630, 266);
            this.edInhalt.TabIndex = 149;
            this.edInhalt.TabStop = false;
            // 
            // fInventar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.ControlBox = false;
            this.Controls.Add(this.edInhalt);
            this.Controls.Add(this.edInventarkodes);
            this.Controls.Add(this.edMenge);
            this.Controls.Add(this.laInfo);
            this.Controls.Add(this.edDatum);
            this.Controls.Add(this.laDatum);
            this.Controls.Add(this.edInventarkode);
            this.Controls.Add(this.laKode);
            this.Controls.Add(this.btSpeichern);
            this.Controls.Add(this.laMenge);
            this.Controls.Add(this.edArtikel);
            this.Controls.Add(this.laArtikel);
            this.Controls.Add(this.btAbbrechen);
            this.Name = "fInventar";
            this.Text = "Inventur";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fInventar_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DateTimePicker edDatum;
        private System.Windows.Forms.Label laDatum;
        private System.Windows.Forms.TextBox edInventarkode;
        private System.Windows.Forms.Label laKode;
        private System.Windows.Forms.Button btSpeichern;
        private System.Windows.Forms.Label laMenge;
        private System.Windows.Forms.TextBox edArtikel;
        private System.Windows.Forms.Label laArtikel;
        private System.Windows.Forms.Button btAbbrechen;
        private System.Windows.Forms.TextBox laInfo;
        private System.Windows.Forms.TextBox edMenge;
        private System.Windows.Forms.ComboBox edInventarkodes;
        private System.Windows.Forms.TextBox edInhalt;
    }
}
