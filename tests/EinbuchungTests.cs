/*
 * Tests the goods-in forms for purchase, cutting and production. For articles with packages, a
 * booking is expected to create one new serial per package with stock and a label record each;
 * other articles get a single quantity line, all within one document. The user PROJEKT is passed
 * to the base class. The project dialog is answered either with a row choice or by going back
 * without a project, and the confirmation follows with OK.
 */
using System.Linq;
using System.Windows.Forms;
using Pocket.ACS.Radix.Server;
using Xunit;

namespace PocketWelvobex.Tests
{
    public class EinbuchungTests : Ui
    {
        /// <summary>
        /// Passes PROJEKT as the user. Ui writes it into the configuration before the main form is
        /// built.
        /// </summary>
        public EinbuchungTests() : base("PROJEKT") { }

        /// <summary>
        /// Adds one line: scans the article, types the number of packages and the quantity per
        /// package, and presses Add.
        /// </summary>
        private static void Paket(Form f, string artikel, string pakete, string menge)
        {
            Enter(f, "edArtikel", artikel);
            Feld(f, "edPakete").Text = pakete;
            Feld(f, "edMengeProPaket").Text = menge;
            Klick(f, "btAdd");
        }

        /// <summary>
        /// Queues an answer that presses the back button of the project dialog. The booking then
        /// continues without a project, and the movements are expected to carry an empty project
        /// id.
        /// </summary>
        private void KeinProjekt() => Antwort(d => Klick(d, "btZurueck"));

        [Fact]
        public void EingangBooksOneNewSerialPerPackageAndOneLineOfTheOtherArticleInOneDocument()
        {
            var f = Oeffnen(new fEinbuchung("", ""));
            Enter(f, "edDepot", "01");
            Paket(f, "PLATTE", "2", "1");
            Paket(f, "SCHRAUBE", "1", "10");
            // Depot 99 disables booking. Entering 01 again is needed before the booking can go
            // ahead.
            Enter(f, "edDepot", "99");
            Assert.False(Ctl<Button>(f, "btBuchen").Enabled);
            Enter(f, "edDepot", "01");
            // Both answers are queued before the click because both dialogs open inside it: first
            // the project choice, then the message box closed with OK.
            KeinProjekt();
            Antwort();
            Klick(f, "btBuchen");
            Assert.Contains("Einbuchungen erstellt", Meldungen);
            Store d = Daten;
            // The sample data holds 7 serials, so skipping them leaves only the new ones: two, one
            // per package of PLATTE.
            var neu = d.Seriennummern.Skip(7).ToList();
            Assert.Equal(2, neu.Count);
            // Each new serial holds one package of 6 units in D1 with one piece. The screws rise
            // from 100 to 110.
            Assert.All(neu, s => Assert.Equal(6, d.Bestand("A1", s.Snid, "D1")));
            Assert.All(neu, s => Assert.Equal(1, s.Snpaketstueck));
            Assert.Equal(110, d.Bestand("A3", "", "D1"));
            // A single distinct Lagerid means one document for all lines. A label record is
            // expected for exactly the new serials, in the same order.
            Assert.Single(d.Lagerbewegungen.Select(b => b.Lagerid).Distinct());
            Assert.Equal(neu.Select(s => s.Snid), d.Etiketten.Select(e => e.Snid));
            Assert.All(d.Lagerbewegungen, b => Assert.Equal("", b.Prjid));
        }

        [Fact]
        public void TheProjectPickedIsKeptOnTheBooking()
        {
            var f = Oeffnen(new fEinbuchung("", ""));
            Enter(f, "edDepot", "02");
            Paket(f, "SCHRAUBE", "1", "5");
            // The project dialog's answer selects grid row 1, the second row, and confirms it. The
            // movement must then carry PJ1.
            Antwort(d => { Ctl<DataGrid>(d, "Grid").CurrentRowIndex = 1; Klick(d, "btAuswahl"); });
            Antwort();
            Klick(f, "btBuchen");
            Assert.Equal("PJ1", Daten.Lagerbewegungen.Single().Prjid);
        }

