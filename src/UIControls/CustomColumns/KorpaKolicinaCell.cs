/*
 * Grid cell that shows one basket line from a list in the cell value. It finds the line whose kpID
 * equals the column's korpaID and shows inkol minus outkol, formatted with the column's
 * FormatString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELVAROData;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace UIControls.CustomColumns {
    public class KorpaKolicinaCell : GridDataCellElement {

        TextBlockElement txt = null;
        KorpaKolicinaColumn kolona = null;

        public KorpaKolicinaCell(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
        }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
        }

        /// <summary>
        /// The theme treats this cell as a plain data cell.
        /// </summary>
        protected override Type ThemeEffectiveType
        {
            get { return typeof(GridDataCellElement); }
        }

        public override bool IsCompatible(GridViewColumn data, object context)
        {
            // The grid reuses this element only for KorpaKolicinaColumn columns in data rows.
            return (data is KorpaKolicinaColumn) && (context is GridDataRowElement);
        }

        protected override void SetContentCore(object value) {

            if (kolona == null) {
                // The owning column is cast once and cached for later calls.
                kolona = (KorpaKolicinaColumn)this.ColumnInfo;
            }

            // With no korpaID or a null value, the cell is blank. Example: a matching line with
            // inkol 10 and outkol 3 shows 7. With no matching line, the cell is also blank.
            if ((!kolona.korpaID.HasValue) || (value == null)) {
                this.Text = null;
            } else {
                try {
                    List<PorudzbineZadaciLinijeKorpe> val = (List<PorudzbineZadaciLinijeKorpe>)value;
                    var linija = val.Where(i => i.kpID == kolona.korpaID.Value).FirstOrDefault();
                    this.Text = linija == null ? null : (linija.inkol - linija.outkol).ToString(kolona.FormatString);
                } catch (Exception ex) {
                    // A value that is not such a list shows the exception message in the cell.
                    this.Text = ex.Message;
                }
            }
        }

    }

}
