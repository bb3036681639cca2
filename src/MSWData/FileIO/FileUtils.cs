using System;
using System.IO;

namespace MSWData.FileIO {
    public static class FileUtils {
        /// <summary>ime fajla sa datumom koje jos ne postoji u dataPath; zauzeto ime dobija redni broj</summary>
        public static string incrementFileName(string name, DateTime datum) {
            string osnova = Path.GetFileNameWithoutExtension(name) + " " + datum.ToString("yyyy-MM-dd");
            string ime = osnova + Path.GetExtension(name);
            for (int i = 2; File.Exists(Path.Combine(Preferences.dataPath, ime)); i++) {
                ime = osnova + " (" + i + ")" + Path.GetExtension(name);
            }
            return ime;
        }
    }
}
