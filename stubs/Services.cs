// Stand-in for the ERP server's web services. Each call reads the store (Store.cs), computes its
// answer from it, and writes it back when it changed something.
using System;
using System.Linq;
using Pocket.ACS.Radix.LagerNS;
using Pocket.ACS.Radix.Server;
using Pocket.ACS.Radix.StammdatenNS;

namespace Pocket.ACS.Radix.Server
{
    public abstract class Dienst<R> where R : ACSServiceResult, new()
    {
        protected readonly Store d = Store.Laden();

        protected R Ok(bool speichern = false)
        {
            if (speichern) d.Speichern();
            return new R { ResultOK = true };
        }

        protected static R Fehler(string text)
        {
            return new R { ResultOK = false, Exceptionmessage = text };
        }
    }
}

namespace Pocket.ACS.Radix.LagerNS
{
    public class LagerService : Dienst<ServiceResult>
    {
        public ServiceResult GetDepotList(bool nurAktive, bool mitGesperrten, out Depot[] depots)
        {
            depots = d.Depots.ToArray();
            return Ok();
        }

        public Depot GetDepotAusKonfig(string key)
        {
            return d.DepotById(d.Konfig(key).FirstOrDefault());
        }

        public ServiceResult GetLagerschablonenListAusKonfig(string key, out Lagerschablone[] list)
        {
            list = d.Konfig(key).Select(id => d.SchabloneDto(d.Lagerschablonen.FirstOrDefault(s => s.Lagerschabid == id))).Where(s => s != null).ToArray();
            return Ok();
        }

        public ServiceResult GetLagerschabloneAusKonfig(string key, out Lagerschablone t)
        {
            return GetLagerschabloneAusKonfigWithFirma("", key, out t);
        }

        public ServiceResult GetLagerschabloneAusKonfigWithFirma(string firmaid, string key, out Lagerschablone t)
        {
            string id = d.Konfig(key, firmaid).FirstOrDefault();
            t = d.SchabloneDto(d.Lagerschablonen.FirstOrDefault(s => s.Lagerschabid == id));
            return t != null ? Ok() : Fehler("Lagerschablone " + key + " nicht konfiguriert");
        }

        /// <summary>
        /// Stock rows per depot, place and serial number of an article; goods-receipt places and
        /// negative rows only when asked for.
        /// </summary>
        public ServiceResult GetArtikelSNBestand(BestandsFilter f, out ArtSNBestand[] rows)
        {
            rows = d.Bestaende
                .Where(b => b.Artid == f.ArtID && (f.SnID == null || b.Snid == f.SnID))
                .Where(b => f.WareneingangBeruecksichtigen || d.StellplatzById(b.Stplid)?.Wareneingang != true)
                .Where(b => f.NegativeBeruecksichtigen || b.Menge >= 0)
                .Select(b => new ArtSNBestand
                {
                    DepotID = b.Depotid, DepotKode = d.DepotById(b.Depotid)?.Depotkode, SnID = b.Snid,
                    SNSeriennummer = d.SnById(b.Snid)?.Snseriennummer ?? "", Bestand = b.Menge, Eingangsdatum = b.Eingangsdatum,
                    Stellplatz = d.StellplatzById(b.Stplid) is StellplatzDaten s ? new Stellplatz { Stplid = s.Stplid, Stplkode = s.Stplkode } : null
                }).ToArray();
            return Ok();
        }

        public ServiceResult GetSeriennummerLagermenge(string snid, string depotid, string stplid, out Seriennummerlagermenge r)
        {
            SeriennummerDaten sn = d.SnById(snid);
            r = sn == null ? null : new Seriennummerlagermenge { Depotid = depotid, Menge = d.Bestand(sn.Artid, snid, depotid) };
            return sn != null ? Ok() : Fehler("Seriennummer nicht gefunden");
        }

        public ServiceResult GetArtikelLagermenge(string artid, string depotid, string stplid, out Artikellagermenge r)
        {
            r = new Artikellagermenge { Menge = Math.Round(d.Bestaende.Where(b => b.Artid == artid && b.Depotid == depotid).Sum(b => b.Menge), 3) };
            return Ok();
        }

