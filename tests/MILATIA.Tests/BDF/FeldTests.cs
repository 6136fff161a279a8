using System;
using System.IO;
using System.Text;
using MILATIA.BDF;
using Xunit;

namespace MILATIA.Tests.BDF
{
    public class FeldTests
    {
        // Felder "A1", "B2", dann ein Sprachfeld: Standardtext, Sprache 2 und 3, Ende mit 0xFF.
        private static byte[] Block()
        {
            byte[] text = Encoding.ASCII.GetBytes("A1\0B2\0Standard\0\u0002Deutsch\0\u0003English\0");
            byte[] block = new byte[text.Length + 1];
            text.CopyTo(block, 0);
            block[text.Length] = 0xFF;
            return block;
        }

        private static BinaryReader Reader(Action<BinaryWriter> write)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            write(bw);
            bw.Flush();
            ms.Position = 0;
            return new BinaryReader(ms);
        }

        [Fact]
        public void ReadsFieldAndLanguageFieldOfAStoredBlock()
        {
            byte[] block = Block();
            BinaryReader br = Reader(bw => { bw.Write((ushort)block.Length); bw.Write((ushort)block.Length); bw.Write(block); });

            Assert.True(Feld.InitLZ());
            try
            {
                byte[] buf = Feld.ReadLZW(br, true, Feld.ELZWHeader.UInt16_compressed_uncompressed);
                Assert.Equal("B2", Feld.GetFeld(buf, 0, 1));
                Assert.Equal("English", Feld.GetSprachFeld(buf, 6, 1));
                Assert.Equal("Standard", Feld.GetSprachFeld(buf, 6, 5));
            }
            finally
            {
                Feld.ExitLZ();
            }
            Assert.False(Feld.LZIsInitialized);
        }

        [Fact]
        public void InitLZIsCountedAndOnlyTheLastExitLZEnds()
        {
            Feld.InitLZ();
            Feld.InitLZ();
            Feld.ExitLZ();
            Assert.True(Feld.LZIsInitialized);
            Feld.ExitLZ();
            Assert.False(Feld.LZIsInitialized);
        }

        [Fact]
        public void ReadLZWReadsEachHeaderFormAndStopsAfterItsData()
        {
            BinaryReader br = Reader(bw =>
            {
                bw.Write(new byte[] { 3, 0, 0, 3, 0, 0 }); bw.Write(new byte[] { 1, 2, 3 });   // UInt24 uncompressed, compressed
                bw.Write((byte)2); bw.Write(new byte[] { 4, 5 });                              // Byte compressed, size from dest
                bw.Write(2u); bw.Write(2u); bw.Write(new byte[] { 6, 7 });                    // stored, not compressed
                bw.Write((byte)99);
            });

            Assert.Equal(new byte[] { 1, 2, 3 }, Feld.ReadLZW(br, true, Feld.ELZWHeader.UInt24_uncompressed_compressed));
            byte[] dest = new byte[2];
            Feld.ReadLZW(br, true, Feld.ELZWHeader.Byte_compressed_none_uncompressed, ref dest);
            Assert.Equal(new byte[] { 4, 5 }, dest);
            Assert.Equal(new byte[] { 6, 7 }, Feld.ReadLZW(br, false, Feld.ELZWHeader.UInt32_compressed_uncompressed));
            Assert.Equal(99, br.ReadByte());
        }

        [Fact]
        public void FieldsAndNumbersOutOfRangeAndLittleEndian()
        {
            byte[] block = Block();
            Assert.Equal("", Feld.GetFeld(block, 0, 9));
            BinaryReader br = Reader(bw => bw.Write(block));
            Assert.Equal("", Feld.GetFeld(br, 1000, 0));
            Assert.Equal(0, br.BaseStream.Position);
            Assert.Equal("1", Feld.GetFeld(br, 1, 0));

            br = Reader(bw => bw.Write(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }));
            Assert.Equal(0x030201u, Feld.ReadVariableUInt32(br, 3));
            Assert.Equal(0x07060504u, Feld.ReadVariableUInt32(br, 4));
            Assert.Equal(0x0908u, Feld.ReadVariableUInt32(br, 2));
            Assert.Equal(0u, Feld.ReadVariableUInt32(br, 5));
        }

        [Fact]
        public void TextIsNormalizedAndWildcardsFound()
        {
            Assert.Equal("AB1%", Feld.Normalize("a-b 1%_", Feld.ENormalize.Upper_Buchstaben_Zahlen_Wildcards));
            Assert.Equal("AB1", Feld.Normalize("a-b 1%_", Feld.ENormalize.Upper_Buchstaben_Zahlen));
            Assert.Equal(1, Feld.FindFirstWildcard("a%b%"));
            Assert.Equal(3, Feld.FindLastWildcard("a%b%"));
            Assert.Equal(Int32.MaxValue, Feld.FindFirstWildcard("ab_"));
            Assert.Equal("123", Feld.RemoveLeadingChar("00123", '0'));
            Assert.Equal("AB", Feld.RemoveChar("A.B.", '.'));
            Assert.Equal("C:\\", Feld.AppendChar(Feld.AppendChar("C:", "\\"), "\\"));
        }
    }
}
