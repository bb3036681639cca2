// Stand-in for Telerik UI for WinForms: RadGridView, on a System.Windows.Forms.DataGridView.
// Rows are the DataSource's objects; each column reads its FieldName path from the object when the cell is shown,
// and an accepted edit is written back to the object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI {
    /// <summary>
    /// RadGridView is imitated here on a hosted DataGridView. Setting DataSource, or calling
    /// Refresh or EndUpdate, copies the enumerable into row objects. ShowRows then filters and
    /// sorts them into the shown list and adds one empty DataGridView row per item, tagged with
    /// that row. CellFormatting reads each cell's text from the bound object through the column's
    /// FieldName path. An accepted edit is written back through SetValue after CellValidating. Sort
    /// and filter changes re-run ShowRows, and a refresh asked for during an edit waits until the
    /// editor closes.
    /// </summary>
    public enum SystemRowPosition { Bottom = 1 }
    public enum GridViewClipboardCopyMode { EnableAlwaysIncludeHeaderText = 2 }
    public enum GridViewClipboardPasteMode { Disable = 0 }

    public class TableViewDefinition { }

    public class ExpressionFormattingObject {
        public string Name { get; set; }
        public string Expression { get; set; }
        public Color CellBackColor { get; set; }
        public Color CellForeColor { get; set; }
        public Color RowBackColor { get; set; }
        public Color RowForeColor { get; set; }
        public Font CellFont { get; set; }
        public Font RowFont { get; set; }

        /// <summary>
        /// Only a single comparison between two column names or numbers is understood. Telerik
        /// evaluates a full expression language with functions and AND/OR, so any other expression
        /// here simply never matches.
        /// </summary>
        static readonly Regex comparison = new Regex(@"^\s*(\w+)\s*(<=|>=|<>|<|>|=)\s*(\w+)\s*$");

        /// <summary>poredjenje dve kolone (ili kolone i broja) za dati red</summary>
        internal bool Holds(GridViewRowInfo row) {
            Match m = comparison.Match(Expression ?? "");
            if (!m.Success) return false;
            decimal a, b;
            if (!TryOperand(row, m.Groups[1].Value, out a) || !TryOperand(row, m.Groups[3].Value, out b)) return false;
            switch (m.Groups[2].Value) {
                case "<": return a < b;
                case ">": return a > b;
                case "<=": return a <= b;
                case ">=": return a >= b;
                case "<>": return a != b;
                default: return a == b;
            }
        }

        static bool TryOperand(GridViewRowInfo row, string name, out decimal value) {
            GridViewDataColumn column = row.Grid.Columns[name];
            object raw = column != null ? column.GetValue(row.DataBoundItem) : name;
            try {
                value = Convert.ToDecimal(raw, CultureInfo.InvariantCulture);
                return true;
            } catch (Exception) {
                value = 0;
                return false;
            }
        }
    }

    public class GridViewColumn {
        bool isVisible = true;
        internal GridViewTemplate Template { get; set; }

        public string Name { get; set; }
        public string HeaderText { get; set; }
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool AllowGroup { get; set; }
        public bool AllowSort { get; set; }
        public bool VisibleInColumnChooser { get; set; }
        public bool WrapText { get; set; }
        public bool EnableExpressionEditor { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public List<ExpressionFormattingObject> ConditionalFormattingObjectList { get; } = new List<ExpressionFormattingObject>();

        public bool IsVisible {
            get { return isVisible; }
            set { isVisible = value; Template?.Grid?.SyncColumns(); }
        }

        public int Index {
            get { return Template == null ? -1 : Template.Columns.IndexOf((GridViewDataColumn)this); }
        }

        public virtual Type GetCellType(GridViewRowInfo row) {
            return typeof(GridDataCellElement);
        }
    }

    public class GridViewDataColumn : GridViewColumn {
        public GridViewDataColumn() { }
        public GridViewDataColumn(string fieldName) {
            FieldName = fieldName;
        }

        public string FieldName { get; set; }
        public string FormatString { get; set; }
        public CultureInfo FormatInfo { get; set; }

        internal object GetValue(object item) {
            object current = item;
            foreach (string part in (FieldName ?? "").Split('.')) {
                if (current == null) return null;
                current = Member(current.GetType(), part, (p, f) => p != null ? p.GetValue(current) : f?.GetValue(current));
            }
            return current;
        }

        internal void SetValue(object item, object value) {
            string[] parts = (FieldName ?? "").Split('.');
            object target = item;
            for (int i = 0; i < parts.Length - 1 && target != null; i++) {
                object t = target;
                target = Member(t.GetType(), parts[i], (p, f) => p != null ? p.GetValue(t) : f?.GetValue(t));
            }
            if (target == null) return;
            Member<object>(target.GetType(), parts[parts.Length - 1], (p, f) => {
                Type type = p != null ? p.PropertyType : f?.FieldType;
                if (type == null) return null;
                Type baseType = Nullable.GetUnderlyingType(type) ?? type;
                object converted = value == null || (value is string && ((string)value).Length == 0 && baseType != typeof(string))
                    ? null : Convert.ChangeType(value, baseType, CultureInfo.CurrentCulture);
                if (p != null) p.SetValue(target, converted); else f.SetValue(target, converted);
                return null;
            });
        }

        static T Member<T>(Type type, string name, Func<PropertyInfo, FieldInfo, T> use) {
            return use(type.GetProperty(name), type.GetField(name));
        }

        internal string Format(object value) {
            if (value == null) return "";
            IFormatProvider provider = FormatInfo ?? CultureInfo.CurrentCulture;
            if (!string.IsNullOrEmpty(FormatString)) {
                if (FormatString.Contains("{0")) return string.Format(provider, FormatString, value);
                if (value is IFormattable) return ((IFormattable)value).ToString(FormatString, provider);
            }
            return Convert.ToString(value, provider);
        }
    }

    public class GridViewTextBoxColumn : GridViewDataColumn {
        public bool Multiline { get; set; }
    }

    public class GridViewDateTimeColumn : GridViewDataColumn {
        public DateTimePickerFormat Format { get; set; }
        public Export.DisplayFormatType ExcelExportType { get; set; }
    }

    public class GridViewCalculatorColumn : GridViewDataColumn { }

    public class GridViewColumnCollection : Collection<GridViewDataColumn> {
        readonly GridViewTemplate template;
        internal GridViewColumnCollection(GridViewTemplate template) {
            this.template = template;
        }

        public GridViewDataColumn this[string name] {
            get { return this.FirstOrDefault(c => c.Name == name); }
        }

        public void AddRange(params GridViewDataColumn[] columns) {
            foreach (GridViewDataColumn c in columns) Add(c);
        }

        protected override void InsertItem(int index, GridViewDataColumn item) {
            item.Template = template;
            base.InsertItem(index, item);
            template.Grid?.SyncColumns();
        }
    }

    public class GridViewTemplate : ISupportInitialize {
        internal GridViewTemplate(RadGridView grid) {
            Grid = grid;
            Columns = new GridViewColumnCollection(this);
            SortDescriptors.CollectionChanged += (s, e) => Grid.ShowRows();
            FilterDescriptors.CollectionChanged += (s, e) => Grid.ShowRows();
        }

        internal RadGridView Grid { get; }
        public GridViewColumnCollection Columns { get; }
        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();
        public SystemRowPosition AddNewRowPosition { get; set; }
        /// <summary>
        /// AllowAddNewRow and EnableFiltering are only stored. No new row or filter row is ever
        /// shown, unlike Telerik.
        /// </summary>
        public bool AllowAddNewRow { get; set; }
        public bool AllowColumnReorder { get; set; }
        public bool AllowDeleteRow { get; set; }
        /// <summary>
        /// This is only stored, and columns are never generated from the data here. Telerik builds
        /// them when this is true, so here every column must be added by code.
        /// </summary>
        public bool AutoGenerateColumns { get; set; }
        public GridViewClipboardCopyMode ClipboardCopyMode { get; set; }
        public GridViewClipboardPasteMode ClipboardPasteMode { get; set; }
        public bool EnableFiltering { get; set; }
        public bool EnableAlternatingRowColor { get; set; }
        public TableViewDefinition ViewDefinition { get; set; }

        /// <summary>ponovo cita objekte iz DataSource-a</summary>
        public void Refresh() {
            Grid.LoadRows();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GridViewCellInfo {
        readonly GridViewRowInfo row;
        internal GridViewCellInfo(GridViewRowInfo row, GridViewDataColumn column) {
            this.row = row;
            ColumnInfo = column;
        }

        public GridViewDataColumn ColumnInfo { get; }

        public object Value {
            get { return ColumnInfo.GetValue(row.DataBoundItem); }
        }

        string errorText;
        public string ErrorText {
            get { return errorText; }
            set { errorText = value; row.Grid.ShowErrors(row); }
        }
    }

    public class GridViewCellInfoCollection {
        readonly GridViewRowInfo row;
        readonly Dictionary<GridViewDataColumn, GridViewCellInfo> cells = new Dictionary<GridViewDataColumn, GridViewCellInfo>();
        internal GridViewCellInfoCollection(GridViewRowInfo row) {
            this.row = row;
        }

        public GridViewCellInfo this[int index] {
            get { return Cell(row.Grid.Columns[index]); }
        }

        public GridViewCellInfo this[string name] {
            get { return Cell(row.Grid.Columns[name]); }
        }

        GridViewCellInfo Cell(GridViewDataColumn column) {
            GridViewCellInfo cell;
            if (!cells.TryGetValue(column, out cell)) cells[column] = cell = new GridViewCellInfo(row, column);
            return cell;
        }

        internal IEnumerable<GridViewCellInfo> Created {
            get { return cells.Values; }
        }
    }

    public class GridViewRowInfo {
        internal readonly Dictionary<GridViewDataColumn, GridDataCellElement> elements = new Dictionary<GridViewDataColumn, GridDataCellElement>();
        string errorText;

        internal GridViewRowInfo(RadGridView grid, object item) {
            Grid = grid;
            DataBoundItem = item;
            Cells = new GridViewCellInfoCollection(this);
        }

        internal RadGridView Grid { get; }
        public object DataBoundItem { get; }
        public GridViewCellInfoCollection Cells { get; }

        public string ErrorText {
            get { return errorText; }
            set { errorText = value; Grid.ShowErrors(this); }
        }

        public bool IsCurrent {
            get { return Grid.CurrentRow == this; }
            set { if (value) Grid.CurrentRow = this; }
        }

        public void InvalidateRow() {
            Grid.InvalidateRow(this);
        }

        public void EnsureVisible() {
            Grid.EnsureVisible(this);
        }
    }

    public class GridViewDataRowInfo : GridViewRowInfo {
        internal GridViewDataRowInfo(RadGridView grid, object item) : base(grid, item) { }
    }

    public class GridViewRowCollection : IEnumerable<GridViewRowInfo> {
        readonly List<GridViewRowInfo> rows;
        internal GridViewRowCollection(List<GridViewRowInfo> rows) {
            this.rows = rows;
        }
        public IEnumerator<GridViewRowInfo> GetEnumerator() { return rows.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GridRowElement { }

    public class GridDataRowElement : GridRowElement { }

    /// <summary>celija koju kolona bira kroz GetCellType; ono sto SetContentCore upise u Text je prikazano</summary>
    public class GridDataCellElement : TextBlockElement {
        public GridDataCellElement(GridViewColumn column, GridRowElement row) {
            ColumnInfo = column;
        }

        public GridViewColumn ColumnInfo { get; }

        protected virtual Type ThemeEffectiveType {
            get { return typeof(GridDataCellElement); }
        }

        protected virtual void CreateChildElements() { }

        public virtual bool IsCompatible(GridViewColumn data, object context) {
            return true;
        }

        protected virtual void SetContentCore(object value) {
            Text = ((GridViewDataColumn)ColumnInfo).Format(value);
        }

        internal void Initialize() { CreateChildElements(); }
        internal void SetContent(object value) { SetContentCore(value); }
    }

    public class GridViewCellEventArgs : EventArgs {
        internal GridViewCellEventArgs(GridViewRowInfo row, GridViewColumn column) {
            Row = row;
            Column = column;
        }
        public GridViewRowInfo Row { get; }
        public GridViewColumn Column { get; }
    }

    public class GridViewCellCancelEventArgs : CancelEventArgs {
        internal GridViewCellCancelEventArgs(GridViewRowInfo row, GridViewColumn column) {
            Row = row;
            Column = column;
        }
        public GridViewRowInfo Row { get; }
        public GridViewColumn Column { get; }
    }

    public class CellValidatingEventArgs : CancelEventArgs {
        internal CellValidatingEventArgs(GridViewRowInfo row, GridViewColumn column, int rowIndex, int columnIndex, object value, object oldValue, object activeEditor) {
            Row = row;
            Column = column;
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
            Value = value;
            OldValue = oldValue;
            ActiveEditor = activeEditor;
        }
        public GridViewRowInfo Row { get; }
        public GridViewColumn Column { get; }
        public int RowIndex { get; }
        public int ColumnIndex { get; }
        public object Value { get; }
        public object OldValue { get; }
        public object ActiveEditor { get; }
    }

    public class RadGridView : RadControl {
        readonly DataGridView view = new DataGridView {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.CellSelect
        };
        readonly List<GridViewRowInfo> rows = new List<GridViewRowInfo>();
        List<GridViewRowInfo> shown = new List<GridViewRowInfo>();
        object dataSource;
        int updates;
        bool pending;

        public RadGridView() {
            MasterTemplate = new GridViewTemplate(this);
            Rows = new GridViewRowCollection(rows);
            Controls.Add(view);
            view.CellFormatting += View_CellFormatting;
            view.CellBeginEdit += View_CellBeginEdit;
            view.CellValidating += View_CellValidating;
            view.KeyPress += View_KeyPress;
        }

        public GridViewTemplate MasterTemplate { get; }
        public GridViewColumnCollection Columns { get { return MasterTemplate.Columns; } }
        public SortDescriptorCollection SortDescriptors { get { return MasterTemplate.SortDescriptors; } }
        public FilterDescriptorCollection FilterDescriptors { get { return MasterTemplate.FilterDescriptors; } }
        public GridViewRowCollection Rows { get; }
        /// <summary>
        /// No group panel exists here whatever this says, while Telerik shows one when it is true.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
        public bool HideSelection { get; set; }
        public bool AutoSizeRows { get; set; }
        public bool EnableHotTracking { get; set; }

        public event EventHandler<GridViewCellCancelEventArgs> CellBeginEdit;
        public event EventHandler<CellValidatingEventArgs> CellValidating;
        public event EventHandler<GridViewCellEventArgs> CellEndEdit;

        public object DataSource {
            get { return dataSource; }
            set { dataSource = value; LoadRows(); }
        }

        public void BestFitColumns() {
            view.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }

        public void BeginUpdate() { updates++; }
        public void EndUpdate() {
            updates = Math.Max(0, updates - 1);
            if (updates == 0) LoadRows();
        }
        public void SuspendUpdate() { BeginUpdate(); }
        public void ResumeUpdate() { EndUpdate(); }

        internal void LoadRows() {
            foreach (GridViewRowInfo r in rows) {
                if (r.DataBoundItem is INotifyPropertyChanged) ((INotifyPropertyChanged)r.DataBoundItem).PropertyChanged -= Item_PropertyChanged;
            }
            rows.Clear();
            // The source is copied once as a plain enumerable, and list change notifications are
            // not followed. Items added to or removed from a binding list appear only after
            // DataSource is set again, Refresh or EndUpdate, whereas Telerik follows IBindingList
            // changes.
            if (dataSource is IEnumerable)
                foreach (object item in (IEnumerable)dataSource) {
                    rows.Add(new GridViewDataRowInfo(this, item));
                    if (item is INotifyPropertyChanged) ((INotifyPropertyChanged)item).PropertyChanged += Item_PropertyChanged;
                }
            ShowRows();
        }

        // objekat koji javi promenu ponovo se prikazuje
        void Item_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (InvokeRequired) {
                BeginInvoke(new Action(() => Item_PropertyChanged(sender, e)));
                return;
            }
            GridViewRowInfo row = rows.FirstOrDefault(r => r.DataBoundItem == sender);
            if (row != null) InvalidateRow(row);
        }

        internal void SyncColumns() {
            if (view.Columns.Count != Columns.Count) {
                view.Columns.Clear();
                // Every column becomes a plain text box column with header sorting turned off.
                // Date and calculator columns are therefore edited as free text, and clicking a
                // header never sorts, unlike Telerik.
                foreach (GridViewDataColumn c in Columns)
                    view.Columns.Add(new DataGridViewTextBoxColumn { Name = c.Name, ValueType = typeof(string), SortMode = DataGridViewColumnSortMode.NotSortable, CellTemplate = new EditCell() });
            }
            for (int i = 0; i < Columns.Count; i++) {
                GridViewDataColumn c = Columns[i];
                DataGridViewColumn v = view.Columns[i];
                v.HeaderText = c.HeaderText;
                v.Visible = c.IsVisible;
                v.ReadOnly = c.ReadOnly;
                v.MinimumWidth = Math.Max(2, c.MinWidth);
                if (c.Width > 0) v.Width = Math.Max(v.MinimumWidth, c.Width);
            }
        }

        /// <summary>prikazuje redove koji prolaze filtere, poredjane po SortDescriptors</summary>
        internal void ShowRows() {
            pending = view.IsCurrentCellInEditMode;
            if (updates > 0 || pending) return;
            SyncColumns();
            IEnumerable<GridViewRowInfo> visible = rows.Where(PassesFilters);
            IOrderedEnumerable<GridViewRowInfo> ordered = null;
            foreach (SortDescriptor d in SortDescriptors) {
                Func<GridViewRowInfo, object> key = r => SortValue(r, d.PropertyName);
                bool desc = d.Direction == ListSortDirection.Descending;
                ordered = ordered == null
                    ? (desc ? visible.OrderByDescending(key, ValueComparer.Instance) : visible.OrderBy(key, ValueComparer.Instance))
                    : (desc ? ordered.ThenByDescending(key, ValueComparer.Instance) : ordered.ThenBy(key, ValueComparer.Instance));
            }
            shown = (ordered ?? visible).ToList();
            view.Rows.Clear();
            if (view.Columns.Count == 0) return;
            foreach (GridViewRowInfo r in shown) {
                int i = view.Rows.Add();
                view.Rows[i].Tag = r;
            }
            foreach (GridViewRowInfo r in shown) ShowErrors(r);
        }

        object SortValue(GridViewRowInfo row, string name) {
            GridViewDataColumn column = Columns[name];
            if (column != null) return column.GetValue(row.DataBoundItem);
            return new GridViewDataColumn(name).GetValue(row.DataBoundItem);
        }

        bool PassesFilters(GridViewRowInfo row) {
            // No comparison operator is consulted: a row passes when the column's formatted text
            // contains the descriptor value, ignoring case. Telerik applies each descriptor's
            // operator, such as equals or greater than.
            foreach (FilterDescriptor f in FilterDescriptors) {
                GridViewDataColumn column = Columns[f.PropertyName] ?? new GridViewDataColumn(f.PropertyName);
                string text = column.Format(column.GetValue(row.DataBoundItem));
                if (text.IndexOf(Convert.ToString(f.Value), StringComparison.OrdinalIgnoreCase) < 0) return false;
            }
            return true;
        }

        class ValueComparer : IComparer<object> {
            internal static readonly ValueComparer Instance = new ValueComparer();
            public int Compare(object x, object y) {
                if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;
                if (x.GetType() == y.GetType() && x is IComparable) return ((IComparable)x).CompareTo(y);
                return string.Compare(Convert.ToString(x), Convert.ToString(y), StringComparison.Ordinal);
            }
        }

        GridViewRowInfo RowAt(int index) {
            return index >= 0 && index < view.Rows.Count ? (GridViewRowInfo)view.Rows[index].Tag : null;
        }

        int IndexOf(GridViewRowInfo row) {
            return shown.IndexOf(row);
        }

        internal GridViewRowInfo CurrentRow {
            get { return view.CurrentRow == null ? null : RowAt(view.CurrentRow.Index); }
            set {
                int i = IndexOf(value);
                DataGridViewColumn first = view.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                if (i >= 0 && first != null && !view.IsCurrentCellInEditMode) view.CurrentCell = view.Rows[i].Cells[first.Index];
            }
        }

        internal void InvalidateRow(GridViewRowInfo row) {
            int i = IndexOf(row);
            if (i >= 0) {
                view.InvalidateRow(i);
                ShowErrors(row);
            }
        }

        internal void EnsureVisible(GridViewRowInfo row) {
            int i = IndexOf(row);
            if (i >= 0 && !view.Rows[i].Displayed && view.DisplayedRowCount(false) > 0) view.FirstDisplayedScrollingRowIndex = i;
        }

        internal void ShowErrors(GridViewRowInfo row) {
            int i = IndexOf(row);
            if (i < 0) return;
            view.Rows[i].ErrorText = row.ErrorText ?? "";
            foreach (GridViewCellInfo cell in row.Cells.Created) view.Rows[i].Cells[cell.ColumnInfo.Index].ErrorText = cell.ErrorText ?? "";
        }

        void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            GridViewRowInfo row = RowAt(e.RowIndex);
            if (row == null || e.ColumnIndex < 0 || e.ColumnIndex >= Columns.Count) return;
            GridViewDataColumn column = Columns[e.ColumnIndex];
            object value = column.GetValue(row.DataBoundItem);
            GridDataCellElement element = CellElement(row, column);
            if (element != null) {
                element.SetContent(value);
                e.Value = element.Text ?? "";
            } else {
                e.Value = column.Format(value);
            }
            e.FormattingApplied = true;
            // Only the cell fore and back colours of a matching formatting object are applied. Its
            // row colours and fonts are ignored, though Telerik applies them.
            foreach (ExpressionFormattingObject f in column.ConditionalFormattingObjectList.Where(f => f.Holds(row))) {
                if (f.CellForeColor != Color.Empty) e.CellStyle.ForeColor = f.CellForeColor;
                if (f.CellBackColor != Color.Empty) e.CellStyle.BackColor = f.CellBackColor;
            }
        }

        static GridDataCellElement CellElement(GridViewRowInfo row, GridViewDataColumn column) {
            Type type = column.GetCellType(row);
            if (type == null || type == typeof(GridDataCellElement) || !typeof(GridDataCellElement).IsAssignableFrom(type)) return null;
            GridDataCellElement element;
            if (!row.elements.TryGetValue(column, out element)) {
                var rowElement = new GridDataRowElement();
                element = (GridDataCellElement)Activator.CreateInstance(type, column, rowElement);
                if (!element.IsCompatible(column, rowElement)) element = null;
                else element.Initialize();
                row.elements[column] = element;
            }
            return element;
        }

        void View_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            var args = new GridViewCellCancelEventArgs(RowAt(e.RowIndex), Columns[e.ColumnIndex]);
            CellBeginEdit?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        void View_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            if (!view.IsCurrentCellInEditMode) return;
            GridViewRowInfo row = RowAt(e.RowIndex);
            GridViewDataColumn column = Columns[e.ColumnIndex];
            var args = new CellValidatingEventArgs(row, column, e.RowIndex, e.ColumnIndex, e.FormattedValue,
                column.GetValue(row.DataBoundItem), view.EditingControl);
            CellValidating?.Invoke(this, args);
            // A cancelled validation only skips the write. e.Cancel is not passed on to the
            // DataGridView, so the editor still closes and the old value is kept, whereas Telerik
            // keeps the editor open on cancel.
            if (!args.Cancel) {
                try {
                    column.SetValue(row.DataBoundItem, e.FormattedValue);
                } catch (Exception) {
                    // vrednost koja se ne moze prevesti ostaje stara
                }
            }
        }

        // Telerik otvara editor iz KeyPress-a (GridRowBehavior.ProcessAlphaNumericKey): taster koji je forma vec obradila ne stize ovde
        void View_KeyPress(object sender, KeyPressEventArgs e) {
            if (char.IsControl(e.KeyChar) || !view.BeginEdit(false)) return;
            view.EditingControl.Text = e.KeyChar.ToString();
            ((TextBox)view.EditingControl).SelectionStart = 1;
            e.Handled = true;
        }

        // Mono posle zatvaranja editora fokusira grid; Telerik tek tada javlja CellEndEdit, pa fokus odredjuje njegov handler
        void EditEnded(int rowIndex, int columnIndex) {
            GridViewRowInfo row = RowAt(rowIndex);
            BeginInvoke(new Action(() => {
                CellEndEdit?.Invoke(this, new GridViewCellEventArgs(row, Columns[columnIndex]));
                // prikaz koji je cekao kraj edita
                if (pending) ShowRows();
                else InvalidateRow(row);
            }));
        }

        /// <summary>
        /// celija kao u Telerik-u: taster ne otvara editor (otvara ga KeyPress grida), a kad se editor zatvori (i Escape-om)
        /// fokus ostaje u gridu, ne prelazi na sledecu kontrolu ekrana, pa ide CellEndEdit
        /// </summary>
        class EditCell : DataGridViewTextBoxCell {
            public override bool KeyEntersEditMode(KeyEventArgs e) {
                return false;
            }

            public override void DetachEditingControl() {
                DataGridView.Focus();
                base.DetachEditingControl();
                ((RadGridView)DataGridView.Parent).EditEnded(RowIndex, ColumnIndex);
            }
        }
    }
}