        /// <summary>
        /// The stock of a serial number per depot and place, the positive rows first.
        /// </summary>
        public ServiceResult GetSeriennummerLagermengenliste(string snid, string depotid, string stplid, out Seriennummerlagermenge[] rows)
        {
            rows = d.Bestaende
                .Where(b => b.Snid == snid && b.Menge != 0 && (string.IsNullOrEmpty(depotid) || b.Depotid == depotid) && (string.IsNullOrEmpty(stplid) || b.Stplid == stplid))
                .OrderByDescending(b => b.Menge > 0)
                .Select(b => new Seriennummerlagermenge
                {
                    Depotid = b.Depotid, Depotkode = d.DepotById(b.Depotid)?.Depotkode ?? "", Stplid = b.Stplid,
                    Stplkode = d.StellplatzById(b.Stplid)?.Stplkode ?? "", Menge = b.Menge
                }).ToArray();
            return Ok();
        }

        public ServiceResult GetSeriennummerReservierteMenge(string snid, string p2, string p3, string p4, out double menge, out bool mengeSpecified)
        {
            menge = d.Auftraege.Where(a => a.Snid == snid).Sum(a => a.Reserviert);
            mengeSpecified = true;
            return Ok();
        }

        /// <summary>
        /// Books one line with the template's direction: a receipt into Depotid, an issue out of
        /// it, or a transfer from Depotid to Depotid_Ziel. Lagerid "" opens a new document.
        /// </summary>
        public ServiceResult CreateLagerbuchungWithParameter(LagerbuchungParameter p, UserContext uc, out Lagerbewegung b)
        {
            b = null;
            SchabloneDaten schablone = d.Lagerschablonen.FirstOrDefault(s => s.Lagerschabid == p.Lagerschabid);
            ArtikelDaten artikel = d.ArtikelById(p.Artid);
            string snid = p.Snid ?? "";
            double menge = (double)p.Menge;
            if (schablone == null) return Fehler("Lagerschablone nicht gefunden");
            if (artikel == null) return Fehler("Artikel nicht gefunden");
            if (snid != "" && d.SnById(snid)?.Artid != artikel.Artid) return Fehler("Seriennummer gehört nicht zum Artikel " + artikel.Artkode);
            if (d.DepotById(p.Depotid) == null) return Fehler("Depot nicht gefunden");
            if (menge <= 0) return Fehler("Menge muss größer 0 sein");
            bool hinein = schablone.Art == "Eingang", umbuchung = schablone.Art == "Umbuchung";
            if (umbuchung && (d.DepotById(p.Depotid_Ziel) == null || p.Depotid_Ziel == p.Depotid))
                return Fehler("Zieldepot fehlt oder ist das Quelldepot");
            if (!hinein)
            {
                double bestand = d.Bestand(artikel.Artid, snid, p.Depotid);
                string wo = artikel.Artkode.Trim() + (snid != "" ? " SN " + d.SnById(snid).Snseriennummer : "") + " in Depot " + d.DepotById(p.Depotid).Depotkode;
                if (p.CheckVerfuegbarkeit == KontrolleVerfuegbarkeit.RueckmeldungWennNichtInBestand && bestand < menge)
                    return Fehler(wo + " nicht im Bestand (Bestand " + bestand + ")");
                if (p.CheckVerfuegbarkeit != KontrolleVerfuegbarkeit.Ohnekontrolle && bestand - menge < 0)
                    return Fehler("Lagermenge von " + wo + " würde negativ (Bestand " + bestand + ")");
            }
            string lagerid = string.IsNullOrEmpty(p.Lagerid) ? d.NeueId("L") : p.Lagerid;
            if (hinein)
                d.Zubuchen(artikel.Artid, snid, p.Depotid, null, menge, DateTime.Today);
            else
            {
                DateTime? eingang = d.Zeilen(artikel.Artid, snid, p.Depotid).Select(z => z.Eingangsdatum).FirstOrDefault();
                d.Abbuchen(artikel.Artid, snid, p.Depotid, null, menge);
                if (umbuchung) d.Zubuchen(artikel.Artid, snid, p.Depotid_Ziel, null, menge, eingang);
            }
            d.Lagerbewegungen.Add(new BewegungDaten
            {
                Lagerid = lagerid, Lagerschabid = schablone.Lagerschabid, Artid = artikel.Artid, Snid = snid, Depotid = p.Depotid,
                Depotid_Ziel = p.Depotid_Ziel, Prjid = p.Prjid, Bemerkung = p.Dokbemerkung, Menge = hinein ? menge : -menge, Datum = DateTime.Now
            });
            b = new Lagerbewegung { Lagerid = lagerid, Firmaid = artikel.Firmaid };
            return Ok(true);
        }
    }
}

