// Small stand-in for the Infragistics WinForms controls (not served by any registry), written on
// top of Windows Forms: the grid control of Infragistics.Win.UltraWinGrid. It binds a DataSet
// and shows the rows of band 0, each followed by its child rows while expanded, in a
// DataGridView docked inside it; child rows show their visible columns under the parent's
// visible columns by position.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// A grid bound to a DataSet, with one band per table and child relation.
    /// </summary>
    public class UltraGrid : Panel, ISupportInitialize
    {
        /// <summary>Width of the button of an EditButton cell.</summary>
        private const int ButtonWidth = 22;

        private readonly UltraGridLayout m_layout;
        private readonly Selected m_selected;
        private readonly GridView m_view;
        private readonly Dictionary<DataRow, UltraGridRow> m_rows = new Dictionary<DataRow, UltraGridRow>();
        private readonly Dictionary<UltraGridRow, DataGridViewRow> m_viewRows = new Dictionary<UltraGridRow, DataGridViewRow>();
        private readonly List<DataTable> m_boundTables = new List<DataTable>();
        private List<UltraGridColumn>[] m_viewColumns = new List<UltraGridColumn>[0];
        private RowsCollection m_bandZeroRows;
        private object m_dataSource;
        private string m_dataMember = "";
        private int m_firstDataColumn;
        private bool m_viewDirty;
        private bool m_rebuildPosted;
        private bool m_updatingView;
        private bool m_userInput;
        private UltraGridCell m_editCell;
        private string m_editText;

        /// <summary>
        /// Creates an unbound grid.
        /// </summary>
        public UltraGrid()
        {
            m_layout = new UltraGridLayout(this);
            m_selected = new Selected(this);
            m_bandZeroRows = new RowsCollection(this, null, null);

            m_view = new GridView(this);
            m_view.Dock = DockStyle.Fill;
            m_view.AllowUserToAddRows = false;
            m_view.AllowUserToDeleteRows = false;
            m_view.AllowUserToResizeRows = false;
            m_view.RowHeadersVisible = false;
            m_view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_view.MultiSelect = true;
            m_view.EditMode = DataGridViewEditMode.EditProgrammatically;
            m_view.BackgroundColor = SystemColors.Window;
            m_view.CellMouseClick += this.View_CellMouseClick;
            m_view.CellBeginEdit += this.View_CellBeginEdit;
            m_view.CellEndEdit += this.View_CellEndEdit;
            m_view.EditingControlShowing += this.View_EditingControlShowing;
            m_view.SelectionChanged += this.View_SelectionChanged;
            m_view.DataError += this.View_DataError;
            this.Controls.Add(m_view);
        }

        /// <summary>Raised after a cell's value was written, on screen or in code.</summary>
        public event CellEventHandler AfterCellUpdate;

        /// <summary>Raised when a value-list item is picked on screen, before it is written.</summary>
        public event CellEventHandler CellListSelect;

        /// <summary>Raised when a cell's button is clicked.</summary>
        public event CellEventHandler ClickCellButton;

        /// <summary>Raised during an on-screen edit, when the cell's Text changed.</summary>
        public event CellEventHandler CellChange;

        /// <summary>Raised when the selected rows change, on screen or in code.</summary>
        public event AfterSelectChangeEventHandler AfterSelectChange;

        /// <summary>The layout: bands, columns and settings.</summary>
        public UltraGridLayout DisplayLayout
        {
            get { return m_layout; }
        }

        /// <summary>
        /// The bound DataSet; setting it binds again. Bands and columns whose keys match keep
        /// their settings.
        /// </summary>
        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                this.Bind();
            }
        }

        /// <summary>Name of the bound table; empty for the first table that is no child of a relation.</summary>
        public string DataMember
        {
            get { return m_dataMember; }
            set
            {
                m_dataMember = value;
                this.Bind();
            }
        }

        /// <summary>The rows of band 0.</summary>
        public RowsCollection Rows
        {
            get { return m_bandZeroRows; }
        }

        /// <summary>The selection.</summary>
        public Selected Selected
        {
            get { return m_selected; }
        }

        /// <summary>When edits are written (they are written at once here).</summary>
        public UpdateMode UpdateMode { get; set; }

        /// <summary>Flat look (kept without effect).</summary>
        public DefaultableBoolean UseFlatMode { get; set; }

        /// <summary>Starts the designer's initialization.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends the designer's initialization.</summary>
        public void EndInit()
        {
        }

        /// <summary>
        /// Shows the current rows, values and DataRow errors.
        /// </summary>
        public override void Refresh()
        {
            if (m_viewDirty)
                this.RebuildView();
            else
            {
                foreach (UltraGridRow row in new List<UltraGridRow>(m_viewRows.Keys))
                    this.ShowRow(row);
            }
            base.Refresh();
        }

        /// <summary>
        /// Returns the one row object of the DataRow.
        /// </summary>
        internal UltraGridRow GetRow(DataRow dataRow, UltraGridBand band)
        {
            UltraGridRow row;
            if (!m_rows.TryGetValue(dataRow, out row))
            {
                row = new UltraGridRow(band, dataRow);
                m_rows.Add(dataRow, row);
            }
            return row;
        }

        /// <summary>
        /// Writes the cell's DataRow field and raises AfterCellUpdate.
        /// </summary>
        internal void SetCellValue(UltraGridCell cell, object value)
        {
            cell.Row.DataRow[cell.Column.DataColumn] = (value == null) ? DBNull.Value : value;
            if (this.AfterCellUpdate != null)
                this.AfterCellUpdate(this, new CellEventArgs(cell));
        }

        /// <summary>
        /// Returns the editor's text while the cell is edited on screen, else null.
        /// </summary>
        internal string GetEditText(UltraGridCell cell)
        {
            return (cell == m_editCell) ? m_editText : null;
        }

        /// <summary>
        /// Shows the selection set in code and raises AfterSelectChange.
        /// </summary>
        internal void OnSelectionChangedInCode()
        {
            this.ShowSelection();
            this.RaiseAfterSelectChange();
        }

        /// <summary>
        /// Returns the element of the whole grid.
        /// </summary>
        internal UIElement GetGridElement()
        {
            return new UIElement(this.ClientRectangle, null, this.ElementFromPoint);
        }

        /// <summary>
        /// Returns the element of the cell on screen, or null when it is not shown.
        /// </summary>
        internal UIElement GetCellElement(UltraGridCell cell)
        {
            this.EnsureView();
            DataGridViewRow viewRow;
            if (!m_viewRows.TryGetValue(cell.Row, out viewRow))
                return null;
            int position = m_viewColumns[cell.Row.Band.Index].IndexOf(cell.Column);
            if (position < 0)
                return null;

            Rectangle rect = m_view.GetCellDisplayRectangle(position + m_firstDataColumn, viewRow.Index, false);
            rect.Offset(m_view.Location);
            return new UIElement(rect, cell, this.ElementFromPoint);
        }

        /// <summary>
        /// Has the view rebuilt from the data once the current event is done.
        /// </summary>
        internal void InvalidateView()
        {
            m_viewDirty = true;
            if (m_rebuildPosted || !this.IsHandleCreated)
                return;
            m_rebuildPosted = true;
            this.BeginInvoke((MethodInvoker)this.EnsureView);
        }

        /// <summary>
        /// Shows the row's values, activation and errors, if the row is on screen.
        /// </summary>
        internal void ShowRow(UltraGridRow row)
        {
            DataGridViewRow viewRow;
            if (m_viewDirty || !m_viewRows.TryGetValue(row, out viewRow))
                return;

            bool wasUpdating = m_updatingView;
            m_updatingView = true;
            try
            {
                if (m_firstDataColumn > 0)
                    viewRow.Cells[0].Value = (row.ChildBands.Count > 0 && row.ChildBands[0].Rows.Count > 0) ? (row.Expanded ? "-" : "+") : "";

                SupportDataErrorInfo errorInfo = m_layout.Override.SupportDataErrorInfo;
                viewRow.ErrorText = (errorInfo == SupportDataErrorInfo.RowsAndCells) ? row.DataRow.RowError : "";

                List<UltraGridColumn> columns = m_viewColumns[row.Band.Index];
                for (int i = 0; i < columns.Count; i++)
                {
                    DataGridViewCell viewCell = viewRow.Cells[i + m_firstDataColumn];
                    UltraGridCell cell = row.Cells[columns[i].Key];

                    // the cell being edited keeps the editor's text
                    if (viewCell == m_view.CurrentCell && m_view.IsCurrentCellInEditMode)
                        continue;

                    this.ShowCell(viewCell, cell, errorInfo);
                }
            }
            finally
            {
                m_updatingView = wasUpdating;
            }
        }

        /// <summary>
        /// Raises the grid's MouseDown for a mouse press on the inner view.
        /// </summary>
        internal void RaiseMouseDown(MouseEventArgs e)
        {
            this.OnMouseDown(this.ToGridArgs(e));
        }

        /// <summary>
        /// Raises the grid's MouseDoubleClick for a double click on the inner view.
        /// </summary>
        internal void RaiseMouseDoubleClick(MouseEventArgs e)
        {
            this.OnMouseDoubleClick(this.ToGridArgs(e));
        }

        /// <summary>
        /// Raises the grid's KeyDown for a key pressed in the inner view.
        /// </summary>
        internal void RaiseKeyDown(KeyEventArgs e)
        {
            this.OnKeyDown(e);
        }

        /// <summary>
        /// Marks the start of user input on the inner view; selection changes during it are the
        /// user's.
        /// </summary>
        internal void BeginUserInput()
        {
            m_userInput = true;
        }

        /// <summary>
        /// Marks the end of user input on the inner view: takes the view's selection into
        /// Selected.Rows and raises AfterSelectChange, if it changed.
        /// </summary>
        internal void EndUserInput()
        {
            m_userInput = false;

            List<UltraGridRow> rows = new List<UltraGridRow>();
            foreach (DataGridViewRow viewRow in m_view.Rows)
            {
                if (viewRow.Selected)
                    rows.Add((UltraGridRow)viewRow.Tag);
            }
            List<UltraGridRow> selectedRows = m_selected.Rows.List;
            if (rows.Count == selectedRows.Count && rows.TrueForAll(selectedRows.Contains))
                return;

            selectedRows.Clear();
            selectedRows.AddRange(rows);
            this.RaiseAfterSelectChange();
        }

        /// <summary>
        /// Stops listening to the bound tables when the grid is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.Unbind();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the view once the grid has a window.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            this.EnsureView();
        }

        /// <summary>
        /// Binds the DataSource and DataMember: band 0 and one child band per relation.
        /// </summary>
        private void Bind()
        {
            List<UltraGridBand> oldBands = new List<UltraGridBand>(m_layout.Bands.List);
            this.Unbind();

            DataSet dataSet = m_dataSource as DataSet;
            DataTable table = null;
            if (dataSet != null)
            {
                if (!String.IsNullOrEmpty(m_dataMember))
                    table = dataSet.Tables[m_dataMember];
                else
                {
                    foreach (DataTable candidate in dataSet.Tables)
                    {
                        if (candidate.ParentRelations.Count == 0)
                        {
                            table = candidate;
                            break;
                        }
                    }
                }
            }

            if (table != null)
                this.AddBand(table, null, null);

            // bands and columns whose keys match keep their settings
            foreach (UltraGridBand band in m_layout.Bands)
            {
                UltraGridBand oldBand = oldBands.Find(b => b.Key == band.Key);
                if (oldBand != null)
                    band.CopyFrom(oldBand);
            }

            m_bandZeroRows = new RowsCollection(this, (m_layout.Bands.Count > 0) ? m_layout.Bands[0] : null, null);
            this.InvalidateView();
        }

        /// <summary>
        /// Forgets the bands, rows and selection of the last binding.
        /// </summary>
        private void Unbind()
        {
            foreach (DataTable table in m_boundTables)
            {
                table.RowChanged -= this.Table_RowChanged;
                table.RowDeleted -= this.Table_RowChanged;
                table.TableCleared -= this.Table_TableCleared;
            }
            m_boundTables.Clear();
            m_layout.Bands.List.Clear();
            m_rows.Clear();
            m_selected.Rows.List.Clear();
            m_editCell = null;
            m_editText = null;
        }

        /// <summary>
        /// Adds the band of the table and, after it, the bands of its child relations.
        /// </summary>
        private UltraGridBand AddBand(DataTable table, UltraGridBand parentBand, DataRelation parentRelation)
        {
            UltraGridBand band = new UltraGridBand(m_layout, table, parentBand, parentRelation, m_layout.Bands.Count);
            m_layout.Bands.List.Add(band);

            if (!m_boundTables.Contains(table))
            {
                m_boundTables.Add(table);
                table.RowChanged += this.Table_RowChanged;
                table.RowDeleted += this.Table_RowChanged;
                table.TableCleared += this.Table_TableCleared;
            }

            foreach (DataRelation relation in table.ChildRelations)
                band.ChildBands.Add(this.AddBand(relation.ChildTable, band, relation));
            return band;
        }

        /// <summary>
        /// Shows a changed row at once; added or removed rows with the next rebuild.
        /// </summary>
        private void Table_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Change)
            {
                UltraGridRow row;
                if (m_rows.TryGetValue(e.Row, out row))
                    this.ShowRow(row);
            }
            else if (e.Action != DataRowAction.Commit)
                this.InvalidateView();
        }

        /// <summary>
        /// Shows a cleared table with the next rebuild.
        /// </summary>
        private void Table_TableCleared(object sender, DataTableClearEventArgs e)
        {
            this.InvalidateView();
        }

        /// <summary>
        /// Rebuilds the view, if it is out of date.
        /// </summary>
        private void EnsureView()
        {
            m_rebuildPosted = false;
            if (m_viewDirty && !this.IsDisposed)
                this.RebuildView();
        }

        /// <summary>
        /// Builds the view's columns and rows from the bands and the data.
        /// </summary>
        private void RebuildView()
        {
            m_viewDirty = false;
            m_updatingView = true;
            try
            {
                m_editCell = null;
                m_editText = null;
                m_view.Rows.Clear();
                m_view.Columns.Clear();
                m_viewRows.Clear();

                List<UltraGridBand> bands = m_layout.Bands.List;
                m_viewColumns = new List<UltraGridColumn>[bands.Count];
                int columnCount = 0;
                foreach (UltraGridBand band in bands)
                {
                    m_viewColumns[band.Index] = new List<UltraGridColumn>();
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        if (!column.Hidden)
                            m_viewColumns[band.Index].Add(column);
                    }
                    columnCount = Math.Max(columnCount, m_viewColumns[band.Index].Count);
                }
                if (bands.Count == 0)
                    return;

                // a narrow first column shows + or - on rows with children
                m_firstDataColumn = (bands.Count > 1) ? 1 : 0;
                if (m_firstDataColumn > 0)
                {
                    DataGridViewTextBoxColumn expansionColumn = new DataGridViewTextBoxColumn();
                    expansionColumn.Width = 20;
                    expansionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    expansionColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    expansionColumn.ReadOnly = true;
                    m_view.Columns.Add(expansionColumn);
                }

                m_view.AutoSizeColumnsMode = (m_layout.AutoFitStyle == AutoFitStyle.ResizeAllColumns) ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                for (int i = 0; i < columnCount; i++)
                {
                    UltraGridColumn column = (i < m_viewColumns[0].Count) ? m_viewColumns[0][i] : null;
                    DataGridViewTextBoxColumn viewColumn = new DataGridViewTextBoxColumn();
                    viewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    viewColumn.HeaderText = (column == null) ? "" : column.Header.Caption;
                    if (column != null && column.Width > 0)
                        viewColumn.Width = column.Width;
                    if (column != null && column.MinWidth > 0)
                        viewColumn.MinimumWidth = column.MinWidth;
                    if (m_layout.AutoFitStyle == AutoFitStyle.ExtendLastColumn && i == columnCount - 1)
                        viewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    m_view.Columns.Add(viewColumn);
                }
                m_view.ColumnHeadersVisible = bands[0].ColHeadersVisible;

                foreach (UltraGridRow row in m_bandZeroRows)
                    this.AddViewRow(row);
                this.ShowSelection();
            }
            finally
            {
                m_updatingView = false;
            }
        }

        /// <summary>
        /// Adds the row to the view and, while it is expanded, its child rows after it.
        /// </summary>
        private void AddViewRow(UltraGridRow row)
        {
            DataGridViewRow viewRow = new DataGridViewRow();
            viewRow.Tag = row;
            if (m_firstDataColumn > 0)
                viewRow.Cells.Add(new DataGridViewTextBoxCell());

            List<UltraGridColumn> columns = m_viewColumns[row.Band.Index];
            for (int i = m_firstDataColumn; i < m_view.Columns.Count; i++)
            {
                int position = i - m_firstDataColumn;
                viewRow.Cells.Add((position < columns.Count) ? CreateViewCell(columns[position]) : new DataGridViewTextBoxCell());
            }
            m_view.Rows.Add(viewRow);
            m_viewRows[row] = viewRow;
            this.ShowRow(row);

            if (row.Expanded)
            {
                for (int i = 0; i < row.ChildBands.Count; i++)
                {
                    foreach (UltraGridRow childRow in row.ChildBands[i].Rows)
                        this.AddViewRow(childRow);
                }
            }
        }

        /// <summary>
        /// Creates the view cell that fits the column: a check box for bool values, a combo box
        /// for a value list, a button, a text with a button, or a text.
        /// </summary>
        private static DataGridViewCell CreateViewCell(UltraGridColumn column)
        {
            if (column.DataColumn.DataType == typeof(bool))
                return new DataGridViewCheckBoxCell();
            if (column.Style == ColumnStyle.DropDownList && column.ValueList != null)
                return new DataGridViewComboBoxCell();
            if (column.Style == ColumnStyle.Button)
                return new DataGridViewButtonCell();
            if (column.Style == ColumnStyle.EditButton)
                return new EditButtonCell(column);
            return new DataGridViewTextBoxCell();
        }

        /// <summary>
        /// Shows the cell's value, editability and DataRow error in the view cell.
        /// </summary>
        private void ShowCell(DataGridViewCell viewCell, UltraGridCell cell, SupportDataErrorInfo errorInfo)
        {
            Activation activation = GetActivation(cell);
            string text = cell.Text;

            DataGridViewComboBoxCell comboCell = viewCell as DataGridViewComboBoxCell;
            if (comboCell != null)
            {
                comboCell.Items.Clear();
                foreach (ValueListItem item in cell.Column.ValueList.ValueListItems)
                    comboCell.Items.Add(item.DisplayText);
                if (!comboCell.Items.Contains(text))
                    comboCell.Items.Add(text);
            }

            if (viewCell is DataGridViewCheckBoxCell)
                viewCell.Value = (cell.Value is bool) && (bool)cell.Value;
            else
                viewCell.Value = text;

            // check boxes and buttons are handled on click, the others by the view's editor
            viewCell.ReadOnly = !IsEditable(cell) || viewCell is DataGridViewCheckBoxCell || viewCell is DataGridViewButtonCell;
            // Mono's view draws no error icon, so a cell with an error is also tinted
            string error = (errorInfo != SupportDataErrorInfo.None) ? cell.Row.DataRow.GetColumnError(cell.Column.DataColumn) : "";
            viewCell.ErrorText = error;
            viewCell.ToolTipText = error;
            viewCell.Style.ForeColor = (activation == Activation.Disabled) ? SystemColors.GrayText : Color.Empty;
            viewCell.Style.BackColor = (error.Length > 0) ? Color.MistyRose : (activation == Activation.Disabled) ? SystemColors.Control : Color.Empty;
        }

        /// <summary>
        /// Returns the most restrictive activation of the cell, its row and its column.
        /// </summary>
        private static Activation GetActivation(UltraGridCell cell)
        {
            return (Activation)Math.Max((int)cell.Column.CellActivation, Math.Max((int)cell.Row.Activation, (int)cell.Activation));
        }

        /// <summary>
        /// Tells whether the cell may be changed on screen: it must allow editing, and a click
        /// must not just select the row. RowSelect from the Override spares the columns with an
        /// editor of their own (value list, button, spin).
        /// </summary>
        private static bool IsEditable(UltraGridCell cell)
        {
            UltraGridColumn column = cell.Column;
            CellClickAction clickAction = column.CellClickAction;
            if (clickAction == CellClickAction.Default && column.Style == ColumnStyle.Default)
                clickAction = column.Band.Layout.Override.CellClickAction;
            return GetActivation(cell) == Activation.AllowEdit && clickAction != CellClickAction.RowSelect;
        }

        /// <summary>
        /// Returns the grid row shown in the view row.
        /// </summary>
        private UltraGridRow RowAt(int viewRowIndex)
        {
            return (viewRowIndex < 0 || viewRowIndex >= m_view.Rows.Count) ? null : m_view.Rows[viewRowIndex].Tag as UltraGridRow;
        }

        /// <summary>
        /// Returns the grid cell shown in the view cell, or null.
        /// </summary>
        private UltraGridCell CellAt(int viewRowIndex, int viewColumnIndex)
        {
            UltraGridRow row = this.RowAt(viewRowIndex);
            if (row == null)
                return null;
            int position = viewColumnIndex - m_firstDataColumn;
            List<UltraGridColumn> columns = m_viewColumns[row.Band.Index];
            return (position >= 0 && position < columns.Count) ? row.Cells[columns[position].Key] : null;
        }

        /// <summary>
        /// Returns the element at the point of the grid: a cell's, or the whole grid's.
        /// </summary>
        private UIElement ElementFromPoint(Point point)
        {
            this.EnsureView();
            DataGridView.HitTestInfo hit = m_view.HitTest(point.X - m_view.Left, point.Y - m_view.Top);
            UltraGridCell cell = (hit.Type == DataGridViewHitTestType.Cell) ? this.CellAt(hit.RowIndex, hit.ColumnIndex) : null;
            return (cell != null) ? this.GetCellElement(cell) : this.GetGridElement();
        }

        /// <summary>
        /// Selects in the view the rows of Selected.Rows.
        /// </summary>
        private void ShowSelection()
        {
            bool wasUpdating = m_updatingView;
            m_updatingView = true;
            try
            {
                foreach (KeyValuePair<UltraGridRow, DataGridViewRow> pair in m_viewRows)
                    pair.Value.Selected = m_selected.Rows.Contains(pair.Key);
            }
            finally
            {
                m_updatingView = wasUpdating;
            }
        }

        /// <summary>
        /// Raises AfterSelectChange.
        /// </summary>
        private void RaiseAfterSelectChange()
        {
            if (this.AfterSelectChange != null)
                this.AfterSelectChange(this, new AfterSelectChangeEventArgs());
        }

        /// <summary>
        /// Makes a MouseEventArgs of the inner view one of the grid.
        /// </summary>
        private MouseEventArgs ToGridArgs(MouseEventArgs e)
        {
            return new MouseEventArgs(e.Button, e.Clicks, e.X + m_view.Left, e.Y + m_view.Top, e.Delta);
        }

        /// <summary>
        /// Undoes selection changes of the view that are not the user's; the user's are taken at
        /// the end of the input.
        /// </summary>
        private void View_SelectionChanged(object sender, EventArgs e)
        {
            if (!m_updatingView && !m_userInput)
                this.ShowSelection();
        }

        /// <summary>
        /// Handles a click on a cell: expands or collapses, clicks a button, toggles a check box
        /// or starts editing.
        /// </summary>
        private void View_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0)
                return;

            if (e.ColumnIndex < m_firstDataColumn)
            {
                UltraGridRow row = this.RowAt(e.RowIndex);
                if (row.ChildBands.Count > 0)
                    row.Expanded = !row.Expanded;
                return;
            }

            UltraGridCell cell = this.CellAt(e.RowIndex, e.ColumnIndex);
            if (cell == null || GetActivation(cell) == Activation.Disabled)
                return;

            if (cell.Column.Style == ColumnStyle.Button ||
                (cell.Column.Style == ColumnStyle.EditButton && e.X >= m_view.Columns[e.ColumnIndex].Width - ButtonWidth))
            {
                // the value that the handler sets must not be overwritten by an open editor
                m_view.EndEdit();
                if (this.ClickCellButton != null)
                    this.ClickCellButton(this, new CellEventArgs(cell));
                return;
            }

            if (!IsEditable(cell))
                return;

            if (cell.Column.DataColumn.DataType == typeof(bool))
            {
                bool newValue = !((cell.Value is bool) && (bool)cell.Value);
                m_editCell = cell;
                m_editText = newValue.ToString();
                this.RaiseCellChange(cell);
                m_editCell = null;
                m_editText = null;
                this.SetCellValue(cell, newValue);
                return;
            }

            m_view.BeginEdit(true);
            ComboBox comboBox = m_view.EditingControl as ComboBox;
            if (comboBox != null)
                comboBox.DroppedDown = true;
        }

        /// <summary>
        /// Notes the cell whose edit starts.
        /// </summary>
        private void View_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            m_editCell = this.CellAt(e.RowIndex, e.ColumnIndex);
            m_editText = null;
        }

        /// <summary>
        /// Listens to the editor: its text changes and its list picks.
        /// </summary>
        private void View_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            TextBox textBox = e.Control as TextBox;
            if (textBox != null)
            {
                textBox.TextChanged -= this.Editor_TextChanged;
                textBox.TextChanged += this.Editor_TextChanged;
            }

            ComboBox comboBox = e.Control as ComboBox;
            if (comboBox != null)
            {
                comboBox.SelectionChangeCommitted -= this.Editor_SelectionChangeCommitted;
                comboBox.SelectionChangeCommitted += this.Editor_SelectionChangeCommitted;
            }
        }

        /// <summary>
        /// Raises CellChange with the editor's text as the cell's Text.
        /// </summary>
        private void Editor_TextChanged(object sender, EventArgs e)
        {
            UltraGridCell cell = m_editCell;
            string text = ((TextBox)sender).Text;
            if (cell == null || m_updatingView || (m_editText == null && text == cell.Text))
                return;

            m_editText = text;
            this.RaiseCellChange(cell);
        }

        /// <summary>
        /// Takes an item picked from the editor's list.
        /// </summary>
        private void Editor_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            if (m_editCell != null && comboBox.SelectedItem != null)
                this.PickListItem(m_editCell, comboBox.SelectedItem.ToString());
        }

        /// <summary>
        /// Writes an edit that ended on screen, if it changed the cell.
        /// </summary>
        private void View_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            UltraGridCell cell = this.CellAt(e.RowIndex, e.ColumnIndex);
            m_editCell = null;
            m_editText = null;
            if (cell == null)
                return;

            object viewValue = m_view.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            string text = (viewValue == null) ? "" : viewValue.ToString();
            if (text == cell.Text)
                return;

            if (cell.Column.Style == ColumnStyle.DropDownList && cell.Column.ValueList != null)
            {
                this.PickListItem(cell, text);
                return;
            }

            object value;
            if (TryParse(cell.Column, text, out value))
                this.SetCellValue(cell, value);
            else
                this.ShowRow(cell.Row);
        }

        /// <summary>
        /// Takes the value-list item of the text: sets SelectedItemIndex, raises CellListSelect
        /// while the cell holds its old value, then writes the item's value.
        /// </summary>
        private void PickListItem(UltraGridCell cell, string text)
        {
            ValueList valueList = cell.Column.ValueList;
            for (int i = 0; i < valueList.ItemCount; i++)
            {
                if (valueList.ValueListItems[i].DisplayText == text)
                {
                    valueList.SelectedItemIndex = i;
                    if (this.CellListSelect != null)
                        this.CellListSelect(this, new CellEventArgs(cell));
                    this.SetCellValue(cell, valueList.GetValue(i));
                    return;
                }
            }
        }

        /// <summary>
        /// Converts an edited text to the column's type; empty text is DBNull. A spin column
        /// keeps the value within MinValue and MaxValue.
        /// </summary>
        private static bool TryParse(UltraGridColumn column, string text, out object value)
        {
            Type type = column.DataColumn.DataType;
            value = DBNull.Value;
            if (type == typeof(string))
            {
                value = text;
                return true;
            }
            if (text.Trim().Length == 0)
                return true;

            try
            {
                value = Convert.ChangeType(text.Trim(), type);
                if (column.Style == ColumnStyle.IntegerNonNegativeWithSpin)
                {
                    if (column.MinValue != null && Convert.ToDecimal(value) < Convert.ToDecimal(column.MinValue))
                        value = Convert.ChangeType(column.MinValue, type);
                    if (column.MaxValue != null && Convert.ToDecimal(value) > Convert.ToDecimal(column.MaxValue))
                        value = Convert.ChangeType(column.MaxValue, type);
                }
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        /// <summary>
        /// Raises CellChange.
        /// </summary>
        private void RaiseCellChange(UltraGridCell cell)
        {
            if (this.CellChange != null)
                this.CellChange(this, new CellEventArgs(cell));
        }

        /// <summary>
        /// Keeps the view from showing its error dialog for values it cannot show.
        /// </summary>
        private void View_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        /// <summary>
        /// The DataGridView inside the grid; it passes mouse and key input on to the grid.
        /// </summary>
        private class GridView : DataGridView
        {
            private readonly UltraGrid m_grid;

            /// <summary>
            /// Creates the view of the grid.
            /// </summary>
            public GridView(UltraGrid grid)
            {
                m_grid = grid;
            }

            /// <summary>
            /// Handles the press (the selection follows it), then raises the grid's MouseDown.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e)
            {
                m_grid.BeginUserInput();
                try
                {
                    base.OnMouseDown(e);
                }
                finally
                {
                    m_grid.EndUserInput();
                }
                m_grid.RaiseMouseDown(e);
            }

            /// <summary>
            /// Raises the grid's MouseDoubleClick too.
            /// </summary>
            protected override void OnMouseDoubleClick(MouseEventArgs e)
            {
                base.OnMouseDoubleClick(e);
                m_grid.RaiseMouseDoubleClick(e);
            }

            /// <summary>
            /// Raises the grid's KeyDown, then handles the key unless the grid's handler did.
            /// </summary>
            protected override void OnKeyDown(KeyEventArgs e)
            {
                m_grid.RaiseKeyDown(e);
                if (e.Handled)
                    return;

                m_grid.BeginUserInput();
                try
                {
                    base.OnKeyDown(e);
                }
                finally
                {
                    m_grid.EndUserInput();
                }
            }

            /// <summary>
            /// Handles navigation keys as user input.
            /// </summary>
            protected override bool ProcessDataGridViewKey(KeyEventArgs e)
            {
                m_grid.BeginUserInput();
                try
                {
                    return base.ProcessDataGridViewKey(e);
                }
                finally
                {
                    m_grid.EndUserInput();
                }
            }

            /// <summary>
            /// Ends a text edit with Enter, or drops it with Escape (the editor passes its keys
            /// here first).
            /// </summary>
            protected override bool ProcessKeyPreview(ref Message m)
            {
                const int WM_KEYDOWN = 0x100;
                Keys key = (Keys)(int)m.WParam & Keys.KeyCode;
                if (m.Msg == WM_KEYDOWN && this.EditingControl is TextBox && (key == Keys.Enter || key == Keys.Escape))
                {
                    if (key == Keys.Escape)
                        this.CancelEdit();
                    this.EndEdit();
                    return true;
                }
                return base.ProcessKeyPreview(ref m);
            }
        }

        /// <summary>
        /// A text cell with a button at its right end (ColumnStyle.EditButton).
        /// </summary>
        private class EditButtonCell : DataGridViewTextBoxCell
        {
            private readonly UltraGridColumn m_column;

            /// <summary>
            /// Creates the cell of the column, whose CellButtonAppearance gives the image.
            /// </summary>
            public EditButtonCell(UltraGridColumn column)
            {
                m_column = column;
            }

            /// <summary>
            /// Used by the view to copy cells.
            /// </summary>
            public EditButtonCell() : this(null)
            {
            }

            /// <summary>
            /// Keeps the button free of the editor.
            /// </summary>
            public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
            {
                cellBounds.Width -= ButtonWidth + 1;
                base.PositionEditingControl(setLocation, setSize, cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
            }

            /// <summary>
            /// Paints the text, then the button with the column's image, or "...".
            /// </summary>
            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

                Rectangle button = new Rectangle(cellBounds.Right - ButtonWidth - 1, cellBounds.Top + 1, ButtonWidth, cellBounds.Height - 3);
                ControlPaint.DrawButton(graphics, button, ButtonState.Normal);
                Image image = (m_column == null || m_column.CellButtonAppearance == null) ? null : m_column.CellButtonAppearance.Image;
                if (image != null)
                    graphics.DrawImage(image, button.Left + (button.Width - image.Width) / 2, button.Top + (button.Height - image.Height) / 2, image.Width, image.Height);
                else
                    TextRenderer.DrawText(graphics, "...", cellStyle.Font, button, SystemColors.ControlText);
            }
        }
    }
}
