// Stand-in for MILATIA.LZ.LZ, the wrapper of the native LZ.DLL/LZDLL.DLL, which can't be had here.
// It knows no compression: lzDecodeStr passes data that is stored without compression, byte for byte.
using System;

namespace MILATIA.LZ
{
    public class LZ
    {
        public static void lzInitAll(object param, int flags)
        {
        }

        public static void lzExitAll()
        {
        }

        public static int lzDecodeStr(ref byte[] src, ref byte[] dest, int srcOffset, int destOffset)
        {
            int len = Math.Min(src.Length - srcOffset, dest.Length - destOffset);
            Array.Copy(src, srcOffset, dest, destOffset, len);
            return len;
        }
    }
}
