// Stand-in for the Janus GridEX support types: the enums, the format style of the total row,
// the design-time layout holder and the row-action event arguments, with only the members and
// values InvoiceOnline uses.
using System;
using System.Drawing;

namespace Janus.Windows.GridEX
{
    public enum InheritableBoolean
    {
        Default,
        True,
        False
    }

    public enum FilterMode
    {
        None,
        Automatic
    }

    public enum FilterRowButtonStyle
    {
        None,
        ConditionOperatorDropDown
    }

    public enum AggregateFunction
    {
        None,
        Sum
    }

    public enum Appearance
    {
        Default,
        Flat,
        FilledEmbossed
    }

    public enum ButtonStyle
    {
        NoButton,
        TextOnly,
        TextBoxButton
    }

    public enum CellButtonDisplayMode
    {
        Default,
        AllCellsOfCurrentRow,
        ButtonOnly
    }

    public enum CellToolTip
    {
        NoToolTip,
        ColumnHeadersOnly,
        Text
    }

    public enum ColumnOwnerDrawnMode
    {
        None,
        All
    }

    public enum ColumnType
    {
        Text,
        CheckBox
    }

    public enum EditType
    {
        TextBox,
        NoEdit,
        CheckBox,
        MaskEdit,
        CalendarCombo
    }

    public enum FormatMode
    {
        UseStringFormat,
        UseThousandsSeparator,
        UsePredefinedFormatString
    }

    public enum TextAlignment
    {
        Empty,
        Near,
        Center,
        Far
    }

    public enum TriState
    {
        Empty,
        False,
        True
    }

    /// <summary>
    /// Look of the total row (the line under the grid that shows the Sum columns).
    /// </summary>
    public class GridEXFormatStyle
    {
        internal event EventHandler Changed;

        private Appearance appearance;
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private TriState fontBold;
        private TextAlignment lineAlignment;
        private TextAlignment textAlignment;

        public Appearance Appearance
        {
            get { return appearance; }
            set { appearance = value; OnChanged(); }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; OnChanged(); }
        }

        public TriState FontBold
        {
            get { return fontBold; }
            set { fontBold = value; OnChanged(); }
        }

        public TextAlignment LineAlignment
        {
            get { return lineAlignment; }
            set { lineAlignment = value; OnChanged(); }
        }

        public TextAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; OnChanged(); }
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Layout saved by the designer. The grid keeps the string; its columns come from code.
    /// </summary>
    public class GridEXLayout
    {
        public string LayoutString { get; set; }
    }

    public class RowActionEventArgs : EventArgs
    {
    }

    public delegate void RowActionEventHandler(object sender, RowActionEventArgs e);
}
