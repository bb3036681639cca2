/*
 * Runs the goods-receipt screen: the user types a supplier delivery number, and the matching
 * receipts are loaded into a grid. Scanner keystrokes are then caught at form level and booked
 * against those receipts. The delivery-number box signals when typing starts and ends; on release,
 * loadPrijem fills AktivniPrijemi, refreshes the barcode and declaration caches and binds the
 * grid. While _capBC is true, the form's key handlers feed characters into the BarCodeProcessor.
 * Its gotBarcode event drives procesuirajArtikalPoBC, which books the item, plays a sound and
 * updates the article panel. It also either queues a declaration for the background printing
 * thread through deklprint or registers it in the declaration cache. ap, bp, aui and ad are
 * created in OnLoad, so nothing that uses them works before the control is loaded.
 */
using BasicUtils.ExceptionProcessing;
using MSWComms;
using MSWComponents;
using MSWComponents.CrossRefProc;
using MSWData;
using MSWData.CrossReference;
using MSWData.FileIO;
using MSWData.MSWArtikli;
using MSWData.Prijem;
using Retdata = MSWData.Retdata;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using UIControls.Dialogs;
using static MSWComponents.AudioIndicator;

namespace UIControls
{
    public partial class PrijemCTL : UserControl
    {
        /// <summary>
        /// Host form found in InitCTLS; its key events are subscribed so scanner input is seen
        /// whichever control has focus, and they are unsubscribed in disposeCTLS.
        /// </summary>
        Form initForm;
        /// <summary>
        /// Loop condition of deklaracijePrintingLoop; stopPrintingThread clears it before joining
        /// the thread.
        /// </summary>
        bool runPrinting = false;
        BarCodeProcessor<PrijemiACR> bp;
        AudioIndicator aui;
        Thread printingThread;
        /// <summary>
        /// Print queue shared by two threads: printDeklaracija enqueues on the UI side and
        /// deklaracijePrintingLoop dequeues on the printing thread.
        /// </summary>
        ConcurrentQueue<DeklaracijaData> deklprint;
        /// <summary>
        /// When true, the form key handlers route keystrokes into bp and mark them handled; it is
        /// false while a grid cell is edited and while lockOthers has disabled the other controls.
        /// </summary>
        bool _capBC = false;
        /// <summary>
        /// Created signaled and set again at the end of every pass of the printing loop, so in the
        /// shown code WaitOne never blocks for long and the loop polls the queue.
        /// </summary>
        AutoResetEvent ar = new AutoResetEvent(true);
        /// <summary>
        /// Guards Dispose() so the cleanup runs only once even though Dispose(bool) and Dispose()
        /// both lead into it.
        /// </summary>
        bool disposing = false;

        /// <summary>
        /// Loaded receipts for the current delivery number, including the open pallet; every
        /// quantity change goes through it.
        /// </summary>
        AktivniPrijemi ap;
        /// <summary>
        /// Declaration cache keyed by article, loaded for the active receipt IDs in loadPrijem.
        /// </summary>
        AktivneDeklaracijePrijema ad;

        public event EventHandler prikaziEtikete;
        /// <summary>
        /// Carries the plID of the open pallet, or null when no pallet is open.
        /// </summary>
        public event EventHandler<int?> prikaziPaletu;

        /// <summary>
        /// Only the print queue is created here; everything that needs the parent form or runtime
        /// objects waits for OnLoad.
        /// </summary>
        public PrijemCTL()
        {
            InitializeComponent();
            this.deklprint = new ConcurrentQueue<DeklaracijaData>();
        }

        /// <summary>
        /// The printing thread starts first, so declarations queued by the first scan are picked
        /// up. InitCTLS enables capture before bp exists, but both run on the UI thread inside
        /// OnLoad, so no key event can reach bp before it is created.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            startPrintingThread();
            this.InitCTLS();
            ap = new AktivniPrijemi();
            aui = new AudioIndicator();
            bp = new BarCodeProcessor<PrijemiACR>();
            ad = new AktivneDeklaracijePrijema();
            bp.gotBarcode += bp_gotBarcode;

            // The Rad context menu is attached both to the RadTextBox and to its hosted inner
            // TextBox, because right-clicks land on the inner control. cmTXT, which the designer
            // creates with no items, replaces the inner box's default edit menu.
            radCM.SetRadContextMenu(this.txt_artikal, rcm_ArtikalTXT);
            radCM.SetRadContextMenu(this.txt_artikal.TextBoxElement.TextBoxItem.HostedControl, rcm_ArtikalTXT);
            this.txt_artikal.TextBoxElement.TextBoxItem.HostedControl.ContextMenuStrip = cmTXT;

            // Focus and ActiveControl are both set so the scanner field is the target even before
            // the control is shown.
            this.txt_artikal.Focus();
            this.ActiveControl = this.txt_artikal;
        }

