// Stand-in for the maker's framework library (namespaces Pocket.ACS.Radix, PocketStandard, ACS),
// which cannot be had: texts, settings, user.config, helpers, dialogs and the service proxies.
// Only the members the program's forms call. The services themselves are in Services.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pocket.ACS.Radix.LagerNS;
using Pocket.ACS.Radix.StammdatenNS;

namespace ACS
{
    /// <summary>
    /// user.config in the program's folder: an INI file of [Section] and key=value lines.
    /// </summary>
    public static class Config
    {
        public static string Datei => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "user.config");

        public static string ReadConfig(string section, string key)
        {
            string aktuell = null;
            foreach (string zeile in File.Exists(Datei) ? File.ReadAllLines(Datei) : new string[0])
            {
                string z = zeile.Trim();
                if (z.StartsWith("[")) aktuell = z.Trim('[', ']');
                else if (aktuell == section && z.StartsWith(key + "=")) return z.Substring(key.Length + 1);
            }
            return "";
        }

        public static void WriteConfig(string section, string key, string value)
        {
            List<string> zeilen = File.Exists(Datei) ? File.ReadAllLines(Datei).ToList() : new List<string>();
            int abschnitt = zeilen.FindIndex(z => z.Trim() == "[" + section + "]");
            if (abschnitt < 0) { zeilen.Add("[" + section + "]"); abschnitt = zeilen.Count - 1; }
            int ende = zeilen.FindIndex(abschnitt + 1, z => z.Trim().StartsWith("["));
            if (ende < 0) ende = zeilen.Count;
            int i = zeilen.FindIndex(abschnitt + 1, ende - abschnitt - 1, z => z.Trim().StartsWith(key + "="));
            if (i >= 0) zeilen[i] = key + "=" + value; else zeilen.Insert(ende, key + "=" + value);
            File.WriteAllLines(Datei, zeilen);
        }
    }
}

namespace Pocket.ACS.Radix
{
    public class ACSText
    {
        public static string Artikel, ArtikelSeriennummer, Artikelinfo, Buchen, Cancel, Datum, DatumEingeben, ErrorMessage,
            Exit, InternerFehler, Inventar, InventarKodeEingeben, Kode, Lesen, Menge, MengeEingeben, Menu, Produktion,
            ProduktionEinbuchung, QuellDepot, QuellDepotEingeben, ScanArtikel, ScanSeriennummer, ScanSeriennummerOrClickEnter,
            Seriennummer, Speichern, Umbuchung, UmbuchungAusgang, UmbuchungEingang, ZielDepot, ZielDepotEingeben;

        /// <summary>
        /// "DE" and "IT" have their own texts, any other code gets English ones.
        /// </summary>
        public virtual void Initializiation(string inLanguage)
        {
            string[] t;
            if (inLanguage == "DE")
                t = new[] { "Artikel", "Artikel/SN", "Artikelinfo", "Buchen", "Abbrechen", "Datum", "Datum eingeben", "Fehler",
                    "Beenden", "Interner Fehler", "Inventur", "Inventurkode eingeben", "Kode", "lesen", "Menge", "Menge eingeben", "Menü", "Produktion",
                    "Produktion Einbuchung", "Von Depot", "Quelldepot eingeben", "Scan Artikel", "Scan Seriennummer", "Scan Seriennummer oder Enter",
                    "Seriennummer", "Speichern", "Umbuchung", "Ausgang", "Eingang", "Nach Depot", "Zieldepot eingeben" };
            else if (inLanguage == "IT")
                t = new[] { "Articolo", "Articolo/SN", "Info articolo", "Registra", "Annulla", "Data", "Inserire data", "Errore",
                    "Esci", "Errore interno", "Inventario", "Inserire codice inventario", "Codice", "leggi", "Quantità", "Inserire quantità", "Menù", "Produzione",
                    "Entrata produzione", "Da deposito", "Inserire deposito di origine", "Scan articolo", "Scan numero di serie", "Scan numero di serie o Invio",
                    "Numero di serie", "Salva", "Trasferimento", "Uscita", "Entrata", "A deposito", "Inserire deposito di destinazione" };
            else
                t = new[] { "Article", "Article/SN", "Article info", "Book", "Cancel", "Date", "Enter date", "Error",
                    "Exit", "Internal error", "Stock-take", "Enter stock-take code", "Code", "read", "Quantity", "Enter quantity", "Menu", "Production",
                    "Production receipt", "From depot", "Enter source depot", "Scan article", "Scan serial number", "Scan serial number or press Enter",
                    "Serial number", "Save", "Transfer", "Outgoing", "Incoming", "To depot", "Enter target depot" };
            int i = 0;
            Artikel = t[i++]; ArtikelSeriennummer = t[i++]; Artikelinfo = t[i++]; Buchen = t[i++]; Cancel = t[i++]; Datum = t[i++];
            DatumEingeben = t[i++]; ErrorMessage = t[i++]; Exit = t[i++]; InternerFehler = t[i++]; Inventar = t[i++];
            InventarKodeEingeben = t[i++]; Kode = t[i++]; Lesen = t[i++]; Menge = t[i++]; MengeEingeben = t[i++]; Menu = t[i++];
            Produktion = t[i++]; ProduktionEinbuchung = t[i++]; QuellDepot = t[i++]; QuellDepotEingeben = t[i++]; ScanArtikel = t[i++];
            ScanSeriennummer = t[i++]; ScanSeriennummerOrClickEnter = t[i++]; Seriennummer = t[i++]; Speichern = t[i++];
            Umbuchung = t[i++]; UmbuchungAusgang = t[i++]; UmbuchungEingang = t[i++]; ZielDepot = t[i++]; ZielDepotEingeben = t[i++];
        }
    }

