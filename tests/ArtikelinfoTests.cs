/*
 * Checks the article-info form and the price-group lookup of the transfer form. Each test types
 * into fields, presses Enter and asserts on the labels, on the lines of the info box and on the
 * collected dialog texts. Every test starts from its own copy of the sample data, prepared by the
 * Ui base class.
 */
using System.Windows.Forms;
using Xunit;

namespace PocketWelvobex.Tests
{
    public class ArtikelinfoTests : Ui
    {
        private fArtikelinfo Info() => Oeffnen(new fArtikelinfo(""));

        [Fact]
        public void ArticleCodeThenEnterListsStockPerSerialAndPlaceWithSupplierAndOrders()
        {
            var f = Info();
            // The code is typed in lower case. The expected description shows that the lookup
            // matches it regardless of case.
            Enter(f, "edArtikel", "platte");
            Assert.Equal("Glasplatte 300x200", Feld(f, "laArtikelbeschr").Text);
            Assert.Equal("Scan Seriennummer oder Enter", Feld(f, "laInfo").Text);
            // Enter with the serial field left empty lists the whole stock of the article. There
            // is one line per serial with place, quantity and supplier, and an order reference is
            // appended where the serial is reserved.
            Enter(f, "edSN");
            string[] zeilen = Feld(f, "edInhalt").Lines;
            Assert.Equal(new[] { "PLATTE - Glasplatte 300x200", "1001 - 01-A1: 6 m2 Glas AG (1 Stück)", "1002 - 02-B1: 12 m2 Glas AG (2 Stück)",
                "1006 - 01-A2: 6 m2 Glas AG (1 Stück)", "1003 - 01-A2: 6 m2 Glas AG (1 Stück) - Bau GmbH: AB-500" }, zeilen);
            // The setting is switched on in the middle of the test. The second Enter must then
            // also list the serial on the goods-in place, which the first listing left out.
            PocketWelvobexTechnik.Settings.ArtikelinfoWElesen = true;
            Enter(f, "edSN");
            Assert.Contains("1005 - 01-WE: 6 m2 Glas AG (1 Stück)", Feld(f, "edInhalt").Lines);
        }

        [Fact]
        public void SerialTypedAloneFindsItsArticleAndWithoutStockShowsSupplierAndOrders()
        {
            var f = Info();
            // A serial number typed into the article field is replaced by its article code, and
            // the listing shrinks to that one serial.
            Enter(f, "edArtikel", "1002");
            Assert.Equal("PLATTE", Feld(f, "edArtikel").Text);
            Assert.Equal(new[] { "PLATTE - Glasplatte 300x200", "1002 - 02-B1: 12 m2 Glas AG (2 Stück)" }, Feld(f, "edInhalt").Lines);
            // Serial 1004 has no stock record, so the listing falls back to the supplier line and
            // the open orders.
            Enter(f, "edArtikel", "1004");
            Assert.Equal(new[] { "PLATTE - Glasplatte 300x200", "Lieferant: Glas AG", "Fenster OHG: AB-501" }, Feld(f, "edInhalt").Lines);
        }

        [Fact]
        public void Gs1CodeIsDecodedIntoArticleAndSerial()
        {
            var f = Info();
            // The single scanned code is expected to fill both the article and the serial field,
            // and the serial is never typed.
            Enter(f, "edArtikel", "0104012345000016211006");
            Assert.Equal("PLATTE", Feld(f, "edArtikel").Text);
            Assert.Equal("1006", Feld(f, "edSN").Text);
            Assert.Equal(new[] { "PLATTE - Glasplatte 300x200", "1006 - 01-A2: 6 m2 Glas AG (1 Stück)" }, Feld(f, "edInhalt").Lines);
        }

        [Fact]
        public void UnknownCodeAndSerialOfAnotherArticleAreRefused()
        {
            var f = Info();
            Enter(f, "edArtikel", "XYZ");
            Assert.Equal("Artikel XYZ nicht gefunden", Feld(f, "laInfo").Text);
            Assert.Equal("", Feld(f, "edInhalt").Text);
            // The article is switched first so that the serial typed next belongs to a different
            // article. The refusal then names that serial.
            Enter(f, "edArtikel", "ROLLE");
            Enter(f, "edSN", "1001");
            Assert.Equal("Seriennummer 1001 gehört nicht zum Artikel", Feld(f, "laInfo").Text);
        }

        [Fact]
        public void PriceGroupScanLoadsTheOneArticleOfThatLengthAndNamesAMiss()
        {
            // The transfer form is used here because its article field also accepts a price-group
            // code.
            var f = Oeffnen(new fUmbuchung());
            // The answer is queued before the scan. When the length dialog opens, it fills in 200
            // and presses Weiter, and exactly one article of that group has this length.
            Antwort(d => { Feld(d, "edLaenge").Text = "200"; Ctl<Button>(d, "btWeiter").PerformClick(); });
            Enter(f, "edArtikel", "PR10");
            Assert.Equal("ZS200", Feld(f, "edArtikel").Text);
            // With 150 there is no matching article. The second queued answer dismisses the
            // message box that follows, whose text ends up in Meldungen, and the field keeps the
            // price-group code.
            Antwort(d => { Feld(d, "edLaenge").Text = "150"; Ctl<Button>(d, "btWeiter").PerformClick(); });
            Antwort();
            Enter(f, "edArtikel", "PR10");
            Assert.Contains("Artikel mit Preisgruppe und Länge nicht gefunden", Meldungen);
            Assert.Equal("PR10", Feld(f, "edArtikel").Text);
        }
    }
}
