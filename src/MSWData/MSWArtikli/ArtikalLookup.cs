/*
 * Declares the article record, serialized under the XML element name Artikal with every value as
 * an attribute. The lookup loads Baza on each call to find one article by artID.
 */
using System.Xml.Serialization;

namespace MSWData.MSWArtikli {
    [XmlType("Artikal")]
    public class ArtikalData {
        [XmlAttribute] public int artID { get; set; }
        [XmlAttribute] public string artikal { get; set; }
        [XmlAttribute] public string opis { get; set; }
        [XmlAttribute] public decimal faktorp { get; set; }
        [XmlAttribute] public string adrpolice { get; set; }
        [XmlAttribute] public string adrpolice2 { get; set; }
        [XmlAttribute] public int jmID { get; set; }
        [XmlAttribute] public decimal masa { get; set; }
    }

    public static class ArtikalLookup {
        public static ArtikalData lookupArtikal(int artID) {
            return Baza.Ucitaj().artikal(artID);
        }
    }
}
