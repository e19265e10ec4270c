// Stand-in for the Janus GridEX column model: GridEXColumn (the column settings InvoiceOnline
// writes), the root table and its column collection. Each column added to the table becomes a
// DataGridView column of the owning GridEX; settings changed after Add are applied to it too.
using System;
using System.Collections.Generic;

namespace Janus.Windows.GridEX
{
    /// <summary>
    /// Holds a grid column's settings and the root table's list of columns. Add rejects a null
    /// column or one that already has an owner, records the owner, and has the owning GridEX build
    /// the DataGridView column; after that, most setters push each change through ApplyColumn.
    /// Changing Key after Add does not rename that column. In this stub, Selectable,
    /// OwnerDrawnMode, ActAsSelector, TotalFormatMode and ButtonDisplayMode are only stored. Find
    /// tries an exact key match before a case-insensitive one.
    /// </summary>
    public class GridEXColumn
    {
        private string caption;
        private string key;
        private string dataMember;
        private int width = 100;
        private bool selectable = true;
        private bool visible = true;
        private EditType editType;
        private ColumnType columnType;
        private TextAlignment headerAlignment;
        private TextAlignment textAlignment;
        private FormatMode formatMode;
        private string formatString;
        private CellToolTip cellToolTip;
        private string buttonText;
        private ButtonStyle buttonStyle;

        /// <summary>The grid this column was added to; null before Add.</summary>
        internal GridEX Owner;

        public string Caption
        {
            get { return caption; }
            set { caption = value; Apply(); }
        }

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value; Apply(); }
        }

        public int Width
        {
            get { return width; }
            set { width = value; Apply(); }
        }

        public bool Selectable
        {
            get { return selectable; }
            set { selectable = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Apply(); }
        }

        public EditType EditType
        {
            get { return editType; }
            set { editType = value; Apply(); }
        }

        public ColumnType ColumnType
        {
            get { return columnType; }
            set { columnType = value; Apply(); }
        }

        public TextAlignment HeaderAlignment
        {
            get { return headerAlignment; }
            set { headerAlignment = value; Apply(); }
        }

        public TextAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; Apply(); }
        }

        public ColumnOwnerDrawnMode OwnerDrawnMode { get; set; }

        public bool ActAsSelector { get; set; }

        public FormatMode FormatMode
        {
            get { return formatMode; }
            set { formatMode = value; Apply(); }
        }

        public string FormatString
        {
            get { return formatString; }
            set { formatString = value; Apply(); }
        }

        public FormatMode TotalFormatMode { get; set; }

        public string TotalFormatString { get; set; }

        public AggregateFunction AggregateFunction { get; set; }

        public CellToolTip CellToolTip
        {
            get { return cellToolTip; }
            set { cellToolTip = value; Apply(); }
        }

        public string ButtonText
        {
            get { return buttonText; }
            set { buttonText = value; Apply(); }
        }

        public CellButtonDisplayMode ButtonDisplayMode { get; set; }

        public ButtonStyle ButtonStyle
        {
            get { return buttonStyle; }
            set { buttonStyle = value; Apply(); }
        }

        internal bool IsCheckBox
        {
            get { return editType == EditType.CheckBox || columnType == ColumnType.CheckBox; }
        }

        internal bool IsButton
        {
            get { return !IsCheckBox && (!string.IsNullOrEmpty(buttonText) || buttonStyle != ButtonStyle.NoButton); }
        }

        private void Apply()
        {
            if (Owner != null)
            {
                Owner.ApplyColumn(this);
            }
        }
    }

    public class GridEXTable
    {
        internal GridEXTable(GridEX owner)
        {
            Columns = new GridEXColumnCollection(owner);
        }

        public GridEXColumnCollection Columns { get; private set; }
    }

    public class GridEXColumnCollection
    {
        private readonly GridEX owner;

        /// <summary>The columns in the order they were added.</summary>
        internal readonly List<GridEXColumn> Items = new List<GridEXColumn>();

        internal GridEXColumnCollection(GridEX owner)
        {
            this.owner = owner;
        }

        public void Add(GridEXColumn column)
        {
            if (column == null)
            {
                throw new ArgumentNullException(nameof(column));
            }
            if (column.Owner != null)
            {
                throw new ArgumentException("The column already belongs to a grid.", nameof(column));
            }
            Items.Add(column);
            column.Owner = owner;
            owner.AddGridColumn(column);
        }

        internal GridEXColumn Find(string key)
        {
            GridEXColumn match = Items.Find(c => string.Equals(c.Key, key, StringComparison.Ordinal));
            return match ?? Items.Find(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
        }
    }
}
