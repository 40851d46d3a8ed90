// Stand-in for the data classes of the ERP server's web-service proxies, with public fields as a
// generated proxy has them. Only the members the forms use.
using System;
using Pocket.ACS.Radix.StammdatenNS;

namespace Pocket.ACS.Radix.LagerNS
{
    public class ServiceResult : ACSServiceResult { }
    public class UserContext : ACSUserContext { }

    public class Depot
    {
        public string Depotid, Depotkode, Depotbezeichnung;
        public bool Inaktiv;
        public DateTime? GesperrtAb;
    }

    public class Stellplatz
    {
        public string Stplid, Stplkode;
    }

    public class Lagerschablone
    {
        public string Lagerschabid, Lagerschabkode;
        public int Etiketten;
        public Depot Depot;
    }

    public enum KontrolleVerfuegbarkeit { Ohnekontrolle, wennKontrolle, BuchungBeiNegativerLagermengeVerhindern, RueckmeldungWennNichtInBestand }

    public class LagerbuchungParameter
    {
        public string Lagerschabid, Lagerid, Depotid, Depotid_Ziel, Artid, Snid, Prjid, Dokbemerkung;
        public decimal Menge;
        public bool MengeSpecified;
        public KontrolleVerfuegbarkeit CheckVerfuegbarkeit;
        public bool CheckVerfuegbarkeitSpecified;
    }

    public class Lagerbewegung
    {
        public string Lagerid, Firmaid;
    }

    public class BestandsFilter
    {
        public string ArtID, SnID;
        public bool WareneingangBeruecksichtigen, WareneingangBeruecksichtigenSpecified, NegativeBeruecksichtigen, NegativeBeruecksichtigenSpecified;
    }

    public class ArtSNBestand
    {
        public string DepotID, DepotKode, SnID, SNSeriennummer;
        public Stellplatz Stellplatz;
        public double Bestand;
        public DateTime? Eingangsdatum;
    }

    public class Seriennummerlagermenge
    {
        public string Depotid, Depotkode, Stplid, Stplkode;
        public double Menge;
    }

    public class Artikellagermenge
    {
        public double Menge;
    }
}

namespace Pocket.ACS.Radix.StammdatenNS
{
    public class ServiceResult : ACSServiceResult { }
    public class UserContext : ACSUserContext { }

    public class Artikel
    {
        public string Artid, Artkode, Artsuchtext, Masskode, Massid, Firmaid;
        public int Artseriennummer, Artstueckberechnen;
    }

    public class Seriennummer
    {
        public string Snid, Snseriennummer, FirmaID, Snpaketmasse;
        public double Snpaketstueck, Snpaketbreitenmeter, Snpaketmenge;
        public Artikel Artikel;
    }

    public class Artikelmasse
    {
        public string Artid;
        public double Menge;
        public bool MengeSpecified, isMengeStkBtm, isMengeStkBtmSpecified;
    }

    public class Artikelmassverwaltungwerte
    {
        public double Menge, Breitenmeter, Stueck, Artlaenge, Artbreite, Arthoehe;
        public string Masse;
        public int Artstueckberechnen;
    }

    public class SeriennummerFilter
    {
        public string inSnid, inArtid, inSeriennummer, inDepotid, Massid, Snpaketmasse;
        public bool inVerfuegbar, inVerfuegbarSpecified;
        public double Snpaketbreitenmeter, Snpaketmenge, Snpaketstueck;
        public bool SnpaketbreitenmeterSpecified, SnpaketmengeSpecified, SnpaketstueckSpecified;
    }

    public class ArtikeletikettenFilter
    {
        public string Firmaid, Artid, Depotid, Massid, Snid;
        public int Menge;
        public bool MengeSpecified;
    }

    public class Klassifizierungen
    {
        public string Klakodegesamt, Klabezeichnung;
    }

    public class ArtikelFilter
    {
        public string Klaid;
        public double Laenge;
        public bool LaengeSpecified;
    }

    public class Lieferant
    {
        public string Bezeichnung;
    }
}

namespace Pocket.ACS.Radix.VerkaufNS
{
    public class ServiceResult : ACSServiceResult { }
    public class UserContext : ACSUserContext { }

    public class VKAuftragbewSN
    {
        public string Kunde, Dokument;
    }

    public class VkLadeliste
    {
        public string VklfsID, Vklfskey;
        public VkLadelistePosition[] Positionen;
    }

    public class VkLadelistePosition
    {
        public string ID, ArtID, ArtKode, ArtBeschreibung, Masseinheit, Stplid, Stplkode, Depotid;
        public double Menge, MengeErfasst;
        public VkSeriennummer[] Seriennummern, SeriennummernKommissioniert;
        public VklfsbewMassverwaltungwerte VklfsbewMassverwaltungwerte;
    }

    public class VkSeriennummer
    {
        public string Seriennummer;
        public double Menge;
    }

    public class VklfsbewMassverwaltungwerte
    {
        public string Masse;
        public double Artlaenge, Artbreite, Arthoehe, Artlaengeumrechnung, Artbreiteumrechnung, Arthoeheumrechnung;
        public int Artlaengeberechnen, Artbreiteberechnen, Arthoeheberechnen, Artstueckberechnen;
    }

    public class LadelistebewSaveParameters
    {
        public string inVklfsstuid, inDepotID, inStellplatzID, inStellplatzIDSoll, inArtikelID, inSeriennummerID, inKollonummerToUse, inBemerkung, inVklfsbewID;
        public double inVklfsladelistenpaketnr;
        public bool inVklfsladelistenpaketnrSpecified, inMengeSpecified, inUseKollonummernSpecified, inWertBewnumoption1Specified;
        public decimal inMenge;
        public int inUseKollonummern, inWertBewnumoption1;
    }

    public class Kommissionierungsinfo
    {
        public string Artid;
        public double Menge;
    }

    public class FilterProjekt
    {
        public bool NurOffene, NurOffeneSpecified;
        public string Prjregid;
    }

    public class Kunde
    {
        public string Bezeichnung;
    }

    public class Projekt
    {
        public string Prjid, PrjKey;
        public Kunde Kunde;
    }
}

namespace Pocket.ACS.Radix.InventurNS
{
    public class ServiceResult : ACSServiceResult { }
    public class UserContext : ACSUserContext { }

    public class Depot
    {
        public string Depotid;
    }

    public class IvLagerinventar
    {
        public string Lagerinvid, Lagerinvkode, Error;
        public DateTime Lagerinvdatumvon, Lagerinvdatumbis;
        public Depot Depot;
    }
}

namespace Pocket.ACS.Radix.ProduktionNS
{
    public class ServiceResult : ACSServiceResult { }
    public class UserContext : ACSUserContext { }

    public enum ProdStatus { Offen, Erledigt }

    public class Kunde
    {
        public string Bezeichnung;
    }

    public class Produktion
    {
        public string Prodid, Prodkey, ProdStuID, MassKode, Depotidproduktion;
        public ProdStatus Status;
        public double MengeOffen;
        public Kunde Kunde;
        public Artikel Artikel;
    }

    public class ProduktionFilter
    {
        public string inProdid;
    }

    public class CreateEinbuchungParams
    {
        public string ProdID, Seriennummer, LagerID;
        public double Menge;
        public bool MengeSpecified;
        public UserContext UserContext;
    }
}

namespace Pocket.ACS.Radix.BenutzerNS
{
    public class ServiceResult : ACSServiceResult { }
    public class UserContext : ACSUserContext { }

    public class Radixeinstellung
    {
        public string Value;
    }
}
