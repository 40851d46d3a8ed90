namespace PocketWelvobex
{
    partial class fEinbuchungZuschnitt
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
            this.btAbbrechen = new System.Windows.Forms.Button();
            this.btBuchen = new System.Windows.Forms.Button();
            this.edArtikel = new System.Windows.Forms.TextBox();
            this.laArtikel = new System.Windows.Forms.Label();
            this.edPakete = new System.Windows.Forms.TextBox();
            this.laPakete = new System.Windows.Forms.Label();
            this.laInfo = new System.Windows.Forms.TextBox();
            this.Grid = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.colArtkode = new System.Windows.Forms.DataGridTextBoxColumn();
            this.colPakete = new System.Windows.Forms.DataGridTextBoxColumn();
            this.colMengeMitMasseinheit = new System.Windows.Forms.DataGridTextBoxColumn();
            this.btnLoeschen = new System.Windows.Forms.Button();
            this.edMengeProPaket = new System.Windows.Forms.TextBox();
            this.btAdd = new System.Windows.Forms.Button();
            this.laMenge = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btAbbrechen
            // 
            this.btAbbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btAbbrechen.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAbbrechen.Location = new System.Drawing.Point(115, 388);
            this.btAbbrechen.Name = "btAbbrechen";
            this.btAbbrechen.Size = new System.Drawing.Size(520, 38);
            this.btAbbrechen.TabIndex = 100;
            this.btAbbrechen.Text = "Abbrechen";
            this.btAbbrechen.Click += new System.EventHandler(this.btAbbrechen_Click);
            // 
            // btBuchen
            // 
            this.btBuchen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btBuchen.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btBuchen.Location = new System.Drawing.Point(3, 388);
            this.btBuchen.Name = "btBuchen";
            this.btBuchen.Size = new System.Drawing.Size(106, 38);
            this.btBuchen.TabIndex = 90;
            this.btBuchen.Text = "Buchen";
            this.btBuchen.Click += new System.EventHandler(this.btBuchen_Click);
            // 
            // edArtikel
            // 
            this.edArtikel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edArtikel.Location = new System.Drawing.Point(71, 3);
            this.edArtikel.Name = "edArtikel";
            this.edArtikel.Size = new System.Drawing.Size(564, 23);
            this.edArtikel.TabIndex = 10;
            this.edArtikel.GotFocus += new System.EventHandler(this.edTextbox_GotFocus);
            this.edArtikel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edArtikel_KeyPress);
            this.edArtikel.LostFocus += new System.EventHandler(this.edArtikel_LostFocus);
            // 
            // laArtikel
            // 
            this.laArtikel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laArtikel.Location = new System.Drawing.Point(4, 5);
            this.laArtikel.Name = "laArtikel";
            this.laArtikel.Size = new System.Drawing.Size(85, 18);
            this.laArtikel.Text = "Artikel";
            // 
            // edPakete
            // 
            this.edPakete.Location = new System.Drawing.Point(71, 28);
            this.edPakete.Name = "edPakete";
            this.edPakete.Size = new System.Drawing.Size(56, 23);
            this.edPakete.TabIndex = 70;
            this.edPakete.GotFocus += new System.EventHandler(this.edTextbox_GotFocus);
            this.edPakete.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edMenge_KeyPress);
            // 
            // laPakete
            // 
            this.laPakete.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laPakete.Location = new System.Drawing.Point(4, 30);
            this.laPakete.Name = "laPakete";
            this.laPakete.Size = new System.Drawing.Size(85, 18);
            this.laPakete.Text = "Pakete";
            // 
            // laInfo
            // 
            this.laInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.laInfo.BackColor = System.Drawing.SystemColors.Info;
            this.laInfo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.laInfo.Location = new System.Drawing.Point(3, 432);
            this.laInfo.Name = "laInfo";
            this.laInfo.ReadOnly = true;
            this.laInfo.Size = new System.Drawing.Size(632, 19);
            this.laInfo.TabIndex = 110;
            this.laInfo.TabStop = false;
            // 
            // Grid
            // 
            this.Grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Grid.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.Grid.Location = new System.Drawing.Point(4, 83);
            this.Grid.Name = "Grid";
            this.Grid.RowHeadersVisible = false;
            this.Grid.Size = new System.Drawing.Size(631, 299);
            this.Grid.TabIndex = 118;
            this.Grid.TableStyles.Add(this.dataGridTableStyle);
            // 
            // dataGridTableStyle
            // 
            this.dataGridTableStyle.GridColumnStyles.Add(this.colArtkode);
            this.dataGridTableStyle.GridColumnStyles.Add(this.colPakete);
            this.dataGridTableStyle.GridColumnStyles.Add(this.colMengeMitMasseinheit);
            this.dataGridTableStyle.MappingName = "Pakete[]";
            // 
            // colArtkode
            // 
            this.colArtkode.Format = "";
            this.colArtkode.FormatInfo = null;
            this.colArtkode.HeaderText = "Artikel";
            this.colArtkode.MappingName = "Artkode";
            this.colArtkode.Width = 70;
            // 
            // colPakete
            // 
            this.colPakete.Format = "";
            this.colPakete.FormatInfo = null;
            this.colPakete.HeaderText = "Pakete";
            this.colPakete.MappingName = "Anzahl";
            this.colPakete.Width = 55;
            // 
            // colMengeMitMasseinheit
            // 
            this.colMengeMitMasseinheit.Format = "";
            this.colMengeMitMasseinheit.FormatInfo = null;
            this.colMengeMitMasseinheit.HeaderText = "Menge";
            this.colMengeMitMasseinheit.MappingName = "MengeMitMasseinheit";
            this.colMengeMitMasseinheit.Width = 70;
            // 
            // btnLoeschen
            // 
            this.btnLoeschen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoeschen.Location = new System.Drawing.Point(606, 54);
            this.btnLoeschen.Name = "btnLoeschen";
            this.btnLoeschen.Size = new System.Drawing.Size(29, 23);
            this.btnLoeschen.TabIndex = 119;
            this.btnLoeschen.Text = "X";
            this.btnLoeschen.Click += new System.EventHandler(this.btnLoeschen_Click);
            // 
            // edMengeProPaket
            // 
            this.edMengeProPaket.Location = new System.Drawing.Point(71, 54);
            this.edMengeProPaket.Name = "edMengeProPaket";
            this.edMengeProPaket.Size = new System.Drawing.Size(56, 23);
            this.edMengeProPaket.TabIndex = 120;
            this.edMengeProPaket.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edMengeProPaket_KeyPress);
            // 
            // btAdd
            // 
            this.btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btAdd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAdd.Location = new System.Drawing.Point(133, 54);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(467, 23);
            this.btAdd.TabIndex = 124;
            this.btAdd.Text = "Hinzufügen";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // laMenge
            // 
            this.laMenge.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laMenge.Location = new System.Drawing.Point(6, 56);
            this.laMenge.Name = "laMenge";
            this.laMenge.Size = new System.Drawing.Size(59, 18);
            this.laMenge.Text = "Stück";
            // 
            // fEinbuchungZuschnitt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.ControlBox = false;
            this.Controls.Add(this.laMenge);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.edMengeProPaket);
            this.Controls.Add(this.btnLoeschen);
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.laInfo);
            this.Controls.Add(this.edPakete);
            this.Controls.Add(this.laPakete);
            this.Controls.Add(this.btAbbrechen);
            this.Controls.Add(this.btBuchen);
            this.Controls.Add(this.edArtikel);
            this.Controls.Add(this.laArtikel);
            this.KeyPreview = true;
            this.Name = "fEinbuchungZuschnitt";
            this.Text = "Einbuchung Zuschnitt";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fEinbuchungZuschnitt_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btAbbrechen;
        private System.Windows.Forms.Button btBuchen;
        private System.Windows.Forms.TextBox edArtikel;
        private System.Windows.Forms.Label laArtikel;
        private System.Windows.Forms.TextBox edPakete;
        private System.Windows.Forms.Label laPakete;
        private System.Windows.Forms.TextBox laInfo;
        protected System.Windows.Forms.DataGrid Grid;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle;
        private System.Windows.Forms.Button btnLoeschen;
        private System.Windows.Forms.TextBox edMengeProPaket;
        private System.Windows.Forms.Button btAdd;
        private System.Windows.Forms.Label laMenge;
        private System.Windows.Forms.DataGridTextBoxColumn colArtkode;
        private System.Windows.Forms.DataGridTextBoxColumn colPakete;
        private System.Windows.Forms.DataGridTextBoxColumn colMengeMitMasseinheit;

        public fEinbuchungZuschnitt()
        {
            InitializeComponent();
        }
    }
}
