/*
 * Event handlers and helpers for the invoice export form that send invoices one at a time or in
 * bulk, open search and result dialogs, and format dates. A bulk send starts on a
 * BackgroundWorker. Its DoWork handler walks the grid rows and marshals each grid read and each
 * SendInvoice call to the UI thread with Invoke. RunWorkerCompleted then restores the grid and
 * progress bar and reruns the search. All of these share the form's grid, progress bar and date
 * fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Security.Cryptography;
using Newtonsoft.Json;

using System.ServiceModel;
using Newtonsoft.Json.Linq;
using System.Globalization;
using System.ComponentModel.Design;
using Stimulsoft.Report;
using Janus.Windows.GridEX;
using InvoiceOnline.Properties;
using System.Reflection.Emit;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoiceExport : Form
    {
        /// <summary>
        /// Treats the input as whole or fractional seconds after 1970-01-01 UTC and returns local
        /// time; for example, 0 becomes the epoch shifted by the machine's UTC offset.
        /// </summary>
        public static System.DateTime UnixTimeStampToDateTime(double unixTimeStamp)
        {
            // Unix timestamp is seconds past epoch
            System.DateTime dtDateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
            // AddSeconds happens in UTC first, so ToLocalTime applies the offset that was in force
            // at that instant.
            dtDateTime = dtDateTime.AddSeconds(unixTimeStamp).ToLocalTime();
            return dtDateTime;
        }

        public static string ConvertEnglishToPersian(DateTime GregorianDate)
        {
            PersianCalendar PC = new PersianCalendar();
            string persianDate = string.Format("{0}/{1}/{2}", PC.GetYear(GregorianDate), PC.GetMonth(GregorianDate), PC.GetDayOfMonth(GregorianDate)) + " " + (GregorianDate.ToString("HH:mm:ss"));
            string[] spl = persianDate.Split(new string[] { "/" }, StringSplitOptions.None);
            // Only the month segment is zero-padded; the last segment still carries the day and
            // the time, so "1402/7/5 14:03:00" becomes "1402/07/5 14:03:00".
            return spl[0] + "/" + (spl[1].Length == 1 ? "0" + spl[1] : spl[1]) + "/" + (spl[2].Length == 1 ? "0" + spl[2] : spl[2]);
        }

        private void button12_Click_1(object sender, EventArgs e)
        {
            FrmResultSending resultForm = new FrmResultSending();
            // The result dialog is handed a token from gettoken before it is shown.
            resultForm.Atoken = gettoken();
            resultForm.ShowDialog();
        }

        private void btnSearchTaxId_Click(object sender, EventArgs e)
        {
            FrmSearch searchForm = new FrmSearch();
            searchForm.ShowDialog(this);
            // Reads the dialog's taxId after the modal dialog closes and copies it into the tax id
            // box.
            this.txtirtaxid.Text = searchForm.taxId;

        }

        private void btnSendInvoice2_Click(object sender, EventArgs e)
        {
            // The stored serial number is parsed as an int and incremented before the prompt, so
            // it advances whichever answer is given.
            InvoiceOnline.Properties.Settings.Default.SerialNumber = (Convert.ToInt32(InvoiceOnline.Properties.Settings.Default.SerialNumber) + 1).ToString();
            DialogResult result = MessageBox.Show(@"آیا از صدور فاکتور نوع  2 اطمینان دارید ؟", "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // Takes the header id from the grid's current row and sends that single invoice
                // with the same arguments the bulk send uses.
                long invoiceId = Convert.ToInt64(dataGridViewInvoice.GetRow().Cells["InvoicePayaneHeaderId"].Value);
                SendInvoice(invoiceId, false,1, 2);
            }
            btnSearch_Click(this, EventArgs.Empty);
        }

        private void btnSendGroup_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show($"آیا از صدور گروهی از تاریخ {txtStartDay.Text} الی {txtEndDay.Text} اطمینان دارید ؟", "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // Only the confirmed answer starts the worker; the dates shown in the prompt are
                // taken from the two date boxes.
                backgroundWorker.RunWorkerAsync();
            }

        }

        private async void SendGroupInvoiceDate()
        {
            // Loads the invoices in the chosen date range whose status matches the given filter
            // string and sends each one in turn.
            var invoiceDataFromDataBase = connectors.Connector.Invoice_Payane_Get_Data_By_Date(txtStartDay.Value, txtEndDay.Value, "نیازمند ارسال");
            groupSendTasks = new List<Task>();
            foreach (var item in invoiceDataFromDataBase)
            {
                SendInvoice(item.InvoicePayaneHeaderId, false,1, 2);
            }
        }
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Action action = () => this.dataGridViewInvoice.Enabled = false;
            this.dataGridViewInvoice.Invoke(action);
            Action action1 = () => this.uiProgressBar1.Visible = true;
            this.dataGridViewInvoice.Invoke(action1);
            // The progress maximum is the grid row count, so each row advances the bar by exactly
            // one step.
            Action action2 = () => this.uiProgressBar1.Maximum = this.dataGridViewInvoice.RowCount;
            this.uiProgressBar1.Invoke(action2);
            for (int i = 0; i < dataGridViewInvoice.RowCount; i++)
            {
                long invoiceId = -1;
                // Invoke runs synchronously, so the lambda reads the current value of i before the
                // loop moves on.
                Action action4 = () => invoiceId = Convert.ToInt64(dataGridViewInvoice.GetRows()[i].
                Cells["InvoicePayaneHeaderId"].Value);
                this.Invoke(action4);
                Action action3 = () => SendInvoice(invoiceId
                                                                  , false, 1, 2);

                // SendInvoice runs on the UI thread, and the worker waits for it, so invoices go
                // out one after another in row order.
                this.Invoke(action3);
              
                Action action6 = () => this.uiProgressBar1.Value++;
                this.uiProgressBar1.Invoke(action6);
            }
            // Filters are removed only once every listed row has been sent, so the row indices
            // above keep pointing into the filtered list.
            Action action5 = () => this.dataGridViewInvoice.RemoveFilters();

            this.Invoke(action5);

        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Action action = () => this.dataGridViewInvoice.Enabled = true;
            this.dataGridViewInvoice.Invoke(action);
            Action action1 = () => this.uiProgressBar1.Visible = false;
            this.dataGridViewInvoice.Invoke(action1);
            Action action2 = () => this.uiProgressBar1.Value = 0;
            this.uiProgressBar1.Invoke(action2);
            // Rerunning the search refreshes the grid after the bulk send ends.
            Action action3 = () => this.btnSearch_Click(this, EventArgs.Empty);
            this.Invoke(action3);
        }

        /// <summary>
        /// Frees the designer components before disposing the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
