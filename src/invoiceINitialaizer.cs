/*
 * Builds another fixed-value InvoiceClass with the same body and payment values as
 * InvoiceClass.initialmethod but a different header. Here ins and inty are "3", irtaxid is filled,
 * tdis, tinb and tins are literals, and tvam has no fraction. Its single extension is added with
 * key and value still null. Nothing here reads StaticVariable, so the result depends only on the
 * current time.
 */
using System;

namespace InvoiceOnline
{
    class invoiceInitialaizer

    {
        /// <summary>
        /// Returns a fresh object on each call, so a caller may change the result without affecting
        /// any other caller.
        /// </summary>
        public InvoiceClass initialmethod2()
        {
            InvoiceClass c = new InvoiceClass();
            c.header.bbc = "123";
            c.header.bid = "215454554";
            c.header.billid = "5458855";
            c.header.bpc = "5648935656";
            c.header.crn = "4234";
            // indatim is the only value that varies between calls: the current Unix time in whole
            // seconds.
            c.header.indatim = new DateTimeOffset(System.DateTime.UtcNow).ToUnixTimeSeconds().ToString();
            c.header.inno = "5665";
            c.header.inp = "1";
            c.header.ins = "3";
            c.header.inty = "3";
            c.header.irtaxid = "4234234";
            c.header.sbc = "6";
            c.header.taxid = "546695656";
            c.header.tbill = "565466";
            c.header.tdis = "524152";
            c.header.tinb = "12345678911234";
            c.header.tins = "12345678911234";
            c.header.todam = "54";
            c.header.tprdis = "6562";
            c.header.tvam = "2525";

            body d = new body();
           
            d.adis = "2252";
            d.am = "25";
            d.bros = "32";
            d.cfee = "0";
            d.consfee = "55";
            d.cop = "25";
            d.dis = "43";
            d.fee = "2352";
            d.mu = "2";
            d.odam = "33";
            d.odr = "55";
            d.odt = "22";
            d.olam = "36";
            d.olr = "2";
            d.olt = "2";
            d.prdis = "5";
            d.spro = "55";
            d.sstid = "12";
            d.sstt = "25";
            d.tcpbs = "2";
            d.tsstam = "25";
            d.vam = "66";
            d.vra = "2";
            c.body.Add(d);

            payments e = new payments();
            e.acn = "5";
            e.iinn = "22";
            e.pcn = "234";
            e.pdt = "54";
            e.pid = "52";
            e.trmn = "111";
            e.trn = "243";
            c.payments.Add(e);

            extension f = new extension();
            c.extension.Add(f);
            return c;
        }
    }
}
