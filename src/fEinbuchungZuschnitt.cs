/*
 * Collects packages of a scanned article into a list and then books them into stock through the
 * Lager and Stammdaten services. The user scans an article, enters a package count and a
 * per-package quantity, and AddPaket appends an entry that the grid shows. Buchen loads a stock
 * template for firmaId and walks the list. Entries whose article has Artseriennummer 0 get one
 * stock posting for the whole quantity. Every other entry gets one serial number and one posting
 * per package, and labels are requested when the template's Etiketten is 4. Load must run first,
 * because it creates oArtikelHelper, liPakete and liSnidsGebucht, which every other method uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Pocket.ACS.Radix;
using Pocket.ACS.Radix.StammdatenNS;
using Pocket.ACS.Radix.LagerNS;
using LagerNS = Pocket.ACS.Radix.LagerNS;
using StammdatenNS = Pocket.ACS.Radix.StammdatenNS;

namespace PocketWelvobex
{
    public partial class fEinbuchungZuschnitt : Form
    {
        /// <summary>
        /// Receives the Snid of each serial-number posting that succeeds. Buchen clears it at the
        /// start of each run, but InitForm does not, so it still holds the last run's ids after the
        /// form resets.
        /// </summary>
        public List<string> liSnidsGebucht;

        /// <summary>
        /// Filled once at load through GetDepotList, which LagerProxy.Try invokes.
        /// </summary>
        LagerNS.Depot[] liDepots;
        ArtikelHelper oArtikelHelper;
        LagerNS.UserContext oUserContextLager;
        StammdatenNS.UserContext oUserContextStammdaten;

        /// <summary>
        /// The entries waiting to be booked: AddPaket appends, btnLoeschen_Click removes by grid
        /// row, Buchen iterates, and InitForm empties the list.
        /// </summary>
        List<Pakete> liPakete;

        /// <summary>
        /// Empty after load; AddPaket sets it to the company of the most recently added article,
        /// and Buchen passes it to the template lookup.
        /// </summary>
        private string firmaId;

        /// <summary>
        /// One grid row; Artkode, Anzahl and MengeMitMasseinheit are the properties the designer's
        /// column mapping names bind to. Anzahl is the package count and Menge the quantity of one
        /// package.
        /// </summary>
        class Pakete
        {
            public string Artkode { get; set; }
            public string Artid { get; set; }
            public int Artseriennummer { get; set; }

            public double Anzahl { get; set; }
            public double Menge { get; set; }
            public string Masse { get; set; }
            public double Stueck { get; set; }
            public double Breitenmeter { get; set; }
            public string Massid { get; set; }
            public string MengeMitMasseinheit { get; set; }
        }

        /// <summary>
        /// Sets up the helper, service contexts and lists before InitForm runs, since InitForm and
        /// the focus logic dereference oArtikelHelper and liPakete.
        /// </summary>
        private void fEinbuchungZuschnitt_Load(object sender, EventArgs e)
        {
            Common.SetFormSize(this);
            oArtikelHelper = new ArtikelHelper(edArtikel,
                                               ArtikelHelper.ArtikelEditTextart.ArtikelNr,
                                               null,
                                               null,
                                               ArtikelHelper.Masseinheitart.MainMass,
                                               "DE",
                                               laInfo);
            firmaId = "";
            liDepots = null;
            // LagerProxy.Try calls GetDepotList, which fills liDepots through its out parameter.
            LagerProxy.Try(GetDepotList);

            Text = ACSText.UmbuchungEingang;
            laArtikel.Text = ACSText.Artikel;
            btBuchen.Text = ACSText.Buchen;
            btAbbrechen.Text = ACSText.Cancel;

            // The shared settings context is converted into each service's own context type;
            // Buchen and AddPaket pass these with every service call.
            oUserContextLager = Common.ConvertUserContext<LagerNS.UserContext>(PocketWelvobexTechnik.Settings.oUserContext);
            oUserContextStammdaten = Common.ConvertUserContext<StammdatenNS.UserContext>(PocketWelvobexTechnik.Settings.oUserContext);

            liPakete = new List<Pakete>();

            liSnidsGebucht = new List<string>();
            InitForm();
        }

        /// <summary>
        /// Full reset after load or after a booking run: clears the entry list as well as the
        /// article fields, then lets InitArtikel refresh the grid and set the focus.
        /// </summary>
        private void InitForm()
        {
            laInfo.Text = "";
            oArtikelHelper.Clear();
            edPakete.Text = (1).ToString("g");

            liPakete.Clear();

            InitArtikel();
            SetButtonState();
            CheckDataSetFocus();
        }

        /// <summary>
        /// Partial reset after each added entry: clears the article, count and quantity inputs but
        /// keeps liPakete, so entries accumulate until booked.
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
            // Clearing DataSource first makes the grid rebind even if the new array has the same
            // contents.
            Grid.DataSource = null;
            if (liPakete != null)
            {
                // The grid gets an array copy, so row indexes match list positions until the next
                // refresh.
                Grid.DataSource = liPakete.ToArray();
                // The runtime type name of a Pakete array is "Pakete[]", matching the designer's
                // table style mapping, so the configured columns apply.
                Grid.TableStyles[0].MappingName = Grid.DataSource.GetType().Name;
            }
        }

        private void SetButtonState()
        {
            // Booking is possible only when at least one entry is in the list.
            btBuchen.Enabled = (liPakete != null && liPakete.Count > 0);
        }

        /// <summary>
        /// Besides toggling Enabled, swaps the background so a disabled box looks inactive.
        /// </summary>
        private void ControlEnableDisable(TextBox oTextBox, bool Enable)
        {
            oTextBox.Enabled = Enable;

            if (Enable)
                oTextBox.BackColor = SystemColors.Window;
            else
                oTextBox.BackColor = SystemColors.InactiveBorder;
        }

        /// <summary>
        /// Checks the inputs in entry order: article, then package count, then quantity. The first
        /// missing one gets a prompt and the focus; when all are present, the booking button gets
        /// the focus.
        /// </summary>
        private void CheckDataSetFocus()
        {
            if (oArtikelHelper.oArtikel == null)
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

        /// <summary>
        /// Any parse failure, whether empty text, letters or a value outside the Int16 range such
        /// as "40000", returns 0, which callers treat as "not entered". Negative values such as
        /// "-2" parse and pass through.
        /// </summary>
        private int GetPakete()
        {
            try
            {
                return (Convert.ToInt16(edPakete.Text));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Parses with the configured decimal separator; a result of 0 is treated by callers as a
        /// missing quantity.
        /// </summary>
        private double GetMenge()
        {
            return Common.ConvertToMitTrenner(edMengeProPaket.Text, 3, PocketWelvobexTechnik.Settings.Dezimaltrennzeichen);
        }

        private void btAbbrechen_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void edArtikel_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) starts the article lookup.
            if (e.KeyChar == (char)13)
                ScanArtikel();
        }

        /// <summary>
        /// Leaving the field triggers a lookup only when the text differs from the loaded article's
        /// code, compared trimmed and case-insensitively, so tabbing past an already loaded article
        /// does not scan it again.
        /// </summary>
        private void edArtikel_LostFocus(object sender, EventArgs e)
        {
            if (edArtikel.Text.Trim() != "") 
            {
                if (oArtikelHelper.oArtikel == null ||
                   (oArtikelHelper.oArtikel.Artkode.ToUpper().Trim() != edArtikel.Text.ToUpper().Trim()))
                {
                    ScanArtikel();
                    if (oArtikelHelper.oArtikel == null) 
                    {
                        // A failed lookup sends the focus back so the user cannot move on without
                        // a valid article.
                        edArtikel.Focus();
                    }
                }
            }
        }

        private void ScanArtikel()
        {
            laInfo.Text = "";
            // Resets the quantity label to pieces; it changes below only when the service reports
            // Artstueckberechnen 0.
            laMenge.Text = "Stück";
            if (edArtikel.Text.Trim() != "")
            {
                string code = edArtikel.Text.Trim();
                // The field is emptied before the lookup and the code is restored only if the
                // first lookup fails, so the EAN128 decode then sees the scanned text.
                edArtikel.Text = "";

                if (!PocketWelvobexTechnik.GetArtikelMitPreisgruppeLaenge(code, oArtikelHelper))
                {
                    edArtikel.Text = code;
                    // When neither lookup succeeds, the method returns early and skips the button
                    // and focus update at its end.
                    if (!oArtikelHelper.ExecuteDecodeEAN128())
                        return;
                }

                if (oArtikelHelper.oArtikel != null)
                {
                    Artikelmassverwaltungwerte artikelmassverwaltungwerte = null;

                    Cursor.Current = Cursors.WaitCursor;
                    // Asks only for the article's measurement settings, so Menge is sent as 0;
                    // just Artstueckberechnen is read from the answer.
                    StammdatenNS.ServiceResult sr = StammdatenProxy.Try(q =>
                    {
                        return q.GetArtikelmassverwaltungswerte(new Artikelmasse()
                        {
                            Artid = oArtikelHelper.oArtikel.Artid,
                            Menge = 0,
                            MengeSpecified = true,
                            isMengeStkBtm = true,
                            isMengeStkBtmSpecified = true
                        }, out artikelmassverwaltungwerte);
                    });
                    Cursor.Current = Cursors.Default;

                    if (sr.ResultOK && artikelmassverwaltungwerte != null && artikelmassverwaltungwerte.Artstueckberechnen == 0)
                        laMenge.Text = "Breitenm.";
                }
            }
            SetButtonState();
            CheckDataSetFocus();
        }

        private void btBuchen_Click(object sender, EventArgs e)
        {
            Buchen();
        }

        private void Buchen()
        {
            // Guards against an empty list even though the button is normally disabled in that
            // case, since Buchen can be reached only from the button.
            if (liPakete == null || liPakete.Count == 0)
            {
                MessageBox.Show("Keine Artikel erfasst!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            LagerNS.Lagerschablone lagerschablone = null;
            Cursor.Current = Cursors.WaitCursor;
            LagerProxy.Try(q => {
                // The template comes from the configuration entry "EINBUCHUNGZUSCHNITT" for the
                // company of the last added article.
                return q.GetLagerschabloneAusKonfigWithFirma(firmaId, "EINBUCHUNGZUSCHNITT", out lagerschablone);
                });
            Cursor.Current = Cursors.Default;
            
            if (lagerschablone == null)
            {
                MessageBox.Show("Lagerschablone nicht gesetzt", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            if (lagerschablone.Depot == null)
            {
                MessageBox.Show("Kein Depot in der Lagerschablone gesetzt", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            // Errors are collected rather than stopping the run, so every entry is attempted and a
            // summary is shown at the end.
            liSnidsGebucht.Clear();
            List<String> liErrors = new List<string>();

            LagerbuchungParameter parameter = new LagerbuchungParameter();
            parameter.Lagerschabid = lagerschablone.Lagerschabid;
            parameter.MengeSpecified = true;
            parameter.CheckVerfuegbarkeit = KontrolleVerfuegbarkeit.Ohnekontrolle;
            parameter.CheckVerfuegbarkeitSpecified = true;
            parameter.Depotid = lagerschablone.Depot.Depotid;
            // A project search dialog runs before any posting, and its result is used as the
            // project id for all postings of this run.
            parameter.Prjid = fSearchOffeneProjekte.OpenOffeneProjekteSearch();

            Lagerbewegung oLagerbuchung = null;

            // One filter object is reused for all serial-number entries; its values are
            // overwritten for each entry.
            SeriennummerFilter snFilter = new SeriennummerFilter();
            snFilter.SnpaketbreitenmeterSpecified = true;
            snFilter.SnpaketmengeSpecified = true;
            snFilter.SnpaketstueckSpecified = true;

            foreach (Pakete oPaket in liPakete)
            {
                if (oPaket.Artseriennummer == 0)
                {
                    // The first posting sends an empty Lagerid; later postings pass the Lagerid of
                    // the posting most recently returned.
                    parameter.Lagerid = (oLagerbuchung != null) ? oLagerbuchung.Lagerid : "";
                    parameter.Artid = oPaket.Artid;
                    // Entries without serial numbers are posted once for the total quantity, e.g.
                    // 3 packages of 2.5 give a posting of 7.5.
                    parameter.Menge = Convert.ToDecimal(oPaket.Menge * oPaket.Anzahl);
                    parameter.Snid = "";
                    Cursor.Current = Cursors.WaitCursor;
                    LagerNS.ServiceResult sr = LagerProxy.Try(q =>
                    {
                        return q.CreateLagerbuchungWithParameter(parameter, oUserContextLager, out oLagerbuchung);
                    });
                    Cursor.Current = Cursors.Default;

                    if (!sr.ResultOK)
                        liErrors.Add(Common.GetErrorFromServiceResult(sr, "DE"));
                    else if (lagerschablone.Etiketten == 4)
                    {
                        ArtikeletikettenFilter artikeletikettenfilter = new ArtikeletikettenFilter();
                        artikeletikettenfilter.Firmaid = oLagerbuchung.Firmaid;
                        artikeletikettenfilter.Artid = oPaket.Artid;
                        artikeletikettenfilter.Depotid = lagerschablone.Depot.Depotid;
                        artikeletikettenfilter.Massid = oPaket.Massid;
                        artikeletikettenfilter.Snid = "";
                        artikeletikettenfilter.Menge = 1;
                        artikeletikettenfilter.MengeSpecified = true;

                        Cursor.Current = Cursors.WaitCursor;
                        StammdatenNS.ServiceResult sr2 = StammdatenProxy.Try(q =>
                        {
                            return q.CreateArtikeletiketten(artikeletikettenfilter, oUserContextStammdaten);
                        });
                        Cursor.Current = Cursors.Default;

                        if (!sr2.ResultOK)
                            liErrors.Add(Common.GetErrorFromServiceResult(sr2, "DE"));
                    }
                }
                else 
                {
                    snFilter.inArtid = oPaket.Artid;
                    snFilter.Massid = oPaket.Massid;
                    snFilter.Snpaketbreitenmeter = oPaket.Breitenmeter;
                    snFilter.Snpaketmenge = oPaket.Menge;
                    snFilter.Snpaketstueck = oPaket.Stueck;
                    snFilter.Snpaketmasse = oPaket.Masse;

                    // Anzahl is a double, so the loop runs once per whole package, e.g. 3
                    // iterations for Anzahl 3, each posting the quantity of one package.
                    for (int i = 1; i <= oPaket.Anzahl; i++)
                    {
                        Seriennummer seriennummer = null;

                        Cursor.Current = Cursors.WaitCursor;
                        StammdatenNS.ServiceResult sr = StammdatenProxy.Try(q =>
                        {
                            return q.CreateOrSetSeriennummer(snFilter, oUserContextStammdaten, out seriennummer);
                        });
                        Cursor.Current = Cursors.Default;

                        // If no serial number comes back, that package is neither posted nor
                        // labelled, and the loop continues with the next one.
                        if (!sr.ResultOK || seriennummer == null)
                            liErrors.Add(string.Format("SN für Artikel {0} konnte nicht erstellt werden", oPaket.Artkode));              
                        else
                        {
                            parameter.Lagerid = (oLagerbuchung != null) ? oLagerbuchung.Lagerid : "";
                            parameter.Artid = oPaket.Artid;
                            parameter.Menge = Convert.ToDecimal(oPaket.Menge);
                            parameter.Snid = (seriennummer != null) ? seriennummer.Snid : "";
                            Cursor.Current = Cursors.WaitCursor;
                            LagerNS.ServiceResult sr2 = LagerProxy.Try(q =>
                            {
                                return q.CreateLagerbuchungWithParameter(parameter, oUserContextLager, out oLagerbuchung);
                            });
                            Cursor.Current = Cursors.Default;

                            if (!sr2.ResultOK)
                                liErrors.Add(Common.GetErrorFromServiceResult(sr2, "DE"));
                            else
                            {                    
                                // Only packages whose posting succeeded are recorded for the
                                // caller.
                                liSnidsGebucht.Add(parameter.Snid);

                                if (lagerschablone.Etiketten == 4)
                                {
                                    ArtikeletikettenFilter artikeletikettenfilter = new ArtikeletikettenFilter();
                                    // Label data here is taken from the returned serial number
                                    // rather than from the list entry.
                                    artikeletikettenfilter.Firmaid = seriennummer.FirmaID;
                                    artikeletikettenfilter.Artid = seriennummer.Artikel.Artid;
                                    artikeletikettenfilter.Depotid = lagerschablone.Depot.Depotid;
                                    artikeletikettenfilter.Massid = seriennummer.Artikel.Massid;
                                    artikeletikettenfilter.Snid = seriennummer.Snid;
                                    artikeletikettenfilter.Menge = 1;
                                    artikeletikettenfilter.MengeSpecified = true;

                                    Cursor.Current = Cursors.WaitCursor;
                                    StammdatenNS.ServiceResult sr3 = StammdatenProxy.Try(q =>
                                    {
                                        return q.CreateArtikeletiketten(artikeletikettenfilter, oUserContextStammdaten);
                                    });
                                    Cursor.Current = Cursors.Default;

                                    if (!sr3.ResultOK)
                                        liErrors.Add(Common.GetErrorFromServiceResult(sr3, "DE"));
                                }
                            }
                        }
                    }
                }
            }

            if (liErrors.Count == 0)
                MessageBox.Show("Einbuchungen erstellt", Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            else
            {
                // All collected messages are joined one per line into a single error dialog.
                string strErrors = String.Join(Environment.NewLine, liErrors.ToArray());
                Pocket.ACS.Radix.fACSError oError = new Pocket.ACS.Radix.fACSError(strErrors, strErrors, ACSText.ErrorMessage);
                oError.ShowDialog();
            }

            // The form resets whether or not errors occurred, so failed entries have to be entered
            // again.
            InitForm();
        }

        private void edTextbox_GotFocus(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        private void edMenge_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys other than Enter go through the shared numeric key filter; Enter re-runs the
            // focus logic, which moves on to the next missing input.
            if (e.KeyChar != (char)13)
                Common.HandleNumKeyPress(sender, e);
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

        /// <summary>
        /// Requires an article, a non-zero count and a non-zero quantity; otherwise it only
        /// re-prompts through CheckDataSetFocus. The entry is first filled with the typed quantity
        /// and the article's unit code, then overwritten by the service's measurement values when
        /// that call succeeds.
        /// </summary>
        private void AddPaket()
        {
            if (oArtikelHelper.oArtikel == null)
            {
                SetButtonState();
                CheckDataSetFocus(); 
                return;
            }

            if (GetPakete() == 0 || GetMenge() == 0)
            {
                SetButtonState();
                CheckDataSetFocus(); 
                return;
            }

            double menge = GetMenge();

            // The company of the added article becomes the one Buchen uses to look up its
            // template.
            firmaId = oArtikelHelper.oArtikel.Firmaid;

            Pakete oPakete = new Pakete()
            {
                Artid = oArtikelHelper.oArtikel.Artid,
                Artkode = oArtikelHelper.oArtikel.Artkode.Trim(),
                Artseriennummer = oArtikelHelper.oArtikel.Artseriennummer,
                Massid = oArtikelHelper.oArtikel.Massid,
                Anzahl = GetPakete(),
                Menge = menge,
                MengeMitMasseinheit = menge.ToString() + " " + oArtikelHelper.oArtikel.Masskode
            };

            Artikelmassverwaltungwerte artikelmassverwaltungwerte = null;            

            Cursor.Current = Cursors.WaitCursor;
            StammdatenNS.ServiceResult sr = StammdatenProxy.Try(q =>
            {
                return q.GetArtikelmassverwaltungswerte(new Artikelmasse()
                {
                    Artid = oArtikelHelper.oArtikel.Artid,
                    Menge = menge,
                    MengeSpecified = true,
                    isMengeStkBtm = true,
                    isMengeStkBtmSpecified = true
                }, out artikelmassverwaltungwerte);
            });
            Cursor.Current = Cursors.Default;

            // If the service call fails, the entry keeps the typed quantity and its Breitenmeter,
            // Stueck and Masse stay at their defaults.
            if (sr.ResultOK && artikelmassverwaltungwerte != null)
            {
                oPakete.Menge = artikelmassverwaltungwerte.Menge;
                oPakete.Breitenmeter = artikelmassverwaltungwerte.Breitenmeter;
                oPakete.Stueck = artikelmassverwaltungwerte.Stueck;
                oPakete.Masse = artikelmassverwaltungwerte.Masse;

                // Artstueckberechnen 1 shows the result as pieces ("Stk"); any other value shows
                // width metres ("Btm").
                if (artikelmassverwaltungwerte.Artstueckberechnen == 1)
                    oPakete.MengeMitMasseinheit = artikelmassverwaltungwerte.Stueck + " Stk";
                else
                    oPakete.MengeMitMasseinheit = artikelmassverwaltungwerte.Breitenmeter + " Btm";
            }

            if(liPakete == null)
                liPakete = new List<Pakete>();

            liPakete.Add(oPakete);

            // Clears the inputs for the next article and refreshes the grid so the new entry
            // appears.
            InitArtikel();
        }

        private void edMengeProPaket_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the quantity field adds the entry directly, the same as pressing the add
            // button.
            if (e.KeyChar == (char)13)
                AddPaket();
        }

        private void btnLoeschen_Click(object sender, EventArgs e)
        {
            if (liPakete != null && liPakete.Count > 0)
                if (liPakete.Count > Grid.CurrentRowIndex)
                {
                    liPakete.RemoveAt(Grid.CurrentRowIndex);
                    RefreshPaketetabelle();
                }
        }

        /// <summary>
        /// Passed to LagerProxy.Try at load; the depot list arrives through the out parameter into
        /// liDepots.
        /// </summary>
        private LagerNS.ServiceResult GetDepotList(LagerService q)
        {
            return q.GetDepotList(false, true, out liDepots);
        }
    }
}
