using System;
using System.Text;

namespace MILATIA.Base.Helper
{
    public class Converter
    {
        /// <summary>
        /// Converts a String to a Byte Array using ASCII encoding.
        /// Each character will be converted to 1 byte;
        /// characters outside the ASCII range become '?'.
        /// </summary>
        /// <param name="value">
        /// The String that should be converted to Byte[].
        /// </param>
        /// <returns>
        /// a Bytearray that contains all converted characters,
        /// one byte per character.
        /// </returns>
        public static byte[] StringToByteArray(string value)
        {
            // Null input throws ArgumentNullException, and the result length always equals
            // value.Length.
            return new ASCIIEncoding().GetBytes(value);
        }
        /// <summary>
        /// Converts a Byte Array to a String.
        /// </summary>
        /// <param name="value">
        /// The Byte[] that should be converted.
        /// </param>
        /// <returns>
        /// a String that contains all Characters.
        /// </returns>
        public static string ByteArrayToString(byte[] value)
        {
            // Bytes above 127 decode to '?', so a round trip is lossless only for ASCII text.
            return new ASCIIEncoding().GetString(value);
        }
    }
}
