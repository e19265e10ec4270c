using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace InvoiceOnline
{
    /// <summary>
    /// The crypto routines of the tax API packets: the normal form that is signed, RSA-SHA256
    /// signatures, and the AES and RSA encryption of invoice data. Keys are base64 DER: private keys
    /// PKCS#8 (PKCS#1 and PEM text are accepted too), public keys X.509 SubjectPublicKeyInfo.
    /// </summary>
    public static class CryptoUtils
    {
        /// <summary>
        /// The text that is signed: the JSON flattened to dotted paths ("packets.0.uid"; array
        /// positions count from zero), the header claims added as top-level keys, all keys sorted
        /// ordinally, and the values joined by '#'. A null value is empty, a '#' or '\' inside a
        /// value gets a '\' before it, numbers are written invariantly without trailing zeros, and
        /// empty objects and arrays add nothing. Whitespace and key order of the input do not matter.
        /// </summary>
        public static string NormalJson(string json, Dictionary<string, object> headers)
        {
            var values = new SortedDictionary<string, string>(StringComparer.Ordinal);
            if (!string.IsNullOrWhiteSpace(json))
            {
                var reader = new JsonTextReader(new StringReader(json))
                {
                    DateParseHandling = DateParseHandling.None,
                    FloatParseHandling = FloatParseHandling.Decimal
                };
                Flatten(JToken.ReadFrom(reader), "", values);
            }
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    values[header.Key] = header.Value == null ? "" : Convert.ToString(header.Value, CultureInfo.InvariantCulture);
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
                    values[prefix] = ValueText(((JValue)token).Value);
                    break;
            }
        }

        private static string ValueText(object value)
        {
            switch (value)
            {
                case null:
                    return "";
                case bool b:
                    return b ? "true" : "false";
                case decimal d:
                    return d.ToString("0.############################", CultureInfo.InvariantCulture);
                case double f:
                    return f.ToString("R", CultureInfo.InvariantCulture);
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Signs the UTF-8 bytes of data with RSA-SHA256 (PKCS#1 v1.5) and returns base64.
        /// </summary>
        public static string SignData(string data, string privateKey)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(ReadPrivateKey(privateKey));
                byte[] signature = rsa.SignData(Encoding.UTF8.GetBytes(data), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                return Convert.ToBase64String(signature);
            }
        }

        /// <summary>
        /// Hex text, two characters a byte, upper or lower case, e.g. "0AFF" gives {0x0A, 0xFF}.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            if (hex.Length % 2 != 0)
            {
                throw new ArgumentException("Hex text must have an even length.", nameof(hex));
            }
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// AES in CBC mode with PKCS#7 padding; the key length (16, 24 or 32 bytes) picks
        /// AES-128/192/256 and the iv is one 16-byte block. Returns the ciphertext as base64.
        /// </summary>
        public static string AesEncrypt(byte[] data, byte[] key, byte[] iv)
        {
            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = key;
                aes.IV = iv;
                using (var encryptor = aes.CreateEncryptor())
                {
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
                }
            }
        }

        /// <summary>
        /// Encrypts the UTF-8 bytes of data with an RSA public key (base64 X.509
        /// SubjectPublicKeyInfo, or a bare PKCS#1 RSAPublicKey) using OAEP padding, and returns base64.
        /// </summary>
        public static string EncryptData(string data, string publicKeyBase64)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(ReadPublicKey(publicKeyBase64));
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(data), true));
            }
        }

        /// <summary>
        /// Reads an RSA private key given as base64 PKCS#8 or PKCS#1 DER, with or without PEM lines.
        /// </summary>
        private static RSAParameters ReadPrivateKey(string key)
        {
            var reader = new DerReader(KeyBytes(key));
            var outer = reader.ReadSequence();
            outer.ReadInteger();
            if (outer.PeekTag() == 0x30)
            {
                // PKCS#8: the algorithm identifier, then the PKCS#1 key inside an octet string.
                outer.ReadSequence();
                outer = new DerReader(outer.Read(0x04)).ReadSequence();
                outer.ReadInteger();
            }
            byte[] modulus = outer.ReadInteger();
            byte[] exponent = outer.ReadInteger();
            byte[] d = outer.ReadInteger();
            byte[] p = outer.ReadInteger();
            byte[] q = outer.ReadInteger();
            byte[] dp = outer.ReadInteger();
            byte[] dq = outer.ReadInteger();
            byte[] inverseQ = outer.ReadInteger();
            int half = (modulus.Length + 1) / 2;
            return new RSAParameters
            {
                Modulus = modulus,
                Exponent = exponent,
                D = Pad(d, modulus.Length),
                P = Pad(p, half),
                Q = Pad(q, half),
                DP = Pad(dp, half),
                DQ = Pad(dq, half),
                InverseQ = Pad(inverseQ, half)
            };
        }

        /// <summary>
        /// Reads an RSA public key given as base64 SubjectPublicKeyInfo or PKCS#1 DER.
        /// </summary>
        private static RSAParameters ReadPublicKey(string key)
        {
            var outer = new DerReader(KeyBytes(key)).ReadSequence();
            if (outer.PeekTag() == 0x30)
            {
                outer.ReadSequence();
                byte[] bits = outer.Read(0x03);
                // The bit string starts with its count of unused bits, which is zero for a key.
                outer = new DerReader(bits.Skip(1).ToArray()).ReadSequence();
            }
            return new RSAParameters { Modulus = outer.ReadInteger(), Exponent = outer.ReadInteger() };
        }

        private static byte[] KeyBytes(string key)
        {
            string text = string.Concat(key.Split('\n')
                .Select(line => line.Trim())
                .Where(line => !line.StartsWith("-----")));
            return Convert.FromBase64String(text);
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
        /// Just enough of DER for RSA keys: definite lengths, sequences, integers and strings.
        /// </summary>
        private class DerReader
        {
            private readonly byte[] bytes;
            private int position;

            public DerReader(byte[] bytes)
            {
                this.bytes = bytes;
            }

            public int PeekTag()
            {
                return position < bytes.Length ? bytes[position] : -1;
            }

            public byte[] Read(int tag)
            {
                if (PeekTag() != tag)
                {
                    throw new CryptographicException("Unexpected DER tag " + PeekTag() + ", expected " + tag + ".");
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

            public DerReader ReadSequence()
            {
                return new DerReader(Read(0x30));
            }

            /// <summary>
            /// An unsigned big-endian integer, without the sign byte DER puts before a high bit.
            /// </summary>
            public byte[] ReadInteger()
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
