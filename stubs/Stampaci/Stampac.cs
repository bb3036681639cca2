// Stand-in for the printers (a device): a print lands as a copy of the file in a folder named after the printer,
// and stampano.txt in that folder logs each print with its number of copies.
using System;
using System.IO;

namespace Stampaci {
    /// <summary>
    /// Printing here is a file copy into a folder named after the printer, with a count logged in
    /// stampano.txt; Telerik printers are not involved.
    /// </summary>
    public static class Stampac {
        public static void Stampaj(string folder, string stampac, string fajl, int kopija) {
            string cilj = Directory.CreateDirectory(Path.Combine(folder, stampac ?? "stampac")).FullName;
            string ime = Path.GetFileName(fajl);
            for (int i = 2; File.Exists(Path.Combine(cilj, ime)); i++) {
                ime = Path.GetFileNameWithoutExtension(fajl) + " (" + i + ")" + Path.GetExtension(fajl);
            }
            File.Copy(fajl, Path.Combine(cilj, ime));
            File.AppendAllText(Path.Combine(cilj, "stampano.txt"), DateTime.Now.ToString("s") + "\t" + ime + "\t" + kopija + Environment.NewLine);
        }
    }
}
