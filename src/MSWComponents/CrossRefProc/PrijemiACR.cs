/*
 * Defines how BarCodeProcessor gets the article IDs of a set of documents; PrijemiACR reads them
 * from the receipt rows whose priID is among the given IDs.
 */
using System.Collections.Generic;
using System.Linq;
using MSWData;

namespace MSWComponents.CrossRefProc {
    /// <summary>artikli datih dokumenata, za BarCodeProcessor</summary>
    public interface IArtikliDokumenata {
        IEnumerable<int> artikli(Baza baza, int[] dokIDs);
    }

    /// <summary>artikli sa prijemnica</summary>
    public class PrijemiACR : IArtikliDokumenata {
        public IEnumerable<int> artikli(Baza baza, int[] dokIDs) {
            return baza.PrijemiRedovi.Where(r => dokIDs.Contains(r.priID)).Select(r => r.artID);
        }
    }
}
