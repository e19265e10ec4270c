/*
 * Defines string-only shapes for an invoice payload. header carries invoice-level fields, body one
 * line item, payments one payment record and extension one key/value pair, and InvoiceClass groups
 * one header with lists of the other three. Every value is a string, so nothing here parses,
 * formats or validates numbers or times. initialmethod returns a separate InvoiceClass filled with
 * fixed literal values and one entry in each list.
 */
using System;
using System.Collections.Generic;

namespace InvoiceOnline
{
    public class body
    {
        /// <summary>
        /// Any property left unassigned stays null; initialmethod never sets exr, cut, vop or bsrn.
        /// </summary>
        public string sstid { get; set; }
        public string sstt { get; set; }
        public string mu { get; set; }
        public string am { get; set; }
        public string fee { get; set; }
        public string cfee { get; set; }
        public string cut { get; set; }
        public string exr { get; set; }
        public string prdis { get; set; }
        public string dis { get; set; }
        public string adis { get; set; }
        public string vra { get; set; }
        public string vam { get; set; }
        public string odt { get; set; }
        public string odr { get; set; }
        public string odam { get; set; }
        public string olt { get; set; }
        public string olr { get; set; }
        public string olam { get; set; }
        public string consfee { get; set; }
        public string spro { get; set; }
        public string bros { get; set; }
        public string tcpbs { get; set; }
        public string cop { get; set; }
        public string vop { get; set; }
        public string bsrn { get; set; }
        public string tsstam { get; set; }
    }
    public class extension
    {
        public string key { get; set; }
        public string value { get; set; }
    }

    public class header
    {
        /// <summary>
        /// initialmethod leaves indati2m, tob, ft, bpn, scln, scc, tadis, setm, cap, insp, tvop,
        /// dpvb and tax17 null.
        /// </summary>
        public string taxid { get; set; }
        public string indatim { get; set; }
        public string indati2m { get; set; }
        public string inty { get; set; }
        public string inno { get; set; }
        public string irtaxid { get; set; }
        public string inp { get; set; }
        public string ins { get; set; }
        public string tins { get; set; }
        public string tob { get; set; }
        public string bid { get; set; }
        public string tinb { get; set; }
        public string sbc { get; set; }
        public string bpc { get; set; }
        public string bbc { get; set; }
        public string ft { get; set; }
        public string bpn { get; set; }
        public string scln { get; set; }
        public string scc { get; set; }
        public string crn { get; set; }
        public string billid { get; set; }
        public string tprdis { get; set; }
        public string tdis { get; set; }
        public string tadis { get; set; }
        public string tvam { get; set; }
        public string todam { get; set; }
        public string tbill { get; set; }
        public string setm { get; set; }
        public string cap { get; set; }
        public string insp { get; set; }
        public string tvop { get; set; }
        public string dpvb { get; set; }
        public string tax17 { get; set; }
    }

    public class payments
    {
        public string iinn { get; set; }
        public string acn { get; set; }
        public string trmn { get; set; }
        public string trn { get; set; }
        public string pcn { get; set; }
        public string pid { get; set; }
        public string pdt { get; set; }
    }

    public class InvoiceClass
    {
        /// <summary>
        /// Builds and returns a new object instead of filling this one, so the instance it is
        /// called on is left unchanged. The writes below work only because the field initializers
        /// create header and the lists first.
        /// </summary>
        public InvoiceClass initialmethod()
        {
            InvoiceClass c = new InvoiceClass();
            c.header.bbc = "123";
            c.header.bid = "215454554";
            c.header.billid = "5458855";
            c.header.bpc = "5648935656";
            c.header.crn = "4234";
            // Unix time in whole seconds, roughly ten digits, unlike the millisecond timestamps
            // used by the inquiry requests.
            c.header.indatim = new DateTimeOffset(System.DateTime.UtcNow).ToUnixTimeSeconds().ToString();
            c.header.inno = "5665";
            c.header.inp = "1";
            c.header.ins = "1";
            c.header.inty = "1";
            // Setting irtaxid to null explicitly has the same result as leaving it unset.
            c.header.irtaxid = null;
            c.header.sbc = "6";
            c.header.taxid = "546695656";
            c.header.tbill = "565466";
            c.header.tdis = "12345678911234";
            c.header.tinb = "1848535539";
            // tins is the only header value not written as a literal; it reads
            // StaticVariable.taxpayeid at call time.
            c.header.tins = StaticVariable.taxpayeid;
            c.header.todam = "54";
            c.header.tprdis = "6562";
            // tvam holds a fraction as text with a dot; since it is a string, the current culture
            // has no effect on it.
            c.header.tvam = "2525.3";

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
            // The list stores a reference to the line, so any later change to d would still show
            // through c.body.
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
            f.key = "525";
            f.value = "3";
            c.extension.Add(f);
            return c;
        }
        /// <summary>
        /// These fields are initialized inline, so a new InvoiceClass never has a null header or
        /// list; direct writes such as c.header.bbc depend on this.
        /// </summary>
        public header header = new header();
        public List<body> body = new List<body>();
        public List<payments> payments = new List<payments>();
        public List<extension> extension = new List<extension>();
    }
}
