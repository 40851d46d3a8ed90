/*
 * Drives a handheld picking screen for a load list, using the WinForms DataGrid, which is the only
 * grid type this form uses. A scanned load-list number loads the list from the sales service, and
 * its positions are sorted and walked one at a time by the shared index iPosIndexReaded. For the
 * current position, serial numbers are scanned or booked in, looked up in stock, and collected as
 * packets in liPakete. Saving posts each packet as a load-list movement and adds the returned
 * quantities to the position before moving on. Most handlers end by calling SetButtonState and
 * CheckDataSetFocus, so the enabled buttons and the input focus always follow the current state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Pocket.ACS.Radix;
using Pocket.ACS.Radix.BenutzerNS;
using Pocket.ACS.Radix.LagerNS;
using Pocket.ACS.Radix.StammdatenNS;
using Pocket.ACS.Radix.VerkaufNS;
using System.ComponentModel;

namespace PocketWelvobex
{
    public class fKommissionierung : Form
    {
        #region private
        /// <summary>
        /// Container for designer components; Dispose only releases it when it has been assigned.
        /// </summary>
        private IContainer components;  // Dispose!
        #region Componenten
        private Button btSpeichernBewegung;
        private Button btBeenden;
        private TextBox edLadeliste;
        private Label laLadeliste;
        private Button btAbschliessen;
        private TextBox edSeriennummer;
        private Label laSeriennummer;
        private Button btNext;
        private TextBox laInfo;
        private TextBox edPosition;
        private TextBox edMenge;
        private Label laMenge;
        private TextBox edInhalt;
        private Button btKorrekturbuchung;
        private Button btEinbuchung;
        protected DataGrid Grid;
        private DataGridTableStyle dataGridTableStyle;
        private Button btnLoeschen;
        private Button btAdd;
        #endregion
        #region Collumns
        private DataGridTextBoxColumn colPaket;
        private DataGridTextBoxColumn colAnzahl;
        private DataGridTextBoxColumn colMenge;
        #endregion

        /// <summary>
        /// The load list currently being worked, or null when none is scanned. Most buttons and the
        /// focus logic depend on whether this is null.
        /// </summary>
        private VkLadeliste oLadeliste;
        /// <summary>
        /// Position of the load list currently being picked; null when no list is loaded or every
        /// position from the index onward is already fulfilled.
        /// </summary>
        private VkLadelistePosition oLadelisteposition;
        /// <summary>
        /// Positions of the current load list, sorted by storage place code and then article code.
        /// iPosIndexReaded indexes into this list.
        /// </summary>
        private List<VkLadelistePosition> liLadelistenpositionen;
        /// <summary>
        /// First stock record returned for the scanned serial number, giving its quantity, depot
        /// and storage place. AddPaket only accepts a packet while this is set and its quantity is
        /// above zero.
        /// </summary>
        private Seriennummerlagermenge seriennummerlagermenge;
        private SeriennummerHelper oSeriennummerHelper;
        /// <summary>
        /// Index into liLadelistenpositionen of the position being shown. It can reach Count when
        /// the end is passed, and btNext_Click may set it to -1.
        /// </summary>
        private Int32 iPosIndexReaded;
        /// <summary>
        /// Static, so every instance of this form shares the one converted user context and each
        /// new instance overwrites it.
        /// </summary>
        private static Pocket.ACS.Radix.BenutzerNS.UserContext oUserContextBenutzer;
        /// <summary>
        /// Measure values the master-data service returns for the current position's article. They
        /// decide whether quantities are shown as pieces or as width meters.
        /// </summary>
        private Artikelmassverwaltungwerte artikelmassverwaltungwerte;
        /// <summary>
        /// Packets collected for the current position and not yet saved. They are bound to the grid
        /// as an array and cleared when the form moves to another position.
        /// </summary>
        private List<Pakete> liPakete;
        
        #region clsPakete
        /// <summary>
        /// One collected packet: its serial number, article, storage source, and the quantity that
        /// will be posted for it. Anzahl holds either the piece count or the width meters,
        /// depending on how the article is counted.
        /// </summary>
        private class Pakete
        {
            public string Snid{get;set;}
            public string Paket{get;set;}
            public string Artid{get;set;}
            public double Anzahl{get;set;}
            public double Menge{get;set;}
            public string Masse{get;set;}
            public double Stueck{get;set;}
            public double Breitenmeter{get;set;}
            public string Depotid{get;set;}
            public string Stplid{get;set;}
        }
        #endregion
        #endregion

        public fKommissionierung()
        {
            InitializeComponent();
            this.SetFormSize();
            oUserContextBenutzer = Common.ConvertUserContext<Pocket.ACS.Radix.BenutzerNS.UserContext>(PocketWelvobexTechnik.Settings.oUserContext);
            
            // The helper is bound to the serial-number box and the info line. It keeps the last
            // resolved serial number in oSeriennummer, which later steps read.
            oSeriennummerHelper = new SeriennummerHelper(edSeriennummer, laInfo, "DE ");
        }

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btSpeichernBewegung = new System.Windows.Forms.Button();
            this.btBeenden = new System.Windows.Forms.Button();
            this.edLadeliste = new System.Windows.Forms.TextBox();
            this.laLadeliste = new System.Windows.Forms.Label();
            this.btAbschliessen = new System.Windows.Forms.Button();
            this.edSeriennummer = new System.Windows.Forms.TextBox();
            this.laSeriennummer = new System.Windows.Forms.Label();
            this.btNext = new System.Windows.Forms.Button();
            this.laInfo = new System.Windows.Forms.TextBox();
            this.edPosition = new System.Windows.Forms.TextBox();
            this.edMenge = new System.Windows.Forms.TextBox();
            this.laMenge = new System.Windows.Forms.Label();
            this.edInhalt = new System.Windows.Forms.TextBox();
            this.btKorrekturbuchung = new System.Windows.Forms.Button();
            this.btEinbuchung = new System.Windows.Forms.Button();
            this.Grid = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.colPaket = new System.Windows.Forms.DataGridTextBoxColumn();
            this.colAnzahl = new System.Windows.Forms.DataGridTextBoxColumn();
            this.colMenge = new System.Windows.Forms.DataGridTextBoxColumn();
            this.btnLoeschen = new System.Windows.Forms.Button();
            this.btAdd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btSpeichernBewegung
            // 
            this.btSpeichernBewegung.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btSpeichernBewegung.Location = new System.Drawing.Point(600, 167);
            this.btSpeichernBewegung.Name = "btSpeichernBewegung";
            this.btSpeichernBewegung.Size = new System.Drawing.Size(33, 229);
            this.btSpeichernBewegung.TabIndex = 150;
            this.btSpeichernBewegung.Text = "OK";
            this.btSpeichernBewegung.Click += new System.EventHandler(this.btSpeichernBewegung_Click);
            // 
            // btBeenden
            // 
            this.btBeenden.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btBeenden.Location = new System.Drawing.Point(138, 402);
            this.btBeenden.Name = "btBeenden";
            this.btBeenden.Size = new System.Drawing.Size(495, 27);
            this.btBeenden.TabIndex = 170;
            this.btBeenden.Text = "Beenden";
            this.btBeenden.Click += new System.EventHandler(this.btBeenden_Click);
            // 
            // edLadeliste
            // 
            this.edLadeliste.AcceptsReturn = true;
            this.edLadeliste.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.edLadeliste.Location = new System.Drawing.Point(74, 1);
            this.edLadeliste.Name = "edLadeliste";
            this.edLadeliste.Size = new System.Drawing.Size(560, 23);
            this.edLadeliste.TabIndex = 10;
            this.edLadeliste.GotFocus += new System.EventHandler(this.edTextbox_GotFocus);
            this.edLadeliste.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edLadeliste_KeyPress);
            // 
            // laLadeliste
            // 
            this.laLadeliste.Location = new System.Drawing.Point(3, 4);
            this.laLadeliste.Name = "laLadeliste";
            this.laLadeliste.Size = new System.Drawing.Size(73, 18);
            this.laLadeliste.Text = "Ladeliste";
            // 
            // btAbschliessen
            // 
            this.btAbschliessen.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btAbschliessen.Location = new System.Drawing.Point(3, 402);
            this.btAbschliessen.Name = "btAbschliessen";
            this.btAbschliessen.Size = new System.Drawing.Size(130, 27);
            this.btAbschliessen.TabIndex = 160;
            this.btAbschliessen.Text = "Abschließen";
            this.btAbschliessen.Click += new System.EventHandler(this.btAbschliessen_Click);
            // 
            // edSeriennummer
            // 
            this.edSeriennummer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.edSeriennummer.Location = new System.Drawing.Point(74, 76);
            this.edSeriennummer.Name = "edSeriennummer";
            this.edSeriennummer.Size = new System.Drawing.Size(480, 23);
            this.edSeriennummer.TabIndex = 70;
            this.edSeriennummer.GotFocus += new System.EventHandler(this.edTextbox_GotFocus);
            this.edSeriennummer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edSeriennummer_KeyPress);
            // 
            // laSeriennummer
            // 
            this.laSeriennummer.Location = new System.Drawing.Point(3, 78);
            this.laSeriennummer.Name = "laSeriennummer";
            this.laSeriennummer.Size = new System.Drawing.Size(73, 16);
            this.laSeriennummer.Text = "Seriennr.";
            // 
            // btNext
            // 
            this.btNext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btNext.Location = new System.Drawing.Point(600, 25);
            this.btNext.Name = "btNext";
            this.btNext.Size = new System.Drawing.Size(33, 47);
            this.btNext.TabIndex = 50;
            this.btNext.Text = "N";
            this.btNext.Click += new System.EventHandler(this.btNext_Click);
            // 
            // laInfo
            // 
            this.laInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.laInfo.BackColor = System.Drawing.SystemColors.Info;
            this.laInfo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.laInfo.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.laInfo.Location = new System.Drawing.Point(3, 432);
            this.laInfo.Name = "laInfo";
            this.laInfo.ReadOnly = true;
            this.laInfo.Size = new System.Drawing.Size(632, 19);
            this.laInfo.TabIndex = 180;
            this.laInfo.TabStop = false;
            // 
            // edPosition
            // 
            this.edPosition.AcceptsReturn = true;
            this.edPosition.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.edPosition.BackColor = System.Drawing.Color.Cornsilk;
            this.edPosition.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.edPosition.Location = new System.Drawing.Point(3, 25);
            this.edPosition.Multiline = true;
            this.edPosition.Name = "edPosition";
            this.edPosition.ReadOnly = true;
            this.edPosition.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.edPosition.Size = new System.Drawing.Size(591, 49);
            this.edPosition.TabIndex = 188;
            this.edPosition.TabStop = false;
            // 
            // edMenge
            // 
            this.edMenge.BackColor = System.Drawing.SystemColors.Info;
            this.edMenge.Location = new System.Drawing.Point(74, 138);
            this.edMenge.Name = "edMenge";
            this.edMenge.ReadOnly = true;
            this.edMenge.Size = new System.Drawing.Size(56, 23);
            this.edMenge.TabIndex = 195;
            // 
            // laMenge
            // 
            this.laMenge.Location = new System.Drawing.Point(3, 140);
            this.laMenge.Name = "laMenge";
            this.laMenge.Size = new System.Drawing.Size(85, 18);
            this.laMenge.Text = "Menge";
            // 
            // edInhalt
            // 
            this.edInhalt.AcceptsReturn = true;
            this.edInhalt.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.edInhalt.BackColor = System.Drawing.Color.Cornsilk;
            this.edInhalt.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.edInhalt.Location = new System.Drawing.Point(4, 101);
            this.edInhalt.Multiline = true;
            this.edInhalt.Name = "edInhalt";
            this.edInhalt.ReadOnly = true;
            this.edInhalt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.edInhalt.Size = new System.Drawing.Size(629, 34);
            this.edInhalt.TabIndex = 199;
            this.edInhalt.TabStop = false;
            // 
            // btKorrekturbuchung
            // 
            this.btKorrekturbuchung.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btKorrekturbuchung.Location = new System.Drawing.Point(600, 76);
            this.btKorrekturbuchung.Name = "btKorrekturbuchung";
            this.btKorrekturbuchung.Size = new System.Drawing.Size(33, 23);
            this.btKorrekturbuchung.TabIndex = 200;
            this.btKorrekturbuchung.Text = "KB";
            this.btKorrekturbuchung.Click += new System.EventHandler(this.btKorrekturbuchung_Click);
            // 
            // btEinbuchung
            // 
            this.btEinbuchung.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btEinbuchung.Location = new System.Drawing.Point(560, 76);
            this.btEinbuchung.Name = "btEinbuchung";
            this.btEinbuchung.Size = new System.Drawing.Size(34, 23);
            this.btEinbuchung.TabIndex = 201;
            this.btEinbuchung.Text = "EB";
            this.btEinbuchung.Click += new System.EventHandler(this.btEinbuchung_Click);
            // 
            // Grid
            // 
            this.Grid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Grid.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.Grid.Location = new System.Drawing.Point(4, 167);
            this.Grid.Name = "Grid";
            this.Grid.RowHeadersVisible = false;
            this.Grid.Size = new System.Drawing.Size(590, 229);
            this.Grid.TabIndex = 205;
            this.Grid.TableStyles.Add(this.dataGridTableStyle);
            // 
            // dataGridTableStyle
            // 
            this.dataGridTableStyle.GridColumnStyles.Add(this.colPaket);
            this.dataGridTableStyle.GridColumnStyles.Add(this.colAnzahl);
            this.dataGridTableStyle.GridColumnStyles.Add(this.colMenge);
            this.dataGridTableStyle.MappingName = "Pakete[]";
            // 
            // colPaket
            // 
            this.colPaket.Format = "";
            this.colPaket.FormatInfo = null;
            this.colPaket.HeaderText = "Paket";
            this.colPaket.MappingName = "Paket";
            // 
            // colAnzahl
            // 
            this.colAnzahl.Format = "";
            this.colAnzahl.FormatInfo = null;
            this.colAnzahl.HeaderText = "Anzahl";
            this.colAnzahl.MappingName = "Anzahl";
            // 
            // colMenge
            // 
            this.colMenge.Format = "";
            this.colMenge.FormatInfo = null;
            this.colMenge.HeaderText = "Menge";
            this.colMenge.MappingName = "Menge";
            // 
            // btnLoeschen
            // 
            this.btnLoeschen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnLoeschen.Location = new System.Drawing.Point(600, 138);
            this.btnLoeschen.Name = "btnLoeschen";
            this.btnLoeschen.Size = new System.Drawing.Size(33, 23);
            this.btnLoeschen.TabIndex = 206;
            this.btnLoeschen.Text = "X";
            this.btnLoeschen.Click += new System.EventHandler(this.btnLoeschen_Click);
            // 
            // btAdd
            // 
            this.btAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btAdd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btAdd.Location = new System.Drawing.Point(136, 138);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(458, 23);
            this.btAdd.TabIndex = 207;
            this.btAdd.Text = "Hinzufügen";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // fKommissionierung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.ControlBox = false;
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.btnLoeschen);
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.btEinbuchung);
            this.Controls.Add(this.btKorrekturbuchung);
            this.Controls.Add(this.edInhalt);
            this.Controls.Add(this.edMenge);
            this.Controls.Add(this.laMenge);
            this.Controls.Add(this.edPosition);
            this.Controls.Add(this.laInfo);
            this.Controls.Add(this.btNext);
            this.Controls.Add(this.edSeriennummer);
            this.Controls.Add(this.laSeriennummer);
            this.Controls.Add(this.btAbschliessen);
            this.Controls.Add(this.edLadeliste);
            this.Controls.Add(this.laLadeliste);
            this.Controls.Add(this.btSpeichernBewegung);
            this.Controls.Add(this.btBeenden);
            this.Name = "fKommissionierung";
            this.Text = "Kommisionierung";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fKommissionierung_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region Form
        /// <summary>
        /// Replaces the designer captions with localized texts and then resets the form to its
        /// empty state.
        /// </summary>
        private void fKommissionierung_Load(object sender, EventArgs e)
        {
            this.Text = PocketWelvobexTechnikText.Kommissionierung;
            this.laLadeliste.Text = PocketWelvobexTechnikText.Ladeliste;
            this.btAbschliessen.Text = PocketWelvobexTechnikText.Ausliefern;
            this.btBeenden.Text = ACSText.Cancel;
            this.btSpeichernBewegung.Text = "OK";

            InitForm();
        }
        #endregion

        #region Initdaten
        /// <summary>
        /// Resets the form to its empty state with no load list. The list of positions is reused
        /// and emptied rather than replaced, and CheckDataSetFocus then asks for a load-list scan.
        /// </summary>
        private void InitForm()
        {
            this.oLadeliste = null;
            if (this.liLadelistenpositionen == null)
            {
                this.liLadelistenpositionen = new List<VkLadelistePosition>();
            }
            this.liLadelistenpositionen.Clear();
            this.edLadeliste.Text = "";

            this.iPosIndexReaded = 0;
            Clear();
            this.SetButtonState();
            CheckDataSetFocus();
        }

        /// <summary>
        /// Drops the current position, any scanned serial number, its stock record and all
        /// collected packets. Load-list data and the position index are left alone.
        /// </summary>
        private void Clear()
        {
            if (liPakete != null)
            {
                liPakete.Clear();
            }

            this.oLadelisteposition = null;
            this.oSeriennummerHelper.Clear();
            this.seriennummerlagermenge = null;

            this.edPosition.Text = "";
            this.edMenge.Text = "";
            this.laInfo.Text = "";
        }

        /// <summary>
        /// Selects the first position from iPosIndexReaded onward that is still open and shows it.
        /// For example, with three positions, if index 0 has MengeErfasst 10 and Menge 10 while
        /// index 1 has 4 of 10, the loop stops at index 1. If every position after the index is
        /// fulfilled, the index ends at Count and oLadelisteposition is null.
        /// </summary>
        private void InitBew() // Nächste Position holen
        {
            Clear();
            this.oLadelisteposition = null;
            this.artikelmassverwaltungwerte = null;
            string fehlertext = "";
            string fehlerdetail = "";
            try
            {
                if (oLadeliste != null && liLadelistenpositionen != null)
                {
                    // If the index is already past the end, no position is selected, and
                    // setPositiontext shows the end text.
                    if (liLadelistenpositionen.Any() && this.iPosIndexReaded < liLadelistenpositionen.Count())
                    {
                        this.oLadelisteposition = this.liLadelistenpositionen[this.iPosIndexReaded];
                        if (oLadelisteposition.MengeErfasst >= oLadelisteposition.Menge)
                        {
                            bool exit = false;
                            try
                            {
                                while (!exit)
                                {
                                    // The loop starts from the next index, because the position at
                                    // the current index was just found to be fulfilled.
                                    this.iPosIndexReaded++;
                                    if (this.iPosIndexReaded >= this.liLadelistenpositionen.Count())
                                    {
                                        this.oLadelisteposition = null;
                                        exit = true;
                                    }
                                    else
                                    {
                                        this.oLadelisteposition = this.liLadelistenpositionen[this.iPosIndexReaded];

                                        if (this.oLadelisteposition.MengeErfasst < this.oLadelisteposition.Menge)
                                        {
                                            exit = true; // Nächste Position nicht erfüllt
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                this.oLadelisteposition = null;
                                exit = true;
                            }
                        }
                        
                    }

                    // A normal pass returns here. The code after the catch runs only when no load
                    // list is loaded or when an exception was caught.
                    setPositiontext();
                    setInhalttext();
                    SetButtonState();
                    CheckDataSetFocus();
                    return;
                }
            }
            catch (Exception ex)
            {
                fehlertext = ACSText.InternerFehler;
                fehlerdetail = ex.Message;
            }
            // An exception while selecting a position shows an error dialog and then kills the
            // whole process, not just this form.
            if (!string.IsNullOrEmpty(fehlertext.Trim()))
            {
                fACSError oERR = new fACSError(fehlertext, fehlerdetail, ACSText.ErrorMessage);
                oERR.ShowDialog();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                return;
            }
            liPakete.Clear();
            RefreshPaketetabelle();
            setPositiontext();
            SetButtonState();
            CheckDataSetFocus();
        }

        /// <summary>
        /// Resets only the serial-number scan after a packet has been added. The position and the
        /// collected packets stay, and the grid is redrawn to include the new packet.
        /// </summary>
        private void InitPaket()
        {
            this.oSeriennummerHelper.Clear();
            this.seriennummerlagermenge = null;

            this.edMenge.Text = "";
            this.laInfo.Text = "";
            RefreshPaketetabelle();
            setInhalttext();
            SetButtonState();
            CheckDataSetFocus();
        }

        /// <summary>
        /// The grid is bound to an array copy of the packet list, so every change to liPakete needs
        /// this call before it shows. Setting the DataSource to null first forces the grid to
        /// rebind.
        /// </summary>
        private void RefreshPaketetabelle()
        {
            Grid.DataSource = null;
            if (liPakete != null)
            {
                Grid.DataSource = liPakete.ToArray();
                // A DataGrid applies a table style only when its MappingName matches the bound
                // list's type name. For this array that name is "Pakete[]", which selects the
                // three designer columns.
                Grid.TableStyles[0].MappingName = Grid.DataSource.GetType().Name;
            }
        }
        #endregion

        #region Anzeige
        /// <summary>
        /// Builds the one-line description of the current position: article code and description,
        /// measures, amount in pieces or width meters, open quantity, and the serial numbers named
        /// in the order. It also fetches the article's measure values, which later steps need.
        /// </summary>
        private void setPositiontext()
        {
            this.edPosition.Text = "";
            if (oLadelisteposition != null)
            {

                edPosition.Text = oLadelisteposition.ArtKode.Trim() + " - " + oLadelisteposition.ArtBeschreibung.Trim();

                // The open quantity is what is still left to pick. For example, Menge 10 with
                // MengeErfasst 4 gives 6, and both the measure query and the text use it.
                var mengeOffen = oLadelisteposition.Menge - oLadelisteposition.MengeErfasst;

                Pocket.ACS.Radix.StammdatenNS.Artikelmasse oartikelmasse = new Pocket.ACS.Radix.StammdatenNS.Artikelmasse();
                oartikelmasse.Artid = oLadelisteposition.ArtID;
                oartikelmasse.Menge = mengeOffen;
                oartikelmasse.MengeSpecified = true;
                oartikelmasse.isMengeStkBtm = false;
                oartikelmasse.isMengeStkBtmSpecified = true;

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // The service fills artikelmassverwaltungwerte through its out parameter. If the
                // call yields nothing, the field stays null, and the measure and amount parts of
                // the text are left out.
                var result = StammdatenProxy.Try(q => q.GetArtikelmassverwaltungswerte(oartikelmasse, out this.artikelmassverwaltungwerte));
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                
                if (this.artikelmassverwaltungwerte != null)
                {
                    // A value of 1 means the article is counted in pieces. Any other value shows
                    // width meters with up to three decimals.
                    if (this.artikelmassverwaltungwerte.Artstueckberechnen == 1)
                    {
                        this.laMenge.Text = "Stück";
                        this.edMenge.Text = this.artikelmassverwaltungwerte.Stueck.ToString("0");
                    }
                    else
                    {
                        this.laMenge.Text = "Breitenm.";
                        this.edMenge.Text = this.artikelmassverwaltungwerte.Breitenmeter.ToString("0.###");
                    }

                    // Measures stored on the order line take precedence over the article's general
                    // measures.
                    if (oLadelisteposition.VklfsbewMassverwaltungwerte!=null && !string.IsNullOrEmpty(oLadelisteposition.VklfsbewMassverwaltungwerte.Masse))
                    {
                        this.edPosition.Text = this.edPosition.Text + " - " + oLadelisteposition.VklfsbewMassverwaltungwerte.Masse;
                    }
                    else
                    {
                        this.edPosition.Text = this.edPosition.Text + " - " + this.artikelmassverwaltungwerte.Masse;
                    }
                    this.edPosition.Text = this.edPosition.Text + " - " + this.laMenge.Text + ": " + this.edMenge.Text;
                }
                this.edPosition.Text = this.edPosition.Text + " - Offen: " + mengeOffen.ToString("0.###") + " " + oLadelisteposition.Masseinheit;

                // When the order names serial numbers, each one is appended, sorted by serial
                // number and separated by semicolons. The first one that is not yet in
                // SeriennummernKommissioniert is put into the scan box.
                if (oLadelisteposition.Seriennummern != null && oLadelisteposition.Seriennummern.Count() > 0)
                {
                    this.edSeriennummer.Text = "";
                    string trenner = "";
                    foreach (var seriennummerAusAuftrag in oLadelisteposition.Seriennummern.OrderBy(q => q.Seriennummer))
                    {
                        this.edPosition.Text = this.edPosition.Text + (trenner + " SN: " + seriennummerAusAuftrag.Seriennummer.Trim() + " " + seriennummerAusAuftrag.Menge.ToString("0.###")).Trim();
                        trenner = ";";
                        if (this.edSeriennummer.Text == "")
                        {
                            bool geladen = false;
                           
                            if (oLadelisteposition.SeriennummernKommissioniert != null)
                            {
                                // Serial numbers are compared after trimming, so trailing padding
                                // from the service does not stop a match.
                                geladen = oLadelisteposition.SeriennummernKommissioniert.Where(q => q.Seriennummer.Trim() == seriennummerAusAuftrag.Seriennummer.Trim()).ToList().Count() > 0;
                            }
                            if (!geladen)
                            {
                                this.edSeriennummer.Text = seriennummerAusAuftrag.Seriennummer.Trim();
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(this.edSeriennummer.Text))
                    {
                        // Reads the pre-filled serial number at once, so the first packet the
                        // order still needs is ready to add without scanning.
                        lesenSeriennummer(); // Das erste Paket lesen
                    }
                }
            }
            else if (liLadelistenpositionen != null && liLadelistenpositionen.Any())
            {
                edPosition.Text = PocketWelvobexTechnikText.Ende;
            }
            RefreshPaketetabelle();
        }

        /// <summary>
        /// Describes the scanned packet: its stock quantity with the position's unit, its storage
        /// place code (or, when no storage place is set, its depot code), and its pieces or width
        /// meters and measures. The text is shown only when a position, a resolved serial number
        /// and a stock record all exist.
        /// </summary>
        private void setInhalttext()
        {
            this.edInhalt.Text = "";
            if (oLadelisteposition != null && this.oSeriennummerHelper.oSeriennummer != null && this.seriennummerlagermenge != null)
            {
                this.edInhalt.Text = "Paketmenge: " + this.seriennummerlagermenge.Menge.ToString("0.###") + " " + (!string.IsNullOrEmpty(oLadelisteposition.Masseinheit) ? oLadelisteposition.Masseinheit.Trim():"");
                if (!string.IsNullOrEmpty(this.seriennummerlagermenge.Stplid))
                {
                    this.edInhalt.Text = this.edInhalt.Text + " (Stpl:" + this.seriennummerlagermenge.Stplkode.Trim() + ")";
                }
                else
                {
                    this.edInhalt.Text = this.edInhalt.Text + " (Depot:" + this.seriennummerlagermenge.Depotkode.Trim() + ")";
                }
                if (this.artikelmassverwaltungwerte != null)
                {
                    if (this.artikelmassverwaltungwerte.Artstueckberechnen == 1)
                    {
                        this.laMenge.Text = "Stück";
                        // With measure values loaded, the amount box switches from the position's
                        // open amount to the amount in the scanned packet.
                        this.edMenge.Text = this.oSeriennummerHelper.oSeriennummer.Snpaketstueck.ToString("0");
                        this.edInhalt.Text = this.edInhalt.Text + " - " + this.oSeriennummerHelper.oSeriennummer.Snpaketstueck.ToString("0") + " Stück";
                    }
                    else
                    {
                        this.laMenge.Text = "Breitenm.";
                        this.edMenge.Text = this.oSeriennummerHelper.oSeriennummer.Snpaketbreitenmeter.ToString("0.###");
                        this.edInhalt.Text = this.edInhalt.Text + " - " + this.oSeriennummerHelper.oSeriennummer.Snpaketbreitenmeter.ToString("0.###") + " " + "Breitenm.";

                        
                    }
                    this.edInhalt.Text = this.edInhalt.Text + " - " + this.oSeriennummerHelper.oSeriennummer.Snpaketmasse;
                }
            }
        }

        /// <summary>
        /// Sets every button from the current state. Next is allowed only while no packets are
        /// collected, so collected packets cannot be carried over to another position. Save needs a
        /// position and at least one packet.
        /// </summary>
        private void SetButtonState()
        {
            this.btAdd.Enabled = this.oLadelisteposition != null;
            this.btNext.Enabled = this.oLadeliste != null &&  (this.liPakete == null || this.liPakete.Count == 0);
            this.btnLoeschen.Enabled = this.liPakete != null && this.liPakete.Count > 0;
            this.btSpeichernBewegung.Enabled = this.oLadelisteposition != null && this.liPakete != null && this.liPakete.Count > 0;
            this.btAbschliessen.Enabled = this.oLadeliste != null;
            this.btEinbuchung.Enabled = oLadelisteposition != null;
            this.btKorrekturbuchung.Enabled = oLadelisteposition != null;
        }
        #endregion

        #region Helper
        /// <summary>
        /// Enables or disables a text box and gives it the matching background color.
        /// </summary>
        private void ControlEnableDisable(TextBox oTextBox, Boolean Enable)
        {
            oTextBox.Enabled = Enable;
            if (Enable)
            {
                oTextBox.BackColor = SystemColors.Window;
            }
            else
            {
                oTextBox.BackColor = SystemColors.InactiveBorder;
            }
        }

        /// <summary>
        /// Moves the focus to the next expected input: the load-list box when none is loaded (after
        /// a full Clear), otherwise the serial-number box until a serial number is resolved, and
        /// then the add button.
        /// </summary>
        private void CheckDataSetFocus()
        {
            if (this.oLadeliste == null)
            {
                Clear();
                this.laInfo.Text = PocketWelvobexTechnikText.ScanLadeliste;
                this.edLadeliste.Focus();
                return;
            }
            else
            {
                this.laInfo.Text = "";
            }
            if (this.oSeriennummerHelper.oSeriennummer == null)
            {
                this.edSeriennummer.Focus();
            }
            else
            {
                this.btAdd.Focus();
            }
        }
        #endregion

        private void btBeenden_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Ladeliste
        /// <summary>
        /// Carriage return (character 13) is what ends a scan or typed entry and starts the lookup.
        /// </summary>
        private void edLadeliste_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                ScanLadeliste();
            }
        }

        /// <summary>
        /// Loads the load list whose number is in the text box. If loading fails, the form is reset
        /// and the service's error text is shown in the info line.
        /// </summary>
        private void ScanLadeliste()
        {
            // The old list is dropped before the call. An empty entry therefore leaves the form
            // with no load list at all.
            this.oLadeliste = null;
            if (string.IsNullOrEmpty(this.edLadeliste.Text.Trim()))
            {
                SetButtonState();
                CheckDataSetFocus();
                return;
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // The service fills oLadeliste directly through its out parameter.
            var serviceresult = VerkaufProxy.Try(q => q.GetLadelisteByID(this.edLadeliste.Text, "", PocketWelvobexTechnik.Settings.Language,1, true, true, true, out oLadeliste));
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            if (!serviceresult.ResultOK)
            {
                var errortext = Common.GetErrorFromServiceResult(serviceresult, PocketWelvobexTechnik.Settings.Language);
                InitForm();
                this.laInfo.Text = errortext;
                return;
            }

            // The box then shows the key the service returned, not the text that was scanned.
            this.edLadeliste.Text = oLadeliste.Vklfskey;

            // Positions are picked in storage place order and then by article code, so a walk
            // through the list follows the storage places.
            liLadelistenpositionen = oLadeliste.Positionen.OrderBy(x => x.Stplkode).ThenBy(x => x.ArtKode).ToList();

            // Starts at the first position. InitBew skips ahead past any position that is already
            // fully picked.
            this.iPosIndexReaded = 0;
            InitBew();
        }
        #endregion
        #region Bewegungen

        private void VorschlagMenge()
        {
            if (this.oSeriennummerHelper.oSeriennummer != null)
            {
                var snid = oSeriennummerHelper.oSeriennummer.Snid;
            }
            var menge = 0.0;
            this.edMenge.Text = menge.ToString("g");
        }

        #region Speichern
        private void btSpeichernBewegung_Click(object sender, EventArgs e)
        {
            SpeichernLadelisteBewegungen();
        }

        /// <summary>
        /// Posts every collected packet as a movement on the current position's line and then moves
        /// on to the next open position. All packets must belong to the position's article; a
        /// single mismatch aborts before anything is sent.
        /// </summary>
        private void SpeichernLadelisteBewegungen()
        {
            if (KontrolleBewegung())
            {
                var mengengesamt = 0.0;
                foreach (var oartikelpaket in liPakete)
                {
                    mengengesamt = mengengesamt + oartikelpaket.Menge;
                    if (oLadelisteposition.ArtID != oartikelpaket.Artid)
                    {
                        this.laInfo.Text = PocketWelvobexTechnikText.ArtikelFalsch;
                        return;
                    }
                }

                // A total that, with what is already picked, exceeds the ordered quantity needs
                // confirmation. Answering No aborts without saving.
                if (mengengesamt + oLadelisteposition.MengeErfasst > oLadelisteposition.Menge)
                {
                    if(MessageBox.Show(PocketWelvobexTechnikText.MengeGroesserMengeLadelisteWeiter, PocketWelvobexTechnikText.Kommissionierung,MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)== DialogResult.No)
                    {
                        this.laInfo.Text = PocketWelvobexTechnikText.MengeGroesserMengeLadeliste;
                        this.edMenge.Focus();
                        return;
                    }
                }

                // One parameter object is reused for all packets. The fields that are the same for
                // every packet are set once here, and the loop overwrites only depot, storage
                // place, article, serial number and quantity.
                LadelistebewSaveParameters parameter = new LadelistebewSaveParameters();
                Pocket.ACS.Radix.VerkaufNS.UserContext oUserContext = Common.ConvertUserContext<Pocket.ACS.Radix.VerkaufNS.UserContext>(PocketWelvobexTechnik.Settings.oUserContext);
                Kommissionierungsinfo[] outKommissionierungsinfolist = null;
                parameter.inVklfsstuid = "";
                parameter.inVklfsladelistenpaketnr = 0.0;
                parameter.inVklfsladelistenpaketnrSpecified = true;
                parameter.inDepotID = "";
                parameter.inStellplatzID = "";
                parameter.inStellplatzIDSoll=oLadelisteposition.Stplid;
                parameter.inArtikelID = "";
                parameter.inSeriennummerID = "";
                parameter.inMenge = 0;
                parameter.inMengeSpecified = true;
                parameter.inUseKollonummern = 1;
                parameter.inUseKollonummernSpecified = true;
                parameter.inKollonummerToUse = "";
                parameter.inWertBewnumoption1 = 0;
                parameter.inWertBewnumoption1Specified = true;
                parameter.inBemerkung = "";
                // Ties each posted movement to the current position's line through its ID.
                parameter.inVklfsbewID = oLadelisteposition.ID;

                foreach (var oartikelpaket in liPakete)
                {

                    parameter.inDepotID = oartikelpaket.Depotid;
                    parameter.inStellplatzID = oartikelpaket.Stplid;
                    parameter.inArtikelID = oartikelpaket.Artid;
                    parameter.inSeriennummerID = oartikelpaket.Snid;
                    parameter.inMenge = Convert.ToDecimal(oartikelpaket.Menge);

                    // Each packet is sent in its own call. A failed call shows a message box, and
                    // the loop still goes on with the next packet.
                    var serviceresult = VerkaufProxy.Try(q => q.SetLadelistebew(parameter, oUserContext, out outKommissionierungsinfolist));
                    if (!serviceresult.ResultOK)
                    {
                        MessageBox.Show(Common.GetErrorFromServiceResult(serviceresult, "DE"));
                    }
                    else
                    {
                        if (outKommissionierungsinfolist!=null)
                        {
                            foreach (var onewKommissionierungsinfo in outKommissionierungsinfolist)
                            {
                                // Only returned records for the position's own article raise its
                                // picked quantity. For example, MengeErfasst 4 plus returned
                                // quantities 3 and 2 gives 9.
                                if (onewKommissionierungsinfo.Artid == oLadelisteposition.ArtID)
                                {
                                    oLadelisteposition.MengeErfasst = oLadelisteposition.MengeErfasst + onewKommissionierungsinfo.Menge;
                                }
                            }
                        }
                    }
                }
                // Once the picked quantity reaches the ordered quantity, the position
                // index is advanced once, so InitBew continues after this position.
                if (oLadelisteposition.Menge <= oLadelisteposition.MengeErfasst)
                {
                    iPosIndexReaded++;
                }
                // InitBew clears the collected packets, so packets that failed to save are dropped
                // as well.
                InitBew(); // Nächste Position holen
            }
        }

        /// <summary>
        /// Returns false only when there are collected packets but no load list, after resetting
        /// buttons and focus. In every other case saving may go ahead.
        /// </summary>
        private bool KontrolleBewegung()
        {
            if (oLadeliste == null && liPakete != null && liPakete.Count()>0)
            {
                SetButtonState();
                CheckDataSetFocus();
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Marks the whole load list as delivered through the sales service. On success the form
        /// closes; on failure the service's exception text goes to the info line, or, if that is
        /// empty, an error dialog is shown.
        /// </summary>
        private void btAbschliessen_Click(object sender, EventArgs e)
        {
            if (this.oLadeliste == null)
            {
                return;
            }

            // nach aufgelaufenen Differenzen prüfen
            bool prueflauf1 = true;
            VkLadelistePosition[] liLadelistebewDifferenzen = null;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // Runs the difference check for the list before delivery. The positions it returns are
            // not used further here.
            var serviceresult = VerkaufProxy.TryGeneric<Pocket.ACS.Radix.VerkaufNS.ServiceResult>(q => q.CheckLadeListeDifferenzen(this.oLadeliste.VklfsID, 0.0, true, 1, true, out liLadelistebewDifferenzen));
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            // Ausführen:
            if (prueflauf1)
            {
                VkLadelistePosition[] liVkLadelistePosition;
                Pocket.ACS.Radix.VerkaufNS.UserContext oUserContext = Common.ConvertUserContext<Pocket.ACS.Radix.VerkaufNS.UserContext>(PocketWelvobexTechnik.Settings.oUserContext);
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                var serviceresultAbschliessen = VerkaufProxy.Try(q => q.AusliefernLadeliste(this.oLadeliste.VklfsID, true, true, 1, true,  oUserContext, out liVkLadelistePosition));
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                if (serviceresultAbschliessen.ResultOK)
                {
                    this.laInfo.Text = PocketWelvobexTechnikText.Abgeschlossen;
                    this.Close();
                }
                else
                {
                    if (!string.IsNullOrEmpty(serviceresultAbschliessen.Exceptionmessage))
                    {
                        this.laInfo.Text = serviceresultAbschliessen.Exceptionmessage;
                    }
                    else
                    {
                        fACSError oERR = new fACSError(Common.GetErrorFromServiceResult(serviceresultAbschliessen, PocketWelvobexTechnik.Settings.Language), Common.GetErrorFromServiceResult(serviceresultAbschliessen, PocketWelvobexTechnik.Settings.Language), "Information");
                        oERR.ShowDialog();
                    }
                }
            }
        }
        #endregion

        #region Seriennummer
        private void edSeriennummer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                lesenSeriennummer();
            }
        }
        /// <summary>
        /// Resolves the serial number in the scan box against the current position's article and
        /// fetches its stock. Without a position or a serial number it only resets the buttons and
        /// focus.
        /// </summary>
        private void lesenSeriennummer()
        {
            this.laInfo.Text = "";
            if (oLadelisteposition == null || string.IsNullOrEmpty(this.edSeriennummer.Text.Trim()))
            {
                SetButtonState();
                CheckDataSetFocus();
                return;
            }
            // When the helper's Execute returns false, no stock lookup is made.
            if (!oSeriennummerHelper.Execute(oLadelisteposition.ArtID))
            {
                return;
            }
            seriennummerlagermenge = null;
            Seriennummerlagermenge[] seriennummerlagermengen = null;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            var serviceresult = LagerProxy.Try(q => q.GetSeriennummerLagermengenliste(oSeriennummerHelper.oSeriennummer.Snid, "", "", out seriennummerlagermengen));
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if (serviceresult.ResultOK)
            {
                if (seriennummerlagermengen!=null && seriennummerlagermengen.Any())
                {
                    // Only the first stock record is used. If the service returns none,
                    // seriennummerlagermenge stays null and AddPaket will not take this packet.
                    this.seriennummerlagermenge = seriennummerlagermengen[0];
                }
            }
            setInhalttext();
            CheckDataSetFocus();
            SetButtonState();
        }
        #endregion

        #region GotFocus
        /// <summary>
        /// Selects all text when a box gets focus, so the next scan replaces the old value instead
        /// of being appended to it.
        /// </summary>
        private void edTextbox_GotFocus(object sender, EventArgs e)
        {
            (sender as TextBox).SelectAll();
        }
        #endregion

        #region AktualisierePosition
        /// <summary>
        /// Skips to the following position, even an open one, and then lets InitBew search onward
        /// from there for an open position.
        /// </summary>
        private void btNext_Click(object sender, EventArgs e)
        {
            this.iPosIndexReaded++;
            InitBew();

            // After passing the end, the index is set to -1. The next press increments it to 0, so
            // the walk starts over at the first position.
            if (iPosIndexReaded >= this.liLadelistenpositionen.Count())
            {
                iPosIndexReaded = -1;
                return;
            }
        }
        #endregion

        #region Loeschen
        /// <summary>
        /// Removes the packet in the grid's current row. Row indexes match the list because the
        /// grid is bound to an array copy in the same order.
        /// </summary>
        private void btnLoeschen_Click(object sender, EventArgs e)
        {
            if (liPakete != null
                && liPakete.Count>0
                && liPakete.Count>Grid.CurrentRowIndex
            )
            {
                liPakete.RemoveAt(Grid.CurrentRowIndex);
                RefreshPaketetabelle();
                SetButtonState();
            }
        }
        #endregion

        #region AddPaket
        private void btAdd_Click(object sender, EventArgs e)
        {
            AddPaket(this.oSeriennummerHelper.oSeriennummer);
        }

        /// <summary>
        /// Adds the serial number as a packet for the current position, or updates it if its Snid
        /// is already collected. Nothing happens unless the packet has a stock record with a
        /// quantity above zero.
        /// </summary>
        private void AddPaket(Seriennummer oSeriennummer)
        {
            if (  oSeriennummer!=null 
                  && seriennummerlagermenge!=null
                  && seriennummerlagermenge.Menge>0
                )
            {
                // By default the packet's own quantity is posted. A quantity given for this serial
                // number in the order overrides it.
                double menge = oSeriennummer.Snpaketmenge;

                // Serial numbers are matched after trimming, in the same way as setPositiontext
                // does.
                var seriennummerAusAuftrag = oLadelisteposition.Seriennummern == null ? null : oLadelisteposition.Seriennummern.Where(q => q.Seriennummer.Trim() == oSeriennummer.Snseriennummer.Trim()).FirstOrDefault();

                if (seriennummerAusAuftrag != null)
                {
                    menge = seriennummerAusAuftrag.Menge;
                }
                else if (oLadelisteposition.VklfsbewMassverwaltungwerte != null && this.artikelmassverwaltungwerte != null)
                {
                    if (     oLadelisteposition.VklfsbewMassverwaltungwerte.Artlaenge != this.artikelmassverwaltungwerte.Artlaenge
                            || oLadelisteposition.VklfsbewMassverwaltungwerte.Artbreite != this.artikelmassverwaltungwerte.Artbreite
                            || oLadelisteposition.VklfsbewMassverwaltungwerte.Arthoehe != this.artikelmassverwaltungwerte.Arthoehe
                    )
                    {
                        // The factor multiplies each dimension that is above zero and flagged to
                        // be computed, divided by its conversion value (or by 1 when that value is
                        // 0). For example, length 2.5 with conversion 0 and width 1200 with
                        // conversion 1000 give 2.5 × 1.2 = 3. Ten pieces then give a quantity of
                        // 30.
                        double faktor = 1;
                        if (oLadelisteposition.VklfsbewMassverwaltungwerte.Artlaenge > 0 && oLadelisteposition.VklfsbewMassverwaltungwerte.Artlaengeberechnen == 1)
                        {
                            faktor = faktor * oLadelisteposition.VklfsbewMassverwaltungwerte.Artlaenge / (oLadelisteposition.VklfsbewMassverwaltungwerte.Artlaengeumrechnung != 0 ? oLadelisteposition.VklfsbewMassverwaltungwerte.Artlaengeumrechnung : 1);
                        }
                        if (oLadelisteposition.VklfsbewMassverwaltungwerte.Artbreite > 0 && oLadelisteposition.VklfsbewMassverwaltungwerte.Artbreiteberechnen == 1)
                        {
                            faktor = faktor * oLadelisteposition.VklfsbewMassverwaltungwerte.Artbreite / (oLadelisteposition.VklfsbewMassverwaltungwerte.Artbreiteumrechnung != 0 ? oLadelisteposition.VklfsbewMassverwaltungwerte.Artbreiteumrechnung : 1);
                        }
                        if (oLadelisteposition.VklfsbewMassverwaltungwerte.Arthoehe > 0 && oLadelisteposition.VklfsbewMassverwaltungwerte.Arthoeheberechnen == 1)
                        {
                            faktor = faktor * oLadelisteposition.VklfsbewMassverwaltungwerte.Arthoehe / (oLadelisteposition.VklfsbewMassverwaltungwerte.Arthoeheumrechnung != 0 ? oLadelisteposition.VklfsbewMassverwaltungwerte.Arthoeheumrechnung : 1);
                        }
                        if (faktor > 0)
                        {
                            // The count is in pieces when the order line computes pieces,
                            // otherwise it is the packet's width meters. When no dimension
                            // qualifies, the factor stays 1 and the count itself becomes the
                            // quantity.
                            double anzahl = oSeriennummer.Snpaketstueck;
                            if (oLadelisteposition.VklfsbewMassverwaltungwerte.Artstueckberechnen != 1)
                            {
                                anzahl = oSeriennummer.Snpaketbreitenmeter;
                            }
                            menge = anzahl * faktor;
                        }
                    }
                    
                }

                bool bearbeitet=false;
                if (this.liPakete!=null)
                {
                    foreach(var oArtikelpaket in liPakete)
                    {
                        // Scanning the same serial number again refreshes its existing entry
                        // instead of adding a duplicate.
                        if (oArtikelpaket.Snid==oSeriennummer.Snid)
                        {
                                oArtikelpaket.Anzahl = artikelmassverwaltungwerte != null && artikelmassverwaltungwerte.Artstueckberechnen == 1 ? oSeriennummer.Snpaketstueck : oSeriennummer.Snpaketbreitenmeter;
                                oArtikelpaket.Stueck = oSeriennummer.Snpaketstueck;
                                oArtikelpaket.Breitenmeter = oSeriennummer.Snpaketbreitenmeter;

                                oArtikelpaket.Menge = menge;
                                oArtikelpaket.Depotid = this.seriennummerlagermenge.Depotid;
                                oArtikelpaket.Stplid = this.seriennummerlagermenge.Stplid;
                            
                                bearbeitet = true;
                                break;
                        }
                    }
                }
                if (!bearbeitet)
                {
                    var oArtikelpaket = new Pakete()
                    {
                        Snid =oSeriennummer.Snid
                        , Paket = oSeriennummer.Snseriennummer.Trim()
                        , Artid = oSeriennummer.Artikel.Artid
                        , Anzahl = artikelmassverwaltungwerte != null && artikelmassverwaltungwerte.Artstueckberechnen == 1 ? oSeriennummer.Snpaketstueck : oSeriennummer.Snpaketbreitenmeter

                        , Stueck = oSeriennummer.Snpaketstueck
                        , Breitenmeter = oSeriennummer.Snpaketbreitenmeter
                        , Menge = menge
                        , Depotid = this.seriennummerlagermenge.Depotid
                        , Stplid = this.seriennummerlagermenge.Stplid                        
                    };
                    if (this.liPakete==null)
                    {
                        this.liPakete = new List<Pakete>();
                    }
                    this.liPakete.Add(oArtikelpaket);
                }
                // Resets the serial-number scan but keeps the collected packets, so the next
                // packet can be scanned.
                InitPaket();
            }
        }
        #endregion

        #region Buttonsformate
        /// <summary>
        /// Opens the booking-in dialog for the position's depot and article. Every serial number it
        /// reports as booked is loaded, given its first stock record, and added as a packet. The
        /// position text is then rebuilt.
        /// </summary>
        private void btEinbuchung_Click(object sender, EventArgs e)
        {
            if (this.oLadelisteposition != null)
            {
                fEinbuchung oEinbuchung = new fEinbuchung(this.oLadelisteposition.Depotid, this.oLadelisteposition.ArtKode);
                if (oEinbuchung.ShowDialog() == DialogResult.OK)
                {
                    if (null != oEinbuchung.liSnidsGebucht && oEinbuchung.liSnidsGebucht.Count > 0)
                    {
                        foreach (string snid in oEinbuchung.liSnidsGebucht)
                        {
                            Seriennummer oSeriennummer = null;
                            var result1 = StammdatenProxy.Try(q => q.GetSeriennummerFromID(snid, out oSeriennummer));
                            if (result1.ResultOK)
                            {
                                // The stock record is reset for each serial number. Without this,
                                // a serial number with no stock would be added with the previous
                                // one's record.
                                seriennummerlagermenge = null;
                                Seriennummerlagermenge[] seriennummerlagermengen = null;
                                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                                var serviceresult = LagerProxy.Try(q => q.GetSeriennummerLagermengenliste(oSeriennummer.Snid, "", "", out seriennummerlagermengen));
                                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                                if (serviceresult.ResultOK)
                                {
                                    if (seriennummerlagermengen != null && seriennummerlagermengen.Any())
                                    {
                                        this.seriennummerlagermenge = seriennummerlagermengen[0];
                                    }
                                }
                                AddPaket(oSeriennummer);
                            }
                        }
                    }
                    setPositiontext();
                    SetButtonState();
                    CheckDataSetFocus();
                }
                // The dialog is disposed whether or not it returned OK.
                oEinbuchung.Dispose();
            }
        }

        /// <summary>
        /// Opens the correction dialog for the scanned packet in the position's depot. After a
        /// confirmed correction, the serial number is read again so that the corrected stock is
        /// used before the packet is added.
        /// </summary>
        private void btKorrekturbuchung_Click(object sender, EventArgs e)
        {
            // A serial number must be resolved first, since the dialog is opened for that packet.
            if (this.oSeriennummerHelper.oSeriennummer == null)
            {
                laInfo.Text = ACSText.ScanSeriennummer;
                return;
            }
            if (this.oLadelisteposition != null)
            {
                fPaketkorrekturbuchungAusKommissionierung oPaketkorrekturbuchungAusKommissionierung = new fPaketkorrekturbuchungAusKommissionierung(this.oLadelisteposition.Depotid, this.oSeriennummerHelper.oSeriennummer.Snseriennummer);
                if (oPaketkorrekturbuchungAusKommissionierung.ShowDialog() == DialogResult.OK)
                {
                    edSeriennummer.Text = this.oSeriennummerHelper.oSeriennummer.Snseriennummer.Trim();
                    lesenSeriennummer();
                    AddPaket(this.oSeriennummerHelper.oSeriennummer);

                    setPositiontext();
                    SetButtonState();
                    CheckDataSetFocus();
                }
                oPaketkorrekturbuchungAusKommissionierung.Dispose();
            }
        }
        #endregion
    }
}