namespace Pocket.ACS.Radix.StammdatenNS
{
    public class StammdatenService : Dienst<ServiceResult>
    {
        /// <summary>
        /// An article by its code, or by its GTIN (leading zeros aside).
        /// </summary>
        public ServiceResult GetArtikel(string kode, out Artikel a)
        {
            string gtin = (kode ?? "").Trim().TrimStart('0');
            a = d.Artikel.FirstOrDefault(x => Store.Gleich(x.Artkode, kode)) ?? d.Artikel.FirstOrDefault(x => gtin != "" && (x.Ean ?? "").TrimStart('0') == gtin);
            return a != null ? Ok() : Fehler("Artikel " + (kode ?? "").Trim() + " nicht gefunden");
        }

        public ServiceResult GetArtikelFromID(string artid, out Artikel a)
        {
            a = d.ArtikelById(artid);
            return a != null ? Ok() : Fehler("Artikel nicht gefunden");
        }

        public ServiceResult GetSeriennummer(string snseriennummer, string p2, out Seriennummer sn)
        {
            sn = d.SnDto(d.Seriennummern.FirstOrDefault(s => Store.Gleich(s.Snseriennummer, snseriennummer)));
            return sn != null ? Ok() : Fehler("Seriennummer " + (snseriennummer ?? "").Trim() + " nicht gefunden");
        }

        public ServiceResult GetSeriennummerFromID(string snid, out Seriennummer sn)
        {
            sn = d.SnDto(d.SnById(snid));
            return sn != null ? Ok() : Fehler("Seriennummer nicht gefunden");
        }

        /// <summary>
        /// Serial numbers by number; in one depot or any; with inVerfuegbar only those in stock.
        /// </summary>
        public ServiceResult GetSeriennummerList(SeriennummerFilter f, out Seriennummer[] list)
        {
            list = d.Seriennummern.Where(s => Store.Gleich(s.Snseriennummer, f.inSeriennummer))
                .Where(s => !f.inVerfuegbar && string.IsNullOrEmpty(f.inDepotid)
                    || d.Bestaende.Any(b => b.Snid == s.Snid && b.Menge > 0 && (string.IsNullOrEmpty(f.inDepotid) || b.Depotid == f.inDepotid)))
                .Select(d.SnDto).ToArray();
            return Ok();
        }

        /// <summary>
        /// Stock quantity (m2) and pieces or width metres of an article with dimensions, either way.
        /// </summary>
        public ServiceResult GetArtikelmassverwaltungswerte(Artikelmasse m, out Artikelmassverwaltungwerte w)
        {
            w = null;
            ArtikelDaten a = d.ArtikelById(m.Artid);
            if (a == null || a.Artbreite <= 0) return Fehler("Artikel ohne Maßverwaltung");
            double stueckflaeche = a.Artlaenge * a.Artbreite / 10000, breite = a.Artbreite / 100;
            double menge = !m.isMengeStkBtm ? m.Menge : a.Artstueckberechnen == 1 ? m.Menge * stueckflaeche : m.Menge * breite;
            w = new Artikelmassverwaltungwerte
            {
                Menge = Math.Round(menge, 3), Breitenmeter = Math.Round(menge / breite, 3),
                Stueck = stueckflaeche > 0 ? Math.Round(menge / stueckflaeche, 3) : 0,
                Masse = a.Artlaenge > 0 ? a.Artlaenge + " x " + a.Artbreite + " cm" : a.Artbreite + " cm",
                Artstueckberechnen = a.Artstueckberechnen, Artlaenge = a.Artlaenge, Artbreite = a.Artbreite
            };
            return Ok();
        }

        public ServiceResult GetKlassifizierungPreisgruppe(string code, out string preisgruppe)
        {
            preisgruppe = d.Preisgruppen.FirstOrDefault(p => Store.Gleich(p.Kode, code))?.Klaid ?? "";
            return Ok();
        }

