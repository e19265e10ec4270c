// Stand-in for TaxCollectData.Library (the tax authority's client library), written from the program's calls.
using System;
using System.Globalization;
using System.Text;

namespace TaxCollectData.Library.Business
{
    /// <summary>
    /// Makes the unique tax id of an invoice: the fiscal id, the day count since 1970-01-01 in
    /// 5 hex digits, the serial in 10 hex digits, and a Verhoeff check digit (22 characters for a
    /// 6-character fiscal id). The check digit is taken over the digits of the fiscal id (each
    /// letter as its ASCII code), the day count in 6 decimal digits and the serial in 12.
    /// </summary>
    public class TaxIdGenerator
    {
        private const long MaxSerial = 0xFFFFFFFFFFL;

        /// <summary>
        /// The tax id of the invoice with this serial issued at createDate (an unspecified kind
        /// counts as local time, as Indatim does).
        /// </summary>
        public string GenerateTaxId(string memoryId, long serial, DateTime createDate)
        {
            if (string.IsNullOrWhiteSpace(memoryId))
            {
                throw new ArgumentException("A fiscal id is needed for a tax id.", nameof(memoryId));
            }
            if (serial < 0 || serial > MaxSerial)
            {
                throw new ArgumentOutOfRangeException(nameof(serial), serial, "The serial must fit in 10 hex digits.");
            }
            string fiscalId = memoryId.Trim();
            long day = new DateTimeOffset(createDate).ToUnixTimeSeconds() / 86400;
            return fiscalId + day.ToString("X5") + serial.ToString("X10") + CheckDigit(fiscalId, day, serial);
        }

        /// <summary>
        /// Whether taxId is one GenerateTaxId makes for this fiscal id: the layout, the hex parts
        /// and the check digit.
        /// </summary>
        internal static bool IsValid(string taxId, string fiscalId)
        {
            if (string.IsNullOrEmpty(taxId) || string.IsNullOrEmpty(fiscalId)
                || taxId.Length != fiscalId.Length + 16
                || !taxId.StartsWith(fiscalId, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            long day;
            long serial;
            if (!long.TryParse(taxId.Substring(fiscalId.Length, 5), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out day)
                || !long.TryParse(taxId.Substring(fiscalId.Length + 5, 10), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out serial))
            {
                return false;
            }
            return taxId.Substring(taxId.Length - 1) == CheckDigit(fiscalId, day, serial);
        }

        private static string CheckDigit(string fiscalId, long day, long serial)
        {
            var digits = new StringBuilder();
            foreach (char c in fiscalId.ToUpperInvariant())
            {
                if (c >= 'A' && c <= 'Z')
                {
                    digits.Append((int)c);
                }
                else if (c >= '0' && c <= '9')
                {
                    digits.Append(c);
                }
                else
                {
                    throw new ArgumentException("A fiscal id holds letters and digits only: " + fiscalId);
                }
            }
            digits.Append(day.ToString("D6", CultureInfo.InvariantCulture));
            digits.Append(serial.ToString("D12", CultureInfo.InvariantCulture));
            return Verhoeff(digits.ToString()).ToString();
        }

        private static readonly int[,] multiplication =
        {
            { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 },
            { 1, 2, 3, 4, 0, 6, 7, 8, 9, 5 },
            { 2, 3, 4, 0, 1, 7, 8, 9, 5, 6 },
            { 3, 4, 0, 1, 2, 8, 9, 5, 6, 7 },
            { 4, 0, 1, 2, 3, 9, 5, 6, 7, 8 },
            { 5, 9, 8, 7, 6, 0, 4, 3, 2, 1 },
            { 6, 5, 9, 8, 7, 1, 0, 4, 3, 2 },
            { 7, 6, 5, 9, 8, 2, 1, 0, 4, 3 },
            { 8, 7, 6, 5, 9, 3, 2, 1, 0, 4 },
            { 9, 8, 7, 6, 5, 4, 3, 2, 1, 0 }
        };

        private static readonly int[,] permutation =
        {
            { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 },
            { 1, 5, 7, 6, 2, 8, 3, 0, 9, 4 },
            { 5, 8, 0, 3, 7, 9, 6, 1, 4, 2 },
            { 8, 9, 1, 6, 0, 4, 3, 5, 2, 7 },
            { 9, 4, 5, 3, 1, 2, 6, 8, 7, 0 },
            { 4, 2, 8, 6, 5, 7, 3, 9, 0, 1 },
            { 2, 7, 9, 3, 8, 0, 6, 4, 1, 5 },
            { 7, 0, 4, 6, 9, 1, 3, 2, 5, 8 }
        };

        private static readonly int[] inverse = { 0, 4, 3, 2, 1, 5, 6, 7, 8, 9 };

        /// <summary>
        /// The Verhoeff check digit of a string of decimal digits.
        /// </summary>
        private static int Verhoeff(string digits)
        {
            int check = 0;
            for (int i = 0; i < digits.Length; i++)
            {
                check = multiplication[check, permutation[(i + 1) % 8, digits[digits.Length - 1 - i] - '0']];
            }
            return inverse[check];
        }
    }
}
