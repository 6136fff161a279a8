// Stand-in for MILATIA.LZ.LeadTools, the wrapper of the LEADTOOLS imaging library, which can't be had here.
// The buffer holds a whole picture file (a plain bitmap); System.Drawing reads its header and writes it as a .bmp file.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace MILATIA.LZ
{
    public class LeadTools
    {
        public static void FileInfoMemory(byte[] buf, int len, ref int width, ref int height, ref int planes, ref int bitsPerPlane)
        {
            using (Image bild = Image.FromStream(new MemoryStream(buf, 0, len)))
            {
                width        = bild.Width;
                height       = bild.Height;
                planes       = 1;
                bitsPerPlane = Image.GetPixelFormatSize(bild.PixelFormat);
            }
        }

        // Gibt 1 zurueck, wenn die Datei geschrieben ist.
        public static int SaveBitmapBufferToBitmap(byte[] buf, int len, int width, int height, string bmpPath)
        {
            using (Image bild = Image.FromStream(new MemoryStream(buf, 0, len)))
            {
                bild.Save(bmpPath, ImageFormat.Bmp);
            }
            return 1;
        }
    }
}
