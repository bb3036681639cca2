/*
 * Drives the receiving screen PrijemCTL as a worker would. Each test shows it on a form over fresh
 * Prijem data and loads a delivery by typing into its number field. It then scans with typed keys,
 * edits grid cells and clicks buttons and menu items. Results are checked both on screen and in
 * the data file reloaded from disk. Private controls and fields are reached by name through F,
 * Odgovori scopes wrap actions that raise dialogs and collect their messages in Poruke, and
 * printing is checked through the per-printer log read by Podaci.Stampano.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MSWData;
using MSWData.Prijem;
using Telerik.WinControls.UI;
using UIControls.AdvTextBoxes;
using Xunit;

namespace UIControls.Tests {
    /// <summary>ekran prijema kao sto ga radnik koristi: forma, tasteri, grid i meniji</summary>
    public class PrijemTests {
        /// <summary>
        /// Shorthand for Ui.Field, fetching a member of the control by name and type.
        /// </summary>
        static T F<T>(Control c, string ime) { return Ui.Field<T>(c, ime); }

        /// <summary>
        /// Selecting all first makes the typed number replace any earlier one; the Enter at the end
        /// starts the load.
        /// </summary>
        static void Ucitaj(Form form, Control ctl, string broj) {
            var atb = F<AdvTextBox>(ctl, "atb_brIsporuke");
            atb.Focus();
            atb.SelectAll();
            Ui.Pump();
            Ui.Type(form, broj + "\r");
            Ui.Pump();
        }

        /// <summary>
        /// The screen's RadGridView is read through its single DataGridView child.
        /// </summary>
        internal static DataGridView View(Control ctl, string grid) {
            return F<RadGridView>(ctl, grid).Controls.OfType<DataGridView>().Single();
        }

        /// <summary>
        /// Finds a row by the praID of its bound PrijemKomplet, reached through the row's
        /// GridViewRowInfo tag; Single throws unless exactly one row matches. Tests call it again
        /// after each edit instead of keeping an index.
        /// </summary>
        static int Red(DataGridView view, int praID) {
            return view.Rows.Cast<DataGridViewRow>().Single(r => ((PrijemKomplet)((GridViewRowInfo)r.Tag).DataBoundItem).prijemRed.praID == praID).Index;
        }

        /// <summary>
        /// Edits the way a user would: the cell becomes current, the editor opens with its text
        /// selected, the new text is set, and EndEdit commits it through the grid's own validation,
        /// whose row error text the tests then read.
        /// </summary>
        internal static void Izmeni(DataGridView view, int red, string kolona, string vrednost) {
            view.CurrentCell = view.Rows[red].Cells[kolona];
            view.BeginEdit(true);
            view.EditingControl.Text = vrednost;
            view.EndEdit();
            Ui.Pump();
        }

        /// <summary>skenira artikal cija etiketa ne moze da se odstampa i zatvara ekran dok nit stampe javlja gresku</summary>
        internal static void ZatvoriDokEtiketaNeUspeva(Form form, Control ctl) {
            // A plain file is written where the label printer's log folder would be, so the label
            // print cannot be logged.
            File.WriteAllText(Path.Combine(Preferences.dataPath, "EtiketeStampac"), "");
            F<CheckBox>(ctl, "cb_autoDeklaracije").Checked = true;
            using (new Odgovori("OK")) {
                Ui.Type(form, "860001\r");
                // nit stampe je uzela etiketu i javice gresku dok UI nit ceka njen kraj
                while (!F<ConcurrentQueue<DeklaracijaData>>(ctl, "deklprint").IsEmpty) Thread.Sleep(5);
                ctl.Dispose();
                // Pumping keeps messages flowing while the print thread finishes, and its error is
                // answered inside the Odgovori scope.
                Ui.Pump(500);
            }
        }

        /// <summary>
        /// Calls the protected OnMouseUp through reflection with a left click at (5, 5), so the
        /// button reacts as to a real click without moving the mouse.
        /// </summary>
        internal static void Klik(Control dugme) {
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dugme, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            Ui.Pump();
        }

        /// <summary>
        /// A right-button mouse-up on the field must open the context menu. The named item is then
        /// clicked, and the menu is closed if still shown, so the next call starts with it hidden.
        /// </summary>
        internal static void DesniKlikPaStavka(Control polje, RadContextMenu meni, string stavka) {
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(polje, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
            Ui.Pump();
            Assert.True(meni.DropDown.Visible);
            meni.DropDown.Items[stavka].PerformClick();
            if (meni.DropDown.Visible) meni.DropDown.Close();
            Ui.Pump();
        }

        /// <summary>
        /// Reads from the saved file, so assertions check what was stored, not what the grid shows.
        /// </summary>
        static decimal Primljeno(int praID) {
            return Baza.Ucitaj().PrijemiRedovi.Single(r => r.praID == praID).primljeno;
        }

        static void Ekran(Action<Form, PrijemCTL> test) {
            Podaci.Ekran(Podaci.Prijem(), test);
        }

        [Fact]
        public void Broj_isporuke_ucitava_linije_prijemnica_i_dobavljaca() {
            Ekran((form, ctl) => {
                Ucitaj(form, ctl, "ISP-1");
                Assert.Equal(3, View(ctl, "rgv_listaP").Rows.Count);
                Assert.Equal("D-7 - Dobavljač", F<RadTextBoxControl>(ctl, "txt_dobavljac").Text);

                using (var o = new Odgovori("OK")) {
                    // An unknown number yields exactly one message and empties the field.
                    Ucitaj(form, ctl, "XX");
                    Assert.Equal("Ne postoji otvorena prijemnica za isporuku dobavljača broj 'XX'.", o.Poruke.Single());
                }
                Assert.Equal("", F<AdvTextBox>(ctl, "atb_brIsporuke").Text);
            });
        }

        [Fact]
        public void Skeniranje_dodaje_faktorp_stampa_ili_registruje_deklaraciju_i_javlja_greske() {
            Ekran((form, ctl) => {
                using (var o = new Odgovori("OK")) {
                    // Scanning before a delivery is loaded is rejected with a message.
                    Ui.Type(form, "860001\r");
                    Assert.Equal("Pre čekiranja artikala se mora otvoriti neka prijemnica.", o.Poruke.Single());
                }
                Ucitaj(form, ctl, "ISP-1");
                F<CheckBox>(ctl, "cb_autoDeklaracije").Checked = true;
                Ui.Type(form, "860001\r");
                Assert.Equal(2, Primljeno(100));
                Assert.Equal("A-100", F<ArtikalInfo>(ctl, "artikalInfo1").Artikal);
                Assert.Equal("860001", F<RadTextBox>(ctl, "txt_artikal").Text);
                Assert.EndsWith("\t2", Podaci.Stampano("EtiketeStampac").Single());

                F<CheckBox>(ctl, "cb_autoDeklaracije").Checked = false;
                Ui.Type(form, "A-100\r");
                Assert.Equal(4, Primljeno(100));
                Assert.Equal(new[] { 100, 100 }, Baza.Ucitaj().IzdateDeklaracije.Select(d => d.praID));
                Assert.Single(Podaci.Stampano("EtiketeStampac"));

                using (var o = new Odgovori("OK")) {
                    Ui.Type(form, "860003\r");
                    Ui.Type(form, "A-200\r");
                    Ui.Type(form, "A-200\r");
                    // barkod artikla koji nije na prijemnici nije u kesu, pa se cita kao broj artikla
                    Assert.Equal("Očitani artikal  nije na listi za prijem.", o.Poruke[0]);
                    Assert.Contains("se ne može ubaciti veća količina od tražene", o.Poruke[1]);
                    Assert.Equal(2, o.Poruke.Count);
                }
                Assert.Equal(1, Primljeno(101));

                F<CheckBox>(ctl, "cb_autoDeklaracije").Checked = true;
                using (var o = new Odgovori("OK")) {
                    // nit stampe ceka dok se fajl ne pokvari: etiketa se odstampa, a upis izdate deklaracije ne uspeva
                    F<AutoResetEvent>(ctl, "ar").WaitOne();
                    Ui.Type(form, "A-100\r");
                    File.WriteAllText(Baza.Putanja, "<ovo nije baza");
                    F<AutoResetEvent>(ctl, "ar").Set();
                    for (int i = 0; i < 100 && o.Poruke.Count == 0; i++) Ui.Pump(50);
                    Assert.StartsWith("Pojavio se problem prilikom štampe deklaracija.", o.Poruke.Single());
                }
            });
        }

        [Fact]
        public void Izmena_primljene_kolicine_u_gridu_se_cuva_a_pogresna_odbija() {
            Ekran((form, ctl) => {
                Ucitaj(form, ctl, "ISP-1");
                DataGridView view = View(ctl, "rgv_listaP");
                // 3 is within the 4 needed and is saved. 9, -1 and "abc" each leave a row error
                // and keep the saved 3, which still shows formatted with "0.00".
                Izmeni(view, Red(view, 100), "primljeno", "3");
                Assert.Equal(3, Primljeno(100));

                Izmeni(view, Red(view, 100), "primljeno", "9");
                Assert.Equal("Ne može se primiti više nego što je navedeno u prijemnici.", view.Rows[Red(view, 100)].ErrorText);
                Izmeni(view, Red(view, 100), "primljeno", "-1");
                Assert.Equal("Pogrešno je uneti količinu manju od nule.", view.Rows[Red(view, 100)].ErrorText);
                Izmeni(view, Red(view, 100), "primljeno", "abc");
                Assert.Equal("Vrednosti polja nisu adekvatno prevedene u decimalne vrednosti.", view.Rows[Red(view, 100)].ErrorText);
                Assert.Equal(3, Primljeno(100));
                Assert.Equal((3m).ToString("0.00"), view.Rows[Red(view, 100)].Cells["primljeno"].FormattedValue);
            });
        }

        [Fact]
        public void Skeniranje_dok_je_grid_u_fokusu_ne_otvara_editor_celije() {
            Ekran((form, ctl) => {
                Ucitaj(form, ctl, "ISP-1");
                DataGridView view = View(ctl, "rgv_listaP");
                // With the grid focused on the editable cell, the scanned keys must go to scanning
                // rather than open the editor, and the scan still adds 2.
                view.CurrentCell = view.Rows[Red(view, 100)].Cells["primljeno"];
                view.Focus();
                Ui.Type(form, "860001\r");
                Assert.False(view.IsCurrentCellInEditMode);
                Assert.Equal(2, Primljeno(100));
            });
        }

        [Fact]
        public void Enter_skeniranja_ne_pritiska_dugme_menija_u_fokusu() {
            Ekran((form, ctl) => {
                Ucitaj(form, ctl, "ISP-1");
                // The Enter that ends the scan must not press the focused palette button; A-200 is
                // still received.
                F<RadDropDownButton>(ctl, "rdb_palete").Focus();
                Ui.Type(form, "A-200\r");
                Assert.Equal(1, Primljeno(101));
            });
        }

        [Fact]
        public void Dijalog_palete_prima_skeniranu_referencu_i_Enter() {
            Ekran((form, ctl) => {
                Ucitaj(form, ctl, "ISP-1");
                // "PAL-7" followed by Enter is given to the palette dialog, and the new palette is
                // saved with that reference.
                using (new Odgovori("PAL-7\r")) F<RadMenuItem>(ctl, "rmi_zapocniPaletu").PerformClick();
                Assert.Equal("PAL-7", Baza.Ucitaj().Palete.Single().palletReference);
            });
        }

        [Fact]
        public void Akcije_resetuju_kolicine_i_zakljucuju_prijem() {
            Ekran((form, ctl) => {
                Ucitaj(form, ctl, "ISP-1");
                Ui.Type(form, "860001\r");
                using (new Odgovori("Da")) F<RadMenuItem>(ctl, "rmi_Resetuj").PerformClick();
                Assert.Equal(0, Primljeno(100));

                // Answered "Ne", closing changes nothing and the three rows remain; answered "Da",
                // every receipt is closed, the grid empties and the number field clears.
                using (new Odgovori("Ne")) F<RadMenuItem>(ctl, "rmi_zakljuci").PerformClick();
                Assert.Equal(3, View(ctl, "rgv_listaP").Rows.Count);
                using (new Odgovori("Da")) F<RadMenuItem>(ctl, "rmi_zakljuci").PerformClick();
                Assert.True(Baza.Ucitaj().Prijemi.All(p => p.zakljucen));
                Assert.Equal(0, View(ctl, "rgv_listaP").Rows.Count);
                Assert.Equal("", F<AdvTextBox>(ctl, "atb_brIsporuke").Text);
            });
        }

        [Fact]
        public void Neslaganja_se_cuvaju_kao_PDF_stampaju_i_salju_na_share() {
            Ekran((form, ctl) => {
                Ucitaj(form, ctl, "ISP-1");
                Ui.Type(form, "860001\r");
                Klik(F<RadButton>(ctl, "btn_neslaganja"));
                // The report is named "LSN", the delivery number and the current date in
                // yyyy-MM-dd. The PDF is saved in the data folder, copied to share and printed
                // once.
                string ime = "LSN ISP-1 " + DateTime.Now.ToString("yyyy-MM-dd") + ".pdf";
                Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(Preferences.dataPath, ime)).Substring(0, 4));
                Assert.True(File.Exists(Path.Combine(Preferences.dataPath, "share", ime)));
                Assert.EndsWith(ime + "\t1", Podaci.Stampano("DokumentStampac").Single());
            });
        }

        [Fact]
        public void Ocitane_etikete_i_palete_idu_hostu_a_skeniranje_na_otvorenu_paletu() {
            Ekran((form, ctl) => {
                bool etikete = false;
                // Starts at -1, so a raised event carrying the new plID can be told apart from no
                // event at all.
                int? paleta = -1;
                ctl.prikaziEtikete += (s, e) => etikete = true;
                ctl.prikaziPaletu += (s, p) => paleta = p;
                Ucitaj(form, ctl, "ISP-1");
                Klik(F<RadButton>(ctl, "btn_ocitane"));
                Assert.True(etikete);

                using (new Odgovori("OK:PAL-1")) F<RadMenuItem>(ctl, "rmi_zapocniPaletu").PerformClick();
                Paleta nova = Baza.Ucitaj().Palete.Single();
                Assert.Equal(7, nova.dobID);
                Assert.Equal("PAL-1", F<ArtikalInfo>(ctl, "artikalInfo1").BrojPalete);
                Ui.Type(form, "860001\r");
                Assert.Equal(2, Baza.Ucitaj().PaleteStavke.Single(s => s.plID == nova.plID && s.praID == 100).kolicina);

                // Showing passes the open palette's plID to the host; finishing closes it in the
                // file and clears the palette number on screen.
                F<RadMenuItem>(ctl, "rmi_prikaziPaletu").PerformClick();
                Assert.Equal(nova.plID, paleta);
                F<RadMenuItem>(ctl, "rmi_zavrsiPaletu").PerformClick();
                Assert.True(Baza.Ucitaj().Palete.Single().zatvorena);
                Assert.Equal("", F<ArtikalInfo>(ctl, "artikalInfo1").BrojPalete);
            });
        }

        [Fact]
        public void Zatvaranje_ekrana_zaustavlja_stampu_etiketa() {
            // Disposing a screen that was never shown or loaded runs first and must not fail.
            Ui.Run(() => new PrijemCTL().Dispose());
            Ekran((form, ctl) => {
                Ucitaj(form, ctl, "ISP-1");
                // The print thread is taken before closing, since the helper disposes the control.
                Thread nit = F<Thread>(ctl, "printingThread");
                ZatvoriDokEtiketaNeUspeva(form, ctl);
                // Closing must stop the thread even while it is reporting a failed label.
                Assert.False(nit.IsAlive);
            });
        }

        [Fact]
        public void Meni_polja_ocitanog_koda_lepi_kopira_i_brise() {
            Ekran((form, ctl) => {
                var txt = F<RadTextBox>(ctl, "txt_artikal");
                var meni = F<RadContextMenu>(ctl, "rcm_ArtikalTXT");
                // Each item is reached through a right click on the field: paste takes the
                // clipboard text, copy replaces the clipboard's "x" with the field text, and
                // delete empties the field.
                Clipboard.SetText("860002");
                DesniKlikPaStavka(txt, meni, "rmi_Nalepi");
                Assert.Equal("860002", txt.Text);
                Clipboard.SetText("x");
                DesniKlikPaStavka(txt, meni, "rmi_Kopiraj");
                Assert.Equal("860002", Clipboard.GetText());
                DesniKlikPaStavka(txt, meni, "rmi_brisi");
                Assert.Equal("", txt.Text);
            });
        }
    }
}
