/*
 * Holds the user-visible texts of this module as static string fields and fills them for one
 * language when Initializiation runs. The base initialization runs first. Then a German, an
 * Italian or an English block assigns every field declared here, plus two inherited Umbuchung
 * labels. The fields are static while the method is an instance override, so the most recent call
 * decides the texts for the whole application. Until the first call, every field declared here is
 * null.
 */
using Pocket.ACS.Radix;

namespace PocketWelvobex
{
    public class PocketWelvobexTechnikText : ACSText
    {

        // Kommissionierung 
        public static string Kommissionierung;

        /// <summary>
        /// Like every field here, this is one shared copy read by all screens, and it is null until
        /// Initializiation has run for some language.
        /// </summary>
        public static string Ladeliste;

        public static string MengeZuKommissionieren;

        /// <summary>
        /// This is the short form in all three languages ("Komm.", "Comm.", "Cons."), next to the
        /// longer quantity label above it.
        /// </summary>
        public static string Kommissioniert;

        /// <summary>
        /// Worded as a yes/no question in every language, as are the fields whose names end in
        /// Weiter; its text compares the quantity with the packing list quantity.
        /// </summary>
        public static string Differenz;

        public static string LadelisteDifferenzen; 

        public static string ScanLadeliste;


        /// <summary>
        /// Ende and Beenden both carry an end label; in English both read "End", so the two cannot
        /// be told apart by their text there.
        /// </summary>
        public static string Ende;
        public static string WeiterFunktionen;

        /// <summary>
        /// This is the plain statement that goes with the ArtikelFalschWeiter question; it asks
        /// nothing.
        /// </summary>
        public static string ArtikelFalsch;

        public static string ArtikelFalschWeiter;

        public static string StellplatzFalschWeiter;

        public static string MengeGroesserMengeLadelisteWeiter;

        /// <summary>
        /// This is the statement form of the question held in MengeGroesserMengeLadelisteWeiter.
        /// </summary>
        public static string MengeGroesserMengeLadeliste;

        public static string Menge0AbfrageWeiter;
        public static string MengeUngleich0;
        public static string MengeAufStellplatzNichtAusreichend;


        public static string Abgeschlossen;
        public static string Ausliefern;
        public static string Gebucht;
        public static string DatenGespeichert;
        public static string DatumUngueltig;


        // Gewichterfassung
        public static string Gewicht;
        /// <summary>
        /// Ends with an exclamation mark in every language, unlike the plain Gewicht label above.
        /// </summary>
        public static string GewichtEingeben;

        // BarcodeZuweisung
        public static string ZuweisungBarcode;
        public static string Zuweisen;
        public static string BarcodeEingeben;
        /// <summary>
        /// In all three languages the text only says that the barcode was assigned to an article;
        /// no article number is part of it.
        /// </summary>
        public static string BarcodeZugeordnet;
        

        // Wareneingang
        public static string LagerschabloneWareneingangNichtGefunden;
        public static string StellplatzWareneingangNichtGefunden;
        public static string AnzahlKolli;
        public static string BenutzerEinfuegen;
        public static string Passwort;

        //Artikelinfo 
        public static string ArtikelInfo;

        public static string Beenden;
        /// <summary>
        /// StellplatzKurz and EingDat are abbreviated labels in German and English; in Italian,
        /// EingDat is written out as "Data carico".
        /// </summary>
        public static string StellplatzKurz;
        public static string EingDat;


        /// <summary>
        /// The file name user.config appears literally in all three languages, so the message names
        /// that file directly.
        /// </summary>
        public static string StandarddepotInUserConfigNichtGesetzt;

        public static string Wareneingang;
        public static string DepotEingeben;
        public static string StellplatzEingeben;

        /// <summary>
        /// The German text repeats the words of the UmbuchungBeiAuslieferung setting name, and the
        /// one below names Artikelinfo and WE like the ArtikelinfoWElesen setting.
        /// </summary>
        public static string UmbuchungAuslieferung;
        public static string ArtikelinfoWEberuecksichtigen;

        public static string OffeneLadelisten;

        public static string Auswahl;

        public static string Zurueck; 

        /// <summary>
        /// OffeneProjekte and Projekt are a plural list heading and a singular label for the same
        /// term.
        /// </summary>
        public static string OffeneProjekte;
        public static string Projekt;

        public static string Kunde;
        public static string KeineSerie;

