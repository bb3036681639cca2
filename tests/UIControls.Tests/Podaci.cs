/*
 * Builds isolated test data for the receipt and order screens. NoviFolder points the process's
 * current directory at a fresh temporary folder. Artikli, Prijem and Isporuka build in-memory Baza
 * sets layered on one article list, and Upisi saves a set into the file of the current folder.
 * Ekran ties these together in the required order: folder first, then data, then the control shown
 * on a form. Stampano reads back what a printer wrote under the data path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MSWData;
using MSWData.MSWArtikli;
using MSWData.Porudzbine;
using MSWData.Prijem;
using SELVAROData;

namespace UIControls.Tests {
    /// <summary>svaki test dobija svoj folder podataka (tekuci folder, dataPath je ".") sa fajlom koji prvo upise</summary>
    static class Podaci {
        /// <summary>
        /// The Guid in "N" format makes the name unique per call, and creating "share" also creates
        /// the folder itself. CurrentDirectory is process-wide, so every relative path resolves
        /// into this folder from here on.
        /// </summary>
        public static string NoviFolder() {
            string folder = Path.Combine(Path.GetTempPath(), "msw-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "share"));
            Environment.CurrentDirectory = folder;
            return folder;
        }

        /// <summary>artikli A-100 (faktorp 2, deklaracija), A-200, A-300 (nije na prijemnici), A-400 (nije ni na jednom dokumentu)</summary>
        public static Baza Artikli() {
            var b = new Baza();
            b.JediniceMere.Add(new JedinicaMere { jmID = 1, sifraJM = "KOM" });
            // Only A-100 has faktorp 2 and a shelf address; the other three articles use 1.
            b.Artikli.Add(new ArtikalData { artID = 1, artikal = "A-100", opis = "Šraf", faktorp = 2, jmID = 1, adrpolice = "P1" });
            b.Artikli.Add(new ArtikalData { artID = 2, artikal = "A-200", opis = "Matica", faktorp = 1, jmID = 1 });
            b.Artikli.Add(new ArtikalData { artID = 3, artikal = "A-300", opis = "Podloška", faktorp = 1, jmID = 1 });
            b.Artikli.Add(new ArtikalData { artID = 4, artikal = "A-400", opis = "Zakivak", faktorp = 1, jmID = 1 });
            // Each barcode is "86000" followed by the artID, so artID 1 gets "860001" and artID 4
            // gets "860004".
            for (int i = 1; i <= 4; i++) b.Barkodovi.Add(new Barkod { barkodID = i, artID = i, barkod = "86000" + i });
            // Only artID 1 has a declaration, keyed by kodJID 1 and deklTipID 1.
            b.Deklaracije.Add(new Deklaracija { artID = 1, kodJID = 1, deklTipID = 1, tekst = "Sastav: čelik" });
            return b;
        }

        /// <summary>isporuka ISP-1 dobavljaca D-7: PR-10 (A-100 x4, A-200 x1) i PR-11 (A-100 x2)</summary>
        public static Baza Prijem() {
            Baza b = Artikli();
            b.Dobavljaci.Add(new Dobavljac { dobID = 7, brojDobavljaca = "D-7", imeDobavljaca = "Dobavljač" });
            b.Prijemi.Add(new PrijemHeder { priID = 10, brojPrijema = "PR-10", brojIsporukeDob = "ISP-1", dobID = 7 });
            b.Prijemi.Add(new PrijemHeder { priID = 11, brojPrijema = "PR-11", brojIsporukeDob = "ISP-1", dobID = 7 });
            b.PrijemiRedovi.Add(new PrijemRed { praID = 100, priID = 10, brReda = 1, artID = 1, potrebno = 4 });
            b.PrijemiRedovi.Add(new PrijemRed { praID = 101, priID = 10, brReda = 2, artID = 2, potrebno = 1 });
            b.PrijemiRedovi.Add(new PrijemRed { praID = 110, priID = 11, brReda = 1, artID = 1, potrebno = 2 });
            return b;
        }

        /// <summary>
        /// POR-20 (A-100 x4 u K001, A-200 x2 od cega 1 u K001, A-300 x1), POR-21 (A-100 x2 u K002), zakljucena POR-22 (K003);
        /// handheld je pikirao 1 na liniji 200
        /// </summary>
        public static Baza Isporuka() {
            Baza b = Artikli();
            b.Porudzbine.Add(new Porudzbina { pID = 20, brojPorudzbine = "POR-20", kodJID = 1, deklTipID = 1, dokLogID = 500 });
            b.Porudzbine.Add(new Porudzbina { pID = 21, brojPorudzbine = "POR-21", kodJID = 1, deklTipID = 1, dokLogID = 501 });
            b.Porudzbine.Add(new Porudzbina { pID = 22, brojPorudzbine = "POR-22", zakljucena = true });
            b.PorudzbineRedovi.Add(new PorudzbinaRed { paID = 200, pID = 20, brReda = 1, artID = 1, trazeno = 4 });
            b.PorudzbineRedovi.Add(new PorudzbinaRed { paID = 201, pID = 20, brReda = 2, artID = 2, trazeno = 2 });
            b.PorudzbineRedovi.Add(new PorudzbinaRed { paID = 202, pID = 20, brReda = 3, artID = 3, trazeno = 1 });
            b.PorudzbineRedovi.Add(new PorudzbinaRed { paID = 210, pID = 21, brReda = 1, artID = 1, trazeno = 2 });
            b.PorudzbineRedovi.Add(new PorudzbinaRed { paID = 220, pID = 22, brReda = 1, artID = 1, trazeno = 1 });
            b.Korpe.Add(new PorudzbineZadaciLinijeKorpe { kpID = 1, paID = 200, inkol = 4 });
            b.Korpe.Add(new PorudzbineZadaciLinijeKorpe { kpID = 1, paID = 201, inkol = 1 });
            b.Korpe.Add(new PorudzbineZadaciLinijeKorpe { kpID = 2, paID = 210, inkol = 2 });
            b.Korpe.Add(new PorudzbineZadaciLinijeKorpe { kpID = 3, paID = 220, inkol = 1 });
            b.Pikovi.Add(new Pik { paID = 200, kolicina = 1 });
            return b;
        }

        /// <summary>
        /// Copies every public instance field of baza that is not a constant into the Baza handed
        /// to Izmeni. Properties are not copied, only fields.
        /// </summary>
        public static void Upisi(Baza baza) {
            Baza.Izmeni(b => {
                foreach (var f in typeof(Baza).GetFields()) {
                    if (!f.IsStatic && !f.IsLiteral) f.SetValue(b, f.GetValue(baza));
                }
                return true;
            });
        }

        /// <summary>ekran na prikazanoj formi, nad svojim folderom i datim fajlom podataka</summary>
        public static void Ekran<T>(Baza baza, Action<System.Windows.Forms.Form, T> test) where T : System.Windows.Forms.Control, new() {
            // The data is written before the control is created inside Ui.Run, so whatever the
            // control reads from the data file comes from this folder; the form is disposed when
            // the test action returns or throws.
            NoviFolder();
            Upisi(baza);
            Ui.Run(() => {
                var ctl = new T();
                using (System.Windows.Forms.Form form = Ui.Show(ctl)) test(form, ctl);
            });
        }

        public static string[] Stampano(string stampac) {
            // The printer name is used as a folder under the data path, holding a stampano.txt
            // log.
            string log = Path.Combine(Preferences.dataPath, stampac, "stampano.txt");
            // Polls for the log for up to 100 rounds of Ui.Pump(50), giving background printing
            // time to finish; if the log never appears, an empty array is returned, so the
            // caller's assertion fails rather than the read throwing.
            for (int i = 0; i < 100 && !File.Exists(log); i++) Ui.Pump(50);
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }
    }
}
