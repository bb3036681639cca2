/*
 * Starts a WinForms host that fills a 1200x700 window with one control, chosen by the first
 * command-line argument: PrijemCTL (the default when no argument is given) or IsporukaCTL. For
 * PrijemCTL the two events are only logged to the console. Any other argument prints usage to
 * stderr and returns before Application.Run.
 */
using System;
using System.Windows.Forms;
using UIControls;

namespace Example {
    /// <summary>deo host programa: forma sa ekranom prijema (prijem) ili isporuke (isporuka)</summary>
    static class Program {
        [STAThread]
        static void Main(string[] args) {
            string ekran = args.Length > 0 ? args[0] : "prijem";
            var forma = new Form { Text = "MSW - " + ekran, Width = 1200, Height = 700 };
            if (ekran == "prijem") {
                var prijem = new PrijemCTL { Dock = DockStyle.Fill };
                prijem.prikaziEtikete += (s, e) => Console.WriteLine("prikaziEtikete");
                prijem.prikaziPaletu += (s, plID) => Console.WriteLine("prikaziPaletu " + plID);
                forma.Controls.Add(prijem);
            } else if (ekran == "isporuka") {
                forma.Controls.Add(new IsporukaCTL { Dock = DockStyle.Fill });
            } else {
                Console.Error.WriteLine("Upotreba: Example.exe prijem|isporuka");
                return;
            }
            Application.Run(forma);
        }
    }
}
