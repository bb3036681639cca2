/*
 * Turns scanner keystrokes into barcode events. processCharacter buffers characters until '\r',
 * then matches the buffered code against the barcodes cached by updateCache and raises gotBarcode
 * with a BarcodeCrossRef. updateCache keeps only barcodes of articles that T reports for the given
 * document IDs, so a code counts as known only for those documents. The zavrsen flag keeps the
 * finished code readable through getBuffer until the next character arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MSWComponents.CrossRefProc;
using MSWData;
using MSWData.CrossReference;

namespace MSWComponents {
    public class CPEventArgs : EventArgs {
        public CPEventArgs(BarcodeCrossRef barCode) {
            BarCode = barCode;
        }
        public BarcodeCrossRef BarCode { get; }
    }

    /// <summary>
    /// skuplja znakove citaca; '\r' zavrsava kod i javlja gotBarcode. Poznati su barkodovi artikala sa dokumenata
    /// iz updateCache (T bira artikle dokumenata); ostali kod je broj artikla. Zavrsen kod ostaje u baferu do sledeceg znaka.
    /// </summary>
    public class BarCodeProcessor<T> : IDisposable where T : IArtikliDokumenata, new() {
        readonly StringBuilder bafer = new StringBuilder();
        readonly T dokumenti = new T();
        bool zavrsen;
        List<Barkod> barkodovi = new List<Barkod>();

        public event EventHandler<CPEventArgs> gotBarcode;

        public void processCharacter(char c) {
            // A finished code is kept until here: after 'A','B','\r' the buffer still holds AB,
            // and the next 'C' starts a fresh buffer.
            if (zavrsen) clearBuffer();
            if (c != '\r') {
                bafer.Append(c);
                return;
            }
            zavrsen = true;
            string kod = bafer.ToString();
            // An empty code (a lone '\r') raises no event but still marks the buffer finished.
            if (kod.Length == 0) return;
            // The match ignores case; when nothing matches, the event carries gotBarkod false and
            // the raw code.
            Barkod bk = barkodovi.FirstOrDefault(b => string.Equals(b.barkod, kod, StringComparison.OrdinalIgnoreCase));
            gotBarcode?.Invoke(this, new CPEventArgs(bk == null ? new BarcodeCrossRef { gotBarkod = false, barkod = kod } : crossRef(bk)));
        }

        static BarcodeCrossRef crossRef(Barkod bk) {
            return new BarcodeCrossRef { gotBarkod = true, artID = bk.artID, barkod = bk.barkod, barkodID = bk.barkodID };
        }

        public string getBuffer() {
            return bafer.ToString();
        }

        public void setBuffer(string tekst) {
            clearBuffer();
            bafer.Append(tekst);
        }

        public void clearBuffer() {
            bafer.Clear();
            zavrsen = false;
        }

        /// <summary>barkodovi artikala sa datih dokumenata</summary>
        public void updateCache(int[] dokIDs) {
            Baza baza = Baza.Ucitaj();
            HashSet<int> artikli = new HashSet<int>(dokumenti.artikli(baza, dokIDs));
            barkodovi = baza.Barkodovi.Where(b => artikli.Contains(b.artID)).ToList();
        }

        public BarcodeCrossRef findBestBarcodeForArtID(int artID) {
            Barkod bk = barkodovi.FirstOrDefault(b => b.artID == artID);
            return bk == null ? null : crossRef(bk);
        }

        public void Dispose() {
            barkodovi.Clear();
        }
    }
}
