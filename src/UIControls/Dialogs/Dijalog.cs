/*
 * Builds modal message dialogs on a shared base form. The message label fills the form above a
 * bottom strip of buttons laid out right to left, and each button closes the dialog with its own
 * DialogResult. InfoDijalog offers only OK and DaNeDijalog offers Da and Ne. Their static Show
 * helpers create, show and dispose the form and return the chosen result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace UIControls.Dialogs {
    /// <summary>modalni dijalog sa porukom i dugmadima koja vracaju svoj DialogResult</summary>
    public class Dijalog : Form {
        protected readonly Label poruka = new Label { Dock = DockStyle.Fill, Padding = new Padding(10) };
        protected readonly FlowLayoutPanel dugmad = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };

        public Dijalog() {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(420, 160);
            Controls.Add(poruka);
            Controls.Add(dugmad);
        }

        /// <summary>
        /// Because the buttons flow right to left, the first button added ends up rightmost.
        /// </summary>
        protected Button dugme(string tekst, DialogResult rezultat) {
            var b = new Button { Text = tekst, DialogResult = rezultat };
            dugmad.Controls.Add(b);
            return b;
        }
    }

    public class InfoDijalog : Dijalog {
        public InfoDijalog() {
            // OK is both the accept and the cancel button, so Enter and Escape both return OK.
            AcceptButton = CancelButton = dugme("OK", DialogResult.OK);
        }

        public static DialogResult Show(string message, string title) {
            using (var d = new InfoDijalog { Text = title }) {
                d.poruka.Text = message;
                return d.ShowDialog();
            }
        }
    }

    /// <summary>pitanje sa Da/Ne; Title je naslov prozora, Text je pitanje</summary>
    public class DaNeDijalog : Dijalog {
        public DaNeDijalog() {
            // Escape answers No. Ne is added first so it sits on the right, with Da to its left.
            CancelButton = dugme("Ne", DialogResult.No);
            AcceptButton = dugme("Da", DialogResult.Yes);
        }

        public string Title {
            get { return base.Text; }
            set { base.Text = value; }
        }

        // pitanje samo skriva Form.Text: naslov prozora (Title) je Form.Text, iz koga ga Mono i cita
        public new string Text {
            get { return poruka.Text; }
            set { poruka.Text = value; }
        }

        public static DialogResult Show(string message, string title) {
            using (var d = new DaNeDijalog { Title = title, Text = message }) {
                return d.ShowDialog();
            }
        }
    }
}
