/*
 * Derives from fPaketkorrekturbuchung without adding members, forwarding depot id, serial number
 * and quantity unchanged to the base constructor.
 */
using System.Windows.Forms;
using Pocket;
using ACS;

namespace PocketWelvobex
{
    public class fPaketkorrekturbuchungAusInventar : fPaketkorrekturbuchung
    {

        #region Public Constructors

        public fPaketkorrekturbuchungAusInventar(string depotid, string snseriennummer, double menge) : base(depotid, snseriennummer, menge)
        {

        }
        #endregion
    }
}