    public class Benutzer
    {
        public string ID;
    }

    public class ACSUserContext
    {
        public string Benutzerid;
        public string Sprache;
    }

    public class ACSServiceResult
    {
        public bool ResultOK;
        public string Exceptionmessage;
    }

    /// <summary>
    /// The user's settings from user.config. There is no login: the user is the one named there.
    /// </summary>
    public class CommonSetting
    {
        public string Language;
        public string Dezimaltrennzeichen;
        public Benutzer oBenutzer;
        public ACSUserContext oUserContext;

        public CommonSetting()
        {
            ReadSettings();
        }

        protected virtual void ReadSettings()
        {
            Language = global::ACS.Config.ReadConfig("User", "Language");
            Dezimaltrennzeichen = global::ACS.Config.ReadConfig("User", "Dezimaltrennzeichen");
            oBenutzer = new Benutzer { ID = global::ACS.Config.ReadConfig("User", "Benutzer") };
            oUserContext = new ACSUserContext { Benutzerid = oBenutzer.ID, Sprache = Language };
        }

        protected virtual void WriteSettings()
        {
            global::ACS.Config.WriteConfig("User", "Language", Language);
            global::ACS.Config.WriteConfig("User", "Dezimaltrennzeichen", Dezimaltrennzeichen);
            global::ACS.Config.WriteConfig("User", "Benutzer", oBenutzer.ID);
        }
    }

    public static class Common
    {
        public static void SetFormSize(this Form f)
        {
            f.WindowState = FormWindowState.Normal;
            f.ClientSize = new System.Drawing.Size(638, 455);
        }

        public static T ConvertUserContext<T>(ACSUserContext ctx) where T : ACSUserContext, new()
        {
            return new T { Benutzerid = ctx?.Benutzerid, Sprache = ctx?.Sprache };
        }

        public static string GetErrorFromServiceResult(ACSServiceResult r, string lang)
        {
            return string.IsNullOrEmpty(r?.Exceptionmessage) ? "Unbekannter Fehler" : r.Exceptionmessage;
        }

        /// <summary>
        /// A number typed with the given decimal separator (or with the current culture's); 0 for
        /// empty or bad text.
        /// </summary>
        public static double ConvertToMitTrenner(this string text, int decimals, string separator)
        {
            NumberFormatInfo nf = CultureInfo.CurrentCulture.NumberFormat;
            string s = (text ?? "").Trim();
            if (!string.IsNullOrEmpty(separator)) s = s.Replace(separator, nf.NumberDecimalSeparator);
            double d;
            return double.TryParse(s, NumberStyles.Float, nf, out d) ? Math.Round(d, decimals) : 0;
        }

