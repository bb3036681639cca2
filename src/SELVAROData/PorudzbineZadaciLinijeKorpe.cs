namespace SELVAROData {
    /// <summary>
    /// linija korpe: koliko je artikla sa linije porudzbine ubaceno u korpu kpID (inkol) i koliko je iz nje izvadjeno (outkol)
    /// </summary>
    public class PorudzbineZadaciLinijeKorpe {
        public short kpID { get; set; }
        public decimal inkol { get; set; }
        public decimal outkol { get; set; }
    }
}
