using System.Xml.Serialization;

namespace SELVAROData {
    /// <summary>
    /// linija korpe: koliko je artikla sa linije porudzbine paID ubaceno u korpu kpID (inkol) i koliko je iz nje izvadjeno (outkol);
    /// aktivna dok je korpa vezana za porudzbinu
    /// </summary>
    [XmlType("KorpaLinija")]
    public class PorudzbineZadaciLinijeKorpe {
        [XmlAttribute] public short kpID { get; set; }
        [XmlAttribute] public int paID { get; set; }
        [XmlAttribute] public decimal inkol { get; set; }
        [XmlAttribute] public decimal outkol { get; set; }
        [XmlAttribute] public bool aktivna { get; set; } = true;
    }
}
