using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MjLib
{
    /// <summary>
    /// Encryption of settings values, and hashes as lowercase hex of the UTF-8 bytes.
    /// </summary>
    public static class Crypto
    {
        /// <summary>
        /// AES-128 (CBC, PKCS7) of the text under a key made from _key (the MD5 of its UTF-8 bytes),
        /// as Base64 of a random IV followed by the cipher text. An empty text gives "".
        /// </summary>
        public static string EncryptAES128(string _plain, string _key)
        {
            if (string.IsNullOrEmpty(_plain))
                return string.Empty;

            using (Aes aes = NewAes(_key))
            {
                aes.GenerateIV();
                using (var ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(_plain);
                        cs.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// The text EncryptAES128 encrypted under the same key. "" for an empty value, and for a
        /// value that is not such a text or was made with another key.
        /// </summary>
        public static string DecryptAES128(string _cipher, string _key)
        {
            if (string.IsNullOrEmpty(_cipher))
                return string.Empty;

            try
            {
                byte[] data = Convert.FromBase64String(_cipher);
                using (Aes aes = NewAes(_key))
                {
                    int ivLen = aes.BlockSize / 8;
                    if (data.Length <= ivLen)
                        return string.Empty;
                    byte[] iv = new byte[ivLen];
                    Array.Copy(data, iv, ivLen);
                    aes.IV = iv;
                    using (ICryptoTransform dec = aes.CreateDecryptor())
                    {
                        byte[] plain = dec.TransformFinalBlock(data, ivLen, data.Length - ivLen);
                        return Encoding.UTF8.GetString(plain);
                    }
                }
            }
            catch (FormatException)
            {
                return string.Empty;
            }
            catch (CryptographicException)
            {
                return string.Empty;
            }
        }

        public static string GetSHA1Hash(string _text)
        {
            using (var h = SHA1.Create())
                return Hex(h, _text);
        }

        public static string GetSHA256Hash(string _text)
        {
            using (var h = SHA256.Create())
                return Hex(h, _text);
        }

        public static string GetMD5Hash(string _text)
        {
            using (var h = MD5.Create())
                return Hex(h, _text);
        }

        private static Aes NewAes(string _key)
        {
            Aes aes = Aes.Create();
            aes.KeySize = 128;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            using (var md5 = MD5.Create())
                aes.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(_key ?? string.Empty));
            return aes;
        }

        private static string Hex(HashAlgorithm _h, string _text)
        {
            byte[] hash = _h.ComputeHash(Encoding.UTF8.GetBytes(_text ?? string.Empty));
            var sb = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}
