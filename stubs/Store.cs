// Stand-in for the ERP server's database: one store read with XmlSerializer from the file that
// user.config names ([Server] Daten=, relative to the program's folder) at every service call and
// written back after each call that changes it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Pocket.ACS.Radix.LagerNS;
using Pocket.ACS.Radix.StammdatenNS;
using Pocket.ACS.Radix.VerkaufNS;

namespace Pocket.ACS.Radix.Server
{
    public class StellplatzDaten
    {
        public string Stplid, Stplkode, Depotid;
        public bool Wareneingang;
    }

    /// <summary>
    /// An article; Artlaenge and Artbreite in cm (an article without width has no dimensions),
    /// Klaid its price group, Ean its GTIN.
    /// </summary>
    public class ArtikelDaten : Artikel
    {
        public double Artlaenge, Artbreite;
        public string Klaid, Ean;
    }

    public class SeriennummerDaten
    {
        public string Snid, Snseriennummer, Artid, FirmaID, Massid, Snpaketmasse, Lieferant;
        public double Snpaketstueck, Snpaketbreitenmeter, Snpaketmenge;
    }

    public class BestandDaten
    {
        public string Artid, Snid = "", Depotid, Stplid = "";
        public double Menge;
        public DateTime? Eingangsdatum;
    }

    /// <summary>
    /// A stock template; Art is Eingang, Ausgang or Umbuchung.
    /// </summary>
    public class SchabloneDaten
    {
        public string Lagerschabid, Lagerschabkode, Art, Depotid;
        public int Etiketten;
    }

    public class KonfigDaten
    {
        public string Key, Firmaid = "", Wert;
    }

    public class AuftragDaten
    {
        public string Snid, Kunde, Dokument;
        public double Reserviert;
    }

    public class PreisgruppeDaten
    {
        public string Klaid, Kode, Klakodegesamt, Klabezeichnung;
    }

    public class BewegungDaten
    {
        public string Lagerid, Lagerschabid, Artid, Snid, Depotid, Depotid_Ziel, Stplid, Prjid, Bemerkung;
        public double Menge;
        public DateTime Datum;
    }

    public class InventurDaten
    {
        public string Lagerinvid, Lagerinvkode, Depotid;
        public DateTime Von, Bis;
        public bool Abgeschlossen;
    }

    public class ZaehlungDaten
    {
        public string Lagerinvid, Artid, Snid;
        public DateTime Datum;
        public double Menge;
    }

    public class ProduktionDaten
    {
        public string Prodid, Prodkey, ProdStuID = "", Artid, Kunde, Depotidproduktion;
        public double MengeOffen;
        public bool Erledigt;
    }

    public class PickDaten
    {
        public string Snid, Depotid, Stplid;
        public double Menge;
    }

    public class PositionDaten
    {
        public string ID, ArtID, Depotid, Stplid;
        public double Menge;
        public List<VkSeriennummer> Seriennummern = new List<VkSeriennummer>();
        public List<PickDaten> Picks = new List<PickDaten>();
    }

    public class LadelisteDaten
    {
        public string VklfsID, Vklfskey;
        public bool Ausgeliefert;
        public List<PositionDaten> Positionen = new List<PositionDaten>();
    }

    public class ProjektDaten
    {
        public string Prjid, PrjKey, Prjregid, Kunde;
        public bool Offen;
    }

    public class EinstellungDaten
    {
        public string Benutzer, Key, Value;
    }

    [XmlRoot("Daten")]
    public class Store
    {
        public int Zaehler;
        public List<Depot> Depots = new List<Depot>();
        public List<StellplatzDaten> Stellplaetze = new List<StellplatzDaten>();
        public List<ArtikelDaten> Artikel = new List<ArtikelDaten>();
        public List<SeriennummerDaten> Seriennummern = new List<SeriennummerDaten>();
        public List<BestandDaten> Bestaende = new List<BestandDaten>();
        public List<SchabloneDaten> Lagerschablonen = new List<SchabloneDaten>();
        public List<KonfigDaten> Konfiguration = new List<KonfigDaten>();
        public List<AuftragDaten> Auftraege = new List<AuftragDaten>();
        public List<PreisgruppeDaten> Preisgruppen = new List<PreisgruppeDaten>();
        public List<BewegungDaten> Lagerbewegungen = new List<BewegungDaten>();
        public List<ArtikeletikettenFilter> Etiketten = new List<ArtikeletikettenFilter>();
        public List<InventurDaten> Inventuren = new List<InventurDaten>();
        public List<ZaehlungDaten> Zaehlungen = new List<ZaehlungDaten>();
        public List<ProduktionDaten> Produktionen = new List<ProduktionDaten>();
        public List<LadelisteDaten> Ladelisten = new List<LadelisteDaten>();
        public List<ProjektDaten> Projekte = new List<ProjektDaten>();
        public List<EinstellungDaten> Benutzereinstellungen = new List<EinstellungDaten>();

        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(Store));

