// Stand-in for Telerik UI for WinForms: text boxes, each hosting a System.Windows.Forms.TextBox.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI {
    public class RadHostItem : RadItem {
        public RadHostItem(Control hostedControl) {
            HostedControl = hostedControl;
        }
        public Control HostedControl { get; }
    }

    public class RadTextBoxItem : RadHostItem {
        public RadTextBoxItem(TextBox textBox) : base(textBox) { }
    }

    public class RadTextBoxElement : RadElement {
        public RadTextBoxElement(RadTextBoxItem item) {
            TextBoxItem = item;
        }
        public RadTextBoxItem TextBoxItem { get; }
    }

    /// <summary>TextBox koji je sam svoj TextBoxItem: tastatura, Enter i Leave su njegovi</summary>
    public class RadTextBox : TextBox, ISupportInitialize {
        public RadTextBox() {
            TextBoxElement = new RadTextBoxElement(new RadTextBoxItem(this));
            ContextMenu = null;
        }

        // polje nema svoj meni (Mono-ov meni TextBox-a: Undo, Cut, Copy...), a prazan ContextMenuStrip (cmTXT ekrana)
        // se kao u .NET-u ne otvara: desni klik prikazuje samo RadContextMenu polja
        protected override void WndProc(ref Message m) {
            const int WM_CONTEXTMENU = 0x7B;
            if (m.Msg != WM_CONTEXTMENU || ContextMenuStrip?.Items.Count > 0) base.WndProc(ref m);
        }

        public RadTextBoxElement TextBoxElement { get; }
        public RootRadElement RootElement { get; } = new RootRadElement();

        // Mono pali Enter kontejnera sve dok aktivna kontrola nije Focused; pre nego sto prozor dobije fokus
        // aktivna kontrola kontejnera vazi kao fokusirana, da OnEnter koji fokusira ovo polje ne bi isao u beskonacnu rekurziju
        public override bool Focused {
            get { return base.Focused || (GetContainerControl() as ContainerControl)?.ActiveControl == this; }
        }
        public bool AllowShowFocusCues { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadTextBoxControl : RadControl {
        readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill };

        public RadTextBoxControl() {
            Controls.Add(textBox);
        }

        public override string Text {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public bool IsReadOnly {
            get { return textBox.ReadOnly; }
            set { textBox.ReadOnly = value; }
        }

        public bool WordWrap {
            get { return textBox.WordWrap; }
            set { textBox.WordWrap = value; }
        }
    }

    public class TextBlockElement : RadElement {
        public string Text { get; set; }
    }

    public class RadTokenizedTextItem {
        public RadTokenizedTextItem(string text) {
            Text = text;
        }
        public string Text { get; }
    }

    /// <summary>jedan token, prikazan kao Label u traci iznad teksta</summary>
    public class TokenizedTextBlockElement : TextBlockElement {
        public TokenizedTextBlockElement(RadTokenizedTextItem item) {
            Item = item;
            Text = item.Text;
        }
        public RadTokenizedTextItem Item { get; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public GradientStyles GradientStyle { get; set; }
    }

    public class TextBlockFormattingEventArgs : EventArgs {
        public TextBlockFormattingEventArgs(TextBlockElement textBlock) {
            TextBlock = textBlock;
        }
        public TextBlockElement TextBlock { get; }
    }

    /// <summary>tekst podeljen Delimiter-om u tokene; svaki raspored tokena javlja TextBlockFormatting</summary>
    public class RadAutoCompleteBox : RadControl {
        readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill };
        readonly FlowLayoutPanel tokens = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 22, WrapContents = false };
        readonly List<RadTokenizedTextItem> items = new List<RadTokenizedTextItem>();

        public RadAutoCompleteBox() {
            Controls.Add(textBox);
            Controls.Add(tokens);
            textBox.KeyDown += (s, e) => InvokeKeyDown(e);
            textBox.Click += (s, e) => InvokeClick(e);
            textBox.TextChanged += (s, e) => LayoutTokens();
        }

        public event EventHandler<TextBlockFormattingEventArgs> TextBlockFormatting;

        public char Delimiter { get; set; } = ';';

        public bool Multiline {
            get { return textBox.Multiline; }
            set { textBox.Multiline = value; }
        }

        public ReadOnlyCollection<RadTokenizedTextItem> Items {
            get { return items.AsReadOnly(); }
        }

        public override string Text {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        void LayoutTokens() {
            items.Clear();
            tokens.Controls.Clear();
            string[] parts = Text.Split(Delimiter);
            // poslednji deo bez delimitera jos nije token
            foreach (string part in parts.Take(parts.Length - 1).Where(p => p.Trim().Length > 0)) {
                var item = new RadTokenizedTextItem(part.Trim());
                items.Add(item);
                var element = new TokenizedTextBlockElement(item) { BackColor = SystemColors.Control };
                TextBlockFormatting?.Invoke(this, new TextBlockFormattingEventArgs(element));
                tokens.Controls.Add(new Label { Text = element.Text, AutoSize = true, BackColor = element.BackColor, Tag = element });
            }
        }
    }
}
