/*
 * Grid column that draws data rows with KorpaKolicinaCell and other rows with the default cell.
 * korpaID chooses which basket line those cells show.
 */
using System;
using Telerik.WinControls.UI;

namespace UIControls.CustomColumns {
    public class KorpaKolicinaColumn: GridViewDataColumn {

        public int? korpaID = null;

        public KorpaKolicinaColumn()
            : base() { }
        public KorpaKolicinaColumn(string fieldName)
            : base(fieldName) { }

        public override Type GetCellType(GridViewRowInfo row) {
            if (row is GridViewDataRowInfo) {
                return typeof(KorpaKolicinaCell);
            }
            return base.GetCellType(row);
        }
    }

}