        public ServiceResult GetKlassifizierungenDetailData(string klaid, string p2, string sprache, out Klassifizierungen[] r)
        {
            r = d.Preisgruppen.Where(p => p.Klaid == klaid).Select(p => new Klassifizierungen { Klakodegesamt = p.Klakodegesamt, Klabezeichnung = p.Klabezeichnung }).ToArray();
            return Ok();
        }

        public ServiceResult GetArtikelMitLaenge(ArtikelFilter f, out Artikel[] r)
        {
            r = d.Artikel.Where(a => a.Klaid == f.Klaid && a.Artlaenge == f.Laenge).ToArray();
            return Ok();
        }

        public ServiceResult GetLieferantFromSnid(string snid, out Lieferant l)
        {
            string name = d.SnById(snid)?.Lieferant;
            l = string.IsNullOrEmpty(name) ? null : new Lieferant { Bezeichnung = name };
            return l != null ? Ok() : Fehler("Kein Lieferant zur Seriennummer");
        }

        public ServiceResult GetNewSeriennummer(string artid, UserContext uc, out string seriennummer)
        {
            seriennummer = NeueNummer();
            return Ok(true);
        }

        private string NeueNummer()
        {
            string nr;
            do nr = d.NeueId(""); while (d.Seriennummern.Any(s => Store.Gleich(s.Snseriennummer, nr)));
            return nr;
        }

        /// <summary>
        /// With inSnid or inSeriennummer that serial number (created when the number is new),
        /// else a new one for inArtid; the package data given is stored on it.
        /// </summary>
        public ServiceResult CreateOrSetSeriennummer(SeriennummerFilter f, UserContext uc, out Seriennummer sn)
        {
            sn = null;
            SeriennummerDaten s = !string.IsNullOrEmpty(f.inSnid) ? d.SnById(f.inSnid)
                : d.Seriennummern.FirstOrDefault(x => !string.IsNullOrEmpty(f.inSeriennummer) && Store.Gleich(x.Snseriennummer, f.inSeriennummer));
            if (s == null && !string.IsNullOrEmpty(f.inSnid)) return Fehler("Seriennummer nicht gefunden");
            if (s == null)
            {
                ArtikelDaten a = d.ArtikelById(f.inArtid);
                if (a == null) return Fehler("Artikel nicht gefunden");
                d.Seriennummern.Add(s = new SeriennummerDaten { Snid = d.NeueId("SN"), Artid = a.Artid, FirmaID = a.Firmaid });
                s.Snseriennummer = string.IsNullOrEmpty(f.inSeriennummer) ? NeueNummer() : f.inSeriennummer.Trim().ToUpper();
            }
            if (f.Massid != null) s.Massid = f.Massid;
            if (f.Snpaketmasse != null) s.Snpaketmasse = f.Snpaketmasse;
            if (f.SnpaketstueckSpecified) s.Snpaketstueck = f.Snpaketstueck;
            if (f.SnpaketbreitenmeterSpecified) s.Snpaketbreitenmeter = f.Snpaketbreitenmeter;
            if (f.SnpaketmengeSpecified) s.Snpaketmenge = f.Snpaketmenge;
            sn = d.SnDto(s);
            return Ok(true);
        }

        /// <summary>
        /// Records the labels; printing them is the printer's part.
        /// </summary>
        public ServiceResult CreateArtikeletiketten(ArtikeletikettenFilter f, UserContext uc)
        {
            if (d.ArtikelById(f.Artid) == null) return Fehler("Artikel nicht gefunden");
            d.Etiketten.Add(f);
            return Ok(true);
        }
    }
}

namespace Pocket.ACS.Radix.VerkaufNS
{
    public class VerkaufService : Dienst<ServiceResult>
    {
        /// <summary>
        /// The sales-order lines that hold or reserve the serial number.
        /// </summary>
        public ServiceResult GetAuftraegebewListBySNID(string snid, out VKAuftragbewSN[] list)
        {
            list = d.Auftraege.Where(a => a.Snid == snid).Select(a => new VKAuftragbewSN { Kunde = a.Kunde, Dokument = a.Dokument }).ToArray();
            return Ok();
        }

