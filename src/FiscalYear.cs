namespace InvoiceOnline
{
    /// <summary>
    /// Accounting fiscal year; the newest one (highest id) is the one booked into.
    /// </summary>
    public class FiscalYear
    {
        public int FiscalYearId { get; set; } // FiscalYearId (Primary key)
    }
}
