using System;
using System.Windows.Forms;

namespace PocketWelvobex
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Blocks until the main form closes, after which the process ends.
            System.Windows.Forms.Application.Run(new fMain());
            
        }
    }
}
