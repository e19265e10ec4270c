/*
 * Loads an invoice from a JSON file the user picks into the form. The file is read and
 * deserialized into InvoiceClass. Its header values are then copied into the form's text boxes and
 * combo boxes, and its body lines and payments become rows in the two grids. Reading and parsing
 * happen inside one try block, so a failure stops before any control is changed, and the copying
 * afterwards runs only on a parsed object. Two other handlers simply close the form.
 */
using System;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Newtonsoft.Json;

namespace InvoiceOnline
{
	public partial class FrmManagementInvoice : Form
	{
		private void دریافتفایلصورتحسابToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string jsonData = "";
			// Assigned only inside the try; the catch always returns, so it is definitely assigned
			// when the copying below starts.
			InvoiceClass jsonClass;
			try
			{
				// Cancelling the dialog loads nothing; FileName would still name the last file.
				if (openFileDialog1.ShowDialog() != DialogResult.OK)
					return;

				// ReadAllText reads the whole file at once and detects the encoding from a byte
				// order mark, falling back to UTF-8, so non-ASCII text in a UTF-8 file comes
				// through unchanged.
				jsonData = System.IO.File.ReadAllText(openFileDialog1.FileName);
				// Malformed JSON throws here; an empty file gives null.
				jsonClass = JsonConvert.DeserializeObject<InvoiceClass>(jsonData) ?? throw new JsonException("فایل صورتحساب خالی است.");
			}
			catch (Exception ex)
			{

				// Any read or parse failure is shown and leaves every header field and grid on the
				// form as it was.
				MessageBox.Show(ex.Message);
				return;
			}

			// Header values are copied one for one into controls named after each property, and
			// combo boxes are set through Text just like the text boxes.
			cmbins.Text = jsonClass.header.ins;
			txttaxid.Text = jsonClass.header.taxid;
			cmbinty.Text = jsonClass.header.inty;
			txtinno.Text = jsonClass.header.inno;
			cmbinp.Text = jsonClass.header.inp;
			txttins.Text = jsonClass.header.tins;
			cmbtob.Text = jsonClass.header.tob;
			txtbid.Text = jsonClass.header.bid;
			txttinb.Text = jsonClass.header.tinb;
			txtsbc.Text = jsonClass.header.sbc;
			txtcrn.Text = jsonClass.header.crn;
			txtbpc.Text = jsonClass.header.bpc;
			txtbbc.Text = jsonClass.header.bbc;
			txtscln.Text = jsonClass.header.scln;
			txtscc.Text = jsonClass.header.scc;
			txtcrn.Text = jsonClass.header.crn;
			txtbillid.Text = jsonClass.header.billid;
			txttprdis.Text = jsonClass.header.tprdis;
			txttdis.Text = jsonClass.header.tdis;
			txttadis.Text = jsonClass.header.tadis;
			txttvam.Text = jsonClass.header.tvam;
			txttodam.Text = jsonClass.header.todam;
			txttbill.Text = jsonClass.header.tbill;
			txtsetm.Text = jsonClass.header.setm;
			txtcap.Text = jsonClass.header.cap;
			txtinsp.Text = jsonClass.header.insp;
			txttvop.Text = jsonClass.header.tvop;
			// The dpvb property breaks the naming pattern and lands in txtSalePostalCode.
			txtSalePostalCode.Text = jsonClass.header.dpvb;
			txttax17.Text = jsonClass.header.tax17;
			// Each line is written into the row Rows.Add returns, so a second file's lines are
			// added after the rows already there.
			if (jsonClass.body.Count > 0)
			{
				for (int i = 0; i < jsonClass.body.Count; i++)
				{
					// Rows.Add returns the index of the new row: with three rows already in the
					// grid and two body lines in the file, the lines land at indexes 3 and 4.
					int row = datagridviewBody.Rows.Add();
					// Cells are found by the designer column's name through nameof, so renaming a
					// column field keeps the lookup in step; ?.ToString() stores each value as a
					// string, and a null value leaves the cell empty.
					datagridviewBody.Rows[row].Cells[nameof(sstid)].Value = jsonClass.body[i].sstid?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(mu)].Value = jsonClass.body[i].mu?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(am)].Value = jsonClass.body[i].am?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(fee)].Value = jsonClass.body[i].fee?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(cfee)].Value = jsonClass.body[i].cfee?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(cut)].Value = jsonClass.body[i].cut?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(prdis)].Value = jsonClass.body[i].prdis?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(dis)].Value = jsonClass.body[i].dis?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(adis)].Value = jsonClass.body[i].adis?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(vra)].Value = jsonClass.body[i].vra?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(vam)].Value = jsonClass.body[i].vam?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(odt)].Value = jsonClass.body[i].odt?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(odr)].Value = jsonClass.body[i].odr?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(odam)].Value = jsonClass.body[i].odam?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(olt)].Value = jsonClass.body[i].olt?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(olr)].Value = jsonClass.body[i].olr?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(olam)].Value = jsonClass.body[i].olam?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(consfee)].Value = jsonClass.body[i].consfee?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(spro)].Value = jsonClass.body[i].spro?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(bros)].Value = jsonClass.body[i].bros?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(tcpbs)].Value = jsonClass.body[i].tcpbs?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(cop)].Value = jsonClass.body[i].cop?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(vop)].Value = jsonClass.body[i].vop?.ToString();
					datagridviewBody.Rows[row].Cells[nameof(tsstam)].Value = jsonClass.body[i].tsstam?.ToString();


				}
			}
			// Payments are added the same way.
			if (jsonClass.payments.Count > 0)
			{
				for (int i = 0; i < jsonClass.payments.Count; i++)
				{
					// Uses the same indexing as the body grid, here into the payments grid with
					// its seven columns.
					int row = paymentDataGrid.Rows.Add();
					paymentDataGrid.Rows[row].Cells[nameof(iinn)].Value = jsonClass.payments[i].iinn?.ToString();
					paymentDataGrid.Rows[row].Cells[nameof(acn)].Value = jsonClass.payments[i].acn?.ToString();
					paymentDataGrid.Rows[row].Cells[nameof(trmn)].Value = jsonClass.payments[i].trmn?.ToString();
					paymentDataGrid.Rows[row].Cells[nameof(trn)].Value = jsonClass.payments[i].trn?.ToString();
					paymentDataGrid.Rows[row].Cells[nameof(pcn)].Value = jsonClass.payments[i].pcn?.ToString();
					paymentDataGrid.Rows[row].Cells[nameof(pid)].Value = jsonClass.payments[i].pid?.ToString();
					paymentDataGrid.Rows[row].Cells[nameof(pdt)].Value = jsonClass.payments[i].pdt?.ToString();
				}
			}
			if (jsonClass.extension.Count > 0)
			{
				int i = 0;
				while (i < jsonClass.extension.Count)
				{
					i++;
				}
			}



		}
		/// <summary>
		/// This button and the menu item below both close the form through Close, which raises its
		/// closing events as any other close would.
		/// </summary>
		private void button5_Click(object sender, EventArgs e)
		{
			Close();
		}
		private void خروجToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}
		private void button11_Click(object sender, EventArgs e)
		{

		}
	}
}
