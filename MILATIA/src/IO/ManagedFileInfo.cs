using System;
using System.IO;
using System.Security.Cryptography;

namespace MILATIA.IO
{
    /// <summary>
    /// Helpers for files.
    /// </summary>
    public static class ManagedFileInfo
    {
        /// <summary>
        /// MD5 of the file's bytes as 32 lower-case hex digits.
        /// </summary>
        public static string GetMD5(string path)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = File.OpenRead(path))
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
        }
    }
}
