/*
 * Contract for controls that signal the start and end of an edit and report whether the text
 * changed.
 */
using System;

namespace UIControls.Interfaces {
    interface ISignalCapture {
        event EventHandler CaptureSignal;
        event EventHandler ReleaseSignal;
        bool captured { get; }
        bool changed { get; }
    }
}
