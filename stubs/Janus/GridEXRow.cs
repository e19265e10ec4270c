// Stand-in for the Janus GridEX rows and cells: GridEXRow, its cell collection (indexed by
// column key) and GridEXCell (Value and Enabled), reading and writing the cells of the
// DataGridView row behind them.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    public class GridEXRow
    {
        internal GridEXRow(GridEX grid, DataGridViewRow row)
        {
            Cells = new GridEXCellCollection(grid, row);
        }

        public GridEXCellCollection Cells { get; private set; }
    }

    public class GridEXCellCollection
    {
        private readonly GridEX grid;
        private readonly DataGridViewRow row;

        internal GridEXCellCollection(GridEX grid, DataGridViewRow row)
        {
            this.grid = grid;
            this.row = row;
        }

        public GridEXCell this[string columnKey]
        {
            get
            {
                GridEXColumn column = grid.RootTable.Columns.Find(columnKey);
                if (column == null)
                {
                    throw new ArgumentException("The grid has no column with the key '" + columnKey + "'.", nameof(columnKey));
                }
                return new GridEXCell(grid, column, row.Cells[grid.GridColumnOf(column).Index]);
            }
        }
    }

    public class GridEXCell
    {
        /// <summary>Kept in DataGridViewCell.Tag of a cell that was disabled.</summary>
        internal sealed class DisabledMark
        {
            internal static readonly DisabledMark Instance = new DisabledMark();
        }

        private readonly GridEX grid;
        private readonly GridEXColumn column;
        private readonly DataGridViewCell cell;

        internal GridEXCell(GridEX grid, GridEXColumn column, DataGridViewCell cell)
        {
            this.grid = grid;
            this.column = column;
            this.cell = cell;
        }

        /// <summary>
        /// The cell's value: the bound property's value, or for a check-box cell a bool.
        /// </summary>
        public object Value
        {
            get
            {
                object value = cell.Value;
                if (cell is DataGridViewCheckBoxCell)
                {
                    return GridEX.ToCheckValue(value);
                }
                return value;
            }
            set
            {
                cell.Value = cell is DataGridViewCheckBoxCell ? GridEX.ToCheckValue(value) : value;
            }
        }

        /// <summary>
        /// A disabled cell is greyed out, cannot be edited or ticked, and a click on it raises no
        /// Click.
        /// </summary>
        public bool Enabled
        {
            get { return !(cell.Tag is DisabledMark); }
            set
            {
                cell.Tag = value ? null : DisabledMark.Instance;
                cell.Style.ForeColor = value ? Color.Empty : SystemColors.GrayText;
                if (!grid.GridColumnOf(column).ReadOnly)
                {
                    cell.ReadOnly = !value;
                }
            }
        }
    }
}
