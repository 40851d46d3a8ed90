/*
 * Drives picking for a loading list. Scanned packages collect in the grid, SpeichernBewegung
 * stores them as picks of the current position, and Abschliessen delivers the list and takes the
 * picked serials out of stock. Packages booked in the goods-in dialog or corrected in the
 * correction dialog are added to the grid as well. Confirmations are answered with queued dialog
 * results.
 */
using System.Linq;
using System.Windows.Forms;
using Pocket.ACS.Radix.Server;
using Xunit;

namespace PocketWelvobex.Tests
{
    public class KommissionierungTests : Ui
    {
        private fKommissionierung Laden()
        {
            var f = Oeffnen(new fKommissionierung());
            // The input is padded and in lower case, and the first test expects it trimmed and
            // upper-cased.
            Enter(f, "edLadeliste", " ll-100 ");
            return f;
        }

        /// <summary>
        /// Counts the grid rows through the DataSource array. The cast throws if the source is not
        /// an array.
        /// </summary>
        private static int Zeilen(Form f) => ((System.Array)Ctl<DataGrid>(f, "Grid").DataSource).Length;

        [Fact]
        public void PickTwoPackagesBookThemAndDeliverTheList()
        {
            var f = Laden();
            Assert.Equal("LL-100", Feld(f, "edLadeliste").Text);
            // The first position is shown, and its first serial is proposed.
            Assert.StartsWith("PLATTE - Glasplatte 300x200", Feld(f, "edPosition").Text);
            Assert.Equal("1001", Feld(f, "edSeriennummer").Text);
            Klick(f, "btAdd");
            Enter(f, "edSeriennummer", "1006");
            Klick(f, "btAdd");
            Enter(f, "edSeriennummer", "1003");
            Klick(f, "btAdd");
            Assert.Equal(3, Zeilen(f));
            // The position asks for 12, and three packages of 6 give 18, so the over-quantity
            // question is answered Yes. All three are stored, and the form moves on to the next
            // position, ROLLE.
            Antwort(DialogResult.Yes);
            Klick(f, "btSpeichernBewegung");
            Assert.StartsWith("ROLLE", Feld(f, "edPosition").Text);
            Assert.Equal(new[] { "S1", "S6", "S3" }, Daten.Ladelisten[0].Positionen[0].Picks.Select(p => p.Snid));
            // Abschliessen hides the form, marks the list as delivered and takes the picked
            // serials out of stock. Loading the list again is then refused.
            Klick(f, "btAbschliessen");
            Assert.False(f.Visible);
            Assert.True(Daten.Ladelisten[0].Ausgeliefert);
            Assert.Equal(0, Bestand("A1", "S1", "D1"));
            Assert.Equal(0, Bestand("A1", "S6", "D1"));
            var g = Laden();
            Assert.Equal("Ladeliste LL-100 ist bereits ausgeliefert", Feld(g, "laInfo").Text);
        }

        [Fact]
        public void TheServerKeepsWhatIsPickedAndNStepsToTheNextPosition()
        {
            // One pick of 6 is stored. A new form loads the list again, shows 6 of the 12 still
            // open, and proposes no serial.
            var f = Laden();
            Klick(f, "btAdd");
            Klick(f, "btSpeichernBewegung");
            var g = Laden();
            Assert.Contains("Offen: 6 m2", Feld(g, "edPosition").Text);
            Assert.Equal("", Feld(g, "edSeriennummer").Text);
            // Serial 1002 holds 12, more than the 6 open. Answering No leaves it unstored;
            // Loeschen then removes the line and Next moves on to ROLLE.
            Enter(g, "edSeriennummer", "1002");
            Klick(g, "btAdd");
            Antwort(DialogResult.No);
            Klick(g, "btSpeichernBewegung");
            Assert.Equal(new[] { "Menge > Menge von Ladeliste. Trotzdem weiter?" }, Meldungen);
            Klick(g, "btnLoeschen");
            Klick(g, "btNext");
            Assert.StartsWith("ROLLE", Feld(g, "edPosition").Text);
        }

