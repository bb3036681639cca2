/*
 * Declares the order data kept by Baza and the grid line built from it. Porudzbina, PorudzbinaRed,
 * Pik and DnevnikStavka map their values to XML attributes. LinijaPorudzbineKomplet joins an
 * order, one of its rows, the article, the unit, the active baskets and the pik, which
 * AktivnePorudzbine fills and re-reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using MSWData.MSWArtikli;
using SELVAROData;

namespace MSWData.Porudzbine {
    /// <summary>porudzbina kupca; kodJID i deklTipID su jezik i tip deklaracije koje trazi, dokLogID njen dnevnik</summary>
    public class Porudzbina {
        /// <summary>
        /// pID is the key used by the rows (PorudzbinaRed.pID) and by AktivnePorudzbine.Porudzbine.
        /// </summary>
        [XmlAttribute] public int pID;
        [XmlAttribute] public string brojPorudzbine { get; set; }
        [XmlAttribute] public bool zakljucena;
        [XmlAttribute] public int kodJID;
        [XmlAttribute] public int deklTipID;
        [XmlAttribute] public int dokLogID { get; set; }
    }

    public class PorudzbinaRed {
        [XmlAttribute] public int paID { get; set; }
        [XmlAttribute] public int pID { get; set; }
        [XmlAttribute] public int brReda { get; set; }
        [XmlAttribute] public int artID { get; set; }
        /// <summary>
        /// trazeno is the ordered amount, and skiniArtikal keeps odvojeno at or below it.
        /// odstampano is set from odvojeno when a packing list is confirmed.
        /// </summary>
        [XmlAttribute] public decimal trazeno { get; set; }
        [XmlAttribute] public decimal odvojeno { get; set; }
        [XmlAttribute] public decimal odstampano { get; set; }
        /// <summary>
        /// Without XmlAttribute, this nullable value is written as a child element.
        /// </summary>
        public DateTime? tlastchange { get; set; }
    }

    /// <summary>pikirana kolicina linije, koju upisuju handheld uredjaji</summary>
    public class Pik {
        [XmlAttribute] public int paID;
        [XmlAttribute] public decimal kolicina { get; set; }
    }

    public static class DnevnikTipoviAktivnosti {
        public enum TIPAKTIVNOSTI { PROMENA_VREDNOSTI }
    }

    public static class DnevnikTipoviGresaka {
        public enum TIPGRESKE { OPERATIVNA }
    }

    /// <summary>stavka dnevnika aktivnosti: promena linije (kpID prazan) ili stanja korpe (uz logID promene linije)</summary>
    public class DnevnikStavka {
        /// <summary>
        /// logID is assigned by AktivnePorudzbine as the highest existing logID plus one.
        /// </summary>
        [XmlAttribute] public int logID;
        [XmlAttribute] public int dokLogID;
        [XmlAttribute] public int nadLogID;
        [XmlAttribute] public DnevnikTipoviAktivnosti.TIPAKTIVNOSTI tip;
        [XmlAttribute] public DnevnikTipoviGresaka.TIPGRESKE greska;
        [XmlAttribute] public int paID;
        [XmlAttribute] public short kpID;
        [XmlAttribute] public decimal odvojeno;
        [XmlAttribute] public decimal diff;
        [XmlAttribute] public DateTime vreme;
    }

    /// <summary>linija porudzbine u gridu, sa korpama i pikiranom kolicinom</summary>
    public class LinijaPorudzbineKomplet : INotifyPropertyChanged {
        /// <summary>
        /// This backing field lets the pikirano setter raise PropertyChanged; no other property
        /// raises it.
        /// </summary>
        Pik _pikirano;

        public event PropertyChangedEventHandler PropertyChanged;

        public Porudzbina porudzbinaSig { get; set; }
        public PorudzbinaRed porudzbinaRed { get; set; }
        public ArtikalData artikal { get; set; }
        public JedinicaMere jedm { get; set; }
        public List<PorudzbineZadaciLinijeKorpe> PZKorpe { get; set; }

        public Pik pikirano {
            get { return _pikirano; }
            set {
                _pikirano = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(pikirano)));
            }
        }

        public List<short> korpeIDs {
            // Gives the distinct kpIDs of PZKorpe in first-seen order; PZKorpe must be set before
            // this is read.
            get { return PZKorpe.Select(k => k.kpID).Distinct().ToList(); }
        }

        public string korpeIDstring {
            // Baskets 1 and 12 give "K001, K012".
            get { return string.Join(", ", korpeIDs.Select(k => "K" + k.ToString("000"))); }
        }

        /// <summary>broj korpi linije; grid ih redja opadajuce</summary>
        public int korpe {
            // Counts distinct baskets, not basket records.
            get { return korpeIDs.Count; }
        }
    }

    /// <summary>red liste za pakovanje, liste odvojenih ili liste nedostajucih artikala</summary>
    public class MSW_VW_PorudzbineKomplet {
        public int paID { get; set; }
        public string brojPorudzbine { get; set; }
        public int brReda { get; set; }
        public string artikal { get; set; }
        public string opis { get; set; }
        public string sifraJM { get; set; }
        public decimal trazeno { get; set; }
        public decimal odvojeno { get; set; }
        /// <summary>
        /// kolicina is the quantity the list is about (to pack, separated or missing), and masa is
        /// kolicina times the article's masa.
        /// </summary>
        public decimal kolicina { get; set; }
        public decimal masa { get; set; }
    }
}
