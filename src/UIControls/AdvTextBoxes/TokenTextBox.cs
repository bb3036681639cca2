/*
 * Builds a Telerik auto-complete box that holds delimited tokens and colours each one by a
 * validation result handed in from outside. It also runs the same capture session as AdvTextBox.
 * validateBlock stores each result in validTokens under the lower-cased token text, then rebuilds
 * the text so that TextBlockFormatting repaints every token through formatToken. A capture starts
 * on enter, click or a typed key and records the baseline text. On release, completeCollection
 * closes the last token with the delimiter and keeps results only for tokens still present. Both
 * capture and release check the current state, so repeated calls do nothing.
 */
using System;
using System.Collections.Generic;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Drawing;

namespace UIControls.AdvTextBoxes {
    public class TokenTextBox:RadAutoCompleteBox, Interfaces.ISignalCapture {

        /// <summary>
        /// Validated tokens get a green or red fill with a grey border. Tokens with no stored
        /// result stay grey with a red border.
        /// </summary>
        private static Color validColor = Color.LightGreen;
        private static Color invalidColor = Color.LightCoral;
        private static Color pendingColor = Color.LightGray;
        private static Color pendingBorderColor = Color.Red;
        private static Color validatedBorderColor = Color.Gray;
        string initValue = null;
        private bool _captured = false;

        /// <summary>
        /// Keys are lower-cased, so "Abc" and "abc" share one result and one colour.
        /// </summary>
        Dictionary<string, TokenValidationData> validTokens;

        public bool captured {
            get {
                return _captured;
            }
        }

        public bool changed {
            get {
                return this.Text != initValue;
            }
        }

        public event EventHandler CaptureSignal;
        public event EventHandler ReleaseSignal;

        /// <summary>
        /// Text that ends with the delimiter, as completeCollection leaves it, splits into one
        /// extra empty element. For example, a, b and a closing delimiter give three items, and the
        /// last one is empty.
        /// </summary>
        public string[] stringItems {
            get {
                return Text.Split(Delimiter);
            }
        }

        public TokenTextBox()
            : base() {
            
            validTokens = new Dictionary<string, TokenValidationData>();

            this.TextBlockFormatting += TokenTextBox_TextBlockFormatting;

        }

        /// <summary>
        /// Matching against the current Items ignores case. If no item matches, nothing is stored,
        /// but the tokens are still reformatted. When several items have the same text, they share
        /// one entry, and tokenElement ends up holding the last of them.
        /// </summary>
        public void validateBlock(string text, bool isValid, string message) {
            TokenValidationData val;
            foreach (RadTokenizedTextItem itm in this.Items) {           
                string temp = text.ToLower();
                if (itm.Text.ToLower() == temp) {
                    if (validTokens.ContainsKey(temp)) {
                        val = validTokens[temp];
                    } else {
                        val = new TokenValidationData();
                        validTokens.Add(temp, val);
                    }
                    // text keeps the caller's casing, and completeCollection later keys the entry
                    // by its lower-cased form.
                    val.text = text;
                    val.isvalid = isValid;
                    val.tag = message;
                    val.tokenElement = itm;
                }
            }
            reformatAllTokens();
        }

        void TokenTextBox_TextBlockFormatting(object sender, TextBlockFormattingEventArgs e) {            
            if (e.TextBlock is TokenizedTextBlockElement) {
                var temp = e.TextBlock as TokenizedTextBlockElement;
                formatToken(temp);
            }
        }

        private void formatToken(TokenizedTextBlockElement token) {
            if (token != null) {
                var temp = token.Item.Text.ToLower();
                // A solid gradient lets BackColor fill the whole token. A stored entry that is
                // null, or has isvalid false, is painted as invalid.
                token.GradientStyle = GradientStyles.Solid;
                if (validTokens.ContainsKey(temp)) {
                    var val = validTokens[temp];
                    token.BorderColor =  validatedBorderColor;
                    if ((val != null) && (val.isvalid)) {
                        token.BackColor = validColor;
                    } else {
                        token.BackColor = invalidColor;
                    }
                } else {
                    token.BorderColor = pendingBorderColor;
                    token.BackColor = pendingColor;   
                }
            }
        }

