// Stand-in for the Stimulsoft DotNetBar DataGridViewComboBoxExColumn: a DataGridView column
// of plain text cells, because the program only sets its cells to strings from code.
using System.Windows.Forms;

namespace Stimulsoft.Controls.Win.DotNetBar.Controls
{
    public class DataGridViewComboBoxExColumn : DataGridViewColumn
    {
        public DataGridViewComboBoxExColumn()
            : base(new DataGridViewTextBoxCell())
        {
        }
    }
}
