// Stand-in for Infragistics.Win.UltraWinGrid (Infragistics NetAdvantage, which no registry serves): a
// DataGridView in virtual mode. Setting DataSource (an UltraDataSource, or a BindingSource over one, or
// any list) builds band 0 from the designer's band and the source's columns, raises InitializeLayout,
// then lists the source's rows; the visible columns are shown in VisiblePosition order, cells show their
// Value (or Appearance.Image) and rows their Appearance.BackColor. UltraCombo is a WinForms ComboBox that
// lists its DataSource.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;

namespace Infragistics.Win.UltraWinGrid
{
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
    public enum AllowAddNew { Default, No, Yes }
    public enum AllowGroupMoving { Default, NotAllowed, WithinBand }
    public enum AllowGroupSwapping { Default, NotAllowed, WithinBand }
    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
    public enum CellClickAction { Default, Edit, RowSelect, CellSelect }
    public enum ColumnAutoSizeMode { Default, None, VisibleRows, AllRowsInBand }
    public enum ColumnSizingArea { Default, HeadersOnly, EntireColumn }
    public enum RowSizing { Default, Fixed, Free, AutoFixed, AutoFree }
    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Deferred, Immediate }
    public enum PerformAutoSizeType { None, VisibleRows, AllRowsInBand }

    public class GroupByBox
    {
        public Appearance Appearance { get; set; }
        public Appearance BandLabelAppearance { get; set; }
        public Appearance PromptAppearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
    }

    public class UltraGridOverride
    {
        public Appearance ActiveCellAppearance { get; set; } = new Appearance();
        public Appearance ActiveRowAppearance { get; set; } = new Appearance();
        public Appearance CardAreaAppearance { get; set; } = new Appearance();
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public Appearance RowAppearance { get; set; } = new Appearance();
        public Appearance SelectedCellAppearance { get; set; } = new Appearance();
        public Appearance TemplateAddRowAppearance { get; set; } = new Appearance();
        public AllowAddNew AllowAddNew { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowGroupBy { get; set; }
        public AllowGroupMoving AllowGroupMoving { get; set; }
        public AllowGroupSwapping AllowGroupSwapping { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public DefaultableBoolean CellMultiLine { get; set; }
        public int CellPadding { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public ColumnSizingArea ColumnSizingArea { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public RowSizing RowSizing { get; set; }
    }

    public class ColumnHeader
    {
        public int VisiblePosition { get; set; }
        public string Caption { get; set; }
    }

    public class UltraGridColumn
    {
        public UltraGridColumn(string key)
        {
            Key = key;
            Header = new ColumnHeader { Caption = key };
            Width = 100;
            DataType = typeof(string);
        }

        internal UltraGrid Grid;
        public string Key { get; private set; }
        public ColumnHeader Header { get; private set; }
        private int _width;

        public int Width
        {
            get { return _width; }
            set { _width = value; if (Grid != null) Grid.ShowWidth(this); }
        }
        public bool Hidden { get; set; }
        public Type DataType { get; set; }
        public Activation CellActivation { get; set; }
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Control EditorControl { get; set; }
        public ColumnAutoSizeMode AutoSizeMode { get; set; }

        /// <summary>Width that fits the header and the cell texts of the grid's rows.</summary>
        public int CalculateAutoResizeWidth(PerformAutoSizeType type, bool includeHeader)
        {
            if (Grid == null)
                return Width;
            int width = includeHeader ? TextRenderer.MeasureText(Header.Caption ?? "", Grid.Font).Width : 0;
            foreach (UltraGridRow row in Grid.Rows)
                width = Math.Max(width, TextRenderer.MeasureText(Convert.ToString(row.Cells[Key].Value), Grid.Font).Width);
            return width + 8;
        }

        public void PerformAutoResize()
        {
            if (AutoSizeMode != ColumnAutoSizeMode.None)
                Width = CalculateAutoResizeWidth(PerformAutoSizeType.AllRowsInBand, true);
        }
    }

    public class ColumnsCollection : List<UltraGridColumn>
    {
        public UltraGridColumn this[string key]
        {
            get { return Find(c => c.Key == key); }
        }

        public void AddRange(object[] columns)
        {
            foreach (object c in columns)
                Add((UltraGridColumn)c);
        }
    }

    public class UltraGridBand
    {
        public UltraGridBand(string key, int parentIndex)
        {
            Key = key;
            ColHeadersVisible = true;
        }

        public string Key { get; private set; }
        public ColumnsCollection Columns { get; } = new ColumnsCollection();
        public bool ColHeadersVisible { get; set; }
        public bool HeaderVisible { get; set; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
    }

    public class BandsCollection : List<UltraGridBand>
    {
    }

    public class UltraGridLayout
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public AutoFitStyle AutoFitStyle { get; set; }
        public BandsCollection BandsSerializer { get; } = new BandsCollection();
        private readonly BandsCollection _bands = new BandsCollection();

        /// <summary>Band 0 is always there: the designer's band, else an empty one.</summary>
        public BandsCollection Bands
        {
            get
            {
                if (_bands.Count == 0)
                    _bands.Add(BandsSerializer.Count > 0 ? BandsSerializer[0] : new UltraGridBand("Band 0", -1));
                return _bands;
            }
        }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
    }

    public class UltraGridCell
    {
        private readonly UltraGridRow _row;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            _row = row;
            Column = column;
        }

        public UltraGridColumn Column { get; private set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance SelectedAppearance { get; set; } = new Appearance();
        public bool Selected { get; set; }

        /// <summary>Reads and writes the source row's value, so the grid and its data source stay one.</summary>
        public object Value
        {
            get { return _row.GetValue(Column.Key); }
            set { _row.SetValue(Column.Key, value); }
        }

        public void ResolveAppearance(ref AppearanceData data)
        {
            Appearance[] levels = { Appearance, _row.CellAppearance, Column.CellAppearance, _row.Appearance, _row.Band.Override.CellAppearance, _row._grid.DisplayLayout.Override.CellAppearance };
            data.BackColor = (Array.Find(levels, a => a.HasPropertyBeenSet(AppearancePropFlags.BackColor)) ?? Appearance).BackColor;
            data.ForeColor = (Array.Find(levels, a => a.HasPropertyBeenSet(AppearancePropFlags.ForeColor)) ?? Appearance).ForeColor;
        }
    }

    public class CellsCollection : List<UltraGridCell>
    {
        public UltraGridCell this[string key]
        {
            get { return Find(c => c.Column.Key == key); }
        }
    }

    public class UltraGridRow
    {
        internal readonly UltraGrid _grid;
        private readonly object _source;
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        internal UltraGridRow(UltraGrid grid, UltraGridBand band, object source, int index)
        {
            _grid = grid;
            _source = source;
            Band = band;
            Index = index;
            foreach (UltraGridColumn column in band.Columns)
                Cells.Add(new UltraGridCell(this, column));
        }

        public int Index { get; private set; }
        public UltraGridBand Band { get; private set; }
        public CellsCollection Cells { get; } = new CellsCollection();
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance CellAppearance { get; set; } = new Appearance();
        public bool Selected { get; set; }

        internal object GetValue(string key)
        {
            UltraDataRow dataRow = _source as UltraDataRow;
            if (dataRow != null)
                return dataRow[key];
            PropertyDescriptor pd = _source == null ? null : TypeDescriptor.GetProperties(_source)[key];
            if (pd != null)
                return pd.GetValue(_source);
            object v;
            return _values.TryGetValue(key, out v) ? v : null;
        }

        internal void SetValue(string key, object value)
        {
            UltraDataRow dataRow = _source as UltraDataRow;
            PropertyDescriptor pd = _source == null ? null : TypeDescriptor.GetProperties(_source)[key];
            if (dataRow != null)
                dataRow[key] = value;
            else if (pd != null && !pd.IsReadOnly)
                pd.SetValue(_source, value);
            else
                _values[key] = value;
            _grid.Invalidate();
        }
    }

    public class RowsCollection : List<UltraGridRow>
    {
        public void ExpandAll(bool recursive) { }
        public void CollapseAll(bool recursive) { }
    }

    public class SelectedItems
    {
        public List<UltraGridColumn> Columns { get; } = new List<UltraGridColumn>();
        public List<UltraGridRow> Rows { get; } = new List<UltraGridRow>();
        public List<UltraGridCell> Cells { get; } = new List<UltraGridCell>();
    }

    public class RowScrollRegion
    {
        private readonly UltraGrid _grid;

        internal RowScrollRegion(UltraGrid grid) { _grid = grid; }

        public void ScrollRowIntoView(UltraGridRow row)
        {
            DataGridView view = _grid;
            if (row.Index < view.RowCount && (row.Index < view.FirstDisplayedScrollingRowIndex || row.Index >= view.FirstDisplayedScrollingRowIndex + view.DisplayedRowCount(false)))
                view.FirstDisplayedScrollingRowIndex = row.Index;
        }
    }

    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }
        public UltraGridLayout Layout { get; private set; }
    }

    public class InitializeRowEventArgs : EventArgs
    {
        public InitializeRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
    }

    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);

    public class UltraCombo : ComboBox
    {
        public UltraGridLayout DisplayLayout { get; } = new UltraGridLayout();
        public RowsCollection Rows { get; } = new RowsCollection();
        public IUIElementDrawFilter DrawFilter { get; set; }
    }

    public class UltraGrid : DataGridView
    {
        private object _dataSource;
        private readonly List<UltraGridColumn> _shown = new List<UltraGridColumn>();

        public UltraGrid()
        {
            VirtualMode = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            BackgroundColor = SystemColors.Window;
            ActiveRowScrollRegion = new RowScrollRegion(this);
        }

        public event InitializeLayoutEventHandler InitializeLayout;
        public event InitializeRowEventHandler InitializeRow;

        public UltraGridLayout DisplayLayout { get; } = new UltraGridLayout();
        public new RowsCollection Rows { get; } = new RowsCollection();
        public SelectedItems Selected { get; } = new SelectedItems();
        public RowScrollRegion ActiveRowScrollRegion { get; private set; }
        public ImageList ImageList { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public IUIElementDrawFilter DrawFilter { get; set; }
        public IUIElementCreationFilter CreationFilter { get; set; }

        /// <summary>Binds the grid: builds band 0, raises InitializeLayout, then creates the rows and raises InitializeRow for each.</summary>
        public new object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; Bind(); }
        }

        private void Bind()
        {
            object data = _dataSource is BindingSource ? ((BindingSource)_dataSource).DataSource : _dataSource;
            UltraDataSource ds = data as UltraDataSource;
            UltraGridBand band = DisplayLayout.Bands[0];
            System.Collections.IList items = ds != null ? (System.Collections.IList)ds.Rows
                : data == null ? new object[0] : ListBindingHelper.GetList(data) as System.Collections.IList ?? new[] { data };
            if (ds != null)
            {
                foreach (UltraDataColumn c in ds.Band.Columns)
                    if (band.Columns[c.Key] == null)
                        band.Columns.Add(new UltraGridColumn(c.Key));
            }
            else if (data != null)
            {
                foreach (PropertyDescriptor pd in ListBindingHelper.GetListItemProperties(data))
                    if (band.Columns[pd.Name] == null)
                        band.Columns.Add(new UltraGridColumn(pd.Name) { DataType = pd.PropertyType });
            }
            foreach (UltraGridColumn c in band.Columns)
                c.Grid = this;
            if (data != null)
                OnInitializeLayout(new InitializeLayoutEventArgs(DisplayLayout));

            Rows.Clear();
            for (int i = 0; i < items.Count; i++)
                Rows.Add(new UltraGridRow(this, band, items[i], i));
            foreach (UltraGridRow row in Rows)
                OnInitializeRow(new InitializeRowEventArgs(row));
            RefreshView();
        }

        /// <summary>Shows the visible columns of band 0 in VisiblePosition order and one view row per row.</summary>
        internal void RefreshView()
        {
            _shown.Clear();
            _shown.AddRange(DisplayLayout.Bands[0].Columns.FindAll(c => !c.Hidden));
            _shown.Sort((a, b) => a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition));
            RowCount = 0;
            Columns.Clear();
            foreach (UltraGridColumn c in _shown)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.Name = c.Key;
                col.HeaderText = c.Header.Caption;
                col.Width = Math.Max(c.Width, 5);
                Columns.Add(col);
            }
            ColumnHeadersVisible = DisplayLayout.Bands[0].ColHeadersVisible;
            if (_shown.Count > 0)
                RowCount = Rows.Count;
            Invalidate();
        }

        internal void ShowWidth(UltraGridColumn column)
        {
            if (InvokeRequired)
                Invoke(new Action<UltraGridColumn>(ShowWidth), column);
            else if (Columns.Contains(column.Key))
                Columns[column.Key].Width = Math.Max(column.Width, 5);
        }

        protected virtual void OnInitializeLayout(InitializeLayoutEventArgs e)
        {
            if (InitializeLayout != null)
                InitializeLayout(this, e);
        }

        protected virtual void OnInitializeRow(InitializeRowEventArgs e)
        {
            if (InitializeRow != null)
                InitializeRow(this, e);
        }

        private UltraGridCell CellAt(int row, int column)
        {
            return row >= 0 && row < Rows.Count && column >= 0 && column < _shown.Count ? Rows[row].Cells[_shown[column].Key] : null;
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            e.Value = cell == null || cell.Appearance.Image != null ? null : cell.Value;
            base.OnCellValueNeeded(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell != null && Rows[e.RowIndex].Appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                e.CellStyle.BackColor = Rows[e.RowIndex].Appearance.BackColor;
            base.OnCellFormatting(e);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            Image image = cell == null ? null : cell.Appearance.Image as Image;
            if (image == null && cell != null && cell.Appearance.Image is int && ImageList != null)
                image = ImageList.Images[(int)cell.Appearance.Image];
            if (image != null)
            {
                e.PaintBackground(e.CellBounds, false);
                e.Graphics.DrawImage(image, e.CellBounds.X + (e.CellBounds.Width - image.Width) / 2, e.CellBounds.Y + (e.CellBounds.Height - image.Height) / 2, image.Width, image.Height);
                e.Handled = true;
            }
            base.OnCellPainting(e);
        }
    }
}