        [Fact]
        public void ZuschnittBooksIntoTheDepotOfTheCompanyTemplateAndRefusesWithoutTemplateOrDepot()
        {
            var f = Oeffnen(new fEinbuchungZuschnitt());
            // Cutting goods-in books into the depot of the company template. The new serial holds
            // 2 units in D6 and gets one label record.
            Paket(f, "ZS100", "1", "2");
            KeinProjekt();
            Antwort();
            Klick(f, "btBuchen");
            Store d = Daten;
            SeriennummerDaten sn = d.Seriennummern.Last();
            Assert.Equal(2, d.Bestand("A4", sn.Snid, "D6"));
            Assert.Equal(sn.Snid, d.Etiketten.Single().Snid);
            // SCHRAUBE is refused for lacking a template and FOLIE for lacking a depot in the
            // template. Only the first movement stays stored.
            Paket(f, "SCHRAUBE", "1", "5");
            Antwort();
            Klick(f, "btBuchen");
            Paket(f, "FOLIE", "1", "5");
            Antwort();
            Klick(f, "btBuchen");
            Assert.Equal(new[] { "Einbuchungen erstellt", "Lagerschablone nicht gesetzt", "Kein Depot in der Lagerschablone gesetzt" }, Meldungen);
            Assert.Single(Daten.Lagerbewegungen);
        }

        [Fact]
        public void ProduktionBooksPackagesWithNewSerialsUntilTheOrderIsDone()
        {
            Store vorher = Daten;
            // A serial already using the next counter value is saved first. The distinct-count
            // check below then expects the new serials to avoid that number.
            vorher.Seriennummern.Add(new SeriennummerDaten { Snid = "X", Snseriennummer = (vorher.Zaehler + 1).ToString(), Artid = "A1" });
            vorher.Speichern();
            var f = Oeffnen(new fProduktionEinbuchung());
            // The order key is typed in lower case. The info shows the customer, the article and
            // the size.
            Enter(f, "edProduktion", "p-100");
            Assert.Equal(new[] { "Bau GmbH", "Glasplatte 300x200", "300 x 200 cm" }, Feld(f, "edInhalt").Lines);
            Feld(f, "edPakete").Text = "2";
            Enter(f, "edMengeProPaket", "1");
            // The question after the first 2 packages is answered No, and the order stays open
            // with 12 left. The second round books another 2 × 6 = 12 and is expected to close the
            // order.
            Antwort(DialogResult.No);
            Klick(f, "btEinbuchen");
            Assert.Equal(12, Daten.Produktionen[0].MengeOffen);
            Assert.False(Daten.Produktionen[0].Erledigt);
            Enter(f, "edProduktion", "P-100");
            Feld(f, "edPakete").Text = "2";
            Enter(f, "edMengeProPaket", "1");
            Klick(f, "btEinbuchen");
            Store d = Daten;
            Assert.True(d.Produktionen[0].Erledigt);
            // Counting the extra serial, 8 records come before the new ones. The four packages
            // give four new serials, each with 6 units in the production depot D5, plus four label
            // records.
            var neu = d.Seriennummern.Skip(8).ToList();
            Assert.Equal(4, neu.Count);
            Assert.Equal(d.Seriennummern.Count, d.Seriennummern.Select(s => s.Snseriennummer).Distinct().Count());
            Assert.All(neu, s => Assert.Equal(6, d.Bestand("A1", s.Snid, "D5")));
            Assert.All(neu, s => Assert.Equal(1, s.Snpaketstueck));
            Assert.Equal(4, d.Etiketten.Count);
            // A completed order is refused when scanned, and the message is closed with OK.
            Antwort();
            Enter(f, "edProduktion", "P-100");
            Assert.Equal("Bereits erledigt!", Meldungen.Last());
        }

        [Fact]
        public void ProduktionRefusesChildOrdersAndAddsNothingWithoutOrderOrArticle()
        {
            Store vorher = Daten;
            // An order without customer or article, with 5 units open, is added for the second
            // half of the test.
            vorher.Produktionen.Add(new ProduktionDaten { Prodid = "PD9", Prodkey = "P-200", Depotidproduktion = "D5", MengeOffen = 5 });
            vorher.Speichern();
            var f = Oeffnen(new fProduktionEinbuchung());
            Antwort();
            // A key with a suffix counts as a child order. It is refused and the field is cleared.
            Enter(f, "edProduktion", "P-100-1");
            Assert.Equal(new[] { "Nur Vater-Produktionen gültig!" }, Meldungen);
            Assert.Equal("", Feld(f, "edProduktion").Text);
            // Add without a loaded order adds nothing and only asks for the production scan.
            Feld(f, "edPakete").Text = "1";
            Feld(f, "edMengeProPaket").Text = "1";
            Klick(f, "btAdd");
            Assert.Equal("Scan Produktion", Feld(f, "laInfo").Text);
            Enter(f, "edProduktion", "P-200");
            // The order without customer or article shows placeholder lines, and Add leaves the
            // grid empty.
            Assert.Equal(new[] { "Kein Kunde", "Kein Artikel" }, Feld(f, "edInhalt").Lines);
            Klick(f, "btAdd");
            Assert.Empty((System.Array)Ctl<DataGrid>(f, "Grid").DataSource);
        }
    }
}
