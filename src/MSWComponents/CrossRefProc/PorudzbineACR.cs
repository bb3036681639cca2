/*
 * Supplies BarCodeProcessor with the artIDs on the order rows whose pID is among the given IDs.
 */
using System.Collections.Generic;
using System.Linq;
using MSWData;

namespace MSWComponents.CrossRefProc {
    /// <summary>artikli sa porudzbina</summary>
    public class PorudzbineACR : IArtikliDokumenata {
        public IEnumerable<int> artikli(Baza baza, int[] dokIDs) {
            return baza.PorudzbineRedovi.Where(r => dokIDs.Contains(r.pID)).Select(r => r.artID);
        }
    }
}
