/*
 * Turns a Telerik text box into one that runs an edit "capture" session. Entering the control, or
 * typing the first key, starts a session: it records the current text as the baseline for changed
 * and raises CaptureSignal. Leaving the control, pressing Enter while captured, pressing Escape or
 * a mouse-up on the parent ends the session and raises ReleaseSignal. Escape and a parent mouse-up
 * first put the baseline text back. OnKeyDown passes each key through ProcessKey, and the base
 * control never receives Enter, Return or Escape.
 */
using System;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace UIControls.AdvTextBoxes {
    public class AdvTextBox:RadTextBox, Interfaces.ISignalCapture {

        /// <summary>
        /// Baseline text taken when a capture starts. Before the first capture it is null, so
        /// changed compares Text with null.
        /// </summary>
        string initValue = null;
        private bool _captured = false;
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
     
        /// <summary>
        /// Reset to false each time a capture starts.
        /// </summary>
        public bool handled {
            get;
            set;
        }

        public event EventHandler CaptureSignal;
        public event EventHandler ReleaseSignal;

        public AdvTextBox()
            : base() { }

        /// <summary>
        /// A mouse-up anywhere on the parent cancels the edit: the baseline text comes back before
        /// the session ends.
        /// </summary>
        void Parent_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            this.Text = initValue;
            OnReleaseFocus();
        }

        /// <summary>
        /// Returns true only for the session keys. Enter toggles the capture, and Escape reverts
        /// the text and releases. Any other key starts a capture if none is running, then returns
        /// false so the base control still types the key.
        /// </summary>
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

            // initValue is set before CaptureSignal is raised, so handlers see changed as false.
            _captured = true;
            handled = false;
            initValue = this.Text;
            // The parent's mouse-up stays hooked for the whole session, and OnReleaseFocus unhooks
            // it.
            this.Parent.MouseUp += Parent_MouseUp;

            if (CaptureSignal != null) {
                EventArgs args = new EventArgs();
                CaptureSignal(this, args);
            }
        }

        protected void OnReleaseFocus() {

            // Text is left as it is here. Callers that revert must restore initValue before
            // calling this.
            _captured = false;
            this.Parent.MouseUp -= Parent_MouseUp;

            if (ReleaseSignal != null) {
                EventArgs args = new EventArgs();
                ReleaseSignal(this, args);
            }
        }

        private void cback(IAsyncResult res) {
            EventHandler del = (EventHandler)res.AsyncState;
            del.EndInvoke(res);
        }

        protected override void OnEnter(EventArgs e) {
            base.OnEnter(e);
            OnCaptureFocus();
        }

        protected override void OnLeave(EventArgs e) {
            base.OnLeave(e);
            OnReleaseFocus();
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e) {

            if (ProcessKey(e.KeyCode)) {
                // SuppressKeyPress stops the matching KeyPress, so Enter and Escape never insert
                // characters.
                e.SuppressKeyPress = true;
                return;
            }

            base.OnKeyDown(e);
        }

    }
}
