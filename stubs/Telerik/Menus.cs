// Stand-in for Telerik UI for WinForms: menus and buttons, on ToolStrip menus and Button.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Telerik.WinControls.UI {
    /// <summary>
    /// Telerik menu items, buttons and context menus are rebuilt here on WinForms ToolStrip menus
    /// and Button. A drop-down button or context menu refills its ToolStrip items from its
    /// RadItemCollection through RadItem.Fill each time it opens. RadContextMenuManager shows a
    /// control's menu on a right mouse-up.
    /// </summary>
    public class RadMenuItem : RadItem {
        public Font DescriptionFont { get; set; }
        public string DescriptionText { get; set; }
    }

    public class RadMenuHeaderItem : RadItem {
        internal override ToolStripItem CreateToolStripItem() {
            return new ToolStripLabel(Text) { Name = Name, Font = new Font(SystemFonts.MenuFont, FontStyle.Bold) };
        }
    }

    public class RadMenuSeparatorItem : RadItem {
        internal override ToolStripItem CreateToolStripItem() {
            return new ToolStripSeparator { Name = Name };
        }
    }

    public class RadButton : Button, ISupportInitialize {
        public RootRadElement RootElement { get; } = new RootRadElement();
        public bool AllowShowFocusCues { get; set; }
        public bool Focusable {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// dugme koje na klik prikazuje svoje stavke; DropDownOpening ide pre prikaza. Kao u Telerik-u je RadControl, a ne
    /// IButtonControl: kad je u fokusu nije podrazumevano dugme forme, pa ga Enter skeniranja ne pritiska
    /// </summary>
    public class RadDropDownButton : RadControl {
        readonly ContextMenuStrip menu = new ContextMenuStrip();
        public RadItemCollection Items { get; } = new RadItemCollection();
        public event EventHandler DropDownOpening;

        protected override void OnPaint(PaintEventArgs e) {
            ButtonRenderer.DrawButton(e.Graphics, ClientRectangle, Text, Font, false, PushButtonState.Normal);
        }

        protected override void OnClick(EventArgs e) {
            base.OnClick(e);
            DropDownOpening?.Invoke(this, EventArgs.Empty);
            RadItem.Fill(menu.Items, Items, null);
            menu.Show(this, new Point(0, Height));
        }

        protected override void Dispose(bool disposing) {
            if (disposing) menu.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// In Telerik, a split button's main part raises its click or runs its default item, and only
    /// the arrow opens the list. This one opens the list on any click, like its base.
    /// </summary>
    public class RadSplitButton : RadDropDownButton { }

    public class RadDropDownMenu : ContextMenuStrip {
        public RadItem ClickedItem { get; internal set; }
    }

    public class RadContextMenu : Component {
        public RadItemCollection Items { get; } = new RadItemCollection();
        public RadDropDownMenu DropDown { get; } = new RadDropDownMenu();
        public event EventHandler DropDownClosed;

        public RadContextMenu() {
            // zatvaranje se javlja posle klika na stavku (Mono zatvara meni pre Click dogadjaja stavke)
            DropDown.Closed += (s, e) => DropDown.BeginInvoke(new Action(() => DropDownClosed?.Invoke(this, EventArgs.Empty)));
        }

        public RadContextMenu(IContainer container) : this() {
            container?.Add(this);
        }

        public void Show(Control control, Point location) {
            DropDown.ClickedItem = null;
            RadItem.Fill(DropDown.Items, Items, item => DropDown.ClickedItem = item);
            DropDown.Show(control, location);
        }

        protected override void Dispose(bool disposing) {
            if (disposing) DropDown.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>desni klik na kontrolu otvara njen RadContextMenu</summary>
    public class RadContextMenuManager {
        readonly Dictionary<Control, RadContextMenu> menus = new Dictionary<Control, RadContextMenu>();

        public void SetRadContextMenu(Control control, RadContextMenu menu) {
            if (!menus.ContainsKey(control)) {
                control.MouseUp += (s, e) => {
                    RadContextMenu m;
                    if (e.Button == MouseButtons.Right && menus.TryGetValue(control, out m) && m != null)
                        m.Show(control, e.Location);
                };
            }
            menus[control] = menu;
        }
    }
}
