using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;

using BasicUtils;
using MSWComponents;
using MSWComponents.CrossRefProc;

using MSWData;
using MSWData.CrossReference;
using MSWData.MSWArtikli;
using MSWData.Porudzbine;
using MSWData.Retdata;

using MSWReports.Porudzbine;

using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

using UIControls.CustomColumns;
using UIControls.Dialogs;


namespace UIControls
{
   public partial class IsporukaCTL : UserControl
   {
      
      /// <summary>
      /// Holds the loaded orders. It stays null until loadPorudzbine creates it on the first load
      /// from the filter field, and Dispose releases it and sets it back to null.
      /// </summary>
      private AktivnePorudzbine ap = null;
      private AudioIndicator aui = null;
      /// <summary>
      /// Source of label data: OnLoad fills it with an AktivneDeklaracijePrijema instance, and
      /// napraviDeklaraciju queries it once per article.
      /// </summary>
      private AktivneDeklaracije ad = null;
      /// <summary>
      /// Turns the keystrokes forwarded by the form key handlers into barcodes and raises
      /// gotBarcode; loadPorudzbine refreshes its lookup cache with the IDs of the loaded orders.
      /// </summary>
      private BarCodeProcessor<PorudzbineACR> bp = null;
      /// <summary>
      /// The form found in InitCTLS whose key and resize events are hooked; it is kept so
      /// disposeCTLS can unhook that same form.
      /// </summary>
      private Form initForm = null;
      /// <summary>
      /// Milliseconds between the end of one pick refresh and the start of the next. It is used as
      /// a one-shot due time, not as a timer period.
      /// </summary>
      private int tajmerInterval = 1000;
      /// <summary>
      /// Constructed with only a callback, so it has an infinite due time and does not fire until
      /// tajmerStart arms it.
      /// </summary>
      private System.Threading.Timer tajmer = null;
      private Thread printingThread = null;
      /// <summary>
      /// Labels waiting to print. The UI thread enqueues in printDeklaracija and only
      /// deklaracijePrintingLoop dequeues, so the two threads share it without a lock.
      /// </summary>
      private ConcurrentQueue<DeklaracijaData> deklprint;

      private RadSplitButton btn_stampa;
      private RadSplitButton btn_funkcije;
      private Label label1;
      private RadMenuItem mi_listap;
      private RadMenuItem mi_listaodv;

      private RadMenuItem mi_reset;
      private RadMenuItem mi_potvrdi;

      /// <summary>
      /// Grid index of the uKorpi_col column, looked up again on each refreshGridData call.
      /// </summary>
      int _korpeColIndex = 0;
      /// <summary>
      /// Number of the active basket, or null when none is active. It drives the grid filter, is
      /// passed to each deduction, and selects which validation branch updates basket contents.
      /// </summary>
      short? _korpaID = null;
      /// <summary>
      /// True while form-level keystrokes go to the barcode processor. It is set false during cell
      /// edits and while the filter field is locked, so typing reaches those controls instead.
      /// </summary>
      bool _capBC = false;


      private UIControls.AdvTextBoxes.TokenTextBox ttxt_filterBroja;
      private RadMenuItem mi_listaNEodv;
      private RadContextMenuManager radCM;
      private RadContextMenu rcm_ArtikalTXT;
      private RadMenuHeaderItem radMenuHeaderItem1;
      private RadMenuItem rmi_Nalepi;
      private RadMenuItem rmi_Kopiraj;
      private RadMenuSeparatorItem radMenuSeparatorItem1;
      private RadMenuItem rmi_brisi;
      private System.Windows.Forms.ContextMenuStrip cmTXT;
      private RadContextMenu rcm_filterPolje;
      private RadContextMenu rcm_filter;
      private SplitContainer sp_master;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
      private Telerik.WinControls.UI.RadTextBox txt_artikal;
      private Telerik.WinControls.UI.RadGridView radGridView1;
      private UIControls.MojiDokumenti.MoPoPanel moPoPanel1;
      private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem2;
      private ArtikalInfo artikalInfo1;
      private Telerik.WinControls.UI.RadMenuItem rmi_updatePikirano;
      private Label label2;
      private UIControls.MojeKorpe.MoKoPanel moKoPanel1;
      private RadMenuSeparatorItem mi_korpa_separator;
      private RadMenuItem mi_razveziKorpu;
      private CheckBox cb_autoDeklaracije;
      private CheckBox cb_deljenjeDeklaracije;
      private CheckBox cb_stampaMasa;
      /// <summary>
      /// Tells tajmerTick whether to re-arm the one-shot timer. tajmerStop clears it, so a tick
      /// already in progress does not schedule another.
      /// </summary>
      private bool tajmerRun = false;

      /// <summary>
      /// Loop condition of the printing thread; stopPrintingThread clears it before joining.
      /// </summary>
      bool runPrinting = false;
      /// <summary>
      /// Starts signalled and is set again after every pass of the printing loop, so WaitOne
      /// returns at once and the loop in effect polls the queue every 100 ms.
      /// </summary>
      AutoResetEvent ar = new AutoResetEvent(true);
      /// <summary>
      /// Set at the start of Dispose so a second call skips the cleanup block. rearrangePanels also
      /// checks it to skip layout during teardown.
      /// </summary>
      private bool disposing = false;


      public IsporukaCTL()
      {
         // The queue exists before any handler can run; OnLoad later starts the thread that drains
         // it.
         deklprint = new ConcurrentQueue<DeklaracijaData>();
         InitializeComponent();
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);

         // InitCTLS runs first, so the form key events and barcode capture are wired before the
         // article box takes focus.
         InitCTLS();

         aui = new AudioIndicator();

         // bp must exist before its gotBarcode event is subscribed below, because the key handlers
         // forward characters to it.
         bp = new BarCodeProcessor<PorudzbineACR>();
         ad = new AktivneDeklaracijePrijema();

         // Starts the background loop that prints queued labels until Dispose stops it.
         startPrintingThread();
         
         bp.gotBarcode += bp_gotBarcode;

         // The Telerik menu is attached both to the RadTextBox and to its hosted Windows text box.
         // The hosted box's own ContextMenuStrip is replaced with cmTXT, to which the designer
         // gives no items.
         radCM.SetRadContextMenu(txt_artikal, rcm_ArtikalTXT);
         radCM.SetRadContextMenu(txt_artikal.TextBoxElement.TextBoxItem.HostedControl, rcm_ArtikalTXT);
         txt_artikal.TextBoxElement.TextBoxItem.HostedControl.ContextMenuStrip = cmTXT;
         txt_artikal.Focus();
         this.ActiveControl = txt_artikal;

         // Popup events re-lay out the popped panels, and LineCountChanged rechecks the active
         // basket.
         moKoPanel1.Popup += moKoPanel1_Popup;
         moKoPanel1.LineCountChanged += moKoPanel1_LineCountChanged;
         
         moPoPanel1.Popup += moPoPanel1_Popup;
         // Both panels poll on their own once started; deaktivirajKorpu pauses and resumes
         // moKoPanel1 around its dialog.
         moPoPanel1.startUpdating();
         
         moKoPanel1.startUpdating();
         // One-shot timer with no due time yet; tajmerStart arms it once orders have loaded.
         tajmer = new System.Threading.Timer(new TimerCallback(tajmerTick));

         // No orders are loaded yet, so this only refreshes the empty grid and hides the basket
         // column.
         refreshGridData();
      }

      private void moKoPanel1_LineCountChanged(object sender, EventArgs e)
      {
         // LCreload re-checks the active basket on the UI thread whenever the basket panel reports
         // a changed line count.
         LCreload();
      }

      delegate void LCreloadDelegate();
      private void LCreload()
      {
         // Invoke is synchronous, so the thread that raised the panel event waits until the check
         // has run on the UI thread.
         if (this.InvokeRequired)
         {
            LCreloadDelegate d = new LCreloadDelegate(LCreload);
            this.Invoke(d);
         }
         else
         {
            if (_korpaID.HasValue)
            {
               try
               {
                  // An ArgumentException from the basket check is taken to mean the basket is no
                  // longer valid, and it is deactivated; any other exception is rethrown.
                  moKoPanel1.checkStanjeKorpe(_korpaID.Value, false);
               }
               catch (System.ArgumentException)
               {
                  deaktivirajKorpu(_korpaID.Value);
               }
               catch (Exception ex)
               {
                  throw ex;
               }

            }
         }
      }