        public ServiceResult GetProjektListe(FilterProjekt f, out Projekt[] projekte)
        {
            projekte = d.Projekte.Where(p => (f.Prjregid == null || p.Prjregid == f.Prjregid) && (!f.NurOffene || p.Offen))
                .Select(p => new Projekt { Prjid = p.Prjid, PrjKey = p.PrjKey, Kunde = p.Kunde == null ? null : new Kunde { Bezeichnung = p.Kunde } }).ToArray();
            return Ok();
        }

        private LadelisteDaten Ladeliste(string vklfsid, out ServiceResult fehler)
        {
            LadelisteDaten l = d.Ladelisten.FirstOrDefault(x => x.VklfsID == vklfsid);
            fehler = l == null ? Fehler("Ladeliste nicht gefunden") : l.Ausgeliefert ? Fehler("Ladeliste " + l.Vklfskey + " ist bereits ausgeliefert") : null;
            return l;
        }

        private VkLadelistePosition PositionDto(PositionDaten p)
        {
            ArtikelDaten a = d.ArtikelById(p.ArtID);
            return new VkLadelistePosition
            {
                ID = p.ID, ArtID = p.ArtID, ArtKode = a.Artkode, ArtBeschreibung = a.Artsuchtext, Masseinheit = a.Masskode, Depotid = p.Depotid,
                Stplid = p.Stplid, Stplkode = d.StellplatzById(p.Stplid)?.Stplkode ?? "", Menge = p.Menge,
                MengeErfasst = Math.Round(p.Picks.Sum(k => k.Menge), 3), Seriennummern = p.Seriennummern.ToArray(),
                SeriennummernKommissioniert = p.Picks.Select(k => new VkSeriennummer { Seriennummer = d.SnById(k.Snid)?.Snseriennummer ?? "", Menge = k.Menge }).ToArray()
            };
        }

        /// <summary>
        /// A loading list by its key (trimmed, any case), with its positions, their order serial
        /// numbers and what is picked.
        /// </summary>
        public ServiceResult GetLadelisteByID(string key, string p2, string sprache, int p4, bool p4Specified, bool p6, bool p6Specified, out VkLadeliste ladeliste)
        {
            ladeliste = null;
            LadelisteDaten l = d.Ladelisten.FirstOrDefault(x => Store.Gleich(x.Vklfskey, key));
            if (l == null) return Fehler("Ladeliste " + (key ?? "").Trim() + " nicht gefunden");
            ServiceResult fehler;
            Ladeliste(l.VklfsID, out fehler);
            if (fehler != null) return fehler;
            ladeliste = new VkLadeliste { VklfsID = l.VklfsID, Vklfskey = l.Vklfskey, Positionen = l.Positionen.Select(PositionDto).ToArray() };
            return Ok();
        }

        /// <summary>
        /// Records one picked package on a position: quantity, serial number, depot and place.
        /// </summary>
        public ServiceResult SetLadelistebew(LadelistebewSaveParameters p, UserContext uc, out Kommissionierungsinfo[] infos)
        {
            infos = null;
            LadelisteDaten l = d.Ladelisten.FirstOrDefault(x => x.Positionen.Any(q => q.ID == p.inVklfsbewID));
            if (l == null) return Fehler("Ladelistenposition nicht gefunden");
            ServiceResult fehler;
            Ladeliste(l.VklfsID, out fehler);
            if (fehler != null) return fehler;
            PositionDaten pos = l.Positionen.First(q => q.ID == p.inVklfsbewID);
            if (!string.IsNullOrEmpty(p.inSeriennummerID) && d.SnById(p.inSeriennummerID)?.Artid != pos.ArtID)
                return Fehler("Seriennummer gehört nicht zum Artikel der Position");
            pos.Picks.Add(new PickDaten { Snid = p.inSeriennummerID ?? "", Depotid = p.inDepotID, Stplid = p.inStellplatzID ?? "", Menge = (double)p.inMenge });
            infos = new[] { new Kommissionierungsinfo { Artid = pos.ArtID, Menge = (double)p.inMenge } };
            return Ok(true);
        }

