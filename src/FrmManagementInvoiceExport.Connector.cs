using AmirCalendar;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoiceExport : Form
    {
        /// <summary>
        /// Tasks of the group send by date (SendGroupInvoiceDate).
        /// </summary>
        private List<Task> groupSendTasks;

        /// <summary>
        /// Reads of the staging database for SendGroupInvoiceDate.
        /// </summary>
        private static class connectors
        {
            internal static class Connector
            {
                /// <summary>
                /// Headers dated from the first to the last day given; status "نیازمند ارسال"
                /// keeps those the tax office has not accepted yet, any other status those it has.
                /// </summary>
                internal static List<InvoicePayaneHeader> Invoice_Payane_Get_Data_By_Date(FarsiDate from, FarsiDate to, string status)
                {
                    PayanehForooshEntities Pedb = new PayanehForooshEntities();
                    ConnectionTools.ChangeDatabase(Pedb, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false);
                    var start = from.GregorianSelectedDate.Date;
                    var end = to.GregorianSelectedDate.Date.AddDays(1);
                    bool sent = status != "نیازمند ارسال";
                    return Pedb.InvoicePayaneHeaders.Where(a => a.InvoiceDate >= start && a.InvoiceDate < end).ToList()
                        .Where(a => (a.InvoiceLastStatus != null && a.InvoiceLastStatus.Contains("\"success\":true")) == sent).ToList();
                }
            }
        }
    }
}
