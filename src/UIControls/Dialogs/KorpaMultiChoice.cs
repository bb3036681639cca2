using System.Windows.Forms;

namespace UIControls.Dialogs {
    /// <summary>korpa koja jos nije prazna: Da razvezuje korpu, Ne je zatvara (ostaje vezana), Otkaži nastavlja rad sa njom</summary>
    public class KorpaMultiChoice : Dijalog {
        public KorpaMultiChoice(string korpa) {
            Text = "Korpa " + korpa;
            poruka.Text = "Korpa " + korpa + " nije prazna.\n\rDa: razveži korpu od porudžbina.\n\rNe: zatvori korpu, ostaje vezana.\n\rOtkaži: nastavi rad sa korpom.";
            CancelButton = dugme("Otkaži", DialogResult.Cancel);
            dugme("Ne", DialogResult.No);
            AcceptButton = dugme("Da", DialogResult.Yes);
        }
    }
}
