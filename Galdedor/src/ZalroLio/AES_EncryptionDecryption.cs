using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZalroLio
{
    /// <summary>
    /// Decrypts the credentials kept in the settings: base64 of AES-256-CBC cipher text, the key
    /// and IV derived from the client's passphrase.
    /// </summary>
    public static class AES_EncryptionDecryption
    {
        private const string Passphrase = "Galdedor.Desktop.Credentials";
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("GaldedorSalt2019");

        /// <summary>
        /// The plain text of cipherText; an empty value gives an empty string.
        /// </summary>
        public static string decrypt(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
                return string.Empty;
            using (Aes aes = Aes.Create())
            using (Rfc2898DeriveBytes keys = new Rfc2898DeriveBytes(Passphrase, Salt, 1000))
            {
                aes.Key = keys.GetBytes(32);
                aes.IV = keys.GetBytes(16);
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                using (MemoryStream cipher = new MemoryStream(Convert.FromBase64String(cipherText)))
                using (CryptoStream plain = new CryptoStream(cipher, decryptor, CryptoStreamMode.Read))
                using (StreamReader reader = new StreamReader(plain, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
