/*
 * Shows the last scanned item as six caption and value label pairs in a grid of two rows and six
 * columns, with each caption in an even column and its value to the right. The setters write
 * straight into the labels. Decimal values are formatted with up to two decimals, and a null shows
 * as empty.
 */
using System.Drawing;
using System.Windows.Forms;

namespace UIControls {
    /// <summary>poslednji ocitani artikal: barkod, artikal, opis, faktor, kolicina i paleta u obradi</summary>
    public class ArtikalInfo : UserControl {
        readonly Label lbl_barkod = new Label(), lbl_artikal = new Label(), lbl_opis = new Label();
        readonly Label lbl_faktor = new Label(), lbl_kolicina = new Label(), lbl_paleta = new Label();

        public ArtikalInfo() {
            var tabela = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 6, RowCount = 2 };
            dodaj(tabela, "Barkod:", lbl_barkod, 0, 0);
            dodaj(tabela, "Artikal:", lbl_artikal, 2, 0);
            dodaj(tabela, "Paleta:", lbl_paleta, 4, 0);
            dodaj(tabela, "Opis:", lbl_opis, 0, 1);
            dodaj(tabela, "Faktor:", lbl_faktor, 2, 1);
            dodaj(tabela, "Količina:", lbl_kolicina, 4, 1);
            lbl_artikal.Font = new Font(Font, FontStyle.Bold);
            Controls.Add(tabela);
        }

        static void dodaj(TableLayoutPanel tabela, string naziv, Label vrednost, int kolona, int red) {
            vrednost.AutoSize = true;
            tabela.Controls.Add(new Label { Text = naziv, AutoSize = true }, kolona, red);
            // The value label goes one column right of its caption, on the same row.
            tabela.Controls.Add(vrednost, kolona + 1, red);
        }

        public bool autoFade { get; set; }

        public string Barkod { set { lbl_barkod.Text = value; } }
        public string Artikal { get { return lbl_artikal.Text; } set { lbl_artikal.Text = value; } }
        public string Opis { set { lbl_opis.Text = value; } }
        public string BrojPalete { get { return lbl_paleta.Text; } set { lbl_paleta.Text = value; } }
        /// <summary>
        /// For example, 2.5 shows as 2.5 and 3 shows as 3, because the format 0.## drops trailing
        /// zeros.
        /// </summary>
        public decimal? Faktor { set { lbl_faktor.Text = value?.ToString("0.##"); } }
        public decimal? Kolicina { set { lbl_kolicina.Text = value?.ToString("0.##"); } }

        /// <summary>
        /// Setting null on every property leaves each label showing empty text.
        /// </summary>
        public void Clear() {
            Barkod = Artikal = Opis = BrojPalete = null;
            Faktor = Kolicina = null;
        }
    }
}