        public ServiceResult CheckLadeListeDifferenzen(string vklfsid, double toleranz, bool toleranzSpecified, int p3, bool p3Specified, out VkLadelistePosition[] diffs)
        {
            diffs = null;
            ServiceResult fehler;
            LadelisteDaten l = Ladeliste(vklfsid, out fehler);
            if (fehler != null) return fehler;
            diffs = l.Positionen.Select(PositionDto).Where(p => Math.Abs(p.MengeErfasst - p.Menge) > toleranz).ToArray();
            return Ok();
        }

        /// <summary>
        /// Books the picked packages out of their places and closes the list.
        /// </summary>
        public ServiceResult AusliefernLadeliste(string vklfsid, bool umbuchen, bool umbuchenSpecified, int p3, bool p3Specified, UserContext uc, out VkLadelistePosition[] positionen)
        {
            positionen = null;
            ServiceResult fehler;
            LadelisteDaten l = Ladeliste(vklfsid, out fehler);
            if (fehler != null) return fehler;
            string lagerid = d.NeueId("L");
            foreach (PositionDaten pos in l.Positionen)
                foreach (PickDaten k in pos.Picks)
                {
                    d.Abbuchen(pos.ArtID, k.Snid, k.Depotid, k.Stplid, k.Menge);
                    d.Lagerbewegungen.Add(new BewegungDaten { Lagerid = lagerid, Artid = pos.ArtID, Snid = k.Snid, Depotid = k.Depotid, Stplid = k.Stplid, Menge = -k.Menge, Bemerkung = "Ladeliste " + l.Vklfskey, Datum = DateTime.Now });
                }
            l.Ausgeliefert = true;
            positionen = l.Positionen.Select(PositionDto).ToArray();
            return Ok(true);
        }
    }
}

namespace Pocket.ACS.Radix.InventurNS
{
    public class InventurService : Dienst<ServiceResult>
    {
        private IvLagerinventar Dto(InventurDaten i)
        {
            return new IvLagerinventar { Lagerinvid = i.Lagerinvid, Lagerinvkode = i.Lagerinvkode, Lagerinvdatumvon = i.Von, Lagerinvdatumbis = i.Bis, Depot = new Depot { Depotid = i.Depotid } };
        }

        public ServiceResult GetLagerinventarkodes(object filter, out IvLagerinventar[] list)
        {
            list = d.Inventuren.Where(i => !i.Abgeschlossen).Select(Dto).ToArray();
            return Ok();
        }

        public IvLagerinventar GetLagerinventarFromScan(string code)
        {
            InventurDaten i = d.Inventuren.FirstOrDefault(x => Store.Gleich(x.Lagerinvkode, code));
            if (i == null) return new IvLagerinventar { Error = "Inventur " + (code ?? "").Trim() + " nicht gefunden" };
            if (i.Abgeschlossen) return new IvLagerinventar { Error = "Inventur " + i.Lagerinvkode + " ist abgeschlossen" };
            return Dto(i);
        }

        /// <summary>
        /// Records a count: date inside the period, a known article, a serial number of that article.
        /// </summary>
        public ServiceResult CreateLagerinventarbewegungWithUserContext(string lagerinvid, DateTime datum, bool datumSpecified, string artid, string artkode,
            string snseriennummer, string snid, decimal menge, bool mengeSpecified, UserContext uc)
        {
            InventurDaten i = d.Inventuren.FirstOrDefault(x => x.Lagerinvid == lagerinvid);
            SeriennummerDaten sn = d.Seriennummern.FirstOrDefault(s => !string.IsNullOrEmpty(snseriennummer) && Store.Gleich(s.Snseriennummer, snseriennummer));
            if (i == null || i.Abgeschlossen) return Fehler("Inventur nicht gefunden oder abgeschlossen");
            if (datum.Date < i.Von.Date || datum.Date > i.Bis.Date) return Fehler("Datum außerhalb des Inventurzeitraums " + i.Von.ToShortDateString() + " - " + i.Bis.ToShortDateString());
            if (d.ArtikelById(artid) == null) return Fehler("Artikel nicht gefunden");
            if (!string.IsNullOrEmpty(snseriennummer) && sn?.Artid != artid) return Fehler("Seriennummer " + snseriennummer + " gehört nicht zum Artikel");
            d.Zaehlungen.Add(new ZaehlungDaten { Lagerinvid = lagerinvid, Datum = datum, Artid = artid, Snid = sn?.Snid ?? "", Menge = (double)menge });
            return Ok(true);
        }
    }
}

