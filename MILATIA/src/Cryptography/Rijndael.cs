using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MILATIA.Cryptography
{
    /// <summary>
    /// Encrypts stored settings (proxy credentials, /pup: switch) with Rijndael under the library's own key.
    /// The encrypted form is Base64; an empty or null text stays "".
    /// </summary>
    public static class Rijndael
    {
        private static readonly byte[] _salt = Encoding.ASCII.GetBytes("MILATIA.Cryptography");

        private static SymmetricAlgorithm CreateAlgorithm()
        {
            RijndaelManaged algorithm = new RijndaelManaged();
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes("MILATIA.Rijndael", _salt, 1000))
            {
                algorithm.Key = derive.GetBytes(32);
                algorithm.IV = derive.GetBytes(16);
            }
            return algorithm;
        }

        public static string EncryptString(string text)
        {
            if (string.IsNullOrEmpty(text)) return "";
            using (SymmetricAlgorithm algorithm = CreateAlgorithm())
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(algorithm.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string DecryptString(string text)
        {
            if (string.IsNullOrEmpty(text)) return "";
            using (SymmetricAlgorithm algorithm = CreateAlgorithm())
            {
                byte[] cipher = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(algorithm.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
