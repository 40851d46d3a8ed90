/*
 * Books finished production output into stock as serial-numbered packages on a handheld form. The
 * user scans a production order, which is fetched and checked, then enters a package count and a
 * quantity per package. Each entry is converted by the article measure service and kept in
 * liPakete, which the grid shows and which reduces the displayed open quantity. Einbuchen walks
 * every package, and for each unit gets a serial number, books it, updates the serial record and
 * creates a label. Errors are collected and shown together; otherwise the order is reloaded,
 * optionally marked done, and the form is reset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Pocket.ACS.Radix;
using Pocket.ACS.Radix.StammdatenNS;
using Pocket.ACS.Radix.ProduktionNS;
using static PocketWelvobex.PocketWelvobexTechnik;

namespace PocketWelvobex
{
public class fProduktionEinbuchung : Form
{
        /// <summary>
        /// The order currently scanned; null means none, which disables Einbuchen and sends focus
        /// back to the production field.
        /// </summary>
        private Pocket.ACS.Radix.ProduktionNS.Produktion produktion;
        /// <summary>
        /// Packages collected for the current order. It is created in the Load handler and emptied
        /// by InitForm and after a successful booking.
        /// </summary>
        private List<Pakete> liPakete;
        private IContainer components;
        private TextBox edProduktion;
        private Label laProduktion;
        private TextBox laInfo;
        private Button btEinbuchen;
        private Button btBeenden;
        private TextBox edInhalt;
        private Label laMenge;
        private Button btAdd;
        private TextBox edMengeProPaket;
        private Button btnLoeschen;
        protected DataGrid Grid;
        private DataGridTableStyle dataGridTableStyle;
        private TextBox edPakete;
        private Label laPakete;
        /// <summary>
        /// Grid columns bound to Pakete properties by MappingName; colMengeProPaket is switched
        /// between Stueck and Breitenmeter at runtime.
        /// </summary>
        private DataGridTextBoxColumn colPakete;
        private DataGridTextBoxColumn colMengeProPaket;
        private DataGridTextBoxColumn colMenge;
        private TextBox edMengeOffen;

        public fProduktionEinbuchung()
	{
            InitializeComponent();
	}
		
        /// <summary>
        /// liPakete is created before InitForm because InitForm clears it.
        /// </summary>
        private void fProduktionRueckmeldung_Load(object sender, EventArgs e)
        {
            Common.SetFormSize(this);
            Text = ACSText.ProduktionEinbuchung;
            laProduktion.Text = ACSText.Produktion;
            laMenge.Text = ACSText.Menge;
            btBeenden.Text = ACSText.Cancel;
            btEinbuchen.Text = "Einbuchen";

            liPakete = new List<Pakete>();

            InitForm();
        }

        private void edProduktion_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter starts the lookup of the typed or scanned production key; other keys are typed
            // normally.
            if (e.KeyChar == '\r')
                ScanProduktion();
        }
        private void btBeenden_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Selecting all text lets the next scan replace the previous key instead of appending to
        /// it.
        /// </summary>
        private void edTextbox_GotFocus(object sender, EventArgs e)
        {
            (sender as TextBox)?.SelectAll();
        }


        /// <summary>
        /// Full reset: clears the order and packages, then InitPaket ends in CheckDataSetFocus,
        /// which with no order asks for a scan.
        /// </summary>
        private void InitForm()
        {
            produktion = null;
            liPakete.Clear();

            edProduktion.Text = "";
            edInhalt.Text = "";
            laInfo.Text = "";
            InitPaket();
        }

        /// <summary>
        /// Resets package entry to piece mode and redraws grid and open quantity before moving
        /// focus. Runs after every added package.
        /// </summary>
        private void InitPaket()
        {
            edMengeProPaket.Text = "";
            edPakete.Text = "";
            laMenge.Text = "Stück";
            colMengeProPaket.HeaderText = "Stück";
            colMengeProPaket.MappingName = "Stueck";
            RefreshPaketetabelle();
            showMengeOffen();

            SetButtonState();
            CheckDataSetFocus();
        }
        /// <summary>
        /// refreshes the grid
        /// </summary>
        private void RefreshPaketetabelle()
        {
            // The grid is bound to an array copy, so changes to liPakete only show after this runs
            // again.
            Grid.DataSource = null;
            if (liPakete!=null) {
                Grid.DataSource = liPakete.ToArray();
                // The table style must match the bound type name, "Pakete[]" as in the designer,
                // or the column styles are not applied.
                Grid.TableStyles[0].MappingName = Grid.DataSource.GetType().Name;
            }
        }


        private void SetButtonState() {
            // Depends only on a loaded order, not on whether any packages were entered.
            btEinbuchen.Enabled = (produktion!=null);
        }


        //stellt den Focus aufs nächste Dataset
        private void CheckDataSetFocus()
        {
            // Prompts for the first missing value in order: production, package count, quantity.
            // When all are present it adds the package; AddPaket then calls InitPaket, which
            // clears the inputs, so the next pass stops at the package-count prompt.
            laInfo.Text = "";
            if (produktion == null) {
                laInfo.Text = "Scan Produktion";
                edProduktion.Focus();
            } else if (GetPakete() == 0) {
                laInfo.Text = "Pakete eingeben";
                edPakete.Focus();
            } else if (GetMenge() == 0) {
                laInfo.Text = ACSText.MengeEingeben;
                edMengeProPaket.Focus();
            } else
                AddPaket();
        }

        private void ScanProduktion()
        {
            // Cleared first so an empty or failed scan leaves no stale order behind.
            produktion = null;
            edInhalt.Text = "";
            if (string.IsNullOrEmpty(edProduktion.Text.Trim()))
            {
                SetButtonState();
                CheckDataSetFocus();
                return;
            }

            //produktion holen
            Pocket.ACS.Radix.ProduktionNS.UserContext userContext = Common.ConvertUserContext<Pocket.ACS.Radix.ProduktionNS.UserContext>(Settings.oUserContext);
            Cursor.Current = Cursors.WaitCursor;
            // The typed text is sent as inProdid; on success the out parameter fills produktion.
            Pocket.ACS.Radix.ProduktionNS.ServiceResult oRes = ProduktionProxy.Try(q => q.GetProduktion(new ProduktionFilter() { inProdid = edProduktion.Text }, userContext, out produktion));
            Cursor.Current = Cursors.Default;
            if (!oRes.ResultOK) {
                InitForm();
                // Set after InitForm, because InitForm empties laInfo.
                laInfo.Text = Common.GetErrorFromServiceResult(oRes, Settings.Language);
                return;
            }
            if (CheckProduktion()) {
                string sArtikel = produktion.Artikel != null ? produktion.Artikel.Artsuchtext : "Kein Artikel";
                // The field is replaced by the order's Prodkey from the service.
                edProduktion.Text = produktion.Prodkey;
                edInhalt.Text = (produktion.Kunde != null ? produktion.Kunde.Bezeichnung : "Kein Kunde") + Environment.NewLine +
                                sArtikel;
                showMengeOffen();

                if (produktion.Artikel != null) {
                    //Artikelmassverwaltungswerte
                    Pocket.ACS.Radix.StammdatenNS.Artikelmassverwaltungwerte
                        artikelmassverwaltungwerte;
                    // The total-quantity column takes the order's measure code as header.
                    colMenge.HeaderText = produktion.MassKode.Trim();

                    artikelmassverwaltungwerte = null;
                    Cursor.Current = Cursors.WaitCursor;
                    // Asks for the measure values of one unit of the article to show its measure
                    // description and to learn whether it is counted in pieces.
                    Pocket.ACS.Radix.StammdatenNS.ServiceResult oResMenge =
                        StammdatenProxy.Try(q => q.GetArtikelmassverwaltungswerte(
                            new Artikelmasse() {
                                Artid = produktion.Artikel.Artid, Menge = 1, MengeSpecified = true,
                                isMengeStkBtm = true, isMengeStkBtmSpecified = true
                            }, out
                            artikelmassverwaltungwerte));
                    Cursor.Current = Cursors.Default;
                    if (oResMenge.ResultOK && artikelmassverwaltungwerte!=null) {
                        edInhalt.Text += Environment.NewLine + artikelmassverwaltungwerte.Masse;
                        // Artstueckberechnen 0 switches entry and grid column to Breitenmeter
                        // until InitPaket resets them to Stück.
                        if (artikelmassverwaltungwerte.Artstueckberechnen == 0) {
                            colMengeProPaket.HeaderText = "Breitenm.";
                            colMengeProPaket.MappingName = "Breitenmeter";
                            laMenge.Text = "Breitenm.";
                        }
                    }

                }

                SetButtonState();
                CheckDataSetFocus();
            }
        }

        /// <summary>
        /// Open quantity minus all collected totals, shown with up to three decimals. Example:
        /// MengeOffen 100 with packages of 40 and 25 gives "offen: 35" plus the measure code.
        /// </summary>
        private void showMengeOffen()
        {
            edMengeOffen.Text = "";
            if (produktion != null) {
                double offen = produktion.MengeOffen;
                foreach (Pakete oPaket in liPakete)
                    offen -= oPaket.Menge;
                edMengeOffen.Text = "offen: " + offen.ToString("0.###")+" "+ produktion.MassKode.Trim();
            }
            
        }




        /// <summary>
        /// Only open parent orders pass; an order that is not Offen or has a ProdStuID shows a
        /// warning, resets the form and returns false so the caller skips the display.
        /// </summary>
        private bool CheckProduktion()
        {
            //is produktion open?
            if (produktion.Status != ProdStatus.Offen) {
                MessageBox.Show("Bereits erledigt!", produktion.Prodkey, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                InitForm();
                return false;
            }

            if (!string.IsNullOrEmpty(produktion.ProdStuID)) {
                MessageBox.Show("Nur Vater-Produktionen gültig!", produktion.Prodkey, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                InitForm();
                return false;
            }

            return true;
        }


        private void RueckmeldenEingangsbuchung()
        {
            // Without an order nothing is booked; focus goes back to the production field.
            if (produktion == null) {
                SetButtonState();
                CheckDataSetFocus();
                return;
            }

            Pocket.ACS.Radix.StammdatenNS.UserContext oUserContextStammdaten = Common.ConvertUserContext<Pocket.ACS.Radix.StammdatenNS.UserContext>(Settings.oUserContext);
            Pocket.ACS.Radix.ProduktionNS.UserContext userContext = Common.ConvertUserContext<Pocket.ACS.Radix.ProduktionNS.UserContext>(Settings.oUserContext);
            List<string> liErrors = new List<string>();
            // Starts empty and is replaced by each CreateEinbuchung out value, which is then sent
            // with the next booking.
            string lagerid = "";

            // The Specified flags are set once; this filter and the booking parameters below are
            // reused and overwritten for every unit.
            Pocket.ACS.Radix.StammdatenNS.SeriennummerFilter snFilter =
                new Pocket.ACS.Radix.StammdatenNS.SeriennummerFilter() {
                    SnpaketbreitenmeterSpecified = true, SnpaketmengeSpecified = true, SnpaketstueckSpecified = true
                };
            CreateEinbuchungParams createEinbuchungParams=new CreateEinbuchungParams() {
                ProdID = produktion.Prodid,
                Menge = 0,MengeSpecified = true,
                UserContext=userContext
            };

            if (liPakete != null && liPakete.Count > 0)
                foreach (var paket in liPakete) {

                    // One pass per physical package: a row with Anzahl 3 yields three serial
                    // numbers, three bookings and three labels.
                    for (var i = 1; i <= paket.Anzahl; i++) {
                        string snseriennummer = string.Empty;
                        Cursor.Current = Cursors.WaitCursor;
                        Pocket.ACS.Radix.StammdatenNS.ServiceResult oRes = StammdatenProxy.Try(q =>
                            q.GetNewSeriennummer(paket.Artid, oUserContextStammdaten, 
                                out snseriennummer));
                        Cursor.Current = Cursors.Default;
                        // A failure skips only this unit; the loop continues and the message is
                        // shown at the end.
                        if (!oRes.ResultOK || string.IsNullOrEmpty(snseriennummer)) {
                            liErrors.Add($"SN für Artikel {paket.Artkode} konnte nicht ermittelt werden");
                            continue;
                        }

                        // Each booking carries the quantity of one package, not the row total.
                        createEinbuchungParams.Menge = paket.MengeProPaket;
                        createEinbuchungParams.Seriennummer = snseriennummer;
                        createEinbuchungParams.LagerID=lagerid;

                        Cursor.Current = Cursors.WaitCursor;
                        Pocket.ACS.Radix.ProduktionNS.ServiceResult oSaveRes =
                            ProduktionProxy.Try(q => q.CreateEinbuchung(createEinbuchungParams, out lagerid));
                        Cursor.Current = Cursors.Default;
                        if (!oSaveRes.ResultOK) {
                            liErrors.Add(Common.GetErrorFromServiceResult(oSaveRes, "DE"));
                            continue;
                        }

                        // Artikelseriennummer updaten
                        snFilter.inSeriennummer = snseriennummer;
                        snFilter.inArtid = paket.Artid;
                        snFilter.Massid = paket.Massid;
                        snFilter.Snpaketbreitenmeter = paket.Breitenmeter;
                        snFilter.Snpaketmenge = paket.MengeProPaket;
                        snFilter.Snpaketstueck = paket.Stueck;
                        // The serial record receives the package's converted measure values from
                        // AddPaket.
                        snFilter.Snpaketmasse = paket.Masse;

                        Pocket.ACS.Radix.StammdatenNS.Seriennummer seriennummer = null;
                        Cursor.Current = Cursors.WaitCursor;
                        Pocket.ACS.Radix.StammdatenNS.ServiceResult oResSN =
                            StammdatenProxy.Try(q => q.CreateOrSetSeriennummer(snFilter, oUserContextStammdaten,
                                out seriennummer));
                        Cursor.Current = Cursors.Default;
                        if (!oResSN.ResultOK) {
                            liErrors.Add(Common.GetErrorFromServiceResult(oResSN, "DE"));
                            continue;
                        }

                        // Labels are created only when the service returned a serial record, one
                        // label per serial number.
                        if (seriennummer != null) {
                            var artikeletikette =
                                new ArtikeletikettenFilter() {
                                    Firmaid = seriennummer.FirmaID,
                                    Artid = seriennummer.Artikel.Artid,
                                    Depotid = produktion.Depotidproduktion,
                                    Massid = seriennummer.Artikel.Massid,
                                    Snid = seriennummer.Snid,
                                    Menge = 1,
                                    MengeSpecified = true
                                };

                            Cursor.Current = Cursors.WaitCursor;
                            Pocket.ACS.Radix.StammdatenNS.ServiceResult oResAT = StammdatenProxy.Try(q =>
                                q.CreateArtikeletiketten(artikeletikette,
                                    oUserContextStammdaten));
                            Cursor.Current = Cursors.Default;
                            if (!oResAT.ResultOK)
                                liErrors.Add(Common.GetErrorFromServiceResult(oResAT, "DE"));
                        }

                    }

                }

            // Any error skips the reload and the done prompt, but InitForm at the end still clears
            // the package list.
            if (liErrors.Count > 0) {
                string message = string.Join(Environment.NewLine, liErrors.ToArray(), 0, liErrors.Count);
                MessageBox.Show(message);
            }
            else {
                //alle pakete abgearbeitet
                Cursor.Current = Cursors.WaitCursor;
                // Reloads the order so MengeOffen reflects the bookings just made; the result is
                // not checked.
                ProduktionProxy.Try(q => q.GetProduktion(new ProduktionFilter() {inProdid = produktion.Prodid}, userContext, out produktion));
                Cursor.Current = Cursors.Default;


                //form reset for new fill
                liPakete.Clear();
                laInfo.Text = "";
                edMengeProPaket.Text = "";
                edPakete.Text = "";
                laMenge.Text = "Stück";
                colMengeProPaket.HeaderText = "Stück";
                colMengeProPaket.MappingName = "Stueck";
                RefreshPaketetabelle();
                showMengeOffen();
                bool bSetErledigt = true;
                // Rounding to three decimals makes a remainder such as 0.0004 count as zero; a
                // positive remainder asks the user, zero or less marks done without asking.
                if (Math.Round(produktion.MengeOffen, 3) > 0) {
                    bSetErledigt = false;
                    if (MessageBox.Show("Offene Menge. Produktion als erledigt setzen?", Text,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        bSetErledigt = true;
                }

                if (bSetErledigt) {
                    Cursor.Current = Cursors.WaitCursor;
                    Pocket.ACS.Radix.ProduktionNS.ServiceResult oRes =
                        ProduktionProxy.Try(q => q.SetProduktionErledigt(produktion.Prodid, userContext));
                    Cursor.Current = Cursors.Default;
                    // On failure the order stays loaded with the error shown, and the return skips
                    // InitForm.
                    if (!oRes.ResultOK) {
                        InitPaket();
                        laInfo.Text = Common.GetErrorFromServiceResult(oRes, Settings.Language);
                        return;
                    }
                }
            }

            // Reached after booking errors or after a successful finish; clears the order for the
            // next scan.
            InitForm();
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            AddPaket();
        }

        private int GetPakete()
        {
            try {
                // Empty, non-numeric or values above 32767 throw and become 0, which callers treat
                // as missing.
                return Convert.ToInt16(edPakete.Text);
            }
            catch {
                return 0;
            }
        }
        private double GetMenge()
        {
            // Parsed with three decimals and the configured decimal separator; 0 is treated as
            // missing by CheckDataSetFocus and AddPaket.
            return Common.ConvertToMitTrenner(edMengeProPaket.Text, 3, Settings.Dezimaltrennzeichen);
        }

        private void AddPaket() {
            // Any missing input re-prompts instead of adding a row.
            if (produktion == null || GetPakete() == 0 || GetMenge() == 0) {
                SetButtonState();
                CheckDataSetFocus();
                return;
            }
            // An order without an article ("Kein Artikel") has no package to add.
            if (produktion.Artikel == null)
                return;

            // Initial values come straight from the typed input, for example 4 packages of 2.5
            // give Menge 10.
            Pakete paket = new Pakete() {
                Artid = produktion.Artikel.Artid, Artkode = produktion.Artikel.Artkode.Trim(),
                Artseriennummer = produktion.Artikel.Artseriennummer,
                Massid = produktion.Artikel.Massid, Anzahl = GetPakete(),
                MengeProPaket = GetMenge(), Menge = GetMenge() * GetPakete()
            };
            //Artikelmassverwaltungswerte

            double menge = GetMenge();
            Pocket.ACS.Radix.StammdatenNS.Artikelmassverwaltungwerte
                artikelmassverwaltungwerte;

            artikelmassverwaltungwerte = null;
            Cursor.Current = Cursors.WaitCursor;
            // Converts the typed quantity into the article's measure values; on success they
            // replace the typed per-package quantity and add the piece, width and measure
            // breakdown.
            Pocket.ACS.Radix.StammdatenNS.ServiceResult oResMenge =
                StammdatenProxy.Try(q => q.GetArtikelmassverwaltungswerte(
                    new Artikelmasse() {
                        Artid = produktion.Artikel.Artid, Menge = menge, MengeSpecified = true,
                        isMengeStkBtm = true, isMengeStkBtmSpecified = true
                    }, out
                    artikelmassverwaltungwerte));
            Cursor.Current = Cursors.Default;
            if (oResMenge.ResultOK) {
                paket.MengeProPaket=artikelmassverwaltungwerte.Menge;
                // The total is the per-package quantity times the package count, for example 2.5 ×
                // 4 = 10. If the call fails, the typed value stays as the per-package quantity and
                // the total is the typed value times the package count.
                paket.Menge = artikelmassverwaltungwerte.Menge* paket.Anzahl;
                paket.Breitenmeter = artikelmassverwaltungwerte.Breitenmeter;
                paket.Stueck = artikelmassverwaltungwerte.Stueck;
                paket.Masse = artikelmassverwaltungwerte.Masse;
            }

            if (liPakete == null)
                liPakete = new List<Pakete>();
            liPakete.Add(paket);
            // Clears the inputs and refocuses for the next package.
            InitPaket();

        }

 
        private void btnLoeschen_Click(object sender, EventArgs e)
        {
            // The count check keeps the current row index inside the list before removing that
            // row.
            if (liPakete != null && liPakete.Count > 0)
            if (liPakete.Count > Grid.CurrentRowIndex) {
                liPakete.RemoveAt(Grid.CurrentRowIndex);
                RefreshPaketetabelle();
            }
        }

        private void edPaketeMenge_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Shared by the package-count and quantity fields: Enter advances through
            // CheckDataSetFocus, other keys go to Common.HandleNumKeyPress.
            if (e.KeyChar == '\r') {
                SetButtonState();
                CheckDataSetFocus();
            }
            else {
                Common.HandleNumKeyPress(sender,e);
            }
        }

        private void btEinbuchen_Click(object sender, EventArgs e)
        {
            // Books every collected package for the current order.
            RueckmeldenEingangsbuchung();
        }


        
        #region Windows Form Designer generated code

        /// <summary>
        /// One grid row; the property names are the column MappingNames (Anzahl, MengeProPaket,
        /// Menge, Stueck, Breitenmeter), so renaming them breaks the grid binding.
        /// </summary>
        private class Pakete
        {
            public string Artkode { get; set; }
            public string Artid { get; set; }
            public int Artseriennummer { get; set; }
            public double Anzahl { get; set; }
            public double MengeProPaket { get; set; }
            public double Menge { get; set; }
            public string Masse { get; set; }
            public double Stueck { get; set; }
            public double Breitenmeter { get; set; }
            public string Massid { get; set; }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal, then the base form
			// cleans up.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.edProduktion = new System.Windows.Forms.TextBox();
            this.laProduktion = new System.Windows.Forms.Label();
            this.laInfo = new System.Windows.Forms.TextBox();
            this.btEinbuchen = new System.Windows.Forms.Button();
            this.btBeenden = new System.Windows.Forms.Button();
            this.edInhalt = new System.Windows.Forms.TextBox();
            this.laMenge = new System.Windows.Forms.Label();
            this.btAdd = new System.Windows.Forms.Button();
            this.edMengeProPaket = new System.Windows.Forms.TextBox();
            this.btnLoeschen = new System.Windows.Forms.Button();
            this.Grid = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.colPakete = new System.Windows.Forms.DataGridTextBoxColumn();
            this.colMengeProPaket = new System.Windows.Forms.DataGridTextBoxColumn();
            this.colMenge = new System.Windows.Forms.DataGridTextBoxColumn();
            this.edPakete = new System.Windows.Forms.TextBox();
            this.laPakete = new System.Windows.Forms.Label();
            this.edMengeOffen = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // edProduktion
            // 
            this.edProduktion.AcceptsReturn = true;
            this.edProduktion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edProduktion.Location = new System.Drawing.Point(74, 3);
            this.edProduktion.Name = "edProduktion";
            this.edProduktion.Size = new System.Drawing.Size(561, 23);
            this.edProduktion.TabIndex = 10;
            this.edProduktion.GotFocus += new System.EventHandler(this.edTextbox_GotFocus);
            this.edProduktion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edProduktion_KeyPress);
            // 
            // laProduktion
            // 
            this.laProduktion.Location = new System.Drawing.Point(3, 6);
            this.laProduktion.Name = "laProduktion";
            this.laProduktion.Size = new System.Drawing.Size(73, 18);
            this.laProduktion.Text = "Produktion";
            // 
            // laInfo
            // 
            this.laInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.laInfo.BackColor = System.Drawing.SystemColors.Info;
            this.laInfo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.laInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.laInfo.Location = new System.Drawing.Point(3, 431);
            this.laInfo.Name = "laInfo";
            this.laInfo.ReadOnly = true;
            this.laInfo.Size = new System.Drawing.Size(632, 19);
            this.laInfo.TabIndex = 70;
            this.laInfo.TabStop = false;
            // 
            // btEinbuchen
            // 
            this.btEinbuchen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btEinbuchen.Location = new System.Drawing.Point(3, 389);
            this.btEinbuchen.Name = "btEinbuchen";
            this.btEinbuchen.Size = new System.Drawing.Size(130, 38);
            this.btEinbuchen.TabIndex = 50;
            this.btEinbuchen.Text = "Einbuchen";
            this.btEinbuchen.Click += new System.EventHandler(this.btEinbuchen_Click);
            // 
            // btBeenden
            // 
            this.btBeenden.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btBeenden.Location = new System.Drawing.Point(140, 389);
            this.btBeenden.Name = "btBeenden";
            this.btBeenden.Size = new System.Drawing.Size(495, 38);
            this.btBeenden.TabIndex = 60;
            this.btBeenden.Text = "Beenden";
            this.btBeenden.Click += new System.EventHandler(this.btBeenden_Click);
            // 
            // edInhalt
            // 
            this.edInhalt.AcceptsReturn = true;
            this.edInhalt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edInhalt.BackColor = System.Drawing.Color.Cornsilk;
            this.edInhalt.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.edInhalt.Location = new System.Drawing.Point(5, 27);
            this.edInhalt.Multiline = true;
            this.edInhalt.Name = "edInhalt";
            this.edInhalt.ReadOnly = true;
            this.edInhalt.Size = new System.Drawing.Size(630, 53);
            this.edInhalt.TabIndex = 150;
            this.edInhalt.TabStop = false;
            // 
            // laMenge
            // 
            this.laMenge.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.laMenge.Location = new System.Drawing.Point(3, 110);
            this.laMenge.Name = "laMenge";
            this.laMenge.Size = new System.Drawing.Size(59, 18);
            this.laMenge.Text = "Stück";
            // 
            // btAdd
            // 
            this.btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btAdd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btAdd.Location = new System.Drawing.Point(108, 108);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(495, 23);
            this.btAdd.TabIndex = 157;
            this.btAdd.Text = "Hinzufügen";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // edMengeProPaket
            // 
            this.edMengeProPaket.Location = new System.Drawing.Point(46, 108);
            this.edMengeProPaket.Name = "edMengeProPaket";
            this.edMengeProPaket.Size = new System.Drawing.Size(56, 23);
            this.edMengeProPaket.TabIndex = 156;
            this.edMengeProPaket.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edPaketeMenge_KeyPress);
            // 
            // btnLoeschen
            // 
            this.btnLoeschen.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnLoeschen.Location = new System.Drawing.Point(606, 108);
            this.btnLoeschen.Name = "btnLoeschen";
            this.btnLoeschen.Size = new System.Drawing.Size(29, 23);
            this.btnLoeschen.TabIndex = 155;
            this.btnLoeschen.Text = "X";
            this.btnLoeschen.Click += new System.EventHandler(this.btnLoeschen_Click);
            // 
            // Grid
            // 
            this.Grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Grid.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.Grid.Location = new System.Drawing.Point(3, 134);
            this.Grid.Name = "Grid";
            this.Grid.RowHeadersVisible = false;
            this.Grid.Size = new System.Drawing.Size(631, 252);
            this.Grid.TabIndex = 154;
            this.Grid.TableStyles.Add(this.dataGridTableStyle);
            // 
            // dataGridTableStyle
            // 
            this.dataGridTableStyle.GridColumnStyles.Add(this.colPakete);
            this.dataGridTableStyle.GridColumnStyles.Add(this.colMengeProPaket);
            this.dataGridTableStyle.GridColumnStyles.Add(this.colMenge);
            this.dataGridTableStyle.MappingName = "Pakete[]";
            // 
            // colPakete
            // 
            this.colPakete.Format = "";
            this.colPakete.FormatInfo = null;
            this.colPakete.HeaderText = "Pakete";
            this.colPakete.MappingName = "Anzahl";
            this.colPakete.Width = 60;
            // 
            // colMengeProPaket
            // 
            this.colMengeProPaket.Format = "";
            this.colMengeProPaket.FormatInfo = null;
            this.colMengeProPaket.HeaderText = "Menge pro Paket";
            this.colMengeProPaket.MappingName = "MengeProPaket";
            this.colMengeProPaket.Width = 100;
            // 
            // colMenge
            // 
            this.colMenge.Format = "";
            this.colMenge.FormatInfo = null;
            this.colMenge.HeaderText = "Menge";
            this.colMenge.MappingName = "Menge";
            // 
            // edPakete
            // 
            this.edPakete.Location = new System.Drawing.Point(46, 82);
            this.edPakete.Name = "edPakete";
            this.edPakete.Size = new System.Drawing.Size(56, 23);
            this.edPakete.TabIndex = 153;
            this.edPakete.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edPaketeMenge_KeyPress);
            // 
            // laPakete
            // 
            this.laPakete.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.laPakete.Location = new System.Drawing.Point(3, 84);
            this.laPakete.Name = "laPakete";
            this.laPakete.Size = new System.Drawing.Size(85, 18);
            this.laPakete.Text = "Pakete";
            // 
            // edMengeOffen
            // 
            this.edMengeOffen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edMengeOffen.BackColor = System.Drawing.SystemColors.Info;
            this.edMengeOffen.Enabled = false;
            this.edMengeOffen.Location = new System.Drawing.Point(108, 82);
            this.edMengeOffen.Name = "edMengeOffen";
            this.edMengeOffen.ReadOnly = true;
            this.edMengeOffen.Size = new System.Drawing.Size(527, 23);
            this.edMengeOffen.TabIndex = 160;
            // 
            // fProduktionEinbuchung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.ControlBox = false;
            this.Controls.Add(this.edMengeOffen);
            this.Controls.Add(this.edMengeProPaket);
            this.Controls.Add(this.laMenge);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.btnLoeschen);
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.edPakete);
            this.Controls.Add(this.laPakete);
            this.Controls.Add(this.edInhalt);
            this.Controls.Add(this.laInfo);
            this.Controls.Add(this.btEinbuchen);
            this.Controls.Add(this.btBeenden);
            this.Controls.Add(this.edProduktion);
            this.Controls.Add(this.laProduktion);
            this.Name = "fProduktionEinbuchung";
            this.Text = "Einbuchen Prod. ";
            this.Load += new System.EventHandler(this.fProduktionRueckmeldung_Load);
            this.ResumeLayout(false);

  

		}
		#endregion
        #endregion
}
}
