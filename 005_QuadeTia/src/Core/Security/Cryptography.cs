using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace QuadeTia.Core.Security
{
    /// <summary>
    /// AES in CBC mode with PKCS7 padding; the pass phrase is the key (32 characters give
    /// AES-256) and the IV is 16 characters. Text is read and written as UTF-8.
    /// </summary>
    public class Cryptography
    {
        private readonly byte[] key;
        private readonly byte[] iv;

        public Cryptography(string passPhrase, string iv)
        {
            this.key = Encoding.UTF8.GetBytes(passPhrase);
            this.iv = Encoding.UTF8.GetBytes(iv);
        }

        /// <summary>
        /// Encrypts the text and returns it as Base64.
        /// </summary>
        public string Encrypt(string plainText)
        {
            using (var source = new MemoryStream(Encoding.UTF8.GetBytes(plainText)))
            using (var destination = new MemoryStream())
            {
                EncryptStream(source, destination);
                return Convert.ToBase64String(destination.ToArray());
            }
        }

        /// <summary>
        /// Turns Base64 text made by Encrypt back into the original text.
        /// </summary>
        public string Decrypt(string cipherText)
        {
            using (var source = new MemoryStream(Convert.FromBase64String(cipherText)))
            using (var destination = new MemoryStream())
            {
                DecryptStream(source, destination);
                return Encoding.UTF8.GetString(destination.ToArray());
            }
        }

        public void EncryptStream(Stream source, Stream destination)
        {
            using (var aes = CreateAes())
            {
                Transform(source, destination, aes.CreateEncryptor());
            }
        }

        public void DecryptStream(Stream source, Stream destination)
        {
            using (var aes = CreateAes())
            {
                Transform(source, destination, aes.CreateDecryptor());
            }
        }

        private Aes CreateAes()
        {
            var aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = key;
            aes.IV = iv;
            return aes;
        }

        private static void Transform(Stream source, Stream destination, ICryptoTransform transform)
        {
            using (transform)
            {
                var crypto = new CryptoStream(destination, transform, CryptoStreamMode.Write);
                source.CopyTo(crypto);
                crypto.FlushFinalBlock();
            }
        }
    }
}
