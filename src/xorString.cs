namespace InvoiceOnline
{
    /// <summary>
    /// XOR of invoice bytes with the symmetric key before they are encrypted.
    /// </summary>
    public static class xorString
    {
        /// <summary>
        /// Returns data XORed byte by byte with key, the key repeated as often as data needs.
        /// </summary>
        public static byte[] xor(byte[] key, byte[] data)
        {
            byte[] result = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                result[i] = (byte)(data[i] ^ key[i % key.Length]);
            }
            return result;
        }
    }
}