        [Fact]
        public void MoreThanThePositionAsksAndNoBooksNothing()
        {
            // The two packages give 6 + 12 = 18, more than the 12 of the position. Answering No
            // shows a hint and stores no pick.
            var f = Laden();
            Klick(f, "btAdd");
            Enter(f, "edSeriennummer", "1002");
            Klick(f, "btAdd");
            Antwort(DialogResult.No);
            Klick(f, "btSpeichernBewegung");
            Assert.Equal(new[] { "Menge > Menge von Ladeliste. Trotzdem weiter?" }, Meldungen);
            Assert.Equal("Menge größer als Menge auf Ladeliste", Feld(f, "laInfo").Text);
            Assert.Empty(Daten.Ladelisten[0].Positionen[0].Picks);
        }

        [Fact]
        public void APackageOfAnotherArticleBooksNothing()
        {
            var f = Laden();
            // A serial of a different article is refused as soon as it is scanned.
            Enter(f, "edSeriennummer", "2001");
            Assert.Equal("Seriennummer 2001 gehört nicht zum Artikel", Feld(f, "laInfo").Text);
            // The goods-in dialog books a package of ROLLE. It is still added to the grid, but
            // storing refuses it as the wrong article.
            Antwort(d =>
            {
                Enter(d, "edDepot", "01");
                Enter(d, "edArtikel", "ROLLE");
                Feld(d, "edMengeProPaket").Text = "2";
                Klick(d, "btAdd");
                Antwort();
                Klick(d, "btBuchen");
            });
            Klick(f, "btEinbuchung");
            Assert.Equal(1, Zeilen(f));
            Klick(f, "btSpeichernBewegung");
            Assert.Equal("Falscher Artikel", Feld(f, "laInfo").Text);
            Assert.Empty(Daten.Ladelisten[0].Positionen[0].Picks);
        }

        [Fact]
        public void EbAddsTheBookedPackagesAndKbAddsTheCorrectedOne()
        {
            var f = Laden();
            // The depot comes preset; the dialog is cancelled unless its booking closes it with OK.
            Antwort(d =>
            {
                d.DialogResult = DialogResult.Cancel;
                Feld(d, "edMengeProPaket").Text = "1";
                Klick(d, "btAdd");
                Antwort();
                Klick(d, "btBuchen");
            });
            // Goods-in adds one package. The correction dialog then sets serial 1006 to 2 pieces,
            // 2 × 6 = 12 in stock, and adds it as a second row.
            Klick(f, "btEinbuchung");
            Assert.Equal(1, Zeilen(f));
            Enter(f, "edSeriennummer", "1006");
            Antwort(d => { Antwort(); Enter(d, "edMenge", "2"); });
            Klick(f, "btKorrekturbuchung");
            Assert.Equal(2, Zeilen(f));
            Assert.Equal(12, Bestand("A1", "S6", "D1"));
            Antwort(DialogResult.Yes);
            Klick(f, "btSpeichernBewegung");
            // The stored picks carry the booked 6 and the corrected 12.
            Assert.Equal(new double[] { 6, 12 }, Daten.Ladelisten[0].Positionen[0].Picks.Select(p => p.Menge));
        }

        [Fact]
        public void APackageWithoutDimensionsIsAddedButIsNoPackageToCorrect()
        {
            Store vorher = Daten;
            // Setting the width of A2 to zero means its serial still goes into the grid but is no
            // longer treated as a package to correct.
            vorher.Artikel.Single(a => a.Artid == "A2").Artbreite = 0;
            vorher.Speichern();
            var f = Laden();
            // Next moves to the second position, whose article owns serial 2001.
            Klick(f, "btNext");
            Enter(f, "edSeriennummer", "2001");
            Klick(f, "btAdd");
            Assert.Equal(1, Zeilen(f));
            Enter(f, "edSeriennummer", "2001");
            Antwort();
            Klick(f, "btKorrekturbuchung");
            Assert.Equal(new[] { "SN nicht als Paket definiert!" }, Meldungen);
        }
    }
}
