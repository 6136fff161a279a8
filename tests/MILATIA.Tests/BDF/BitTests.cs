using System;
using System.IO;
using MILATIA.BDF;
using Xunit;

namespace MILATIA.Tests.BDF
{
    public class BitTests
    {
        [Fact]
        public void BitfeldReadsItsBits()
        {
            Bitfeld bf = new Bitfeld(16);
            bf.Read(new BinaryReader(new MemoryStream(new byte[] { 0xA0, 0x01 })));

            Assert.True(bf.IsSet(0));
            Assert.False(bf.IsSet(1));
            Assert.True(bf.IsSet(2));
            Assert.True(bf.IsSet(15));
            Assert.Equal(3u, bf.Count1);
            Assert.Equal(13u, bf.Count0);
        }

        [Fact]
        public void BitReadsItsBits()
        {
            Assert.Equal(0xBCu, Bit.GetVal(0xABCDu, 4, 8));
            Assert.True(Bit.IsSet((byte)0x80, 7));
            Assert.False(Bit.IsSet((byte)0x80, 6));
        }

        [Fact]
        public void BitfeldReadsAStoredLZWBlock()
        {
            MemoryStream ms = new MemoryStream(new byte[] { 2, 0, 0x0F, 0xF0 });
            Bitfeld bf = new Bitfeld(16);
            bf.ReadLZW(new BinaryReader(ms), true);

            Assert.False(bf.IsSet(3));
            Assert.True(bf.IsSet(4));
            Assert.True(bf.IsSet(11));
            Assert.False(bf.IsSet(12));
        }

        [Fact]
        public void BitfeldOperations()
        {
            Bitfeld a = new Bitfeld(16);
            a.SetBit(1);
            a.SetBit(9);
            Bitfeld b = new Bitfeld(a);
            b.ResetBit(9);
            b.SetBit(2);
            Assert.True(a.IsSet(9));

            Assert.Equal(1u, new Bitfeld(a).And(b).Count1);
            Assert.Equal(3u, new Bitfeld(a).Or(b).Count1);
            Assert.Equal(14u, new Bitfeld(a).Neg().Count1);
            Assert.Equal(16u, a.Preset().Count1);
            Assert.Equal(16u, a.Clear().Count0);
            Assert.Throws<ApplicationException>(() => a.And(new Bitfeld(8)));
            Assert.Throws<ApplicationException>(() => a.Or(new Bitfeld(24)));
        }

        [Fact]
        public void BitReadsFieldsOfEachWidth()
        {
            Assert.Equal(0x5u, Bit.GetVal((byte)0xB4, 2, 3));
            Assert.Equal((ushort)0xBC, Bit.GetVal((ushort)0xABCD, 4, 8));
            Assert.Equal(0x7FFFFFFFu, Bit.GetVal(0xFFFFFFFFu, 1, 31));
            Assert.Equal(0x1FFFFFFFFUL, Bit.GetVal(0xFFFFFFFFFFUL, 4, 33));
            Assert.True(Bit.IsSet(0x10000000000UL, 40));
            Assert.True(Bit.IsSet((ushort)0x8000, 15));
            Assert.False(Bit.IsSet(0x80000000u, 30));
        }

        [Fact]
        public void BitReadsAFieldAsWideAsItsType()
        {
            Assert.Equal(0xDEADBEEFu, Bit.GetVal(0xDEADBEEFu, 0, 32));
            Assert.Equal(0xFEDCBA9876543210UL, Bit.GetVal(0xFEDCBA9876543210UL, 0, 64));
        }

        [Fact]
        public void BitfeldPresetAndNegLeaveThePaddingBitsClear()
        {
            Bitfeld bf = new Bitfeld(20).Preset();
            Assert.Equal(new[] { 20u, 0u }, new[] { bf.Count1, bf.Count0 });
            bf.ResetBit(3);
            Assert.Equal(new[] { 1u, 19u }, new[] { bf.Neg().Count1, bf.Count0 });
        }
    }
}
