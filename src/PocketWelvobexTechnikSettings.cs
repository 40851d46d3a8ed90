/*
 * Persists four boolean user options in the "User" section of the configuration as the strings
 * "TRUE" and "FALSE". Both overrides run the base read or write first and then handle only these
 * four values.
 */
using Pocket.ACS.Radix;

namespace PocketWelvobex
{
    public class PocketWelvobexTechnikSettings : CommonSetting
    {
        public bool UmbuchungBeiAuslieferung = true;

        public bool ArtikelinfoWElesen = false;

        /// <summary>
        /// Depot scan aktiv
        /// </summary>
        public bool DepotScanAktiv = false;

        public bool UmbuchungStellplatzVonHauptVorschlagen = false;

        protected override void ReadSettings()
        {
            base.ReadSettings();

            // If one read throws, the catch keeps the fields already read and leaves the remaining
            // ones at their current values.
            try
            {
                // Only the exact text "TRUE" gives true; "true", "FALSE" or any other value gives
                // false, which replaces the initializer default.
                this.UmbuchungBeiAuslieferung = ACS.Config.ReadConfig("User", "UmbuchungBeiAuslieferung") == "TRUE";
                this.ArtikelinfoWElesen = ACS.Config.ReadConfig("User", "ArtikelinfoWElesen") == "TRUE";
                this.DepotScanAktiv = ACS.Config.ReadConfig("User", "DepotScanAktiv") == "TRUE";
                this.UmbuchungStellplatzVonHauptVorschlagen = ACS.Config.ReadConfig("User", "UmbuchungStellplatzVonHauptVorschlagen") == "TRUE";
            }
            catch { }
        }

        protected override void WriteSettings()
        {
            base.WriteSettings();

            // The writes are not wrapped in a try block, so an exception from a write reaches the
            // caller.
            ACS.Config.WriteConfig("User", "UmbuchungBeiAuslieferung", this.UmbuchungBeiAuslieferung ? "TRUE" : "FALSE");
            ACS.Config.WriteConfig("User", "ArtikelinfoWElesen", this.ArtikelinfoWElesen ? "TRUE" : "FALSE");
            ACS.Config.WriteConfig("User", "DepotScanAktiv", this.DepotScanAktiv ? "TRUE" : "FALSE");
            ACS.Config.WriteConfig("User", "UmbuchungStellplatzVonHauptVorschlagen", this.UmbuchungStellplatzVonHauptVorschlagen ? "TRUE" : "FALSE");

        }
    }
}
