/*
 * Checks the inventory counting form. An open inventory code must be entered first, and then each
 * count is stored as a record with article, serial and quantity. A package whose counted pieces
 * differ goes through the correction dialog, and its corrected stock becomes the count.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Pocket.ACS.Radix.Server;
using Xunit;

namespace PocketWelvobex.Tests
{
    public class InventurTests : Ui
    {
        /// <summary>
        /// Opens the form, expects exactly one selectable open code, and enters it in lower case.
        /// </summary>
        private fInventar Inventur()
        {
            var f = Oeffnen(new fInventar());
            Assert.Equal(new object[] { "INV-2026" }, Ctl<ComboBox>(f, "edInventarkodes").Items.Cast<object>());
            Enter(f, "edInventarkode", "inv-2026");
            return f;
        }

        [Fact]
        public void CountsAreRecordedAndTheFormStaysOnTheInventory()
        {
            Store vorher = Daten;
            // A fractional stock is saved first so that the count for S7 can be checked to come
            // back as 30.75 unchanged.
            vorher.Bestaende.Single(b => b.Snid == "S7").Menge = 30.75;
            vorher.Speichern();
            var f = Inventur();
            // FOLIE is scanned and then replaced by SCHRAUBE without a count being entered, so
            // only three counts are expected in the end.
            Enter(f, "edArtikel", "FOLIE");
            Enter(f, "edArtikel", "SCHRAUBE");
            Assert.Equal(new[] { "Schraube M8", "Maßeinheit: Stk", "Bestand: 100" }, Feld(f, "edInhalt").Lines.Select(l => l.Trim()));
            Antwort();
            Enter(f, "edMenge", "95");
            // For a serial, the quantity field is preset with its piece count, 1.
            Enter(f, "edArtikel", "1006");
            Assert.Equal("1", Feld(f, "edMenge").Text);
            Antwort();
            Klick(f, "btSpeichern");
            Enter(f, "edArtikel", "2001");
            Antwort();
            Klick(f, "btSpeichern");
            Assert.Equal(new[] { "Gespeichert", "Gespeichert", "Gespeichert" }, Meldungen);
            Assert.Equal("INV-2026", Feld(f, "edInventarkode").Text);
            // Each count is expected as article:serial:quantity, with 0 standing in for an article
            // without a serial.
            Assert.Equal(new[] { "A3:0:95", "A1:S6:6", "A2:S7:30.75" }, Daten.Zaehlungen.Select(z => z.Artid + ":" + (z.Snid == "" ? "0" : z.Snid) + ":" + z.Menge));
        }

        [Fact]
        public void APackageWithAnotherQuantityIsCorrectedBeforeItIsCounted()
        {
            var f = Inventur();
            Enter(f, "edArtikel", "1006");
            // Entering 2 pieces for a package with 1 piece opens the correction dialog, preset to
            // 2. Cancelling it stores no count.
            Antwort(d => { Assert.Equal("2", Feld(d, "edMenge").Text); Klick(d, "btAbbrechen"); });
            Enter(f, "edMenge", "2");
            Assert.Empty(Daten.Zaehlungen);
            // On the second try, the dialog's own answer queues OK for its message and then types
            // 2. Stock becomes 2 × 6 = 12, and that figure is stored as the count.
            Antwort(d => { Antwort(); Enter(d, "edMenge", "2"); });
            Antwort();
            Enter(f, "edMenge", "2");
            Assert.Equal(12, Bestand("A1", "S6", "D1"));
            Assert.Equal(12, Daten.Zaehlungen.Single().Menge);
        }

        [Fact]
        public void ClosedInventoryAndDateOutsideThePeriodAreRefused()
        {
            // Without a code, scanning an article only asks for the code.
            var f = Oeffnen(new fInventar());
            Enter(f, "edArtikel", "SCHRAUBE");
            Assert.Equal("Inventurkode eingeben", Feld(f, "laInfo").Text);
            Enter(f, "edInventarkode", "INV-2025");
            Assert.Equal("Inventur INV-2025 ist abgeschlossen", Feld(f, "laInfo").Text);
            Enter(f, "edInventarkode", "INV-2026");
            // A date outside the period of the inventory makes the count ask for a date, and
            // nothing is stored.
            Ctl<DateTimePicker>(f, "edDatum").Value = new DateTime(2026, 11, 30);
            Enter(f, "edArtikel", "SCHRAUBE");
            Enter(f, "edMenge", "95");
            Assert.Equal("Datum eingeben", Feld(f, "laInfo").Text);
            Assert.Empty(Daten.Zaehlungen);
        }
    }
}
