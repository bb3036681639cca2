/*
 * Tests receiving rules without a screen, calling AktivniPrijemi, FileUtils, BarCodeProcessor and
 * ExceptionProcessing directly. The constructor gives each test its own folder with the Prijem
 * data, and most checks read the saved file back through Baza.Ucitaj to confirm what an action
 * stored.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using BasicUtils.ExceptionProcessing;
using MSWComponents;
using MSWComponents.CrossRefProc;
using MSWData;
using MSWData.CrossReference;
using MSWData.FileIO;
using MSWData.Prijem;
using MSWData.Retdata;
using Xunit;
using static MSWData.Retdata.Rezultat;

namespace UIControls.Tests {
    /// <summary>pravila prijema ispod ekrana: raspodela po linijama, palete, zakljucivanje, imena fajlova, barkod procesor</summary>
    public class PrijemPravilaTests {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from a fresh folder and
        /// unchanged data.
        /// </summary>
        public PrijemPravilaTests() {
            Podaci.NoviFolder();
            Podaci.Upisi(Podaci.Prijem());
        }

        [Fact]
        public void Ubacivanje_puni_linije_redom_i_ne_prelazi_potrebno() {
            var ap = new AktivniPrijemi();
            // Inserting before any receipt is loaded reports NemaDokumenta; the delivery number is
            // then matched despite surrounding spaces and lower case.
            Assert.Equal(statusiRezultata.NemaDokumenta, ap.ubaciArtikal(1).status);
            Assert.Equal(new[] { "PR-10", "PR-11" }, ap.loadOrders(" isp-1 "));

            // drugi program koji cita fajl dok se on cuva uvek ga nalazi
            bool gotovo = false, nestao = false;
            // Background reader that keeps checking that the data file exists while the next three
            // inserts save it; nestao becomes true if any check misses the file.
            var citac = new Thread(() => { while (!Volatile.Read(ref gotovo)) nestao |= !File.Exists(Baza.Putanja); });
            citac.Start();
            Assert.Equal(new[] { 100, 100, 110 }, Enumerable.Range(0, 3).Select(i => ((PrijemKomplet)ap.ubaciArtikal(1).entity).prijemRed.praID));
            Volatile.Write(ref gotovo, true);
            citac.Join();
            Assert.False(nestao);
            Rezultat preko = ap.ubaciArtikal(1);
            Assert.Equal(statusiRezultata.PremasujeKolicinu, preko.status);
            Assert.Equal(new[] { 4m, 2m }, Baza.Ucitaj().PrijemiRedovi.Where(r => r.artID == 1).Select(r => r.primljeno));
            // A-300 exists as an article but is on neither receipt, so it gets the same
            // NemaArtikla status as an unknown number.
            Assert.Equal(statusiRezultata.NemaArtikla, ap.ubaciArtikalByArtNo("A-300").status);
            Assert.Equal(statusiRezultata.NemaArtikla, ap.ubaciArtikalByArtNo("nepostojeci").status);

            var nedostaje = ap.listaNedostajucih();
            Assert.Equal("A-200", nedostaje.Single().artikal);
        }

        [Fact]
        public void Smanjenje_ne_sme_da_skine_sa_palete_vise_nego_sto_je_na_njoj() {
            // The palette belongs to supplier 7, the supplier of the loaded receipts.
            Baza.Izmeni(b => { b.Palete.Add(new Paleta { plID = 5, dobID = 7, palletReference = "P5" }); return true; });
            var ap = new AktivniPrijemi();
            ap.loadOrders("ISP-1");
            PrijemKomplet prk = ap.getAllLines().First(l => l.prijemRed.praID == 100);
            // The first 3 go in before a palette is loaded, so only the later 1 lands on palette
            // 5. Removing 2 is refused although the line holds 4, because the palette holds only
            // 1. Removing 1 leaves the line at 3 and the palette at 0.
            Assert.Equal(statusiRezultata.Okej, ap.azurirajArtikal(prk, 3).status);
            ap.ucitajPaletu(5);
            Assert.Equal(statusiRezultata.Okej, ap.azurirajArtikal(prk, 1).status);
            Rezultat rez = ap.azurirajArtikal(prk, -2);
            Assert.Equal(statusiRezultata.NedovoljnaKolicinaPalete, rez.status);
            Assert.Equal(statusiRezultata.Okej, ap.azurirajArtikal(prk, -1).status);
            Assert.Equal(3, Baza.Ucitaj().PrijemiRedovi.Single(r => r.praID == 100).primljeno);
            Assert.Equal(0, Baza.Ucitaj().PaleteStavke.Single().kolicina);

            // With the data file unreadable, the update reports Transaction instead of throwing.
            File.WriteAllText(Baza.Putanja, "<ovo nije baza");
            Assert.Equal(statusiRezultata.Transaction, ap.azurirajArtikal(prk, 1).status);
        }

        [Fact]
        public void Zakljucene_prijemnice_se_vise_ne_ucitavaju() {
            var ap = new AktivniPrijemi();
            ap.loadOrders("ISP-1");
            ap.zakljuciListe();
            ap.closeOrders();
            Assert.Empty(ap.getAllLines());
            // Assert.Throws expects exactly Exception, not a derived type, when only closed
            // receipts match the number.
            Assert.Throws<Exception>(() => ap.loadOrders("ISP-1"));
        }

        [Fact]
        public void Ime_fajla_dobija_datum_i_broj_kad_je_zauzeto() {
            var datum = new DateTime(2026, 3, 4);
            // A free name gets the date in yyyy-MM-dd form before the extension; when the dated
            // name and its "(2)" variant already exist in the current folder, the next number,
            // "(3)", is used.
            Assert.Equal("LSN 1 2026-03-04.pdf", FileUtils.incrementFileName("LSN 1.pdf", datum));
            File.WriteAllText("LSN 1 2026-03-04.pdf", "");
            File.WriteAllText("LSN 1 2026-03-04 (2).pdf", "");
            Assert.Equal("LSN 1 2026-03-04 (3).pdf", FileUtils.incrementFileName("LSN 1.pdf", datum));
        }

        [Fact]
        public void Barkod_procesor_prepoznaje_barkodove_dokumenata_a_ostalo_je_broj_artikla() {
            var bp = new BarCodeProcessor<PrijemiACR>();
            BarcodeCrossRef poslednji = null;
            bp.gotBarcode += (s, e) => poslednji = e.BarCode;
            // The cache is filled from receipt 10, which holds artID 1 and 2, so only their
            // barcodes are recognised.
            bp.updateCache(new[] { 10 });
            foreach (char c in "860001\r") bp.processCharacter(c);
            Assert.True(poslednji.gotBarkod);
            Assert.Equal(1, poslednji.artID);
            // The buffer still holds the last code after the Enter that ended it.
            Assert.Equal("860001", bp.getBuffer());
            // artID 3 is not on receipt 10, so its barcode is not recognised and is passed on as
            // raw text in barkod.
            foreach (char c in "860003\r") bp.processCharacter(c);
            Assert.False(poslednji.gotBarkod);
            Assert.Equal("860003", poslednji.barkod);
            Assert.Equal("860002", bp.findBestBarcodeForArtID(2).barkod);
            Assert.Null(bp.findBestBarcodeForArtID(3));
        }

        [Fact]
        public void Poruka_izuzetka_sadrzi_i_unutrasnje() {
            var e = new Exception("spolja", new InvalidOperationException("iznutra"));
            // The inner message follows the outer one after "\n\r", in that order.
            Assert.Equal("spolja\n\riznutra", ExceptionProcessing.ExtractMessage(e));
        }
    }
}
