/*
 * Runs the stock-out, transfer and package-correction forms end to end. Each test fills fields,
 * presses Enter and buttons, and closes confirmations with queued answers, then reads stock per
 * article, serial and depot back from the stored data. Bestand loads the Store again on every
 * call, so each check sees what the booking saved. Tests that need other starting data change and
 * save it before the form is opened.
 */
using System.Linq;
using System.Windows.Forms;
using Pocket.ACS.Radix.Server;
using Xunit;

namespace PocketWelvobex.Tests
{
    public class AusgangUmbuchungTests : Ui
    {
        [Fact]
        public void AusgangBooksSerialAndArticleOutOfTheDepotAndRefusesALineBelowZero()
        {
            // The form opens with its default template and lists the depot codes in this order,
            // with the first one preselected.
            var f = Oeffnen(new fAusbuchung());
            Assert.Equal("AUS-PROD", Ctl<ComboBox>(f, "cbLagerschablone").Text);
            Assert.Equal(new object[] { "01", "02", "PR", "ZS" }, Ctl<ComboBox>(f, "edQuellDepot").Items.Cast<object>());
            Assert.Equal("01", Ctl<ComboBox>(f, "edQuellDepot").Text);
            // Scanning a serial fills pieces and quantity from its stock record: 1 piece and 6
            // units.
            Enter(f, "edArtikel", "1001");
            Assert.Equal("1", Feld(f, "edMengeStkBtm").Text);
            Assert.Equal("6", Feld(f, "edMenge").Text);
            Klick(f, "btAdd");
            Enter(f, "edArtikel", "SCHRAUBE");
            // For an article without serials, focus is expected to move straight to the quantity
            // field.
            Assert.Same(Feld(f, "edMenge"), f.ActiveControl);
            Feld(f, "edMenge").Text = "10";
            Klick(f, "btAdd");
            // A second line of 500 of the same article is added. It cannot be booked against the
            // 100 held in depot 01.
            Enter(f, "edArtikel", "SCHRAUBE");
            Feld(f, "edMenge").Text = "500";
            Klick(f, "btAdd");
            Feld(f, "edBemerkung").Text = "Baustelle";
            // Only one dialog is expected during the booking, the below-zero message, so one
            // answer is queued.
            Antwort();
            Klick(f, "btBuchen");
            Assert.StartsWith("Lagermenge von SCHRAUBE in Depot 01 würde negativ", Meldungen.Single());
            // The 500 line is refused without stopping the other lines. The serial drops from 6 to
            // 0 and the screws from 100 to 90. Both movements carry the remark and share one
            // Lagerid, which means they belong to one document.
            Assert.Equal(0, Bestand("A1", "S1", "D1"));
            Assert.Equal(90, Bestand("A3", "", "D1"));
            Assert.Equal(new[] { "Baustelle", "Baustelle" }, Daten.Lagerbewegungen.Select(b => b.Bemerkung));
            Assert.Single(Daten.Lagerbewegungen.Select(b => b.Lagerid).Distinct());
        }

        [Fact]
        public void AusgangConvertsPiecesToQuantityAndRefusesPartOfAPackage()
        {
            var f = Oeffnen(new fAusbuchung());
            // Depot 02 holds this serial as 12 units in 2 pieces. Converting 1 piece therefore
            // yields 12 / 2 = 6.
            Waehlen(f, "edQuellDepot", "02");
            Enter(f, "edArtikel", "1002");
            Assert.Equal("2", Feld(f, "edMengeStkBtm").Text);
            Feld(f, "edMengeStkBtm").Text = "1";
            Klick(f, "btnUmrechnung");
            Assert.Equal("6", Feld(f, "edMenge").Text);
            Antwort();
            Klick(f, "btAdd");
            // A partial package is refused and no line is added, so booking stays disabled.
            Assert.Equal(new[] { "Kein Bestand oder Teilmengen bei Pakete nicht erlaubt!" }, Meldungen);
            Assert.False(Ctl<Button>(f, "btBuchen").Enabled);
        }

        [Fact]
        public void AusgangShowsTheOrdersOfAReservedSerialAndDoesNotAddIt()
        {
            var f = Oeffnen(new fAusbuchung());
            // A reserved serial is not added to the list. The message names the customer order
            // that holds it.
            Enter(f, "edArtikel", "1003");
            Antwort();
            Klick(f, "btAdd");
            Assert.Equal(new[] { "SN reserviert Bau GmbH: AB-500" }, Meldungen);
            Assert.False(Ctl<Button>(f, "btBuchen").Enabled);
        }

