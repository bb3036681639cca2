/*
 * Test helpers that run WinForms control work on one STA thread with its own message loop, and
 * feed that work keyboard input and dialog answers. The static constructor of Ui starts the thread
 * and a hidden host form, and Run sends an action to that thread through the host and rethrows its
 * exception on the caller. Show, Pump and Type pump messages on whichever thread calls them, so
 * they act on the UI thread when called inside Run. Odgovori polls for a visible Dialogs.Dijalog
 * and answers it, and test parallelization is disabled so tests never share that thread at once.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UIControls.Tests {
    /// <summary>sve sto dira kontrole radi na jednoj UI niti, kao u programu</summary>
    static class Ui {
        static Form host;

        static Ui() {
            var ready = new ManualResetEvent(false);
            Form created = null;
            // nit ne sme da dira staticka polja dok traje staticki konstruktor
            var thread = new Thread(() => {
                created = new Form();
                // reading Handle creates the window, which Invoke in Run needs.
                var handle = created.Handle;
                ready.Set();
                // Run with no form pumps until the process ends; the thread is background so it
                // does not keep the process alive.
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            host = created;
        }

        public static void Run(Action action) {
            Exception error = null;
            // Invoke blocks until the action has finished; the exception is caught on the UI
            // thread and rethrown here with its original stack trace.
            host.Invoke(new Action(() => {
                try { action(); } catch (Exception e) { error = e; }
            }));
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static Form Show(Control control) {
            var form = new Form { Width = 1200, Height = 700 };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Pump();
            return form;
        }

        public static void Pump(int ms = 50) {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            // the loop runs at least once, so Pump(0) still does one DoEvents pass.
            do { Application.DoEvents(); Thread.Sleep(5); } while (DateTime.Now < end);
        }

        /// <summary>
        /// WndProc is protected, so it is reached through reflection.
        /// </summary>
        static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>
        /// depth first, so the deepest focused descendant wins; null when nothing under root has
        /// focus.
        /// </summary>
        static Control Focused(Control root) {
            foreach (Control c in root.Controls) {
                Control f = Focused(c);
                if (f != null) return f;
            }
            return root.Focused ? root : null;
        }

        /// <summary>
        /// tasteri kao od tastature (i barkod citaca): WM_KEYDOWN i WM_CHAR fokusiranoj kontroli forme, pre toga kao u petlji
        /// poruka PreProcessControlMessage (tasteri dijaloga: Enter pritiska dugme u fokusu ili AcceptButton)
        /// </summary>
        public static void Type(Form form, string text) {
            foreach (char c in text) {
                // other characters map by their uppercase code, e.g. 'a' becomes 65, which is
                // Keys.A, and '1' becomes 49, Keys.D1.
                Keys key = c == '\r' ? Keys.Return : c == '\x1b' ? Keys.Escape : (Keys)char.ToUpper(c);
                Posalji(form, 0x100, (int)key);
                Posalji(form, 0x102, c);
                Pump(5);
            }
        }

        static void Posalji(Form form, int poruka, int taster) {
            Control target = Focused(form) ?? form;
            Message m = Message.Create(target.Handle, poruka, (IntPtr)taster, IntPtr.Zero);
            // when preprocessing handles the key, for example Enter clicking AcceptButton, WndProc
            // is skipped so the key is not handled twice.
            if (target.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed) wndProc.Invoke(target, new object[] { m });
        }

        public static T Field<T>(object owner, string name) {
            // private fields declared in a base class are not found; GetField then returns null
            // and GetValue throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}

namespace UIControls.Tests {
    /// <summary>
    /// odgovara na modalne dijaloge koji se otvore: redom data dugmad ("OK:tekst" prvo upise tekst u polje dijaloga);
    /// odgovor koji se zavrsava sa \r se kuca u dijalog, kao sa tastature
    /// </summary>
    class Odgovori : IDisposable {
        /// <summary>
        /// a Forms timer ticks on the thread that created it, so create Odgovori on the UI thread.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 50 };
        readonly System.Collections.Generic.Queue<string> dugmad;
        string poslednje;
        public readonly System.Collections.Generic.List<string> Poruke = new System.Collections.Generic.List<string>();

        public Odgovori(params string[] dugmad) {
            this.dugmad = new System.Collections.Generic.Queue<string>(dugmad);
            // once the queue is empty the last answer repeats; with no answers it is "OK".
            poslednje = dugmad.LastOrDefault() ?? "OK";
            timer.Tick += (s, e) => {
                Form dijalog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is Dialogs.Dijalog && f.Visible);
                if (dijalog == null) return;
                string odgovor = this.dugmad.Count > 0 ? this.dugmad.Dequeue() : poslednje;
                // count 2 keeps later colons in the text, e.g. "OK:a:b" gives "OK" and "a:b".
                string[] delovi = odgovor.Split(new[] { ':' }, 2);
                Poruke.Add(string.Join(" ", dijalog.Controls.OfType<Label>().Select(l => l.Text)));
                if (odgovor.EndsWith("\r")) {
                    // Type pumps messages, so the timer is stopped to keep Tick from running again
                    // inside it.
                    timer.Stop();
                    Ui.Type(dijalog, odgovor);
                    timer.Start();
                    return;
                }
                // Single throws unless the dialog has exactly one direct TextBox child.
                if (delovi.Length > 1) dijalog.Controls.OfType<TextBox>().Single().Text = delovi[1];
                Svi(dijalog).OfType<Button>().Single(b => b.Text == delovi[0]).PerformClick();
            };
            timer.Start();
        }

        static System.Collections.Generic.IEnumerable<Control> Svi(Control c) {
            // yields every descendant in pre-order, so buttons inside panels are found too.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Svi(x)));
        }

        public void Dispose() { timer.Dispose(); }
    }
}
