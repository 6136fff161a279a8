/*
 * Static helpers for record data: reading zero-terminated fields from byte buffers or streams,
 * picking a language variant of a text, normalizing search strings with the '%' wildcard, and
 * formatting fixed-point integers. They also read little-endian integers of one to four bytes and
 * read blocks that may be LZ-compressed, with several layouts of length header. InitLZ and ExitLZ
 * keep a shared reference count around the native LZ library, and each InitLZ call must be matched
 * by one ExitLZ call. The two static fields _lzIsInitialized and _cntLZInit are shared by every
 * caller in the process.
 */
using System;
using System.IO;

using MILATIA.LZ;

namespace MILATIA.BDF
{
    public class Feld
    {
        private static bool   _lzIsInitialized = false;
        
        public static bool LZIsInitialized
        {
            get
            {
                return _lzIsInitialized;
            }
        }        

        /// <summary>
        /// Counts the InitLZ calls not yet matched by ExitLZ. Only the transition from 0 to 1 loads
        /// the library, and only the return to 0 releases it.
        /// </summary>
        private static int    _cntLZInit       = 0;
        
        /// <summary>
        /// The values are the wildcard characters themselves, so a cast to a number compares
        /// directly with a char.
        /// </summary>
        public enum EWildcard : int
        {
            ArtDirect_0_N = '%',
            
            ArtDirect_0_1 = '_',
            
            ArtDirect_1_N = '+'
        };

        public enum ENormalize : int
        {
            Upper_Buchstaben_Zahlen_Wildcards,
            
            Upper_Buchstaben_Zahlen
        }

        public static string RemoveLeadingChar(string str, char ch)
        {
            int ix = 0;

            while (ix < str.Length && str[ix] == ch)
            {
                ix++;
            }
            str = str.Substring(ix);
            return str;
        }

        public static string RemoveChar(string str, char ch)
        {
            string strRes = "";
            for (int i = 0;i < str.Length;i++)
            {
                if (str[i] != ch)
                {
                    strRes += str[i].ToString();
                }
            }
            return strRes;
        }

        /// <summary>
        /// Fields are runs of bytes ended by a 0 byte, numbered from startix. Each byte becomes a
        /// char by its numeric value. Example: bytes "AB\0CD\0" with feldix 1 give "CD". An index
        /// past the last field gives "".
        /// </summary>
        public static string GetFeld(byte[] buf, uint startix, short feldix)
        {

            string restxt = "";
            short foundix = 0;
            for (uint i = startix; i < buf.Length && foundix <= feldix; i++)
            {
                if (buf[i] == 0)
                { 
                    foundix++;
                }
                else if (feldix == foundix)
                {
                    restxt += ((char)buf[i]).ToString();
                }
            }

            return restxt;
        }

        /// <summary>
        /// Works like the buffer version, but startix is relative to the current stream position.
        /// When field feldix ends with its terminator, the stream is left right after that
        /// terminator, and GetSprachFeld relies on this to read the next record.
        /// </summary>
        public static string GetFeld(BinaryReader br, uint startix, short feldix)
        {

            string  restxt = "";
            short   foundix = 0;

            if (br.BaseStream.Position+(long)startix > br.BaseStream.Length)
            {
                return restxt;
            }

            br.BaseStream.Position = br.BaseStream.Position + startix;

            while (foundix <= feldix && br.BaseStream.Position < br.BaseStream.Length)
            {
                byte B = br.ReadByte();
                if (B == 0)
                {
                    foundix++;
                }
                else if (feldix == foundix)
                {
                    restxt += ((char)B).ToString();
                }
            }

            return restxt;
        }

        /// <summary>
        /// Layout after startix: a default text ended by 0, then records made of a marker byte
        /// below 32 and a text ended by 0. A byte of 32 or more ends the list. Marker byte n stands
        /// for language index n-2, so lfdsprachnr 0 matches marker 2. If no record matches, or the
        /// matching text is empty, the default text is returned.
        /// </summary>
        public static string GetSprachFeld(byte[] buf, uint startix, short lfdsprachnr)
        {

            string restxt = "";
            string defaulttxt = "";
            byte sprachnr = 0;

            MemoryStream ms = new MemoryStream(buf);
            BinaryReader br = new BinaryReader(ms);

            br.BaseStream.Position = startix;
            defaulttxt = GetFeld(br, 0, 0);
            
            while (br.BaseStream.Position < br.BaseStream.Length)
            {
                sprachnr = br.ReadByte();
                if (sprachnr < 32 /*0x20*/)
                {

                    restxt = GetFeld(br, 0, 0);

                    // restxt is cleared after each record that does not match, so only the text of
                    // a matching record survives the loop.
                    if (sprachnr-2 == lfdsprachnr)
                    {
                        break;
                    }
                    restxt = "";
                }
                else
                {
                    break;
                }    
            }
            br.Close();
            ms.Close();
            if (restxt.Length > 0)
            {
                return restxt;
            }
            return defaulttxt;
        }

        public static string AppendChar(string str, string ch)
        {
            if (!str.EndsWith(ch))
            {
                str += ch;
            }
            return str;
        }
    
