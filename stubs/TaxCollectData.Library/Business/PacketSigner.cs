// Stand-in for TaxCollectData.Library (the tax authority's client library), written from the program's calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;
using TaxCollectData.Library.Dto.Config;

namespace TaxCollectData.Library.Business
{
    /// <summary>
    /// Signs packets: the normal form of JSON plus header claims, and RSA-SHA256 over it.
    /// </summary>
    internal static class PacketSigner
    {
        /// <summary>
        /// The JSON flattened to dotted paths (array positions count from zero), the claims added
        /// as top-level keys, keys sorted ordinally, values joined by '#' (null empty, '#' and '\'
        /// escaped by '\', numbers invariant without trailing zeros). Empty objects and arrays add
        /// nothing.
        /// </summary>
        public static string NormalJson(JToken json, IDictionary<string, string> claims)
        {
            var values = new SortedDictionary<string, string>(StringComparer.Ordinal);
            if (json != null)
            {
                Flatten(json, "", values);
            }
            if (claims != null)
            {
                foreach (var claim in claims)
                {
                    values[claim.Key] = claim.Value ?? "";
                }
            }
            return string.Join("#", values.Values.Select(v => v.Replace("\\", "\\\\").Replace("#", "\\#")));
        }

        private static void Flatten(JToken token, string prefix, SortedDictionary<string, string> values)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    foreach (var property in ((JObject)token).Properties())
                    {
                        Flatten(property.Value, prefix.Length == 0 ? property.Name : prefix + "." + property.Name, values);
                    }
                    break;
                case JTokenType.Array:
                    int index = 0;
                    foreach (var item in (JArray)token)
                    {
                        Flatten(item, prefix.Length == 0 ? index.ToString() : prefix + "." + index, values);
                        index++;
                    }
                    break;
                default:
                    object value = ((JValue)token).Value;
                    switch (value)
                    {
                        case null:
                            values[prefix] = "";
                            break;
                        case bool b:
                            values[prefix] = b ? "true" : "false";
                            break;
                        case decimal d:
                            values[prefix] = d.ToString("0.############################", CultureInfo.InvariantCulture);
                            break;
                        case double f:
                            values[prefix] = f.ToString("R", CultureInfo.InvariantCulture);
                            break;
                        default:
                            values[prefix] = Convert.ToString(value, CultureInfo.InvariantCulture);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// RSA-SHA256 (PKCS#1 v1.5) signature of the UTF-8 text, base64.
        /// </summary>
        public static string Sign(string text, SignatoryConfig signatory)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(ReadPrivateKey(signatory.PrivateKey));
                return Convert.ToBase64String(rsa.SignData(Encoding.UTF8.GetBytes(text), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
            }
        }

        /// <summary>
        /// An RSA private key from base64 PKCS#8 or PKCS#1 DER, PEM lines allowed.
        /// </summary>
        private static RSAParameters ReadPrivateKey(string key)
        {
            string base64 = string.Concat(key.Split('\n').Select(l => l.Trim()).Where(l => !l.StartsWith("-----")));
            var der = new Der(Convert.FromBase64String(base64)).Sequence();
            der.Integer();
            if (der.Peek() == 0x30)
            {
                // PKCS#8 wraps the PKCS#1 key in an octet string after the algorithm identifier.
                der.Sequence();
                der = new Der(der.Read(0x04)).Sequence();
                der.Integer();
            }
            byte[] modulus = der.Integer();
            byte[] exponent = der.Integer();
            byte[] d = der.Integer();
            int half = (modulus.Length + 1) / 2;
            return new RSAParameters
            {
                Modulus = modulus,
                Exponent = exponent,
                D = Pad(d, modulus.Length),
                P = Pad(der.Integer(), half),
                Q = Pad(der.Integer(), half),
                DP = Pad(der.Integer(), half),
                DQ = Pad(der.Integer(), half),
                InverseQ = Pad(der.Integer(), half)
            };
        }

        private static byte[] Pad(byte[] value, int length)
        {
            if (value.Length >= length)
            {
                return value;
            }
            byte[] padded = new byte[length];
            Buffer.BlockCopy(value, 0, padded, length - value.Length, value.Length);
            return padded;
        }

        /// <summary>
        /// The little of DER an RSA key needs.
        /// </summary>
        private class Der
        {
            private readonly byte[] bytes;
            private int position;

            public Der(byte[] bytes)
            {
                this.bytes = bytes;
            }

            public int Peek()
            {
                return position < bytes.Length ? bytes[position] : -1;
            }

            public byte[] Read(int tag)
            {
                if (Peek() != tag)
                {
                    throw new CryptographicException("Not an RSA private key: DER tag " + Peek() + " where " + tag + " belongs.");
                }
                position++;
                int length = bytes[position++];
                if (length > 0x80)
                {
                    int count = length & 0x7F;
                    length = 0;
                    for (int i = 0; i < count; i++)
                    {
                        length = (length << 8) | bytes[position++];
                    }
                }
                byte[] content = new byte[length];
                Buffer.BlockCopy(bytes, position, content, 0, length);
                position += length;
                return content;
            }

            public Der Sequence()
            {
                return new Der(Read(0x30));
            }

            /// <summary>An unsigned big-endian integer, leading zero bytes dropped.</summary>
            public byte[] Integer()
            {
                byte[] value = Read(0x02);
                int skip = 0;
                while (skip < value.Length - 1 && value[skip] == 0)
                {
                    skip++;
                }
                return value.Skip(skip).ToArray();
            }
        }
    }
}