        public static string Datei => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, global::ACS.Config.ReadConfig("Server", "Daten"));

        public static Store Laden()
        {
            using (var r = File.OpenRead(Datei))
                return (Store)serializer.Deserialize(r);
        }

        public void Speichern()
        {
            using (var w = File.Create(Datei))
                serializer.Serialize(w, this);
        }

        public string NeueId(string prefix)
        {
            return prefix + (++Zaehler);
        }

        public static bool Gleich(string a, string b)
        {
            return string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        }

        public ArtikelDaten ArtikelById(string artid) => Artikel.FirstOrDefault(a => a.Artid == artid);
        public SeriennummerDaten SnById(string snid) => Seriennummern.FirstOrDefault(s => s.Snid == snid);
        public Depot DepotById(string depotid) => Depots.FirstOrDefault(d => d.Depotid == depotid);
        public StellplatzDaten StellplatzById(string stplid) => Stellplaetze.FirstOrDefault(s => s.Stplid == stplid);

        /// <summary>
        /// The stock rows of an article in a depot: of one serial number, or, with none, the rows
        /// without serial number.
        /// </summary>
        public IEnumerable<BestandDaten> Zeilen(string artid, string snid, string depotid)
        {
            return Bestaende.Where(b => b.Artid == artid && b.Snid == (snid ?? "") && b.Depotid == depotid);
        }

        public void Zubuchen(string artid, string snid, string depotid, string stplid, double menge, DateTime? eingangsdatum)
        {
            // A receipt goes to the depot's first place that is not a goods-receipt place.
            stplid = stplid ?? Stellplaetze.Where(s => s.Depotid == depotid && !s.Wareneingang).Select(s => s.Stplid).FirstOrDefault() ?? "";
            BestandDaten zeile = Zeilen(artid, snid, depotid).FirstOrDefault(b => b.Stplid == stplid);
            if (zeile == null)
                Bestaende.Add(zeile = new BestandDaten { Artid = artid, Snid = snid ?? "", Depotid = depotid, Stplid = stplid });
            zeile.Menge = Math.Round(zeile.Menge + menge, 3);
            if (zeile.Eingangsdatum == null) zeile.Eingangsdatum = eingangsdatum;
        }

        /// <summary>
        /// Takes the quantity from the given place first, then from the places with stock; what
        /// is left goes below zero on the first row.
        /// </summary>
        public void Abbuchen(string artid, string snid, string depotid, string stplid, double menge)
        {
            foreach (BestandDaten zeile in Zeilen(artid, snid, depotid).Where(b => b.Menge > 0).OrderBy(b => b.Stplid == stplid ? 0 : 1).ToList())
            {
                double teil = Math.Min(zeile.Menge, menge);
                zeile.Menge = Math.Round(zeile.Menge - teil, 3);
                menge = Math.Round(menge - teil, 3);
            }
            if (menge > 0) Zubuchen(artid, snid, depotid, stplid, -menge, null);
            Bestaende.RemoveAll(b => b.Menge == 0);
        }

        public double Bestand(string artid, string snid, string depotid)
        {
            return Math.Round(Zeilen(artid, snid, depotid).Sum(b => b.Menge), 3);
        }

        public Seriennummer SnDto(SeriennummerDaten s)
        {
            return s == null ? null : new Seriennummer
            {
                Snid = s.Snid, Snseriennummer = s.Snseriennummer, FirmaID = s.FirmaID, Snpaketmasse = s.Snpaketmasse ?? "",
                Snpaketstueck = s.Snpaketstueck, Snpaketbreitenmeter = s.Snpaketbreitenmeter, Snpaketmenge = s.Snpaketmenge,
                Artikel = ArtikelById(s.Artid)
            };
        }

        public Lagerschablone SchabloneDto(SchabloneDaten s)
        {
            return s == null ? null : new Lagerschablone { Lagerschabid = s.Lagerschabid, Lagerschabkode = s.Lagerschabkode, Etiketten = s.Etiketten, Depot = DepotById(s.Depotid) };
        }

        public IEnumerable<string> Konfig(string key, string firmaid = "")
        {
            return Konfiguration.Where(k => k.Key == key && (k.Firmaid ?? "") == (firmaid ?? "")).Select(k => k.Wert);
        }
    }
}
