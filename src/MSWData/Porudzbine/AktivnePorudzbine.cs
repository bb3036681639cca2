/*
 * Keeps a set of open customer orders and their rows in memory as LinijaPorudzbineKomplet lines
 * shown in the grid, and applies picking changes to the stored data through Baza.Izmeni.
 * loadOrders fills Porudzbine and linije, and later calls work only on those loaded orders.
 * Quantity changes edit the stored rows inside an Izmeni delegate and then call procitaj. procitaj
 * re-reads a line's row, article, unit, active baskets and pik, so the grid objects follow the
 * stored state. Packing, separated and missing lists are built from freshly re-read lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MSWData.MSWArtikli;
using MSWData.Retdata;
using SELVAROData;
using static MSWData.Retdata.Rezultat;

namespace MSWData.Porudzbine {
    /// <summary>ucitane otvorene porudzbine i njihove linije; izmene idu odmah u fajl podataka</summary>
    public class AktivnePorudzbine : IDisposable {
        /// <summary>
        /// Holds the lines of all loaded orders, in brReda order within each order. getAllLines
        /// hands out this same list, so callers see later re-reads and removals.
        /// </summary>
        readonly List<LinijaPorudzbineKomplet> linije = new List<LinijaPorudzbineKomplet>();

        public Dictionary<int, Porudzbina> Porudzbine { get; } = new Dictionary<int, Porudzbina>();

        /// <summary>
        /// Taken from whichever loaded order the dictionary yields first; null when no order is
        /// loaded.
        /// </summary>
        public int? kodJID {
            get { return Porudzbine.Values.FirstOrDefault()?.kodJID; }
        }

        public int? deklTipID {
            get { return Porudzbine.Values.FirstOrDefault()?.deklTipID; }
        }

        /// <summary>ucitava tacno otvorene porudzbine medju brojevima; vraca njihove brojeve kako su upisani</summary>
        public string[] loadOrders(string[] brojevi) {
            // Numbers are trimmed, blanks are dropped and matching ignores case, so ' ab12 ' finds
            // AB12; the return value lists the numbers as stored.
            var trazeni = new HashSet<string>(brojevi.Select(b => b.Trim()).Where(b => b.Length > 0), StringComparer.OrdinalIgnoreCase);
            Baza baza = Baza.Ucitaj();
            // Previously loaded orders are cleared even when none of the numbers match.
            closeOrders();
            foreach (Porudzbina p in baza.Porudzbine.Where(p => !p.zakljucena && trazeni.Contains(p.brojPorudzbine))) {
                Porudzbine.Add(p.pID, p);
                foreach (PorudzbinaRed red in baza.PorudzbineRedovi.Where(r => r.pID == p.pID).OrderBy(r => r.brReda)) {
                    var linija = new LinijaPorudzbineKomplet { porudzbinaSig = p, porudzbinaRed = red };
                    procitaj(baza, linija);
                    linije.Add(linija);
                }
            }
            return Porudzbine.Values.Select(p => p.brojPorudzbine).ToArray();
        }

        static void procitaj(Baza baza, LinijaPorudzbineKomplet linija) {
            // Swaps in the current row object with the same paID; the old object stays if the row
            // is gone.
            linija.porudzbinaRed = baza.PorudzbineRedovi.Find(r => r.paID == linija.porudzbinaRed.paID) ?? linija.porudzbinaRed;
            linija.artikal = baza.artikal(linija.porudzbinaRed.artID);
            linija.jedm = linija.artikal == null ? null : baza.jedinicaMere(linija.artikal.jmID);
            // Only active baskets count, so a deactivated basket drops out of korpeIDs after the
            // next re-read.
            linija.PZKorpe = baza.Korpe.Where(k => k.aktivna && k.paID == linija.porudzbinaRed.paID).ToList();
            // Setting pikirano raises PropertyChanged for the grid.
            linija.pikirano = baza.Pikovi.Find(p => p.paID == linija.porudzbinaRed.paID);
        }

        public List<int> getAktivneIDovePorudzbina() {
            return Porudzbine.Keys.ToList();
        }

        public List<LinijaPorudzbineKomplet> getAllLines() {
            return linije;
        }

        public Rezultat skiniArtikalByArtNo(string artikal, decimal? kolicina, short? korpaID) {
            ArtikalData art = Baza.Ucitaj().Artikli.Find(a => string.Equals(a.artikal, artikal, StringComparison.OrdinalIgnoreCase));
            // An unknown article number gives NEMA_REDA when nothing is loaded, otherwise
            // NE_TREBA.
            if (art == null) return new Rezultat(Porudzbine.Count == 0 ? statusiRezultata.NEMA_REDA : statusiRezultata.NE_TREBA);
            return skiniArtikal(art.artID, kolicina, korpaID);
        }

        /// <summary>odvaja kolicinu (null: faktorp) na prvoj ucitanoj liniji artikla kojoj jos fali; sa aktivnom korpom vadi iz nje</summary>
        public Rezultat skiniArtikal(int artID, decimal? kolicina, short? korpaID) {
            if (Porudzbine.Count == 0) return new Rezultat(statusiRezultata.NEMA_REDA);
            List<LinijaPorudzbineKomplet> kandidati = linije.Where(l => l.porudzbinaRed.artID == artID).ToList();
            if (kandidati.Count == 0) return new Rezultat(statusiRezultata.NE_TREBA);
            return Baza.Izmeni(b => {
                // Lines are re-read from the same Baza instance the delegate edits, so the checks
                // below see current quantities.
                foreach (LinijaPorudzbineKomplet l in kandidati) procitaj(b, l);
                // Without an explicit quantity, one faktorp of the first candidate's article is
                // taken.
                decimal kol = kolicina ?? kandidati[0].artikal.faktorp;
                if (korpaID.HasValue) {
                    // With a basket, the result is NEMA_KORPE when no active record of that kpID
                    // belongs to a candidate line. It is PROMENA_KORPE when no such record still
                    // holds kol (inkol minus outkol). Otherwise only the lines that have such a
                    // record stay candidates.
                    List<PorudzbineZadaciLinijeKorpe> uKorpi = b.Korpe.Where(k => k.aktivna && k.kpID == korpaID && kandidati.Any(l => l.porudzbinaRed.paID == k.paID)).ToList();
                    if (uKorpi.Count == 0) return new Rezultat(statusiRezultata.NEMA_KORPE);
                    uKorpi = uKorpi.Where(k => k.inkol - k.outkol >= kol).ToList();
                    if (uKorpi.Count == 0) return new Rezultat(statusiRezultata.PROMENA_KORPE);
                    kandidati = kandidati.Where(l => uKorpi.Any(k => k.paID == l.porudzbinaRed.paID)).ToList();
                }
                // Only the first line still short is tried: trazeno 10, odvojeno 8 and kol 3 give
                // 11 and PREVISE_SKINUTO, even if a later line has room.
                LinijaPorudzbineKomplet linija = kandidati.FirstOrDefault(l => l.porudzbinaRed.odvojeno < l.porudzbinaRed.trazeno);
                if (linija == null || linija.porudzbinaRed.odvojeno + kol > linija.porudzbinaRed.trazeno) {
                    return new Rezultat(statusiRezultata.PREVISE_SKINUTO);
                }
                PorudzbinaRed red = b.PorudzbineRedovi.Find(r => r.paID == linija.porudzbinaRed.paID);
                red.odvojeno += kol;
                red.tlastchange = DateTime.Now;
                // The basket record's outkol grows by the same amount as the row's odvojeno.
                if (korpaID.HasValue) b.Korpe.First(k => k.aktivna && k.kpID == korpaID && k.paID == red.paID).outkol += kol;
                procitaj(b, linija);
                return new Rezultat(statusiRezultata.IZVRSEN) { entity = linija, kolicina = kol };
            });
        }

        /// <summary>izmena iz grida: diff se vadi iz korpe (negativan se vraca u nju)</summary>
        public Rezultat azurirajKorpu(int paID, decimal diff, short? korpaID) {
            return Baza.Izmeni(b => {
                PorudzbineZadaciLinijeKorpe k = b.Korpe.Find(x => x.aktivna && x.kpID == korpaID && x.paID == paID);
                // Builds the basket label for messages: korpaID 7 gives K007, and null gives K000.
                string korpa = "K" + korpaID.GetValueOrDefault().ToString("000");
                if (k == null) {
                    return new Rezultat(statusiRezultata.NEMA_KORPE) { poruka = "Artikal ove linije nije u korpi " + korpa + "." };
                }
                // Both bounds apply. With inkol 10 and outkol 4, diff 7 exceeds the 6 left, and
                // diff -5 would make outkol -1; both give PROMENA_KORPE.
                if (k.inkol - k.outkol < diff || k.outkol + diff < 0) {
                    return new Rezultat(statusiRezultata.PROMENA_KORPE) { poruka = "U korpi " + korpa + " je ostalo " + (k.inkol - k.outkol).ToString("0.00") + ", a izvađeno je " + k.outkol.ToString("0.00") + "." };
                }
                // Only the basket record changes here; the row's odvojeno is not touched.
                k.outkol += diff;
                linije.Where(l => l.porudzbinaRed.paID == paID).ToList().ForEach(l => procitaj(b, l));
                return new Rezultat(statusiRezultata.IZVRSEN) { kolicina = diff };
            });
        }

        public int? ZavediPromenuVrednostiLinije(int dokLogID, DnevnikTipoviAktivnosti.TIPAKTIVNOSTI tip, int paID, decimal odvojeno, decimal diff, DnevnikTipoviGresaka.TIPGRESKE greska) {
            // The returned logID is never null, since zavedi always returns a number.
            return zavedi(new DnevnikStavka { dokLogID = dokLogID, tip = tip, paID = paID, odvojeno = odvojeno, diff = diff, greska = greska });
        }

        public void ZavediPromenuStanjaKorpe(int? logID, short? korpaID, DnevnikTipoviAktivnosti.TIPAKTIVNOSTI tip, int paID, decimal odvojeno, decimal diff) {
            // A null logID and a null korpaID are stored as 0.
            zavedi(new DnevnikStavka { nadLogID = logID.GetValueOrDefault(), kpID = korpaID.GetValueOrDefault(), tip = tip, paID = paID, odvojeno = odvojeno, diff = diff });
        }

        static int zavedi(DnevnikStavka stavka) {
            return Baza.Izmeni(b => {
                // The next logID is the largest present plus one, and an empty log gives 1.
                stavka.logID = b.Dnevnik.Select(d => d.logID).DefaultIfEmpty().Max() + 1;
                stavka.vreme = DateTime.Now;
                b.Dnevnik.Add(stavka);
                return stavka.logID;
            });
        }

        public void reloadLine(LinijaPorudzbineKomplet linija) {
            procitaj(Baza.Ucitaj(), linija);
        }

        /// <summary>cuva odvojene kolicine koje je grid izmenio</summary>
        public void saveChanges() {
            // Copies each loaded line's odvojeno to the stored row only where they differ, stamps
            // tlastchange and rebinds the line to the stored row. Lines whose row is gone are
            // skipped.
            Baza.Izmeni(b => {
                foreach (LinijaPorudzbineKomplet l in linije) {
                    PorudzbinaRed red = b.PorudzbineRedovi.Find(r => r.paID == l.porudzbinaRed.paID);
                    if (red != null && red.odvojeno != l.porudzbinaRed.odvojeno) {
                        red.odvojeno = l.porudzbinaRed.odvojeno;
                        red.tlastchange = DateTime.Now;
                        l.porudzbinaRed = red;
                    }
                }
                return true;
            });
        }

        /// <summary>razvezuje korpu od ucitanih porudzbina</summary>
        public void deaktivirajkorpu(short kpID) {
            // Only records of basket kpID that sit on loaded lines are affected.
            razvezi(k => k.kpID == kpID && linije.Any(l => l.porudzbinaRed.paID == k.paID));
        }

        public void deaktivirajSvekorpe(string brojPorudzbine) {
            // An order number that is not loaded gives a null pID that matches no line, so nothing
            // is deactivated.
            int? pID = listNameToListID(brojPorudzbine);
            razvezi(k => linije.Any(l => l.porudzbinaRed.pID == pID && l.porudzbinaRed.paID == k.paID));
        }

        void razvezi(Func<PorudzbineZadaciLinijeKorpe, bool> uslov) {
            Baza.Izmeni(b => {
                foreach (PorudzbineZadaciLinijeKorpe k in b.Korpe.Where(uslov)) k.aktivna = false;
                // After flagging, all lines are re-read so their PZKorpe lose the inactive
                // records.
                linije.ForEach(l => procitaj(b, l));
                return true;
            });
        }

        /// <summary>po porudzbini redovi liste: odvojeni false - lista za pakovanje (odvojeno, a neodstampano), true - lista odvojenih</summary>
        public List<List<MSW_VW_PorudzbineKomplet>> listaZaPakovanjePoListama(bool odvojeni, int[] listeIDs = null) {
            // With false the quantity is odvojeno minus odstampano, so 5 separated and 3 printed
            // lists 2. With true it is the whole odvojeno.
            return poListama(listeIDs, l => odvojeni ? l.porudzbinaRed.odvojeno : l.porudzbinaRed.odvojeno - l.porudzbinaRed.odstampano);
        }

        public List<List<MSW_VW_PorudzbineKomplet>> listaNedostajucihPoListama(int[] listeIDs) {
            // The missing quantity is trazeno minus odvojeno, so complete lines are left out.
            return poListama(listeIDs, l => l.porudzbinaRed.trazeno - l.porudzbinaRed.odvojeno);
        }

        List<List<MSW_VW_PorudzbineKomplet>> poListama(int[] listeIDs, Func<LinijaPorudzbineKomplet, decimal> kolicina) {
            Baza baza = Baza.Ucitaj();
            // Lines are re-read first so the lists reflect the stored quantities.
            linije.ForEach(l => procitaj(baza, l));
            // A null listeIDs selects every loaded order. Lines with a quantity of 0 or less are
            // skipped, and orders left with no rows are dropped. masa is the quantity times the
            // article's masa, or 0 without an article.
            return Porudzbine.Keys.Where(id => listeIDs == null || listeIDs.Contains(id))
                .Select(id => linije.Where(l => l.porudzbinaRed.pID == id && kolicina(l) > 0).Select(l => new MSW_VW_PorudzbineKomplet {
                    paID = l.porudzbinaRed.paID, brojPorudzbine = l.porudzbinaSig.brojPorudzbine, brReda = l.porudzbinaRed.brReda,
                    artikal = l.artikal?.artikal, opis = l.artikal?.opis, sifraJM = l.jedm?.sifraJM, trazeno = l.porudzbinaRed.trazeno,
                    odvojeno = l.porudzbinaRed.odvojeno, kolicina = kolicina(l), masa = kolicina(l) * (l.artikal?.masa ?? 0)
                }).ToList())
                .Where(lista => lista.Count > 0).ToList();
        }

        /// <summary>odstampano postaje odvojeno za redove odstampane liste</summary>
        public void potvrdiOstampano(List<MSW_VW_PorudzbineKomplet> redovi) {
            Baza.Izmeni(b => {
                // odstampano takes the odvojeno captured when the list was built, so amounts
                // separated after that stay on the next packing list.
                foreach (MSW_VW_PorudzbineKomplet r in redovi) b.PorudzbineRedovi.Find(x => x.paID == r.paID).odstampano = r.odvojeno;
                linije.ForEach(l => procitaj(b, l));
                return true;
            });
        }

        public void resetKolicina() {
            Baza.Izmeni(b => {
                // Zeroes odvojeno and odstampano on every stored row of the loaded orders; basket
                // quantities are not changed.
                foreach (PorudzbinaRed red in b.PorudzbineRedovi.Where(r => Porudzbine.ContainsKey(r.pID))) red.odvojeno = red.odstampano = 0;
                linije.ForEach(l => procitaj(b, l));
                return true;
            });
        }

        public string[] getAktivneBrojevePorudzbina() {
            return Porudzbine.Values.Select(p => p.brojPorudzbine).ToArray();
        }

        public int? listNameToListID(string brojPorudzbine) {
            // Compares with ==, so the number must match exactly as stored, unlike the
            // case-insensitive match in loadOrders. Returns null when the order is not loaded.
            return Porudzbine.Values.FirstOrDefault(p => p.brojPorudzbine == brojPorudzbine)?.pID;
        }

        /// <summary>zakljucuje porudzbinu i skida je sa ucitanih</summary>
        public void zakljuciListu(string brojPorudzbine) {
            int? pID = listNameToListID(brojPorudzbine);
            // An unknown number changes nothing.
            if (!pID.HasValue) return;
            // The stored order is closed first, then dropped from memory together with its lines.
            Baza.Izmeni(b => b.Porudzbine.Find(p => p.pID == pID).zakljucena = true);
            Porudzbine.Remove(pID.Value);
            linije.RemoveAll(l => l.porudzbinaRed.pID == pID);
        }

        public void closeOrders() {
            Porudzbine.Clear();
            linije.Clear();
        }

        /// <summary>ponovo cita pikirane kolicine; vraca da li se neka promenila</summary>
        public bool azurirajStanjePikova() {
            return azurirajStanjePikova(null, null);
        }

        /// <summary>pikirane kolicine linija paIDs (null: svih ucitanih)</summary>
        public bool azurirajStanjePikova(byte[] verzija, int[] paIDs) {
            bool promena = false;
            Baza baza = Baza.Ucitaj();
            foreach (LinijaPorudzbineKomplet l in linije.Where(l => paIDs == null || paIDs.Contains(l.porudzbinaRed.paID))) {
                Pik pik = baza.Pikovi.Find(p => p.paID == l.porudzbinaRed.paID);
                // Compares only kolicina: null and null are equal, but a new pik with 0 where none
                // existed counts as a change. Only changed lines get a new pikirano and raise
                // PropertyChanged.
                if ((pik?.kolicina) != (l.pikirano?.kolicina)) {
                    l.pikirano = pik;
                    promena = true;
                }
            }
            return promena;
        }

        public void Dispose() {
            closeOrders();
        }
    }
}
