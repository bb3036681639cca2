/*
 * Keeps the warehouse data as one XML document that deserializes into Baza, whose lists each hold
 * one kind of record linked to the others by integer IDs such as artID, plID, praID and paID.
 * Ucitaj reads the file under a static lock and gives an empty Baza when the file does not exist.
 * Izmeni holds the same lock while it loads a fresh copy, runs the caller's change, writes the
 * result to a temporary file and swaps it in, then returns whatever the change returned. Readers
 * use Ucitaj, and every change goes through Izmeni so the whole read-modify-write happens under
 * the lock. The lookup helpers artikal and jedinicaMere search the loaded lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using MSWData.MSWArtikli;
using SELVAROData;

namespace MSWData {
    /// <summary>
    /// magacinski podaci: jedan XML fajl u dataPath (MSWBaza.xml). Fajl pisu i drugi programi,
    /// zato se svaka izmena radi nad sveze ucitanim fajlom i odmah se cuva. Fajl koji ne postoji je prazna baza.
    /// </summary>
    [XmlRoot("MSWBaza")]
    public class Baza {
        public const string ImeFajla = "MSWBaza.xml";
        /// <summary>
        /// Being a static object, this lock orders calls only among threads of this process. Izmeni
        /// calls Ucitaj while already holding it, which works because a C# lock can be re-entered
        /// by the thread that holds it.
        /// </summary>
        static readonly object brava = new object();
        /// <summary>
        /// Built once and shared by every load and save.
        /// </summary>
        static readonly XmlSerializer serializer = new XmlSerializer(typeof(Baza));

        /// <summary>
        /// The lists start empty rather than null, so a Baza made for a missing file can be
        /// searched and added to at once.
        /// </summary>
        public List<JedinicaMere> JediniceMere = new List<JedinicaMere>();
        public List<ArtikalData> Artikli = new List<ArtikalData>();
        public List<Barkod> Barkodovi = new List<Barkod>();
        public List<Deklaracija> Deklaracije = new List<Deklaracija>();
        public List<Dobavljac> Dobavljaci = new List<Dobavljac>();
        public List<Prijem.PrijemHeder> Prijemi = new List<Prijem.PrijemHeder>();
        public List<Prijem.PrijemRed> PrijemiRedovi = new List<Prijem.PrijemRed>();
        public List<Paleta> Palete = new List<Paleta>();
        public List<PaletaStavka> PaleteStavke = new List<PaletaStavka>();
        public List<IzdataDeklaracija> IzdateDeklaracije = new List<IzdataDeklaracija>();
        public List<Porudzbine.Porudzbina> Porudzbine = new List<Porudzbine.Porudzbina>();
        public List<Porudzbine.PorudzbinaRed> PorudzbineRedovi = new List<Porudzbine.PorudzbinaRed>();
        public List<PorudzbineZadaciLinijeKorpe> Korpe = new List<PorudzbineZadaciLinijeKorpe>();
        public List<Porudzbine.Pik> Pikovi = new List<Porudzbine.Pik>();
        public List<Porudzbine.DnevnikStavka> Dnevnik = new List<Porudzbine.DnevnikStavka>();

        public static string Putanja {
            get { return Path.Combine(Preferences.dataPath, ImeFajla); }
        }

        public static Baza Ucitaj() {
            lock (brava) {
                // A missing file counts as an empty database: every list is empty and every lookup
                // gives null.
                if (!File.Exists(Putanja)) return new Baza();
                using (FileStream fs = File.OpenRead(Putanja)) {
                    return (Baza)serializer.Deserialize(fs);
                }
            }
        }

        /// <summary>ucitava fajl, primenjuje izmenu i odmah cuva</summary>
        public static T Izmeni<T>(Func<Baza, T> izmena) {
            lock (brava) {
                Baza baza = Ucitaj();
                // The change runs on the copy just read. If it throws, nothing has been written
                // yet, so the file stays as it was and the exception reaches the caller.
                T rezultat = izmena(baza);
                // Serializing into Putanja + ".tmp" first means that Putanja only ever holds a
                // complete document: either the old one or the new one, never a half-written one.
                // File.Create overwrites a .tmp file left from an earlier run.
                string privremeni = Putanja + ".tmp";
                using (FileStream fs = File.Create(privremeni)) {
                    serializer.Serialize(fs, baza);
                }
                // File.Replace needs an existing target and File.Move fails on one, so the first
                // save of a new database takes the Move branch.
                if (File.Exists(Putanja)) File.Replace(privremeni, Putanja, null);
                else File.Move(privremeni, Putanja);
                // The tests use this to pass back a value, as in b => { b.Pikovi.Add(...); return
                // true; }.
                return rezultat;
            }
        }

        /// <summary>
        /// List.Find gives the first item whose artID matches, or null when none does.
        /// </summary>
        public ArtikalData artikal(int artID) {
            return Artikli.Find(a => a.artID == artID);
        }

        public JedinicaMere jedinicaMere(int jmID) {
            return JediniceMere.Find(j => j.jmID == jmID);
        }
    }

    /// <summary>
    /// Names each item of the JediniceMere list JM in the XML.
    /// </summary>
    [XmlType("JM")]
    public class JedinicaMere {
        /// <summary>
        /// Fields marked XmlAttribute are written as attributes of the item element rather than as
        /// child elements.
        /// </summary>
        [XmlAttribute] public int jmID;
        [XmlAttribute] public string sifraJM { get; set; }
    }

    public class Barkod {
        [XmlAttribute] public int barkodID;
        [XmlAttribute] public int artID;
        [XmlAttribute] public string barkod;
    }

    /// <summary>deklaracija artikla na jeziku kodJID, tipa deklTipID; tekst je ono sto etiketa stampa</summary>
    public class Deklaracija {
        [XmlAttribute] public int artID;
        [XmlAttribute] public int kodJID;
        [XmlAttribute] public int deklTipID;
        [XmlText] public string tekst;
    }

    public class Dobavljac {
        [XmlAttribute] public int dobID;
        [XmlAttribute] public string brojDobavljaca;
        [XmlAttribute] public string imeDobavljaca;
    }

    public class Paleta {
        [XmlAttribute] public int plID { get; set; }
        [XmlAttribute] public int dobID;
        [XmlAttribute] public string palletReference { get; set; }
        [XmlAttribute] public bool zatvorena;
    }

    /// <summary>kolicina linije prijema (praID) na paleti</summary>
    public class PaletaStavka {
        [XmlAttribute] public int plID;
        [XmlAttribute] public int praID;
        [XmlAttribute] public decimal kolicina;
    }

    public class IzdataDeklaracija {
        [XmlAttribute] public int artID;
        [XmlAttribute] public int praID;
        [XmlAttribute] public int bkID;
        [XmlAttribute] public short brojKopija;
        [XmlAttribute] public bool deljena;
        [XmlAttribute] public DateTime vreme;
    }
}
