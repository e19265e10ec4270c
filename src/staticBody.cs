namespace InvoiceOnline
{
    /// <summary>
    /// Hands one goods/service line from frmBody to its caller. bstatus: 0 = cancelled, 1 = add
    /// the line and open the dialog again, 2 = add the line and stop.
    /// </summary>
    public static class staticBody
    {
        public static int bstatus;
        public static string sstid, sstt, mu, am, fee, cfee, cut, exr, prdis, dis, adis, vra, vam;
        public static string odt, odr, odam, olt, olr, olam, consfee, spro, bros, tcpbs, cop, vop, tsstam;
    }
}