      protected override void OnEnter(EventArgs e)
      {
         base.OnEnter(e);

         // Each time the control gains focus, focus goes back to txt_artikal so scanner keystrokes
         // have a target.
         txt_artikal.Focus();
         this.ActiveControl = txt_artikal;
      }

      private void bp_gotBarcode(object sender, CPEventArgs e)
      {
         
         // Forwards each barcode completed by bp to the scan handling.
         procesuirajBarkode(e.BarCode);
      }

      private void procesuirajBarkode(BarcodeCrossRef barcodeCrossRef)
      {
         
         // With no orders loaded (ap null or holding no orders), every scan, including a basket
         // code, is rejected with the error sound and a message.
         if (ap != null && ap.Porudzbine.Count > 0)
         {
            Rezultat rez;
            string barkodTekst = null;

            // gotBarkod means the text matched a known barcode, so the deduction goes by article
            // ID and the barcode text is kept. Otherwise the raw text is tried as an article
            // number and barkodTekst stays null, which makes submitArtikal look up a barcode
            // itself.
            if (barcodeCrossRef.gotBarkod)
            {
               // The active basket is passed along, so basket-related statuses such as NEMA_KORPE
               // and PROMENA_KORPE can come back.
               rez = ap.skiniArtikal(barcodeCrossRef.artID, null, _korpaID);
               barkodTekst = barcodeCrossRef.barkod;
            }
            else
            {
               rez = ap.skiniArtikalByArtNo(barcodeCrossRef.barkod, null, _korpaID);
            }
            if (rez.status == Rezultat.statusiRezultata.IZVRSEN)
            {
               //Soound akcije
               soundOK();
               // On success the article field and optional label are updated. The grid then gets
               // its change-time sort if no sort is set, and the changed row is redrawn and made
               // current.
               submitArtikal(barkodTekst, barcodeCrossRef, rez);
               sortByChangeT();
               refreshGridData((LinijaPorudzbineKomplet)rez.entity);
            }
            else
            {
               // A basket code is checked only after the deduction has failed. A code such as K012
               // has four characters, starts with K and parses to basket 12, which is then
               // toggled.
               short kpID = 0;
               // Provera da li je očitan barkod korpe
               if (barcodeCrossRef.barkod.StartsWith("K") && barcodeCrossRef.barkod.Length == 4 && short.TryParse(barcodeCrossRef.barkod.Substring(1), out kpID))
               {
                  try
                  {
                     // toggleKorpaACT throws ArgumentException when another basket is active or
                     // when the basket does not belong to the loaded orders. That case plays the
                     // invalid sound and shows the message; any other exception plays the error
                     // sound and is rethrown.
                     toggleKorpaACT(kpID);
                  }
                  catch (System.ArgumentException ax)
                  {
                     //Soound akcije
                     soundInvalid();
                     prikaziPoruku(ax.Message);
                  }
                  catch (Exception ex)
                  {
                     soundError();
                     throw ex;
                  }
               }
               else
               {
                  // NEMA_REDA gets the same message as having no order open at all.
                  if (rez.status == Rezultat.statusiRezultata.NEMA_REDA)
                  {
                     //Soound akcije
                     soundError();
                     prikaziPoruku("Pre čekiranja artikala se mora otvoriti neka porudžbina.");
                  }
                  else
                  {
                     // The article is looked up only to name it in the message; if it is not
                     // found, the name part is an empty string.
                     ArtikalData art = ArtikalLookup.lookupArtikal(barcodeCrossRef.artID);

                     string artikalS = art == null ? "" : string.Format("{0} - {1}", art.artikal, art.opis);

                     //Soound akcije
                     soundInvalid();

                     // Statuses not listed here play the invalid sound but show no message.
                     switch (rez.status)
                     {
                        case Rezultat.statusiRezultata.NE_TREBA:
                           prikaziPoruku("Kupci nisu poručili očitani artikal " + artikalS + ".");
                           break;
                        case Rezultat.statusiRezultata.PREVISE_SKINUTO:
                           prikaziPoruku("Za očitani artikal " + artikalS + " se ne može odvojiti veća količina od potrebne.");
                           break;
                        case Rezultat.statusiRezultata.NEMA_KORPE:
                           prikaziPoruku("Artikal " + artikalS + " nije u ovoj korpi. Možete ga čekirati samo nakon zatvaranja korpe.");
                           break;
                        case Rezultat.statusiRezultata.PROMENA_KORPE:
                           prikaziPoruku("U trenutno aktivnoj korpi više ne bi trebalo da ima artikla " + artikalS + ". Proverite odakle ste ga uzeli.");
                           break;

                     }
                  }
               }
            }
         }
         else
         {
            //Soound akcije
            soundError();
            prikaziPoruku("Pre čekiranja artikala se mora otvoriti neka porudžbina.");
         }
      }

      delegate void toggleKorpaACT_DELG(short korpaID);
      private void toggleKorpaACT(short korpaID)
      {
         // The handle check avoids marshalling before the control has a window. Invoke is
         // synchronous, so the scan handler waits for the toggle and receives any exception it
         // throws.
         if (this.IsHandleCreated && this.InvokeRequired)
         {
            toggleKorpaACT_DELG DELG = new toggleKorpaACT_DELG(toggleKorpaACT);
            this.Invoke(DELG, new object[] { korpaID });
         }
         else
         {
            try
            {
               // With no active basket, the scanned one is activated. Scanning the active basket
               // again deactivates it. Any other basket is refused with a message naming both
               // baskets, e.g. scanning K005 while K012 is active.
               if (!_korpaID.HasValue)
               {
                  aktivirajKorpu(korpaID);
               }
               else
               {
                  if (_korpaID == korpaID)
                  {
                     deaktivirajKorpu(korpaID);
                  }
                  else
                  {
                     throw new System.ArgumentException("Korpa K" + korpaID.ToString("000") + ", nije trenutno u obradi.\n\rAktivna je korpa K" + _korpaID.Value.ToString("000") + ".");
                  }
               }
               // The unlink menu item is enabled only while a basket is active.
               mi_razveziKorpu.Enabled = _korpaID != null;
            }
            catch (Exception ex)
            {
               throw ex;
            }
         }
      }

      delegate void deaktivirajKorpuDELG(short korpaID);
      private void deaktivirajKorpu(short korpaID)
      {
         if (this.IsHandleCreated && this.InvokeRequired)
         {
            deaktivirajKorpuDELG DELG = new deaktivirajKorpuDELG(deaktivirajKorpu);
            this.Invoke(DELG, new object[] { korpaID });
         }
         else
         {
            try
            {
               try
               {
                  // Basket panel polling is paused for the whole check and dialog; the finally
                  // block restarts it even if deactivation throws.
                  moKoPanel1.stopUpdating();
                  // Only the basket the panel holds as active is handled; for any other number
                  // nothing changes.
                  if (korpaID == moKoPanel1.actKPID)
                  {
                     // An empty basket (quantity 0) is deactivated in the orders at once;
                     // otherwise the operator chooses in KorpaMultiChoice.
                     decimal kolicina = moKoPanel1.checkStanjeKorpe(korpaID);
                     if (kolicina == 0)
                     {
                        ap.deaktivirajkorpu(korpaID);
                        moKoPanel1.actKPID = null;
                        _korpaID = null;

                        refreshGridData();
                     }
                     else
                     {
                        Dialogs.KorpaMultiChoice kmch = new Dialogs.KorpaMultiChoice("K" + korpaID.ToString("000"));
                        DialogResult dr = kmch.ShowDialog();
                        kmch.Dispose();

                        // Cancel keeps the basket active. Yes also deactivates it in the orders.
                        // Any other non-cancel answer only clears the active basket locally and
                        // leaves it attached to the orders.
                        if (dr != DialogResult.Cancel)
                        {
                           if (dr == DialogResult.Yes)
                           {
                              ap.deaktivirajkorpu(korpaID);
                           }
                           moKoPanel1.actKPID = null;
                           _korpaID = null;
                           refreshGridData();
                        }
                     }
                  }



               }
               catch (Exception ex)
               {
                  throw ex;
               }
            }
            finally
            {
               moKoPanel1.startUpdating();
            }
         }
      }