        public static void HandleNumKeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar) || e.KeyChar == ',' || e.KeyChar == '.' || e.KeyChar == '-');
        }
    }

    /// <summary>
    /// Error dialog: the message, the details below it, and OK.
    /// </summary>
    public class fACSError : Form
    {
        public fACSError(string message, string detail, string caption)
        {
            Text = caption;
            ClientSize = new System.Drawing.Size(480, 260);
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            var box = new TextBox { Name = "edMessage", Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical,
                Text = message == detail ? message : message + Environment.NewLine + detail };
            Controls.Add(box);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }

    public class ArtikelHelper
    {
        public enum ArtikelEditTextart { ArtikelKode, ArtikelNr, ArtikelSeriennummerEAN128, ArtkodeUndArtsuchtext, only_Artkode, Suchbegriff }
        public enum Masseinheitart { ArtikelMasseinheitErstellen, Einfach, Einheit, MainMass, Masskode, only_Masskode }

        private readonly TextBox edit, beschreibung, info;

        public Artikel oArtikel { get; set; }
        public string SNFromScanEAN128 { get; private set; }

        public ArtikelHelper(TextBox edit, ArtikelEditTextart art, TextBox beschreibung, Control einheit, Masseinheitart mass, string sprache, TextBox info)
        {
            this.edit = edit;
            this.beschreibung = beschreibung;
            this.info = info;
        }

        public void Clear()
        {
            oArtikel = null;
            SNFromScanEAN128 = "";
            edit.Text = "";
            if (beschreibung != null) beschreibung.Text = "";
        }

        public bool Execute()
        {
            return Laden(edit.Text.Trim(), false);
        }

        public bool ExecuteArtikelId(string artid)
        {
            return Laden(artid, true);
        }

        /// <summary>
        /// A GS1-128 code (AI 01 GTIN, AI 21 serial number; with or without brackets, variable
        /// parts ended by the GS character) or a plain article code.
        /// </summary>
        public bool ExecuteDecodeEAN128()
        {
            SNFromScanEAN128 = "";
            string code = edit.Text.Trim();
            string gtin = null, sn = "";
            string rest = code.Replace("(", "\u001d").Replace(")", "").TrimStart('\u001d');
            if (rest.Length >= 16 && rest.StartsWith("01") && rest.Substring(2, 14).All(char.IsDigit))
            {
                gtin = rest.Substring(2, 14);
                rest = rest.Substring(16).TrimStart('\u001d');
                if (rest.StartsWith("21")) sn = rest.Substring(2).Split('\u001d')[0];
            }
            if (gtin == null) return Execute();
            if (!Laden(gtin, false)) return false;
            SNFromScanEAN128 = sn;
            return true;
        }

        public bool ExecuteArtikelSeriennummer()
        {
            return ExecuteDecodeEAN128();
        }

        private bool Laden(string key, bool perId)
        {
            oArtikel = null;
            Artikel gefunden = null;
            var r = StammdatenProxy.Try(s => perId ? s.GetArtikelFromID(key, out gefunden) : s.GetArtikel(key, out gefunden));
            if (beschreibung != null) beschreibung.Text = "";
            if (!r.ResultOK || gefunden == null)
            {
                info.Text = Common.GetErrorFromServiceResult(r, "DE");
                return false;
            }
            info.Text = "";
            oArtikel = gefunden;
            edit.Text = gefunden.Artkode.Trim();
            if (beschreibung != null) beschreibung.Text = gefunden.Artsuchtext;
            return true;
        }
    }

    public class SeriennummerHelper
    {
        private readonly TextBox edit, info;

        public Seriennummer oSeriennummer { get; private set; }

        public SeriennummerHelper(TextBox edit, TextBox info, string sprache)
        {
            this.edit = edit;
            this.info = info;
        }

        public void Clear()
        {
            oSeriennummer = null;
            edit.Text = "";
        }

        /// <summary>
        /// Loads the serial number in the box; with an artid it must be one of that article.
        /// </summary>
        public bool Execute(string artid)
        {
            oSeriennummer = null;
            Seriennummer sn = null;
            var r = StammdatenProxy.Try(s => s.GetSeriennummer(edit.Text.Trim().ToUpper(), "", out sn));
            if (!r.ResultOK || sn == null)
            {
                info.Text = Common.GetErrorFromServiceResult(r, "DE");
                return false;
            }
            if (!string.IsNullOrEmpty(artid) && sn.Artikel.Artid != artid)
            {
                info.Text = "Seriennummer " + sn.Snseriennummer + " gehört nicht zum Artikel";
                return false;
            }
            info.Text = "";
            oSeriennummer = sn;
            edit.Text = sn.Snseriennummer;
            return true;
        }
    }

    internal static class Proxy
    {
        internal static R Try<S, R>(Func<S, R> call) where S : new() where R : ACSServiceResult, new()
        {
            try
            {
                return call(new S()) ?? new R { Exceptionmessage = "Keine Antwort" };
            }
            catch (Exception ex)
            {
                return new R { ResultOK = false, Exceptionmessage = ex.Message };
            }
        }

        internal static T TryGeneric<S, T>(Func<S, T> call, ref string lastExceptionMessage) where S : new()
        {
            try
            {
                return call(new S());
            }
            catch (Exception ex)
            {
                lastExceptionMessage = ex.Message;
                return default(T);
            }
        }
    }

    public static class LagerProxy
    {
        public static LagerNS.ServiceResult Try(Func<LagerService, LagerNS.ServiceResult> call) => Proxy.Try(call);
        public static T TryGeneric<T>(Func<LagerService, T> call) { string m = null; return Proxy.TryGeneric(call, ref m); }
    }

    public static class StammdatenProxy
    {
        public static StammdatenNS.ServiceResult Try(Func<StammdatenService, StammdatenNS.ServiceResult> call) => Proxy.Try(call);
        public static T TryGeneric<T>(Func<StammdatenService, T> call) { string m = null; return Proxy.TryGeneric(call, ref m); }
    }

    public static class VerkaufProxy
    {
        public static VerkaufNS.ServiceResult Try(Func<VerkaufNS.VerkaufService, VerkaufNS.ServiceResult> call) => Proxy.Try(call);
        public static T TryGeneric<T>(Func<VerkaufNS.VerkaufService, T> call) { string m = null; return Proxy.TryGeneric(call, ref m); }
    }

    public static class InventurProxy
    {
        public static InventurNS.ServiceResult Try(Func<InventurNS.InventurService, InventurNS.ServiceResult> call) => Proxy.Try(call);
        public static T TryGeneric<T>(Func<InventurNS.InventurService, T> call, ref string lastExceptionMessage) => Proxy.TryGeneric(call, ref lastExceptionMessage);
    }

    public static class ProduktionProxy
    {
        public static ProduktionNS.ServiceResult Try(Func<ProduktionNS.ProduktionService, ProduktionNS.ServiceResult> call) => Proxy.Try(call);
    }

    public static class BenutzerProxy
    {
        public static BenutzerNS.ServiceResult Try(Func<BenutzerNS.BenutzerService, BenutzerNS.ServiceResult> call) => Proxy.Try(call);
    }
}

