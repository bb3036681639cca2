/*
 * Builds printable declaration data for an article from the first Deklaracija that passes a
 * filter, and records issued labels in the data store. Lookups try the per-article cache first.
 * AktivneDeklaracijePrijema fills that cache with the declarations of every article on the given
 * receipts. On a cache miss, the article's declarations are read straight from Baza and are not
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MSWData {
    /// <summary>deklaracija za stampu: artikal, tekst etikete, barkod, linija dokumenta i broj kopija</summary>
    public class DeklaracijaData {
        public int artID { get; set; }
        public string artikal { get; set; }
        public string opis { get; set; }
        public string tekst { get; set; }
        public string barkodstr { get; set; }
        public int bkID { get; set; }
        public int praID { get; set; }
        public short brojKopija { get; set; }
        public bool deljena { get; set; }
    }

    public class AktivneDeklaracije : IDisposable {
        protected Dictionary<int, List<Deklaracija>> cache = new Dictionary<int, List<Deklaracija>>();

        /// <summary>nova DeklaracijaData iz deklaracije artikla; null kad je artikal nema</summary>
        public DeklaracijaData getDeklaracijaByArtID(int artID) {
            return napravi(artID, d => true);
        }

        public DeklaracijaData getDeklaracijaByArtID(int artID, int? kodJID, int? deklTipID) {
            // A null kodJID or deklTipID drops that condition, so kodJID 2 with deklTipID null
            // takes the article's first declaration with kodJID 2.
            return napravi(artID, d => (!kodJID.HasValue || d.kodJID == kodJID) && (!deklTipID.HasValue || d.deklTipID == deklTipID));
        }

        DeklaracijaData napravi(int artID, Func<Deklaracija, bool> uslov) {
            List<Deklaracija> deklaracije;
            Baza baza = null;
            // An article cached with an empty list returns null without reading Baza.
            if (!cache.TryGetValue(artID, out deklaracije)) {
                baza = Baza.Ucitaj();
                deklaracije = baza.Deklaracije.Where(d => d.artID == artID).ToList();
            }
            Deklaracija dekl = deklaracije.FirstOrDefault(uslov);
            if (dekl == null) return null;
            var art = (baza ?? Baza.Ucitaj()).artikal(artID);
            // Only artID, artikal, opis and tekst are set; artikal and opis stay null when the
            // article is missing.
            return new DeklaracijaData { artID = artID, artikal = art?.artikal, opis = art?.opis, tekst = dekl.tekst };
        }

        /// <summary>upisuje u fajl da su etikete izdate</summary>
        public void registrujDeklaraciju(DeklaracijaData dd) {
            if (dd == null) return;
            Baza.Izmeni(b => {
                b.IzdateDeklaracije.Add(new IzdataDeklaracija { artID = dd.artID, praID = dd.praID, bkID = dd.bkID, brojKopija = dd.brojKopija, deljena = dd.deljena, vreme = DateTime.Now });
                return true;
            });
        }

        public void Dispose() {
            cache.Clear();
        }
    }

    public class AktivneDeklaracijePrijema : AktivneDeklaracije {
        /// <summary>deklaracije artikala sa datih prijemnica</summary>
        public void loadDeklaracijeCache(int[] prijemIDs) {
            Baza baza = Baza.Ucitaj();
            // Replaces the whole cache; Distinct keeps ToDictionary from meeting a duplicate
            // artID.
            cache = baza.PrijemiRedovi.Where(r => prijemIDs.Contains(r.priID)).Select(r => r.artID).Distinct()
                .ToDictionary(a => a, a => baza.Deklaracije.Where(d => d.artID == a).ToList());
        }
    }
}
