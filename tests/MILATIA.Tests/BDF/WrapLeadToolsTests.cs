using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using MILATIA.BDF;
using Xunit;

namespace MILATIA.Tests.BDF
{
    public class WrapLeadToolsTests : IDisposable
    {
        private readonly string _datei = Path.GetTempFileName();

        public void Dispose()
        {
            WrapLeadTools.ClearTempDateien();
            File.Delete(_datei);
        }

        private static byte[] Bmp()
        {
            using (Bitmap bild = new Bitmap(3, 2, PixelFormat.Format24bppRgb))
            using (MemoryStream ms = new MemoryStream())
            {
                bild.SetPixel(2, 1, Color.FromArgb(255, 0, 0));
                bild.Save(ms, ImageFormat.Bmp);
                return ms.ToArray();
            }
        }

        // Schreibt 5 Bytes Vorspann, dann den Inhalt; gibt ExtractBild's Ergebnis zurueck.
        private string Extract(byte[] inhalt, short typ, uint compressedLength, uint uncompressedLength)
        {
            File.WriteAllBytes(_datei, new byte[5]);
            using (FileStream fs = new FileStream(_datei, FileMode.Append))
            {
                fs.Write(inhalt, 0, inhalt.Length);
            }
            using (FileStream fs = new FileStream(_datei, FileMode.Open))
            {
                return WrapLeadTools.ExtractBild(fs, 5, typ, compressedLength, uncompressedLength);
            }
        }

        private static void AssertBild(string dateiname)
        {
            Assert.EndsWith(".bmp", dateiname);
            using (Bitmap bild = new Bitmap(dateiname))
            {
                Assert.Equal(new Size(3, 2), bild.Size);
                Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), bild.GetPixel(2, 1).ToArgb());
            }
        }

        [Fact]
        public void ExtractBildWritesAPictureFile()
        {
            byte[] bmp = Bmp();
            string dateiname = Extract(bmp, 4, (uint)bmp.Length, (uint)bmp.Length);
            AssertBild(dateiname);

            WrapLeadTools.ClearTempDateien();
            Assert.False(File.Exists(dateiname));
        }

        [Fact]
        public void StoredPicturesWithAndWithoutLengthPrefix()
        {
            byte[] bmp = Bmp();
            AssertBild(Extract(bmp, 1, (uint)bmp.Length, (uint)bmp.Length));

            byte[] mitLaenge = new byte[bmp.Length + 4];
            BitConverter.GetBytes(bmp.Length).CopyTo(mitLaenge, 0);
            bmp.CopyTo(mitLaenge, 4);
            AssertBild(Extract(mitLaenge, 2, (uint)mitLaenge.Length, 0));
        }

        [Fact]
        public void UnknownTypeOrNoPictureGivesNoFile()
        {
            byte[] bmp = Bmp();
            Assert.Equal("", Extract(bmp, 3, (uint)bmp.Length, (uint)bmp.Length));
            Assert.Equal("", Extract(new byte[40], 5, 40, 40));
        }
    }
}