namespace PocketStandard
{
    public class DepotHelper
    {
        private readonly TextBox edit, info;

        public Depot oDepot { get; private set; }

        public DepotHelper(TextBox edit, TextBox info, string sprache)
        {
            this.edit = edit;
            this.info = info;
        }

        public void Clear()
        {
            oDepot = null;
            edit.Text = "";
        }

        public bool Execute()
        {
            Depot[] depots = null;
            var r = Pocket.ACS.Radix.LagerProxy.Try(s => s.GetDepotList(false, true, out depots));
            oDepot = r.ResultOK ? depots.FirstOrDefault(d => string.Equals(d.Depotkode.Trim(), edit.Text.Trim(), StringComparison.OrdinalIgnoreCase)) : null;
            if (oDepot == null)
            {
                info.Text = r.ResultOK ? "Depot " + edit.Text.Trim() + " nicht gefunden" : r.Exceptionmessage;
                return false;
            }
            edit.Text = oDepot.Depotkode.Trim();
            return true;
        }
    }

    /// <summary>
    /// Pick list of depots: a depot is chosen with a double-click or OK.
    /// </summary>
    public class fACSSearchDepot : Form
    {
        private readonly ListBox liste = new ListBox { Name = "liDepots", Dock = DockStyle.Fill };

        public static Depot OpenDepotSearch(Depot[] depots)
        {
            if (depots == null) return null;
            using (var f = new fACSSearchDepot())
            {
                f.liste.Items.AddRange(depots.Select(d => (object)(d.Depotkode.Trim() + " - " + d.Depotbezeichnung)).ToArray());
                if (depots.Length > 0) f.liste.SelectedIndex = 0;
                return f.ShowDialog() == DialogResult.OK && f.liste.SelectedIndex >= 0 ? depots[f.liste.SelectedIndex] : null;
            }
        }

        private fACSSearchDepot()
        {
            Text = "Depot";
            ClientSize = new System.Drawing.Size(400, 300);
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            liste.DoubleClick += (s, e) => { DialogResult = DialogResult.OK; };
            Controls.Add(liste);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