      private void aktivirajKorpu(short korpaID)
      {
         try
         {
            // actKPID is set before _korpaID, so if setting actKPID throws, _korpaID keeps its old
            // value. An ArgumentException is rethrown with a prefix saying the basket does not
            // belong to the active orders.
            moKoPanel1.actKPID = korpaID;
            _korpaID = korpaID;
            refreshGridData();
         }
         catch (System.ArgumentException ax)
         {
            throw new System.ArgumentException("Korpa ne pripada aktivnim porudžbinama. \n\r" + ax.Message);
         }
         catch (Exception ex)
         {
            throw ex;
         }
      }

      private void razveziKorpu()
      {
         // Menu-driven unlink: after a yes/no confirmation the active basket is deactivated in the
         // orders and cleared locally. With no active basket nothing happens.
         if (_korpaID.HasValue)
         {
            DaNeDijalog dd = new DaNeDijalog();
            dd.Title = "Važno pitanje!";
            dd.Text = string.Format("Da li zaista želite da deaktivirate korpu K{0:000} i da je skinete sa trenutno aktivnih porudžbina?", _korpaID.Value);
            DialogResult dr = dd.ShowDialog();
            if (dr == DialogResult.Yes)
            {
               ap.deaktivirajkorpu(_korpaID.Value);
               moKoPanel1.actKPID = null;
               _korpaID = null;

               refreshGridData();
            }
            // The dialog is disposed whichever answer was given.
            dd.Dispose();
            dd = null;
         }
         
      }

      delegate void ponistiPoljeArtiklaDELG();
      private void ponistiPoljeArtikla()
      {
         // BeginInvoke queues the clear without waiting, so a caller on another thread is not
         // blocked by the UI thread.
         if (this.IsHandleCreated && artikalInfo1.InvokeRequired)
         {
            ponistiPoljeArtiklaDELG DELG = new ponistiPoljeArtiklaDELG(ponistiPoljeArtikla);
            this.BeginInvoke(DELG);
         }
         else
         {
            artikalInfo1.Clear();
         }
      }

      delegate void azurirajPoljeArtiklaDELG(decimal? faktorp, decimal? kolicina, string barkodstr, string artikal, string opis);
      private void azurirajPoljeArtikla(decimal? faktorp, decimal? kolicina, string barkodstr, string artikal, string opis)
      {
         // Same asynchronous marshalling as ponistiPoljeArtikla. The values travel as an object
         // array and are applied to artikalInfo1 on the UI thread.
         if (this.IsHandleCreated && artikalInfo1.InvokeRequired)
         {
            azurirajPoljeArtiklaDELG DELG = new azurirajPoljeArtiklaDELG(azurirajPoljeArtikla);
            this.BeginInvoke(DELG, new object[] { faktorp, kolicina, barkodstr, artikal, opis });
         }
         else
         {
            artikalInfo1.Barkod = barkodstr;
            artikalInfo1.Artikal = artikal;
            artikalInfo1.Faktor = faktorp;
            artikalInfo1.Kolicina = kolicina;
            artikalInfo1.Opis = opis;
         }
      }

      private void submitArtikal(string barkod, BarcodeCrossRef bref, Rezultat rez)
      {
         LinijaPorudzbineKomplet pkom = (LinijaPorudzbineKomplet)rez.entity;

         

         if (rez.status == Rezultat.statusiRezultata.IZVRSEN)
         {
            // With no scanned barcode (article-number entry, or a call without a cross-reference),
            // the best barcode for the article is looked up for the display and label. It may be
            // null, and then no barcode is shown.
            if (bref == null || !bref.gotBarkod)
            {
               BarcodeCrossRef barcref = bp.findBestBarcodeForArtID(pkom.artikal.artID);
               azurirajPoljeArtikla(pkom.artikal.faktorp, rez.kolicina, barcref?.barkod, pkom.artikal.artikal, pkom.artikal.opis);
               if (cb_autoDeklaracije.Checked)
               {
                  // Passing null as the copy count makes napraviDeklaraciju use the article's
                  // faktorp.
                  printDeklaracija(napraviDeklaraciju(barcref, pkom, null));
               }
            }
            else
            {
               azurirajPoljeArtikla(pkom.artikal.faktorp, rez.kolicina, barkod, pkom.artikal.artikal, pkom.artikal.opis);
               if (cb_autoDeklaracije.Checked)
               {
                  printDeklaracija(napraviDeklaraciju(bref, pkom, null));
               }
            }

         }
         else
         {
            // Any other status clears the article field.
            ponistiPoljeArtikla();
         }
      }

      private void submitArtikal(LinijaPorudzbineKomplet porudzbina, decimal kolicina)
      {
         
         // Used after a manual quantity edit: the edited difference is shown as the quantity and
         // used as the label copy count. For example, raising odvojeno from 2 to 5 shows 3 and
         // queues 3 copies.
         BarcodeCrossRef barcref = bp.findBestBarcodeForArtID(porudzbina.artikal.artID);
         azurirajPoljeArtikla(porudzbina.artikal.faktorp, kolicina, barcref?.barkod, porudzbina.artikal.artikal, porudzbina.artikal.opis);
         if (cb_autoDeklaracije.Checked)
         {
            printDeklaracija(napraviDeklaraciju(barcref, porudzbina, kolicina));
         }
      }
     
      private void submitArtikal(Rezultat rez)
      {
         submitArtikal(null, null, rez);
      }

      private void setBCCapture(bool capture)
      {
         // The shown text is cleared on every switch; only turning capture on moves focus to
         // txt_artikal.
         _capBC = capture;
         txt_artikal.Text = "";

         if (capture)
         {
            txt_artikal.Focus();
         }
      }

      private DeklaracijaData napraviDeklaraciju(BarcodeCrossRef barcodeCrossRef, LinijaPorudzbineKomplet pkom, decimal? kopija)
      {
         // Looks up the label for the article, using the loaded orders' kodJID and deklTipID. When
         // none exists, null is returned and printDeklaracija skips it.
         DeklaracijaData deklaracija = ad.getDeklaracijaByArtID(pkom.artikal.artID, ap.kodJID, ap.deklTipID);
         if (deklaracija != null)
         {
            // The barcode fields are filled only when a barcode is known.
            if (barcodeCrossRef != null)
            {
               deklaracija.bkID = barcodeCrossRef.barkodID;
               deklaracija.barkodstr = barcodeCrossRef.barkod;
            }
            // Without an explicit copy count, the article's faktorp is used; e.g. faktorp 6.00
            // gives 6 copies. Convert.ToInt16 rounds fractional values and throws for values
            // outside the short range.
            if (!kopija.HasValue)
            {
               kopija = pkom.artikal.faktorp;
            }
            // The label records the order line (paID) and the split flag as the checkbox stands at
            // that moment.
            deklaracija.praID = pkom.porudzbinaRed.paID;
            deklaracija.brojKopija = Convert.ToInt16(kopija);
            deklaracija.deljena = cb_deljenjeDeklaracije.Checked;
         }
         return deklaracija;
      }

      

      private void printDeklaracija(DeklaracijaData deklaracija)
      {
         // Only enqueues. Printing happens on the printing thread, so the scan handler returns
         // without waiting for the printer.
         if (deklaracija != null)
         {
            deklprint.Enqueue(deklaracija);
         }
      }
      

