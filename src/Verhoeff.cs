namespace InvoiceOnline
{
    /// <summary>
    /// The Verhoeff check digit, which catches every single-digit error and every swap of two
    /// neighbouring digits; the tax id ends with it.
    /// </summary>
    public class Verhoeff
    {
        // Multiplication table of the dihedral group D5.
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

        // Permutation applied to a digit according to its position.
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
        /// The check digit to append to digits, e.g. "236" gives "3". Characters other than the
        /// digits 0-9 are not allowed.
        /// </summary>
        public string generateVerhoeff(string digits)
        {
            int check = 0;
            for (int i = 0; i < digits.Length; i++)
            {
                int digit = digits[digits.Length - 1 - i] - '0';
                if (digit < 0 || digit > 9)
                {
                    throw new System.ArgumentException("Only digits can carry a Verhoeff check digit: " + digits, nameof(digits));
                }
                check = multiplication[check, permutation[(i + 1) % 8, digit]];
            }
            return inverse[check].ToString();
        }
    }
}