        /// <summary>
        /// The block is chosen by exact, case-sensitive comparison: only "DE" and "IT" in that
        /// spelling match, so "de", "it", an empty string or null fall through to English. Example:
        /// inLanguage "it" yields Kommissionierung = "Consignment".
        /// </summary>
        public override void Initializiation(string inLanguage)
        {
            // Runs before the language blocks, so whatever the base call leaves in
            // UmbuchungEingang and UmbuchungAusgang is replaced below.
            base.Initializiation(inLanguage);
            if (inLanguage=="DE")
            {
                // Each branch assigns the same fields, so a change of language replaces every text
                // declared here. A field set in only one branch would keep the previous language's
                // value after a switch.
                KeineSerie = "Keine Serie";
                Kommissionierung = "Kommissionierung";
                Ladeliste = "Ladeliste";
                MengeZuKommissionieren = "Menge zu komm.";
                Kommissioniert = "Komm."; 
                Differenz = "Menge <> Menge Ladeliste. Weiter?";
                LadelisteDifferenzen = "Ladeliste Differenzen";
                ScanLadeliste = "Scan Ladeliste";
                Ende = "Ende";
                WeiterFunktionen = "Weitere Funktionen ->";

                ArtikelFalschWeiter = "Falscher Artikel gescannt. Trotzdem Weiter?";
                ArtikelFalsch = "Falscher Artikel";
                StellplatzFalschWeiter = "Stellplatz stimmt nicht überein. Weiter?";
                MengeGroesserMengeLadelisteWeiter = "Menge > Menge von Ladeliste. Trotzdem weiter?";
                MengeGroesserMengeLadeliste = "Menge größer als Menge auf Ladeliste";
                Menge0AbfrageWeiter = "Menge ist 0. Trotzdem weiter?";
                MengeUngleich0 = "Menge muss ungleich 0 sein";
                MengeAufStellplatzNichtAusreichend = "Menge auf Stellplatz nicht ausreichend";

                Abgeschlossen = "Abgeschlossen";
                Ausliefern = "Ausliefern";
                Gebucht = "Gebucht";
                DatenGespeichert = "Daten erfolgreich gespeichert";
                DatumUngueltig = "Datum ist nicht gültig";


                Gewicht = "Gewicht";
                GewichtEingeben = "Gewicht eingeben!";


                ZuweisungBarcode = "Zuweisung Barcode";
                Zuweisen = "Zuweisen";
                BarcodeEingeben = "Barcode eingeben";
                BarcodeZugeordnet = "Barcode zugeordnet Artikel";


                LagerschabloneWareneingangNichtGefunden = "Lagerschablone für Wareneingang nicht gefunden";
                StellplatzWareneingangNichtGefunden = "Stellplatz Wareneingang nicht definiert";
                AnzahlKolli = "Anzahl Kolli";
                BenutzerEinfuegen = "Benutzer einfügen";
                Passwort = "Passwort";
                ArtikelInfo = "Artikel-Info";

                Beenden = "Beenden";
                StellplatzKurz = "Stellpl.";
                EingDat = "Eing.Dat.";
                // This is a single literal that is only wrapped across two lines; the Italian and
                // English blocks do the same.
                StandarddepotInUserConfigNichtGesetzt =
                    "Standarddepot in user.config nicht gesetzt";
                Wareneingang = "Wareneingang";
                DepotEingeben = "Depot eingeben";
                StellplatzEingeben = "Stellplatz eingeben";

                UmbuchungAuslieferung = "Umbuchung bei Auslieferung";
                ArtikelinfoWEberuecksichtigen = "Artikelinfo: WE berücksichtigen";  
                OffeneLadelisten = "Offene Ladelisten";
                Auswahl = "Auswahl";
                Zurueck = "Zurück";
                
                // These two fields are not declared in this class; they come from ACSText and get
                // their per-language text here.
                UmbuchungEingang= "Eingang";
                UmbuchungAusgang = "Ausgang"; 

                OffeneProjekte = "Offene Projekte";
                Projekt = "Projekt"; 
                Kunde = "Kunde";
            }
            else if (inLanguage == "IT")
            {
                // Italian texts; several of them keep the word Packinglist instead of translating
                // Ladeliste.
                KeineSerie = "Nessuna serie";
                Kommissionierung = "Commissioni";
                Ladeliste = "Packinglist";
                MengeZuKommissionieren = "Quantità da comm.";
                Kommissioniert = "Comm.";
                Differenz = "Quantità <> Quantità packinglist. Avanti?";
                LadelisteDifferenzen = "Quantità differenti";
                ScanLadeliste = "Scan Packinglist";
                Ende = "Fine";
                WeiterFunktionen = "Funzioni addizionali ->";

                ArtikelFalschWeiter = "Scansionato articolo sbagliato. Continuare?";
                ArtikelFalsch = "Articolo sbagliato!";
                StellplatzFalschWeiter = "Ubicazione non corrispondente all'ordine. Continuare?";
                MengeGroesserMengeLadelisteWeiter = "Quantità > quantità packinglist. Continuare?";
                MengeGroesserMengeLadeliste = "Quantità maggiore della quantità della packinglist";
                Menge0AbfrageWeiter = "Quantità è 0. Continuare?";
                MengeUngleich0 = "Quantità deve essere 0";
                MengeAufStellplatzNichtAusreichend = "Quantità dell'ubicazione non sufficiente";

                Abgeschlossen = "Concluso";
                Ausliefern = "Consegnare";
                Gebucht = "Prenotato";
                DatenGespeichert = "Salvataggio dati ok";
                DatumUngueltig = "Data non valido";

                Gewicht = "Peso";
                GewichtEingeben = "Inseriere peso!";

                ZuweisungBarcode = "Assegnazione barcode";
                Zuweisen = "Assegnazione";
                BarcodeEingeben = "Inserire barcode";
                BarcodeZugeordnet = "Barcode associato all'articolo";

                LagerschabloneWareneingangNichtGefunden = "Causale di magazzino per carico merce non trovata";
                StellplatzWareneingangNichtGefunden = "Ubicazione carico merce non definita";
                AnzahlKolli = "Numero colli";
                BenutzerEinfuegen = "Inserire utente";
                Passwort = "Password";
                ArtikelInfo = "Informazioni articolo";

                Beenden = "Termina";
                StellplatzKurz = "Ubic.";
                EingDat = "Data carico";
                StandarddepotInUserConfigNichtGesetzt =
                    "Deposito standard non è impostato in user.config";
                Wareneingang = "Carico merce";
                DepotEingeben = "Inserire doposito";
                StellplatzEingeben = "Inserire ubicazione";

                UmbuchungAuslieferung = "Trasf. quando consegna packing list";
                ArtikelinfoWEberuecksichtigen = "Info articolo: vis. carico merce";
                OffeneLadelisten = "Packinglist aperti";
                Auswahl = "Selezione";
                Zurueck = "Indietro";
                
                UmbuchungEingang= "Entrata";
                UmbuchungAusgang = "Uscita";

                OffeneProjekte = "Progetti aperti";
                Projekt = "Progetto";
                Kunde = "Cliente";
            }
            else
            {
                // English fallback, used for every language code other than exactly "DE" and "IT",
                // including null.
                KeineSerie = "No series";
                Kommissionierung = "Consignment";
                // The same text as the Italian Ladeliste value, so these two languages share the
                // label.
                Ladeliste = "Packinglist";
                MengeZuKommissionieren = "Quantity to cons.";
                Kommissioniert = "Cons.";
                Differenz = "Quantity <> Packinglist quantity. Go on?";
                LadelisteDifferenzen = "Different quantity";
                ScanLadeliste = "Scan Packinglist";
                Ende = "End";
                WeiterFunktionen = "Additional functions ->";

                ArtikelFalschWeiter = "Wrong article scanned. Go on?";
                ArtikelFalsch = "Wrong article!";
                StellplatzFalschWeiter = "Storing pos. does not match order. Go on?";
                MengeGroesserMengeLadelisteWeiter = "Quantity > packinglist quantity. Go on anyway?";
                MengeGroesserMengeLadeliste = "Quantity bigger than packinglist quantity";
                Menge0AbfrageWeiter = "Quantity is 0. Go on anyway?";
                MengeUngleich0 = "Quantity must be 0";
                MengeAufStellplatzNichtAusreichend = "Storing pos. quantity not sufficient";

                Abgeschlossen = "Closed";
                Ausliefern = "To deliver";
                Gebucht = "Booked";
                DatenGespeichert = "Data saved correctly";
                DatumUngueltig = "Date is not valid";

                Gewicht = "Weight";
                GewichtEingeben = "Insert weight!";

                ZuweisungBarcode = "Barcode assignment";
                Zuweisen = "Assignment";
                BarcodeEingeben = "Insert barcode";
                BarcodeZugeordnet = "Barcode assigned to article";


                LagerschabloneWareneingangNichtGefunden = "Stock template for incoming material not found";
                StellplatzWareneingangNichtGefunden = "Storing position for incoming material not defined";
                AnzahlKolli = "Number of packages";
                BenutzerEinfuegen = "Insert user";
                Passwort = "Password";
                ArtikelInfo = "Article info";

                Beenden = "End";
                StellplatzKurz = "Stor.pos.";
                EingDat = "Inco.date";
                StandarddepotInUserConfigNichtGesetzt = 
                    "Standard depot ist not set in user.config";
                Wareneingang = "Material income";
                DepotEingeben = "Insert depot";
                StellplatzEingeben = "Insert storing position";

                UmbuchungAuslieferung = "Transfer when delivering packing list";
                ArtikelinfoWEberuecksichtigen = "Articleinfo: show incoming store.";
                OffeneLadelisten = "Open packinglist";
                Auswahl = "Select";
                Zurueck = "Back";
               
                // Assigned here as well, so the inherited pair also follows the fallback language.
                UmbuchungEingang= "Incoming";
                UmbuchungAusgang = "Outgoing";

                OffeneProjekte = "Open projects";
                Projekt = "Project";
                Kunde = "Customer";
            }
        }


    }
}
