/*
 * Collects package entries for goods receipt into a chosen target depot and books them through the
 * Lager and Stammdaten services. Load fetches the depot list and a booking template, builds the
 * depot and article helpers around their text boxes, and then calls InitForm, which applies any
 * depot or article passed to the constructor. Each confirmed article, package count and
 * per-package quantity becomes a Pakete row in liPakete, shown in the grid, with quantities
 * normalised by the article's measure settings. Buchen walks the list and posts one stock booking
 * per list article, or one serial number and booking per package for serial articles.
 * CheckDataSetFocus and SetButtonState run after almost every step to steer the user to the next
 * missing input.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using PocketStandard;
using Pocket.ACS.Radix;
using Pocket.ACS.Radix.LagerNS;
using Pocket.ACS.Radix.StammdatenNS;


namespace PocketWelvobex
{
    public class fEinbuchung : System.Windows.Forms.Form
    {
        // private classes
        private class Pakete
        {
            /// <summary>
            /// One grid row. Artkode, Anzahl and MengeMitMasseinheit are the properties the three
            /// grid columns bind to by mapping name, so renaming them breaks the display.
            /// </summary>
            public string Artkode { get; set; }
            public string Artid { get; set; }
            public int Artseriennummer { get; set; } //0 = Stücklist, 1= Einzellist
            /// <summary>
            /// Package count, taken from GetPakete and so always a whole number; for serial
            /// articles Buchen runs one serial number and booking per unit of it.
            /// </summary>
            public double Anzahl { get; set; }
            /// <summary>
            /// Quantity per package; first the typed value, then replaced by the service's
            /// normalised Menge when the measure lookup in AddPaket succeeds.
            /// </summary>
            public double Menge { get; set; }
            public string Masse { get; set; }
            /// <summary>
            /// Stueck, Breitenmeter and Masse are filled only from the measure lookup and stay at
            /// their defaults if it fails; Buchen passes them only into the serial number filter.
            /// </summary>
            public double Stueck { get; set; }
            public double Breitenmeter { get; set; }
            public string Massid { get; set; }  
            /// <summary>
            /// Display text for the grid, first "quantity unit-code", then "n Stk" or "n Btm" once
            /// the measure lookup answers.
            /// </summary>
            public string MengeMitMasseinheit { get; set; }
        }

        // private fields
        private IContainer components;
        private Button btAbbrechen;
        private Button btBuchen;
        private TextBox edArtikel;
        private Label laArtikel;
        private TextBox edPakete;
        private Label laPakete;
        private Label laNachDepot;
        private TextBox laInfo;
        protected DataGrid Grid;
        private DataGridTableStyle dataGridTableStyle;
        private Button btnLoeschen;
        private TextBox edMengeProPaket;
        private Button btAdd;
        private Label laMenge;
        private DataGridTextBoxColumn colArtkode;
        private DataGridTextBoxColumn colPakete;
        private DataGridTextBoxColumn colMengeMitMasseinheit;
        private Button btAuswahlQD;
        private TextBox edDepot;
        /// <summary>
        /// Cleared at the start of each Buchen run and filled with the Snid of every serial booking
        /// that succeeded, so after the dialog closes it lists only that run's serials.
        /// </summary>
        public List<string> liSnidsGebucht = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Filled through the out parameter of GetDepotList during Load; InitForm uses it to
        /// resolve the preset depot id and the search button passes it to the depot dialog.
        /// </summary>
        private Depot[] liDepots = null;

        // private helpers
        ArtikelHelper oArtikelHelper;
        DepotHelper oDepotHelper;

        // private fields
        private Lagerschablone lagerschablone = null;
        /// <summary>
        /// Both contexts are converted from the same settings context in Load, one per service
        /// namespace, because each service call needs its own UserContext type.
        /// </summary>
        Pocket.ACS.Radix.LagerNS.UserContext oUserContextLager = null;
        Pocket.ACS.Radix.StammdatenNS.UserContext oUserContextStammdaten = null;
        List<Pakete> liPakete = null;
        /// <summary>
        /// The two presets are only stored here; besides seeding the form they decide in Buchen
        /// whether the form closes with OK or resets for another entry.
        /// </summary>
        string depotidToSet = null;
        string artkodeToSet = null;

        // protected methods
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                // Releases designer components only on an explicit dispose, then lets the base
                // form release its own handles.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        // private methods
        private void InitializeComponent()
        {
            this.btAbbrechen = new System.Windows.Forms.Button();
            this.btBuchen = new System.Windows.Forms.Button();
            this.edArtikel = new System.Windows.Forms.TextBox();
            this.laArtikel = new System.Windows.Forms.Label();
            this.edPakete = new System.Windows.Forms.TextBox();
            this.laPakete = new System.Windows.Forms.Label();
            this.laNachDepot = new System.Windows.Forms.Label();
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
            this.btAuswahlQD = new System.Windows.Forms.Button();
            this.edDepot = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btAbbrechen
            // 
            this.btAbbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btAbbrechen.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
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
            this.btBuchen.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btBuchen.Location = new System.Drawing.Point(3, 388);
            this.btBuchen.Name = "btBuchen";
            this.btBuchen.Size = new System.Drawing.Size(106, 38);
            this.btBuchen.TabIndex = 90;
            this.btBuchen.Text = "Buchen";
            this.btBuchen.Click += new System.EventHandler(this.btBuchen_Click);
            // 
            // edArtikel
            // 
            this.edArtikel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            
            
            this.edArtikel.Location = new System.Drawing.Point(71, 30);
            this.edArtikel.Name = "edArtikel";
            this.edArtikel.Size = new System.Drawing.Size(564, 23);
            this.edArtikel.TabIndex = 10;
            this.edArtikel.GotFocus += new System.EventHandler(this.edTextbox_GotFocus);
            this.edArtikel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edArtikel_KeyPress);
            this.edArtikel.LostFocus += new System.EventHandler(this.edArtikel_LostFocus);
            // 
            // laArtikel
            // 
            this.laArtikel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.laArtikel.Location = new System.Drawing.Point(4, 32);
            this.laArtikel.Name = "laArtikel";
            this.laArtikel.Size = new System.Drawing.Size(85, 18);
            this.laArtikel.Text = "Artikel";
            // 
            // edPakete
            // 
            this.edPakete.Location = new System.Drawing.Point(71, 55);
            this.edPakete.Name = "edPakete";
            this.edPakete.Size = new System.Drawing.Size(56, 23);
            this.edPakete.TabIndex = 70;
            this.edPakete.GotFocus += new System.EventHandler(this.edTextbox_GotFocus);
            this.edPakete.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edMenge_KeyPress);
            // 
            // laPakete
            // 
            this.laPakete.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.laPakete.Location = new System.Drawing.Point(4, 57);
            this.laPakete.Name = "laPakete";
            this.laPakete.Size = new System.Drawing.Size(85, 18);
            this.laPakete.Text = "Pakete";
            // 
            // laNachDepot
            // 
            this.laNachDepot.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.laNachDepot.Location = new System.Drawing.Point(4, 6);
            this.laNachDepot.Name = "laNachDepot";
            this.laNachDepot.Size = new System.Drawing.Size(85, 18);
            this.laNachDepot.Text = "Zieldepot";
            // 
            // laInfo
            // 
            this.laInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.laInfo.BackColor = System.Drawing.SystemColors.Info;
            this.laInfo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.laInfo.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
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
            this.Grid.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.Grid.Location = new System.Drawing.Point(4, 110);
            this.Grid.Name = "Grid";
            this.Grid.RowHeadersVisible = false;
            this.Grid.Size = new System.Drawing.Size(631, 272);
            this.Grid.TabIndex = 118;
            this.Grid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle});
            // 
            // dataGridTableStyle
            // 
            this.dataGridTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colArtkode,
            this.colPakete,
            this.colMengeMitMasseinheit});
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
            this.btnLoeschen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.btnLoeschen.Location = new System.Drawing.Point(606, 81);
            this.btnLoeschen.Name = "btnLoeschen";
            this.btnLoeschen.Size = new System.Drawing.Size(29, 23);
            this.btnLoeschen.TabIndex = 119;
            this.btnLoeschen.Text = "X";
            this.btnLoeschen.Click += new System.EventHandler(this.btnLoeschen_Click);
            // 
            // edMengeProPaket
            // 
            this.edMengeProPaket.Location = new System.Drawing.Point(71, 81);
            this.edMengeProPaket.Name = "edMengeProPaket";
            this.edMengeProPaket.Size = new System.Drawing.Size(56, 23);
            this.edMengeProPaket.TabIndex = 120;
            this.edMengeProPaket.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edMengeProPaket_KeyPress);
            // 
            // btAdd
            // 
            this.btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btAdd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btAdd.Location = new System.Drawing.Point(133, 81);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(467, 23);
            this.btAdd.TabIndex = 124;
            this.btAdd.Text = "Hinzufügen";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // laMenge
            // 
            this.laMenge.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.laMenge.Location = new System.Drawing.Point(6, 83);
            this.laMenge.Name = "laMenge";
            this.laMenge.Size = new System.Drawing.Size(59, 18);
            this.laMenge.Text = "Stück";
            // 
            // btAuswahlQD
            // 
            this.btAuswahlQD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.btAuswahlQD.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btAuswahlQD.Location = new System.Drawing.Point(581, 3);
            this.btAuswahlQD.Name = "btAuswahlQD";
            this.btAuswahlQD.Size = new System.Drawing.Size(54, 23);
            this.btAuswahlQD.TabIndex = 143;
            this.btAuswahlQD.Text = "Depot";
            this.btAuswahlQD.Click += new System.EventHandler(this.btAuswahlQD_Click);
            // 
            // edDepot
            // 
            this.edDepot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edDepot.Location = new System.Drawing.Point(71, 3);
            this.edDepot.Name = "edDepot";
            this.edDepot.Size = new System.Drawing.Size(504, 23);
            this.edDepot.TabIndex = 149;
            this.edDepot.GotFocus += new System.EventHandler(this.edTextbox_GotFocus);
            this.edDepot.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edDepot_KeyPress);
            this.edDepot.LostFocus += new System.EventHandler(this.edDepot_LostFocus);
            // 
            // fEinbuchung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.ControlBox = false;
            this.Controls.Add(this.edDepot);
            this.Controls.Add(this.btAuswahlQD);
            this.Controls.Add(this.laMenge);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.edMengeProPaket);
            this.Controls.Add(this.btnLoeschen);
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.laInfo);
            this.Controls.Add(this.laNachDepot);
            this.Controls.Add(this.edPakete);
            this.Controls.Add(this.laPakete);
            this.Controls.Add(this.btAbbrechen);
            this.Controls.Add(this.btBuchen);
            this.Controls.Add(this.edArtikel);
            this.Controls.Add(this.laArtikel);
            this.KeyPreview = true;
            this.Name = "fEinbuchung";
            this.Text = "Einbuchung";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fEinbuchung_Load);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Stores the presets only; they cannot be applied yet because the helpers and the depot
        /// list are created in Load.
        /// </summary>
        public fEinbuchung(string inDepotid, string inArtkode)
        {
            InitializeComponent();
            depotidToSet = inDepotid;
            artkodeToSet = inArtkode;
        }
        private void fEinbuchung_Load(object sender, System.EventArgs e)
        {
            //Form Intialisierung
            Common.SetFormSize(this);            
            // Both helpers wrap their text boxes and write messages to laInfo; they must exist
            // before InitForm, which calls their Clear and Execute.
            oArtikelHelper = new ArtikelHelper(edArtikel, ArtikelHelper.ArtikelEditTextart.ArtikelKode, null, null, ArtikelHelper.Masseinheitart.Masskode, "DE", laInfo);
            oDepotHelper = new DepotHelper(edDepot, laInfo, "DE");
            liDepots = null;
            // GetDepotList is passed as a method group so the proxy can wrap the call; the depot
            // array arrives through its out parameter.
            LagerProxy.Try(GetDepotList);            
            this.Text = ACSText.UmbuchungEingang;
            laNachDepot.Text = ACSText.ZielDepot;
            laArtikel.Text = ACSText.Artikel;            
            btBuchen.Text = ACSText.Buchen;
            btAbbrechen.Text = ACSText.Cancel;
                        
            Cursor.Current = Cursors.WaitCursor;              
            // Without a template Buchen refuses to book, so a failed fetch here shows up only when
            // the user presses Buchen.
            LagerProxy.Try(GetLagerschablone);                    
            Cursor.Current = Cursors.Default;
            //UserContext für Services
            oUserContextLager = Common.ConvertUserContext<Pocket.ACS.Radix.LagerNS.UserContext>(PocketWelvobexTechnik.Settings.oUserContext);
            oUserContextStammdaten = Common.ConvertUserContext<Pocket.ACS.Radix.StammdatenNS.UserContext>(PocketWelvobexTechnik.Settings.oUserContext);
            // Must be created before InitForm, which calls liPakete.Clear.
            liPakete = new List<Pakete>();
            liSnidsGebucht = new List<string>();
            InitForm();
        }
        private void InitForm()
        {
            //Init GUI
            laInfo.Text = "";
            oArtikelHelper.Clear();
            oDepotHelper.Clear();
            // A preset depot id is loaded into the depot field as if it had been chosen.
            Depot oDepotToSet = liDepots != null ? liDepots.Where(q => q.Depotid == depotidToSet).FirstOrDefault() : null;
            if (oDepotToSet != null)
            {
                // Puts the depot code into the text box and runs the helper as if the user had
                // typed it, so oDepot is set the same way as for manual entry.
                edDepot.Text = oDepotToSet.Depotkode.Trim();
                oDepotHelper.Execute();
            }
            // InitArtikel right below sets the same value again.
            edPakete.Text = 1.ToString("g");
            liPakete.Clear();
            // InitArtikel clears the article helper, so the preset article is typed in only after
            // it.
            InitArtikel();
            if(!string.IsNullOrEmpty(artkodeToSet))
            {           
                edArtikel.Text = artkodeToSet;
                // If the preset code cannot be resolved, the method leaves early and skips the
                // button and focus updates below.
                if(!oArtikelHelper.Execute())
                    return;
                if (oArtikelHelper.oArtikel != null)
                {
                    Pocket.ACS.Radix.StammdatenNS.Artikelmassverwaltungwerte artikelmassverwaltungwerte = null;
                    Cursor.Current = Cursors.WaitCursor;
                    // Queried with quantity 0 only to read Artstueckberechnen; value 0 means
                    // width-based, so the quantity label changes to width metres.
                    Pocket.ACS.Radix.StammdatenNS.ServiceResult s = StammdatenProxy.Try((q) => q.GetArtikelmassverwaltungswerte(new Pocket.ACS.Radix.StammdatenNS.Artikelmasse() { Artid = oArtikelHelper.oArtikel.Artid, Menge = 0, MengeSpecified = true, isMengeStkBtm = true, isMengeStkBtmSpecified = true }, out artikelmassverwaltungwerte));
                    Cursor.Current = Cursors.Default;
                    if (s.ResultOK)
                    {
                        if (artikelmassverwaltungwerte != null && artikelmassverwaltungwerte.Artstueckberechnen == 0)
                        {
                            laMenge.Text = "Breitenm.";
                        }
                    }
                }
            }  
            SetButtonState();
            CheckDataSetFocus();                        
        }
        /// <summary>
        /// Resets the per-article inputs after each added package while keeping the depot and the
        /// collected list, then redraws the grid.
        /// </summary>
        private void InitArtikel()
        {
            laInfo.Text = "";            
            oArtikelHelper.Clear();
            edPakete.Text = "1";
            edMengeProPaket.Text = "";
            RefreshPaketetabelle();
            SetButtonState();
            CheckDataSetFocus();
        }
        private void RefreshPaketetabelle()
        {            
            // Unbinds first so the grid takes a fresh snapshot; liPakete is handed over as an
            // array copy, so later list changes show only after another refresh.
            Grid.DataSource = null;
            if (liPakete != null)
            {
                Grid.DataSource = liPakete.ToArray();
                // The table style only applies when its MappingName matches the bound type's name,
                // which for a Pakete array is "Pakete[]".
                Grid.TableStyles[0].MappingName = Grid.DataSource.GetType().Name;                
            }
        }
        private void SetButtonState()
        {
            // Booking needs at least one collected package and a resolved depot; an article in the
            // input fields alone is not enough.
            btBuchen.Enabled = liPakete != null && liPakete.Count > 0;
            if(btBuchen.Enabled)
            {
                btBuchen.Enabled = oDepotHelper.oDepot != null;
            }
        }
        private void ControlEnableDisable(TextBox oTextBox, bool Enable)            
        {
            // A disabled box also gets the inactive border colour so its state is visible.
            oTextBox.Enabled = Enable;
            if (Enable)
                oTextBox.BackColor = System.Drawing.SystemColors.Window;
            else
                oTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
        }
        /// <summary>
        /// Checks the inputs in a fixed order (depot, article, package count, quantity) and focuses
        /// the first one missing with a hint; for example, with a depot and article set but a
        /// package count of "abc", GetPakete gives 0 and the package field is selected. When
        /// everything is filled, focus moves to Buchen.
        /// </summary>
        private void CheckDataSetFocus()
        {
            if(oDepotHelper.oDepot == null)
            {
                laInfo.Text = ACSText.ZielDepotEingeben;
                edDepot.Focus();
            }
            else if (oArtikelHelper.oArtikel == null)
            { 
                laInfo.Text = ACSText.ScanArtikel;
                oArtikelHelper.Clear();
                edArtikel.Focus();
            }
            else if (GetPakete() == 0)
            {
                laInfo.Text = "Pakete Anzahl eingeben";
                edPakete.SelectAll();
                edPakete.Focus();
            }
            else if (GetMenge() == 0)
            {
                laInfo.Text = "Menge eingeben";
                edMengeProPaket.Text = "";
                edMengeProPaket.Focus();
            }
            else
            {
                laInfo.Text = "";
                btBuchen.Focus();
            }
        }
        private int GetPakete()
        {
            try
            {
                // Empty, non-numeric or out-of-range text (for example "40000", beyond Int16)
                // throws here, and the catch turns it into 0, which callers treat as missing.
                return System.Convert.ToInt16(edPakete.Text);  
            } 
            catch 
            { 
                return 0; 
            }
        }
        private double GetMenge()
        {
            // Parsed with the configured decimal separator; a result of 0 is treated as no
            // quantity entered.
            return Common.ConvertToMitTrenner(edMengeProPaket.Text, 3, PocketWelvobexTechnik.Settings.Dezimaltrennzeichen);
        }     
        private void btAbbrechen_Click( object sender, System.EventArgs e )
        {
            // Marks the dialog as cancelled so the caller can tell it apart from a completed
            // preset booking.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        private void edArtikel_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (char 13) triggers the lookup immediately instead of waiting for focus to
            // leave.
            if (e.KeyChar == (char)13/*Enter*/)
                ScanArtikel();
        }
       
        private void edArtikel_LostFocus(object sender, System.EventArgs e)
        {
            // Looks the article up again only when the text is not empty and differs, ignoring
            // case and padding, from the code already loaded; if that fails, focus is pulled back
            // to the field.
            if (!string.IsNullOrEmpty(edArtikel.Text.Trim()))
            {
                if (oArtikelHelper.oArtikel == null || oArtikelHelper.oArtikel.Artkode.ToUpper().Trim() != edArtikel.Text.ToUpper().Trim())
                {
                    ScanArtikel();
                    if (oArtikelHelper.oArtikel == null)
                    {
                        edArtikel.Focus();
                    }
                }
            }
        }
        private void edDepot_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13/*Enter*/)
                ScanDepot();
        }

        private void edDepot_LostFocus(object sender, System.EventArgs e)
        {
            // A new lookup on leaving the field happens only when a depot is already set and the
            // text now holds a different code; the first depot comes from Enter, the preset or the
            // search button.
            if (oDepotHelper.oDepot != null)
            {
                if (!string.IsNullOrEmpty(edDepot.Text.Trim()))
                {
                    if (oDepotHelper.oDepot == null || oDepotHelper.oDepot.Depotkode.ToUpper().Trim() != edDepot.Text.ToUpper().Trim())
                    {
                        ScanDepot();
                        if (oDepotHelper.oDepot == null)
                        {
                            edDepot.Focus();
                        }
                    }
                }
                
            }            
        }

        void ScanDepot()
        {
            // A failed lookup clears the depot and disables the booking button until a valid
            // depot is chosen.
            if (!oDepotHelper.Execute())
            {
                oDepotHelper.Clear();
                SetButtonState();
                return;
            }
            // After a successful lookup the booking button and focus follow the new depot.
            SetButtonState();
            CheckDataSetFocus();
        }
        void ScanArtikel()
        {
            laInfo.Text = "";            
            // The label goes back to pieces before each lookup, and only a width-based article
            // switches it again below.
            laMenge.Text = "Stück";
            if(!string.IsNullOrEmpty(edArtikel.Text.Trim()))
            {
                // setzt das Artikelfeld im Helper zurück (blockiert auch den LostFocus)
                string sScanString = edArtikel.Text.Trim();
                edArtikel.Text = "";                
                // The scan is first tried as an article with price group length; only if that does
                // not apply is the text restored and decoded as EAN-128 by the helper.
                bool isPreisgruppe = PocketWelvobexTechnik.GetArtikelMitPreisgruppeLaenge(sScanString, oArtikelHelper);
                if (!isPreisgruppe)
                {
                    edArtikel.Text = sScanString;
                    if (!oArtikelHelper.ExecuteDecodeEAN128())
                    {
                        // A failed decode leaves without touching the button state or focus, so
                        // the user can correct the entry.
                        return;
                    }
                }
                
                //Artikelmassverwaltung ermitteln und Mengenbezeichnung setzen
                if (oArtikelHelper.oArtikel != null) 
                {
                    Pocket.ACS.Radix.StammdatenNS.Artikelmassverwaltungwerte artikelmassverwaltungwerte = null; //artstueckberechnen: 0 = breite, 1 = stueck, 2 = menge, 3=breite*stueck
                    Cursor.Current = Cursors.WaitCursor;
                    // Same quantity-0 query as in InitForm, used only to choose the quantity
                    // label.
                    Pocket.ACS.Radix.StammdatenNS.ServiceResult s = StammdatenProxy.Try((q) => q.GetArtikelmassverwaltungswerte(new Pocket.ACS.Radix.StammdatenNS.Artikelmasse() { Artid = oArtikelHelper.oArtikel.Artid, Menge = 0, MengeSpecified = true, isMengeStkBtm = true, isMengeStkBtmSpecified = true }, out artikelmassverwaltungwerte));
                    Cursor.Current = Cursors.Default;
                    if (s.ResultOK)  
                    {
                        if (artikelmassverwaltungwerte != null && artikelmassverwaltungwerte.Artstueckberechnen == 0)
                        {
                            laMenge.Text = "Breitenm.";
                        }
                    }
                }
            }
            SetButtonState();
            CheckDataSetFocus();
        }
        

        private void btBuchen_Click(object sender, System.EventArgs e)
        {
            Buchen();
        }
        /// <summary>
        /// Books every collected package in one pass, collecting errors instead of stopping, then
        /// shows either a success message or all errors together.
        /// </summary>
        private void Buchen()
        {
            // The template comes from the "PRODUKTIONEINGANG" configuration read in
            // GetLagerschablone during Load. Without it no booking can be built.
            if (lagerschablone == null)
            {
                MessageBox.Show("Lagerschablone nicht gesetzt", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (liPakete == null || liPakete.Count == 0)
            {
                MessageBox.Show("Keine Artikel erfasst!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            // Cleared here so the list reports only the serials of this run.
            liSnidsGebucht.Clear();
            List<string> Errors = new System.Collections.Generic.List<string>();
            
            //LagerbuchungParameter für Buchung RU_EIN
            LagerbuchungParameter parameter = new LagerbuchungParameter();            
            parameter.Lagerschabid = lagerschablone.Lagerschabid;
            parameter.MengeSpecified = true;
            parameter.CheckVerfuegbarkeit = KontrolleVerfuegbarkeit.wennKontrolle; //für Buchung RU_EIN !
            parameter.CheckVerfuegbarkeitSpecified = true;
            parameter.Depotid = oDepotHelper.oDepot.Depotid;
            // The project is picked through a search dialog every time Buchen runs, and its result
            // goes into every booking of the run.
            parameter.Prjid = fSearchOffeneProjekte.OpenOffeneProjekteSearch();
            
            // After each call the returned booking supplies the Lagerid for the next parameter, so
            // bookings of one run are passed the id of the previous one; the first call sends an
            // empty string.
            Lagerbewegung oLagerbuchung = null;
            Seriennummer seriennummer = null;
            // One filter object is reused for all serial packages; the Specified flags are set
            // once here and the values are overwritten per package.
            Pocket.ACS.Radix.StammdatenNS.SeriennummerFilter snFilter = new Pocket.ACS.Radix.StammdatenNS.SeriennummerFilter() { SnpaketbreitenmeterSpecified = true, SnpaketmengeSpecified = true, SnpaketstueckSpecified = true };
            
            foreach (Pakete oPakete in liPakete)
            {
                // List articles get a single booking for the whole row: Menge 2.5 with Anzahl 4
                // books 10.
                if (oPakete.Artseriennummer == 0)//Stücklistenartikel
                {
                    parameter.Lagerid = oLagerbuchung != null ? oLagerbuchung.Lagerid : "";
                    parameter.Artid = oPakete.Artid;
                    // The product is computed as a double and then converted, so binary rounding
                    // of the double carries into the decimal.
                    parameter.Menge = System.Convert.ToDecimal(oPakete.Menge * oPakete.Anzahl);
                    parameter.Snid = "";
                    Cursor.Current = Cursors.WaitCursor;
                    Pocket.ACS.Radix.LagerNS.ServiceResult s = LagerProxy.Try((q) => q.CreateLagerbuchungWithParameter(parameter, oUserContextLager, out oLagerbuchung));                    
                    Cursor.Current = Cursors.Default;
                    if (!s.ResultOK)
                    {
                        Errors.Add(Common.GetErrorFromServiceResult(s, "DE"));
                    }
                }
                else //Einzelartikel
                {                                       
                    snFilter.inArtid = oPakete.Artid;
                    snFilter.Massid = oPakete.Massid;
                    snFilter.Snpaketbreitenmeter = oPakete.Breitenmeter;
                    snFilter.Snpaketmenge = oPakete.Menge;
                    snFilter.Snpaketstueck = oPakete.Stueck;
                    snFilter.Snpaketmasse = oPakete.Masse;
                    // Serial articles get one serial number and one booking per package, each for
                    // the per-package quantity: Anzahl 3 gives three serial calls, three bookings
                    // and up to three Snids.
                    for(int x = 1; x <= oPakete.Anzahl; x++)
                    {   
                        seriennummer = null;                       
                        Cursor.Current = Cursors.WaitCursor;
                        Pocket.ACS.Radix.StammdatenNS.ServiceResult s = StammdatenProxy.Try((q) => q.CreateOrSetSeriennummer(snFilter, oUserContextStammdaten, out seriennummer));
                        Cursor.Current = Cursors.Default;
                        // A package whose serial could not be created is reported and not booked;
                        // the loop goes on with the next package.
                        if(!s.ResultOK || seriennummer == null)
                        {
                           Errors.Add(String.Format("SN für Artikel {0} konnte nicht erstellt werden", oPakete.Artkode)); 
                        }
                        else
                        {
                            parameter.Lagerid = oLagerbuchung != null ? oLagerbuchung.Lagerid : "";
                            parameter.Artid = oPakete.Artid;
                            parameter.Menge = System.Convert.ToDecimal(oPakete.Menge);
                            parameter.Snid = seriennummer != null ? seriennummer.Snid : "";
                            Cursor.Current = Cursors.WaitCursor;
                            Pocket.ACS.Radix.LagerNS.ServiceResult sLager = LagerProxy.Try((q) => q.CreateLagerbuchungWithParameter(parameter, oUserContextLager, out oLagerbuchung));                    
                            Cursor.Current = Cursors.Default;
                            if (!sLager.ResultOK)
                            {
                                Errors.Add(Common.GetErrorFromServiceResult(sLager, "DE"));
                            }
                            else
                            {
                                liSnidsGebucht.Add(parameter.Snid);
                                // One label per booked serial, hence Menge 1.
                                if(lagerschablone.Etiketten == 4) //Etiketten aktiviert
                                {
                                    ArtikeletikettenFilter artikeletikettenfilter = new Pocket.ACS.Radix.StammdatenNS.ArtikeletikettenFilter() { Firmaid = seriennummer.FirmaID, Artid = seriennummer.Artikel.Artid, Depotid = oDepotHelper.oDepot.Depotid, Massid = seriennummer.Artikel.Massid, Snid = seriennummer.Snid };
                                    artikeletikettenfilter.Menge = 1;
                                    artikeletikettenfilter.MengeSpecified = true;
                                    Cursor.Current = Cursors.WaitCursor;
                                    s = StammdatenProxy.Try((q) => q.CreateArtikeletiketten(artikeletikettenfilter, oUserContextStammdaten));
                                    Cursor.Current = Cursors.Default;
                                    if (!s.ResultOK)
                                    {
                                        Errors.Add(Common.GetErrorFromServiceResult(s, "DE"));
                                    }
                                }                              
                            }
                        }
                    } //Snpakete
                } //Seriennummer
            } //foreach Pakete
            // Errors from all packages are collected and shown together; packages that succeeded
            // stay booked either way.
            if (Errors.Count == 0)
                MessageBox.Show("Einbuchungen erstellt", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {
                string error = string.Join(Environment.NewLine, Errors.ToArray());
                fACSError oError = new fACSError(error, error, ACSText.ErrorMessage);
                oError.ShowDialog();
            }
            // With both presets the form was opened for one specific booking and closes with OK;
            // otherwise it resets for the next entry, keeping the preset depot if one was given.
            if (!string.IsNullOrEmpty(depotidToSet) && !string.IsNullOrEmpty(artkodeToSet))
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else
                InitForm();
        }     
      
        private void edTextbox_GotFocus(object sender, EventArgs e)
        {
            (sender as TextBox).SelectAll();
        }
      
        /// <summary>
        /// Wired to the package count box; other keys go to the shared numeric key handler, and
        /// Enter only updates the button and moves focus to the next missing input.
        /// </summary>
        private void edMenge_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != (char)13/*Enter*/)
            {
                Common.HandleNumKeyPress(sender, e);
            }
            else
            {
                SetButtonState();
                CheckDataSetFocus();
            }
        }
        private void btAdd_Click(object sender, EventArgs e)
        {
            AddPaket();
        }
        private void AddPaket()
        {
            // Without a resolved article nothing is added; the focus logic points the user to the
            // article field.
            if(oArtikelHelper.oArtikel == null)
            {
                SetButtonState();
                CheckDataSetFocus();
                return;
            }
            // A count or quantity of 0, including unparsable text, counts as missing and nothing
            // is added.
            if(GetPakete() == 0 || GetMenge() == 0)
            {
                SetButtonState();
                CheckDataSetFocus();
                return;
            }
           
            double menge = GetMenge();
            Pakete oPakete = new Pakete() { Artid = oArtikelHelper.oArtikel.Artid, Artkode = oArtikelHelper.oArtikel.Artkode.Trim(), Artseriennummer = oArtikelHelper.oArtikel.Artseriennummer, Massid = oArtikelHelper.oArtikel.Massid, Anzahl = GetPakete(), Menge = menge, MengeMitMasseinheit = menge.ToString() + " " + oArtikelHelper.oArtikel.Masskode};
            //Artikelmassverwaltungswerte holen
            Pocket.ACS.Radix.StammdatenNS.Artikelmassverwaltungwerte artikelmassverwaltungwerte = null; //artstueckberechnen: 0 = breite, 1 = stueck, 2 = menge, 3=breite*stueck
            Cursor.Current = Cursors.WaitCursor;
            // Unlike the label queries, this sends the entered quantity so the service returns
            // normalised values; for example, with Artstueckberechnen 1 the row shows "Stueck
            // Stk", otherwise "Breitenmeter Btm".
            Pocket.ACS.Radix.StammdatenNS.ServiceResult s = StammdatenProxy.Try((q) => q.GetArtikelmassverwaltungswerte(new Pocket.ACS.Radix.StammdatenNS.Artikelmasse() { Artid = oArtikelHelper.oArtikel.Artid, Menge = menge, MengeSpecified = true, isMengeStkBtm = true, isMengeStkBtmSpecified = true }, out artikelmassverwaltungwerte));
            Cursor.Current = Cursors.Default;
            // If the call fails, the row keeps the typed quantity and its "quantity unit-code"
            // text, and Breitenmeter, Stueck and Masse stay at their defaults.
            if (s.ResultOK)  
            {
                if (artikelmassverwaltungwerte != null)
                {
                    
                    oPakete.Menge = artikelmassverwaltungwerte.Menge;
                    oPakete.Breitenmeter = artikelmassverwaltungwerte.Breitenmeter;
                    oPakete.Stueck = artikelmassverwaltungwerte.Stueck;
                    oPakete.Masse = artikelmassverwaltungwerte.Masse;
                    if (artikelmassverwaltungwerte.Artstueckberechnen == 1)
                    {
                        oPakete.MengeMitMasseinheit = artikelmassverwaltungwerte.Stueck + " Stk";
                    }
                    else
                    {
                        oPakete.MengeMitMasseinheit = artikelmassverwaltungwerte.Breitenmeter + " Btm";
                    }
                }
            }
            if(liPakete == null)
                liPakete = new List<Pakete>();
            liPakete.Add(oPakete);
            // Clears the article inputs and redraws the grid, which now includes the new row.
            InitArtikel();
        }
        private void edMengeProPaket_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the quantity box adds the package, same as the add button.
            if (e.KeyChar == 13/*enter*/)
               AddPaket();
        }
        private void btnLoeschen_Click(object sender, EventArgs e)
        {
            // The grid is bound to an array copy in list order, so the current row index also
            // indexes liPakete.
            if(liPakete != null && liPakete.Count > 0 && liPakete.Count > Grid.CurrentRowIndex)
            {
                liPakete.RemoveAt(Grid.CurrentRowIndex);
                RefreshPaketetabelle();
            }
        }

        private void btAuswahlQD_Click(object sender, EventArgs e)
        {
            // Opens the search with the cached depot list; a chosen depot goes through ScanDepot
            // exactly like a typed code.
            Depot oDepot = fACSSearchDepot.OpenDepotSearch(liDepots);
            if (oDepot != null)
            {
                edDepot.Text = oDepot.Depotkode.Trim();
                ScanDepot();
            }
        }
        Pocket.ACS.Radix.LagerNS.ServiceResult GetDepotList(LagerService q)
        {
            // Returns the service result so LagerProxy.Try can handle it; the depots arrive in
            // liDepots through the out parameter.
            return q.GetDepotList(false, true, out liDepots);
        }
        Pocket.ACS.Radix.LagerNS.ServiceResult GetLagerschablone(LagerService q)
        {
            // Reads the template configured under "PRODUKTIONEINGANG" into lagerschablone; Buchen
            // takes its Lagerschabid and Etiketten setting from it.
            return q.GetLagerschabloneAusKonfig("PRODUKTIONEINGANG",out lagerschablone);
        }
    }
}
