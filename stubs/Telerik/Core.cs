// Stand-in for Telerik UI for WinForms (Telerik.WinControls, .UI, .Data, .UI.Export), which no registry serves.
// Written from the calls of UIControls only; System.Windows.Forms does the real work.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls {
    public enum GradientStyles { Solid }

    public class RadElement {
        public string Name { get; set; }
        public bool StretchHorizontally { get; set; }
        public bool StretchVertically { get; set; }
    }

    public class RootRadElement : RadElement {
        public Rectangle ControlBounds { get; set; }
        public Size MinSize { get; set; }
    }

    public class EditorRootRadElement : RootRadElement { }

    public class RadThemeManager : Component { }

    /// <summary>stavka menija; kad se prikaze postaje ToolStripItem</summary>
    public class RadItem : RadElement {
        public string Text { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public Font Font { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public bool Enabled { get; set; } = true;
        public event EventHandler Click;

        public void PerformClick() {
            if (Enabled) Click?.Invoke(this, EventArgs.Empty);
        }

        internal virtual ToolStripItem CreateToolStripItem() {
            var tsi = new ToolStripMenuItem(Text) { Name = Name, Enabled = Enabled };
            if (Font != null) tsi.Font = Font;
            return tsi;
        }

        /// <summary>puni meni stavkama; klik na stavku javlja se preko clicked pa PerformClick</summary>
        internal static void Fill(ToolStripItemCollection target, RadItemCollection items, Action<RadItem> clicked) {
            target.Clear();
            foreach (RadItem item in items) {
                RadItem current = item;
                ToolStripItem tsi = item.CreateToolStripItem();
                tsi.Click += (s, e) => { clicked?.Invoke(current); current.PerformClick(); };
                target.Add(tsi);
            }
        }
    }

    public class RadItemCollection : Collection<RadItem> {
        public void AddRange(params RadItem[] items) {
            foreach (RadItem item in items) Add(item);
        }
    }

    public class RadControl : Control, ISupportInitialize {
        public RootRadElement RootElement { get; } = new RootRadElement();
        /// <summary>
        /// ThemeName is only stored in this stub, whereas in Telerik UI for WinForms setting it
        /// applies the named theme to the control.
        /// </summary>
        public string ThemeName { get; set; }
        public bool EnableGestures { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        // dogadjaji hostovanog TextBox-a stizu do OnKeyDown/OnClick kontrole
        internal void InvokeKeyDown(KeyEventArgs e) { OnKeyDown(e); }
        internal void InvokeClick(EventArgs e) { OnClick(e); }
    }
}

namespace Telerik.WinControls.UI.Export {
    public enum DisplayFormatType { }
}
