/*
 * Reads company, connection and service settings from the appSettings section into public static
 * strings. They load the first time the class is touched, and the program can later overwrite them
 * at run time.
 */
using System.Configuration;

namespace InvoiceOnline
{
    /// <summary>
    /// Company settings, read once from App.config appSettings before any form is built.
    /// </summary>
    public static class StaticVariable
    {
        /// <summary>
        /// The fields load in the order they are written, each through Setting, so adding a field
        /// only needs a matching appSettings key.
        /// </summary>
        public static string fiscalid = Setting("fiscalid");
        public static string Torlalio = Setting("Torlalio");
        public static string Yekta = Setting("Yekta");
        public static string taxpayeid = Setting("taxpayeid");
        public static string privatekey = Setting("privatekey");
        public static string tspprivatekey = Setting("tspprivatekey");
        public static string url = Setting("url");
        public static string TaxApiUrl = Setting("TaxApiUrl");
        public static string SalesServiceUrl = Setting("SalesServiceUrl");
        public static string companyName = Setting("companyName");
        public static string ServerName = Setting("ServerName");
        public static string UserName = Setting("UserName");
        public static string Password = Setting("Password");
        public static string ServerName2 = Setting("ServerName2");
        public static string UserName2 = Setting("UserName2");
        public static string Password2 = Setting("Password2");
        public static string DatabaseName = Setting("DatabaseName");
        public static string DatabaseName2 = Setting("DatabaseName2");
        public static string PaynehForooshDatabaseName = Setting("PaynehForooshDatabaseName");
        public static string CustomerSaleName = Setting("CustomerSaleName");
        public static string CustomerSaleName2 = Setting("CustomerSaleName2");
        public static string CustomerSaleAddress = Setting("CustomerSaleAddress");
        public static string CustomerSaleAddress2 = Setting("CustomerSaleAddress2");
        public static string CustomerSalePostalCode = Setting("CustomerSalePostalCode");
        // The report template lies beside the exe; the print code unescapes this and takes its folder.
        public static string ReportPath = System.Reflection.Assembly.GetExecutingAssembly().Location;

        /// <summary>
        /// A missing key gives "" instead of null, so callers cannot tell an absent key from an
        /// empty value; for example, an unset "url" comes back as "", which passes a null check and
        /// fails only when it is used.
        /// </summary>
        private static string Setting(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? "";
        }
    }
}
