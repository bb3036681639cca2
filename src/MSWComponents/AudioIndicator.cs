/*
 * Plays short WAV sounds embedded in the assembly, keeping only one SoundPlayer at a time.
 */
using System;
using System.Media;

namespace MSWComponents {
    /// <summary>zvucni signal skeniranja (WAV iz resursa)</summary>
    public class AudioIndicator : IDisposable {
        public enum SOUNDS {
            LofisoundPositive, PontonFail8b, PontonFail1,
            OK = LofisoundPositive, Error = PontonFail8b, invalid = PontonFail1
        }

        SoundPlayer player;

        public void playSound(SOUNDS zvuk) {
            player?.Dispose();
            // Each call disposes the previous player and builds the resource name from the enum
            // value, e.g. MSWComponents.Zvuci.PontonFail1.wav.
            player = new SoundPlayer(typeof(AudioIndicator).Assembly.GetManifestResourceStream("MSWComponents.Zvuci." + zvuk + ".wav"));
            player.Play();
        }

        public void Dispose() {
            player?.Dispose();
            player = null;
        }
    }
}
