/*
 * Derives from fPaketkorrekturbuchung without adding members; only its constructor differs.
 */
using System.Windows.Forms;
using Pocket;
using ACS;

namespace PocketWelvobex
{
    public class fPaketkorrekturbuchungAusKommissionierung : fPaketkorrekturbuchung
    {
        #region Public Constructors

        /// <summary>
        /// Takes no quantity, so the base always receives 0 as its third argument.
        /// </summary>
        public fPaketkorrekturbuchungAusKommissionierung(string depotid, string snseriennummer) : base(depotid, snseriennummer, 0)
        {

        }
        #endregion
    }
}
