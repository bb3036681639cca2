/*
 * Lists the numbers of orders that are not yet closed. Each refresh rereads the database, and the
 * list box is rebuilt only when the numbers or their order differ.
 */
using System.Linq;
using MSWData;

namespace UIControls.MojiDokumenti {
    /// <summary>moji dokumenti: otvorene porudzbine</summary>
    public class MoPoPanel : IskacuciPanel {
        public MoPoPanel() : base("Moji dokumenti") { }

        protected override void osvezi() {
            string[] porudzbine = Baza.Ucitaj().Porudzbine.Where(p => !p.zakljucena).Select(p => p.brojPorudzbine).ToArray();
            if (!porudzbine.SequenceEqual(lista.Items.Cast<string>())) {
                lista.Items.Clear();
                lista.Items.AddRange(porudzbine);
            }
        }
    }
}
