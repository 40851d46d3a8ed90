/*
 * Collects a list of article and serial-number quantities and then books them out of a chosen
 * source depot using a chosen Lagerschablone. On load it creates the article and serial helpers,
 * fetches depots and templates from LagerProxy, and preselects the configured defaults. Scanning
 * into the article or serial field resolves the current entry. CheckDataSetFocus then moves the
 * user step by step through depot, article, serial and quantity, filling in a stock-based quantity
 * for serials. AddPaket checks the entry and appends it to liPakete, which the grid shows. Buchen
 * posts one booking call per list entry and then resets the whole form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Timers;
using System.Collections.Generic;
using System.Linq;


using Pocket.ACS.Radix;
using Pocket.ACS.Radix.LagerNS;
using Pocket.ACS.Radix.StammdatenNS;
namespace PocketWelvobex
{
    public class fAusbuchung : System.Windows.Forms.Form
        
    {
        /// <summary>
        /// Row type for the pending booking list; the grid's table style maps "Pakete[]", which
        /// matches the array type that RefreshPaketetabelle binds, and shows Artkode,
        /// Snseriennummer and MengeMitMasseinheit.
        /// </summary>
        private class Pakete
        {
            public string Artid { get; set; }
            public string Artkode { get; set; }
            public string Artsuchbegriff { get; set; }
            public string Snid { get; set; }
            public string Snseriennummer { get; set; }
            /// <summary>
            /// Quantity in the article's base unit, already rounded to three decimals by AddPaket
            /// before it is stored here.
            /// </summary>
            public double Menge { get; set; }
            /// <summary>
            /// Display text built in AddPaket as rounded quantity, a space and the article's
            /// Masskode.
            /// </summary>
            public string MengeMitMasseinheit { get; set; }
            /// <summary>
            /// Stock found in the source depot when the row was added; for serial rows Menge had to
            /// equal this value.
            /// </summary>
            public double Bestand { get; set; }

            public Pakete()
            {
            }
        }

        ArtikelHelper oArtikelHelper;
        SeriennummerHelper oSeriennummerHelper;
        /// <summary>
        /// Full depot list from the service, including inactive or locked depots; the combo holds
        /// only usable codes, so entries are matched back by trimmed Depotkode, not by index.
        /// </summary>
        Depot[] liDepots;
        /// <summary>
        /// Null until a combo entry has been matched; ScanArtikel refuses to run without it and the
        /// booking button stays disabled.
        /// </summary>
        Depot oSelectedQuellDepot;

        Lagerschablone[] liLagerschablonen;
        /// <summary>
        /// Null until a template is matched; Buchen stops with a warning while it is null.
        /// </summary>
        Lagerschablone oSelectedLagerschablone;

        /// <summary>
        /// Both contexts are converted from the shared settings context; only the Lager context is
        /// passed to the booking call.
        /// </summary>
        Pocket.ACS.Radix.LagerNS.UserContext oUserContextLager;
        Pocket.ACS.Radix.StammdatenNS.UserContext oUserContextStammdaten;

        /// <summary>
        /// Pending lines; created once in Load, emptied by InitForm, and shown through
        /// RefreshPaketetabelle after each change.
        /// </summary>
        List<Pakete> liPakete;

        private System.Windows.Forms.Button btAbbrechen;
        private System.Windows.Forms.Button btBuchen;
        private System.Windows.Forms.TextBox edArtikel;
        private System.Windows.Forms.Label laArtikelSeriennummer;
        private System.Windows.Forms.Label laVonDepot;
        private System.Windows.Forms.ComboBox edQuellDepot;
        private System.Windows.Forms.TextBox laInfo;
        protected System.Windows.Forms.DataGrid Grid;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle;
        private System.Windows.Forms.Button btnLoeschen;
        private System.Windows.Forms.TextBox edMengeStkBtm;
        private System.Windows.Forms.Button btAdd;
        private System.Windows.Forms.Label laMenge;
        private System.Windows.Forms.DataGridTextBoxColumn colArtkode;
        private DataGridTextBoxColumn colSnseriennummer;
        private TextBox edBemerkung;
        private Label label1;
        private System.Windows.Forms.ComboBox cbLagerschablone;
        private Label label2;
        private System.Windows.Forms.TextBox edSeriennummer;
        private DataGridTextBoxColumn colMengeMitMasseinheit;
        private TextBox edMenge;
        private Button btnUmrechnung;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public fAusbuchung()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: the helpers and liPakete must exist before InitDepots and InitForm
        /// run, because those paths read oArtikelHelper and call liPakete.Clear().
        /// </summary>
        private void fAusbuchung_Load(object sender, System.EventArgs e)
        {
            Common.SetFormSize(this);

            // The helper reads codes from edArtikel and writes its messages to laInfo, so later
            // code reads the resolved article from oArtikelHelper.oArtikel.
            oArtikelHelper = new ArtikelHelper(edArtikel, ArtikelHelper.ArtikelEditTextart.ArtkodeUndArtsuchtext, null, null, ArtikelHelper.Masseinheitart.ArtikelMasseinheitErstellen, "DE", laInfo);
            oSeriennummerHelper = new SeriennummerHelper(edSeriennummer, laInfo, "DE");

            this.Text = ACSText.UmbuchungAusgang;
            laVonDepot.Text = ACSText.QuellDepot;
            laArtikelSeriennummer.Text = ACSText.ArtikelSeriennummer;
            btBuchen.Text = ACSText.Buchen;
            btAbbrechen.Text = ACSText.Cancel;

            oUserContextLager = Common.ConvertUserContext<Pocket.ACS.Radix.LagerNS.UserContext>(PocketWelvobexTechnik.Settings.oUserContext);
            oUserContextStammdaten = Common.ConvertUserContext<Pocket.ACS.Radix.StammdatenNS.UserContext>(PocketWelvobexTechnik.Settings.oUserContext);

            liPakete = new List<Pakete>();

            InitDepots();
            InitLagerschablonen();
            InitForm();
        }

        /// <summary>
        /// Fills the source depot combo with usable depots and preselects the depot configured
        /// under "STANDARD", then resolves the selection into oSelectedQuellDepot.
        /// </summary>
        private void InitDepots()
        {
            edQuellDepot.DropDownStyle = ComboBoxStyle.DropDownList;
            edQuellDepot.Items.Clear();

            oSelectedQuellDepot = null;
            liDepots = null;

            Cursor.Current = Cursors.WaitCursor;
            Pocket.ACS.Radix.LagerNS.ServiceResult r = LagerProxy.Try(q => q.GetDepotList(false, true, out liDepots));
            Cursor.Current = Cursors.Default;

            if (r.ResultOK && liDepots != null && liDepots.Any())
            {
                // auswahlliste mit Depotkode der depotauswahlliste
                foreach (Depot q in liDepots)
                {
                    // A depot is listed only if it is active and either has no lock date or a lock
                    // date after today, so a depot locked from today onward is left out.
                    if (
                        (!q.Inaktiv) &&
                        (!q.GesperrtAb.HasValue || (q.GesperrtAb > DateTime.Today))
                        )
                        edQuellDepot.Items.Add(q.Depotkode.Trim());
                }

                // Preselecting the first entry raises SelectedIndexChanged, which already runs
                // QuellDepotChanged once.
                edQuellDepot.SelectedIndex = 0;

                Cursor.Current = Cursors.WaitCursor;
                Depot oStandardDepot = LagerProxy.TryGeneric<Depot>(q => q.GetDepotAusKonfig("STANDARD"));
                Cursor.Current = Cursors.Default;

                if (oStandardDepot != null)
                {
                    // IndexOf returns -1 when the standard depot was filtered out; setting -1
                    // clears the selection, so no depot is selected and the user is asked to
                    // choose one.
                    Int32 i = edQuellDepot.Items.IndexOf(oStandardDepot.Depotkode.Trim());
                    edQuellDepot.SelectedIndex = i;
                }

                // Called explicitly so the state is updated even when the index did not change,
                // for example when the standard depot is the first entry.
                QuellDepotChanged();
            }
        }

        /// <summary>
        /// Maps the combo text back to a Depot by comparing trimmed codes; with no match,
        /// oSelectedQuellDepot stays null. Then it refreshes the button state and the focus
        /// guidance.
        /// </summary>
        private void QuellDepotChanged()
        {
            oSelectedQuellDepot = null;

            if (edQuellDepot.SelectedIndex >= 0)
                oSelectedQuellDepot = liDepots.Where(q => q.Depotkode.Trim() == edQuellDepot.Text.Trim()).FirstOrDefault();

            SetButtonState();
            CheckDataSetFocus();
        }

        /// <summary>
        /// Loads the template list named by configuration key and preselects the template
        /// configured as "PRODUKTIONAUSGANG", using the same pattern as InitDepots.
        /// </summary>
        private void InitLagerschablonen()
        {
            cbLagerschablone.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLagerschablone.Items.Clear();

            oSelectedLagerschablone = null;
            liLagerschablonen = null;

            Cursor.Current = Cursors.WaitCursor;
            Pocket.ACS.Radix.LagerNS.ServiceResult r = LagerProxy.Try(q => q.GetLagerschablonenListAusKonfig("LAGERSCHABLONEN_FUER_PRODUKTIONAUSGANG", out liLagerschablonen));
            Cursor.Current = Cursors.Default;

            if (r.ResultOK && liLagerschablonen != null && liLagerschablonen.Any())
            {
                // auswahlliste mit Lagerschabkode der Lagerschablonenauswahlliste
                foreach (Lagerschablone q in liLagerschablonen)
                    cbLagerschablone.Items.Add(q.Lagerschabkode.Trim());

                cbLagerschablone.SelectedIndex = 0;

                Lagerschablone lagerschablone = null;
                Cursor.Current = Cursors.WaitCursor;
                // The service result is not checked here; the default is applied only if the out
                // value came back non-null.
                LagerProxy.Try(q => q.GetLagerschabloneAusKonfig("PRODUKTIONAUSGANG", out lagerschablone));
                Cursor.Current = Cursors.Default;

                if (lagerschablone != null)
                {
                    Int32 i = cbLagerschablone.Items.IndexOf(lagerschablone.Lagerschabkode.Trim());
                    cbLagerschablone.SelectedIndex = i;
                }

                LagerschabloneChanged();
            }
        }

        /// <summary>
        /// Resolves the selected template code back to a Lagerschablone by trimmed code, or to
        /// null, then updates the buttons and the focus guidance.
        /// </summary>
        private void LagerschabloneChanged()
        {
            
            oSelectedLagerschablone = null;

            if (cbLagerschablone.SelectedIndex >= 0)
                oSelectedLagerschablone = liLagerschablonen.Where(q => q.Lagerschabkode.Trim() == cbLagerschablone.Text.Trim()).FirstOrDefault();

            SetButtonState();
            CheckDataSetFocus();
        }

        /// <summary>
        /// Full reset after booking or on load: clears the remark and the pending list in addition
        /// to the current entry.
        /// </summary>
        private void InitForm()
        {
            laInfo.Text = "";
            oSeriennummerHelper.Clear();
            oArtikelHelper.Clear();
            edMenge.Text = "";
            edMengeStkBtm.Text = "";
            edBemerkung.Text = "";

            liPakete.Clear();
            InitArtikel();
        }

        /// <summary>
        /// Resets only the current entry; the pending list, depot, template and remark are kept.
        /// The piece/width field is made read-only again until a serial is chosen.
        /// </summary>
        private void InitArtikel()
        {
            laInfo.Text = "";
            oSeriennummerHelper.Clear();
            oArtikelHelper.Clear();
            edMenge.Text = "";
            laMenge.Text = "Menge";
            edMengeStkBtm.Text = "";
            edMengeStkBtm.ReadOnly = true;

            RefreshPaketetabelle();
            SetButtonState();
            CheckDataSetFocus();
        }

        private void RefreshPaketetabelle()
        {
            // Clearing the DataSource first forces a rebind. The grid gets an array snapshot, so
            // it does not see later list changes until this method runs again.
            Grid.DataSource = null;

            if (liPakete != null)
            {
                Grid.DataSource = liPakete.ToArray();
                // The table style only applies when its MappingName equals the bound type name,
                // here "Pakete[]".
                Grid.TableStyles[0].MappingName = Grid.DataSource.GetType().Name;
            }
        }

        /// <summary>
        /// Booking is enabled only with at least one pending line and a selected source depot; the
        /// template is checked later in Buchen.
        /// </summary>
        private void SetButtonState()
        {
            btBuchen.Enabled = ((liPakete != null) && (liPakete.Count > 0));
            if (btBuchen.Enabled)
                btBuchen.Enabled = (oSelectedQuellDepot != null);
        }

        /// <summary>
        /// Switches a text box between enabled and disabled and sets a matching background colour.
        /// </summary>
        private void ControlEnableDisable(TextBox oTextBox, bool Enable)
        {
            oTextBox.Enabled = Enable;
            if (Enable)
                oTextBox.BackColor = System.Drawing.SystemColors.Window;
            else
                oTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
        }

        /// <summary>
        /// Step guide: the first missing item wins, in this order: depot (only while the combo is
        /// visible), article, serial (only when the article's Artseriennummer is 1), then quantity.
        /// Each branch sets a hint in laInfo and moves focus.
        /// </summary>
        private void CheckDataSetFocus()
        {
            if (edQuellDepot.Visible && (oSelectedQuellDepot == null))
            {
                laInfo.Text = ACSText.QuellDepotEingeben;
                edQuellDepot.Focus();
            }
            else if (oArtikelHelper.oArtikel == null)
            {
                laInfo.Text = ACSText.ScanArtikel;
                oArtikelHelper.Clear();
                edArtikel.Focus();
            }
            else if ((oSeriennummerHelper.oSeriennummer == null) && (oArtikelHelper.oArtikel.Artseriennummer == 1))
            {
                laInfo.Text = ACSText.ScanSeriennummer;
                oSeriennummerHelper.Clear();
                edSeriennummer.Focus();
            }
            else
            {
                // VorschlagSNMenge clears edMenge first, so a quantity typed earlier is replaced
                // by the stock suggestion or left empty.
                VorschlagSNMenge();

                // With no quantity, focus goes to the piece/width field when it is editable (a
                // serial is set), otherwise to edMenge; with a quantity, the user only confirms
                // it.
                if (GetMenge() == 0)
                {
                    laInfo.Text = "Menge eingeben";
                    edMenge.Text = "";
                    edMengeStkBtm.Text = "";
                    if (!edMengeStkBtm.ReadOnly)
                        edMengeStkBtm.Focus();
                    else
                        edMenge.Focus();
                }
                else
                {
                    laInfo.Text = "Menge bestätigen";
                    edMenge.Focus();
                }
            }
        }

        private double GetMenge()
        {
            // Parses edMenge to three decimals using the decimal separator from the settings.
            return Common.ConvertToMitTrenner(edMenge.Text, 3, PocketWelvobexTechnik.Settings.Dezimaltrennzeichen);
        }

        /// <summary>
        /// For a selected serial, fetches its stock, suggests that stock as the quantity, shows the
        /// matching pieces or width metres, and switches the depot combo to the depot that holds
        /// the stock. Without a serial it only clears the quantity fields.
        /// </summary>
        private void VorschlagSNMenge()
        {
            edMenge.Text = "";
            edMengeStkBtm.ReadOnly = (oSeriennummerHelper.oSeriennummer == null);
            edMengeStkBtm.Text = "";
            laMenge.Text = "Menge";

            if (oSeriennummerHelper.oSeriennummer != null)
            {
                ArtSNBestand[] bestaende = null;
                ArtSNBestand bestand = null;

                BestandsFilter bestandsFilter = new BestandsFilter();
                bestandsFilter.ArtID = oArtikelHelper.oArtikel.Artid;
                bestandsFilter.SnID = oSeriennummerHelper.oSeriennummer.Snid;
                // The paired Specified flags mark these false values as set; in XML-serialized
                // proxies a value whose Specified flag is false is not sent.
                bestandsFilter.WareneingangBeruecksichtigen = false; bestandsFilter.WareneingangBeruecksichtigenSpecified = true;
                bestandsFilter.NegativeBeruecksichtigen = false; bestandsFilter.NegativeBeruecksichtigenSpecified = true;

                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    Pocket.ACS.Radix.LagerNS.ServiceResult r = LagerProxy.Try(q => q.GetArtikelSNBestand(bestandsFilter, out bestaende));

                    // A failed query only shows its error in laInfo; the code goes on and finds no
                    // stock row to suggest.
                    if (!r.ResultOK)
                        laInfo.Text = Common.GetErrorFromServiceResult(r, "DE");
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }

                if ((bestaende != null) && (bestaende.Count() > 0))
                {
                    // A single stock row is used whatever its depot; with several rows only the
                    // one in the selected depot is used, and with no match nothing is suggested.
                    if (bestaende.Count() == 1)
                        bestand = bestaende.FirstOrDefault();
                    else
                    {
                        if (oSelectedQuellDepot != null)
                            bestand = bestaende.Where(q => q.DepotID == oSelectedQuellDepot.Depotid).FirstOrDefault();
                    }
                }

                if (bestand != null)
                {
                    Artikelmassverwaltungwerte artikelmassverwaltungwerte = null;
                    Cursor.Current = Cursors.WaitCursor;
                    // isMengeStkBtm false means the stock is given in the base unit and is
                    // converted into pieces or width metres.
                    StammdatenProxy.Try(q => q.GetArtikelmassverwaltungswerte(new Artikelmasse { Artid = oArtikelHelper.oArtikel.Artid, Menge = bestand.Bestand, MengeSpecified = true, isMengeStkBtm = false, isMengeStkBtmSpecified = true}, out artikelmassverwaltungwerte));
                    Cursor.Current = Cursors.Default;

                    // Format "0.###" keeps up to three decimals and drops trailing zeros, for
                    // example 12.50 shows as "12.5" and 3.000 as "3".
                    edMenge.Text = bestand.Bestand.ToString("0.###");

                    if (artikelmassverwaltungwerte != null)
                    {
                        // Artstueckberechnen 1 means the article is counted in pieces; any other
                        // value is shown as width metres.
                        if (artikelmassverwaltungwerte.Artstueckberechnen == 1)
                        {
                            edMengeStkBtm.Text = artikelmassverwaltungwerte.Stueck.ToString();
                            laMenge.Text = "Stück";
                        }
                        else
                        {
                            edMengeStkBtm.Text = artikelmassverwaltungwerte.Breitenmeter.ToString();
                            laMenge.Text = "Btm";
                        }
                    }

                    // Selecting the depot that holds the stock raises SelectedIndexChanged and so
                    // runs QuellDepotChanged and the focus guidance again. If that depot is not in
                    // the combo, IndexOf gives -1 and the selection is cleared.
                    if (!string.IsNullOrEmpty(bestand.DepotID))
                    {
                        Depot oDepot = liDepots.Where(q => q.Depotid == bestand.DepotID).FirstOrDefault();
                        if ((oDepot != null) && (!string.IsNullOrEmpty(oDepot.Depotkode)))
                            edQuellDepot.SelectedIndex = edQuellDepot.Items.IndexOf(oDepot.Depotkode.Trim());
                    }
                }
            }
        }

        /// <summary>
        /// Closes the dialog with a Cancel result; any pending lines are not booked.
        /// </summary>
        private void btAbbrechen_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void edArtikel_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter, which scanners typically send after a code.
            if (e.KeyChar == 13)
                ScanArtikel();
        }

        /// <summary>
        /// Rescans on leaving the field only when the text differs from the current article's code
        /// (trimmed, case-insensitive), and keeps focus there if nothing was resolved.
        /// </summary>
        private void edArtikel_LostFocus(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(edArtikel.Text.Trim()))
            {
                if ((oArtikelHelper.oArtikel == null) || (oArtikelHelper.oArtikel.Artkode.ToUpper().Trim() != edArtikel.Text.ToUpper().Trim()))
                {
                    ScanArtikel();
                    
                    if (oArtikelHelper.oArtikel == null)
                        edArtikel.Focus();
                }
            }
        }

        /// <summary>
        /// Resolves the scanned text in three tries: first as an article via
        /// GetArtikelMitPreisgruppeLaenge, then as a serial number available in the selected depot,
        /// then as an EAN128 code. It then labels the quantity by unit.
        /// </summary>
        private void ScanArtikel()
        {
            oArtikelHelper.oArtikel = null;
            laInfo.Text = "";

            if (oSelectedQuellDepot == null)
            {
                MessageBox.Show("Depot auswählen!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            if (!string.IsNullOrEmpty(edArtikel.Text.Trim()))
            {
                string code = edArtikel.Text.Trim();
                edArtikel.Text = "";

                if (!PocketWelvobexTechnik.GetArtikelMitPreisgruppeLaenge(code, oArtikelHelper))
                {
                    edArtikel.Text = code;
                    Seriennummer[] seriennummern = null;
                    // The serial lookup is limited to the uppercased text, the selected depot and
                    // available serials.
                    SeriennummerFilter snfilter = new SeriennummerFilter { inSeriennummer = edArtikel.Text.Trim().ToUpper(), inDepotid = oSelectedQuellDepot.Depotid, inVerfuegbar = true, inVerfuegbarSpecified = true };
                    Cursor.Current = Cursors.WaitCursor;
                    StammdatenProxy.Try(q => q.GetSeriennummerList(snfilter, out seriennummern));
                    Cursor.Current = Cursors.Default;

                    // Only an exact single match is resolved: its article code goes into edArtikel
                    // for the article helper, then its serial number is loaded for that article.
                    if ((seriennummern != null) && (seriennummern.Count() == 1))
                    {
                        edArtikel.Text = seriennummern.FirstOrDefault().Artikel.Artkode.Trim();
                        if (oArtikelHelper.Execute())
                        {
                            edSeriennummer.Text = seriennummern.FirstOrDefault().Snseriennummer;
                            oSeriennummerHelper.Execute(oArtikelHelper.oArtikel.Artid);
                        }
                    }
                }

                // When no article was found and EAN128 decoding also fails, the method returns
                // without updating the buttons or focus.
                if ((oArtikelHelper.oArtikel == null) && (!oArtikelHelper.ExecuteDecodeEAN128()))
                    return;

                if (oArtikelHelper.oArtikel != null)
                {
                    // Quantity label: "Stück" for articles counted in pieces, otherwise "Btm.".
                    if (oArtikelHelper.oArtikel.Artstueckberechnen == 1)
                        laMenge.Text = "Stück";
                    else
                        laMenge.Text = "Btm.";
                }
            }

            SetButtonState();
            CheckDataSetFocus();
        }

        private void edSeriennummer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
                ScanSeriennummer();
        }

        /// <summary>
        /// Rescans on leaving the field only when the article is unknown or serial-managed and the
        /// text differs from the current serial (trimmed, case-insensitive); focus stays if no
        /// serial resolved.
        /// </summary>
        private void edSeriennummer_LostFocus(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(edSeriennummer.Text.Trim()))
            {
                if ((oArtikelHelper.oArtikel == null) || (oArtikelHelper.oArtikel.Artseriennummer == 1))
                {
                    if ((oSeriennummerHelper.oSeriennummer == null) || (oSeriennummerHelper.oSeriennummer.Snseriennummer.ToUpper().Trim() != edSeriennummer.Text.ToUpper().Trim()))
                    {
                        ScanSeriennummer();

                        if (oSeriennummerHelper.oSeriennummer == null)
                            edSeriennummer.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the serial, limited to the current article's id when there is one. If no
        /// article is known yet, the article is derived from the serial's Artikel code. A failure
        /// in either step returns before the focus update.
        /// </summary>
        private void ScanSeriennummer()
        {
            laInfo.Text = "";

            if (!string.IsNullOrEmpty(edSeriennummer.Text.Trim()))
            {
                string artid = "";
                if (oArtikelHelper.oArtikel != null)
                    artid = oArtikelHelper.oArtikel.Artid;

                if (!oSeriennummerHelper.Execute(artid))
                    return;

                if (oArtikelHelper.oArtikel == null)
                {
                    edArtikel.Text = oSeriennummerHelper.oSeriennummer.Artikel.Artkode.Trim();
                    if (!oArtikelHelper.Execute())
                        return;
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
        /// Posts every pending line with one shared parameter object, changing only the per-line
        /// fields. It collects the error texts, reports success or the errors, and then resets the
        /// form.
        /// </summary>
        private void Buchen()
        {
            if (oSelectedLagerschablone == null)
            {
                MessageBox.Show("Lagerschablone nicht gesetzt", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            if ((liPakete == null) || (liPakete.Count == 0))
            {
                MessageBox.Show("Keine Artikel erfasst!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            List<string> liBuchungsfehler = new List<string>();

            LagerbuchungParameter parameter = new LagerbuchungParameter();
            parameter.Lagerschabid = oSelectedLagerschablone.Lagerschabid;
            parameter.MengeSpecified = true;
            // Asks the service to refuse any booking that would make the stock negative.
            parameter.CheckVerfuegbarkeit = KontrolleVerfuegbarkeit.BuchungBeiNegativerLagermengeVerhindern;
            parameter.CheckVerfuegbarkeitSpecified = true;
            parameter.Depotid = oSelectedQuellDepot.Depotid;
            parameter.Dokbemerkung = edBemerkung.Text;
            // Opens the open-projects search dialog; its result is used as the project for every
            // line in this run.
            parameter.Prjid = fSearchOffeneProjekte.OpenOffeneProjekteSearch();

            Lagerbewegung oLagerbuchung = null;

            foreach (Pakete q in liPakete)
            {
                // The first line sends an empty Lagerid; each later line sends the Lagerid from
                // whatever the previous call returned in oLagerbuchung.
                parameter.Lagerid = oLagerbuchung != null ? oLagerbuchung.Lagerid : "";
                parameter.Artid = q.Artid;
                // Quantities are held as double and converted to decimal for the service.
                parameter.Menge = Convert.ToDecimal(q.Menge);
                parameter.Snid = q.Snid;

                Cursor.Current = Cursors.WaitCursor;
                Pocket.ACS.Radix.LagerNS.ServiceResult r = LagerProxy.Try(q2 => q2.CreateLagerbuchungWithParameter(parameter, oUserContextLager, out oLagerbuchung));
                Cursor.Current = Cursors.Default;

                // A failed line is recorded and the loop carries on with the rest.
                if (!r.ResultOK)
                    liBuchungsfehler.Add(Common.GetErrorFromServiceResult(r, "DE"));
            }

            if (liBuchungsfehler.Count == 0)
                MessageBox.Show("Ausbuchungen erstellt", Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            else
            {
                string message = string.Join(Environment.NewLine, liBuchungsfehler.ToArray());
                fACSError f = new fACSError(message, message, ACSText.ErrorMessage);
                f.ShowDialog();
            }

            // The list is cleared whether or not some lines failed.
            InitForm();
        }

        /// <summary>
        /// Selecting the whole text on focus lets the next scan replace the old value.
        /// </summary>
        private void edTextbox_GotFocus(object sender, EventArgs e)
        {
            (sender as TextBox).SelectAll();
        }

        /// <summary>
        /// Enter re-runs the step guide; other keys go through Common.HandleNumKeyPress.
        /// </summary>
        private void edMenge_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                SetButtonState();
                CheckDataSetFocus();
            }
            else
                Common.HandleNumKeyPress(sender, e);
        }

        private void edQuellDepot_SelectedIndexChanged(object sender, EventArgs e)
        {
            QuellDepotChanged();
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            AddPaket();
        }

        /// <summary>
        /// Checks article, serial (when required) and a non-zero quantity, and re-runs the step
        /// guide on any gap. It reads the current stock, checks serials against it, appends the
        /// line and clears the entry.
        /// </summary>
        private void AddPaket()
        {
            if (oArtikelHelper.oArtikel == null)
            {
                SetButtonState();
                CheckDataSetFocus();
                return;
            }

            if ((oSeriennummerHelper.oSeriennummer == null) && (oArtikelHelper.oArtikel.Artseriennummer == 1))
            {
                SetButtonState();
                CheckDataSetFocus();
                return;
            }

            double dMengePaket = GetMenge();
            if (dMengePaket == 0)
            {
                SetButtonState();
                CheckDataSetFocus();
                return;
            }

            // The stock stays 0 when no depot is selected or the lookup returns nothing, so any
            // non-zero serial quantity is then rejected.
            double dLagerbestand = 0;
            if (oSelectedQuellDepot != null)
            {
                // A serial uses stock for that serial in the depot; otherwise the article's total
                // stock in the depot is used.
                if (oSeriennummerHelper.oSeriennummer != null)
                {
                    Seriennummerlagermenge seriennummerlagermenge = null;
                    Cursor.Current = Cursors.WaitCursor;
                    LagerProxy.Try(q => q.GetSeriennummerLagermenge(oSeriennummerHelper.oSeriennummer.Snid, oSelectedQuellDepot.Depotid, "", out seriennummerlagermenge));
                    Cursor.Current = Cursors.Default;

                    if (seriennummerlagermenge != null)
                        dLagerbestand = seriennummerlagermenge.Menge;
                }
                else
                {
                    Artikellagermenge artikellagermenge = null;
                    Cursor.Current = Cursors.WaitCursor;
                    LagerProxy.Try(q => q.GetArtikelLagermenge(oArtikelHelper.oArtikel.Artid, oSelectedQuellDepot.Depotid, "", out artikellagermenge));
                    Cursor.Current = Cursors.Default;

                    if (artikellagermenge != null)
                        dLagerbestand = artikellagermenge.Menge;
                }
            }

            // Rounding to three decimals matches the precision GetMenge parses.
            dMengePaket = Math.Round(dMengePaket, 3);
            string mengemitmasseinheit = dMengePaket.ToString() + " " + oArtikelHelper.oArtikel.Masskode;

            if (oSeriennummerHelper.oSeriennummer != null)
            {
                // If ShowSNReservierung returns true, the entry is discarded and the form goes
                // back to article entry.
                if (PocketWelvobexTechnik.ShowSNReservierung(oSeriennummerHelper.oSeriennummer.Snid))
                {
                    InitArtikel();
                    return;
                }

                // Serial lines must book exactly the stock: with stock 12.5, a quantity of 12.5
                // passes while 10 is rejected. Non-serial lines have no such check.
                if (Math.Round(dMengePaket, 3) != Math.Round(dLagerbestand, 3))
                {
                    MessageBox.Show("Kein Bestand oder Teilmengen bei Pakete nicht erlaubt!", Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                    SetButtonState();
                    CheckDataSetFocus();
                    return;
                }
            }

            if (liPakete == null)
                liPakete = new List<Pakete>();

            // Serial data is stored only for serial-managed articles; for other articles Snid and
            // Snseriennummer are empty strings.
            liPakete.Add(new Pakete { Artid = oArtikelHelper.oArtikel.Artid, Artkode = oArtikelHelper.oArtikel.Artkode.Trim(), 
                Artsuchbegriff = oArtikelHelper.oArtikel.Artsuchtext.Trim(),
                Snid = (oArtikelHelper.oArtikel.Artseriennummer == 1) && (oSeriennummerHelper.oSeriennummer != null) ? oSeriennummerHelper.oSeriennummer.Snid : "", 
                Snseriennummer = (oArtikelHelper.oArtikel.Artseriennummer == 1) && (oSeriennummerHelper.oSeriennummer != null) ? oSeriennummerHelper.oSeriennummer.Snseriennummer.Trim() : "",
                Menge = dMengePaket,
                MengeMitMasseinheit = mengemitmasseinheit,
                Bestand = dLagerbestand});

            InitArtikel();
        }

        private void edMengeProPaket_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the piece/width field adds the line using edMenge as it stands; the value
            // in this field reaches edMenge only through btnUmrechnung.
            if (e.KeyChar == 13)
                AddPaket();
        }

        private void btnLoeschen_Click(object sender, EventArgs e)
        {
            // The grid shows the list in the same order, so the current row index is also the list
            // index; the grid is rebound after removal.
            if ((liPakete != null) && (liPakete.Count > 0) && (liPakete.Count > Grid.CurrentRowIndex))
            {
                liPakete.RemoveAt(Grid.CurrentRowIndex);
                RefreshPaketetabelle();
            }
        }

        private void cbLagerschablone_SelectedIndexChanged(object sender, EventArgs e)
        {
            LagerschabloneChanged();
        }

        private void btnUmrechnung_Click(object sender, EventArgs e)
        {
            // Converts the piece or width-metre value into the base quantity through the
            // master-data service (isMengeStkBtm true) and writes it, rounded to three decimals,
            // into edMenge. It needs a selected serial and a non-zero value.
            if (!string.IsNullOrEmpty(edMengeStkBtm.Text) && (oSeriennummerHelper.oSeriennummer != null))
            {
                double menge = Math.Round(Common.ConvertToMitTrenner(edMengeStkBtm.Text, 3, PocketWelvobexTechnik.Settings.Dezimaltrennzeichen), 3);

                if (menge != 0)
                {
                    Artikelmassverwaltungwerte artikelmassverwaltungwerte = null;
                    Cursor.Current = Cursors.WaitCursor;
                    StammdatenProxy.Try(q => q.GetArtikelmassverwaltungswerte(new Artikelmasse { Artid = oArtikelHelper.oArtikel.Artid, Menge = menge, MengeSpecified = true, isMengeStkBtm = true, isMengeStkBtmSpecified = true }, out artikelmassverwaltungwerte));
                    Cursor.Current = Cursors.Default;

                    if (artikelmassverwaltungwerte != null)
                        edMenge.Text = Math.Round(artikelmassverwaltungwerte.Menge, 3).ToString();
                }
            }
        }

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes designer-created components only on explicit disposal, then always calls
			// the base implementation.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btAbbrechen = new System.Windows.Forms.Button();
            this.btBuchen = new System.Windows.Forms.Button();
            this.edArtikel = new System.Windows.Forms.TextBox();
            this.laArtikelSeriennummer = new System.Windows.Forms.Label();
            this.laVonDepot = new System.Windows.Forms.Label();
            this.edQuellDepot = new System.Windows.Forms.ComboBox();
            this.laInfo = new System.Windows.Forms.TextBox();
            this.Grid = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.colArtkode = new System.Windows.Forms.DataGridTextBoxColumn();
            this.colSnseriennummer = new System.Windows.Forms.DataGridTextBoxColumn();
            this.colMengeMitMasseinheit = new System.Windows.Forms.DataGridTextBoxColumn();
            this.btnLoeschen = new System.Windows.Forms.Button();
            this.edMengeStkBtm = new System.Windows.Forms.TextBox();
            this.btAdd = new System.Windows.Forms.Button();
            this.laMenge = new System.Windows.Forms.Label();
            this.edBemerkung = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbLagerschablone = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edSeriennummer = new System.Windows.Forms.TextBox();
            this.edMenge = new System.Windows.Forms.TextBox();
            this.btnUmrechnung = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btAbbrechen
            // 
            this.btAbbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btAbbrechen.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btAbbrechen.Location = new System.Drawing.Point(115, 398);
            this.btAbbrechen.Name = "btAbbrechen";
            this.btAbbrechen.Size = new System.Drawing.Size(520, 28);
            this.btAbbrechen.TabIndex = 100;
            this.btAbbrechen.Text = "Abbrechen";
            this.btAbbrechen.Click += new System.EventHandler(this.btAbbrechen_Click);
            // 
            // btBuchen
            // 
            this.btBuchen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btBuchen.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btBuchen.Location = new System.Drawing.Point(3, 398);
            this.btBuchen.Name = "btBuchen";
            this.btBuchen.Size = new System.Drawing.Size(106, 28);
            this.btBuchen.TabIndex = 90;
            this.btBuchen.Text = "Buchen";
            this.btBuchen.Click += new System.EventHandler(this.btBuchen_Click);
            // 
            // edArtikel
            // 
            this.edArtikel.Location = new System.Drawing.Point(71, 54);
            this.edArtikel.Name = "edArtikel";
            this.edArtikel.Size = new System.Drawing.Size(90, 23);
            this.edArtikel.TabIndex = 10;
            this.edArtikel.GotFocus += new System.EventHandler(this.edTextbox_GotFocus);
            this.edArtikel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edArtikel_KeyPress);
            this.edArtikel.LostFocus += new System.EventHandler(this.edArtikel_LostFocus);
            // 
            // laArtikelSeriennummer
            // 
            this.laArtikelSeriennummer.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.laArtikelSeriennummer.Location = new System.Drawing.Point(4, 56);
            this.laArtikelSeriennummer.Name = "laArtikelSeriennummer";
            this.laArtikelSeriennummer.Size = new System.Drawing.Size(85, 18);
            this.laArtikelSeriennummer.Text = "Artikel";
            // 
            // laVonDepot
            // 
            this.laVonDepot.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.laVonDepot.Location = new System.Drawing.Point(4, 31);
            this.laVonDepot.Name = "laVonDepot";
            this.laVonDepot.Size = new System.Drawing.Size(85, 18);
            this.laVonDepot.Text = "Von Depot";
            // 
            // edQuellDepot
            // 
            this.edQuellDepot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edQuellDepot.Location = new System.Drawing.Point(71, 28);
            this.edQuellDepot.Name = "edQuellDepot";
            this.edQuellDepot.Size = new System.Drawing.Size(564, 23);
            this.edQuellDepot.TabIndex = 50;
            this.edQuellDepot.SelectedIndexChanged += new System.EventHandler(this.edQuellDepot_SelectedIndexChanged);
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
            this.Grid.Location = new System.Drawing.Point(4, 131);
            this.Grid.Name = "Grid";
            this.Grid.RowHeadersVisible = false;
            this.Grid.Size = new System.Drawing.Size(631, 230);
            this.Grid.TabIndex = 118;
            this.Grid.TableStyles.Add(this.dataGridTableStyle);
            // 
            // dataGridTableStyle
            // 
            this.dataGridTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colArtkode,
            this.colSnseriennummer,
            this.colMengeMitMasseinheit});
            this.dataGridTableStyle.MappingName = "Pakete[]";
            // 
            // colArtkode
            // 
            this.colArtkode.Format = "";
            this.colArtkode.FormatInfo = null;
            this.colArtkode.HeaderText = "Artikel";
            this.colArtkode.MappingName = "Artkode";
            this.colArtkode.Width = 60;
            // 
            // colSnseriennummer
            // 
            this.colSnseriennummer.Format = "";
            this.colSnseriennummer.FormatInfo = null;
            this.colSnseriennummer.HeaderText = "Seriennr.";
            this.colSnseriennummer.MappingName = "Snseriennummer";
            this.colSnseriennummer.Width = 60;
            // 
            // colMengeMitMasseinheit
            // 
            this.colMengeMitMasseinheit.Format = "";
            this.colMengeMitMasseinheit.FormatInfo = null;
            this.colMengeMitMasseinheit.HeaderText = "Einheit";
            this.colMengeMitMasseinheit.MappingName = "MengeMitMasseinheit";
            this.colMengeMitMasseinheit.Width = 100;
            // 
            // btnLoeschen
            // 
            this.btnLoeschen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoeschen.Location = new System.Drawing.Point(606, 105);
            this.btnLoeschen.Name = "btnLoeschen";
            this.btnLoeschen.Size = new System.Drawing.Size(29, 23);
            this.btnLoeschen.TabIndex = 119;
            this.btnLoeschen.Text = "X";
            this.btnLoeschen.Click += new System.EventHandler(this.btnLoeschen_Click);
            // 
            // edMengeStkBtm
            // 
            this.edMengeStkBtm.Location = new System.Drawing.Point(71, 79);
            this.edMengeStkBtm.Name = "edMengeStkBtm";
            this.edMengeStkBtm.Size = new System.Drawing.Size(58, 23);
            this.edMengeStkBtm.TabIndex = 120;
            this.edMengeStkBtm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edMengeProPaket_KeyPress);
            // 
            // btAdd
            // 
            this.btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btAdd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btAdd.Location = new System.Drawing.Point(4, 105);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(596, 23);
            this.btAdd.TabIndex = 124;
            this.btAdd.Text = "Hinzufügen";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // laMenge
            // 
            this.laMenge.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.laMenge.Location = new System.Drawing.Point(4, 82);
            this.laMenge.Name = "laMenge";
            this.laMenge.Size = new System.Drawing.Size(59, 16);
            this.laMenge.Text = "Menge";
            // 
            // edBemerkung
            // 
            this.edBemerkung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edBemerkung.Location = new System.Drawing.Point(71, 371);
            this.edBemerkung.Name = "edBemerkung";
            this.edBemerkung.Size = new System.Drawing.Size(564, 23);
            this.edBemerkung.TabIndex = 129;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(4, 373);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 18);
            this.label1.Text = "Bemerkung";
            // 
            // cbLagerschablone
            // 
            this.cbLagerschablone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLagerschablone.Location = new System.Drawing.Point(71, 2);
            this.cbLagerschablone.Name = "cbLagerschablone";
            this.cbLagerschablone.Size = new System.Drawing.Size(564, 23);
            this.cbLagerschablone.TabIndex = 132;
            this.cbLagerschablone.TabStop = false;
            this.cbLagerschablone.SelectedIndexChanged += new System.EventHandler(this.cbLagerschablone_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(4, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 18);
            this.label2.Text = "Schablone";
            // 
            // edSeriennummer
            // 
            this.edSeriennummer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edSeriennummer.Location = new System.Drawing.Point(166, 54);
            this.edSeriennummer.Name = "edSeriennummer";
            this.edSeriennummer.Size = new System.Drawing.Size(468, 23);
            this.edSeriennummer.TabIndex = 135;
            this.edSeriennummer.GotFocus += new System.EventHandler(this.edTextbox_GotFocus);
            this.edSeriennummer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edSeriennummer_KeyPress);
            this.edSeriennummer.LostFocus += new System.EventHandler(this.edSeriennummer_LostFocus);
            // 
            // edMenge
            // 
            this.edMenge.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edMenge.Location = new System.Drawing.Point(166, 79);
            this.edMenge.Name = "edMenge";
            this.edMenge.Size = new System.Drawing.Size(468, 23);
            this.edMenge.TabIndex = 141;
            // 
            // btnUmrechnung
            // 
            this.btnUmrechnung.Location = new System.Drawing.Point(131, 79);
            this.btnUmrechnung.Name = "btnUmrechnung";
            this.btnUmrechnung.Size = new System.Drawing.Size(29, 23);
            this.btnUmrechnung.TabIndex = 142;
            this.btnUmrechnung.Text = "=>";
            this.btnUmrechnung.Click += new System.EventHandler(this.btnUmrechnung_Click);
            // 
            // fAusbuchung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.ControlBox = false;
            this.Controls.Add(this.btnUmrechnung);
            this.Controls.Add(this.edMenge);
            this.Controls.Add(this.edSeriennummer);
            this.Controls.Add(this.cbLagerschablone);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.edBemerkung);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.laMenge);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.edMengeStkBtm);
            this.Controls.Add(this.btnLoeschen);
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.laInfo);
            this.Controls.Add(this.edQuellDepot);
            this.Controls.Add(this.laVonDepot);
            this.Controls.Add(this.btAbbrechen);
            this.Controls.Add(this.btBuchen);
            this.Controls.Add(this.edArtikel);
            this.Controls.Add(this.laArtikelSeriennummer);
            this.KeyPreview = true;
            this.Name = "fAusbuchung";
            this.Text = "Ausbuchung";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fAusbuchung_Load);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