        /// <summary>
        /// Only '%' (ArtDirect_0_N) is checked here, so '_' and '+' count as ordinary characters in
        /// the search and normalize helpers.
        /// </summary>
        private static bool IsWildcard(char ch)
        {
            foreach (EWildcard wc in new EWildcard[] { EWildcard.ArtDirect_0_N })
            {
                if ((ushort)wc == ch)
                {
                    return true;
                }
            }
            return false; 
        }

        /// <summary>
        /// Returns Int32.MaxValue rather than -1 when the string has no wildcard.
        /// </summary>
        public static int FindLastWildcard(string str)
        {
            for (int i = str.Length-1;i>=0;i--)
            {
                if (IsWildcard(str[i]))
                {
                    return i;
                }
            }
            return Int32.MaxValue;
        }

        public static int FindFirstWildcard(string str)
        {
            int ix = 0;
            foreach (char ch in str)
            {
                if (IsWildcard(ch))
                {
                    return ix;
                }
                ix++;
            }
            return Int32.MaxValue;
        }
        
        public static string Normalize(string str, ENormalize mode)
        {
            switch (mode)
            {
                case ENormalize.Upper_Buchstaben_Zahlen_Wildcards:
                    return Normalize_Upper_Buchstaben_Zahlen_Wildcards(str);

                case ENormalize.Upper_Buchstaben_Zahlen:
                    return Normalize_Upper_Buchstaben_Zahlen(str);

                default:
                    break;
            }
            return str;
        }
        
        /// <summary>
        /// Keeps letters, any char that Char.IsNumber accepts, and '%', then converts to upper case
        /// with the current culture. Example: "ab-1 %x" becomes "AB1%X".
        /// </summary>
        protected static string Normalize_Upper_Buchstaben_Zahlen_Wildcards(string str)
        {
            string strRes = "";
            for (int i = 0; i < str.Length; i++)
            {
                if (Char.IsLetter(str[i]) ||
                    Char.IsNumber(str[i]) ||
                    IsWildcard(str[i]))
                {
                    strRes += str[i].ToString();
                }
            }
            return strRes.ToUpper();
        }

        protected static string Normalize_Upper_Buchstaben_Zahlen(string str)
        {
            string strRes = "";
            for (int i = 0; i < str.Length; i++)
            {
                if (Char.IsLetter(str[i]) || Char.IsNumber(str[i]))
                {
                    strRes += str[i].ToString();
                }
            }
            return strRes.ToUpper();
        }

        /// <summary>
        /// Treats val as fixed-point with dec decimal places. Example: 12345 with dec 2 gives
        /// 123.45, written with the current culture's decimal separator. _mult has entries only up
        /// to 10^8, so dec must be at most 8.
        /// </summary>
        public static string IntToFrac(int val, short dec)
        {
            string strRet = "";

            if (dec > 0)
            {
                strRet = Convert.ToString(Convert.ToDouble(val) / Convert.ToDouble(_mult[dec]));
            }
            else
            {
                strRet = Convert.ToString(val);
            }
            return strRet;
        }

        /// <summary>
        /// A byteLen outside 1 to 4 reads nothing and returns 0.
        /// </summary>
        public static uint ReadVariableUInt32(BinaryReader br, int byteLen)
        {
            uint ret = 0;
            switch (byteLen)
            {
                case 1:
                    ret = Convert.ToUInt32(br.ReadByte());
                    break;
                case 2:
                    ret = Convert.ToUInt32(br.ReadUInt16());
                    break;
                case 3:
                    ret = ReadUInt24(br);
                    break;
                case 4:
                    ret = br.ReadUInt32();
                    break;
                default:
                    break;
            }
            return ret;
        }

        public static uint ReadUInt24(BinaryReader br)
        {
            // Little-endian, and C# evaluates the operands left to right, so bytes 01 02 03 give
            // 0x030201.
            return br.ReadByte() + Convert.ToUInt32(br.ReadByte() << 8) + Convert.ToUInt32(br.ReadByte() << 16);
        }

