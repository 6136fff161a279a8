/*
 * Holds a fixed number of bits packed eight to a byte, most significant bit first, with single-bit
 * access, in-place And and Or, clearing, presetting, negation, and counts of set and unset bits.
 * The constructor fixes the bit count and the array size. Read fills that array from a stream as
 * it is, and ReadLZW fills it through the LZ decoder. CalcByte and CalcBit split a bit index into
 * a byte index and a mask, and every bit operation uses them. Preset and Neg keep the padding bits
 * of the last byte at zero so that Count0 stays correct.
 */
using System;
using System.IO;

namespace MILATIA.BDF
{
    public class Bitfeld
    {
        /// <summary>
        /// The index is the bit position inside a byte. As the binary comments show, position 0 is
        /// the most significant bit, so bit 10 of the field is mask 32 in byte 1.
        /// </summary>
        private static byte[] _bits = new byte[]{128,/*1000 0000*/
                                                 64,/*0100 0000*/
                                                 32,/*0010 0000*/
                                                 16,/*0001 0000*/
                                                  8,/*0000 1000*/
                                                  4,/*0000 0100*/
                                                  2,/*0000 0010*/
                                                  1 /*0000 0001*/
                                            	   };
        /// <summary>
        /// Lookup table indexed by a whole byte value; Count1 adds the entry for the value of every
        /// byte in the field.
        /// </summary>
        private static byte[] _cntBit1 = new byte[]{0,1,1,2,1,2,2,3,1,2,2,3,2,3,3,4,                   /*pos-off = hex*/
                                                 1,2,2,3,2,3,3,4,2,3,3,4,3,4,4,5,                   /*10-20   = 16*/
                                                 1,2,2,3,2,3,3,4,2,3,3,4,3,4,4,5,                   /*20-30   = 32*/
                                                 2,3,3,4,3,4,4,5,3,4,4,5,4,5,5,6,                   /*30-40   = 48*/
                                                 1,2,2,3,2,3,3,4,2,3,3,4,3,4,4,5,                   /*40-50   = 64*/
                                                 2,3,3,4,3,4,4,5,3,4,4,5,4,5,5,6,                   /*50-60   = 80*/
                                                 2,3,3,4,3,4,4,5,3,4,4,5,4,5,5,6,                   /*60-70   = 96*/
                                                 3,4,4,5,4,5,5,6,4,5,5,6,5,6,6,7,                   /*70-80   = 112*/
                                                 1,2,2,3,2,3,3,4,2,3,3,4,3,4,4,5,                   /*80-90   = 128*/
                                                 2,3,3,4,3,4,4,5,3,4,4,5,4,5,5,6,                   /*90-a0   = 144*/
                                                 2,3,3,4,3,4,4,5,3,4,4,5,4,5,5,6,                   /*a0-b0   = 160*/
                                                 3,4,4,5,4,5,5,6,4,5,5,6,5,6,6,7,                   /*b0-c0   = 176*/
                                                 2,3,3,4,3,4,4,5,3,4,4,5,4,5,5,6,                   /*c0-d0   = 192*/
                                                 3,4,4,5,4,5,5,6,4,5,5,6,5,6,6,7,                   /*d0-e0   = 208*/
                                                 3,4,4,5,4,5,5,6,4,5,5,6,5,6,6,7,                   /*e0-f0   = 224*/
                                                 4,5,5,6,5,6,6,7,5,6,6,7,6,7,7,8 };                 /*f0-100  = 240*/
        private byte[] _bitfeld;
        /// <summary>
        /// This is the number of bits in use. The byte array is sized from it, and its last byte
        /// may hold up to seven padding bits past this count.
        /// </summary>
        private uint?  _bitlen = 0;

        public Bitfeld(uint cntbit)
        {
            _bitlen = cntbit;
            _bitfeld = new byte[CalcFeldLength(cntbit)];
        }

        /// <summary>
        /// Allocates a new array of the same byte length and copies the source bytes into it, so
        /// later changes to either object do not reach the other.
        /// </summary>
        public Bitfeld(Bitfeld bf)
        {
            _bitlen = bf.CntBits;
            if (bf._bitlen != null)
            {
                _bitfeld = new byte[CalcFeldLength(Convert.ToUInt32(bf._bitlen))];
                bf._bitfeld.CopyTo(_bitfeld, 0);
            }
        }

        #region Protected Helper
        /// <summary>
        /// Rounds up to whole bytes: 0 bits give 0 bytes, 1 to 8 bits give 1 byte, and 9 bits give
        /// 2 bytes.
        /// </summary>
        protected int CalcFeldLength(uint bit)
        {
            return Convert.ToInt32((bit+7)/8);     
        }

        protected uint CalcByte(uint bit)
        {
            return bit / 8;
        }

        protected byte ByteOfBit(uint bit)
        {
            return _bitfeld[CalcByte(bit)];
        }

