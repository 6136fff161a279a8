/*
 * Declares zip enums for compression methods and encryption algorithms, where Unknown is 65535,
 * and a two-value update mode.
 */
namespace ICSharpCode.SharpZipLib.Zip {
    /// <summary>
    /// Values are not contiguous, so casting a number such as 5 yields an unnamed value.
    /// </summary>
    public enum CompressionMethod {
        Stored = 0,
        Deflated = 8,
        Deflate64 = 9,
        BZip2 = 12,
        WinZipAES = 99
    }

    public enum EncryptionAlgorithm {
        None = 0,
        PkzipClassic = 1,
        Des = 26113,
        RC2 = 26114,
        TripleDes168 = 26115,
        TripleDes112 = 26121,
        Aes128 = 26126,
        Aes192 = 26127,
        Aes256 = 26128,
        RC2Corrected = 26370,
        Blowfish = 26400,
        Twofish = 26401,
        RC4 = 26625,
        Unknown = 65535
    }

    public enum FileUpdateMode {
        Safe = 0,
        Direct = 1
    }
}
