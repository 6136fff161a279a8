/*
 * Copies a rectangle of pixels out of a bitmap into a new bitmap of the rectangle's size, reading
 * and writing raw 24-bit RGB bytes through locked pixel buffers.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace MILATIA.Base.Imaging
{
    public class CopyImagePart
    {
        public static unsafe Bitmap CreateCroppedImage(Bitmap sourceBitmap, int targetX, int targetY, int targetWidth, int targetHeight)
        {
            Bitmap target = new Bitmap(targetWidth, targetHeight);

            {
                // Bytes per target row actually filled: three per pixel, without the row padding
                // that Stride includes.
                int stride2 = target.Width * 3;

                BitmapData srcData = sourceBitmap.LockBits(
                 new Rectangle(0, 0, sourceBitmap.Width, sourceBitmap.Height),
                  ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                BitmapData targetData = target.LockBits(
                        new Rectangle(0, 0, targetWidth, targetHeight),
                        ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

                byte* src = (byte*)(void*)srcData.Scan0;
                byte* target1 = (byte*)(void*)targetData.Scan0;

                int pos1, pos2;
                int xx = 0;
                for (int y = 0; y < targetHeight; y++)
                {
                    xx = 0;
                    for (; xx < stride2; xx = xx + 3)
                    {
                        {
                            // Each buffer is addressed with its own Stride; for targetX 10 the
                            // source column starts 30 bytes into row y + targetY. Indices are not
                            // checked, so the rectangle must lie inside the source.
                            pos1 = (srcData.Stride * (y + targetY)) + xx + (targetX * 3);
                            pos2 = (targetData.Stride * y) + xx;
                            target1[pos2] = src[pos1];
                            target1[pos2+1] = src[pos1+1];
                            target1[pos2+2] = src[pos1+2];
                        }
                    }
                }
                sourceBitmap.UnlockBits(srcData);
                target.UnlockBits(targetData);
            }
            return target;
        }
    }
}
