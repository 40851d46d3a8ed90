/*
 * Checks that the main form picks up the user and the language from the configuration. It also
 * checks that settings flags are read once, when the settings object is built, and only from the
 * exact text TRUE.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PocketWelvobex.Tests
{
    public class StartTests : Ui
    {
        public StartTests() : base("LAGER", "IT") { }

        [Fact]
        public void MainMenuBuildsSettingsAndTextsOfTheConfiguredLanguage()
        {
            // The base constructor passed Italian as the language, so the button texts are
            // expected in Italian.
            Oeffnen(Hauptmenue);
            Assert.Equal("LAGER", PocketWelvobexTechnik.Settings.oBenutzer.ID);
            Assert.Equal("Entrata", Ctl<Button>(Hauptmenue, "btEingang").Text);
            Assert.Equal("Trasferimento", Ctl<Button>(Hauptmenue, "btUmbuchung").Text);
        }

        [Fact]
        public void OnlyTheTextTrueSetsASettingsFlag()
        {
            // Lower-case true and an empty value both give false. Writes made after construction
            // leave the built object unchanged.
            ACS.Config.WriteConfig("User", "DepotScanAktiv", "TRUE");
            ACS.Config.WriteConfig("User", "ArtikelinfoWElesen", "true");
            ACS.Config.WriteConfig("User", "UmbuchungBeiAuslieferung", "");
            var settings = new PocketWelvobexTechnikSettings();
            ACS.Config.WriteConfig("User", "DepotScanAktiv", "FALSE");
            ACS.Config.WriteConfig("User", "UmbuchungBeiAuslieferung", "TRUE");
            Assert.True(settings.DepotScanAktiv);
            Assert.False(settings.ArtikelinfoWElesen);
            Assert.False(settings.UmbuchungBeiAuslieferung);
        }
    }
}
