/*
 * Lists the baskets tied to the loaded orders. For each basket it sums what was put in minus what
 * was taken out, and it marks the active basket with a leading arrow. Every refresh rereads the
 * database and keeps the active basket lines whose order line belongs to one of pIDs. Setting pIDs
 * or actKPID refreshes at once, and LineCountChanged fires when the number of such lines changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MSWData;
using SELVAROData;

namespace UIControls.MojeKorpe {
    /// <summary>moje korpe: korpe vezane za porudzbine pIDs sa onim sto jos drze; aktivna korpa je oznacena</summary>
    public class MoKoPanel : IskacuciPanel {
        int[] _pIDs;
        short? _actKPID;
        int brojLinija;
        List<PorudzbineZadaciLinijeKorpe> linije = new List<PorudzbineZadaciLinijeKorpe>();

        public MoKoPanel() : base("Moje korpe") { }

        public event EventHandler LineCountChanged;

        public int[] pIDs {
            get { return _pIDs; }
            set { _pIDs = value; osvezi(); }
        }

        /// <summary>aktivna korpa; mora biti vezana za porudzbine pIDs</summary>
        public short? actKPID {
            get { return _actKPID; }
            set {
                // The value is checked against a fresh load, so a basket not tied to pIDs is
                // rejected before anything changes. A null value clears the active basket.
                if (value.HasValue && !ucitaj().Any(k => k.kpID == value)) {
                    throw new ArgumentException("Korpa K" + value.Value.ToString("000") + " nije vezana za učitane porudžbine.");
                }
                _actKPID = value;
                osvezi();
            }
        }

        /// <summary>koliko korpa jos drzi; ArgumentException kad vise nije vezana</summary>
        public decimal checkStanjeKorpe(short kpID, bool refresh = true) {
            // With refresh set to false, the lines from the last refresh are used.
            if (refresh) osvezi();
            List<PorudzbineZadaciLinijeKorpe> korpa = linije.Where(k => k.kpID == kpID).ToList();
            if (korpa.Count == 0) {
                throw new ArgumentException("Korpa K" + kpID.ToString("000") + " više nije vezana za učitane porudžbine.");
            }
            // For example, lines with in 5 and out 2 plus in 3 and out 3 give 3.
            return korpa.Sum(k => k.inkol - k.outkol);
        }

        List<PorudzbineZadaciLinijeKorpe> ucitaj() {
            // Without pIDs, no basket counts.
            if (_pIDs == null) return new List<PorudzbineZadaciLinijeKorpe>();
            Baza baza = Baza.Ucitaj();
            return baza.Korpe.Where(k => k.aktivna && baza.PorudzbineRedovi.Any(r => r.paID == k.paID && _pIDs.Contains(r.pID))).ToList();
        }

        protected override void osvezi() {
            linije = ucitaj();
            string[] stavke = linije.GroupBy(k => k.kpID).OrderBy(g => g.Key)
                .Select(g => (g.Key == _actKPID ? "» " : "") + "K" + g.Key.ToString("000") + ": " + g.Sum(k => k.inkol - k.outkol).ToString("0.00")).ToArray();
            // The list is rebuilt only when the text of its items changes.
            if (!stavke.SequenceEqual(lista.Items.Cast<string>())) {
                lista.Items.Clear();
                lista.Items.AddRange(stavke);
            }
            if (linije.Count != brojLinija) {
                brojLinija = linije.Count;
                LineCountChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
