namespace MSWData.CrossReference {
    /// <summary>ocitani kod: gotBarkod kada je to poznat barkod artikla artID</summary>
    public class BarcodeCrossRef {
        public bool gotBarkod { get; set; }
        public int artID { get; set; }
        public string barkod { get; set; }
        public int barkodID { get; set; }
    }
}
