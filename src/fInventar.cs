/*
 * Runs an inventory-count screen. The user picks an inventory record by typing or scanning its
 * code, or by choosing it from the combo box, then confirms a date inside that record's range,
 * scans an article or serial number, enters a quantity and books a movement through InventurProxy.
 * oLagerinventar holds the chosen inventory record, paket holds the article, serial, stock and
 * measure values of the current scan, and oArtikelHelper resolves the text in edArtikel into
 * oArtikel. After each input step, SetButtonState decides whether saving is allowed and
 * CheckDataSetFocus moves focus to the first missing input with a prompt. Save checks the inputs
 * again, may convert the quantity and ask for a package correction, then creates the movement and
 * clears only the article part.
 */
using Pocket.ACS.Radix;
using Pocket.ACS.Radix.InventurNS;
using Pocket.ACS.Radix.LagerNS;
using Pocket.ACS.Radix.StammdatenNS;
using static PocketWelvobex.PocketWelvobexTechnik;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PocketWelvobex
{
    // ReSharper disable once UnusedMember.Global
    public partial class fInventar : Form
    {
        public fInventar()
        {
            InitializeComponent();
        }

        #region Felder

        /// <summary>
        /// Current inventory record from GetLagerinventarFromScan; null until a code is accepted,
        /// and while null both the save button and the focus chain stay at the code step.
        /// </summary>
        private IvLagerinventar oLagerinventar;
        /// <summary>
        /// Created once by PaketdatenLeeren and then reset in place rather than replaced; InitForm
        /// creates it before ScanArtikel or Save can dereference it.
        /// </summary>
        private Pakete paket;
        /// <summary>
        /// Created in fInventar_Load and bound to edArtikel and laInfo; its oArtikel is the article
        /// that the checks and paket rely on.
        /// </summary>
        private ArtikelHelper oArtikelHelper;

        #endregion Felder

        #region Konstruktormethoden / Eventmethoden

        /// <summary>
        /// Values for one scan: Bestand is the stock read from the server, Menge is the quantity to
        /// book, and Stueck and Breitenmeter are the package's pieces and width metres.
        /// </summary>
        private class Pakete
        {
            #region Properties

            public string Artid { get; set; }

            public string Artkode { get; set; }

            public string Artsuchbegriff { get; set; }

            /// <summary>
            /// The value 1 makes a serial number mandatory, both in CheckDataSetFocus and in Save.
            /// </summary>
            public int Artseriennummer { get; set; }

            public string Snid { get; set; }

            public string Snseriennummer { get; set; }

            public string Depotid { get; set; }

            /// <summary>
            /// Set only when measure-management values came back for the article; it makes Save
            /// convert the typed pieces or width metres into Menge and compare against Bestand.
            /// </summary>
            public bool BerechnenMasse { get; set; }

            public double Bestand { get; set; }

            public double Menge { get; set; }

            public string Masse { get; set; }

            public double Stueck { get; set; }

            public double Breitenmeter { get; set; }

            public string Massid { get; set; }

            #endregion
        }

        // ReSharper disable once UnusedMember.Local
        private void fInventar_Load(object sender, EventArgs e)
        {
            Common.SetFormSize(this);
            Text = ACSText.Inventar;
            laKode.Text = ACSText.Kode;
            laDatum.Text = ACSText.Datum;
            laArtikel.Text = ACSText.Artikel;
            laMenge.Text = ACSText.Menge;
            btAbbrechen.Text = ACSText.Cancel;
            btSpeichern.Text = ACSText.Speichern;

            // Must be created before InitForm, because InitInventarbew calls oArtikelHelper.Clear
            // and CheckDataSetFocus reads oArtikel.
            oArtikelHelper = new ArtikelHelper(edArtikel, ArtikelHelper.ArtikelEditTextart.ArtikelSeriennummerEAN128, null, null, ArtikelHelper.Masseinheitart.Einfach, "DE", laInfo);
            InitForm();
        }

        /// <summary>
        /// Order matters: with oLagerinventar cleared, VorschlagDatum proposes today,
        /// PaketdatenLeeren guarantees paket exists, and the final CheckDataSetFocus prompts for
        /// the inventory code.
        /// </summary>
        private void InitForm()
        {
            oLagerinventar = null;
            VorschlagDatum();
            PaketdatenLeeren();
            InitInventarKodes();
            InitInventarbew();
        }

        /// <summary>
        /// Fills the combo box with trimmed codes; a failed call or an empty result just leaves it
        /// empty without a message.
        /// </summary>
        private void InitInventarKodes()
        {
            edInventarkodes.Items.Clear();
            IvLagerinventar[] liInventar = null;

            // liInventar is filled through the out parameter inside the lambda, so it is only
            // meaningful after Try returns.
            var result = InventurProxy.Try(q => q.GetLagerinventarkodes(null, out liInventar));
            if (result.ResultOK)
            {
                // ReSharper disable once ConditionIsAlwaysTrueOrFalse
                if ((liInventar != null) && liInventar.Any())
                {
                    foreach (var item in liInventar)
                    {
                        edInventarkodes.Items.Add(item.Lagerinvkode.Trim());
                    }
                }
            }
        }

        /// <summary>
        /// Clears the article, quantity and display but keeps the inventory record and date; used
        /// after a code is accepted and after each successful save.
        /// </summary>
        private void InitInventarbew()
        {
            oArtikelHelper.Clear();
            edInhalt.Text = "";
            edMenge.Text = "";
            PaketdatenLeeren();
            SetButtonState();
            CheckDataSetFocus();
        }

        #endregion

        /// <summary>
        /// Checks only inventory and article, not date, serial or quantity; Save repeats the full
        /// validation before booking.
        /// </summary>
        private void SetButtonState()
        {
            btSpeichern.Enabled = (oLagerinventar != null)
                                  && (paket != null)
                                  && (String.IsNullOrEmpty(paket.Artid) == false);
        }

        private void ControlEnableDisable(TextBox oTextBox, bool Enable)
        {
            oTextBox.Enabled = Enable;
            if (Enable == true)
                oTextBox.BackColor = SystemColors.Window;
            else
                oTextBox.BackColor = SystemColors.InactiveBorder;
        }

        /// <summary>
        /// Checks run in a fixed order and the first failing one wins. For example, with an
        /// inventory set but the date outside its range, the date prompt appears even though no
        /// article has been scanned yet.
        /// </summary>
        private void CheckDataSetFocus()
        {
            if (oLagerinventar == null)
            {
                laInfo.Text = ACSText.InventarKodeEingeben;
                edInventarkode.Text = "";
                edInventarkode.Focus();
                return;
            }
            if (oLagerinventar.Lagerinvdatumvon > edDatum.Value || oLagerinventar.Lagerinvdatumbis < edDatum.Value)
            {
                laInfo.Text = ACSText.DatumEingeben;
                edDatum.Focus();
                return;
            }
            if (oArtikelHelper.oArtikel == null)
            {
                laInfo.Text = ACSText.ScanArtikel;
                oArtikelHelper.Clear();
                edArtikel.Focus();
                return;
            }
            // An article that needs a serial number but was entered without one sends the user
            // back to the article field to scan the serial.
            if (paket.Artseriennummer == 1 && String.IsNullOrEmpty(paket.Snseriennummer))
            {
                laInfo.Text = ACSText.ScanSeriennummer;
                paket.Snid = "";
                edArtikel.Focus();
                return;
            }
            // A quantity that parses to zero counts as missing, so 0 cannot be booked.
            if (GetMenge() == 0)
            {
                laInfo.Text = ACSText.MengeEingeben;
                edMenge.Text = "";
                edMenge.Focus();
                return;
            }
            laInfo.Text = "";
            btSpeichern.Focus();
        }

        /// <summary>
        /// Parses the quantity text with the configured decimal separator; 3 is passed as the
        /// number of decimal places.
        /// </summary>
        private double GetMenge()
        {
            return Common.ConvertToMitTrenner(edMenge.Text, 3, Settings.Dezimaltrennzeichen);
        }

        #region Eingabe Inventarkode

        private void edInventarkode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                ScanInventarkode();
            }
        }

        /// <summary>
        /// An empty entry only re-runs the button and focus checks, so pressing Enter in an empty
        /// field keeps the current prompt.
        /// </summary>
        private void ScanInventarkode()
        {
            if (String.IsNullOrEmpty(edInventarkode.Text.Trim()))
            {
                SetButtonState();
                CheckDataSetFocus();
                return;
            }
            // Clears the combo selection; the resulting SelectedIndexChanged call sees -1 and does
            // nothing, so this does not recurse.
            edInventarkodes.SelectedIndex = -1;
            var lastExceptionMessage = "";
            // The code is uppercased before lookup; on failure TryGeneric leaves the reason in
            // lastExceptionMessage, which is shown below.
            oLagerinventar = InventurProxy.TryGeneric(q => q.GetLagerinventarFromScan(edInventarkode.Text.ToUpper()), ref lastExceptionMessage);

            if (oLagerinventar == null)
            {
                laInfo.Text = lastExceptionMessage;
                edInventarkode.Text = "";
                return;
            }
            // A record carrying an error text is discarded so the form returns to the code step.
            if (String.IsNullOrEmpty(oLagerinventar.Error) == false)
            {
                laInfo.Text = oLagerinventar.Error;
                edInventarkode.Text = "";
                oLagerinventar = null;
                return;
            }

            // VorschlagDatum runs before InitInventarbew so the date check in CheckDataSetFocus
            // sees a date already inside the new range.
            edInventarkode.Text = oLagerinventar.Lagerinvkode.Trim();
            VorschlagDatum();
            InitInventarbew();
        }

        /// <summary>
        /// Proposes today unless it falls outside the inventory range. Example: range 1st–10th and
        /// today the 15th gives the 1st; today the 5th stays the 5th.
        /// </summary>
        private void VorschlagDatum()
        {
            DateTime vorschlag = DateTime.Today;
            if (oLagerinventar != null)
            {
                if (vorschlag < oLagerinventar.Lagerinvdatumvon
                    || vorschlag > oLagerinventar.Lagerinvdatumbis)
                {
                    vorschlag = oLagerinventar.Lagerinvdatumvon;
                }
            }
            edDatum.Value = vorschlag;
        }

        /// <summary>
        /// Enter on the date only revalidates; there is no separate date confirmation step.
        /// </summary>
        private void edDatum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                SetButtonState();
                CheckDataSetFocus();
            }
        }

        #region Artikelscan

        private void edArtikel_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                ScanArtikel();
            }
        }

        /// <summary>
        /// Clears the previous article and serial first so values from the last scan cannot carry
        /// over if this scan fails.
        /// </summary>
        private void ScanArtikel()
        {
            oArtikelHelper.oArtikel = null;
            laInfo.Text = "";
            edInhalt.Text = "";
            paket.Snid = "";
            paket.Snseriennummer = "";
            if (edArtikel.Text.Trim().Length > 0)
            {
                Seriennummer oSeriennummer = null;
                Cursor.Current = Cursors.WaitCursor;
                // The input is first tried as a serial number; if one is found, edArtikel is
                // replaced by its article code so that Execute resolves the article, and the
                // package data is copied into paket.
                StammdatenProxy.Try(q => q.GetSeriennummer(edArtikel.Text.Trim().ToUpper(), "", out oSeriennummer));
                Cursor.Current = Cursors.Default;

                if (oSeriennummer != null)
                {
                    edArtikel.Text = oSeriennummer.Artikel.Artkode.Trim();
                    if (oArtikelHelper.Execute() == true)
                    {
                        paket.Artid = oArtikelHelper.oArtikel.Artid;
                        paket.Artkode = oArtikelHelper.oArtikel.Artkode;
                        paket.Artsuchbegriff = oArtikelHelper.oArtikel.Artsuchtext;
                        paket.Artseriennummer = oArtikelHelper.oArtikel.Artseriennummer;

                        paket.Snid = oSeriennummer.Snid;
                        paket.Snseriennummer = oSeriennummer.Snseriennummer.Trim();
                        paket.Stueck = oSeriennummer.Snpaketstueck;
                        paket.Breitenmeter = oSeriennummer.Snpaketbreitenmeter;
                    }
                }

                // If no article was resolved, the text is tried as an EAN-128 code; if that also
                // fails, the method returns before refreshing the display, button or focus.
                if (oArtikelHelper.oArtikel == null)
                {
                    if (oArtikelHelper.ExecuteDecodeEAN128() == false)
                        return;
                }
            }

            ArtikelPaketdatenLesen();
            SetButtonState();
            CheckDataSetFocus();
        }

        private void edSeriennummer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                ArtikelPaketdatenLesen();
                SetButtonState();
                CheckDataSetFocus();
            }
        }

        #endregion Artikelscan

        #region Artikel- und Paketdaten

        /// <summary>
        /// Lazily creates paket and resets every field to empty or zero.
        /// </summary>
        private void PaketdatenLeeren()
        {
            if (paket == null)
            {
                paket = new Pakete();
            }
            paket.Artid = "";
            paket.Artkode = "";
            paket.Artsuchbegriff = "";
            paket.Artseriennummer = 0;
            paket.BerechnenMasse = false;
            paket.Bestand = 0;
            paket.Breitenmeter = 0;
            paket.Depotid = "";
            paket.Masse = "";
            paket.Massid = "";
            paket.Menge = 0;
            paket.Snid = "";
            paket.Snseriennummer = "";
            paket.Stueck = 0;
        }

        /// <summary>
        /// Rebuilds paket's stock and measure values and the info text for the current oArtikel;
        /// with no article, paket is cleared and only the stock line is shown.
        /// </summary>
        private void ArtikelPaketdatenLesen()
        {
            edMenge.Text = "";
            edInhalt.Text = "";
            laMenge.Text = "Menge";
            if (oArtikelHelper.oArtikel == null)
            {
                PaketdatenLeeren();
            }
            if (oArtikelHelper.oArtikel != null)
            {
                // ScanArtikel has already set Artid for a serial scan, so this branch is skipped
                // there and the serial data survives; it runs only when the article differs.
                if (paket.Artid != oArtikelHelper.oArtikel.Artid)
                {
                    paket.Artid = oArtikelHelper.oArtikel.Artid;
                    paket.Artkode = oArtikelHelper.oArtikel.Artkode;
                    paket.Artsuchbegriff = oArtikelHelper.oArtikel.Artsuchtext;
                    paket.Artseriennummer = oArtikelHelper.oArtikel.Artseriennummer;

                    paket.BerechnenMasse = false;
                    paket.Bestand = 0;
                    paket.Breitenmeter = 0;
                    paket.Depotid = "";
                    paket.Masse = "";
                    paket.Massid = "";
                    paket.Menge = 0;
                    paket.Snid = "";
                    paket.Snseriennummer = "";
                    paket.Stueck = 0;
                }

                #region Depot und Bestand holen

                // Stock is read from the inventory's depot: per serial number when Snid is set,
                // otherwise per article. It stays 0 if there is no depot or the lookup returns
                // nothing.
                paket.Depotid = "";
                paket.Bestand = 0;
                // ReSharper disable once ConditionIsAlwaysTrueOrFalse
                if (oLagerinventar != null && oLagerinventar.Depot != null)
                {
                    paket.Depotid = oLagerinventar.Depot.Depotid;

                    Artikellagermenge lagermenge = null;

                    if (String.IsNullOrEmpty(paket.Snid) == false)
                    {
                        Seriennummerlagermenge lagermengeSN = null;
                        Cursor.Current = Cursors.WaitCursor;
                        LagerProxy.Try(q => q.GetSeriennummerLagermenge(paket.Snid, paket.Depotid, "", out lagermengeSN));
                        Cursor.Current = Cursors.Default;
                        if (lagermengeSN != null)
                        {
                            paket.Bestand = lagermengeSN.Menge;
                        }
                    }
                    else
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        LagerProxy.Try(q => q.GetArtikelLagermenge(paket.Artid, paket.Depotid, "", out lagermenge));
                        Cursor.Current = Cursors.Default;
                        if (lagermenge != null)
                        {
                            paket.Bestand = lagermenge.Menge;
                        }
                    }
                }

                #endregion

                edInhalt.Text = paket.Artsuchbegriff;
                edInhalt.Text += Environment.NewLine + "Maßeinheit: " + (oArtikelHelper.oArtikel != null ? oArtikelHelper.oArtikel.Masskode : "");
                if (String.IsNullOrEmpty(paket.Snseriennummer) == false)
                {
                    edInhalt.Text += Environment.NewLine + "Paket: " + paket.Snseriennummer;
                }

                Artikelmassverwaltungwerte artikelmassverwaltungwerte = null;
                // Asks for measure values derived from the current stock (isMengeStkBtm false). A
                // result prefills the quantity field in the unit that Save later converts back.
                var artikelmasseFilter = new Artikelmasse
                {
                    Artid = paket.Artid,
                    Menge = paket.Bestand,
                    MengeSpecified = true,
                    isMengeStkBtm = false,
                    isMengeStkBtmSpecified = true
                };

                Cursor.Current = Cursors.WaitCursor;
                StammdatenProxy.Try(q => q.GetArtikelmassverwaltungswerte(artikelmasseFilter, out artikelmassverwaltungwerte));
                Cursor.Current = Cursors.Default;

                if (artikelmassverwaltungwerte != null)
                {
                    paket.BerechnenMasse = true;

                    paket.Menge = artikelmassverwaltungwerte.Menge;
                    paket.Breitenmeter = artikelmassverwaltungwerte.Breitenmeter;
                    paket.Stueck = artikelmassverwaltungwerte.Stueck;
                    paket.Masse = artikelmassverwaltungwerte.Masse;

                    if (String.IsNullOrEmpty(paket.Masse) == false)
                    {
                        edInhalt.Text += Environment.NewLine + paket.Masse;
                    }
                    // When Artstueckberechnen is 1 the quantity is entered as whole pieces,
                    // otherwise as width metres; the display uses two decimals while the field
                    // keeps three.
                    if (artikelmassverwaltungwerte.Artstueckberechnen == 1)
                    {
                        laMenge.Text = "Stück";
                        edInhalt.Text += Environment.NewLine + "Stück: " + paket.Stueck.ToString("0");
                        edMenge.Text = paket.Stueck.ToString("0");
                    }
                    else
                    {
                        laMenge.Text = "Breitenm.";
                        edInhalt.Text += Environment.NewLine + "Breitenm.:" + paket.Breitenmeter.ToString("0.##");
                        edMenge.Text = paket.Breitenmeter.ToString("0.###");
                    }
                }
            }
            // Appended in every case, so an unresolved article still shows stock 0.
            edInhalt.Text += Environment.NewLine + "Bestand: " + paket.Bestand.ToString("0.###");
        }
        #endregion Artikel- und Paketdaten

        #endregion

        #region Eingabe Menge

        /// <summary>
        /// Enter saves directly from the quantity field; every other key is passed to the numeric
        /// key filter.
        /// </summary>
        private void edMenge_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                Save();
            }
            else
            {
                Common.HandleNumKeyPress(sender, e);
            }
        }

        #endregion

        #region Button

        private void btSpeichern_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// When BerechnenMasse is set, the typed number is pieces or width metres and is sent with
        /// isMengeStkBtm true to get the bookable Menge back; a null result sets Menge to 0, which
        /// fails the check below.
        /// </summary>
        private void Save()
        {
            paket.Menge = GetMenge();
            if (paket.BerechnenMasse == true)
            {
                Artikelmassverwaltungwerte artikelmassverwaltungwerte = null;

                Cursor.Current = Cursors.WaitCursor;
                StammdatenProxy.Try(q => q.GetArtikelmassverwaltungswerte(new Artikelmasse
                {
                    Artid = paket.Artid,
                    Menge = paket.Menge,
                    MengeSpecified = true,
                    isMengeStkBtm = true,
                    isMengeStkBtmSpecified = true
                }, out artikelmassverwaltungwerte));
                Cursor.Current = Cursors.Default;

                if (artikelmassverwaltungwerte != null)
                {
                    paket.Menge = artikelmassverwaltungwerte.Menge;
                    paket.Breitenmeter = artikelmassverwaltungwerte.Breitenmeter;
                    paket.Stueck = artikelmassverwaltungwerte.Stueck;
                    paket.Masse = artikelmassverwaltungwerte.Masse;
                }
                else
                {
                    paket.Menge = 0;
                }
            }

            // Repeats the focus-chain conditions and also requires a depot; any failure refocuses
            // the first missing input instead of booking.
            if ((oLagerinventar == null)
                || (edDatum.Value < oLagerinventar.Lagerinvdatumvon)
                || (edDatum.Value > oLagerinventar.Lagerinvdatumbis)
                || String.IsNullOrEmpty(paket.Artid)
                || ((paket.Artseriennummer == 1) && String.IsNullOrEmpty(paket.Snseriennummer))
                || (oLagerinventar.Depot == null)
                || (paket.Menge == 0))
            {
                SetButtonState();
                CheckDataSetFocus();
                return;
            }

            var doit = true;
            if (paket.BerechnenMasse == true)
            {
                // If the converted quantity differs from the stock, a correction dialog gets the
                // depot, serial number and typed value; anything other than OK cancels the
                // booking.
                if (paket.Bestand != paket.Menge)
                {
                    var fPaketkorrekturbuch = new fPaketkorrekturbuchungAusInventar(oLagerinventar.Depot.Depotid, paket.Snseriennummer, GetMenge());
                    doit = (fPaketkorrekturbuch.ShowDialog() == DialogResult.OK);
                }
            }

            if (doit == true)
            {
                // The stored user context is converted into the inventory service's own
                // UserContext type before the call.
                var oUserContext = Common.ConvertUserContext<Pocket.ACS.Radix.InventurNS.UserContext>(Settings.oUserContext);
                Cursor.Current = Cursors.WaitCursor;
                var result = InventurProxy.Try(q => q.CreateLagerinventarbewegungWithUserContext(oLagerinventar.Lagerinvid,
                                                                                               edDatum.Value,
                                                                                               true,
                                                                                               paket.Artid,
                                                                                               "",
                                                                                               paket.Snseriennummer,
                                                                                               "",
                                                                                               Convert.ToDecimal(paket.Menge),
                                                                                  true,
                                                                                               oUserContext));

                Cursor.Current = Cursors.Default;
                // On success only the article part is reset, so several articles can be counted in
                // a row under the same inventory and date; on failure the service error is shown
                // and the inputs stay as they are.
                if (result.ResultOK == true)
                {
                    MessageBox.Show("Gespeichert", Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    InitInventarbew();
                }
                else
                {
                    laInfo.Text = Common.GetErrorFromServiceResult(result, "DE");
                }
            }
        }

        /// <summary>
        /// Closes with Cancel as the dialog result.
        /// </summary>
        private void btAbbrechen_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        /// <summary>
        /// Selecting all on focus lets the next scan or entry replace the old text instead of
        /// appending to it.
        /// </summary>
        private void edTextbox_GotFocus(object sender, EventArgs e)
        {
            (sender as TextBox)?.SelectAll();
        }

        /// <summary>
        /// Choosing a code copies it into the text box and runs the same path as a typed scan; the
        /// -1 that ScanInventarkode sets afterwards is ignored here.
        /// </summary>
        private void edInventarkodes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (edInventarkodes.SelectedIndex >= 0)
            {
                edInventarkode.Text = (string)edInventarkodes.SelectedItem;
                ScanInventarkode();
            }
        }
    }
}
