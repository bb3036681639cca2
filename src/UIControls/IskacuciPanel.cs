using System;
using System.Windows.Forms;

namespace UIControls {
    /// <summary>
    /// malo dugme cijim klikom iskace Panel preko sadrzaja (mesto mu odredjuje ekran) i javlja Popup;
    /// dok traje osvezavanje, lista u panelu se na svakih Interval sekundi cita iz fajla podataka
    /// </summary>
    public abstract class IskacuciPanel : UserControl {
        readonly Button dugme = new Button { Dock = DockStyle.Fill };
        readonly Timer tajmer = new Timer();
        protected readonly ListBox lista = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        protected IskacuciPanel(string naziv) {
            dugme.Text = naziv;
            dugme.Click += (s, e) => popup(!popped);
            Controls.Add(dugme);
            Panel = new Panel { Visible = false, BorderStyle = BorderStyle.FixedSingle };
            Panel.Controls.Add(lista);
            tajmer.Tick += (s, e) => osvezi();
            Interval = 5;
        }

        public event EventHandler Popup;

        public Panel Panel { get; }
        public bool popped { get; private set; }

        /// <summary>interval osvezavanja u sekundama</summary>
        public long Interval {
            get { return tajmer.Interval / 1000; }
            set { tajmer.Interval = (int)Math.Max(1, value) * 1000; }
        }

        void popup(bool prikazi) {
            popped = prikazi;
            if (prikazi) {
                // panel ide preko kontejnera u kome je tabela sa ovim dugmetom
                Control host = Parent is TableLayoutPanel ? Parent.Parent : Parent;
                if (Panel.Parent != host) host?.Controls.Add(Panel);
                osvezi();
                Panel.BringToFront();
            }
            Panel.Visible = prikazi;
            Popup?.Invoke(this, EventArgs.Empty);
        }

        public void startUpdating() {
            osvezi();
            tajmer.Start();
        }

        public void stopUpdating() {
            tajmer.Stop();
        }

        protected abstract void osvezi();

        protected override void Dispose(bool disposing) {
            if (disposing) {
                tajmer.Dispose();
                Panel.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
