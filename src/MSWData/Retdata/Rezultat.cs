/*
 * Carries the outcome of an operation. The constructor sets the status from the enum, and callers
 * fill the optional entity, quantity and message properties as they need.
 */
namespace MSWData.Retdata {
    public class Rezultat {
        public enum statusiRezultata {
            Okej, NemaDokumenta, NemaArtikla, PremasujeKolicinu, NedovoljnaKolicinaPalete, NemaPalete, Transaction,
            IZVRSEN, NEMA_REDA, NE_TREBA, PREVISE_SKINUTO, NEMA_KORPE, PROMENA_KORPE
        }

        public Rezultat(statusiRezultata status) {
            this.status = status;
        }

        public statusiRezultata status { get; set; }
        public object entity { get; set; }
        public decimal? kolicina { get; set; }
        public string poruka { get; set; }
    }
}
