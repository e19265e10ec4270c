namespace InvoiceOnline
{
    /// <summary>
    /// Hands one payment line from FrmPayment to its caller. paymentstatus: 0 = cancelled, 1 =
    /// add the line and open the dialog again, 2 = add the line and stop.
    /// </summary>
    public static class staticpayment
    {
        public static int paymentstatus;
        public static string iinn, acn, trmn, trn, pcn, pid, pdt;
    }
}
