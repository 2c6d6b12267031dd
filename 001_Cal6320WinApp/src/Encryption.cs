using System;
using System.Security.Cryptography;
using System.Text;

namespace Encryption
{
    /// <summary>
    /// Reads the licence: its first line is Base64 text encrypted with the operator's password.
    /// </summary>
    public static class Encryption
    {
        /// <summary>
        /// Appended to the user name in the decrypted licence text.
        /// </summary>
        public static string MeterShop = "@MeterShop";

        private static readonly byte[] LicenceSalt = Encoding.ASCII.GetBytes("PowerHawkLicence");

        /// <summary>
        /// Throws when the key does not fit the text.
        /// </summary>
        public static string Decrypt(string cipherText, string key)
        {
            return Cal6320WinApp.Crypto.Decrypt(cipherText, key, LicenceSalt);
        }
    }
}

namespace Cal6320WinApp
{
    /// <summary>
    /// AES with a key and IV drawn from a pass phrase; the text is carried as Base64.
    /// </summary>
    public static class Crypto
    {
        private static readonly byte[] VerificationSalt = Encoding.ASCII.GetBytes("PowerHawkVerification");

        public static string Encrypt(string plainText, string key)
        {
            using (SymmetricAlgorithm aes = CreateAlgorithm(key, VerificationSalt))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        internal static string Decrypt(string cipherText, string key, byte[] salt)
        {
            using (SymmetricAlgorithm aes = CreateAlgorithm(key, salt))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static SymmetricAlgorithm CreateAlgorithm(string key, byte[] salt)
        {
            Rfc2898DeriveBytes derived = new Rfc2898DeriveBytes(key, salt, 1000);
            SymmetricAlgorithm aes = Aes.Create();
            aes.Key = derived.GetBytes(32);
            aes.IV = derived.GetBytes(16);
            return aes;
        }
    }
}
