/*
 * Provides two static helpers for handheld screens that call back-end service proxies and report
 * results in message boxes. ShowSNReservierung asks the stock service how much of a serial number
 * is reserved. If any is reserved, it lists the customer and document of every sales order
 * movement for that number. GetArtikelMitPreisgruppeLaenge turns a barcode with the PR prefix into
 * exactly one article: it resolves the price group, asks the user for a length, searches articles
 * by both and hands the single match to the ArtikelHelper. Every service call is wrapped in a wait
 * cursor that is reset afterwards.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Pocket.ACS.Radix;
using System.Windows.Forms;
using Pocket.ACS.Radix.LagerNS;
using Pocket.ACS.Radix.StammdatenNS;
using Pocket.ACS.Radix.VerkaufNS;

namespace PocketWelvobex
{
    public static class PocketWelvobexTechnik
    {
        /// <summary>
        /// Static, so one instance is shared by all callers; it stays null until something assigns
        /// it.
        /// </summary>
        public static PocketWelvobexTechnikSettings Settings;

        /// <summary>
        /// Returns true only when a reserved quantity above zero came back, and only after showing
        /// the message; otherwise it returns false without any message.
        /// </summary>
        public static bool ShowSNReservierung(string snid)
        {
            double mengeReserviert = 0;
            bool outMengeSpecified = false;
            Cursor.Current = Cursors.WaitCursor;
            // The service status returned by Try is not inspected, and neither is the Specified
            // flag; only the out quantity decides, so a call that leaves it at 0 ends in false.
            LagerProxy.Try(q =>
                q.GetSeriennummerReservierteMenge(snid,
                "",
                "",
                "",
                out mengeReserviert,
                out outMengeSpecified)
            );
            Cursor.Current = Cursors.Default;

            if (mengeReserviert > 0)
            {
                VKAuftragbewSN[] outBewegungen = null;

                List<String> nachrichten = new List<string>();
                string nachricht = "SN reserviert";
                Cursor.Current = Cursors.WaitCursor;
                var vKAuftragService = VerkaufProxy.Try(q =>
                    q.GetAuftraegebewListBySNID(snid,
                    out outBewegungen)
                );
                Cursor.Current = Cursors.Default;

                // A failed or empty movement lookup still shows the bare reservation text.
                // Example: two movements with customers K1, K2 and documents D1, D2 give "SN
                // reserviert K1: D1, K2: D2".
                if (vKAuftragService.ResultOK && outBewegungen != null)
                {
                    foreach (VKAuftragbewSN bewegung in outBewegungen)
                    {
                        nachrichten.Add(String.Format("{0}: {1}", bewegung.Kunde, bewegung.Dokument));
                    }
                    nachricht += " " + String.Join(", ", nachrichten.ToArray());
                }

                MessageBox.Show(nachricht, "Hinweis", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return true;
            }
            return false ;
        }


        public static bool GetArtikelMitPreisgruppeLaenge(string barcode,ArtikelHelper artikelhelper)
        {
            Pocket.ACS.Radix.StammdatenNS.ServiceResult stammdatenservice;
            // Cleared first so that every false return leaves the helper without an article.
            artikelhelper.oArtikel = null;
            // A null barcode throws here. Example: "PR123" passes the check, and "123" becomes the
            // key sent to the price group lookup.
            if (!barcode.StartsWith("PR")) return false;
            string preisgruppe = "";
            Cursor.Current = Cursors.WaitCursor;
            stammdatenservice = StammdatenProxy.Try(q =>
                   q.GetKlassifizierungPreisgruppe(barcode.Substring(2),
                   out preisgruppe));
            Cursor.Current = Cursors.Default;
            if (!stammdatenservice.ResultOK)
            {
                MessageBox.Show(Common.GetErrorFromServiceResult(stammdatenservice, "DE"));
                return false;
            }
            if (String.IsNullOrEmpty(preisgruppe))
            {
                MessageBox.Show("Preisgruppe nicht gefunden");
                return false;
            }

            Klassifizierungen[] klassifizierungen = null;
            Cursor.Current = Cursors.WaitCursor;
            // This call's status is not checked; without detail data the length dialog simply gets
            // an empty heading.
            stammdatenservice = StammdatenProxy.Try(q =>
                    q.GetKlassifizierungenDetailData(preisgruppe,
                    "",
                    "DE",
                    out klassifizierungen));
            Cursor.Current = Cursors.Default;

            string preisgruppelength = "";
            if (klassifizierungen != null && klassifizierungen.Count() > 0)
            {   
                // The dialog heading is the code and description of the first classification
                // returned, on two lines.
                preisgruppelength = "Preisgruppe: " + klassifizierungen.ToList().FirstOrDefault().Klakodegesamt + Environment.NewLine +
                    klassifizierungen.ToList().FirstOrDefault().Klabezeichnung;
            }
            double laenge = 0;
            
            // Cancelling the length dialog aborts without a message.
            if (fEingabenLaenge.OpenLaengeneingabe(preisgruppelength,out laenge) != DialogResult.OK)
            {
                return false;
            }

            string artid = "";
            Artikel[] outArtikelList = null;
            Cursor.Current = Cursors.WaitCursor;
            // The filter combines the price group with the entered length; LaengeSpecified is set
            // so that the length counts as given in the filter.
            stammdatenservice = StammdatenProxy.Try(q =>
                    q.GetArtikelMitLaenge(
                        new ArtikelFilter()
                        {
                            Klaid = preisgruppe,
                            Laenge = laenge,
                            LaengeSpecified = true
                        },
                    out outArtikelList));
            Cursor.Current = Cursors.Default;
            if (!stammdatenservice.ResultOK)
            {
                MessageBox.Show(Common.GetErrorFromServiceResult(stammdatenservice, "DE"));
                return false;
            }

            // Zero hits and several hits are both rejected with their own message, so only a
            // unique match goes on.
            if (outArtikelList == null || outArtikelList.Count() == 0)
            {
                MessageBox.Show("Artikel mit Preisgruppe und Länge nicht gefunden");
                return false;
            }

            if (outArtikelList.Count() > 1)
            {
                MessageBox.Show("Artikel mit Preisgruppe und Länge nicht eindeutig");
                return false;
            }

            artid = outArtikelList.FirstOrDefault().Artid;

            // An empty article id fails silently, unlike the cases above.
            if (string.IsNullOrEmpty(artid))
            {
                return false;
            }

            // The final result is whatever the helper's own lookup by article id reports.
            return artikelhelper.ExecuteArtikelId(artid);
        }
    }
}