namespace Pocket.ACS.Radix.ProduktionNS
{
    public class ProduktionService : Dienst<ServiceResult>
    {
        /// <summary>
        /// A production order by its id or its key.
        /// </summary>
        public ServiceResult GetProduktion(ProduktionFilter f, UserContext uc, out Produktion p)
        {
            ProduktionDaten x = d.Produktionen.FirstOrDefault(q => q.Prodid == f.inProdid || Store.Gleich(q.Prodkey, f.inProdid));
            ArtikelDaten a = x == null ? null : d.ArtikelById(x.Artid);
            p = x == null ? null : new Produktion
            {
                Prodid = x.Prodid, Prodkey = x.Prodkey, ProdStuID = x.ProdStuID, Status = x.Erledigt ? ProdStatus.Erledigt : ProdStatus.Offen,
                MengeOffen = x.MengeOffen, MassKode = a?.Masskode ?? "", Depotidproduktion = x.Depotidproduktion, Artikel = a,
                Kunde = x.Kunde == null ? null : new Kunde { Bezeichnung = x.Kunde }
            };
            return p != null ? Ok() : Fehler("Produktion " + (f.inProdid ?? "").Trim() + " nicht gefunden");
        }

        /// <summary>
        /// Books one package of the order's article with its serial number into the production
        /// depot and lowers the open quantity.
        /// </summary>
        public ServiceResult CreateEinbuchung(CreateEinbuchungParams p, out string lagerid)
        {
            lagerid = null;
            ProduktionDaten x = d.Produktionen.FirstOrDefault(q => q.Prodid == p.ProdID);
            if (x == null) return Fehler("Produktion nicht gefunden");
            if (x.Erledigt) return Fehler("Produktion " + x.Prodkey + " ist bereits erledigt");
            if (string.IsNullOrEmpty(p.Seriennummer) || p.Menge <= 0) return Fehler("Seriennummer und Menge angeben");
            SeriennummerDaten sn = d.Seriennummern.FirstOrDefault(s => Store.Gleich(s.Snseriennummer, p.Seriennummer));
            if (sn != null && sn.Artid != x.Artid) return Fehler("Seriennummer gehört nicht zum Artikel der Produktion");
            if (sn == null)
                d.Seriennummern.Add(sn = new SeriennummerDaten { Snid = d.NeueId("SN"), Snseriennummer = p.Seriennummer.Trim().ToUpper(), Artid = x.Artid, FirmaID = d.ArtikelById(x.Artid)?.Firmaid });
            lagerid = string.IsNullOrEmpty(p.LagerID) ? d.NeueId("L") : p.LagerID;
            d.Zubuchen(x.Artid, sn.Snid, x.Depotidproduktion, null, p.Menge, DateTime.Today);
            d.Lagerbewegungen.Add(new BewegungDaten { Lagerid = lagerid, Artid = x.Artid, Snid = sn.Snid, Depotid = x.Depotidproduktion, Menge = p.Menge, Bemerkung = "Produktion " + x.Prodkey, Datum = DateTime.Now });
            x.MengeOffen = Math.Round(x.MengeOffen - p.Menge, 3);
            return Ok(true);
        }

        public ServiceResult SetProduktionErledigt(string prodid, UserContext uc)
        {
            ProduktionDaten x = d.Produktionen.FirstOrDefault(q => q.Prodid == prodid);
            if (x == null) return Fehler("Produktion nicht gefunden");
            x.Erledigt = true;
            return Ok(true);
        }
    }
}

namespace Pocket.ACS.Radix.BenutzerNS
{
    public class BenutzerService : Dienst<ServiceResult>
    {
        public ServiceResult getBenutzerEinstellung(string p1, string benutzerid, string key, out Radixeinstellung e)
        {
            string wert = d.Benutzereinstellungen.FirstOrDefault(x => Store.Gleich(x.Benutzer, benutzerid) && x.Key == key)?.Value;
            e = wert == null ? null : new Radixeinstellung { Value = wert };
            return Ok();
        }
    }
}
