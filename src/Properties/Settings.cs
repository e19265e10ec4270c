/*
 * Keeps the invoice serial as a per-user string setting behind one shared, synchronized instance.
 */
using System.Configuration;

namespace InvoiceOnline.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so reads and writes through Default are thread-safe.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Last invoice serial handed out; the forms show it plus 1000.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public string SerialNumber
        {
            // The value is stored as text, so callers must parse it before doing arithmetic.
            get { return (string)this["SerialNumber"]; }
            set { this["SerialNumber"] = value; }
        }
    }
}
