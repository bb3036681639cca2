/*
 * Handles goods receipt by loading the open receipts of one supplier delivery number into memory
 * as PrijemKomplet lines. Received quantities are posted to the stored rows through Baza.Izmeni.
 * ubaciArtikal adds one faktorp per scan and azurirajArtikal applies a grid delta. Both go through
 * primi, which also books the amount on the pallet loaded with ucitajPaletu, if any. Lines are
 * re-read by praID before checks and reports. Exceptions in those two methods come back as a
 * Transaction result rather than being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using MSWData.MSWArtikli;
using MSWData.Retdata;
using static MSWData.Retdata.Rezultat;

namespace MSWData.Prijem {
    [XmlType("Prijem")]
    public class PrijemHeder {
        /// <summary>
        /// priID is the key shared with PrijemRed.priID and the Prijemi dictionary.
        /// </summary>
        [XmlAttribute] public int priID;
        [XmlAttribute] public string brojPrijema;
        [XmlAttribute] public string brojIsporukeDob;
        [XmlAttribute] public int dobID;
        [XmlAttribute] public bool zakljucen;
    }

    public class PrijemRed {
        [XmlAttribute] public int praID { get; set; }
        [XmlAttribute] public int priID { get; set; }
        [XmlAttribute] public int brReda { get; set; }
        [XmlAttribute] public int artID { get; set; }
        /// <summary>
        /// potrebno is the expected amount and primljeno the amount received so far; ubaciArtikal
        /// never pushes primljeno above potrebno.
        /// </summary>
        [XmlAttribute] public decimal potrebno { get; set; }
        [XmlAttribute] public decimal primljeno { get; set; }
        public DateTime? tlastchange { get; set; }
    }

    /// <summary>zaglavlje prijema sa dobavljacem</summary>
    public class PrijemiHederi {
        public string brojPrijema { get; set; }
        public string brojIsporukeDob { get; set; }
        public string brojDobavljaca { get; set; }
        public string imeDobavljaca { get; set; }
    }

    public class PrijemiSignalling {
        public PrijemiHederi PrijemiHederi { get; set; }
        /// <summary>
        /// Requires PrijemiHederi to be set.
        /// </summary>
        public string brojPrijema { get { return PrijemiHederi.brojPrijema; } }
    }

    /// <summary>linija prijema u gridu</summary>
    public class PrijemKomplet {
        public PrijemiSignalling prisig { get; set; }
        public PrijemRed prijemRed { get; set; }
        public ArtikalData art { get; set; }
        public JedinicaMere jed { get; set; }
        public decimal primljenoDelta { get; set; }
    }

    /// <summary>red liste neslaganja</summary>
    public class MSW_VW_PrijemiKomplet {
        public string brojIsporukeDob { get; set; }
        public string brojPrijema { get; set; }
        public int brReda { get; set; }
        public string artikal { get; set; }
        public string opis { get; set; }
        public string sifraJM { get; set; }
        public decimal potrebno { get; set; }
        public decimal primljeno { get; set; }
    }

    /// <summary>otvorene prijemnice jedne isporuke dobavljaca i paleta u obradi</summary>
    public class AktivniPrijemi : IDisposable {
        /// <summary>
        /// Holds the lines of all loaded receipts, in brReda order within each receipt; getAllLines
        /// returns this same list.
        /// </summary>
        readonly List<PrijemKomplet> linije = new List<PrijemKomplet>();

        public Dictionary<int, PrijemiSignalling> Prijemi { get; } = new Dictionary<int, PrijemiSignalling>();
        /// <summary>
        /// Supplier of the first loaded receipt; null after closeOrders.
        /// </summary>
        public int? priDobID { get; private set; }
        /// <summary>
        /// The open pallet, or null; closeOrders leaves it as it is.
        /// </summary>
        public Paleta Paleta { get; private set; }

        public string[] loadOrders(string brojIsporukeDob) {
            Baza baza = Baza.Ucitaj();
            // Matches the trimmed input ignoring case; a null input is compared as an empty
            // string.
            List<PrijemHeder> prijemi = baza.Prijemi.Where(p => !p.zakljucen && string.Equals(p.brojIsporukeDob, (brojIsporukeDob ?? "").Trim(), StringComparison.OrdinalIgnoreCase)).ToList();
            if (prijemi.Count == 0) {
                // Thrown before closeOrders, so the previously loaded receipts stay in place.
                throw new Exception("Ne postoji otvorena prijemnica za isporuku dobavljača broj '" + brojIsporukeDob + "'.");
            }
            closeOrders();
            foreach (PrijemHeder p in prijemi) {
                // A missing supplier leaves brojDobavljaca and imeDobavljaca null.
                Dobavljac dob = baza.Dobavljaci.Find(d => d.dobID == p.dobID);
                var ps = new PrijemiSignalling {
                    PrijemiHederi = new PrijemiHederi { brojPrijema = p.brojPrijema, brojIsporukeDob = p.brojIsporukeDob, brojDobavljaca = dob?.brojDobavljaca, imeDobavljaca = dob?.imeDobavljaca }
                };
                Prijemi.Add(p.priID, ps);
                foreach (PrijemRed red in baza.PrijemiRedovi.Where(r => r.priID == p.priID).OrderBy(r => r.brReda)) {
                    ArtikalData art = baza.artikal(red.artID);
                    linije.Add(new PrijemKomplet { prisig = ps, prijemRed = red, art = art, jed = art == null ? null : baza.jedinicaMere(art.jmID) });
                }
            }
            priDobID = prijemi[0].dobID;
            return prijemi.Select(p => p.brojPrijema).ToArray();
        }

        public List<int> getAktivneIDovePrijema() {
            return Prijemi.Keys.ToList();
        }

        public List<PrijemKomplet> getAllLines() {
            return linije;
        }

        public Rezultat ubaciArtikalByArtNo(string artikal) {
            ArtikalData art = Baza.Ucitaj().Artikli.Find(a => string.Equals(a.artikal, artikal, StringComparison.OrdinalIgnoreCase));
            if (art == null) {
                // For an unknown article number the result is NemaDokumenta when nothing is
                // loaded, otherwise NemaArtikla.
                return new Rezultat(Prijemi.Count == 0 ? statusiRezultata.NemaDokumenta : statusiRezultata.NemaArtikla);
            }
            return ubaciArtikal(art.artID);
        }

        /// <summary>faktorp artikla ide na prvu njegovu liniju kojoj jos fali kolicina (i na otvorenu paletu)</summary>
        public Rezultat ubaciArtikal(int artID) {
            if (Prijemi.Count == 0) return new Rezultat(statusiRezultata.NemaDokumenta);
            List<PrijemKomplet> kandidati = linije.Where(l => l.prijemRed.artID == artID).ToList();
            if (kandidati.Count == 0) return new Rezultat(statusiRezultata.NemaArtikla);
            try {
                return Baza.Izmeni(b => {
                    foreach (PrijemKomplet l in kandidati) procitaj(b, l);
                    PrijemKomplet prk = kandidati.FirstOrDefault(l => l.prijemRed.primljeno < l.prijemRed.potrebno);
                    // The quantity is the article's current faktorp, falling back to the one
                    // loaded with the first candidate line.
                    decimal kolicina = (b.artikal(artID) ?? kandidati[0].art).faktorp;
                    // Only the first line still short is tried: potrebno 12, primljeno 10 and
                    // faktorp 6 give 16 and PremasujeKolicinu.
                    if (prk == null || prk.prijemRed.primljeno + kolicina > prk.prijemRed.potrebno) {
                        return new Rezultat(statusiRezultata.PremasujeKolicinu);
                    }
                    primi(b, prk, kolicina);
                    return new Rezultat(statusiRezultata.Okej) { entity = prk, kolicina = kolicina };
                });
            } catch (Exception e) {
                // Any exception, including one from primi or Baza.Izmeni, becomes a Transaction
                // result carrying its message.
                return new Rezultat(statusiRezultata.Transaction) { poruka = e.Message };
            }
        }

        /// <summary>izmena kolicine iz grida (delta moze biti negativna), na liniji i na otvorenoj paleti</summary>
        public Rezultat azurirajArtikal(PrijemKomplet prk, decimal delta) {
            try {
                return Baza.Izmeni(b => {
                    // Only a negative delta with an open pallet is checked: with 3 on the pallet,
                    // delta -5 would leave -2 and is refused.
                    if (Paleta != null && delta < 0) {
                        PaletaStavka stavka = b.PaleteStavke.Find(s => s.plID == Paleta.plID && s.praID == prk.prijemRed.praID);
                        // A missing pallet item counts as 0.
                        decimal naPaleti = stavka == null ? 0 : stavka.kolicina;
                        if (naPaleti + delta < 0) {
                            return new Rezultat(statusiRezultata.NedovoljnaKolicinaPalete) { poruka = "Na paleti " + Paleta.palletReference + " je " + naPaleti + " ovog artikla." };
                        }
                    }
                    primi(b, prk, delta);
                    return new Rezultat(statusiRezultata.Okej) { entity = prk, kolicina = delta };
                });
            } catch (Exception e) {
                return new Rezultat(statusiRezultata.Transaction) { poruka = e.Message };
            }
        }

        void primi(Baza b, PrijemKomplet prk, decimal kolicina) {
            PrijemRed red = b.PrijemiRedovi.Find(r => r.praID == prk.prijemRed.praID);
            red.primljeno += kolicina;
            red.tlastchange = DateTime.Now;
            // Rebinds the line to the stored row object so it shows the new primljeno.
            prk.prijemRed = red;
            if (Paleta != null) {
                PaletaStavka stavka = b.PaleteStavke.Find(s => s.plID == Paleta.plID && s.praID == red.praID);
                // The first amount for a receipt row on this pallet creates its PaletaStavka.
                if (stavka == null) b.PaleteStavke.Add(stavka = new PaletaStavka { plID = Paleta.plID, praID = red.praID });
                stavka.kolicina += kolicina;
            }
        }

        /// <summary>ponovo cita liniju iz fajla</summary>
        public void osveziPodatkeLinije(PrijemKomplet prk) {
            procitaj(Baza.Ucitaj(), prk);
        }

        static void procitaj(Baza b, PrijemKomplet prk) {
            // Keeps the current row when its praID is no longer found.
            prk.prijemRed = b.PrijemiRedovi.Find(r => r.praID == prk.prijemRed.praID) ?? prk.prijemRed;
        }

        public void resetKolicina() {
            Baza.Izmeni(b => {
                foreach (PrijemKomplet l in linije) {
                    // The re-read first rebinds the line to b's row, so the zero lands on the row
                    // Izmeni holds; pallet items are not changed.
                    procitaj(b, l);
                    l.prijemRed.primljeno = 0;
                }
                return true;
            });
        }

        public List<MSW_VW_PrijemiKomplet> listaNedostajucih() {
            Baza baza = Baza.Ucitaj();
            // Lines are re-read so the list uses stored quantities.
            foreach (PrijemKomplet l in linije) procitaj(baza, l);
            // Lists both shortfalls and surpluses, since any primljeno that differs from potrebno
            // qualifies.
            return linije.Where(l => l.prijemRed.primljeno != l.prijemRed.potrebno).Select(l => new MSW_VW_PrijemiKomplet {
                brojIsporukeDob = l.prisig.PrijemiHederi.brojIsporukeDob, brojPrijema = l.prisig.brojPrijema, brReda = l.prijemRed.brReda,
                artikal = l.art?.artikal, opis = l.art?.opis, sifraJM = l.jed?.sifraJM, potrebno = l.prijemRed.potrebno, primljeno = l.prijemRed.primljeno
            }).ToList();
        }

        /// <summary>zakljucuje ucitane prijemnice; zakljucene se vise ne ucitavaju</summary>
        public void zakljuciListe() {
            Baza.Izmeni(b => {
                // The in-memory Prijemi and linije stay loaded until closeOrders or a new
                // loadOrders.
                foreach (PrijemHeder p in b.Prijemi.Where(p => Prijemi.ContainsKey(p.priID))) p.zakljucen = true;
                return true;
            });
        }

        public void closeOrders() {
            Prijemi.Clear();
            linije.Clear();
            priDobID = null;
        }

        public void ucitajPaletu(int plID) {
            // Paleta becomes null when no pallet has this plID, which stops primi from posting to
            // a pallet.
            Paleta = Baza.Ucitaj().Palete.Find(p => p.plID == plID);
        }

        public void zatvoriPaletu() {
            // Requires a loaded Paleta; after it is closed, primi no longer books quantities on
            // any pallet.
            int plID = Paleta.plID;
            Baza.Izmeni(b => b.Palete.Find(p => p.plID == plID).zatvorena = true);
            Paleta = null;
        }

        public void Dispose() {
            closeOrders();
        }
    }
}
