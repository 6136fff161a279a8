/*
 * Extracts a group of bits from an unsigned integer of one of four widths by shifting the wanted
 * field down to bit 0 and masking it, where bit 0 is the least significant bit. Each IsSet
 * overload is GetVal with a one-bit field compared to 1.
 */
using System;

namespace MILATIA.BDF
{
    public class Bit
    {
        public static uint GetVal(uint val, byte firstBit, byte cntBit)
        {
            // The mask is built in 64 bits so that cntBit 32 gives 2^32-1 instead of wrapping.
            // Example: val 0xB4, firstBit 2, cntBit 3 gives 0xB4 >> 2 = 0x2D, and 0x2D & 7 = 5.
            uint mask = (uint)((1UL << cntBit) - 1);
            return (val >> firstBit) & mask;
        }

        public static UInt16 GetVal(UInt16 val, byte firstBit, byte cntBit)
        {
            UInt16 mask = (UInt16)((1 << cntBit) - 1);
            return (UInt16)((val >> firstBit) & mask);
        }

        public static byte GetVal(byte val, byte firstBit, byte cntBit)
        {
            byte mask = (byte)((1 << cntBit) - 1);
            return (byte)((val >> firstBit) & mask);
        }

        public static ulong GetVal(ulong val, byte firstBit, byte cntBit)
        {
            // C# masks a ulong shift count to six bits, so 1UL << 64 would be 1 and the mask would
            // be 0; a cntBit of 64 or more therefore selects all bits.
            ulong mask = cntBit < 64 ? (1UL << cntBit) - 1 : ulong.MaxValue;
            return (val >> firstBit) & mask;
        }

        public static bool IsSet(ulong val, byte testbit)
        {
            return GetVal(val, testbit, 1) == 1;
        }

        public static bool IsSet(uint val, byte testbit)
        {
            return GetVal(val, testbit, 1) == 1;
        }

        public static bool IsSet(UInt16 val, byte testbit)
        {
            return GetVal(val, testbit, 1) == 1;
        }

        public static bool IsSet(byte val, byte testbit)
        {
            return GetVal(val, testbit, 1) == 1;
        }
    }
}