        protected byte CalcBit(uint bit)
        {
            return _bits[bit % 8];
        }
        #endregion
                                            
        #region Public Props
        public uint CntBits
        {
            get
            {
                if (_bitlen != null)
                {
                    return Convert.ToUInt32(_bitlen);
                }

                return 0;
            }
        }

        /// <summary>
        /// This is the byte count of the array, not the bit count that CntBits returns.
        /// </summary>
        public uint Length
        {
            get
            {
                if (_bitfeld != null)
                {
                    return Convert.ToUInt32(_bitfeld.Length);
                }
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// Replaces the array with Length bytes from the reader, so the size must already be set by
        /// a constructor. If the stream ends early, BinaryReader.ReadBytes returns fewer bytes and
        /// the array becomes shorter.
        /// </summary>
        public bool Read(BinaryReader br)
        {
            _bitfeld = br.ReadBytes(Convert.ToInt32(Length));
            return true;
        }

        /// <summary>
        /// Reads a two-byte compressed length, then that many bytes, and decodes them into the
        /// existing array, which keeps the size set at construction.
        /// </summary>
        public bool ReadLZW(BinaryReader br, bool compressed)
        {
            byte[] src = null;

            ushort compressedLength = br.ReadUInt16();
            src     = new byte [_bitfeld.Length+256];
            src     = br.ReadBytes((int)compressedLength);
            
            MILATIA.LZ.LZ.lzDecodeStr(ref src, ref _bitfeld, 0, 0);
            return true;
        }

        /// <summary>
        /// There is no range check. An index past the array throws IndexOutOfRangeException, while
        /// indexes from CntBits up to the end of the last byte are accepted.
        /// </summary>
        public bool IsSet(uint bit)
        {
            return (ByteOfBit(bit) & CalcBit(bit)) != 0;    
        }

        public void SetBit(uint bit)
        {
            byte B = ByteOfBit(bit);
            byte b = CalcBit(bit);

            B = (byte)(B | b);
            _bitfeld[CalcByte(bit)] = B;
        }

        /// <summary>
        /// ~b turns the one-bit mask into an int with every other bit set. The And therefore keeps
        /// every bit of the byte except this one, and the result still fits in a byte.
        /// </summary>
        public void ResetBit(uint bit)
        {
            byte B = ByteOfBit(bit);
            int  b = CalcBit(bit);

            B = Convert.ToByte(B & ~b);
            _bitfeld[CalcByte(bit)] = B;
        }

        /// <summary>
        /// Works in place and returns this, so calls can be chained. Sizes are compared in bytes,
        /// so fields of 9 and 16 bits are accepted together.
        /// </summary>
        public Bitfeld And(Bitfeld bf)
        {
            if (Length != bf.Length)
            {
                throw new ApplicationException("Bitfelder unterschiedlich gross (And)");
            }

            for (int i = 0; i < Length; i++)
            {
                _bitfeld[i] &= bf._bitfeld[i];
            }
            return this;
        }

        public Bitfeld Or(Bitfeld bf)
        {
            if (Length != bf.Length)
            {
                throw new ApplicationException("Bitfelder unterschiedlich gross (Or)");
            }

            for (int i = 0; i < Length; i++)
            {
                _bitfeld[i] |= bf._bitfeld[i];
            }
            return this;
        }

        public Bitfeld Clear()
        {
            for (int i = 0; i < Length; i++)
            {
                _bitfeld[i] = 0;
            }
            return this;
        }

        public Bitfeld Preset()
        {
            for (int i = 0; i < Length; i++)
            {
                _bitfeld[i] = 255;
            }
            // Clears the padding bits after the last bit in use. Example: CntBits 10 gives 10 % 8
            // = 2, a shift of 6 and a mask of 0xC0, so only bits 8 and 9 stay set in the last
            // byte.
            if (CntBits % 8 != 0) _bitfeld[Length - 1] &= (byte)(0xFF << (int)(8 - CntBits % 8));
            return this;
        }

        public Bitfeld Neg()
        {
            for (int i = 0; i < Length; i++)
            {
                _bitfeld[i] = (byte)~_bitfeld[i];
            }
            // Uses the same padding mask as Preset, because negation would otherwise turn the zero
            // padding bits into ones and raise Count1.
            if (CntBits % 8 != 0) _bitfeld[Length - 1] &= (byte)(0xFF << (int)(8 - CntBits % 8));
            return this;
        }

        public uint Count1
        {
            get
            {
                uint cnt = 0;
                foreach (byte B in _bitfeld)
                {
                    cnt += _cntBit1[B];
                }
                return cnt;
            }
        }

        /// <summary>
        /// Computed as CntBits minus Count1, so it is correct only while the padding bits in the
        /// last byte are zero.
        /// </summary>
        public uint Count0
        {
            get
            {
                if (_bitlen != null)
                {
                    return Convert.ToUInt32(_bitlen - this.Count1);
                }
                return 0;
            }
        }
    }
}
