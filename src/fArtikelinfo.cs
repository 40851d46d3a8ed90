/*
 * Looks up an article code or serial number, entered by hand or scanned, and lists the matching
 * stock in the read-only edInhalt box. Two helpers, created on Load, tie edArtikel and edSN to the
 * article and serial-number lookups; their oArtikel and oSeriennummer results are the state shared
 * by every method. Enter in edArtikel runs LesenArtikel, which resolves the input and then calls
 * GetDaten; Enter in edSN and the read button go to GetDaten more directly. GetDaten asks the
 * stock service for stock per location and adds quantity, supplier, converted units and
 * sales-order movements to each line.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using System.Data;
using Pocket.ACS.Radix;
using Pocket.ACS.Radix.LagerNS;
using Pocket.ACS.Radix.StammdatenNS;
using Pocket.ACS.Radix.VerkaufNS;

namespace PocketWelvobex
{
    /// <summary>
    /// Shows stock details for one article, or for one serial number of it, and can be opened with
    /// an article code that is looked up as soon as the form loads.
    /// </summary>
    public class fArtikelinfo : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label laArtikel;
        private System.Data.DataTable dataTable1;
        private System.Windows.Forms.Button btnLesen;
        protected System.Windows.Forms.TextBox edArtikel;
        protected System.Windows.Forms.TextBox laArtikelbeschr;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox laInfo;
        private System.Windows.Forms.Button btBeenden;
        protected System.Windows.Forms.TextBox edSN;
        private System.Windows.Forms.Label laSn;
        private System.Windows.Forms.TextBox edInhalt;
        #region member declaration
        
        /// <summary>
        /// Binds edArtikel, laArtikelbeschr and laInfo to the article lookup; oArtikel stays null
        /// until a lookup succeeds.
        /// </summary>
        protected Pocket.ACS.Radix.ArtikelHelper oArtikelHelper;
        /// <summary>
        /// Binds edSN and laInfo to the serial-number lookup; oSeriennummer holds the last resolved
        /// serial number.
        /// </summary>
        protected Pocket.ACS.Radix.SeriennummerHelper oSeriennummerHelper;

        /// <summary>
        /// Language code passed to both helpers and to the service error text; the constructor sets
        /// it to "DE".
        /// </summary>
        protected string sprID;

        /// <summary>
        /// Code from the constructor. InitForm reads it once and then clears it, so a later
        /// InitForm call starts with empty fields.
        /// </summary>
        protected string artikelkodeToShow;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.edArtikel = new System.Windows.Forms.TextBox();
            this.laArtikel = new System.Windows.Forms.Label();
            this.laArtikelbeschr = new System.Windows.Forms.TextBox();
            this.dataTable1 = new System.Data.DataTable();
            this.btnLesen = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.edSN = new System.Windows.Forms.TextBox();
            this.laSn = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.laInfo = new System.Windows.Forms.TextBox();
            this.btBeenden = new System.Windows.Forms.Button();
            this.edInhalt = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // edArtikel
            // 
            this.edArtikel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edArtikel.Location = new System.Drawing.Point(64, 3);
            this.edArtikel.Name = "edArtikel";
            this.edArtikel.Size = new System.Drawing.Size(501, 23);
            this.edArtikel.TabIndex = 0;
            this.edArtikel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edArtikel_KeyPress);
            // 
            // laArtikel
            // 
            this.laArtikel.Location = new System.Drawing.Point(6, 6);
            this.laArtikel.Name = "laArtikel";
            this.laArtikel.Size = new System.Drawing.Size(76, 18);
            this.laArtikel.Text = "Artikel";
            // 
            // laArtikelbeschr
            // 
            this.laArtikelbeschr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.laArtikelbeschr.BackColor = System.Drawing.SystemColors.Info;
            this.laArtikelbeschr.Location = new System.Drawing.Point(4, 52);
            this.laArtikelbeschr.Name = "laArtikelbeschr";
            this.laArtikelbeschr.ReadOnly = true;
            this.laArtikelbeschr.Size = new System.Drawing.Size(631, 23);
            this.laArtikelbeschr.TabIndex = 10;
            // 
            // dataTable1
            // 
            this.dataTable1.DisplayExpression = "";
            this.dataTable1.Prefix = "";
            this.dataTable1.TableName = "Table1";
            // 
            // btnLesen
            // 
            this.btnLesen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLesen.Location = new System.Drawing.Point(571, 3);
            this.btnLesen.Name = "btnLesen";
            this.btnLesen.Size = new System.Drawing.Size(63, 47);
            this.btnLesen.TabIndex = 14;
            this.btnLesen.Text = "lesen";
            this.btnLesen.Click += new System.EventHandler(this.btnLesen_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edSN);
            this.panel1.Controls.Add(this.laSn);
            this.panel1.Controls.Add(this.laArtikelbeschr);
            this.panel1.Controls.Add(this.edArtikel);
            this.panel1.Controls.Add(this.laArtikel);
            this.panel1.Controls.Add(this.btnLesen);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(638, 81);
            // 
            // edSN
            // 
            this.edSN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edSN.Location = new System.Drawing.Point(64, 27);
            this.edSN.Name = "edSN";
            this.edSN.Size = new System.Drawing.Size(501, 23);
            this.edSN.TabIndex = 20;
            this.edSN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edSN_KeyPress);
            // 
            // laSn
            // 
            this.laSn.Location = new System.Drawing.Point(6, 30);
            this.laSn.Name = "laSn";
            this.laSn.Size = new System.Drawing.Size(76, 18);
            this.laSn.Text = "SN";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.laInfo);
            this.panel2.Controls.Add(this.btBeenden);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 397);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(638, 58);
            // 
            // laInfo
            // 
            this.laInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.laInfo.BackColor = System.Drawing.SystemColors.Info;
            this.laInfo.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.laInfo.Location = new System.Drawing.Point(4, 32);
            this.laInfo.Name = "laInfo";
            this.laInfo.ReadOnly = true;
            this.laInfo.Size = new System.Drawing.Size(631, 23);
            this.laInfo.TabIndex = 10;
            this.laInfo.TabStop = false;
            // 
            // btBeenden
            // 
            this.btBeenden.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btBeenden.Location = new System.Drawing.Point(4, 3);
            this.btBeenden.Name = "btBeenden";
            this.btBeenden.Size = new System.Drawing.Size(631, 26);
            this.btBeenden.TabIndex = 9;
            this.btBeenden.Text = "Beenden";
            this.btBeenden.Click += new System.EventHandler(this.btBeenden_Click);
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
            this.edInhalt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.edInhalt.Size = new System.Drawing.Size(632, 306);
            this.edInhalt.TabIndex = 149;
            this.edInhalt.TabStop = false;
            // 
            // fArtikelinfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.ControlBox = false;
            this.Controls.Add(this.edInhalt);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Name = "fArtikelinfo";
            this.Text = "Artikelinfo";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fArtikelinfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Only stores the code; the lookup has to wait for Load, because the helpers it needs are
        /// created there.
        /// </summary>
        public fArtikelinfo(string artikelkode)
        {
            InitializeComponent();
            sprID = "DE";
            artikelkodeToShow = artikelkode;
        }

        private void fArtikelinfo_Load(object sender, System.EventArgs e)
        {
            // Captions set in the designer are replaced here with the texts from ACSText.
            base.Text = ACSText.Artikelinfo;
            laArtikel.Text = ACSText.Artikel;
            laSn.Text = ACSText.Seriennummer;
            btnLesen.Text = ACSText.Lesen;
            btBeenden.Text = ACSText.Exit;

            oArtikelHelper = new ArtikelHelper(edArtikel, ArtikelHelper.ArtikelEditTextart.only_Artkode, laArtikelbeschr, null, Pocket.ACS.Radix.ArtikelHelper.Masseinheitart.only_Masskode, sprID, laInfo);
            oSeriennummerHelper = new SeriennummerHelper(edSN, laInfo, sprID);

            // Must run after the helpers exist, because InitForm calls Clear on both of them.
            InitForm();
        }

        /// <summary>
        /// Resets both helpers and the output, then looks up the article passed to the constructor,
        /// if there is one.
        /// </summary>
        protected virtual void InitForm()
        {
            oArtikelHelper.Clear();
            oSeriennummerHelper.Clear();
            laInfo.Text = ACSText.ScanArtikel;
            edArtikel.Focus();

            edInhalt.Text = "";

            if (!string.IsNullOrEmpty(artikelkodeToShow))
            {
                edArtikel.Text = artikelkodeToShow;
                artikelkodeToShow = "";
                LesenArtikel();
            }
        }

        private void edArtikel_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Character 13 is Enter; any other key is left to the text box.
            if (e.KeyChar != 13) return;

            LesenArtikel();
        }

        /// <summary>
        /// Resolves the edArtikel input as an article code first. If that fails, it tries the input
        /// as a serial number. It ends in GetDaten unless the article needs a serial number that is
        /// still missing.
        /// </summary>
        protected virtual void LesenArtikel()
        {
            Cursor.Current = Cursors.WaitCursor;
            // Read before the lookup, so the fallback below works with the text as the user
            // entered it.
            string artkode = edArtikel.Text;
            oSeriennummerHelper.Clear();
            if (oArtikelHelper.ExecuteArtikelSeriennummer())
            {
                // When the article's Artseriennummer flag is 1, stock is not shown until a serial
                // number has been resolved.
                if (oArtikelHelper.oArtikel.Artseriennummer == 1)
                {
                    // A serial number taken from the scanned EAN128 code is tried first; if it
                    // resolves, the data is shown at once.
                    if (!string.IsNullOrEmpty(oArtikelHelper.SNFromScanEAN128))
                    {
                        edSN.Text = oArtikelHelper.SNFromScanEAN128;
                        if (oSeriennummerHelper.Execute(oArtikelHelper.oArtikel.Artid))
                        {
                            edArtikel.Focus();
                            edArtikel.SelectAll();
                            GetDaten();
                            return;
                        }
                    }

                    // No usable serial number: the output is cleared and focus moves to edSN, and
                    // GetDaten is not called.
                    edInhalt.Text = "";
                    edSN.Focus();
                    edSN.SelectAll();
                    laInfo.Text = ACSText.ScanSeriennummerOrClickEnter;
                    Cursor.Current = Cursors.Default;
                    return;
                }  
            }
            else
            {
                // The input is not a known article, so it is tried as a serial number. The message
                // text is saved so that, if that lookup also fails, the article lookup's message
                // is shown again.
                string oldinfo = laInfo.Text;
                if (!string.IsNullOrEmpty(artkode))
                {
                    edSN.Text = artkode.ToUpper();

                    string artid = "";
                    // With no article resolved, an empty article id is passed to the serial
                    // lookup.
                    if (oArtikelHelper.oArtikel != null) artid = oArtikelHelper.oArtikel.Artid;
                    if (oSeriennummerHelper.Execute(artid))
                    {
                        // A serial number that belongs to an article fills edArtikel with that
                        // article's code and resolves the article too.
                        if (oArtikelHelper.oArtikel == null && oSeriennummerHelper.oSeriennummer != null && oSeriennummerHelper.oSeriennummer.Artikel != null)
                        {
                            edArtikel.Text = oSeriennummerHelper.oSeriennummer.Artikel.Artkode.Trim();
                            oArtikelHelper.Execute();
                        }
                    }
                    else
                    {
                        laInfo.Text = oldinfo;
                    }
                }
            }

            
            edArtikel.Focus();
            edArtikel.SelectAll();
            GetDaten();
        }

        /// <summary>
        /// Resolves whatever input is still unresolved, then builds the text in edInhalt. The first
        /// line is article code and search text, followed by one line per stock entry. With no
        /// stock, supplier and movement lines for the resolved serial number are shown instead.
        /// </summary>
        private void GetDaten()
        {
            edInhalt.Text = "";

            // Needed when the read button is used without Enter: typed text that has not been
            // resolved yet is looked up here, and a failure stops before any output.
            if (oArtikelHelper.oArtikel == null && (!String.IsNullOrEmpty(edArtikel.Text)))
            {
                if (!oArtikelHelper.Execute())
                {
                    edArtikel.Focus();
                    edArtikel.SelectAll();
                    return;
                }
            }
            // Likewise, serial-number text typed after the article lookup is resolved here against
            // that article's id.
            if (oArtikelHelper.oArtikel != null && oSeriennummerHelper.oSeriennummer == null && (!String.IsNullOrEmpty(edSN.Text)))
            {
                if (!oSeriennummerHelper.Execute(oArtikelHelper.oArtikel.Artid))
                {
                    edSN.Focus();
                    edSN.SelectAll();
                    return;
                }
            }

            Lieferant lieferant = null;
            ArtSNBestand[] bestaende = null;

            if (oArtikelHelper.oArtikel != null && (!String.IsNullOrEmpty(oArtikelHelper.oArtikel.Artid)))
            {
                Pocket.ACS.Radix.LagerNS.ServiceResult sr;
                edInhalt.Text = oArtikelHelper.oArtikel.Artkode.Trim() + " - " + oArtikelHelper.oArtikel.Artsuchtext.Trim();
                BestandsFilter bestandsFilter = new BestandsFilter();
                bestandsFilter.ArtID = oArtikelHelper.oArtikel.Artid;
                // With no resolved serial number, SnID stays null.
                bestandsFilter.SnID = oSeriennummerHelper.oSeriennummer != null ? oSeriennummerHelper.oSeriennummer.Snid : null;
                bestandsFilter.WareneingangBeruecksichtigenSpecified = true;
                // Whether goods receipts are included comes from the ArtikelinfoWElesen setting.
                bestandsFilter.WareneingangBeruecksichtigen = PocketWelvobexTechnik.Settings.ArtikelinfoWElesen;
                bestandsFilter.NegativeBeruecksichtigen = false;
                bestandsFilter.NegativeBeruecksichtigenSpecified = true;

                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // On a failed service result the error goes to laInfo and bestaende may stay
                    // null, which leads to the serial-number branch below.
                    sr = LagerProxy.Try(q => q.GetArtikelSNBestand(bestandsFilter, out bestaende));
                    if (!sr.ResultOK)
                        laInfo.Text = Common.GetErrorFromServiceResult(sr, sprID);
                }
                finally
                {
                    // Runs even if the call throws, so the wait cursor is reset.
                    Cursor.Current = Cursors.Default;
                }
            }
            
            if (bestaende != null && bestaende.Count() > 0)
            {
                Artikelmassverwaltungwerte artikelmassverwaltungwerte = null;

                // Drops entries with zero stock. Entries that have an Eingangsdatum come first,
                // because true sorts ahead of false in the descending sort. Then the order is
                // oldest date, depot, serial number. Example: dates null, 5 and 2 come out as 2,
                // 5, null. Stellplatzkode is "depot-place code", or just the depot when there is
                // no place.
                var bestaendeIntern = bestaende.Where(q => q.Bestand != 0).OrderByDescending(q => q.Eingangsdatum.HasValue).ThenBy(q => q.Eingangsdatum).ThenBy(q => q.DepotKode).ThenBy(q => q.SNSeriennummer).Select(q => new { Stellplatzkode = q.Stellplatz != null ? string.Format("{0}-{1}", q.DepotKode, q.Stellplatz.Stplkode) : q.DepotKode, Snid = q.SnID != null ? q.SnID : "", Seriennummer = q.SNSeriennummer != null ? q.SNSeriennummer : "", Menge = q.Bestand, q.Eingangsdatum });
                foreach (var bestandintern in bestaendeIntern.ToList())
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Converts each line's quantity through the master-data service; the result
                    // decides whether pieces or Btm are shown.
                    StammdatenProxy.Try(q => q.GetArtikelmassverwaltungswerte(
                        new Artikelmasse()
                        {
                            Artid = oArtikelHelper.oArtikel.Artid, Menge = bestandintern.Menge, MengeSpecified = true, isMengeStkBtm = false, isMengeStkBtmSpecified = true
                        },
                        out artikelmassverwaltungwerte));
                    Cursor.Current = Cursors.Default;
                    // Reset for each line, so a supplier found for the previous line is not added
                    // to a line that has no serial id.
                    lieferant = null;

                    if (!string.IsNullOrEmpty(bestandintern.Snid))
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        StammdatenProxy.TryGeneric<Pocket.ACS.Radix.StammdatenNS.ServiceResult>(q => q.GetLieferantFromSnid(
                            bestandintern.Snid,
                            out lieferant));
                        Cursor.Current = Cursors.Default;
                    }
                    // Builds a line such as "SN1 - D1-A01: 12", which can be followed by the unit,
                    // the supplier and the converted value.
                    edInhalt.Text += Environment.NewLine + bestandintern.Seriennummer.Trim() +  " - " + bestandintern.Stellplatzkode.Trim() + ": " + bestandintern.Menge.ToString();
                    if (!string.IsNullOrEmpty(oArtikelHelper.oArtikel.Masskode))
                        edInhalt.Text += " " + oArtikelHelper.oArtikel.Masskode.Trim();

                    if (lieferant != null)
                        edInhalt.Text += " " + lieferant.Bezeichnung.Trim();
                    if (artikelmassverwaltungwerte != null)
                    {
                        // An Artstueckberechnen flag of 1 shows Stück; any other value shows Btm.
                        if (oArtikelHelper.oArtikel.Artstueckberechnen == 1)
                            edInhalt.Text += " (" + artikelmassverwaltungwerte.Stueck + " Stück)";
                        else
                            edInhalt.Text += " (" + artikelmassverwaltungwerte.Breitenmeter + " Btm)";
                    }

                    // Sales-order movements for this serial number are added to the same line as "
                    // - customer: document" pairs.
                    if (!string.IsNullOrEmpty(bestandintern.Snid))
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        VKAuftragbewSN[] outBewegungen = null;
                        Pocket.ACS.Radix.VerkaufNS.ServiceResult sr = VerkaufProxy.Try(q => q.GetAuftraegebewListBySNID(
                            bestandintern.Snid,
                            out outBewegungen));
                        Cursor.Current = Cursors.Default;
                        if (sr.ResultOK && outBewegungen != null)
                        {
                            foreach (var vkbew in outBewegungen)
                            {
                                edInhalt.Text += string.Format(" - {0}: {1}", vkbew.Kunde.Trim(), vkbew.Dokument.Trim());
                            }
                        }
                    }
                }
            }
            else if (oSeriennummerHelper.oSeriennummer != null)
            {
                // No stock lines, but a serial number is resolved: its supplier and each movement
                // go on lines of their own.
                Cursor.Current = Cursors.WaitCursor;
                StammdatenProxy.TryGeneric<Pocket.ACS.Radix.StammdatenNS.ServiceResult>(q => q.GetLieferantFromSnid(
                    oSeriennummerHelper.oSeriennummer.Snid,
                    out lieferant));
                Cursor.Current = Cursors.Default;
                if (lieferant != null)
                    edInhalt.Text += Environment.NewLine + "Lieferant: " + lieferant.Bezeichnung.Trim();
                VKAuftragbewSN[] outBewegungen = null;
                Cursor.Current = Cursors.WaitCursor;
                Pocket.ACS.Radix.VerkaufNS.ServiceResult sr = VerkaufProxy.Try(q => q.GetAuftraegebewListBySNID(
                    oSeriennummerHelper.oSeriennummer.Snid,
                    out outBewegungen));
                Cursor.Current = Cursors.Default;
                if (sr.ResultOK && outBewegungen != null)
                {
                    foreach (var vkbew in outBewegungen)
                    {
                        edInhalt.Text += Environment.NewLine + string.Format("{0}: {1}", vkbew.Kunde.Trim(), vkbew.Dokument.Trim());
                    }
                }
            }

            // Focus goes back to edArtikel with the text selected, ready for the next scan.
            edArtikel.Focus();
            edArtikel.SelectAll();
        }

        private void btBeenden_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Calls GetDaten directly, without the EAN128 serial handling in LesenArtikel.
        /// </summary>
        private void btnLesen_Click(object sender, System.EventArgs e)
        {
            GetDaten();
        }

        /// <summary>
        /// On Enter, resolves the serial number, restricted to the current article if one is known,
        /// and then shows the data.
        /// </summary>
        private void edSN_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar != 13) return;
            laInfo.Text = "";
            string sn = edSN.Text;
            if (!string.IsNullOrEmpty(sn))
            {
                sn = sn.ToUpper();
                string artid = "";
                if (oArtikelHelper.oArtikel != null) artid = oArtikelHelper.oArtikel.Artid;
                // A failed serial lookup leaves focus in edSN and shows nothing.
                if (!oSeriennummerHelper.Execute(artid))
                {
                    edSN.Focus();
                    edSN.SelectAll();
                    return;
                }
                // When no article is known yet, the article is taken from the resolved serial
                // number.
                if (oArtikelHelper.oArtikel == null && oSeriennummerHelper.oSeriennummer != null && oSeriennummerHelper.oSeriennummer.Artikel != null)
                {
                    edArtikel.Text = oSeriennummerHelper.oSeriennummer.Artikel.Artkode.Trim();
                    oArtikelHelper.Execute();
                }
            }
            // Reached with an empty serial field too, so the data for the article alone is shown.
            GetDaten();
        }
    }
}
