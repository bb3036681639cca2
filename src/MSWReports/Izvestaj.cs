/*
 * Builds a simple PDF report with PDFsharp. The constructor opens the first page and writes the
 * title, then red and tabela append lines from top to bottom, moving y down and starting a new
 * page when the next line would pass the bottom margin. sacuvaj closes the current drawing surface
 * and writes the file, so drawing ends there. A static constructor installs a font resolver that
 * loads the DejaVu Sans bytes once and returns them for every requested family.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using MSWData;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace MSWReports {
    /// <summary>PDF izvestaj: naslov, podnaslovi i tabela; cuva se u dataPath i stampa</summary>
    class Izvestaj {
        readonly PdfDocument dokument = new PdfDocument();
        readonly XFont font = new XFont("DejaVu Sans", 9);
        readonly XFont naslovFont = new XFont("DejaVu Sans", 14);
        XGraphics g;
        double y;

        /// <summary>
        /// Runs once per process, and a resolver that was set earlier is left in place.
        /// </summary>
        static Izvestaj() {
            if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new DejaVuResolver();
        }

        public Izvestaj(string naslov, double sirina = 595, double visina = 842) {
            // bez kompresije: zlib pod Mono-om daje tokove sa pogresnim kontrolnim zbirom
            dokument.Options.NoCompression = true;
            dokument.Options.CompressContentStreams = false;
            novaStrana(sirina, visina);
            red(naslov, naslovFont);
        }

        /// <summary>
        /// Frees the previous page's graphics before opening the next page, and y restarts at the
        /// 30-point top margin.
        /// </summary>
        void novaStrana(double sirina, double visina) {
            g?.Dispose();
            PdfPage strana = dokument.AddPage();
            strana.Width = XUnit.FromPoint(sirina);
            strana.Height = XUnit.FromPoint(visina);
            g = XGraphics.FromPdfPage(strana);
            y = 30;
        }

        public void red(string tekst, XFont f = null) {
            napisi(new double[] { 30 }, f ?? font, tekst);
        }

        /// <summary>red tabele: kolone na datim x pozicijama</summary>
        public void tabela(double[] x, params object[] celije) {
            napisi(x, font, celije);
        }

        void napisi(double[] x, XFont f, params object[] celije) {
            // New pages take the first page's size. With the default height of 842 points, a line
            // moves to a new page once y plus the font height passes 822.
            if (y + f.Height > dokument.Pages[dokument.PageCount - 1].Height.Point - 20) novaStrana(dokument.Pages[0].Width.Point, dokument.Pages[0].Height.Point);
            for (int i = 0; i < celije.Length; i++) {
                // x needs an entry for each cell, and each text is placed one font height below y.
                g.DrawString(Convert.ToString(celije[i]), f, XBrushes.Black, new XPoint(x[i], y + f.Height));
            }
            y += f.Height * 1.3;
        }

        public string sacuvaj(string putanja) {
            // Disposing g ends drawing, so red and tabela must not be called after saving.
            g.Dispose();
            dokument.Save(putanja);
            return putanja;
        }

        /// <summary>cuva u dataPath pod datim imenom</summary>
        public string sacuvajUDataPath(string fileName) {
            return sacuvaj(Path.Combine(Preferences.dataPath, fileName));
        }

        public static void stampaj(string putanja, string stampac, int kopija) {
            Stampaci.Stampac.Stampaj(Preferences.dataPath, stampac, putanja, kopija);
        }

        /// <summary>font za PDFsharp: DejaVuSans.ttf (fonts-dejavu-core), gde ga fc-match nadje</summary>
        class DejaVuResolver : IFontResolver {
            static byte[] font;

            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic) {
                return new FontResolverInfo("DejaVuSans");
            }

            public byte[] GetFont(string faceName) {
                // The bytes are kept in a static field, so fc-match runs only until one read
                // succeeds. faceName is not consulted because every family resolves to DejaVuSans.
                if (font == null) {
                    string putanja = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";
                    try {
                        var psi = new ProcessStartInfo("fc-match", "-f \"%{file}\" DejaVuSans") { RedirectStandardOutput = true, UseShellExecute = false };
                        using (Process p = Process.Start(psi)) {
                            string nadjen = p.StandardOutput.ReadToEnd().Trim();
                            p.WaitForExit();
                            if (File.Exists(nadjen)) putanja = nadjen;
                        }
                    } catch (Exception) {
                        // bez fc-match ostaje Debian-ova putanja
                    }
                    font = File.ReadAllBytes(putanja);
                }
                return font;
            }
        }
    }
}