      protected void InitCTLS()
      {
         // accessing a parent control/form reference,       
         initForm = this.FindForm();

         // assigning event handlers externally
         if (initForm != null)
         {
            // KeyPreview lets the form receive key events before the focused control, so scanning
            // works whatever control has focus. The handlers mark the keys they consume as
            // handled.
            initForm.KeyPreview = true;
            initForm.KeyPress += initForm_KeyPress;
            initForm.KeyUp += initForm_KeyUp;
            initForm.KeyDown += initForm_KeyDown;
            initForm.Resize += initForm_Resize;
         }

         // Capture locks the other controls while the filter is typed; release loads the orders it
         // lists.
         ttxt_filterBroja.CaptureSignal += ttxt_filterBroja_CaptureSignal;
         ttxt_filterBroja.ReleaseSignal += ttxt_filterBroja_ReleaseSignal;



         // Grid edits turn barcode capture off and back on, and validate and save quantity
         // changes.
         radGridView1.CellBeginEdit += radGridView1_CellBeginEdit;
         radGridView1.CellValidating += radGridView1_CellValidating;
         radGridView1.CellEndEdit += radGridView1_CellEndEdit;

         // Capture starts on, so scans work as soon as the control has loaded.
         setBCCapture(true);

      }

      protected void disposeCTLS()
      {
         // Undoes InitCTLS, stops the timer and order panel polling, and turns KeyPreview back off
         // on the form.
         tajmerStop();
         moPoPanel1.stopUpdating();
         if (bp != null)
            bp.gotBarcode -= bp_gotBarcode;

         ttxt_filterBroja.CaptureSignal -= ttxt_filterBroja_CaptureSignal;
         ttxt_filterBroja.ReleaseSignal -= ttxt_filterBroja_ReleaseSignal;


         radGridView1.CellBeginEdit -= radGridView1_CellBeginEdit;
         radGridView1.CellValidating -= radGridView1_CellValidating;
         radGridView1.CellEndEdit -= radGridView1_CellEndEdit;

         if (initForm != null)
         {
            initForm.KeyPreview = false;
            initForm.KeyPress -= initForm_KeyPress;
            initForm.KeyUp -= initForm_KeyUp;
            initForm.KeyDown -= initForm_KeyDown;
            initForm.Resize -= initForm_Resize;
         }
      }

