/*
 * Prints receiving documents. A declaration label is drawn as a small PDF of 280 by 200 points in
 * the temp folder, printed brojKopija times and then deleted. A mismatch list, a table of needed
 * versus received quantities, is saved under dataPath and printed once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MSWData;
using MSWData.Prijem;

namespace MSWReports.Prijem {
    /// <summary>etiketa deklaracije, brojKopija kopija na stampacu etiketa</summary>
    public class DeklaracijaStub : IDisposable {
        public void Print(DeklaracijaData dd, string name, string printer) {
            var etiketa = new Izvestaj(dd.artikal, 280, 200);
            etiketa.red(dd.opis);
            // The free text is split on newlines into separate lines, and a null text gives one
            // empty line.
            foreach (string linija in (dd.tekst ?? "").Split('\n')) etiketa.red(linija.Trim());
            etiketa.red("Barkod: " + dd.barkodstr);
            if (dd.deljena) etiketa.red("Deljena deklaracija");
            string fajl = etiketa.sacuvaj(Path.Combine(Path.GetTempPath(), name + ".pdf"));
            Izvestaj.stampaj(fajl, printer, dd.brojKopija);
            File.Delete(fajl);
        }

        public void Dispose() { }
    }

    /// <summary>lista neslaganja primljenih i potrebnih kolicina</summary>
    public class ListaNeslaganjaStub : IDisposable {
        List<MSW_VW_PrijemiKomplet> lista;
        DateTime datum;

        public void LoadReport(List<MSW_VW_PrijemiKomplet> lista, DateTime datum) {
            this.lista = lista;
            this.datum = datum;
        }

        public void PrintAndSave(string fileName, string printer) {
            var izvestaj = new Izvestaj("Lista neslaganja");
            // The header uses the supplier delivery number of the first row, so LoadReport must
            // have been given a non-empty list.
            izvestaj.red("Isporuka dobavljača: " + lista[0].brojIsporukeDob + "    Datum: " + datum.ToString("dd.MM.yyyy HH:mm"));
            double[] x = { 30, 110, 150, 230, 400, 450, 510 };
            izvestaj.tabela(x, "Prijem", "Red", "Artikal", "Opis", "JM", "Potrebno", "Primljeno");
            foreach (MSW_VW_PrijemiKomplet r in lista) {
                izvestaj.tabela(x, r.brojPrijema, r.brReda, r.artikal, r.opis, r.sifraJM, r.potrebno.ToString("0.00"), r.primljeno.ToString("0.00"));
            }
            Izvestaj.stampaj(izvestaj.sacuvajUDataPath(fileName), printer, 1);
        }

        public void Dispose() { }
    }
}
