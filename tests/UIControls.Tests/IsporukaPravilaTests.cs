/*
 * Tests AktivnePorudzbine and MoKoPanel directly, without the screen. xUnit builds a new instance
 * of the class for each test, so the constructor's Podaci.NoviFolder and
 * Podaci.Upisi(Podaci.Isporuka()) give every Fact the same starting data. Each test loads orders
 * by number, calls the rule methods and checks the returned statuses. It also checks state read
 * back from the file through Baza.Ucitaj.
 */
using System;
using System.Linq;
using MSWData;
using MSWData.Porudzbine;
using MSWData.Retdata;
using SELVAROData;
using UIControls.MojeKorpe;
using Xunit;
using static MSWData.Retdata.Rezultat;

namespace UIControls.Tests {
    /// <summary>pravila isporuke ispod ekrana: ucitavanje, odvajanje iz korpi, liste, zakljucivanje, pikovi, panel korpi</summary>
    public class IsporukaPravilaTests {
        readonly AktivnePorudzbine ap = new AktivnePorudzbine();

        public IsporukaPravilaTests() {
            Podaci.NoviFolder();
            Podaci.Upisi(Podaci.Isporuka());
        }

        [Fact]
        public void Ucitavaju_se_tacno_otvorene_medju_trazenim() {
            // When no order is loaded there is no line to take from, so the result is NEMA_REDA.
            Assert.Equal(statusiRezultata.NEMA_REDA, ap.skiniArtikal(1, null, null).status);
            // loadOrders returns the numbers it actually loaded. "por-20" comes back as "POR-20",
            // so matching ignores case. The empty string and "NEMA" are dropped, and "POR-22" is
            // asked for but not returned, which the test name ties to loading only open orders.
            Assert.Equal(new[] { "POR-20" }, ap.loadOrders(new[] { "por-20", "", "NEMA", "POR-22" }));
            Assert.Equal(3, ap.getAllLines().Count);
            // A load that matches nothing also clears the lines of the previous load.
            Assert.Empty(ap.loadOrders(new[] { "NEMA" }));
            Assert.Empty(ap.getAllLines());
        }

        [Fact]
        public void Korpa_odredjuje_liniju_i_ne_daje_vise_nego_sto_drzi() {
            ap.loadOrders(new[] { "POR-20", "POR-21" });
            // With basket 2 given as the third argument, the basket decides which line the item
            // comes from: paID 210. The next calls check three refusals. Taking again from basket
            // 2 gives PROMENA_KORPE, basket 3 gives NEMA_KORPE, and asking for 5 with no basket
            // gives PREVISE_SKINUTO.
            Rezultat rez = ap.skiniArtikal(1, null, 2);
            Assert.Equal(210, ((LinijaPorudzbineKomplet)rez.entity).porudzbinaRed.paID);
            Assert.Equal(statusiRezultata.PROMENA_KORPE, ap.skiniArtikal(1, null, 2).status);
            Assert.Equal(statusiRezultata.NEMA_KORPE, ap.skiniArtikal(3, null, 1).status);
            Assert.Equal(statusiRezultata.PREVISE_SKINUTO, ap.skiniArtikal(1, 5, null).status);

            Assert.Equal(statusiRezultata.PROMENA_KORPE, ap.azurirajKorpu(201, 2, 1).status);
            Assert.Equal(statusiRezultata.PROMENA_KORPE, ap.azurirajKorpu(201, -1, 1).status);
            Assert.Equal(statusiRezultata.NEMA_KORPE, ap.azurirajKorpu(202, 1, 1).status);
            Assert.Equal(statusiRezultata.IZVRSEN, ap.azurirajKorpu(201, 1, 1).status);
            Assert.Equal("K001", ap.getAllLines().Single(l => l.porudzbinaRed.paID == 201).korpeIDstring);
        }

        [Fact]
        public void Lista_za_pakovanje_daje_samo_neodstampano_a_nedostajuci_ono_sto_fali() {
            ap.loadOrders(new[] { "POR-20", "POR-21" });
            ap.skiniArtikal(1, null, null);
            var pakovanje = ap.listaZaPakovanjePoListama(false).Single();
            Assert.Equal(new[] { 200 }, pakovanje.Select(r => r.paID));
            ap.potvrdiOstampano(pakovanje);
            Assert.Empty(ap.listaZaPakovanjePoListama(false));
            Assert.Equal(2, ap.listaZaPakovanjePoListama(true, new[] { 20 }).Single().Single().kolicina);

            var nedostaje = ap.listaNedostajucihPoListama(null);
            // The missing lists come one per order: POR-20 is short 2, 2 and 1 on its three lines,
            // and POR-21 has a single line.
            Assert.Equal(new[] { 2m, 2m, 1m }, nedostaje[0].Select(r => r.kolicina));
            Assert.Equal("POR-21", nedostaje[1].Single().brojPorudzbine);
        }

        [Fact]
        public void Zakljucena_lista_se_skida_a_pikovi_se_citaju_ponovo() {
            ap.loadOrders(new[] { "POR-20", "POR-21" });
            // Closing POR-20 drops it from the active numbers and sets zakljucena in the file.
            ap.zakljuciListu("POR-20");
            Assert.Equal(new[] { "POR-21" }, ap.getAktivneBrojevePorudzbina());
            Assert.True(Baza.Ucitaj().Porudzbine.Single(p => p.pID == 20).zakljucena);

            Assert.False(ap.azurirajStanjePikova());
            Baza.Izmeni(b => { b.Pikovi.Add(new Pik { paID = 210, kolicina = 2 }); return true; });
            Assert.True(ap.azurirajStanjePikova());
            Assert.Equal(2, ap.getAllLines().Single().pikirano.kolicina);
        }

        [Fact]
        public void Panel_korpi_prihvata_samo_vezane_korpe() {
            // Setting pIDs raises LineCountChanged once. Basket 3 is refused with
            // ArgumentException, and basket 1 holds 5. After another AktivnePorudzbine deactivates
            // basket 1 in the file, the panel refuses it too and raises the event a second time.
            Ui.Run(() => {
                using (var panel = new MoKoPanel()) {
                    int promena = 0;
                    panel.LineCountChanged += (s, e) => promena++;
                    panel.pIDs = new[] { 20 };
                    Assert.Equal(1, promena);
                    Assert.Throws<ArgumentException>(() => panel.actKPID = 3);
                    panel.actKPID = 1;
                    Assert.Equal(5, panel.checkStanjeKorpe(1));

                    ap.loadOrders(new[] { "POR-20" });
                    ap.deaktivirajkorpu(1);
                    Assert.Throws<ArgumentException>(() => panel.checkStanjeKorpe(1));
                    Assert.Equal(2, promena);
                }
            });
        }
    }
}
