// Stand-in for the Janus GridEX grid control: a Control hosting a DataGridView (Dock Fill).
// Columns come from RootTable.Columns (text, check-box or button columns); DataSource binds a
// list of objects by each column's DataMember (read by reflection, so anonymous types work);
// unbound check-box and button columns stay editable and clickable. It raises SelectionChanged
// when the current row changes, Click when a cell is clicked and RowDoubleClick on a cell
// double-click, with CurrentRow and CurrentColumn set to that cell first. Columns with
// AggregateFunction.Sum are totalled in a line under the grid, styled by TotalRowFormatStyle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    public class GridEX : Control, ISupportInitialize
    {
        private readonly DataGridView grid;
        private readonly Label totalLine;
        private readonly Dictionary<GridEXColumn, DataGridViewColumn> gridColumns = new Dictionary<GridEXColumn, DataGridViewColumn>();
        private readonly List<object> items = new List<object>();
        private object dataSource;
        private bool filling;
        private int lastRowIndex = -1;
        private volatile int rowCount;
        private InheritableBoolean allowEdit;
        private bool alternatingColors;

        public GridEX()
        {
            RootTable = new GridEXTable(this);
            TotalRowFormatStyle = new GridEXFormatStyle();
            TotalRowFormatStyle.Changed += (s, e) => UpdateTotals();

            grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AutoGenerateColumns = false;
            grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.RowHeadersWidth = 24;
            grid.BackgroundColor = SystemColors.Window;
            grid.CurrentCellChanged += Grid_CurrentCellChanged;
            grid.KeyDown += Grid_KeyDown;
            grid.CellClick += Grid_CellClick;
            grid.CellDoubleClick += Grid_CellDoubleClick;
            grid.DataError += (s, e) => e.ThrowException = false;

            totalLine = new Label();
            totalLine.Dock = DockStyle.Bottom;
            totalLine.Height = 22;
            totalLine.TextAlign = ContentAlignment.MiddleCenter;
            totalLine.Visible = false;

            // Docking runs from the last control added to the first: the total line takes the
            // bottom edge, the grid fills the rest.
            Controls.Add(grid);
            Controls.Add(totalLine);
        }

        public event EventHandler SelectionChanged;

        public event RowActionEventHandler RowDoubleClick;

        public GridEXTable RootTable { get; private set; }

        public GridEXFormatStyle TotalRowFormatStyle { get; private set; }

        public GridEXLayout DesignTimeLayout { get; set; }

        public FilterMode FilterMode { get; set; }

        public FilterRowButtonStyle FilterRowButtonStyle { get; set; }

        public bool GroupByBoxVisible { get; set; }

        /// <summary>
        /// Only True lets the user edit bound text columns (not those with EditType.NoEdit);
        /// check-box and button columns stay usable whatever its value.
        /// </summary>
        public InheritableBoolean AllowEdit
        {
            get { return allowEdit; }
            set
            {
                allowEdit = value;
                foreach (GridEXColumn column in RootTable.Columns.Items)
                {
                    ApplyColumn(column);
                }
            }
        }

        public bool AlternatingColors
        {
            get { return alternatingColors; }
            set
            {
                alternatingColors = value;
                grid.AlternatingRowsDefaultCellStyle.BackColor = value ? Color.FromArgb(235, 240, 250) : Color.Empty;
            }
        }

        /// <summary>
        /// The bound data: an IEnumerable (e.g. a List of anonymous objects) or an IListSource.
        /// Setting it replaces all rows and keeps the columns; anything else gives no rows.
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                items.Clear();
                IEnumerable list = value is IListSource source ? source.GetList() : value as IEnumerable;
                if (list != null && !(value is string))
                {
                    foreach (object item in list)
                    {
                        items.Add(item);
                    }
                }
                FillRows();
            }
        }

        /// <summary>Number of rows; safe to read from another thread.</summary>
        public int RowCount
        {
            get { return rowCount; }
        }

        /// <summary>Index of the current row, -1 when there is none.</summary>
        public int Row
        {
            get { return grid.CurrentCell == null ? -1 : grid.CurrentCell.RowIndex; }
        }

        public GridEXRow CurrentRow
        {
            get { return grid.CurrentCell == null ? null : new GridEXRow(this, grid.Rows[grid.CurrentCell.RowIndex]); }
        }

        /// <summary>The column of the current (last clicked) cell, null when there is none.</summary>
        public GridEXColumn CurrentColumn
        {
            get { return grid.CurrentCell == null ? null : grid.Columns[grid.CurrentCell.ColumnIndex].Tag as GridEXColumn; }
        }

        public GridEXRow GetRow()
        {
            return CurrentRow;
        }

        public GridEXRow[] GetRows()
        {
            GridEXRow[] rows = new GridEXRow[grid.Rows.Count];
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = new GridEXRow(this, grid.Rows[i]);
            }
            return rows;
        }

        /// <summary>
        /// Shows every row again. This grid has no filter row, so no row is ever filtered out.
        /// </summary>
        public void RemoveFilters()
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (!row.Visible)
                {
                    row.Visible = true;
                }
            }
        }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(true);
        }

        internal DataGridViewColumn GridColumnOf(GridEXColumn column)
        {
            return gridColumns[column];
        }

        /// <summary>
        /// Whether the DataGridView itself may edit the column: text columns only when AllowEdit
        /// is True and EditType allows it. Check-box cells are toggled by this control and
        /// button cells are only clicked.
        /// </summary>
        private bool IsReadOnlyToGrid(GridEXColumn column)
        {
            return column.IsCheckBox || column.IsButton || allowEdit != InheritableBoolean.True || column.EditType == EditType.NoEdit;
        }

        internal void AddGridColumn(GridEXColumn column)
        {
            DataGridViewColumn gridColumn = CreateGridColumn(column);
            gridColumns[column] = gridColumn;
            grid.Columns.Add(gridColumn);
            ApplyColumn(column);
            if (grid.Rows.Count == 0 && items.Count > 0)
            {
                // Data bound before any column existed: the rows can be made now.
                FillRows();
            }
            else
            {
                FillColumn(column);
            }
        }

        /// <summary>
        /// Brings the DataGridView column in line with the column's settings; a change of kind
        /// (text, check box, button) replaces the DataGridView column at the same place.
        /// </summary>
        internal void ApplyColumn(GridEXColumn column)
        {
            DataGridViewColumn gridColumn;
            if (!gridColumns.TryGetValue(column, out gridColumn))
            {
                return;
            }
            if (KindOf(gridColumn) != KindOf(column))
            {
                int index = gridColumn.Index;
                grid.Columns.RemoveAt(index);
                gridColumn = CreateGridColumn(column);
                gridColumns[column] = gridColumn;
                grid.Columns.Insert(index, gridColumn);
                FillColumn(column);
            }

            gridColumn.HeaderText = column.Caption ?? "";
            gridColumn.MinimumWidth = 2;
            gridColumn.Width = Math.Max(2, column.Width);
            gridColumn.Visible = column.Visible;
            gridColumn.ReadOnly = IsReadOnlyToGrid(column);
            gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            gridColumn.HeaderCell.Style.Alignment = ToAlignment(column.HeaderAlignment);
            gridColumn.DefaultCellStyle.Alignment = ToAlignment(column.TextAlignment);
            gridColumn.DefaultCellStyle.Format = column.FormatMode != FormatMode.UseStringFormat || !string.IsNullOrEmpty(column.FormatString) ? column.FormatString ?? "" : "";
            gridColumn.ToolTipText = column.CellToolTip == CellToolTip.ColumnHeadersOnly ? column.Caption ?? "" : "";
            if (gridColumn is DataGridViewButtonColumn buttonColumn)
            {
                buttonColumn.Text = column.ButtonText ?? "";
                buttonColumn.UseColumnTextForButtonValue = true;
            }
        }

        private static int KindOf(GridEXColumn column)
        {
            return column.IsCheckBox ? 1 : column.IsButton ? 2 : 0;
        }

        private static int KindOf(DataGridViewColumn column)
        {
            return column is DataGridViewCheckBoxColumn ? 1 : column is DataGridViewButtonColumn ? 2 : 0;
        }

        private static DataGridViewColumn CreateGridColumn(GridEXColumn column)
        {
            DataGridViewColumn gridColumn;
            if (column.IsCheckBox)
            {
                gridColumn = new DataGridViewCheckBoxColumn();
            }
            else if (column.IsButton)
            {
                gridColumn = new DataGridViewButtonColumn();
            }
            else
            {
                gridColumn = new DataGridViewTextBoxColumn();
            }
            gridColumn.Name = column.Key;
            gridColumn.Tag = column;
            return gridColumn;
        }

        private static DataGridViewContentAlignment ToAlignment(TextAlignment alignment)
        {
            switch (alignment)
            {
                case TextAlignment.Near:
                    return DataGridViewContentAlignment.MiddleLeft;
                case TextAlignment.Center:
                    return DataGridViewContentAlignment.MiddleCenter;
                case TextAlignment.Far:
                    return DataGridViewContentAlignment.MiddleRight;
                default:
                    return DataGridViewContentAlignment.NotSet;
            }
        }

        internal static bool ToCheckValue(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return false;
            }
            if (value is CheckState state)
            {
                return state == CheckState.Checked;
            }
            return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the member named dataMember (dots walk into nested objects) from item; null
        /// when the item has no such member.
        /// </summary>
        private static object ReadMember(object item, string dataMember)
        {
            object value = item;
            foreach (string name in dataMember.Split('.'))
            {
                if (value == null)
                {
                    return null;
                }
                PropertyDescriptor property = TypeDescriptor.GetProperties(value).Find(name, true);
                if (property == null)
                {
                    return null;
                }
                value = property.GetValue(value);
            }
            return value;
        }

        private object CellValueFor(GridEXColumn column, object item)
        {
            object value = string.IsNullOrEmpty(column.DataMember) ? null : ReadMember(item, column.DataMember);
            if (column.IsCheckBox)
            {
                return ToCheckValue(value);
            }
            return value;
        }

        private void FillColumn(GridEXColumn column)
        {
            DataGridViewColumn gridColumn = gridColumns[column];
            for (int i = 0; i < grid.Rows.Count && !column.IsButton; i++)
            {
                DataGridViewCell cell = grid.Rows[i].Cells[gridColumn.Index];
                cell.Value = CellValueFor(column, items[i]);
                SetToolTip(column, cell);
            }
            UpdateTotals();
        }

        private void SetToolTip(GridEXColumn column, DataGridViewCell cell)
        {
            if (column.CellToolTip == CellToolTip.Text)
            {
                cell.ToolTipText = cell.Value == null ? "" : cell.Value.ToString();
            }
        }

        /// <summary>
        /// Replaces all rows with one row per item, then makes the first row current and raises
        /// SelectionChanged once.
        /// </summary>
        private void FillRows()
        {
            filling = true;
            try
            {
                if (grid.IsCurrentCellInEditMode)
                {
                    grid.EndEdit();
                }
                grid.CurrentCell = null;
                grid.Rows.Clear();
                List<GridEXColumn> columns = RootTable.Columns.Items;
                if (columns.Count > 0 && items.Count > 0)
                {
                    grid.Rows.Add(items.Count);
                    for (int i = 0; i < items.Count; i++)
                    {
                        DataGridViewRow row = grid.Rows[i];
                        foreach (GridEXColumn column in columns)
                        {
                            if (!column.IsButton)
                            {
                                DataGridViewCell cell = row.Cells[gridColumns[column].Index];
                                cell.Value = CellValueFor(column, items[i]);
                                SetToolTip(column, cell);
                            }
                        }
                    }
                    DataGridViewColumn first = grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                    if (first != null)
                    {
                        grid.CurrentCell = grid.Rows[0].Cells[first.Index];
                    }
                }
                rowCount = grid.Rows.Count;
            }
            finally
            {
                filling = false;
            }
            UpdateTotals();
            lastRowIndex = Row;
            if (lastRowIndex >= 0 || grid.Rows.Count == 0)
            {
                OnSelectionChanged(EventArgs.Empty);
            }
            // Otherwise the DataGridView could not take a current cell yet (no window handle);
            // it picks the first row once shown, and Grid_CurrentCellChanged reports that.
        }

        private void UpdateTotals()
        {
            List<string> parts = new List<string>();
            foreach (GridEXColumn column in RootTable.Columns.Items)
            {
                if (column.AggregateFunction != AggregateFunction.Sum)
                {
                    continue;
                }
                decimal sum = 0;
                foreach (object item in items)
                {
                    object value = string.IsNullOrEmpty(column.DataMember) ? null : ReadMember(item, column.DataMember);
                    if (value != null && value != DBNull.Value)
                    {
                        sum += Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                    }
                }
                string text = string.IsNullOrEmpty(column.TotalFormatString) ? sum.ToString(CultureInfo.CurrentCulture) : sum.ToString(column.TotalFormatString, CultureInfo.CurrentCulture);
                parts.Add((column.Caption ?? column.Key ?? "").Trim() + ": " + (text.Length == 0 ? "0" : text));
            }
            totalLine.Visible = parts.Count > 0;
            totalLine.Text = string.Join("    ", parts);
            GridEXFormatStyle style = TotalRowFormatStyle;
            totalLine.BackColor = style.BackColor.IsEmpty ? SystemColors.Control : style.BackColor;
            totalLine.ForeColor = style.ForeColor.IsEmpty ? SystemColors.ControlText : style.ForeColor;
            FontStyle fontStyle = style.FontBold == TriState.True ? FontStyle.Bold : FontStyle.Regular;
            if (totalLine.Font.Style != fontStyle)
            {
                totalLine.Font = new Font(Font, fontStyle);
            }
            totalLine.BorderStyle = style.Appearance == Appearance.FilledEmbossed ? BorderStyle.Fixed3D : style.Appearance == Appearance.Flat ? BorderStyle.FixedSingle : BorderStyle.None;
            switch (style.TextAlignment)
            {
                case TextAlignment.Near:
                    totalLine.TextAlign = ContentAlignment.MiddleLeft;
                    break;
                case TextAlignment.Far:
                    totalLine.TextAlign = ContentAlignment.MiddleRight;
                    break;
                default:
                    totalLine.TextAlign = ContentAlignment.MiddleCenter;
                    break;
            }
        }

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
        }

        protected virtual void OnRowDoubleClick(RowActionEventArgs e)
        {
            RowDoubleClick?.Invoke(this, e);
        }

        private void Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (filling)
            {
                return;
            }
            int row = Row;
            if (row == -1 && grid.Rows.Count > 0)
            {
                // Passing state while the DataGridView moves its current cell; not a new row.
                return;
            }
            if (row != lastRowIndex)
            {
                lastRowIndex = row;
                OnSelectionChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Makes the clicked cell current (so CurrentRow and CurrentColumn name it); false when
        /// the click is not on a cell or the cell is disabled.
        /// </summary>
        private bool MakeCurrent(DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= grid.Rows.Count)
            {
                return false;
            }
            DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (grid.CurrentCell != cell && cell.Visible)
            {
                grid.CurrentCell = cell;
            }
            return !(cell.Tag is GridEXCell.DisabledMark);
        }

        private void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (MakeCurrent(e))
            {
                Toggle(grid.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                OnClick(EventArgs.Empty);
            }
        }

        /// <summary>Space ticks or unticks the current check-box cell.</summary>
        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            DataGridViewCell cell = grid.CurrentCell;
            if (e.KeyCode == Keys.Space && cell is DataGridViewCheckBoxCell && !(cell.Tag is GridEXCell.DisabledMark))
            {
                Toggle(cell);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Check-box cells are toggled here rather than by the DataGridView (their columns are
        /// read-only to it), so the value is committed at once and reads back the same on every
        /// runtime.
        /// </summary>
        private static void Toggle(DataGridViewCell cell)
        {
            if (cell is DataGridViewCheckBoxCell)
            {
                cell.Value = !ToCheckValue(cell.Value);
            }
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (MakeCurrent(e))
            {
                OnRowDoubleClick(new RowActionEventArgs());
            }
        }
    }
}