        [Fact]
        public void UmbuchungMovesASerialFromItsPlaceAndAnArticleFromTheChosenDepot()
        {
            var f = Oeffnen(new fUmbuchung());
            Waehlen(f, "edZielDepot", "01");
            // Scanning a serial alone is enough to enable booking, because the serial's own stock
            // record supplies the source.
            Enter(f, "edArtikel", "1002");
            Assert.True(Ctl<Button>(f, "btBuchen").Enabled);
            // For the article without serials, the source depot is picked and the quantity is
            // typed.
            Enter(f, "edArtikel", "SCHRAUBE");
            Waehlen(f, "edQuelldepot", "02");
            Enter(f, "edMenge", "5");
            Antwort();
            Klick(f, "btBuchen");
            Assert.Equal(new[] { "Umbuchungen erstellt" }, Meldungen);
            // The serial moves whole, 12 units from D2 to D1. The screws go from 50 to 45 in D2
            // and from 100 to 105 in D1.
            Assert.Equal(0, Bestand("A1", "S2", "D2"));
            Assert.Equal(12, Bestand("A1", "S2", "D1"));
            Assert.Equal(45, Bestand("A3", "", "D2"));
            Assert.Equal(105, Bestand("A3", "", "D1"));
        }

        [Fact]
        public void UmbuchungProposesASerialWithSeveralStockRecordsForConfirmation()
        {
            // An extra record of 6 units in D1 is saved before the form opens, so the serial has
            // two stock records. The form is expected to propose the 12 in depot 02, and after
            // booking to 01 the D1 stock is 6 + 12 = 18.
            Store vorher = Daten;
            vorher.Bestaende.Add(new BestandDaten { Artid = "A1", Snid = "S2", Depotid = "D1", Stplid = "P2", Menge = 6 });
            vorher.Speichern();
            var f = Oeffnen(new fUmbuchung());
            Enter(f, "edArtikel", "1002");
            Assert.Equal("12", Feld(f, "edMenge").Text);
            Assert.Equal("02", Ctl<ComboBox>(f, "edQuelldepot").Text);
            Klick(f, "btAdd");
            Waehlen(f, "edZielDepot", "01");
            Antwort();
            Klick(f, "btBuchen");
            Assert.Equal(0, Bestand("A1", "S2", "D2"));
            Assert.Equal(18, Bestand("A1", "S2", "D1"));
        }

        [Fact]
        public void UmbuchungRefusesALineNotInStockAtItsSource()
        {
            var f = Oeffnen(new fUmbuchung());
            Enter(f, "edArtikel", "SCHRAUBE");
            // Depot ZS holds no screws. The check before booking refuses the line, reports stock 0
            // and writes no movement.
            Waehlen(f, "edQuelldepot", "ZS");
            Enter(f, "edMenge", "5");
            Waehlen(f, "edZielDepot", "01");
            Antwort();
            Klick(f, "btBuchen");
            Assert.Equal(new[] { "SCHRAUBE in Depot ZS nicht im Bestand (Bestand 0)" }, Meldungen);
            Assert.Empty(Daten.Lagerbewegungen);
        }

        [Fact]
        public void KorrekturBooksTheDifferenceUpAndDownAndStoresThePackage()
        {
            var f = Oeffnen(new fPaketkorrekturbuchung("", "", 0));
            Enter(f, "edSeriennummer", "1001");
            // The info lists the article, its size, the piece count and the stock of the scanned
            // package.
            Assert.Equal(new[] { "PLATTE - Glasplatte 300x200", "300 x 200 cm", "Stück: 1", "Bestand: 6" }, Feld(f, "edInhalt").Lines);
            Antwort();
            // Correcting 1 piece to 3 books the difference upward: 3 × 6 = 18 in stock, and 3 is
            // stored as the package's piece count.
            Enter(f, "edMenge", "3");
            Assert.Equal(18, Bestand("A1", "S1", "D1"));
            Assert.Equal(3, Daten.SnById("S1").Snpaketstueck);
            Enter(f, "edSeriennummer", "1001");
            Antwort();
            // Going back from 3 pieces to 2 books 6 downward and leaves 12. The two movements
            // carry the templates in booking order: T5 for the upward booking, T6 for the downward
            // one.
            Enter(f, "edMenge", "2");
            Assert.Equal(12, Bestand("A1", "S1", "D1"));
            Assert.Equal(new[] { "T5", "T6" }, Daten.Lagerbewegungen.Select(b => b.Lagerschabid));
            // Entering the current piece count again leaves no difference. The third message
            // refuses the booking instead of writing a movement.
            Enter(f, "edSeriennummer", "1001");
            Antwort();
            Enter(f, "edMenge", "2");
            Assert.Equal(new[] { "Paketkorrekturbuchungen erstellt", "Paketkorrekturbuchungen erstellt", "Keine Differenz zu buchen!" }, Meldungen);
        }
    }
}