        /// <summary>
        /// Every time the control is entered, focus returns to the scanner field.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            this.txt_artikal.Focus();
            this.ActiveControl = this.txt_artikal;
        }

        /// <summary>
        /// UI updates further down marshal through BeginInvoke when needed, so this handler works
        /// whichever thread raises gotBarcode.
        /// </summary>
        private void bp_gotBarcode(object sender, CPEventArgs e)
        {
            this.procesuirajArtikalPoBC(e.BarCode);
        }

        /// <summary>
        /// Books one scan into the active receipts. It needs at least one loaded receipt, otherwise
        /// it only reports an error. A successful booking updates the panel and grid; a failed one
        /// clears the panel and shows a message chosen by status.
        /// </summary>
        private void procesuirajArtikalPoBC(BarcodeCrossRef barcodeCrossRef)
        {
            if (ap != null && ap.Prijemi != null && ap.Prijemi.Count > 0)
            {
                Retdata.Rezultat rez;
                // gotBarkod means the scan resolved to a known barcode, so the article ID is used;
                // otherwise the raw text is tried as an article number.
                if (barcodeCrossRef.gotBarkod)
                {
                    rez = ap.ubaciArtikal(barcodeCrossRef.artID);
                }
                else
                {
                    rez = ap.ubaciArtikalByArtNo(barcodeCrossRef.barkod);
                }
                // On success the order is: sound, declaration and article panel (submitArtikal),
                // newest-first sort, then refresh of just the changed row.
                if (rez.status == Retdata.Rezultat.statusiRezultata.Okej)
                {
                    this.soundOK();
                    this.submitArtikal(barcodeCrossRef, rez);
                    this.sortByChangeT();
                    // A result without an entity falls back to refreshing the whole grid.
                    if (rez.entity != null)
                        this.refreshGridRow(((PrijemKomplet)rez.entity).prijemRed.praID);
                    else
                        this.refreshGridData();
                }
                else
                {
                    // The article panel is cleared on every failure, keeping only the open pallet
                    // reference.
                    this.ponistiPoljeArtikla();
                    if (rez.status == Retdata.Rezultat.statusiRezultata.NemaDokumenta)
                    {
                        this.soundError();
                        this.prikaziPoruku("Pre čekiranja artikala se mora otvoriti neka prijemnica.");
                    }
                    else
                    {
                        // The article is looked up only for the message text; if it is not found,
                        // artikalS is empty and the message still forms.
                        ArtikalData art = ArtikalLookup.lookupArtikal(barcodeCrossRef.artID);
                        string artikalS = art == null ? "" : string.Format("{0} - {1}", art.artikal, art.opis);

                        this.soundInvalid();
                        switch (rez.status)
                        {
                            case Retdata.Rezultat.statusiRezultata.NemaArtikla:
                                this.prikaziPoruku("Očitani artikal " + artikalS + " nije na listi za prijem.");
                                break;
                            case Retdata.Rezultat.statusiRezultata.PremasujeKolicinu:
                                this.prikaziPoruku("Za očitani artikal " + artikalS + " se ne može ubaciti veća količina od tražene.");
                                break;
                            case Retdata.Rezultat.statusiRezultata.NedovoljnaKolicinaPalete:
                                this.prikaziPoruku("Za očitani artikal " + artikalS + " je došlo do greške prilikom ažuriranja količina zbog toga što se ne slažu količine na paleti.\n\r" + rez.poruka);
                                break;
                            case Retdata.Rezultat.statusiRezultata.NemaPalete:
                                this.prikaziPoruku("Došlo je do greške prilikom ažuriranja količina zbog toga što nije odabrana paleta.\n\r" + rez.poruka);
                                break;
                            default:
                                this.prikaziPoruku("Za očitani artikal " + artikalS + " je došlo do greške prilikom ažuriranja količina zbog toga što nije odabrana paleta.\n\r" + rez.poruka);
                                break;
                        }
                    }
                }
            }
            else
            {
                this.soundError();
                this.prikaziPoruku("Pre čekiranja artikala se mora otvoriti neka prijemnica.");
            }
        }

        /// <summary>
        /// Without an explicit quantity, the copy count is taken from the article's faktorp in the
        /// three-argument overload.
        /// </summary>
        private DeklaracijaData napraviDeklaraciju(BarcodeCrossRef barcodeCrossRef, PrijemKomplet prk)
        {
            return napraviDeklaraciju(barcodeCrossRef, prk, null);
        }

        /// <summary>
        /// Fills a declaration from the cache for this article. It returns null when ad has no
        /// declaration for the article ID; printDeklaracija ignores null.
        /// </summary>
        private DeklaracijaData napraviDeklaraciju(BarcodeCrossRef barcodeCrossRef, PrijemKomplet prk, decimal? kolicina)
        {
            DeklaracijaData dekl = this.ad.getDeklaracijaByArtID(prk.art.artID);
            if (dekl != null)
            {
                // A null cross-reference leaves the cached barcode fields as they were.
                if (barcodeCrossRef != null)
                {
                    dekl.bkID = barcodeCrossRef.barkodID;
                    dekl.barkodstr = barcodeCrossRef.barkod;
                }
                if (!kolicina.HasValue)
                    kolicina = prk.art.faktorp;
                dekl.praID = prk.prijemRed.praID;
                // Convert.ToInt16 rounds to the nearest integer, with ties going to even. For
                // example, faktorp 12 gives 12 copies, 3.6 gives 4 and 2.5 gives 2; values above
                // 32767 throw OverflowException.
                dekl.brojKopija = Convert.ToInt16(kolicina);
                // The split-declaration flag is read from the checkbox at the moment of the scan,
                // not at print time.
                dekl.deljena = this.cb_deljenjeDeklaracije.Checked;
            }
            return dekl;
        }

        /// <summary>
        /// Only enqueues; the printing loop picks the item up on its next pass, at most about 100
        /// ms later.
        /// </summary>
        private void printDeklaracija(DeklaracijaData deklaracija)
        {
            if (deklaracija != null)
            {
                this.deklprint.Enqueue(deklaracija);
            }
        }

        /* pocetak - upravljanje kontrolama! */
        private void InitCTLS()
        {
            // FindForm returns null when the control is not yet on a form; then no form-level key
            // capture is wired and scans are not read.
            this.initForm = this.FindForm();
            if (this.initForm != null)
            {
                // KeyPreview makes the form receive key events before the focused control, which
                // is what lets the handlers swallow scanner keystrokes.
                this.initForm.KeyPreview = true;
                this.initForm.KeyPress += initForm_KeyPress;
                this.initForm.KeyUp += initForm_KeyUp;
                this.initForm.KeyDown += initForm_KeyDown;
            }
            // CaptureSignal locks the other controls while the delivery number is typed;
            // ReleaseSignal loads the receipts for it.
            this.atb_brIsporuke.CaptureSignal += atb_brIsporuke_CaptureSignal;
            this.atb_brIsporuke.ReleaseSignal += atb_brIsporuke_ReleaseSignal;

            this.rgv_listaP.CellBeginEdit += rgv_listaP_CellBeginEdit;
            this.rgv_listaP.CellValidating += rgv_listaP_CellValidating;
            this.rgv_listaP.CellEndEdit += rgv_listaP_CellEndEdit;

            this.setBCCapture(true);
        }

        /// <summary>
        /// Every switch, in either direction, empties the visible scan text. Enabling capture also
        /// refocuses the scan box and makes both buttons unfocusable so focus cannot move onto
        /// them; disabling does not restore Focusable.
        /// </summary>
        private void setBCCapture(bool capture)
        {
            this._capBC = capture;
            this.txt_artikal.Text = "";
            if (capture)
            {
                this.txt_artikal.Focus();
                this.btn_ocitane.Focusable = false;
                this.btn_neslaganja.Focusable = false;
            }
        }

        /// <summary>
        /// Loads only when the box reports a change that has not been handled yet. handled is set
        /// before loading, so a repeated release signal does not load twice. On failure the number
        /// is cleared and the message shown, and unlockAll always re-enables the controls and
        /// capture.
        /// </summary>
        private void processTXTchange(AdvTextBoxes.AdvTextBox txtbox)
        {
            try
            {
                if (txtbox.changed && !txtbox.handled)
                {
                    txtbox.handled = true;
                    this.loadPrijem(txtbox.Text);
                }
            }
            catch (Exception e)
            {
                txtbox.Text = "";
                this.prikaziPoruku(e.Message);
            }
            finally
            {
                this.unlockAll();
            }
        }

        /// <summary>
        /// The order matters here. The active receipt IDs from loadOrders feed bp.updateCache and
        /// ad.loadDeclarationsCache, so later scans and declarations resolve against exactly these
        /// receipts. Only then is the grid bound. The returned array is not used by
        /// processTXTchange.
        /// </summary>
        private string[] loadPrijem(string brojIsporukeDob)
        {
            string[] rez = null;
            try
            {
                if (ap == null)
                    ap = new AktivniPrijemi();

                artikalInfo1.Clear();
                rez = ap.loadOrders(brojIsporukeDob);
                int[] aktivneIDove = ap.getAktivneIDovePrijema().ToArray();
                bp.updateCache(aktivneIDove);
                ad.loadDeklaracijeCache(aktivneIDove);
                this.rgv_listaP.DataSource = ap.getAllLines();
                string sDob = "";
                // The supplier shown is taken from the first loaded receipt only; with no receipts
                // the field becomes empty.
                if (ap.Prijemi != null && ap.Prijemi.Count > 0)
                {
                    PrijemiSignalling ps = ap.Prijemi.FirstOrDefault().Value;
                    if (ps.PrijemiHederi != null)
                    {
                        sDob = ps.PrijemiHederi.brojDobavljaca + " - " + ps.PrijemiHederi.imeDobavljaca;
                    }
                }
                this.txt_dobavljac.Text = sDob;
            }
            catch (Exception e)
            {
                throw e;
            }
            return rez;
        }

        /// <summary>
        /// Prints and saves the list of missing lines for the loaded delivery, then uploads the
        /// file. Nothing happens when ap is null or the list is empty.
        /// </summary>
        private void printLookupList()
        {
            if (this.ap != null)
            {
                List<MSW_VW_PrijemiKomplet> lista = ap.listaNedostajucih();
                if (lista != null && lista.Any())
                    using (MSWReports.Prijem.ListaNeslaganjaStub stub = new MSWReports.Prijem.ListaNeslaganjaStub())
                    {
                        // The file name is "LSN " plus the delivery number of the first row,
                        // passed through FileUtils.incrementFileName with the current time.
                        string docname = "LSN " + lista.FirstOrDefault().brojIsporukeDob + ".pdf";
                        string printfilename = FileUtils.incrementFileName(docname, DateTime.Now);
                        stub.LoadReport(lista, DateTime.Now);
                        stub.PrintAndSave(printfilename, Preferences.documentPrinter);
                        stub.Dispose();
                        this.saveToShare(printfilename);
                    }
            }
        }

        /// <summary>
        /// After a Yes, the lists are concluded before the orders are closed, then the grid, the
        /// delivery number and the article panel are cleared.
        /// </summary>
        private void potvrdiListu()
        {
            List<string> doks = new List<string>();
            if (this.ap != null)
            {
                // Layout and updates stay suspended across the dialog and the closing calls; the
                // finally block resumes them even if closing throws.
                this.rgv_listaP.SuspendLayout();
                this.rgv_listaP.SuspendUpdate();
                try
                {
                    string poruka = "Da li ste sigurni da želite da potvrdite listu?";
                    DialogResult res = Dialogs.DaNeDijalog.Show(poruka, "Potvrda liste.");
                    if (res == DialogResult.Yes)
                    {
                        ap.zakljuciListe();
                        ap.closeOrders();
                        this.refreshGridData();
                        this.atb_brIsporuke.Text = "";
                        this.ponistiPoljeArtikla();
                    }
                }
                finally
                {
                    this.rgv_listaP.ResumeLayout();
                    this.rgv_listaP.ResumeUpdate();
                }
            }
        }

        /// <summary>
        /// Uploads only when SaljiNaShare is set. Network errors are shown in a dialog instead of
        /// being thrown, so the local print and save already done stand.
        /// </summary>
        private void saveToShare(string filename)
        {
            try
            {
                if (Preferences.SaljiNaShare)
                {
                    using (NetShareSync nss = new NetShareSync(Preferences.dataPath, Preferences.NetPath, Preferences.NetHost, Preferences.NetUser, Preferences.NetPass))
                    {
                        nss.UploadFile(filename, false);
                    }
                }
            }
            catch (Exception e)
            {
                Dialogs.InfoDijalog.Show("Pojavio se problem prilikom slanja fajla u mrežno skladište. \n\r" + e.Message, "Problem na mreži!");
            }
        }

        /// <summary>
        /// The column header text is read from the grid, so the prompt names the same column that
        /// is being reset.
        /// </summary>
        protected void resetCounterColumns()
        {
            if (this.ap != null)
            {
                DialogResult res = Dialogs.DaNeDijalog.Show("Da li zaista želite da na nulu postavite\n\r polje \"" + this.rgv_listaP.Columns["primljeno"].HeaderText + "\"?", "Reset količina.");
                if (res == DialogResult.Yes)
                {
                    // BeginUpdate/EndUpdate keep the grid from redrawing row by row while every
                    // quantity is zeroed.
                    this.rgv_listaP.BeginUpdate();
                    this.ap.resetKolicina();
                    this.rgv_listaP.EndUpdate();
                    this.refreshGridData();
                }
            }
        }

        /// <summary>
        /// Opens a pallet only when none is open and the receipt has a priDobID. The scan dialog
        /// returns the pallet ID, which ap loads. The "already in processing" message also appears
        /// when no pallet is open but priDobID is null.
        /// </summary>
        private void ZapocniPaletu()
        {
            try
            {
                if (this.ap.Paleta == null && ap.priDobID.HasValue)
                {
                    Dialogs.SkenirajPaletu wpal = new Dialogs.SkenirajPaletu(ap.priDobID.Value);
                    wpal.StartPosition = FormStartPosition.CenterParent;
                    if (wpal.ShowDialog() == DialogResult.OK)
                    {
                        ap.ucitajPaletu(wpal.plID);
                        if (this.ap.Paleta != null)
                        {
                            this.artikalInfo1.BrojPalete = this.ap.Paleta.palletReference;
                        }
                    }
                    // Forms shown with ShowDialog are not disposed when closed, hence the explicit
                    // Dispose.
                    wpal.Dispose();
                }
                else
                {
                    this.prikaziPoruku("Paleta je već u obradi.");
                }
            }
            catch (Exception e)
            {
                this.prikaziPoruku("Došlo je do problema prilikom započinjanja palete.\n\r" + ExceptionProcessing.ExtractMessage(e));
            }
        }

        /// <summary>
        /// Closes the open pallet in ap and removes its reference from the article panel.
        /// </summary>
        private void ZatvoriPaletu()
        {
            try
            {
                if (this.ap.Paleta != null)
                {
                    ap.zatvoriPaletu();
                    this.artikalInfo1.BrojPalete = null;
                }
                else
                {
                    this.prikaziPoruku("Ni jedna paleta nije u obradi.");
                }
            }
            catch (Exception e)
            {
                this.prikaziPoruku("Došlo je do problema prilikom zatvaranja palete.\n\r" + ExceptionProcessing.ExtractMessage(e));
            }
        }

        /* delegati za updejt kontrola iz soba */
        private delegate void ponistiPoljeArtiklaDELG();
        /// <summary>
        /// Clears the article panel, then puts back the open pallet's reference so the pallet stays
        /// visible after a failed or reset scan.
        /// </summary>
        private void ponistiPoljeArtikla()
        {
            // BeginInvoke needs a window handle; before the handle exists the call runs directly
            // on the calling thread.
            if (this.IsHandleCreated && this.artikalInfo1.InvokeRequired)
            {
                ponistiPoljeArtiklaDELG delg = new ponistiPoljeArtiklaDELG(this.ponistiPoljeArtikla);
                this.BeginInvoke(delg);
            }
            else
            {
                this.artikalInfo1.Clear();
                this.artikalInfo1.BrojPalete = this.ap?.Paleta?.palletReference;
            }
        }

        private delegate void azurirajPoljeArtiklaDELG(decimal? faktorp, decimal? kolicina, string barkodstr, string artikal, string opis);
        /// <summary>
        /// Shows the last booked article in the panel. When called off the UI thread it re-posts
        /// itself with the same five arguments.
        /// </summary>
        private void azurirajPoljeArtikla(decimal? faktorp, decimal? kolicina, string barkodstr, string artikal, string opis)
        {
            if (this.IsHandleCreated && this.artikalInfo1.InvokeRequired)
            {
                azurirajPoljeArtiklaDELG delg = new azurirajPoljeArtiklaDELG(this.azurirajPoljeArtikla);
                this.BeginInvoke(delg, new object[] { faktorp, kolicina, barkodstr, artikal, opis });
            }
            else
            {
                this.artikalInfo1.Barkod = barkodstr;
                this.artikalInfo1.Artikal = artikal;
                this.artikalInfo1.Faktor = faktorp;
                this.artikalInfo1.Kolicina = kolicina;
                this.artikalInfo1.Opis = opis;
            }
        }

        /// <summary>
        /// Used after a manual grid edit. The declaration gets the best barcode known for the
        /// article and a copy count equal to the edited delta rather than faktorp.
        /// </summary>
        private void submitArtikal(PrijemKomplet prk, decimal kolicina)
        {
            var barkod = bp.findBestBarcodeForArtID(prk.art.artID);
            // With automatic printing on, the declaration goes to the print queue; otherwise it is
            // only registered in the cache.
            if (this.cb_autoDeklaracije.Checked)
                this.printDeklaracija(this.napraviDeklaraciju(barkod, prk, kolicina));
            else
                this.ad.registrujDeklaraciju(this.napraviDeklaraciju(barkod, prk, kolicina));
            this.azurirajPoljeArtikla(prk.art.faktorp, kolicina, barkod?.barkod, prk.art.artikal, prk.art.opis);
        }
        /// <summary>
        /// Used after a scan. When the scan was an article number instead of a barcode, the best
        /// barcode for the article is looked up so the declaration and the panel still carry one.
        /// </summary>
        private void submitArtikal(BarcodeCrossRef barkod, Retdata.Rezultat rez)
        {
            if (rez.status == Retdata.Rezultat.statusiRezultata.Okej)
            {
                PrijemKomplet prk = (PrijemKomplet)rez.entity;

                if (prk != null && prk.art != null)
                {
                    BarcodeCrossRef bcr;
                    if (!barkod.gotBarkod)
                    {
                        bcr = bp.findBestBarcodeForArtID(prk.art.artID);
                        if (this.cb_autoDeklaracije.Checked)
                            this.printDeklaracija(this.napraviDeklaraciju(bcr, prk));
                        else
                            this.ad.registrujDeklaraciju(this.napraviDeklaraciju(bcr, prk));
                    }
                    else
                    {
                        bcr = barkod;
                        if (this.cb_autoDeklaracije.Checked)
                            this.printDeklaracija(this.napraviDeklaraciju(bcr, prk));
                        else
                            this.ad.registrujDeklaraciju(this.napraviDeklaraciju(bcr, prk));
                    }
                    // The panel shows the quantity reported by ap for this booking, with the
                    // article's factor beside it.
                    this.azurirajPoljeArtikla(prk.art.faktorp, rez.kolicina, bcr?.barkod, prk.art.artikal, prk.art.opis);
                }
                else
                {
                    this.ponistiPoljeArtikla();
                }
            }
            else
            {
                this.ponistiPoljeArtikla();
            }
        }
        private void submitArtikal(Retdata.Rezultat rez)
        {
            this.submitArtikal(null, rez);
        }

        private delegate void sortByChangeTDelg();
        /// <summary>
        /// A sort is added only when the grid has none, so a user's own sort is kept. Otherwise
        /// rows are ordered by last change with the newest on top.
        /// </summary>
        protected void sortByChangeT()
        {
            if (this.rgv_listaP.SortDescriptors.Count == 0)
            {
                if (this.IsHandleCreated && this.rgv_listaP.InvokeRequired)
                {
                    sortByChangeTDelg delg = new sortByChangeTDelg(this.sortByChangeT);
                    this.BeginInvoke(delg);
                }
                else
                {
                    this.rgv_listaP.SortDescriptors.Insert(0, new SortDescriptor("tlastchange", System.ComponentModel.ListSortDirection.Descending));
                }
            }
        }

        private delegate void refreshGridDataDelg();
        /// <summary>
        /// Refreshes the bound data and refits the column widths; off the UI thread it re-posts
        /// itself.
        /// </summary>
        protected void refreshGridData()
        {
            if (this.IsHandleCreated && this.rgv_listaP.InvokeRequired)
            {
                refreshGridDataDelg delg = new refreshGridDataDelg(this.refreshGridData);
                this.BeginInvoke(delg);
            }
            else
            {
                this.rgv_listaP.MasterTemplate.Refresh();
                this.rgv_listaP.BestFitColumns();
            }
        }

        private delegate void refreshGridRowDelg(int praID);
        /// <summary>
        /// Searches the rows for the line with this praID. It redraws that row, scrolls to it and
        /// makes it current, stopping at the first match.
        /// </summary>
        protected void refreshGridRow(int praID)
        {
            if (this.IsHandleCreated && this.rgv_listaP.InvokeRequired)
            {
                refreshGridRowDelg delg = new refreshGridRowDelg(this.refreshGridRow);
                this.BeginInvoke(delg, praID);
            }
            else
            {
                foreach (GridViewRowInfo grow in this.rgv_listaP.Rows)
                {
                    PrijemKomplet prk = (PrijemKomplet)grow.DataBoundItem;
                    if (prk.prijemRed.praID == praID)
                    {
                        grow.InvalidateRow();
                        grow.EnsureVisible();
                        grow.IsCurrent = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The delivery number box finished input: load the receipts for it.
        /// </summary>
        private void atb_brIsporuke_ReleaseSignal(object sender, EventArgs e)
        {
            this.processTXTchange((AdvTextBoxes.AdvTextBox)sender);
        }

        /// <summary>
        /// The delivery number box started input: disable everything else until it is released.
        /// </summary>
        private void atb_brIsporuke_CaptureSignal(object sender, EventArgs e)
        {
            this.lockOthers((Control)sender);
        }

        /// <summary>
        /// Enter is passed to bp as '\r'; Keys.Return and Keys.Enter share the same value. Marking
        /// it handled keeps the focused control from acting on it.
        /// </summary>
        private void initForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (_capBC)
            {
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
                {
                    bp.processCharacter('\r');
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Delete and Backspace clear the whole scan buffer, not one character. Any exception from
        /// bp is reported through logError instead of propagating.
        /// </summary>
        private void initForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (_capBC)
            {
                try
                {
                    if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                    {
                        bp.clearBuffer();
                        this.txt_artikal.Text = bp.getBuffer();
                        e.Handled = true;
                    }
                }
                catch (Exception exc)
                {
                    logError(new Exception("Barkod procesor je u nedefinisanom stanju.", exc));
                }
            }
        }

        /// <summary>
        /// Only letters, digits and '-' reach the buffer. Every other character is swallowed while
        /// capturing, and the box always mirrors the buffer. Enter's '\r' also arrives here but
        /// fails the filter, so bp receives it once, from KeyDown.
        /// </summary>
        private void initForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_capBC)
            {
                char chr = e.KeyChar;
                if (char.IsLetterOrDigit(chr) || chr == '-')
                {
                    bp.processCharacter(chr);
                }
                e.Handled = true;
                this.txt_artikal.Text = bp.getBuffer();
            }
        }
        //kraj - upravljanje kontrolama! 



        /* grid events - pocetak*/
        private void rgv_listaP_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
        {
            // Capture is turned off so typed digits go into the cell editor instead of the barcode
            // buffer.
            this.setBCCapture(false);

            if (e.Row.DataBoundItem != null)
            {
                PrijemKomplet prk = (PrijemKomplet)e.Row.DataBoundItem;
                if (this.ap != null)
                {
                    // The line is reloaded before editing so the edit starts from current stored
                    // values.
                    ap.osveziPodatkeLinije(prk);
                    e.Row.InvalidateRow();
                }
            }
        }

        /// <summary>
        /// finalizacija edita neke vrednosti u gridu
        /// </summary>
        private void rgv_listaP_CellEndEdit(object sender, GridViewCellEventArgs e)
        {
            this.setBCCapture(true);
        }

        /// <summary>
        /// Checks and applies manual edits to the received column only. The new value must parse
        /// and lie between 0 and the needed quantity. Only the change from the old cell value is
        /// applied. Example: needed 10, old 4, new 7 gives delta 3, which books 3 and queues or
        /// registers a 3-copy declaration. New 2 gives delta -2, which only clears the panel. New
        /// 11 is rejected.
        /// </summary>
        private void rgv_listaP_CellValidating(object sender, CellValidatingEventArgs e)
        {
            if (e.ActiveEditor != null && e.Value != null)
            {
                string colname = e.Column.Name;
                if (colname == "primljeno")
                {
                    decimal newprimljenoval, potrebno, oldprimljeno;

                    PrijemKomplet prk = (PrijemKomplet)e.Row.DataBoundItem;
                    GridViewCellInfo cinfo = e.Row.Cells[e.ColumnIndex];
                    // The needed quantity is read from the grid cell and parsed as decimal, so its
                    // formatting must parse in the current culture.
                    object potrebnostr = e.Row.Cells["potrebnoDec"].Value;

                    //staro primljeno - predefinise se da je staro primljeno jednako prethodno primljenom, da ne bi doslo do nedefinisanosti
                    oldprimljeno = prk?.prijemRed.primljeno ?? 0;

                    if (decimal.TryParse(e.Value.ToString(), out newprimljenoval) && potrebnostr != null && decimal.TryParse(potrebnostr.ToString(), out potrebno))
                    {
                        // When the value is rejected, the pending delta and the stored received
                        // value are rolled back and the edit is cancelled, so the cell keeps its
                        // old value.
                        if (newprimljenoval > potrebno)
                        {
                            e.Cancel = true;
                            prk.primljenoDelta = 0;
                            //nazad stara vrednost...
                            prk.prijemRed.primljeno = oldprimljeno;
                            this.soundInvalid();
                            e.Row.ErrorText = "Ne može se primiti više nego što je navedeno u prijemnici.";
                            cinfo.ErrorText = "Ne može se primiti više nego što je navedeno u prijemnici.";
                        }
                        else if (newprimljenoval < 0)
                        {
                            e.Cancel = true;
                            prk.primljenoDelta = 0;
                            //nazad stara vrednost...
                            prk.prijemRed.primljeno = oldprimljeno;
                            this.soundInvalid();
                            e.Row.ErrorText = "Pogrešno je uneti količinu manju od nule.";
                            cinfo.ErrorText = "Pogrešno je uneti količinu manju od nule.";
                        }
                        else
                        {
                            cinfo.ErrorText = "";
                            e.Row.ErrorText = "";
                            if (this.ap != null)
                            {
                                // The delta is based on the cell's value before the edit, with
                                // null counting as 0.
                                decimal stara = e.OldValue != null ? Convert.ToDecimal(e.OldValue) : 0;
                                decimal delta = newprimljenoval - stara;
                                Retdata.Rezultat rez = ap.azurirajArtikal(prk, delta);
                                if (rez.status == Retdata.Rezultat.statusiRezultata.Okej)
                                {
                                    // Only increases produce a declaration; decreases and zero
                                    // changes just clear the panel.
                                    if (delta > 0)
                                        submitArtikal(prk, delta);
                                    else
                                        this.ponistiPoljeArtikla();
                                }
                                else
                                {
                                    if (rez.status == Retdata.Rezultat.statusiRezultata.Transaction)
                                    {
                                        prikaziPoruku("Za očitani artikal " + prk.art.artikal + " je došlo do greške prilikom ažuriranja količina.\n\r" + rez.poruka);
                                    }
                                    else
                                    {
                                        prikaziPoruku("Za očitani artikal " + prk.art.artikal + " je došlo do greške prilikom ažuriranja količina.\n\r" + rez.poruka);
                                    }
                                    // When ap refuses the update, the line is rolled back, redrawn
                                    // and the edit cancelled.
                                    prk.primljenoDelta = 0;
                                    prk.prijemRed.primljeno = oldprimljeno;
                                    this.ponistiPoljeArtikla();
                                    e.Cancel = true;
                                    e.Row.InvalidateRow();
                                    this.soundError();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Either value failed to parse, so the edit is cancelled without touching
                        // the line.
                        this.soundError();
                        e.Cancel = true;
                        e.Row.ErrorText = "Vrednosti polja nisu adekvatno prevedene u decimalne vrednosti.";
                    }
                }
            }
        }

        #region printing

        /// <summary>
        /// Any earlier loop is stopped and joined first, so at most one printing thread reads the
        /// queue.
        /// </summary>
        private void startPrintingThread()
        {
            stopPrintingThread();
            printingThread = new Thread(this.deklaracijePrintingLoop);
            runPrinting = true;
            printingThread.Start();
        }

        /// <summary>
        /// Each pass waits on ar and drains the whole queue. Each declaration gets its own report
        /// stub and is registered in ad after the print attempt. The loop then sleeps 100 ms and
        /// repeats until runPrinting is cleared.
        /// </summary>
        private void deklaracijePrintingLoop()
        {
            int i = 0;
            while (runPrinting)
            {
                ar.WaitOne();
                try
                {
                    while (!this.deklprint.IsEmpty)
                    {
                        using (MSWReports.Prijem.DeklaracijaStub stub = new MSWReports.Prijem.DeklaracijaStub())
                        {
                            DeklaracijaData dd;
                            // Only this thread dequeues, so after IsEmpty reported false the first
                            // TryDequeue normally succeeds; the 10 ms retry is a fallback.
                            while (!this.deklprint.TryDequeue(out dd))
                            {
                                Thread.Sleep(10);
                            }
                            try
                            {
                                // Each print job gets a distinct name from the counter i, which
                                // grows for the life of the thread.
                                stub.Print(dd, "deklaracija" + i++.ToString(), Preferences.labelPrinter);
                            }
                            catch (Exception e)
                            {
                                // A failed print is reported and the loop continues with the next
                                // item; the declaration is still registered below.
                                prikaziPoruku("Došlo je do problema prilikom štampe deklaracije za artikal: " + dd.artikal + ", sa barkodom: " + dd.barkodstr + " \n\r" + e.Message);
                            }
                            if (this.ad != null)
                                this.ad.registrujDeklaraciju(dd);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Failures outside a single print, such as creating the stub, end this pass;
                    // the finally block re-arms ar so the next pass runs.
                    prikaziPoruku("Pojavio se problem prilikom štampe deklaracija.\n\r" + ExceptionProcessing.ExtractMessage(e));
                }
                finally
                {
                    ar.Set();
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Join blocks the caller until the current pass has drained the queue, so stopping while
        /// many declarations are queued waits for them to print.
        /// </summary>
        private void stopPrintingThread()
        {
            if (printingThread != null)
            {
                runPrinting = false;
                printingThread.Join();
                printingThread = null;
            }
        }
        #endregion printing

        /// <summary>
        /// Undoes every subscription made in OnLoad and InitCTLS and turns KeyPreview off on the
        /// host form.
        /// </summary>
        protected void disposeCTLS()
        {
            if (this.bp != null)
                this.bp.gotBarcode -= bp_gotBarcode;

            this.atb_brIsporuke.CaptureSignal -= atb_brIsporuke_CaptureSignal;
            this.atb_brIsporuke.ReleaseSignal -= atb_brIsporuke_ReleaseSignal;

            if (this.initForm != null)
            {
                this.initForm.KeyPreview = false;
                this.initForm.KeyPress -= initForm_KeyPress;
                this.initForm.KeyUp -= initForm_KeyUp;
                this.initForm.KeyDown -= initForm_KeyDown;
            }

            this.rgv_listaP.CellBeginEdit -= rgv_listaP_CellBeginEdit;
            this.rgv_listaP.CellValidating -= rgv_listaP_CellValidating;
            this.rgv_listaP.CellEndEdit -= rgv_listaP_CellEndEdit;
        }

        /// <summary>
        /// Runs the cleanup once. The printing thread is stopped before ad is disposed, because the
        /// loop registers declarations in it. Handlers are detached before bp is disposed.
        /// base.Dispose receives the field, which is true by then.
        /// </summary>
        public void Dispose()
        {
            if (!this.disposing)
            {
                this.disposing = true;
                this.stopPrintingThread();
                this.disposeCTLS();
                if (bp != null)
                {
                    bp.Dispose();
                    bp = null;
                }
                if (aui != null)
                {
                    aui.Dispose();
                    aui = null;
                }
                if (ap != null)
                {
                    ap.Dispose();
                    ap = null;
                }
                if (ad != null)
                {
                    ad.Dispose();
                    ad = null;
                }
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The parameter is not used. Stopping the thread twice is harmless because
        /// stopPrintingThread sets printingThread to null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.stopPrintingThread();
            this.Dispose();
        }

        /* pomocne metode */
        private delegate void prikaziPorukuDelg(string poruka);
        /// <summary>
        /// prikazuje dijalog sa nekom porukom
        /// </summary>
        /// <param name="poruka"></param>
        private void prikaziPoruku(string poruka)
        {
            // The printing thread reports errors through this method, so off the UI thread the
            // dialog is posted to the UI thread.
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                prikaziPorukuDelg delg = new prikaziPorukuDelg(this.prikaziPoruku);
                this.BeginInvoke(delg, poruka);
            }
            else
            {
                Dialogs.InfoDijalog.Show(poruka, "Greška!");
            }
        }

        private delegate void lockOthersDelegate(Control control);
        /// <summary>
        /// zakljucta sve osim one prosledjene kao parametar. StackOverflow like
        /// </summary>
        protected void lockOthers(Control control)
        {
            // Disables every direct child except the passed control and labels. Controls are
            // compared by Name, and capture is turned off. Nested controls such as the article
            // panel follow their container's Enabled state.
            if (this.IsHandleCreated && control.InvokeRequired)
            {
                lockOthersDelegate delg = new lockOthersDelegate(this.lockOthers);
                this.BeginInvoke(delg, control);
            }
            else
            {
                this.setBCCapture(false);
                foreach (Control c in this.Controls)
                {
                    if (c.Name != control.Name)
                    {
                        if (c.GetType().Name != "Label")
                        {
                            c.Enabled = false;
                        }
                    }
                }
            }
        }

        private delegate void unlockAllDelegate();
        /// <summary>
        /// svu otkljuciva. stackoverflow like
        /// </summary>
        protected void unlockAll()
        {
            // Re-enables every direct child, restores barcode capture and returns focus to the
            // scan box.
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                unlockAllDelegate delg = new unlockAllDelegate(this.unlockAll);
                this.BeginInvoke(delg);
            }
            else
            {
                this.setBCCapture(true);
                foreach (Control c in this.Controls)
                {
                    c.Enabled = true;
                }
                this.txt_artikal.Focus();
            }
        }

        /// <summary>
        /// aui is created in OnLoad, so the sound helpers need the control to be loaded.
        /// </summary>
        private void soundError()
        {
            this.aui.playSound(SOUNDS.PontonFail8b);
        }
        private void soundOK()
        {
            this.aui.playSound(SOUNDS.LofisoundPositive);
        }
        private void soundInvalid()
        {
            this.aui.playSound(SOUNDS.PontonFail1);
        }

        /// <summary>
        /// Shows the exception's message in a message box; nothing is written elsewhere.
        /// </summary>
        private void logError(Exception exception)
        {
            System.Windows.Forms.MessageBox.Show(exception.Message);
        }

        private void rmi_Resetuj_Click(object sender, EventArgs e)
        {
            this.resetCounterColumns();
        }

        private void rmi_zakljuci_Click(object sender, EventArgs e)
        {
            this.potvrdiListu();
        }

        /// <summary>
        /// MouseUp is used instead of Click, so only a mouse release triggers the list; the buttons
        /// cannot take focus while capture is on.
        /// </summary>
        private void btn_neslaganja_MouseUp(object sender, MouseEventArgs e)
        {
            this.printLookupList();
        }

        private void btn_ocitane_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnPrikaziEtikete();
        }

        protected void OnPrikaziEtikete()
        {
            this.prikaziEtikete?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Raises the event with the open pallet's plID, or null when ap or its pallet is missing.
        /// </summary>
        protected void OnPrikaziPaletu()
        {
            this.prikaziPaletu?.Invoke(this, this.ap?.Paleta?.plID);
        }

        /// <summary>
        /// Completes an asynchronous EventHandler invocation whose handler is passed as the
        /// AsyncState.
        /// </summary>
        private void etkCallback(IAsyncResult iar)
        {
            EventHandler eh = (EventHandler)iar.AsyncState;
            eh.EndInvoke(iar);
        }

        /// <summary>
        /// The clicked item is read when the menu closes and dispatched by its Name. Closing
        /// without a click gives an empty name and no action.
        /// </summary>
        private void rcm_ArtikalTXT_DropDownClosed(object sender, EventArgs e)
        {
            RadContextMenu cms = (RadContextMenu)sender;
            RadItem item = cms.DropDown.ClickedItem;
            string state = item != null ? item.Name : "";
            switch (state)
            {
                case nameof(rmi_brisi):
                    this.brisiTxtArt();
                    break;
                case nameof(rmi_Kopiraj):
                    this.kopirajTxtArt();
                    break;
                case nameof(rmi_Nalepi):
                    this.nalepiTxtArt();
                    break;
            }
        }

        /// <summary>
        /// The pasted text also becomes the barcode buffer, so later keystrokes extend what is
        /// shown.
        /// </summary>
        private void nalepiTxtArt()
        {
            if (Clipboard.ContainsText())
            {
                this.txt_artikal.Text = Clipboard.GetText();
                this.bp.setBuffer(this.txt_artikal.Text);
            }
        }
        /// <summary>
        /// Copies the barcode buffer, not the box text; KeyPress keeps the two the same.
        /// </summary>
        private void kopirajTxtArt()
        {
            Clipboard.SetText(this.bp.getBuffer());
        }
        /// <summary>
        /// Clears the buffer and the box together so they stay in step.
        /// </summary>
        private void brisiTxtArt()
        {
            this.bp.clearBuffer();
            this.txt_artikal.Text = null;
        }

        /// <summary>
        /// Exactly one of "start" and "finish/show" is enabled, depending on whether ap has an open
        /// pallet.
        /// </summary>
        private void UpdatePaleteMIStatuses()
        {
            bool otvoren = this.ap != null && this.ap.Paleta != null;
            this.rmi_prikaziPaletu.Enabled = otvoren;
            this.rmi_zapocniPaletu.Enabled = !otvoren;
            this.rmi_zavrsiPaletu.Enabled = otvoren;
        }

        private void rmi_prikaziPaletu_Click(object sender, EventArgs e)
        {
            this.OnPrikaziPaletu();
        }

        /// <summary>
        /// Does nothing when no receipts are loaded.
        /// </summary>
        private void rmi_zapocniPaletu_Click(object sender, EventArgs e)
        {
            if (ap.Prijemi != null && ap.Prijemi.Count > 0)
            {
                this.ZapocniPaletu();
            }
        }

        private void rmi_zavrsiPaletu_Click(object sender, EventArgs e)
        {
            this.ZatvoriPaletu();
        }

        /// <summary>
        /// Menu item states are recalculated just before the menu opens, so they reflect the
        /// current pallet.
        /// </summary>
        private void rdb_palete_DropDownOpening(object sender, EventArgs e)
        {
            this.UpdatePaleteMIStatuses();
        }
    }
}