        /// <summary>
        /// Reads the length header chosen by lzwheader, then either LZ-decodes compressedLength
        /// bytes or copies uncompressedLength raw bytes into dest. When a header has no
        /// uncompressed length, the length of a dest passed in is used, or 0 if dest is null. A
        /// compressed length of 0 reads only the header and leaves dest unchanged.
        /// </summary>
        public static void ReadLZW(BinaryReader br, bool compressed, ELZWHeader lzwheader, ref byte[] dest)
        {
            byte[]  src              = null;
            uint    compressedLength = 0;
            uint    uncompressedLength = 0;
            bool resize = false;
            
            if (dest != null)
            {
                uncompressedLength = Convert.ToUInt32(dest.Length);
            }

            switch (lzwheader)
            {
                case ELZWHeader.UInt32_compressed_uncompressed:
                    compressedLength   = br.ReadUInt32();
                    uncompressedLength = br.ReadUInt32();
                    break;
                case ELZWHeader.UInt16_compressed_uncompressed:
                    compressedLength   = br.ReadUInt16();
                    uncompressedLength = br.ReadUInt16();
                    break;
                case ELZWHeader.UInt24_compressed_uncompressed:
                    compressedLength   = Feld.ReadUInt24(br);
                    uncompressedLength = Feld.ReadUInt24(br);
                    break;
                case ELZWHeader.UInt16_compressed_UInt32_uncompressed:
                    compressedLength   = br.ReadUInt16();
                    uncompressedLength = br.ReadUInt32();
                    break;
                case ELZWHeader.UInt24_compressed_none_uncompressed:
                    compressedLength = Feld.ReadUInt24(br);
                    break;
                case ELZWHeader.UInt16_compressed_none_uncompressed:
                    compressedLength = br.ReadUInt16();
                    break;
                case ELZWHeader.Byte_compressed_none_uncompressed:
                    compressedLength = br.ReadByte();
                    break;
                // This layout stores the uncompressed length before the compressed length, unlike
                // the other layouts.
                case ELZWHeader.UInt24_uncompressed_compressed:
                    uncompressedLength = Feld.ReadUInt24(br);
                    compressedLength   = Feld.ReadUInt24(br);
                    break;
                default:
                    break;
            }
            
            if (compressedLength > 0)
            {
                if (compressed)
                {
                    src = new byte[compressedLength];
                    src = br.ReadBytes((int)compressedLength);

                    if (dest == null)
                    {
                        // The new buffer is sized to the larger of the two lengths, so it can hold
                        // the decoder output even when the header's uncompressed length is 0 or
                        // smaller than the compressed length.
                        dest   = new byte[(compressedLength < uncompressedLength)?uncompressedLength:compressedLength];
                        resize = true;
                    }

                    LZ.LZ.lzDecodeStr(ref src, ref dest, 0, 0);
                    
                    // The array is trimmed to the uncompressed length only when it was allocated
                    // here; an array supplied by the caller keeps its size.
                    if (uncompressedLength > 0 && uncompressedLength < dest.Length && resize)
                    {
                        Array.Resize(ref dest, Convert.ToInt32(uncompressedLength));
                    }
                }
                else
                {
                    if (dest == null)
                    {
                        dest = new byte[uncompressedLength];
                    }

                    // Replaces dest with the bytes read, so an array supplied by the caller is not
                    // filled; the caller gets a new array through the ref parameter.
                    dest = br.ReadBytes((int)uncompressedLength);
                }
            }
        }

        public static byte[] ReadLZW(BinaryReader br, bool compressed, ELZWHeader lzwheader)
        {
            byte[]  dest = null;

            ReadLZW(br, compressed, lzwheader , ref dest);

            return dest;
        }

        /// <summary>
        /// The first call sets the flag and loads the library. Later calls only raise the count and
        /// return the current flag. A failure during loading clears the flag, logs the error, and
        /// throws ApplicationException.
        /// </summary>
        public static bool InitLZ()
        {
            MILATIA.Base.Helper.LogHelper.Add("LZ: InitLZ() - _cntLZInit = " + _cntLZInit.ToString());
            if (_cntLZInit > 0)
            {
                _cntLZInit++;
                return _lzIsInitialized;
            }

            try
            {
                _lzIsInitialized = true;

                _cntLZInit++;
                
                LZ.LZ.lzInitAll(null, 4);
            }
            catch (Exception)
            {
                _lzIsInitialized = false;
                MILATIA.Base.Helper.LogHelper.Add("#### LZ.DLL oder LZDLL.DLL nicht gefunden ####");

                throw new ApplicationException("LZ.DLL oder LZDLL.DLL nicht gefunden.");
            }
            return _lzIsInitialized;
        }

        /// <summary>
        /// Lowers the count, and at zero releases the library if it was loaded. Calling it more
        /// often than InitLZ makes the count negative, so later calls never reach zero.
        /// </summary>
        public static void ExitLZ()
        {
            MILATIA.Base.Helper.LogHelper.Add("LZ: >>>> ExitLZ() - _cntLZInit = " + _cntLZInit.ToString());

            _cntLZInit--;
            if (_cntLZInit == 0)
            {
                if (_lzIsInitialized)
                {
                    LZ.LZ.lzExitAll();
                }
                _lzIsInitialized = false;
            }
        }

        /// <summary>
        /// Each name gives the width and order of the length fields before the data.
        /// "none_uncompressed" means only a compressed length is stored.
        /// </summary>
        public enum ELZWHeader:int
        {
            UInt32_compressed_uncompressed,
            UInt24_compressed_uncompressed,
            UInt16_compressed_uncompressed,
            UInt16_compressed_UInt32_uncompressed,
            UInt24_compressed_none_uncompressed,
            UInt16_compressed_none_uncompressed,
            Byte_compressed_none_uncompressed,
            UInt24_uncompressed_compressed
        }

        /// <summary>
        /// Powers of ten indexed by the number of decimal places, which IntToFrac uses as its
        /// divisor.
        /// </summary>
        private static long[] _mult = new long[] {  1,
                                                   10,
                                                  100,
                                                 1000,
                                                10000,
                                               100000,
                                              1000000,
                                             10000000,
                                            100000000
                                               };
    }
}
