/*
 * Produces order-list PDFs. Each class stores its arguments in LoadReport, and its save or print
 * method passes them to ListaPorudzbine.napravi, which lays out the title, the order header and
 * the item table. The result is then saved under dataPath and, when printing, one copy goes to the
 * given printer. LoadReport must come first, because until then the list field is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MSWData.Porudzbine;

namespace MSWReports.Porudzbine {
    /// <summary>lista za pakovanje (odvojeni false) ili lista odvojenih artikala (true) jedne porudzbine</summary>
    public class ListaZaPakovanjeStub : IDisposable {
        List<MSW_VW_PorudzbineKomplet> lista;
        bool odvojeni, final, stampajMase;
        DateTime datum;

        public void LoadReport(List<MSW_VW_PorudzbineKomplet> lista, bool odvojeni, bool final, bool stampajMase, DateTime datum) {
            this.lista = lista;
            this.odvojeni = odvojeni;
            this.final = final;
            this.stampajMase = stampajMase;
            this.datum = datum;
        }

        public void PrintAndSave(string fileName, string printer) {
            // odvojeni changes only the title, and the same table is built either way.
            Izvestaj.stampaj(ListaPorudzbine.napravi(odvojeni ? "Lista odvojenih artikala" : "Lista za pakovanje", lista, datum, final, stampajMase).sacuvajUDataPath(fileName), printer, 1);
        }

        public void Dispose() { }
    }

    /// <summary>lista artikala koji jos nisu odvojeni</summary>
    public class ListaNedostajucihStub : IDisposable {
        List<MSW_VW_PorudzbineKomplet> lista;
        bool final;
        DateTime datum;

        public void LoadReport(List<MSW_VW_PorudzbineKomplet> lista, DateTime datum, bool final) {
            this.lista = lista;
            this.datum = datum;
            this.final = final;
        }

        public void SaveOnly(string fileName) {
            ListaPorudzbine.napravi("Lista neodvojenih artikala", lista, datum, final, false).sacuvajUDataPath(fileName);
        }

        public void PrintAndSave(string fileName, string printer) {
            string fajl = ListaPorudzbine.napravi("Lista neodvojenih artikala", lista, datum, final, false).sacuvajUDataPath(fileName);
            Izvestaj.stampaj(fajl, printer, 1);
        }

        public void Dispose() { }
    }

    /// <summary>zajednicki izgled lista porudzbine</summary>
    static class ListaPorudzbine {
        internal static Izvestaj napravi(string naslov, List<MSW_VW_PorudzbineKomplet> lista, DateTime datum, bool final, bool mase) {
            var izvestaj = new Izvestaj(naslov + (final ? " (konačna)" : ""));
            // The header shows the order number of the first row only, so an empty list throws
            // here.
            izvestaj.red("Porudžbina: " + lista[0].brojPorudzbine + "    Datum: " + datum.ToString("dd.MM.yyyy HH:mm"));
            // These are seven column x positions in points, one for each header cell. When mase is
            // false the mass column stays blank in the header and in every row.
            double[] x = { 30, 70, 150, 330, 380, 450, 520 };
            izvestaj.tabela(x, "Red", "Artikal", "Opis", "JM", "Traženo", "Količina", mase ? "Masa" : "");
            foreach (MSW_VW_PorudzbineKomplet r in lista) {
                izvestaj.tabela(x, r.brReda, r.artikal, r.opis, r.sifraJM, r.trazeno.ToString("0.00"), r.kolicina.ToString("0.00"), mase ? r.masa.ToString("0.00") : "");
            }
            // The total is the sum of the masses of all rows, printed under the table only when
            // masses are shown.
            if (mase) izvestaj.red("Ukupna masa: " + lista.Sum(r => r.masa).ToString("0.00"));
            return izvestaj;
        }
    }
}
