// Small stand-in for the Infragistics WinForms controls (not served by any registry), written on
// top of Windows Forms: the layout, bands, columns, rows, cells and events of the grid in
// Infragistics.Win.UltraWinGrid. The control itself is in UltraGrid.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// How far a cell may be used; the most restrictive of column, row and cell counts.
    /// </summary>
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }

    /// <summary>
    /// Sizing of the columns to the grid's width.
    /// </summary>
    public enum AutoFitStyle { ResizeAllColumns, ExtendLastColumn }

    /// <summary>
    /// Moving of columns (kept without effect).
    /// </summary>
    public enum AllowColMoving { NotAllowed }

    /// <summary>
    /// Swapping of columns (kept without effect).
    /// </summary>
    public enum AllowColSwapping { NotAllowed }

    /// <summary>
    /// When a cell's button shows (it always shows here).
    /// </summary>
    public enum ButtonDisplayStyle { Always }

    /// <summary>
    /// What a click on a cell does: RowSelect selects the row and does not edit.
    /// </summary>
    public enum CellClickAction { Default, Edit, EditAndSelectText, RowSelect }

    /// <summary>
    /// Editor of a column's cells.
    /// </summary>
    public enum ColumnStyle { Default, DropDownList, EditButton, Button, IntegerNonNegativeWithSpin }

    /// <summary>
    /// What a click on a column header does (kept without effect).
    /// </summary>
    public enum HeaderClickAction { Select, SortMulti }

    /// <summary>
    /// Scrolling limit (kept without effect).
    /// </summary>
    public enum ScrollBounds { ScrollToFill }

    /// <summary>
    /// Scrolling style (kept without effect).
    /// </summary>
    public enum ScrollStyle { Immediate }

    /// <summary>
    /// Selection type (kept without effect).
    /// </summary>
    public enum SelectType { None }

    /// <summary>
    /// Whether DataRow errors are shown: CellsOnly shows the column errors in their cells,
    /// RowsAndCells the row errors as well.
    /// </summary>
    public enum SupportDataErrorInfo { None, CellsOnly, RowsAndCells }

    /// <summary>
    /// Tab key behaviour (kept without effect).
    /// </summary>
    public enum TabNavigation { NextControl }

    /// <summary>
    /// When edits are written to the data source (edits are written at once here).
    /// </summary>
    public enum UpdateMode { OnRowChangeOrLostFocus }

    /// <summary>
    /// Handler of the grid's cell events.
    /// </summary>
    public delegate void CellEventHandler(object sender, CellEventArgs e);

    /// <summary>
    /// Arguments of the grid's cell events.
    /// </summary>
    public class CellEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments for the cell.
        /// </summary>
        public CellEventArgs(UltraGridCell cell)
        {
            this.Cell = cell;
        }

        /// <summary>The cell concerned.</summary>
        public UltraGridCell Cell { get; private set; }
    }

    /// <summary>
    /// Handler of AfterSelectChange.
    /// </summary>
    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

    /// <summary>
    /// Arguments of AfterSelectChange.
    /// </summary>
    public class AfterSelectChangeEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The layout of a grid: its bands and the settings that apply to all of them.
    /// </summary>
    public class UltraGridLayout
    {
        private readonly UltraGrid m_grid;
        private readonly BandsCollection m_bands = new BandsCollection();
        private readonly UltraGridOverride m_override = new UltraGridOverride();
        private readonly GroupByBox m_groupByBox = new GroupByBox();
        private AutoFitStyle m_autoFitStyle;

        /// <summary>
        /// Creates the layout of the grid.
        /// </summary>
        internal UltraGridLayout(UltraGrid grid)
        {
            m_grid = grid;
        }

        /// <summary>The grid.</summary>
        internal UltraGrid Grid
        {
            get { return m_grid; }
        }

        /// <summary>Band 0 (the bound table), then the bands of its child relations.</summary>
        public BandsCollection Bands
        {
            get { return m_bands; }
        }

        /// <summary>Settings for all bands.</summary>
        public UltraGridOverride Override
        {
            get { return m_override; }
        }

        /// <summary>The group-by box (never shown).</summary>
        public GroupByBox GroupByBox
        {
            get { return m_groupByBox; }
        }

        /// <summary>The element of the whole grid; ElementFromPoint finds the cells.</summary>
        public UIElement UIElement
        {
            get { return m_grid.GetGridElement(); }
        }

        /// <summary>Appearance (kept without effect).</summary>
        public Infragistics.Win.Appearance Appearance { get; set; }

        /// <summary>Sizing of the columns to the grid's width.</summary>
        public AutoFitStyle AutoFitStyle
        {
            get { return m_autoFitStyle; }
            set
            {
                m_autoFitStyle = value;
                m_grid.InvalidateView();
            }
        }

        /// <summary>Border (kept without effect).</summary>
        public UIElementBorderStyle BorderStyle { get; set; }

        /// <summary>Column scroll regions (kept without effect).</summary>
        public int MaxColScrollRegions { get; set; }

        /// <summary>Row scroll regions (kept without effect).</summary>
        public int MaxRowScrollRegions { get; set; }

        /// <summary>Scrolling limit (kept without effect).</summary>
        public ScrollBounds ScrollBounds { get; set; }

        /// <summary>Scrolling style (kept without effect).</summary>
        public ScrollStyle ScrollStyle { get; set; }

        /// <summary>Tab key behaviour (kept without effect).</summary>
        public TabNavigation TabNavigation { get; set; }

        /// <summary>
        /// Copies the settings of the layout and of its Override from the source; the bands are
        /// not copied.
        /// </summary>
        /// <param name="source">Layout to copy from</param>
        public void CopyFrom(UltraGridLayout source)
        {
            CopySettableProperties(source, this);
            CopySettableProperties(source.Override, this.Override);
        }

        /// <summary>
        /// Copies every property with a public setter from source to dest.
        /// </summary>
        internal static void CopySettableProperties(object source, object dest)
        {
            foreach (PropertyInfo property in dest.GetType().GetProperties())
            {
                if (property.GetSetMethod() != null)
                    property.SetValue(dest, property.GetValue(source, null), null);
            }
        }
    }

    /// <summary>
    /// Settings for all bands; CellClickAction and SupportDataErrorInfo have an effect.
    /// </summary>
    public class UltraGridOverride
    {
        /// <summary>Appearance of the active cell (kept without effect).</summary>
        public Infragistics.Win.Appearance ActiveCellAppearance { get; set; }

        /// <summary>Appearance of the active row (kept without effect).</summary>
        public Infragistics.Win.Appearance ActiveRowAppearance { get; set; }

        /// <summary>Moving of columns (kept without effect).</summary>
        public AllowColMoving AllowColMoving { get; set; }

        /// <summary>Swapping of columns (kept without effect).</summary>
        public AllowColSwapping AllowColSwapping { get; set; }

        /// <summary>Deleting of rows (never allowed here).</summary>
        public DefaultableBoolean AllowDelete { get; set; }

        /// <summary>Cell border (kept without effect).</summary>
        public UIElementBorderStyle BorderStyleCell { get; set; }

        /// <summary>Row border (kept without effect).</summary>
        public UIElementBorderStyle BorderStyleRow { get; set; }

        /// <summary>Appearance of the card area (kept without effect).</summary>
        public Infragistics.Win.Appearance CardAreaAppearance { get; set; }

        /// <summary>Appearance of the cells (kept without effect).</summary>
        public Infragistics.Win.Appearance CellAppearance { get; set; }

        /// <summary>What a click on a cell does, where its column does not say.</summary>
        public CellClickAction CellClickAction { get; set; }

        /// <summary>Cell padding (kept without effect).</summary>
        public int CellPadding { get; set; }

        /// <summary>Appearance of group-by rows (kept without effect).</summary>
        public Infragistics.Win.Appearance GroupByRowAppearance { get; set; }

        /// <summary>Appearance of the headers (kept without effect).</summary>
        public Infragistics.Win.Appearance HeaderAppearance { get; set; }

        /// <summary>What a click on a header does (kept without effect).</summary>
        public HeaderClickAction HeaderClickAction { get; set; }

        /// <summary>Look of the headers (kept without effect).</summary>
        public HeaderStyle HeaderStyle { get; set; }

        /// <summary>Appearance of the rows (kept without effect).</summary>
        public Infragistics.Win.Appearance RowAppearance { get; set; }

        /// <summary>Row selectors (never shown here).</summary>
        public DefaultableBoolean RowSelectors { get; set; }

        /// <summary>Selection type of columns (kept without effect).</summary>
        public SelectType SelectTypeCol { get; set; }

        /// <summary>Selection type of rows (kept without effect).</summary>
        public SelectType SelectTypeRow { get; set; }

        /// <summary>Whether DataRow errors are shown; applied by the next Refresh.</summary>
        public SupportDataErrorInfo SupportDataErrorInfo { get; set; }

        /// <summary>Appearance of the add row (kept without effect).</summary>
        public Infragistics.Win.Appearance TemplateAddRowAppearance { get; set; }
    }

    /// <summary>
    /// The group-by box (never shown here).
    /// </summary>
    public class GroupByBox
    {
        /// <summary>Appearance (kept without effect).</summary>
        public Infragistics.Win.Appearance Appearance { get; set; }

        /// <summary>Appearance of the band labels (kept without effect).</summary>
        public Infragistics.Win.Appearance BandLabelAppearance { get; set; }

        /// <summary>Border (kept without effect).</summary>
        public UIElementBorderStyle BorderStyle { get; set; }

        /// <summary>Hidden (it is never shown).</summary>
        public bool Hidden { get; set; }

        /// <summary>Appearance of the prompt (kept without effect).</summary>
        public Infragistics.Win.Appearance PromptAppearance { get; set; }
    }

    /// <summary>
    /// The bands of a layout.
    /// </summary>
    public class BandsCollection : IEnumerable<UltraGridBand>
    {
        private readonly List<UltraGridBand> m_bands = new List<UltraGridBand>();

        /// <summary>Number of bands.</summary>
        public int Count
        {
            get { return m_bands.Count; }
        }

        /// <summary>Band at the index.</summary>
        public UltraGridBand this[int index]
        {
            get { return m_bands[index]; }
        }

        /// <summary>The list of bands, for the grid.</summary>
        internal List<UltraGridBand> List
        {
            get { return m_bands; }
        }

        /// <summary>Enumerates the bands.</summary>
        public IEnumerator<UltraGridBand> GetEnumerator()
        {
            return m_bands.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_bands.GetEnumerator();
        }
    }

    /// <summary>
    /// A band: the rows of one DataTable, at the top level or as children of a relation.
    /// </summary>
    public class UltraGridBand
    {
        private readonly ColumnsCollection m_columns = new ColumnsCollection();
        private bool m_colHeadersVisible = true;

        /// <summary>
        /// Creates the band of the table, with one column per DataColumn.
        /// </summary>
        internal UltraGridBand(UltraGridLayout layout, DataTable table, UltraGridBand parentBand, DataRelation parentRelation, int index)
        {
            this.Layout = layout;
            this.Table = table;
            this.ParentBand = parentBand;
            this.ParentRelation = parentRelation;
            this.Index = index;
            this.ChildBands = new List<UltraGridBand>();
            foreach (DataColumn dataColumn in table.Columns)
                m_columns.List.Add(new UltraGridColumn(this, dataColumn));
        }

        /// <summary>The layout of the band.</summary>
        internal UltraGridLayout Layout { get; private set; }

        /// <summary>The table whose rows the band shows.</summary>
        internal DataTable Table { get; private set; }

        /// <summary>Relation from the parent band, or null for band 0.</summary>
        internal DataRelation ParentRelation { get; private set; }

        /// <summary>Bands of the table's child relations.</summary>
        internal List<UltraGridBand> ChildBands { get; private set; }

        /// <summary>Index in the layout's bands.</summary>
        public int Index { get; private set; }

        /// <summary>Key: the table name.</summary>
        public string Key
        {
            get { return this.Table.TableName; }
        }

        /// <summary>The parent band, or null for band 0.</summary>
        public UltraGridBand ParentBand { get; private set; }

        /// <summary>The columns.</summary>
        public ColumnsCollection Columns
        {
            get { return m_columns; }
        }

        /// <summary>Whether the column headers show (band 0 only here).</summary>
        public bool ColHeadersVisible
        {
            get { return m_colHeadersVisible; }
            set
            {
                m_colHeadersVisible = value;
                this.Layout.Grid.InvalidateView();
            }
        }

        /// <summary>
        /// Copies the settings of the band and of its columns whose keys match from the source.
        /// </summary>
        internal void CopyFrom(UltraGridBand source)
        {
            m_colHeadersVisible = source.ColHeadersVisible;
            foreach (UltraGridColumn column in m_columns)
            {
                UltraGridColumn sourceColumn = source.Columns.List.Find(c => c.Key == column.Key);
                if (sourceColumn != null)
                {
                    UltraGridLayout.CopySettableProperties(sourceColumn, column);
                    column.Header.Caption = sourceColumn.Header.Caption;
                }
            }
        }
    }

    /// <summary>
    /// The columns of a band.
    /// </summary>
    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly List<UltraGridColumn> m_columns = new List<UltraGridColumn>();

        /// <summary>Column of the key (the column name, in any case).</summary>
        public UltraGridColumn this[string key]
        {
            get
            {
                foreach (UltraGridColumn column in m_columns)
                {
                    if (String.Equals(column.Key, key, StringComparison.OrdinalIgnoreCase))
                        return column;
                }
                throw new ArgumentException("No column with key " + key);
            }
        }

        /// <summary>The list of columns, for the band.</summary>
        internal List<UltraGridColumn> List
        {
            get { return m_columns; }
        }

        /// <summary>Enumerates the columns.</summary>
        public IEnumerator<UltraGridColumn> GetEnumerator()
        {
            return m_columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_columns.GetEnumerator();
        }
    }

    /// <summary>
    /// A column of a band, bound to a DataColumn.
    /// </summary>
    public class UltraGridColumn
    {
        private readonly ColumnHeader m_header;
        private bool m_hidden;
        private int m_width;
        private int m_minWidth;
        private Activation m_cellActivation;
        private CellClickAction m_cellClickAction;
        private ColumnStyle m_style;
        private ValueList m_valueList;

        /// <summary>
        /// Creates the column of the DataColumn.
        /// </summary>
        internal UltraGridColumn(UltraGridBand band, DataColumn dataColumn)
        {
            this.Band = band;
            this.DataColumn = dataColumn;
            m_header = new ColumnHeader(this);
            this.CellAppearance = new Infragistics.Win.Appearance();
        }

        /// <summary>The DataColumn.</summary>
        internal DataColumn DataColumn { get; private set; }

        /// <summary>The band of the column.</summary>
        public UltraGridBand Band { get; private set; }

        /// <summary>Key: the column name.</summary>
        public string Key
        {
            get { return this.DataColumn.ColumnName; }
        }

        /// <summary>The header.</summary>
        public ColumnHeader Header
        {
            get { return m_header; }
        }

        /// <summary>Hidden columns are not shown.</summary>
        public bool Hidden
        {
            get { return m_hidden; }
            set { m_hidden = value; this.Changed(); }
        }

        /// <summary>Width in pixels (0: the default).</summary>
        public int Width
        {
            get { return m_width; }
            set { m_width = value; this.Changed(); }
        }

        /// <summary>Smallest width in pixels.</summary>
        public int MinWidth
        {
            get { return m_minWidth; }
            set { m_minWidth = value; this.Changed(); }
        }

        /// <summary>Activation of the column's cells.</summary>
        public Activation CellActivation
        {
            get { return m_cellActivation; }
            set { m_cellActivation = value; this.Changed(); }
        }

        /// <summary>What a click on the column's cells does (Default: the Override's).</summary>
        public CellClickAction CellClickAction
        {
            get { return m_cellClickAction; }
            set { m_cellClickAction = value; this.Changed(); }
        }

        /// <summary>Editor of the column's cells.</summary>
        public ColumnStyle Style
        {
            get { return m_style; }
            set { m_style = value; this.Changed(); }
        }

        /// <summary>Values offered by a DropDownList column.</summary>
        public ValueList ValueList
        {
            get { return m_valueList; }
            set { m_valueList = value; this.Changed(); }
        }

        /// <summary>When the cell button shows (it always shows here).</summary>
        public ButtonDisplayStyle ButtonDisplayStyle { get; set; }

        /// <summary>Appearance of the cell button; its Image is shown on the button.</summary>
        public Infragistics.Win.Appearance CellButtonAppearance { get; set; }

        /// <summary>Appearance of the cells (kept without effect).</summary>
        public Infragistics.Win.Appearance CellAppearance { get; set; }

        /// <summary>Input mask (kept without effect).</summary>
        public string MaskInput { get; set; }

        /// <summary>Smallest value an on-screen edit keeps, or null.</summary>
        public object MinValue { get; set; }

        /// <summary>Largest value an on-screen edit keeps, or null.</summary>
        public object MaxValue { get; set; }

        /// <summary>
        /// Has the grid show the changed column.
        /// </summary>
        internal void Changed()
        {
            this.Band.Layout.Grid.InvalidateView();
        }
    }

    /// <summary>
    /// The header of a column.
    /// </summary>
    public class ColumnHeader
    {
        private readonly UltraGridColumn m_column;
        private string m_caption;

        /// <summary>
        /// Creates the header of the column; its caption is the column name.
        /// </summary>
        internal ColumnHeader(UltraGridColumn column)
        {
            m_column = column;
            m_caption = column.Key;
        }

        /// <summary>Text of the header.</summary>
        public string Caption
        {
            get { return m_caption; }
            set { m_caption = value; m_column.Changed(); }
        }
    }

    /// <summary>
    /// The rows of a band: the table's rows for band 0, or a parent row's children. The
    /// collection is live: it reads the DataTable each time.
    /// </summary>
    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGrid m_grid;
        private readonly UltraGridBand m_band;
        private readonly UltraGridRow m_parentRow;

        /// <summary>
        /// Creates the rows of the band under the parent row (null for band 0).
        /// </summary>
        internal RowsCollection(UltraGrid grid, UltraGridBand band, UltraGridRow parentRow)
        {
            m_grid = grid;
            m_band = band;
            m_parentRow = parentRow;
        }

        /// <summary>Number of rows.</summary>
        public int Count
        {
            get { return this.GetRows().Count; }
        }

        /// <summary>Row at the index.</summary>
        public UltraGridRow this[int index]
        {
            get { return this.GetRows()[index]; }
        }

        /// <summary>Enumerates the rows.</summary>
        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            return this.GetRows().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetRows().GetEnumerator();
        }

        /// <summary>
        /// Returns the current rows, deleted ones left out.
        /// </summary>
        internal List<UltraGridRow> GetRows()
        {
            List<UltraGridRow> rows = new List<UltraGridRow>();
            if (m_band == null)
                return rows;

            IEnumerable dataRows = (m_parentRow == null) ? (IEnumerable)m_band.Table.Rows : m_parentRow.DataRow.GetChildRows(m_band.ParentRelation);
            foreach (DataRow dataRow in dataRows)
            {
                if (dataRow.RowState != DataRowState.Deleted && dataRow.RowState != DataRowState.Detached)
                    rows.Add(m_grid.GetRow(dataRow, m_band));
            }
            return rows;
        }
    }

    /// <summary>
    /// A row of a band, bound to a DataRow. There is one object per DataRow.
    /// </summary>
    public class UltraGridRow
    {
        private readonly CellsCollection m_cells;
        private readonly ChildBandsCollection m_childBands;
        private bool m_expanded;
        private Activation m_activation;

        /// <summary>
        /// Creates the row of the DataRow.
        /// </summary>
        internal UltraGridRow(UltraGridBand band, DataRow dataRow)
        {
            this.Band = band;
            this.DataRow = dataRow;
            m_cells = new CellsCollection(this);
            m_childBands = new ChildBandsCollection(this);
        }

        /// <summary>The grid.</summary>
        internal UltraGrid Grid
        {
            get { return this.Band.Layout.Grid; }
        }

        /// <summary>The DataRow.</summary>
        internal DataRow DataRow { get; private set; }

        /// <summary>The band of the row.</summary>
        public UltraGridBand Band { get; private set; }

        /// <summary>The parent row, or null in band 0.</summary>
        public UltraGridRow ParentRow
        {
            get
            {
                if (this.Band.ParentBand == null)
                    return null;
                DataRow parent = this.DataRow.GetParentRow(this.Band.ParentRelation);
                return (parent == null) ? null : this.Grid.GetRow(parent, this.Band.ParentBand);
            }
        }

        /// <summary>The cells, one per column.</summary>
        public CellsCollection Cells
        {
            get { return m_cells; }
        }

        /// <summary>The child bands with the row's child rows.</summary>
        public ChildBandsCollection ChildBands
        {
            get { return m_childBands; }
        }

        /// <summary>Whether the child rows show under the row.</summary>
        public bool Expanded
        {
            get { return m_expanded; }
            set
            {
                m_expanded = value;
                this.Grid.InvalidateView();
            }
        }

        /// <summary>Activation of the row's cells.</summary>
        public Activation Activation
        {
            get { return m_activation; }
            set
            {
                m_activation = value;
                this.Grid.ShowRow(this);
            }
        }

    }

    /// <summary>
    /// The cells of a row.
    /// </summary>
    public class CellsCollection : IEnumerable<UltraGridCell>
    {
        private readonly List<UltraGridCell> m_cells = new List<UltraGridCell>();

        /// <summary>
        /// Creates one cell per column of the row's band.
        /// </summary>
        internal CellsCollection(UltraGridRow row)
        {
            foreach (UltraGridColumn column in row.Band.Columns)
                m_cells.Add(new UltraGridCell(row, column));
        }

        /// <summary>Cell of the column key (the column name, in any case).</summary>
        public UltraGridCell this[string key]
        {
            get
            {
                foreach (UltraGridCell cell in m_cells)
                {
                    if (String.Equals(cell.Column.Key, key, StringComparison.OrdinalIgnoreCase))
                        return cell;
                }
                throw new ArgumentException("No column with key " + key);
            }
        }

        /// <summary>Enumerates the cells.</summary>
        public IEnumerator<UltraGridCell> GetEnumerator()
        {
            return m_cells.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_cells.GetEnumerator();
        }
    }

    /// <summary>
    /// A cell: one column of one row, reading and writing the DataRow's field.
    /// </summary>
    public class UltraGridCell
    {
        private Activation m_activation;

        /// <summary>
        /// Creates the cell of the row and column.
        /// </summary>
        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            this.Row = row;
            this.Column = column;
        }

        /// <summary>The row.</summary>
        public UltraGridRow Row { get; private set; }

        /// <summary>The column.</summary>
        public UltraGridColumn Column { get; private set; }

        /// <summary>The DataRow's field (DBNull allowed); setting it raises AfterCellUpdate.</summary>
        public object Value
        {
            get { return this.Row.DataRow[this.Column.DataColumn]; }
            set { this.Row.Grid.SetCellValue(this, value); }
        }

        /// <summary>The text shown; during an on-screen edit, the editor's text.</summary>
        public string Text
        {
            get
            {
                string editText = this.Row.Grid.GetEditText(this);
                if (editText != null)
                    return editText;
                object value = this.Value;
                return (value == null || value is DBNull) ? "" : value.ToString();
            }
        }

        /// <summary>Activation of the cell.</summary>
        public Activation Activation
        {
            get { return m_activation; }
            set
            {
                m_activation = value;
                this.Row.Grid.ShowRow(this.Row);
            }
        }

        /// <summary>
        /// Returns the element of the cell on screen, or null when it is not shown.
        /// </summary>
        public UIElement GetUIElement()
        {
            return this.Row.Grid.GetCellElement(this);
        }
    }

    /// <summary>
    /// The child bands of a row.
    /// </summary>
    public class ChildBandsCollection
    {
        private readonly List<UltraGridChildBand> m_childBands = new List<UltraGridChildBand>();

        /// <summary>
        /// Creates one child band per child band of the row's band.
        /// </summary>
        internal ChildBandsCollection(UltraGridRow row)
        {
            foreach (UltraGridBand band in row.Band.ChildBands)
                m_childBands.Add(new UltraGridChildBand(row, band));
        }

        /// <summary>Number of child bands.</summary>
        public int Count
        {
            get { return m_childBands.Count; }
        }

        /// <summary>Child band at the index.</summary>
        public UltraGridChildBand this[int index]
        {
            get { return m_childBands[index]; }
        }
    }

    /// <summary>
    /// The rows of one child band under one row.
    /// </summary>
    public class UltraGridChildBand
    {
        private readonly RowsCollection m_rows;

        /// <summary>
        /// Creates the child band of the row.
        /// </summary>
        internal UltraGridChildBand(UltraGridRow parentRow, UltraGridBand band)
        {
            m_rows = new RowsCollection(parentRow.Grid, band, parentRow);
        }

        /// <summary>The child rows.</summary>
        public RowsCollection Rows
        {
            get { return m_rows; }
        }
    }

    /// <summary>
    /// What is selected in the grid.
    /// </summary>
    public class Selected
    {
        private readonly SelectedRowsCollection m_rows;

        /// <summary>
        /// Creates the selection of the grid.
        /// </summary>
        internal Selected(UltraGrid grid)
        {
            m_rows = new SelectedRowsCollection(grid);
        }

        /// <summary>The selected rows.</summary>
        public SelectedRowsCollection Rows
        {
            get { return m_rows; }
        }
    }

    /// <summary>
    /// The selected rows; each change in code raises AfterSelectChange.
    /// </summary>
    public class SelectedRowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGrid m_grid;
        private readonly List<UltraGridRow> m_rows = new List<UltraGridRow>();

        /// <summary>
        /// Creates the empty selection of the grid.
        /// </summary>
        internal SelectedRowsCollection(UltraGrid grid)
        {
            m_grid = grid;
        }

        /// <summary>Number of selected rows.</summary>
        public int Count
        {
            get { return m_rows.Count; }
        }

        /// <summary>Selected row at the index.</summary>
        public UltraGridRow this[int index]
        {
            get { return m_rows[index]; }
        }

        /// <summary>The list of rows, which the grid sets from the screen.</summary>
        internal List<UltraGridRow> List
        {
            get { return m_rows; }
        }

        /// <summary>
        /// Selects the row.
        /// </summary>
        public void Add(UltraGridRow row)
        {
            m_rows.Add(row);
            m_grid.OnSelectionChangedInCode();
        }

        /// <summary>
        /// Selects the rows.
        /// </summary>
        public void AddRange(UltraGridRow[] rows)
        {
            m_rows.AddRange(rows);
            m_grid.OnSelectionChangedInCode();
        }

        /// <summary>
        /// Unselects all rows.
        /// </summary>
        public void Clear()
        {
            m_rows.Clear();
            m_grid.OnSelectionChangedInCode();
        }

        /// <summary>
        /// Tells whether the row is selected.
        /// </summary>
        public bool Contains(UltraGridRow row)
        {
            return m_rows.Contains(row);
        }

        /// <summary>Enumerates a copy of the selected rows.</summary>
        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            return new List<UltraGridRow>(m_rows).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
