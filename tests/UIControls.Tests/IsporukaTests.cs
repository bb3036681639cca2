/*
 * Drives the isporuka screen IsporukaCTL inside a form the way a worker does: it types order
 * numbers, scans codes and baskets, edits grid cells and clicks menu items. Ekran gives each test
 * a form and control over fresh Podaci.Isporuka data, Ucitaj loads orders through the token box,
 * and Ui.Type sends keystrokes to the form. Private fields are reached by name through F, so
 * renaming a field of the control breaks these tests. Results are checked on the grid, in the file
 * through Baza.Ucitaj, in the print logs through Podaci.Stampano, and in message boxes. An
 * Odgovori scope answers those boxes in order, and its Poruke holds the texts that were shown.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MSWData;
using MSWData.Porudzbine;
using Telerik.WinControls.UI;
using UIControls.AdvTextBoxes;
using UIControls.MojeKorpe;
using UIControls.MojiDokumenti;
using Xunit;

namespace UIControls.Tests {
    /// <summary>ekran isporuke kao sto ga radnik koristi</summary>
    public class IsporukaTests {
        /// <summary>
        /// Reads the field named ime of control c through Ui.Field. The name must match the field
        /// of IsporukaCTL exactly.
        /// </summary>
        static T F<T>(Control c, string ime) { return Ui.Field<T>(c, ime); }

        /// <summary>
        /// Focuses the TextBox inside the TokenTextBox ttxt_filterBroja and selects all its text,
        /// so the typed numbers replace the old filter instead of adding to it. Pump lets focus
        /// settle before typing, and the trailing "\r" submits the numbers. Several orders are
        /// separated by "|", as in "POR-20|POR-21".
        /// </summary>
        static void Ucitaj(Form form, Control ctl, string brojevi) {
            TextBox unos = F<TokenTextBox>(ctl, "ttxt_filterBroja").Controls.OfType<TextBox>().Single();
            unos.Focus();
            unos.SelectAll();
            Ui.Pump();
            Ui.Type(form, brojevi + "\r");
            Ui.Pump();
        }

        /// <summary>
        /// Looks up the grid index of the row bound to line paID by unwrapping the GridViewRowInfo
        /// kept in each row's Tag. Single throws if the line is shown twice or not at all. The
        /// index is looked up again for each use because filtering and editing can reorder rows.
        /// </summary>
        static int Red(DataGridView view, int paID) {
            return view.Rows.Cast<DataGridViewRow>().Single(r => ((LinijaPorudzbineKomplet)((GridViewRowInfo)r.Tag).DataBoundItem).porudzbinaRed.paID == paID).Index;
        }

        /// <summary>
        /// Reads the line fresh from the file, so assertions check what was saved rather than what
        /// the grid shows.
        /// </summary>
        static PorudzbinaRed Linija(int paID) {
            return Baza.Ucitaj().PorudzbineRedovi.Single(r => r.paID == paID);
        }

        /// <summary>
        /// Gives outkol, the quantity taken out of basket kpID for line paID, as saved in the file.
        /// </summary>
        static decimal Izvadjeno(short kpID, int paID) {
            return Baza.Ucitaj().Korpe.Single(k => k.kpID == kpID && k.paID == paID).outkol;
        }

        static void Ekran(Action<Form, IsporukaCTL> test) {
            Podaci.Ekran(Podaci.Isporuka(), test);
        }

        [Fact]
        public void Brojevi_porudzbina_ucitavaju_linije_a_tokeni_se_boje() {
            Ekran((form, ctl) => {
                // The lower-case number still loads the three lines of POR-20. The tokens are
                // colored in the order typed: light green for the order that was found, light
                // coral for the unknown XX.
                Ucitaj(form, ctl, "por-20|XX");
                Assert.Equal(3, PrijemTests.View(ctl, "radGridView1").Rows.Count);
                var tokeni = F<TokenTextBox>(ctl, "ttxt_filterBroja").Controls.OfType<FlowLayoutPanel>().Single().Controls.Cast<Label>();
                Assert.Equal(new[] { Color.LightGreen, Color.LightCoral }, tokeni.Select(l => l.BackColor));
            });
        }

        [Fact]
        public void Skeniranje_odvaja_faktorp_stampa_deklaraciju_i_javlja_greske() {
            Ekran((form, ctl) => {
                Ucitaj(form, ctl, "POR-20");
                F<CheckBox>(ctl, "cb_autoDeklaracije").Checked = true;
                Ui.Type(form, "860001\r");
                Assert.Equal(2, Linija(200).odvojeno);
                Assert.Equal("A-100", F<ArtikalInfo>(ctl, "artikalInfo1").Artikal);
                Assert.EndsWith("\t2", Podaci.Stampano("EtiketeStampac").Single());

                using (var o = new Odgovori("OK")) {
                    Ui.Type(form, "860003\r860003\r");
                    Ui.Type(form, "A-400\r");
                    Assert.Equal("Za očitani artikal A-300 - Podloška se ne može odvojiti veća količina od potrebne.", o.Poruke[0]);
                    Assert.Equal("Kupci nisu poručili očitani artikal .", o.Poruke[1]);
                }
                Assert.Equal(1, Linija(202).odvojeno);
            });
        }

        [Fact]
        public void Korpa_filtrira_grid_daje_artikle_i_zatvara_se_ili_razvezuje() {
            Ekran((form, ctl) => {
                Ucitaj(form, ctl, "POR-20|POR-21");
                DataGridView view = PrijemTests.View(ctl, "radGridView1");
                Ui.Type(form, "K001\r");
                Assert.Equal(new[] { 200, 201 }, view.Rows.Cast<DataGridViewRow>().Select(r => ((LinijaPorudzbineKomplet)((GridViewRowInfo)r.Tag).DataBoundItem).porudzbinaRed.paID).OrderBy(p => p));
                Assert.True(view.Columns["uKorpi_col"].Visible);
                Assert.Equal((4m).ToString("0.00"), view.Rows[Red(view, 200)].Cells["uKorpi_col"].FormattedValue);

                Ui.Type(form, "860001\r");
                Assert.Equal(2, Izvadjeno(1, 200));
                Assert.Equal((2m).ToString("0.00"), view.Rows[Red(view, 200)].Cells["uKorpi_col"].FormattedValue);
                // Three refusals, in this order. A-300 is not in basket K001. A-200 scanned twice
                // goes past what the basket holds for it. K002 cannot be scanned while K001 is
                // active.
                using (var o = new Odgovori("OK")) {
                    Ui.Type(form, "A-300\r");
                    Ui.Type(form, "A-200\rA-200\r");
                    Ui.Type(form, "K002\r");
                    Assert.Equal("Artikal  nije u ovoj korpi. Možete ga čekirati samo nakon zatvaranja korpe.", o.Poruke[0]);
                    Assert.Equal("U trenutno aktivnoj korpi više ne bi trebalo da ima artikla . Proverite odakle ste ga uzeli.", o.Poruke[1]);
                    Assert.Equal("Korpa K002, nije trenutno u obradi.\n\rAktivna je korpa K001.", o.Poruke[2]);
                }
                // K001 is scanned again while it still holds items, so the dialog asks what to do.
                // Answering Ne closes the basket: the grid goes back to all 4 lines and the basket
                // column is hidden.
                using (var o = new Odgovori("Ne")) {
                    Ui.Type(form, "K001\r");
                    Assert.Contains("Korpa K001 nije prazna.", o.Poruke.Single());
                }
                Assert.Equal(4, view.Rows.Count);
                Assert.False(view.Columns["uKorpi_col"].Visible);
                // K003 belongs to none of the loaded orders.
                using (var o = new Odgovori("OK")) {
                    Ui.Type(form, "K003\r");
                    Assert.StartsWith("Korpa ne pripada aktivnim porudžbinama.", o.Poruke.Single());
                }

                // ponovno ucitavanje porudzbina gasi aktivnu korpu; druga korpa filtrira svoje linije
                Ui.Type(form, "K002\r");
                // Reloading the orders in another order must leave a state where K001 filters its
                // two lines again.
                Ucitaj(form, ctl, "POR-21|POR-20");
                using (new Odgovori("OK")) Ui.Type(form, "K001\r");
                Assert.Equal(new[] { 200, 201 }, view.Rows.Cast<DataGridViewRow>().Select(r => ((LinijaPorudzbineKomplet)((GridViewRowInfo)r.Tag).DataBoundItem).porudzbinaRed.paID).OrderBy(p => p));
                // Answering Da to unlink the basket marks every basket line of basket 1 inactive
                // in the file, and the grid shows all 4 lines again.
                using (new Odgovori("Da")) F<RadMenuItem>(ctl, "mi_razveziKorpu").PerformClick();
                Assert.True(Baza.Ucitaj().Korpe.Where(k => k.kpID == 1).All(k => !k.aktivna));
                Assert.Equal(4, view.Rows.Count);
            });
        }

        [Fact]
        public void Izmena_odvojene_kolicine_se_cuva_i_belezi_u_dnevnik() {
            Ekran((form, ctl) => {
                Ucitaj(form, ctl, "POR-20");
                DataGridView view = PrijemTests.View(ctl, "radGridView1");
                PrijemTests.Izmeni(view, Red(view, 201), "odvojeno", "1");
                Assert.Equal(1, Linija(201).odvojeno);
                DnevnikStavka stavka = Baza.Ucitaj().Dnevnik.Single();
                Assert.Equal(new object[] { 500, 201, 1m, 1m }, new object[] { stavka.dokLogID, stavka.paID, stavka.odvojeno, stavka.diff });

                // The three bad inputs each set the row's ErrorText and leave the saved value at
                // 1. The value 5 is more than the order needs, -1 is below zero, and "abc" is not
                // a number.
                PrijemTests.Izmeni(view, Red(view, 201), "odvojeno", "5");
                Assert.Equal("Ne može se odvojiti više nego što je predviđeno porudžbinom.", view.Rows[Red(view, 201)].ErrorText);
                PrijemTests.Izmeni(view, Red(view, 201), "odvojeno", "-1");
                Assert.Equal("Pogrešno je uneti količinu manju od nule.", view.Rows[Red(view, 201)].ErrorText);
                PrijemTests.Izmeni(view, Red(view, 201), "odvojeno", "abc");
                Assert.Equal("Vrednosti polja nisu adekvatno prevedene u decimalne vrednosti.", view.Rows[Red(view, 201)].ErrorText);
                Assert.Equal(1, Linija(201).odvojeno);

                Ui.Type(form, "K001\r");
                PrijemTests.Izmeni(view, Red(view, 200), "odvojeno", "3");
                Assert.Equal(3, Linija(200).odvojeno);
                Assert.Equal(3, Izvadjeno(1, 200));
                Assert.Equal(1, Baza.Ucitaj().Dnevnik.Count(d => d.kpID == 1 && d.paID == 200 && d.diff == 3));
            });
        }

        [Fact]
        public void Posle_izmene_Enterom_fokus_je_u_polju_artikla_a_ekran_otkljucan() {
            Ekran((form, ctl) => {
                Ucitaj(form, ctl, "POR-20");
                DataGridView view = PrijemTests.View(ctl, "radGridView1");
                // The edit starts from the keyboard and is committed with Enter. Afterwards the
                // next scan must be able to go straight into txt_artikal, the checkbox must be
                // enabled again, and the token box must not hold the keys.
                view.CurrentCell = view.Rows[Red(view, 201)].Cells["odvojeno"];
                view.BeginEdit(true);
                Ui.Type(form, "1\r");
                Ui.Pump();
                Assert.Equal(1, Linija(201).odvojeno);
                Assert.True(F<RadTextBox>(ctl, "txt_artikal").ContainsFocus);
                Assert.True(F<CheckBox>(ctl, "cb_autoDeklaracije").Enabled);
                Assert.False(F<TokenTextBox>(ctl, "ttxt_filterBroja").captured);
            });
        }

        [Fact]
        public void Stampa_lista_pravi_PDF_stampa_ga_i_salje_na_share() {
            Ekran((form, ctl) => {
                Ucitaj(form, ctl, "POR-20");
                Ui.Type(form, "860001\r");
                // Today's date goes into every list file name, so the expected names are built at
                // run time from the same parts.
                string datum = " POR-20 " + DateTime.Now.ToString("yyyy-MM-dd") + ".pdf";
                F<RadMenuItem>(ctl, "mi_listap").PerformClick();
                F<RadMenuItem>(ctl, "mi_listaodv").PerformClick();
                F<RadMenuItem>(ctl, "mi_listaNEodv").PerformClick();
                foreach (string ime in new[] { "LZP" + datum, "LOA " + datum, "LNA " + datum }) {
                    Assert.True(File.Exists(Path.Combine(Preferences.dataPath, ime)), ime);
                    Assert.True(File.Exists(Path.Combine(Preferences.dataPath, "share", ime)), ime);
                }
                Assert.Equal(3, Podaci.Stampano("DokumentStampac").Length);
                Assert.Equal(2, Linija(200).odstampano);

                // The printing stub creates a folder under the printer's name, and that fails once
                // a plain file has taken the name. Printing the packing list then shows an error.
                // Confirming the list, answered Da and then OK, also fails and leaves POR-20 open.
                // Loading POR-21 still works afterwards.
                string stampac = Path.Combine(Preferences.dataPath, "DokumentStampac");
                Directory.Delete(stampac, true);
                File.WriteAllText(stampac, "");
                Ui.Type(form, "860001\r");
                using (var o = new Odgovori("OK")) {
                    F<RadMenuItem>(ctl, "mi_listap").PerformClick();
                    Assert.StartsWith("Pojavio se problem prilikom štampe liste 'LZP POR-20.pdf'.", o.Poruke.Single());
                }
                using (var o = new Odgovori("Da", "OK")) {
                    F<RadMenuItem>(ctl, "mi_potvrdi").PerformClick();
                    Assert.StartsWith("Došlo je do problema prilikom potvrđivanja liste.", o.Poruke.Last());
                }
                Assert.False(Baza.Ucitaj().Porudzbine.Single(p => p.pID == 20).zakljucena);
                Ucitaj(form, ctl, "POR-21");
                Assert.Single(PrijemTests.View(ctl, "radGridView1").Rows);
            });
        }

        [Fact]
        public void Funkcije_resetuju_potvrdjuju_porudzbine_i_osvezavaju_pikove() {
            Ekran((form, ctl) => {
                Ucitaj(form, ctl, "POR-20|POR-21");
                DataGridView view = PrijemTests.View(ctl, "radGridView1");
                Ui.Type(form, "860001\r");
                using (new Odgovori("Da")) F<RadMenuItem>(ctl, "mi_reset").PerformClick();
                Assert.Equal(0, Linija(200).odvojeno);

                Ui.Type(form, "860001\r");
                using (new Odgovori("Da", "Ne")) F<RadMenuItem>(ctl, "mi_potvrdi").PerformClick();
                Assert.True(Baza.Ucitaj().Porudzbine.Single(p => p.pID == 20).zakljucena);
                Assert.False(Baza.Ucitaj().Porudzbine.Single(p => p.pID == 21).zakljucena);
                string datum = " POR-20 " + DateTime.Now.ToString("yyyy-MM-dd") + ".pdf";
                Assert.True(File.Exists(Path.Combine(Preferences.dataPath, "LNA F" + datum)));
                Assert.EndsWith("LOA F" + datum + "\t1", Podaci.Stampano("DokumentStampac").Single());
                Assert.Equal(new[] { 210 }, view.Rows.Cast<DataGridViewRow>().Select(r => ((LinijaPorudzbineKomplet)((GridViewRowInfo)r.Tag).DataBoundItem).porudzbinaRed.paID));

                // A pick added in the file shows after the menu refresh. When it is raised to 2
                // with no click, it shows after pumping for 1500 ms, which covers the timed
                // refresh.
                Baza.Izmeni(b => { b.Pikovi.Add(new Pik { paID = 210, kolicina = 1 }); return true; });
                F<RadMenuItem>(ctl, "rmi_updatePikirano").PerformClick();
                Assert.Equal((1m).ToString("0.00"), view.Rows[0].Cells["pikirano"].FormattedValue);
                Baza.Izmeni(b => b.Pikovi.Single(p => p.paID == 210).kolicina = 2);
                Ui.Pump(1500);
                Assert.Equal((2m).ToString("0.00"), view.Rows[0].Cells["pikirano"].FormattedValue);
            });
        }

        [Fact]
        public void Zatvaranje_ekrana_zaustavlja_stampu_etiketa() {
            // A screen created and disposed without ever being shown must not throw. The second
            // part hands the shown screen to the shared check in PrijemTests for closing while
            // label printing fails.
            Ui.Run(() => new IsporukaCTL().Dispose());
            Ekran((form, ctl) => {
                Ucitaj(form, ctl, "POR-20");
                PrijemTests.ZatvoriDokEtiketaNeUspeva(form, ctl);
            });
        }

        [Fact]
        public void Paneli_iskacu_sa_listama_a_meni_polja_lepi_kopira_i_brise() {
            Ekran((form, ctl) => {
                Ucitaj(form, ctl, "POR-20");
                var moPo = F<MoPoPanel>(ctl, "moPoPanel1");
                var moKo = F<MoKoPanel>(ctl, "moKoPanel1");
                // Each panel's button pops its list over the screen. The order panel lists POR-20
                // and POR-21, and the basket panel shows K001 with 5. Commas are replaced by
                // periods so the check does not depend on the culture's decimal separator.
                moPo.Controls.OfType<Button>().Single().PerformClick();
                moKo.Controls.OfType<Button>().Single().PerformClick();
                Ui.Pump();
                Assert.True(moPo.popped && moPo.Panel.Visible && moKo.Panel.Visible);
                Assert.Equal(new[] { "POR-20", "POR-21" }, moPo.Panel.Controls.OfType<ListBox>().Single().Items.Cast<string>());
                Assert.Equal(new[] { "K001: 5.00" }, moKo.Panel.Controls.OfType<ListBox>().Single().Items.Cast<string>().Select(s => s.Replace(',', '.')));

                var txt = F<RadTextBox>(ctl, "txt_artikal");
                var meni = F<RadContextMenu>(ctl, "rcm_ArtikalTXT");
                // The field's right-click menu is exercised item by item. Nalepi pastes the
                // clipboard text. Kopiraj replaces the "x" put there beforehand, which proves that
                // it really copied. brisi empties the field.
                Clipboard.SetText("860002");
                PrijemTests.DesniKlikPaStavka(txt, meni, "rmi_Nalepi");
                Assert.Equal("860002", txt.Text);
                Clipboard.SetText("x");
                PrijemTests.DesniKlikPaStavka(txt, meni, "rmi_Kopiraj");
                Assert.Equal("860002", Clipboard.GetText());
                PrijemTests.DesniKlikPaStavka(txt, meni, "rmi_brisi");
                Assert.Equal("", txt.Text);
            });
        }
    }
}