      private void initForm_KeyUp(object sender, KeyEventArgs e)
      {
         if (_capBC)
         {
            // Delete or Backspace while capturing empties the barcode buffer and the text that
            // mirrors it.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
               bp.clearBuffer();
               txt_artikal.Text = bp.getBuffer();
               e.Handled = true;
            }
         }
      }

      private void initForm_KeyDown(object sender, KeyEventArgs e)
      {
         if (_capBC)
         {
            // Enter is passed to the processor as a carriage return. KeyPress forwards nothing but
            // letters, digits and '-', so this is the only path for it.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
            {
               bp.processCharacter('\r');
               e.Handled = true;
            }
         }
      }

      private void initForm_KeyPress(object sender, KeyPressEventArgs e)
      {
         if (_capBC)
         {
            
            char c = e.KeyChar;
            // Only letters, digits and '-' reach the buffer. Every other character is swallowed
            // while capturing, and txt_artikal shows the current buffer; e.g. typing A, a space
            // and 1 leaves A1.
            if (char.IsLetterOrDigit(c) || c == '-')
            {
               bp.processCharacter(c);
            }
            e.Handled = true;
            txt_artikal.Text = bp.getBuffer();
         }
      }

      private void initForm_Resize(object sender, EventArgs e)
      {
         // A form resize re-lays out the popped panels.
         rearrangePanels();
      }

      delegate void sortByChangeTDelg();
      protected void sortByChangeT()
      {
         if (this.IsHandleCreated && radGridView1.InvokeRequired)
         {
            sortByChangeTDelg DELG = new sortByChangeTDelg(sortByChangeT);
            this.BeginInvoke(DELG);
         }
         else
         {
            // The descending tlastchange sort is added only when the grid has no sort at all.
            // While the designer's korpe_col sort or a user sort is present, nothing changes.
            if (radGridView1.SortDescriptors.Count == 0)
            {
               radGridView1.SortDescriptors.Insert(0, new SortDescriptor("tlastchange", ListSortDirection.Descending));
            }
         }
      }

      delegate void refreshGridDataDelg(LinijaPorudzbineKomplet prk);
      private void refreshGridData()
      {
         refreshGridData(null);
      }

      protected void refreshGridData(LinijaPorudzbineKomplet prk)
      {
         // BeginInvoke passes prk on unchanged; the handle check avoids marshalling before the
         // control has a window.
         if (this.IsHandleCreated && radGridView1.InvokeRequired)
         {
            refreshGridDataDelg DELG = new refreshGridDataDelg(refreshGridData);
            this.BeginInvoke(DELG, new object[] { prk });
         }
         else
         {
            bool sortDS = radGridView1.SortDescriptors.Contains("tlastchange");
            bool filterDS = radGridView1.FilterDescriptors.Contains("korpe_col");
            // With a line given, only the row with the same paID is redrawn, scrolled into view
            // and made current. Without one, the whole template is refreshed and the columns are
            // best-fitted.
            if (prk != null)
            {
               foreach (GridViewRowInfo row in radGridView1.Rows)
               {
                  LinijaPorudzbineKomplet prk_temp = (LinijaPorudzbineKomplet)row.DataBoundItem;
                  if (prk_temp.porudzbinaRed.paID == prk.porudzbinaRed.paID)
                  {
                     row.InvalidateRow();
                     row.EnsureVisible();
                     row.IsCurrent = true;
                     break;
                  }
               }
            }
            else
            {
               radGridView1.MasterTemplate.Refresh();
               radGridView1.BestFitColumns();
            }
            // The filter matches the basket text; e.g. basket 7 keeps rows whose Korpe text
            // contains K007. An existing korpe_col filter is left as it is, and it is removed once
            // no basket is active.
            if (_korpaID.HasValue)
            {
               if (!filterDS)
                  radGridView1.FilterDescriptors.Add(new FilterDescriptor("korpe_col", FilterOperator.Contains, "K" + _korpaID.Value.ToString("000")));

            }
            else if(filterDS)
            {
               radGridView1.FilterDescriptors.Remove("korpe_col");
            }

            // The basket quantity column is shown only while a basket is active, and it is told
            // which basket to show.
            _korpeColIndex = radGridView1.Columns["uKorpi_col"].Index;

            KorpaKolicinaColumn kkc = (KorpaKolicinaColumn)radGridView1.Columns[_korpeColIndex];

            kkc.IsVisible = _korpaID.HasValue;
            kkc.korpaID = _korpaID;
         }
      }

      private void radGridView1_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
      {
         // Capture goes off so typed digits reach the cell editor instead of the barcode buffer.
         // The line is reloaded from ap so the edit starts from the stored values.
         setBCCapture(false);
         if (ap != null && e.Row.DataBoundItem != null)
         {
            LinijaPorudzbineKomplet porudzbina = (LinijaPorudzbineKomplet)e.Row.DataBoundItem;
            ap.reloadLine(porudzbina);
         }
      }

      private void radGridView1_CellEndEdit(object sender, GridViewCellEventArgs e)
      {
         // Only odvojeno edits are saved. On a save error the line is reloaded and redrawn, so the
         // grid shows the stored values again, and the operator is told.
         if (ap != null && e.Column.Name == "odvojeno")
         {
            try
            {
               ap.saveChanges();
               soundOK();
            }
            catch (Exception ex)
            {
               soundError();
               ap.reloadLine((LinijaPorudzbineKomplet)e.Row.DataBoundItem);
               e.Row.InvalidateRow();

               prikaziPoruku("Došlo je do problema prilikom editovanja količina. \n\r" + ex.Message);
            }


         }
         // Capture is restored after every edit, whatever the column.
         setBCCapture(true);
      }

      private void radGridView1_CellValidating(object sender, CellValidatingEventArgs e)
      {
         decimal odvojeno, staroOdvojeno, diffOdvojenoCart, trazeno;

         // Runs only with an active editor and a non-null value, and only for the odvojeno column.
         if (e.ActiveEditor != null && e.Value != null)
         {
            string columnName = e.Column.Name;
            if (columnName == "odvojeno")
            {
               int porudzbinaRedID = 0;

               GridViewCellInfo cell = e.Row.Cells[e.ColumnIndex];
               object trazeno_cell = e.Row.Cells["trazenoDec"].Value;

               // Both the new value and the requested quantity (trazenoDec) must parse as
               // decimals; otherwise the edit is cancelled.
               if (Decimal.TryParse(e.Value.ToString(), out odvojeno) && trazeno_cell != null && Decimal.TryParse(trazeno_cell.ToString(), out trazeno))
               {

                  // diffOdvojenoCart is the change to apply: old 2 and new 5 give +3, old 5 and
                  // new 3 give -2. An old value that does not parse gives 0.
                  if (!Decimal.TryParse(e.OldValue.ToString(), out staroOdvojeno))
                  {
                     diffOdvojenoCart = 0; staroOdvojeno = 0;
                  }
                  else
                  {
                     diffOdvojenoCart = odvojeno - staroOdvojeno;
                  }
                  // The new quantity must lie between 0 and the requested quantity; with trazeno
                  // 4, a value of 4 passes and 4.5 or -1 is refused.
                  if (odvojeno > trazeno)
                  {
                     e.Cancel = true;
                     e.Row.ErrorText = "Ne može se odvojiti više nego što je predviđeno porudžbinom.";
                     cell.ErrorText = "Ne može se odvojiti više nego što je predviđeno porudžbinom.";
                     soundInvalid();
                  }
                  else if (odvojeno < 0)
                  {
                     e.Cancel = true;
                     e.Row.ErrorText = "Pogrešno je uneti količinu manju od nule.";
                     cell.ErrorText = "Pogrešno je uneti količinu manju od nule.";
                     soundInvalid();
                  }
                  else
                  {
                     cell.ErrorText = "";
                     e.Row.ErrorText = "";

                     if (ap != null)
                     {
                        if (e.Row.DataBoundItem != null)
                        {
                           LinijaPorudzbineKomplet porudzbina = (LinijaPorudzbineKomplet)e.Row.DataBoundItem;

                           porudzbinaRedID = porudzbina.porudzbinaRed.paID;
                           // A positive change is added to the active basket, logged against the
                           // line and the basket, and shown with optional labels for the
                           // difference.
                           if (diffOdvojenoCart > 0)
                           {
                              Rezultat rez = null;
                              if (_korpaID.HasValue)
                              {
                                 try
                                 {
                                    // azurirajKorpu must return IZVRSEN before anything is logged.
                                    // Any other status, or an exception, cancels the edit and
                                    // shows a dialog, so the new value is not accepted.
                                    rez = ap.azurirajKorpu(porudzbinaRedID, diffOdvojenoCart, _korpaID);
                                    if (rez.status == Rezultat.statusiRezultata.IZVRSEN)
                                    {
                                       // The ID of the line log entry ties the basket log entry to
                                       // it.
                                       int? logID = ap.ZavediPromenuVrednostiLinije(porudzbina.porudzbinaSig.dokLogID, DnevnikTipoviAktivnosti.TIPAKTIVNOSTI.PROMENA_VREDNOSTI, porudzbinaRedID, odvojeno, diffOdvojenoCart, DnevnikTipoviGresaka.TIPGRESKE.OPERATIVNA);
                                       ap.ZavediPromenuStanjaKorpe(logID, _korpaID, DnevnikTipoviAktivnosti.TIPAKTIVNOSTI.PROMENA_VREDNOSTI, porudzbinaRedID, odvojeno, diffOdvojenoCart);
                                       
                                       submitArtikal(porudzbina, diffOdvojenoCart);
                                    }
                                    else
                                    {
                                       e.Cancel = true;
                                       e.Row.ErrorText = rez.poruka;
                                       cell.ErrorText = rez.poruka;
                                       soundInvalid();
                                       InfoDijalog.Show(rez.poruka, string.Format("Problem u ažuriranju količine artikla {0} u korpi K{1:000}.", porudzbina.artikal.artikal, _korpaID));
                                    }

                                 }
                                 catch (Exception)
                                 {
                                    e.Cancel = true;
                                    e.Row.ErrorText = "Došlo je do problema prilikom ažuriranja količine artikala u korpama.";
                                    cell.ErrorText = "Došlo je do problema prilikom ažuriranja količine artikala u korpama.";
                                    soundError();
                                    InfoDijalog.Show(cell.ErrorText, string.Format("Problem u ažuriranju količine artikla {0} u korpi K{1:000}.", porudzbina.artikal.artikal, _korpaID));
                                 }
                              }
                              else
                              {
                                 // Without a basket, only the line change is logged before the
                                 // article is shown.
                                 ap.ZavediPromenuVrednostiLinije(porudzbina.porudzbinaSig.dokLogID, DnevnikTipoviAktivnosti.TIPAKTIVNOSTI.PROMENA_VREDNOSTI, porudzbinaRedID, odvojeno, diffOdvojenoCart, DnevnikTipoviGresaka.TIPGRESKE.OPERATIVNA);
                                 submitArtikal(porudzbina, diffOdvojenoCart);
                              }
                           }
                           else
                           {
                              // A zero or negative change goes through the same basket and logging
                              // steps with that difference, then clears the article field instead
                              // of printing labels.
                              if (_korpaID.HasValue)
                              {
                                 try
                                 {
                                    Rezultat rez = ap.azurirajKorpu(porudzbinaRedID, diffOdvojenoCart, _korpaID);
                                    if (rez.status == Rezultat.statusiRezultata.IZVRSEN)
                                    {
                                       int? logID = ap.ZavediPromenuVrednostiLinije(porudzbina.porudzbinaSig.dokLogID, DnevnikTipoviAktivnosti.TIPAKTIVNOSTI.PROMENA_VREDNOSTI, porudzbinaRedID, odvojeno, diffOdvojenoCart, DnevnikTipoviGresaka.TIPGRESKE.OPERATIVNA);
                                       ap.ZavediPromenuStanjaKorpe(logID, _korpaID, DnevnikTipoviAktivnosti.TIPAKTIVNOSTI.PROMENA_VREDNOSTI, porudzbinaRedID, odvojeno, diffOdvojenoCart);
                                       ponistiPoljeArtikla();
                                    }
                                    else
                                    {
                                       e.Cancel = true;
                                       e.Row.ErrorText = rez.poruka;
                                       cell.ErrorText = rez.poruka;
                                       soundInvalid();
                                       InfoDijalog.Show(rez.poruka, string.Format("Problem u ažuriranju količine artikla {0} u korpi K{1:000}.", porudzbina.artikal.artikal, _korpaID));
                                    }


                                 }
                                 catch (Exception)
                                 {
                                    e.Cancel = true;
                                    e.Row.ErrorText = "Došlo je do problema prilikom ažuriranja količine artikala u korpama.";
                                    cell.ErrorText = "Došlo je do problema prilikom ažuriranja količine artikala u korpama.";
                                    soundError();
                                    InfoDijalog.Show(cell.ErrorText, string.Format("Problem u ažuriranju količine artikla {0} u korpi K{1:000}.", porudzbina.artikal.artikal, _korpaID));
                                 }
                              }
                              else
                              {
                                 ap.ZavediPromenuVrednostiLinije(porudzbina.porudzbinaSig.dokLogID, DnevnikTipoviAktivnosti.TIPAKTIVNOSTI.PROMENA_VREDNOSTI, porudzbinaRedID, odvojeno, diffOdvojenoCart, DnevnikTipoviGresaka.TIPGRESKE.OPERATIVNA);
                                 ponistiPoljeArtikla();

                              }
                           }



                        }

                     }
                  }
               }
               else
               {
                  // The row error explains the failed conversion, and the cell keeps its old
                  // value.
                  e.Cancel = true;
                  e.Row.ErrorText = "Vrednosti polja nisu adekvatno prevedene u decimalne vrednosti.";
                  soundError();
               }
            }
         }

      }
      private void printPackageSlip(string sufiks = "", bool final = false, bool stampajMase = false)
      {
         string listname = null;
         string filename = null;
         try
         {
            if (ap != null)
            {
               // Data comes grouped per list. Each group gets its own PDF, print,
               // printed-confirmation and share upload, in that order.
               List<List<MSW_VW_PorudzbineKomplet>> data = ap.listaZaPakovanjePoListama(false);
               if (data != null && data.Any())
               {
                  foreach (List<MSW_VW_PorudzbineKomplet> list in data)
                  {
                     using (ListaZaPakovanjeStub lzp = new ListaZaPakovanjeStub())
                     {
                        // The file name is LZP, the suffix, a space and the group's first order
                        // number, e.g. "LZP 1234.pdf" with an empty suffix. incrementFileName
                        // derives the final name from it and the current time.
                        listname = "LZP" + sufiks + " " + list.FirstOrDefault().brojPorudzbine + ".pdf";
                        filename = MSWData.FileIO.FileUtils.incrementFileName(listname, DateTime.Now);

                        lzp.LoadReport(list, false, final, stampajMase, DateTime.Now);
                        lzp.PrintAndSave(filename, Preferences.documentPrinter);

                        // Lines are marked as printed only after printing and saving; the grid
                        // then reloads to show the new odstampano values.
                        ap.potvrdiOstampano(list);

                        refreshGridData();
                        lzp.Dispose();
                     }
                     saveToShare(filename);
                  }
               }
            }

         }
         catch (Exception ex)
         {
            // A failure stops the remaining lists; the message names the list that was being
            // worked on.
            InfoDijalog.Show("Pojavio se problem prilikom štampe liste '" + listname + "'. \n\r" + ex.Message, "Važno obaveštenje!\n\r" + ex.StackTrace);
         }
      }

      private bool printManifestSlip(string sufiks = "", int[] listeIDs = null, bool final = false, bool stampajMase = false)
      {
         // Same per-list flow as printPackageSlip, with the separated-items report (true flag),
         // the LOA prefix and an optional list ID filter. It returns false when anything fails,
         // and potvrdiListu relies on that result.
         bool retval = true;
         string listname = null;
         string filename = null;
         try
         {
            if (ap != null)
            {
               List<List<MSW_VW_PorudzbineKomplet>> data = ap.listaZaPakovanjePoListama(true, listeIDs);
               if (data != null && data.Any())
               {
                  foreach (List<MSW_VW_PorudzbineKomplet> list in data)
                  {
                     using (ListaZaPakovanjeStub lzp = new ListaZaPakovanjeStub())
                     {
                        listname = "LOA " + sufiks + " " + list.FirstOrDefault().brojPorudzbine + ".pdf";
                        filename = MSWData.FileIO.FileUtils.incrementFileName(listname, DateTime.Now);

                        lzp.LoadReport(list, true, final, stampajMase, DateTime.Now);
                        lzp.PrintAndSave(filename, Preferences.documentPrinter);

                        ap.potvrdiOstampano(list);

                        refreshGridData();
                        lzp.Dispose();
                     }
                     saveToShare(filename);
                  }
               }
            }
         }
         catch (Exception ex)
         {
            retval = false;
            InfoDijalog.Show("Pojavio se problem prilikom štampe liste '" + listname + "'. \n\r" + ex.Message, "Važno obaveštenje!");
         }
         return retval;
      }

      private void printLookupList()
      {
         printLookupList("", null, false);
      }

      private bool printLookupList(string sufiks, int[] listeIDs, bool final)
      {
         string listname = null;
         string filename = null;
         bool retVal = true;
         try
         {
            if (ap != null)
            {
               // Missing items are grouped per list, optionally limited to listeIDs.
               List<List<MSW_VW_PorudzbineKomplet>> data = ap.listaNedostajucihPoListama(listeIDs);
               if (data != null && data.Any())
               {
                  foreach (List<MSW_VW_PorudzbineKomplet> list in data)
                  {
                     using (ListaNedostajucihStub lnsd = new ListaNedostajucihStub())
                     {
                        listname = "LNA " + sufiks + " " + list.FirstOrDefault().brojPorudzbine + ".pdf";
                        filename = MSWData.FileIO.FileUtils.incrementFileName(listname, DateTime.Now);
                        
                        lnsd.LoadReport(list, DateTime.Now, final);
                        // Final runs only save the PDF; normal runs print and save. Unlike the
                        // other two reports, nothing is marked as printed here.
                        if (final)
                        {
                           lnsd.SaveOnly(filename);
                        }
                        else
                        {
                           lnsd.PrintAndSave(filename, Preferences.documentPrinter);
                        }
                        lnsd.Dispose();
                     }
                     saveToShare(filename);
                  }
               }
            }
            
         }
         catch (Exception ex)
         {
            InfoDijalog.Show("Pojavio se problem prilikom štampe liste '" + listname + "'. \n\r" + ex.Message, "Važno obaveštenje!");
            retVal = false;
         }
         return retVal;
      }

      private void saveToShare(string filename)
      {
         try
         {

            // The saved file is copied to the network share only when Preferences enables it. Any
            // failure is reported and swallowed, so the calling loop continues with the next list.
            if (Preferences.SaljiNaShare)
            {

               using (MSWComms.NetShareSync nss = new MSWComms.NetShareSync(Preferences.dataPath, Preferences.NetPath, Preferences.NetHost, Preferences.NetUser, Preferences.NetPass))
               {
                  nss.UploadFile(filename, false);
               }
            }
         }
         catch (Exception ex)
         {
            InfoDijalog.Show("Pojavio se problem prilikom slanja fajla u mrežno skladište. \n\r" + ex.Message, "Problem na mreži!");
         }
      }

      protected void resetCounterColumns()
      {
         if (ap != null)
         {
            DialogResult dr = DaNeDijalog.Show("Da li zaista želite da na nulu postavite polja \"" + radGridView1.Columns["odvojeno"].HeaderText + "\" i \"" + radGridView1.Columns["odstampano"].HeaderText + "\"?", "Reset količina.");

            if (dr == DialogResult.Yes)
            {
               // Grid updates are suspended while the counters are reset and the grid reloads,
               // then resumed.
               radGridView1.SuspendLayout();
               radGridView1.SuspendUpdate();

               ap.resetKolicina();
               refreshGridData();

               radGridView1.ResumeLayout();
               radGridView1.ResumeUpdate();
            }

         }
      }

      protected void potvrdiListu()
      {
         string poruka;
         bool retVal = true;
         List<string> ostale = new List<string>();
         try
         {
            if (ap != null)
            {
               radGridView1.SuspendLayout();
               radGridView1.SuspendUpdate();
               try
               {
                  // Each active list is confirmed on its own. A confirmed list has all its baskets
                  // deactivated, its final missing-items PDF saved and its final separated-items
                  // list printed. It is closed only if both documents succeeded.
                  foreach (string listName in ap.getAktivneBrojevePorudzbina())
                  {

                     poruka = "Da li ste sigurni da želite da potvrdite listu broj: " + listName + "?";
                     DialogResult dr = DaNeDijalog.Show(poruka, "Potvrda liste.");

                     if (dr == DialogResult.Yes)
                     {
                        ap.deaktivirajSvekorpe(listName);
                        // If the list name maps to no ID, nothing is printed and retVal keeps its
                        // true value, so the list is still closed.
                        int? id = ap.listNameToListID(listName);
                        if (id != null)
                        { 
                           retVal = printLookupList("F", new[] { (int)id }, true);
                           retVal &= printManifestSlip("F", new[] { (int)id }, true, cb_stampaMasa.Checked);
                        }
                     
                        if (retVal)
                        {
                           ap.zakljuciListu(listName);
                        }
                        else
                        {
                           // The exception leaves the loop, so later lists are not offered. The
                           // outer catch reports it, and the finally block resumes the grid.
                           throw new Exception( "Lista '" + listName + "' nije potvrđena zato što je došlo do greške prilikom čuvanja dokumentacije.");
                        }

                     }
                     else
                     {
                        ostale.Add(listName);
                     }
                  }

                  // Declined lists are reloaded on their own and written back as filter tokens;
                  // e.g. declining P2 out of P1 and P2 leaves "P2|" in the filter. If none were
                  // declined, all orders are closed and the filter is cleared.
                  if (ostale.Count > 0)
                  {
                     string[] brpor_red = null;
                     try
                     {
                        brpor_red = loadPorudzbine(ostale.ToArray());
                        ttxt_filterBroja.Text = string.Join("|", brpor_red) + "|";
                        validateBlocks(brpor_red, ttxt_filterBroja);
                     }
                     catch (Exception ex)
                     {
                        prikaziPoruku(ex.Message);
                     }
                  }
                  else
                  {
                     closePorudzbine();

                     ttxt_filterBroja.Text = "";

                     refreshGridData();
                  }
               }
               finally
               {
                  radGridView1.ResumeLayout();
                  radGridView1.ResumeUpdate();
               }
            }

         }
         catch (Exception ex)
         {
            InfoDijalog.Show("Došlo je do problema prilikom potvrđivanja liste. \n\r" + ex.Message, "Važno obaveštenje.");
         }

      }

      private void processTXTchange(UIControls.AdvTextBoxes.TokenTextBox txt)
      {
         // Loads orders only if the filter text changed, then marks each token. The other controls
         // are always unlocked, even after an error message.
         if (txt.changed)
         {
            try
            {
               string[] brpor_red = loadPorudzbine(txt.stringItems);
               validateBlocks(brpor_red, txt);
            }
            catch (Exception ex)
            {
               prikaziPoruku(ex.Message);
            }
         }
         unlockAll();
      }

      private void validateBlocks(string[] brojeviP, UIControls.AdvTextBoxes.TokenTextBox txt)
      {
         // Each token is matched case-insensitively against the numbers that loaded. A match is
         // shown with the loaded spelling and marked valid (token ab12 with loaded AB12 becomes a
         // valid AB12 block); anything else is marked invalid.
         foreach (string brojP in txt.stringItems)
         {
            string tmp = null;
            for (int i = 0; i < brojeviP.Length; i++)
            {
               if (brojeviP[i].ToLower() == brojP.ToLower())
               {
                  
                  tmp = brojeviP[i];
                  break;
               }
            }
            txt.validateBlock(tmp ?? brojP, tmp != null, null);
         }
      }
      private string[] loadPorudzbine(string[] idstrings)
      {
         string[] retVal = null;
         try
         {
            int[] parIDovi;
            // ap is created on first use and reused after that; loadOrders returns the order
            // numbers it could load.
            if (ap == null) ap = new AktivnePorudzbine();
            retVal = ap.loadOrders(idstrings);

            // The barcode cache is rebuilt for the loaded order IDs so scans resolve against them,
            // then the grid is rebound to all lines.
            parIDovi = ap.getAktivneIDovePorudzbina().ToArray();
            bp.updateCache(parIDovi);
            radGridView1.DataSource = ap.getAllLines();

            // The pick refresh timer starts only when at least one order has loaded.
            if (retVal != null && retVal.Length > 0)
               tajmerStart();

            // Any active basket is dropped on reload, and the basket panel gets the new order IDs.
            _korpaID = null;
            moKoPanel1.actKPID = null;

            moKoPanel1.pIDs = parIDovi;
            refreshGridData();
         }
         catch (Exception ex)
         {
            throw ex;
         }
         return retVal;
      }

      private void closePorudzbine()
      {
         // The timer is stopped before closing, so no later tick refreshes closed orders; basket
         // state is then cleared.
         tajmerStop();
         ap.closeOrders();

         _korpaID = null;

         moKoPanel1.actKPID = null;
         moKoPanel1.pIDs = null;
      }

      delegate void prikaziPorukuDelg(string poruka);
      private void prikaziPoruku(string poruka)
      {
         // BeginInvoke does not wait for the dialog, so the printing thread and the timer can
         // report errors without blocking.
         if (this.IsHandleCreated && this.InvokeRequired)
         {
            prikaziPorukuDelg pp = new prikaziPorukuDelg(prikaziPoruku);
            this.BeginInvoke(pp, new object[] { poruka });
         }
         else
         {
            InfoDijalog.Show(poruka, "Greška!");
         }
      }

      delegate void lockOthersDelegate(Control control);
      /// <summary>
      /// Metoda se koristi za zaključavanje svih kontrola oko - osim one na kojoj postoji događaj koji je potrebno izvršiti sa učitanim sadržajem polja
      /// </summary>
      /// <param name="control">Control na kome se ne zaključavaju ponudjene kontrole</param>
      protected void lockOthers(Control control)
      {
         if (this.IsHandleCreated && control.InvokeRequired)
         {
            lockOthersDelegate del = new lockOthersDelegate(lockOthers);
            this.BeginInvoke(del, new object[] { control });
         }
         else
         {
            // Capture goes off so the filter field receives typing. Every non-Label control in
            // both panels is disabled, except the one whose Name equals control's.
            setBCCapture(false);

            foreach (Control c in sp_master.Panel1.Controls)
            {
               if (c.Name != control.Name && c.GetType().Name != "Label")
               {
                  c.Enabled = false;
               }
            }
            foreach (Control c in sp_master.Panel2.Controls)
            {
               if (c.Name != control.Name && c.GetType().Name != "Label")
               {
                  c.Enabled = false;
               }
            }
         }
      }

      delegate void unlockAllDelegate();
      /// <summary>
      /// Otključava sve kontrole. Metoda se poziva po završetku manipulacije sadržajem polja.
      /// </summary>
      protected void unlockAll()
      {
         if (this.IsHandleCreated && this.InvokeRequired)
         {
            unlockAllDelegate del = new unlockAllDelegate(unlockAll);
            this.BeginInvoke(del);
         }
         else
         {
            // Capture is turned back on, every control in both panels is enabled (including ones
            // lockOthers never disabled), and the article field gets focus.
            setBCCapture(true);
            foreach (Control c in sp_master.Panel1.Controls)
            {
               c.Enabled = true;
            }
            foreach (Control c in sp_master.Panel2.Controls)
            {
               c.Enabled = true;
            }
            txt_artikal.Enabled = true;
            txt_artikal.Focus();
         }

      }

      private void tajmerStart()
      {
         // Arms a single tick after tajmerInterval with no period. If the timer has not been
         // created yet, only the flag is set.
         if (tajmer != null) tajmer.Change(tajmerInterval, Timeout.Infinite);
         tajmerRun = true;
      }

      private void tajmerTick(object state)
      {
         
         try
         {
            if (ap != null)
            {
               // The refresh runs only while orders exist.
               osveziPikove();
            }

         }
         catch (Exception ex)
         {
            // Errors are shown on the UI thread with Invoke, so the timer thread waits for that
            // call to return before re-arming.
            this.Invoke(new Action(() => InfoDijalog.Show("Došlo je do problema prilikom osvežavanja stanja pikova. \n\r" + ex.Message, "Obratite pažnju.")));
         }
         finally
         {
            // Re-arming in finally schedules the next tick 1000 ms after this one ends, rather
            // than on a fixed period; tajmerStop breaks the chain.
            if (tajmerRun)
            {
               tajmerStart();
            }
         }
      }

      delegate void osveziPikoveDelg();
      private void osveziPikove()
      {
         // When the parent form has a handle, the refresh runs on the UI thread through a
         // synchronous Invoke; otherwise it runs on the timer thread.
         if (this.ParentForm != null && this.ParentForm.IsHandleCreated && this.InvokeRequired)
         {
            osveziPikoveDelg DELG = new osveziPikoveDelg(osveziPikove);
            this.Invoke(DELG);
         }
         else
         {
            ap.azurirajStanjePikova();
         }
      }

      private void tajmerStop()
      {
         // Disarms the timer and clears tajmerRun, so a tick that is running does not re-arm it.
         if (tajmer != null) tajmer.Change(Timeout.Infinite, Timeout.Infinite);
         tajmerRun = false;
      }

      private void soundError()
      {
         // aui is created in OnLoad and released in Dispose, so the sound helpers are usable only
         // between those two points.
         aui.playSound(AudioIndicator.SOUNDS.Error);
      }

      private void soundOK()
      {
         aui.playSound(AudioIndicator.SOUNDS.OK);
      }

      private void soundInvalid()
      {
         aui.playSound(AudioIndicator.SOUNDS.invalid);
      }

      private void rearrangePanels()
      {
         if (!disposing)
         {
            // Popped panels sit at the grid's right edge, 240 pixels wide, starting below the top
            // row. With the designer sizes (grid top 70, right 1360, height 517; table height 62),
            // they start at x 1120 and y 132.
            int gridHeight = radGridView1.Height;
            int panelWidth = 240;

            int y = radGridView1.Top + tableLayoutPanel1.Height;
            int x = radGridView1.Right - panelWidth;

            // When both are popped they share the grid height: each is 258 high (517 / 2, integer
            // division), and moKoPanel1 starts at moPoPanel1's bottom, y 390.
            bool doublePanels = moPoPanel1.popped & moKoPanel1.popped;

            if (moPoPanel1.popped)
            {
               moPoPanel1.Panel.Top = y;
               moPoPanel1.Panel.Left = x;
               if (doublePanels) moPoPanel1.Panel.Height = gridHeight / 2;
               else moPoPanel1.Panel.Height = gridHeight;
               moPoPanel1.Panel.Width = panelWidth;
            }

            if (moKoPanel1.popped)
            {
               if (doublePanels)
               {
                  moKoPanel1.Panel.Height = gridHeight / 2;
                  moKoPanel1.Panel.Top = moPoPanel1.Panel.Bottom;
               }
               else
               {
                  moKoPanel1.Panel.Height = gridHeight;
                  moKoPanel1.Panel.Top = y;
               }
               moKoPanel1.Panel.Left = x;
               moKoPanel1.Panel.Width = panelWidth;
            }
         }
      }

      private void startPrintingThread()
      {
         // Any previous printing thread is stopped and joined first, so a single loop drains the
         // queue.
         stopPrintingThread();

         printingThread = new Thread(deklaracijePrintingLoop);
         runPrinting = true;
         printingThread.Start();
      }

      private void deklaracijePrintingLoop()
      {
         // count gives each print job a distinct name, e.g. deklaracija0, then deklaracija1.
         int count = 0;
         while (runPrinting)
         {
            ar.WaitOne();
            try
            {
               // Everything queued is drained before waiting again; each label uses its own report
               // object, which is disposed after printing.
               while (!deklprint.IsEmpty)
               {
                  using (MSWReports.Prijem.DeklaracijaStub deklaracijaLP = new MSWReports.Prijem.DeklaracijaStub())
                  {
                     DeklaracijaData dd;
                     // Only this thread dequeues, so after IsEmpty was false the dequeue is
                     // expected to succeed; the 10 ms retry covers an attempt that does not.
                     while (!deklprint.TryDequeue(out dd))
                     {
                        Thread.Sleep(10);
                     }

                     try
                     {
                        deklaracijaLP.Print(dd, "deklaracija" + count++, Preferences.labelPrinter);
                     }
                     catch (Exception ex)
                     {
                        // A failed label is reported and dropped, and the loop moves on to the
                        // next one.
                        prikaziPoruku("Došlo je do problema prilikom štampe deklaracije za artikal: " + dd.artikal + ", sa barkodom: " + dd.barkodstr + " \n\r" + ex.Message);
                     }
                  }
               }
            }
            catch (Exception ex)
            {
               prikaziPoruku("Pojavio se problem prilikom štampe deklaracija. \n\r" + ex.Message);
            }
            finally
            {
               ar.Set();
            }
            // This pause sets how often an empty queue is checked.
            Thread.Sleep(100);
         }
      }

      private void stopPrintingThread()
      {
         if (printingThread != null)
         {
            // Join waits for the current pass, including every label still queued, plus up to the
            // 100 ms pause.
            runPrinting = false;
            printingThread.Join();
            printingThread = null;
         }
      }

      public void Dispose()
      {
         if (!disposing)
         {
            // The printing thread is stopped first, then the timer and the event hooks. After that
            // bp, aui, ap and the timer are released, so the printing loop and the timer are no
            // longer running when those objects go.
            disposing = true;
            stopPrintingThread();

            tajmerStop();
            disposeCTLS();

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

            if (tajmer != null)
            {
               tajmer.Dispose();
               tajmer = null;
            }
            try
            {
               // Errors during panel unsubscription and disposal are ignored, so the remaining
               // cleanup still runs.
               moKoPanel1.Popup -= moKoPanel1_Popup;
               moKoPanel1.LineCountChanged -= moKoPanel1_LineCountChanged;
               
               moPoPanel1.Popup -= moPoPanel1_Popup;
               moKoPanel1.Dispose();
               moPoPanel1.Dispose();
            }
            catch (Exception)
            {
               
            }

            if (disposing && (components != null))
            {
               components.Dispose();
            }
         }
         // base.Dispose runs on every call, repeated ones included, while the block above runs
         // only once.
         base.Dispose(disposing);
      }

      protected override void Dispose(bool disposing)
      {
         // Routes the framework's Dispose(bool) calls into the guarded Dispose() above; the
         // argument is not used.
         Dispose();
      }

      /// <summary>
      /// Event za otključavanje orostalih kontrola nakon unosa tekstualnog dela
      /// </summary>
      private void ttxt_filterBroja_ReleaseSignal(object sender, EventArgs e)
      {
         processTXTchange((UIControls.AdvTextBoxes.TokenTextBox)sender);
      }

      /// <summary>
      /// Event za zaključavanje orostalih kontrola radi unosa tekstualnog dela
      /// </summary>
      private void ttxt_filterBroja_CaptureSignal(object sender, EventArgs e)
      {
         lockOthers((Control)sender);
      }

      private void mi_reset_Click(object sender, EventArgs e)
      {
         resetCounterColumns();
      }

      private void mi_listap_Click(object sender, EventArgs e)
      {
         // The packing list uses the mass-printing flag from cb_stampaMasa at the time of the
         // click.
         printPackageSlip("", false, cb_stampaMasa.Checked);
      }

      private void mi_listaodv_Click(object sender, EventArgs e)
      {
         printManifestSlip("", null, false, cb_stampaMasa.Checked);
      }

      private void mi_listaNEodv_Click(object sender, EventArgs e)
      {
         printLookupList();
      }

      private void mi_potvrdi_Click(object sender, EventArgs e)
      {
         potvrdiListu();
      }

      private void txt_artikal_MouseDown(object sender, MouseEventArgs e)
      {

      }

      private void rcm_ArtikalTXT_DropDownClosed(object sender, EventArgs e)
      {
         // Dispatches by the Name of the clicked item; closing the menu without a click gives no
         // item and does nothing.
         RadContextMenu rcm = (RadContextMenu)sender;
         RadItem rSubItem = rcm.DropDown.ClickedItem;
         string element = rSubItem?.Name;
         if (element != null)
         {
            if (element == rmi_brisi.Name)
            {
               brisiTxtArt();
            }
            else if (element == rmi_Kopiraj.Name)
            {
               kopirajTxtArt();
            }
            else if (element == rmi_Nalepi.Name)
            {
               nalepiTxtArt();
            }
         }

      }

      private void brisiTxtArt()
      {
         // Clears both the processor buffer and the shown text, so the next scan starts from an
         // empty buffer.
         bp.clearBuffer();
         txt_artikal.Text = null;
      }

      private void kopirajTxtArt()
      {
         // Copies the processor's buffer, not the text box contents.
         Clipboard.SetText(bp.getBuffer());
      }

      private void nalepiTxtArt()
      {
         // Pasted text goes into both the box and the processor buffer, so the buffer matches what
         // is shown.
         if (Clipboard.ContainsText())
         {
            txt_artikal.Text = Clipboard.GetText();
            bp.setBuffer(txt_artikal.Text);
         }
      }

      private void rmi_updatePikirano_Click(object sender, EventArgs e)
      {
         if (ap != null)
         {
            // Triggers a pick refresh on demand, outside the timer cycle.
            ap.azurirajStanjePikova(null, null);
         }
      }

      private void moPoPanel1_Popup(object sender, EventArgs e)
      {
         rearrangePanels();
      }

      private void moKoPanel1_Popup(object sender, EventArgs e)
      {
         rearrangePanels();
      }

      private void mi_razveziKorpu_Click(object sender, EventArgs e)
      {
         razveziKorpu();
      }
   }
}
