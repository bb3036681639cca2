/*
 * Tests for three small input controls, each shown in a form through Ui.Run and Ui.Show.
 * AdvTextBox and TokenTextBox are driven by focus changes and keys typed with Ui.Type, while the
 * KorpaKolicinaColumn cell is checked through its formatted value. The text-box tests follow
 * capture and release signals alongside the captured and changed flags, so the order of focus,
 * typing, Enter and Escape in each test matters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SELVAROData;
using Telerik.WinControls.UI;
using UIControls.AdvTextBoxes;
using UIControls.CustomColumns;
using Xunit;

namespace UIControls.Tests {
    public class MaleKontroleTests {
        [Fact]
        public void AdvTextBox_hvata_fokus_pusta_na_Enter_i_vraca_tekst_na_Escape() {
            Ui.Run(() => {
                var panel = new Panel();
                var prvi = new Button();
                // The first typed "7" replaces the initial "100", so after the first Enter the
                // text is "7", not "1007".
                var atb = new AdvTextBox { Dock = DockStyle.Bottom, Text = "100" };
                panel.Controls.Add(prvi);
                panel.Controls.Add(atb);
                using (Form form = Ui.Show(panel)) {
                   var signali = new List<string>();
                    atb.CaptureSignal += (s, e) => signali.Add("capture");
                    // The release entry records changed as it stands when the signal fires, which
                    // is how an Enter release ("release True") is told apart from an Escape
                    // release ("release False").
                    atb.ReleaseSignal += (s, e) => signali.Add("release " + atb.changed);

                    atb.Focus();
                    Ui.Pump();
                    Assert.True(atb.captured);
                    Ui.Type(form, "7\r");
                    Assert.False(atb.captured);
                    Assert.Equal(new[] { "capture", "release True" }, signali);
                    Assert.Equal("7", atb.Text);
                    // polje je i dalje u fokusu: kucanje ga ponovo hvata, Escape vraca tekst
                    Ui.Type(form, "8");
                    Assert.True(atb.captured);
                    // Escape restores the text accepted at the last Enter, "7", and discards the
                    // typed "8".
                    Ui.Type(form, "\x1b");
                    Assert.Equal("7", atb.Text);

                    // Moving focus away and back starts a fresh capture; typing "9" marks changed,
                    // yet Escape still returns to "7", clears captured and reports the release
                    // with changed False.
                    prvi.Focus();
                    atb.Focus();
                    Ui.Type(form, "9");
                    Assert.True(atb.changed);
                    Ui.Type(form, "\x1b");
                    Assert.Equal("7", atb.Text);
                    Assert.False(atb.captured);
                    Assert.Equal("release False", signali.Last());
                }
            });
        }

        /// <summary>
        /// Returns the background colors of the token labels in order; Single requires exactly one
        /// FlowLayoutPanel inside the box, and Cast fails if that panel holds anything other than
        /// Labels.
        /// </summary>
        static Color[] boje(TokenTextBox ttb) {
            return ttb.Controls.OfType<FlowLayoutPanel>().Single().Controls.Cast<Label>().Select(l => l.BackColor).ToArray();
        }

        [Fact]
        public void TokenTextBox_boji_tokene_i_zatvara_poslednji_delimiterom() {
            Ui.Run(() => {
                var panel = new Panel();
                var drugi = new Button { Dock = DockStyle.Top };
                var ttb = new TokenTextBox { Delimiter = '|', Dock = DockStyle.Fill };
                panel.Controls.Add(ttb);
                panel.Controls.Add(drugi);
                using (Form form = Ui.Show(panel)) {
                    int pusteno = 0;
                    ttb.ReleaseSignal += (s, e) => pusteno++;
                    ttb.Focus();
                    Ui.Pump();
                    Assert.True(ttb.captured);
                    // Enter appends the closing delimiter, giving four items with a trailing empty
                    // one, yet only the three real tokens get a label, all LightGray before
                    // validation.
                    ttb.Text = "P-1|p-2|P-3";
                    Ui.Type(form, "\r");
                    Assert.Equal(1, pusteno);
                    Assert.Equal("P-1|p-2|P-3|", ttb.Text);
                    Assert.Equal(new[] { "P-1", "p-2", "P-3", "" }, ttb.stringItems);
                    Assert.Equal(new[] { Color.LightGray, Color.LightGray, Color.LightGray }, boje(ttb));

                    // Validation matches tokens regardless of case: "p-1" turns the first token
                    // "P-1" green and "P-2" turns "p-2" coral, while the third stays gray.
                    ttb.validateBlock("p-1", true, null);
                    ttb.validateBlock("P-2", false, null);
                    Assert.Equal(new[] { Color.LightGreen, Color.LightCoral, Color.LightGray }, boje(ttb));

                    // Typing recaptures the box; Escape restores the text accepted at the last
                    // release and fires a second release.
                    Ui.Type(form, "x");
                    Assert.True(ttb.captured);
                    Ui.Type(form, "\x1b");
                    Assert.Equal("P-1|p-2|P-3|", ttb.Text);
                    Assert.Equal(2, pusteno);
                }
                // Leading and doubled delimiters are dropped and a closing one is added, so
                // "|A||B" becomes "A|B|".
                Assert.Equal("A|B|", new TokenTextBox().sanitizeDelimiters("|A||B"));
            });
        }

        /// <summary>
        /// Row type bound to the grid; the column finds its list through the property name
        /// "PZKorpe".
        /// </summary>
        public class Linija {
            public List<PorudzbineZadaciLinijeKorpe> PZKorpe { get; set; }
        }

        [Fact]
        public void KorpaKolicinaCell_prikazuje_stanje_izabrane_korpe() {
            Ui.Run(() => {
                var grid = new RadGridView();
                var kolona = new KorpaKolicinaColumn("PZKorpe") { Name = "uKorpi_col", FormatString = "0.00" };
                grid.MasterTemplate.Columns.Add(kolona);
                grid.DataSource = new List<Linija> {
                    new Linija { PZKorpe = new List<PorudzbineZadaciLinijeKorpe> {
                        new PorudzbineZadaciLinijeKorpe { kpID = 1, inkol = 5, outkol = 2 },
                        new PorudzbineZadaciLinijeKorpe { kpID = 2, inkol = 9, outkol = 0 } } }
                };
                using (Form form = Ui.Show(grid)) {
                    // The grid's values are read through its single DataGridView child.
                    DataGridView view = grid.Controls.OfType<DataGridView>().Single();
                    // Before korpaID is set the cell is empty; with korpaID 1 it shows inkol minus
                    // outkol of the kpID 1 entry, 5 - 2 = 3, formatted with "0.00" in the current
                    // culture, and the kpID 2 entry is ignored.
                    Assert.Equal("", view.Rows[0].Cells[0].FormattedValue);
                    kolona.korpaID = 1;
                    Assert.Equal((3m).ToString("0.00"), view.Rows[0].Cells[0].FormattedValue);
                }
            });
        }
    }
}
