/*
 * Books a stock correction for a package identified by serial number. It loads the serial number,
 * reads the package's current stock and dimension values, lets the user enter or confirm a
 * quantity, and books the difference between the recalculated package quantity and that stock. The
 * caller may hand over a depot, serial number and quantity, and a handed-over serial number is
 * scanned automatically whenever InitForm runs. The private paket object is the shared working
 * state: ScanSeriennummer creates it, PaketdatenLesen fills it from the Lager and Stammdaten
 * services, and Buchen recalculates and posts it. CheckDataSetFocus decides after each step which
 * field takes focus and which prompt laInfo shows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Pocket.ACS.Radix;
using Pocket.ACS.Radix.LagerNS;
using Pocket.ACS.Radix.StammdatenNS;

namespace PocketWelvobex
{
	/// <summary>
	/// Buchen checks for the subclasses fPaketkorrekturbuchungAusInventar and
	/// fPaketkorrekturbuchungAusKommissionierung, and only those close with DialogResult.OK after a
	/// booking; this form itself resets and stays open for the next serial number.
	/// </summary>
	public class fPaketkorrekturbuchung : Form
	{
		#region variablen

		// Variablen für die Übernahme von Werten aus der Umbuchung
		private string depotidFromExternal = "";
		/// <summary>
		/// Serial number handed over by the caller. InitForm scans it whenever it is non-empty, and
		/// PaketdatenLesen clears it when the serial number is not a package, so that the following
		/// reset does not load it again.
		/// </summary>
		private string snseriennummerFromExternal = "";
		/// <summary>
		/// Quantity handed over by the caller. PaketdatenLesen writes it into edMenge on every
		/// read, and the dimension lookup uses it in place of the package quantity when no positive
		/// stock was found.
		/// </summary>
		private double mengeFromExternal = 0;
		/// <summary>
		/// Created in Load and bound to edSeriennummer and laInfo; its oSeriennummer holds the
		/// loaded serial record, and null there means no serial number is loaded.
		/// </summary>
		private SeriennummerHelper oSeriennummerHelper = null;

		/// <summary>
		/// Converted from the global user context in Load and passed to the booking call in Buchen.
		/// </summary>
		private Pocket.ACS.Radix.LagerNS.UserContext oUserContextLager = null;
		/// <summary>
		/// Converted in Load and passed to CreateOrSetSeriennummer in Buchen.
		/// </summary>
		private Pocket.ACS.Radix.StammdatenNS.UserContext oUserContextStammdaten = null;

		/// <summary>
		/// Working state for the loaded package; null until ScanSeriennummer succeeds, and btBuchen
		/// is enabled only while it is set.
		/// </summary>
		private Pakete paket = null;

		#endregion variablen

		#region functions

		/// <summary>
		/// Only stores the handed-over values; all loading waits for the Load handler, after the
		/// controls exist.
		/// </summary>
		public fPaketkorrekturbuchung(string depotid, string snseriennummer, double menge)
		{
			InitializeComponent();
			depotidFromExternal = depotid;
			snseriennummerFromExternal = snseriennummer;
			mengeFromExternal = menge;
		}

		/// <summary>
		/// Order matters: the helper must exist and both user contexts must be converted before
		/// InitForm, because InitForm may scan a serial number at once and Buchen later needs both
		/// contexts.
		/// </summary>
		private void fPaketkorrekturbuchung_Load(object sender, EventArgs e)
		{
			this.SetFormSize();

			oSeriennummerHelper = new SeriennummerHelper(edSeriennummer, laInfo, "DE");

			// Übersetzungen mit globalen zentralen Texttabelle
			this.Text = "Korrektur Paket";
			laSeriennummer.Text = ACSText.Seriennummer;
			btBuchen.Text = ACSText.Buchen;
			btAbbrechen.Text = ACSText.Cancel;

			// UserContext-Referenz für den LagerService holen
			oUserContextLager = Pocket.ACS.Radix.Common.ConvertUserContext<Pocket.ACS.Radix.LagerNS.UserContext>(PocketWelvobexTechnik.Settings.oUserContext);

			// UserContext-Referenz für den StammdatenService holen
			oUserContextStammdaten = Pocket.ACS.Radix.Common.ConvertUserContext<Pocket.ACS.Radix.StammdatenNS.UserContext>(PocketWelvobexTechnik.Settings.oUserContext);

			InitForm();
		}

		/// <summary>
		/// Resets the fields and paket, then scans the caller's serial number again if one is still
		/// set. ScanSeriennummer itself updates the button and focus, so with a handed-over serial
		/// number SetButtonState and CheckDataSetFocus run twice, and each CheckDataSetFocus
		/// rereads the package data from the services.
		/// </summary>
		private void InitForm()
		{
			laInfo.Text = "";
			oSeriennummerHelper.Clear();
			edInhalt.Text = "";
			edMenge.Text = "";
			paket = null;

			if (!string.IsNullOrEmpty(snseriennummerFromExternal))
			{
				edSeriennummer.Text = snseriennummerFromExternal;
				ScanSeriennummer();
			}
			
			// Button-State aktualisieren
			SetButtonState();

			// Nächstes Feld setzen
			CheckDataSetFocus();
		}

		private void SetButtonState()
		{
			// Only the presence of paket counts here; the quantity in edMenge is not looked at.
			btBuchen.Enabled = (paket != null);
		}

		private void ControlEnableDisable(TextBox oTextBox, bool Enable)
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
		/// Called after each scan and reset. With a serial number loaded it first reads the package
		/// data, which rewrites edMenge from the handed-over quantity, so the prompt follows that
		/// value: a quantity that reads back as 0 gives an empty field with "Menge eingeben", any
		/// other gives "Menge bestätigen".
		/// </summary>
		private void CheckDataSetFocus()
		{
			// Enter SN nur wenn keine da ist
			if (oSeriennummerHelper.oSeriennummer == null)
			{
				laInfo.Text = ACSText.ScanSeriennummer;
				oSeriennummerHelper.Clear();
				edSeriennummer.Focus();
			}
			else
			{
				PaketdatenLesen();

				// Anzahl/Menge nur wenn keine da ist
				if (GetMenge() == 0)
				{
					laInfo.Text = "Menge eingeben";
					edMenge.Text = "";
					edMenge.Focus();
				}
				else
				{
					laInfo.Text = "Menge bestätigen";
					edMenge.Focus();
				}
			}
		}

		/// <summary>
		/// Converts edMenge through the ConvertToMitTrenner extension with 3 and the configured
		/// Dezimaltrennzeichen; the same value decides the prompt in CheckDataSetFocus and is sent
		/// as the quantity in Buchen.
		/// </summary>
		private double GetMenge()
		{
			return edMenge.Text.ConvertToMitTrenner(3, PocketWelvobexTechnik.Settings.Dezimaltrennzeichen);
		}

		/// <summary>
		/// Fills paket from three sources in turn: the package values stored on the serial record,
		/// the first positive stock entry for the serial number, and the dimension values the
		/// Stammdaten service computes for the article. It relies on ScanSeriennummer having
		/// created paket for the same serial number.
		/// </summary>
		private void PaketdatenLesen()
		{
			// Replaces any typed quantity with the handed-over one in up to three decimals, so 4
			// shows as "4".
			this.edMenge.Text = mengeFromExternal.ToString("0.###");
			this.edInhalt.Text = "";

			if (oSeriennummerHelper.oSeriennummer != null)
			{

				paket.Stueck = oSeriennummerHelper.oSeriennummer.Snpaketstueck;
				paket.Breitenmeter = oSeriennummerHelper.oSeriennummer.Snpaketbreitenmeter;
				paket.Masse = oSeriennummerHelper.oSeriennummer.Snpaketmasse;
				// Starts from the caller's depot; a positive stock entry below replaces it with
				// that entry's depot.
				paket.Depotid = depotidFromExternal;

				Seriennummerlagermenge[] seriennummerlagermenge = null;

				Cursor.Current = Cursors.WaitCursor;
				// The result of Try is not checked; a failed call leaves the list null, and paket
				// keeps Menge and Bestand at 0.
				LagerProxy.Try(q => q.GetSeriennummerLagermengenliste(oSeriennummerHelper.oSeriennummer.Snid, paket.Depotid, "", out seriennummerlagermenge));
				Cursor.Current = Cursors.Default;

				if (seriennummerlagermenge != null && seriennummerlagermenge.Count() > 0)
				{
					// Only the first entry with a positive quantity counts. Without one Bestand
					// stays 0, so Buchen later books the whole recalculated quantity as a plus
					// correction.
					Seriennummerlagermenge seriennummerlage = seriennummerlagermenge.Where(q => q.Menge > 0).FirstOrDefault();
					if (seriennummerlage != null)
					{
						// Menge and Bestand both start at the stock; Buchen later replaces Menge
						// and compares it against Bestand.
						paket.Menge = seriennummerlage.Menge;
						paket.Bestand = seriennummerlage.Menge;
						paket.Depotid = seriennummerlage.Depotid;
					}
				}

				Artikelmassverwaltungwerte artikelmassverwaltungwerte = null;
				Cursor.Current = Cursors.WaitCursor;
				// Unlike Buchen, isMengeStkBtm is false here, and the quantity falls back to the
				// handed-over one when no stock was found; for example no positive entry and a
				// handed-over 3 sends 3.
				StammdatenProxy.Try(q => q.GetArtikelmassverwaltungswerte(new Artikelmasse() {
					Artid = oSeriennummerHelper.oSeriennummer.Artikel.Artid,
					Menge = paket.Menge == 0 ? mengeFromExternal : paket.Menge,
					MengeSpecified=true,
					isMengeStkBtm=false,
					isMengeStkBtmSpecified=true
				}, out artikelmassverwaltungwerte));
				Cursor.Current = Cursors.Default;

				// Without dimension values the serial number is not treated as a package, and the
				// form is reset without the caller's serial number, which would only fail again.
				if (artikelmassverwaltungwerte == null)
				{
					MessageBox.Show("SN nicht als Paket definiert!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					snseriennummerFromExternal = "";
					this.InitForm();
					return;
				}

				// Package values on the serial record take precedence; only when both piece count
				// and width metres are 0 are all four values taken from the service.
				if (paket.Stueck == 0 && paket.Breitenmeter == 0)
                {
					paket.Menge = artikelmassverwaltungwerte.Menge;
					paket.Breitenmeter = artikelmassverwaltungwerte.Breitenmeter;
					paket.Stueck = artikelmassverwaltungwerte.Stueck;
					paket.Masse = artikelmassverwaltungwerte.Masse;
                }

				edInhalt.Text = paket.Artkode.Trim() + " - " + paket.Artsuchbegriff.Trim();
                edInhalt.Text += Environment.NewLine + paket.Masse;

				// Artstueckberechnen 1 switches the quantity label and summary to pieces; any
				// other value shows width metres with up to two decimals.
				if (artikelmassverwaltungwerte.Artstueckberechnen == 1)
				{
					laMenge.Text = "Stück";
					edInhalt.Text += Environment.NewLine + "Stück: " + paket.Stueck.ToString("0");
				}
				else
				{
					laMenge.Text = "Breitenm.";
					edInhalt.Text += Environment.NewLine + "Breitenm.:" + paket.Breitenmeter.ToString("0.##");
				}

				edInhalt.Text += Environment.NewLine + "Bestand: " + paket.Bestand.ToString("0.###");
			}
		}

		/// <summary>
		/// With the control box turned off in the designer, this button is the form's visible way
		/// to close.
		/// </summary>
		private void btAbbrechen_Click (object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Enter (character 13) starts the lookup; other keys go into the text box unchanged.
		/// </summary>
		private void edSeriennummer_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)13)
			{
				ScanSeriennummer();
			}
		}

		/// <summary>
		/// Scans again only when the trimmed text differs case-insensitively from the loaded serial
		/// number, so leaving the field after an Enter scan does not query twice; "ab12" loaded and
		/// " AB12 " typed count as equal. After a failed scan the focus returns to the field.
		/// </summary>
		private void edSeriennummer_LostFocus(object sender, EventArgs e)
		{
			if (!(string.IsNullOrEmpty(edSeriennummer.Text.Trim())))
			{
				if (oSeriennummerHelper.oSeriennummer == null || oSeriennummerHelper.oSeriennummer.Snseriennummer.ToUpper().Trim() != edSeriennummer.Text.ToUpper().Trim())
				{
					ScanSeriennummer();
					if (oSeriennummerHelper.oSeriennummer == null)
					{
						edSeriennummer.Focus();
					}
				}
			}
		}

		/// <summary>
		/// Drops the previous package first, so a failed lookup always leaves paket null. The
		/// helper's Execute does the lookup and fills oSeriennummer; when it returns false the
		/// method ends before button state and focus are updated.
		/// </summary>
		private void ScanSeriennummer()
		{
			laInfo.Text = "";
			laMenge.Text = "Stück";
			edInhalt.Text = "";
			paket = null;

			if (!string.IsNullOrEmpty(edSeriennummer.Text.Trim()))
			{
				if (!oSeriennummerHelper.Execute(""))
				{
					return;
				}

				PocketWelvobexTechnik.ShowSNReservierung(oSeriennummerHelper.oSeriennummer.Snid);

				// Only article and serial identifiers are set here; quantities, dimensions and
				// depot are added by PaketdatenLesen through CheckDataSetFocus below.
				paket = new Pakete()
				{
					Artid = oSeriennummerHelper.oSeriennummer.Artikel.Artid,
					Artkode = oSeriennummerHelper.oSeriennummer.Artikel.Artkode,
					Artsuchbegriff = oSeriennummerHelper.oSeriennummer.Artikel.Artsuchtext,
					Snid = oSeriennummerHelper.oSeriennummer.Snid,
					Snseriennummer = oSeriennummerHelper.oSeriennummer.Snseriennummer
				};
			}

			// Button-State aktualisieren
			SetButtonState();

			CheckDataSetFocus();
		}

		private void btBuchen_Click(object sender, EventArgs e)
		{
			Buchen();
		}

		/// <summary>
		/// Recalculates the package from the entered quantity, books the difference to the stock
		/// read earlier through a plus or minus template, and on success writes the new package
		/// values back to the serial record.
		/// </summary>
		private void Buchen()
		{
			Artikelmassverwaltungwerte artikelmassverwaltungwerte = null;
			Pocket.ACS.Radix.StammdatenNS.ServiceResult result;
			Pocket.ACS.Radix.LagerNS.ServiceResult buchungResult;

			if (paket == null || string.IsNullOrEmpty(paket.Snid))
			{
				MessageBox.Show("Kein Paket erfasst!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			Cursor.Current = Cursors.WaitCursor;
			// Here isMengeStkBtm is true, and the entered quantity is the one PaketdatenLesen
			// labelled Stück or Breitenm. If the call fails or returns nothing, the values from
			// PaketdatenLesen stay in paket.
			result = StammdatenProxy.Try(q => q.GetArtikelmassverwaltungswerte(new Artikelmasse()
			{
				Artid = oSeriennummerHelper.oSeriennummer.Artikel.Artid,
				Menge = GetMenge(),
				MengeSpecified = true,
				isMengeStkBtm = true,
				isMengeStkBtmSpecified = true
			}, out artikelmassverwaltungwerte));
			Cursor.Current = Cursors.Default;
			if (result.ResultOK && artikelmassverwaltungwerte != null)
			{
				paket.Stueck = artikelmassverwaltungwerte.Stueck;
				paket.Menge = artikelmassverwaltungwerte.Menge;
				paket.Masse = artikelmassverwaltungwerte.Masse;
				paket.Breitenmeter = artikelmassverwaltungwerte.Breitenmeter;
			}

			// Example: stock 12.5 and recalculated quantity 10 give -2.5, booked as 2.5 through
			// the minus template; a difference such as 0.0004 rounds to 0 at three decimals and is
			// refused.
			double newMenge = paket.Menge - paket.Bestand;
			if (Math.Round(newMenge, 3) == 0)
			{
				MessageBox.Show("Keine Differenz zu buchen!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			Lagerschablone lagerschablone = null;
			// The sign picks the configured template: positive uses KORREKTURPLUS, negative
			// KORREKTURMINUS.
			if (newMenge > 0)
			{
				Cursor.Current = Cursors.WaitCursor;
				LagerProxy.Try(q => q.GetLagerschabloneAusKonfig("KORREKTURPLUS", out lagerschablone));
				Cursor.Current = Cursors.Default;
			}
			else
			{
				Cursor.Current = Cursors.WaitCursor;
				LagerProxy.Try(q => q.GetLagerschabloneAusKonfig("KORREKTURMINUS", out lagerschablone));
				Cursor.Current = Cursors.Default;
			}
			if (lagerschablone == null)
			{
				MessageBox.Show("Lagerschablone für Korrekturebuchung nicht konfiguriert!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The template's depot is used only when neither the caller nor a stock entry supplied
			// one.
			if (string.IsNullOrEmpty(paket.Depotid))
			{
				paket.Depotid = lagerschablone.Depot.Depotid;
			}

			// Korrekturbuchung
			Lagerbewegung oLagerbuchung = null;
			LagerbuchungParameter parameter = new LagerbuchungParameter();
			parameter.Lagerschabid = lagerschablone.Lagerschabid;
			parameter.Depotid = paket.Depotid;
			parameter.Artid = paket.Artid;
			parameter.Snid = paket.Snid;
			// The amount is always positive; the direction comes from the chosen template alone.
			parameter.Menge = Convert.ToDecimal(Math.Abs(newMenge));
			parameter.MengeSpecified = true;
			parameter.CheckVerfuegbarkeit = KontrolleVerfuegbarkeit.Ohnekontrolle;
			parameter.CheckVerfuegbarkeitSpecified = true;
			// Opens the open-project search before booking; the value it returns becomes the
			// booking's project.
			parameter.Prjid = fSearchOffeneProjekte.OpenOffeneProjekteSearch();

			Cursor.Current = Cursors.WaitCursor;
			buchungResult = LagerProxy.Try(q => q.CreateLagerbuchungWithParameter(parameter, oUserContextLager, out oLagerbuchung));
			Cursor.Current = Cursors.Default;
			// Only a successful booking updates the serial record; the result of that update is
			// not checked, and the success message follows in either case.
			if (buchungResult.ResultOK)
			{
				// SN-Datensatz holen und Anzahl ändern
				Pocket.ACS.Radix.StammdatenNS.Seriennummer seriennummer = null;
				// Writes the recalculated package values onto the serial number, so the next read
				// of this serial starts from them, since PaketdatenLesen prefers them whenever
				// pieces or width metres are non-zero.
				SeriennummerFilter snFilter = new SeriennummerFilter()
				{
					inSnid = this.oSeriennummerHelper.oSeriennummer.Snid,
					inArtid = paket.Artid,
					Massid = paket.Massid,
					SnpaketbreitenmeterSpecified = true,
					SnpaketmengeSpecified = true,
					SnpaketstueckSpecified = true,
					Snpaketbreitenmeter = paket.Breitenmeter,
					Snpaketmenge = paket.Menge,
					Snpaketstueck = paket.Stueck,
					Snpaketmasse = paket.Masse
				};

				Cursor.Current = Cursors.WaitCursor;
				StammdatenProxy.Try(q => q.CreateOrSetSeriennummer(snFilter, oUserContextStammdaten, out seriennummer));
				Cursor.Current = Cursors.Default;

				MessageBox.Show("Paketkorrekturbuchungen erstellt", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Only the two subclasses close with OK here; this form falls through to InitForm
                // and stays open.
                if (this is fPaketkorrekturbuchungAusInventar || this is fPaketkorrekturbuchungAusKommissionierung)
                {
					this.DialogResult = DialogResult.OK;
					this.Close();
					return;
                }
			}
			else
			{
				// The service error text is given to the error box twice.
				fACSError oErrorbox = new fACSError(Common.GetErrorFromServiceResult(buchungResult, "DE"), Common.GetErrorFromServiceResult(buchungResult, "DE"), ACSText.ErrorMessage);
				oErrorbox.ShowDialog();
			}

			// Reached after a successful booking in this form and after a failed one; it resets
			// and loads a handed-over serial number again with fresh stock. The earlier refusals
			// return before this and keep the loaded package and entered quantity.
			InitForm();
		}

		/// <summary>
		/// Selecting all on focus lets a new scan or entry replace the old value.
		/// </summary>
		private void edTextbox_GotFocus(object sender, EventArgs e)
		{
			(sender as TextBox).SelectAll();
		}

		private void edMenge_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar != (char)13)
			{
				// Menge zulassen
				Common.HandleNumKeyPress(sender, e);
				return;
			}

			SetButtonState();

			CheckDataSetFocus();
		}

		/// <summary>
		/// Enter in the quantity field books at once without going through btBuchen, so Buchen's
		/// own check for a missing package is what stops a booking without one.
		/// </summary>
		private void edMengeProPaket_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)13)
			{
				Buchen();
			}
		}

		#endregion functions

		#region controls
		private System.ComponentModel.IContainer components;
		private Button btAbbrechen;
		private Button btBuchen;
		/// <summary>
		/// Read-only text box used as the status and prompt line; the serial number helper writes
		/// to it as well.
		/// </summary>
		private TextBox laInfo;
		private TextBox edMenge;
		private Label laMenge;
		private TextBox edSeriennummer;
		private Label laSeriennummer;
		/// <summary>
		/// Read-only multiline summary built by PaketdatenLesen.
		/// </summary>
		private TextBox edInhalt;

		/// <summary>
		/// Working copy of one package: Bestand is the stock read from the Lager service and Menge
		/// the target quantity, and Buchen books Menge minus Bestand. Masse is kept as text and
		/// shown unchanged in the summary.
		/// </summary>
		private class Pakete
		{
			public string Artid { get; set; }
			public string Artkode { get; set; }
			public string Artsuchbegriff { get; set; }
			public string Snid { get; set; }
			public string Snseriennummer { get; set; }
			public string Depotid { get; set; }
			public double Bestand { get; set; }
			public double Menge { get; set; }

			public string Masse { get; set; }
			public double Stueck { get; set; }
			public double Breitenmeter { get; set; }
			public string Massid { get; set; }
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose (bool disposing)
		{
			// The designer container is disposed only on an explicit Dispose; the base form then
			// releases the controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent ()
		{
			this.btAbbrechen = new System.Windows.Forms.Button();
			this.btBuchen = new System.Windows.Forms.Button();
			this.laInfo = new System.Windows.Forms.TextBox();
			this.edMenge = new System.Windows.Forms.TextBox();
			this.laMenge = new System.Windows.Forms.Label();
			this.edSeriennummer = new System.Windows.Forms.TextBox();
			this.laSeriennummer = new System.Windows.Forms.Label();
			this.edInhalt = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// btAbbrechen
			// 
			this.btAbbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.btAbbrechen.Font = new System.Drawing.Font("Tahoma", 8F);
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
			this.btBuchen.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btBuchen.Location = new System.Drawing.Point(3, 398);
			this.btBuchen.Name = "btBuchen";
			this.btBuchen.Size = new System.Drawing.Size(106, 28);
			this.btBuchen.TabIndex = 90;
			this.btBuchen.Text = "Buchen";
			this.btBuchen.Click += new System.EventHandler(this.btBuchen_Click);
			// 
			// laInfo
			// 
			this.laInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.laInfo.BackColor = System.Drawing.SystemColors.Info;
			this.laInfo.Font = new System.Drawing.Font("Tahoma", 8F);
			this.laInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.laInfo.Location = new System.Drawing.Point(3, 432);
			this.laInfo.Name = "laInfo";
			this.laInfo.ReadOnly = true;
			this.laInfo.Size = new System.Drawing.Size(632, 19);
			this.laInfo.TabIndex = 110;
			this.laInfo.TabStop = false;
			// 
			// edMenge
			// 
			this.edMenge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.edMenge.Location = new System.Drawing.Point(71, 369);
			this.edMenge.Name = "edMenge";
			this.edMenge.Size = new System.Drawing.Size(56, 23);
			this.edMenge.TabIndex = 120;
			// Enter in edMenge reaches the booking through edMengeProPaket_KeyPress.
			this.edMenge.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edMengeProPaket_KeyPress);
			// 
			// laMenge
			// 
			this.laMenge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.laMenge.Font = new System.Drawing.Font("Tahoma", 8F);
			this.laMenge.Location = new System.Drawing.Point(4, 371);
			this.laMenge.Name = "laMenge";
			this.laMenge.Size = new System.Drawing.Size(59, 18);
			this.laMenge.Text = "Menge";
			// 
			// edSeriennummer
			// 
			this.edSeriennummer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.edSeriennummer.Location = new System.Drawing.Point(71, 3);
			this.edSeriennummer.Name = "edSeriennummer";
			this.edSeriennummer.Size = new System.Drawing.Size(564, 23);
			this.edSeriennummer.TabIndex = 135;
			this.edSeriennummer.GotFocus += new System.EventHandler(this.edTextbox_GotFocus);
			this.edSeriennummer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edSeriennummer_KeyPress);
			// Leaving the field also scans, so tabbing away from a typed serial number loads it
			// without pressing Enter.
			this.edSeriennummer.LostFocus += new System.EventHandler(this.edSeriennummer_LostFocus);
			// 
			// laSeriennummer
			// 
			this.laSeriennummer.Font = new System.Drawing.Font("Tahoma", 8F);
			this.laSeriennummer.Location = new System.Drawing.Point(4, 5);
			this.laSeriennummer.Name = "laSeriennummer";
			this.laSeriennummer.Size = new System.Drawing.Size(85, 18);
			this.laSeriennummer.Text = "SN-Nummer";
			// 
			// edInhalt
			// 
			this.edInhalt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.edInhalt.BackColor = System.Drawing.Color.Cornsilk;
			this.edInhalt.Font = new System.Drawing.Font("Tahoma", 8F);
			this.edInhalt.Location = new System.Drawing.Point(3, 32);
			this.edInhalt.Multiline = true;
			this.edInhalt.Name = "edInhalt";
			this.edInhalt.ReadOnly = true;
			this.edInhalt.Size = new System.Drawing.Size(632, 331);
			this.edInhalt.TabIndex = 148;
			this.edInhalt.TabStop = false;
			// 
			// fPaketkorrekturbuchung
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			// Without the control box the form closes only through btAbbrechen or a subclass's
			// successful booking.
			this.ControlBox = false;
			this.Controls.Add(this.edInhalt);
			this.Controls.Add(this.edSeriennummer);
			this.Controls.Add(this.laSeriennummer);
			this.Controls.Add(this.laMenge);
			this.Controls.Add(this.edMenge);
			this.Controls.Add(this.laInfo);
			this.Controls.Add(this.btAbbrechen);
			this.Controls.Add(this.btBuchen);
			this.KeyPreview = true;
			this.Name = "fPaketkorrekturbuchung";
			this.Text = "Paketkorrekturbuchung";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.fPaketkorrekturbuchung_Load);
			this.ResumeLayout(false);

		}

		#endregion Vom Windows Form-Designer generierter Code

		#endregion controls
	}
}
