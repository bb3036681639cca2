/*
 * Reads each setting from appSettings again on every property access. Missing keys give null,
 * except for dataPath and SaljiNaShare.
 */
using System.Configuration;
using System.IO;

namespace MSWData {
    /// <summary>podesavanja iz appSettings host programa (App.config)</summary>
    public static class Preferences {
        static string procitaj(string kljuc) {
            return ConfigurationManager.AppSettings[kljuc];
        }

        public static string dataPath {
            // A missing dataPath falls back to ".", which is made absolute against the current
            // working directory.
            get { return Path.GetFullPath(procitaj("dataPath") ?? "."); }
        }
        public static string documentPrinter { get { return procitaj("documentPrinter"); } }
        public static string labelPrinter { get { return procitaj("labelPrinter"); } }
        public static bool SaljiNaShare {
            get {
                bool salji;
                // True only when the value parses as a bool true, such as "True"; missing or
                // unparsable values give false.
                return bool.TryParse(procitaj("SaljiNaShare"), out salji) && salji;
            }
        }
        public static string NetPath { get { return procitaj("NetPath"); } }
        public static string NetHost { get { return procitaj("NetHost"); } }
        public static string NetUser { get { return procitaj("NetUser"); } }
        public static string NetPass { get { return procitaj("NetPass"); } }
    }
}
