/*
 * Asks for a pallet reference. When the dialog closes with OK, it looks up or creates that
 * supplier's pallet in the database and exposes its plID. An empty entry keeps the dialog open,
 * and any other way of closing leaves plID at zero.
 */
using System.Linq;
using System.Windows.Forms;
using MSWData;

namespace UIControls.Dialogs {
    /// <summary>radnik skenira ili kuca referencu palete; OK daje plID palete dobavljaca sa tom referencom, ili nove palete</summary>
    public class SkenirajPaletu : Dijalog {
        readonly int priDobID;
        readonly TextBox txt_referenca = new TextBox { Dock = DockStyle.Bottom };

        public SkenirajPaletu(int priDobID) {
            this.priDobID = priDobID;
            Text = "Paleta";
            poruka.Text = "Skenirajte ili unesite referencu palete:";
            Controls.Add(txt_referenca);
            txt_referenca.BringToFront();
            ActiveControl = txt_referenca;
            CancelButton = dugme("Otkaži", DialogResult.Cancel);
            AcceptButton = dugme("OK", DialogResult.OK);
        }

        public int plID { get; private set; }

        protected override void OnFormClosing(FormClosingEventArgs e) {
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK) return;
            string referenca = txt_referenca.Text.Trim();
            if (referenca.Length == 0) {
                e.Cancel = true;
                return;
            }
            plID = Baza.Izmeni(b => {
                Paleta paleta = b.Palete.FirstOrDefault(p => p.dobID == priDobID && p.palletReference == referenca);
                if (paleta == null) {
                    // A new pallet gets an id one above the largest existing plID. With no
                    // pallets, DefaultIfEmpty gives 0, so the first pallet gets 1.
                    paleta = new Paleta { plID = b.Palete.Select(p => p.plID).DefaultIfEmpty().Max() + 1, dobID = priDobID, palletReference = referenca };
                    b.Palete.Add(paleta);
                }
                // Whether found or new, the pallet is marked open again.
                paleta.zatvorena = false;
                return paleta.plID;
            });
        }
    }
}