        public void reformatAllTokens() {
            var val = this.Text;
            // Clearing the text and assigning the same text again makes the control re-tokenize
            // it. formatToken then runs again with the current validTokens.
            this.ResetText();
            this.Text = val;
        }

        void Parent_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            this.Text = initValue;
            OnReleaseFocus();
        }

        private bool ProcessKey(System.Windows.Forms.Keys keys) {

            if (keys == System.Windows.Forms.Keys.Enter || keys == System.Windows.Forms.Keys.Return) {
                if (_captured) {
                    OnReleaseFocus();
                } else {
                    OnCaptureFocus();
                }
                return true;
            }

            if (keys == System.Windows.Forms.Keys.Escape) {
                this.Text = initValue;
                OnReleaseFocus();
                return true;
            }

            if (!_captured) {
                OnCaptureFocus();
            }

            return false;
        }

        protected void OnCaptureFocus() {

            // With no parent, there is nothing to hook, so no capture starts. The captured check
            // stops Enter, clicks and keystrokes from hooking the handler a second time or
            // overwriting the baseline.
            if ((Parent != null) && (!captured)) {
                _captured = true;
                initValue = Text;
                this.Parent.MouseUp += Parent_MouseUp;

                if (CaptureSignal != null) {
                    EventArgs args = new EventArgs();
                    CaptureSignal(this, args);
                }
            }
        }

        protected void OnReleaseFocus() {

            if (_captured) {

                _captured = false;
                // This runs before ReleaseSignal, so listeners see the closing delimiter and the
                // pruned results. If the baseline had no trailing delimiter, changed then reports
                // true.
                this.completeCollection();

                this.Parent.MouseUp -= Parent_MouseUp;
                if (ReleaseSignal != null) {
                    EventArgs args = new EventArgs();
                    ReleaseSignal(this, args);
                }
            }
        }

        /// <summary>
        /// Always works on "|", whatever Delimiter is set to. Example: "||a|||b" collapses to
        /// "|a|b", gains a trailing bar to give "|a|b|", then loses the leading one to give "a|b|".
        /// </summary>
        public string sanitizeDelimiters(string origstr) {

            // One Replace pass turns "|||" into "||", so the loop repeats until no pair is left.
            while (origstr.Contains(@"||"))
                origstr = origstr.Replace(@"||", @"|");

            if (!origstr.EndsWith(@"|")) {
                origstr = origstr + @"|";
            }

            if (origstr.Substring(0, 1) == @"|") {
                origstr = origstr.Substring(1);
            }

            return origstr;
        }

        private void completeCollection() {

            // A fresh dictionary is filled only from items still present, which drops results for
            // removed tokens. The temp check skips repeated items.
            var temp = new Dictionary<string, TokenValidationData>();

            // The closing delimiter makes the trailing typed text a finished item before Items is
            // scanned.
            if (Text.Length > 0 && Text.Substring(Text.Length - 1) != Delimiter.ToString())
                this.Text = this.Text + Delimiter.ToString();

            foreach (RadTokenizedTextItem itm in this.Items) {
                string key = itm.Text.ToLower();
                if (validTokens.ContainsKey(key) && (!temp.ContainsKey(key))) {
                    TokenValidationData val = validTokens[key];
                    // The lower-cased val.text is the same key the entry was stored under in
                    // validateBlock.
                    temp.Add(val.text.ToLower(), val);
                }
            }

            validTokens.Clear();
            validTokens = temp;
        }

        protected override void OnEnter(EventArgs e) {
            base.OnEnter(e);
            OnCaptureFocus();
        }

        protected override void OnLeave(EventArgs e) {
            base.OnLeave(e);
            OnReleaseFocus();
        }

        protected override void OnClick(EventArgs e) {
            base.OnClick(e);
            // A click starts a new capture when the box already has focus after Enter released it,
            // because OnEnter does not fire again.
            OnCaptureFocus();
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e) {

            if (ProcessKey(e.KeyCode)) {
                e.SuppressKeyPress = true;
                return;
            } else
                base.OnKeyDown(e);
        }

    }

    /// <summary>
    /// Holds one validation result: the text passed to validateBlock, the flag that chooses the
    /// colour, the message, and the item it matched.
    /// </summary>
    public class TokenValidationData {
        public string text { get; set; }
        public bool isvalid { get; set; }
        public string tag { get; set; }
        public object tokenElement { get; set; }
    }
}
