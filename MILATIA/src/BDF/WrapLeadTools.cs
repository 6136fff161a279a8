/*
 * Extracts one stored image from an open file stream and writes it to a new temporary .bmp file,
 * returning that path or "" on any failure. Types 1 and 2 are LZ-decoded, and types 4 and 5 are
 * taken as read. In each case the LeadTools wrapper reads the width and height from the buffer and
 * then saves it as a bitmap. Every path created is added to a shared static list, and
 * ClearTempDateien later deletes the files in that list.
 */
using System;
using System.IO;
using System.Collections.Generic;

using MILATIA.Base.Helper;

using MILATIA.LZ;

namespace MILATIA.BDF
{
    public class WrapLeadTools
    {
        /// <summary>
        /// Collects every generated bitmap path for the whole process. ClearTempDateien deletes the
        /// files but does not empty this list.
        /// </summary>
        private static List<string> _temporaereDateien = new List<string>();

        private const ushort ORDER_RGB = 0;
        private const ushort ORDER_BGR = 1;
        private const ushort FILE_BMP = 6;

        /// <summary>
        /// Each failed delete is logged and skipped, so the remaining files are still tried.
        /// </summary>
        public static void ClearTempDateien()
        {
            foreach (string datei in _temporaereDateien)
            {
                try
                {
                    File.Delete(datei);
                }
                catch (Exception ex)
                {
                    LogHelper.Add("Offline - Fehler beim löschen der Datei " + datei + " - " + ex.Message);
                }
            }
        }

        public static string ExtractBild(FileStream fs, uint offset, short typ, uint compressedLength, uint uncompressedLength)
        {
            uint                uUncompressedLength = uncompressedLength;
            uint                uCompressedLength   = compressedLength;
            BinaryReader        br                  = new BinaryReader(fs);
            byte[]              src                 = null;
            byte[]              dest                = null;
            int                 width               = 0;
            int                 height              = 0;
            int                 cntPlanes           = 0;
            int                 cntBitsPerPlane     = 0;

            LogHelper.Add("Offline - Start ExtractBild(): Typ = " + typ.ToString() + " Offset = " + offset.ToString());


            // GetTempFileName creates an empty file; it is deleted, and ".bmp" is appended to its
            // name to form the output path.
            string dateiname = System.IO.Path.GetTempFileName();
            System.IO.File.Delete(dateiname);            
            dateiname += ".bmp";
            
            // The path is recorded before extraction, so ClearTempDateien also tries to delete it
            // after a failed extraction.
            _temporaereDateien.Add(dateiname);

            LogHelper.Add("Offline - ExtractBild: Dest = " + dateiname);

            
            try
            {
                br.BaseStream.Position = offset;

                if (typ == 1 || typ == 2)
                {
                    // Type 2 begins with a four-byte uncompressed length. The first three bytes
                    // are read ahead, the position is restored, and the UInt32 is then read,
                    // leaving the stream at the compressed data.
                    if (typ == 2)
                    {
                        long pos = br.BaseStream.Position;
                        byte[] tag = new byte[3];
                        tag     = br.ReadBytes(3);
                        br.BaseStream.Position = pos;

                        uUncompressedLength = br.ReadUInt32();

                        // Unless the three bytes match this fixed tag, the four-byte prefix is
                        // taken to be part of the given compressed length and is subtracted from
                        // it.
                        if (tag[0] != 0xff || tag[1] != 0xca || tag[2] != 0x54)
                        {
                            uCompressedLength -= 4;
                        }
                    }

                    src     = new byte [uCompressedLength+16];
                    dest    = new byte [uUncompressedLength+16];
                    
                    src     = br.ReadBytes(Convert.ToInt32(uCompressedLength));

                    LZ.LZ.lzDecodeStr(ref src, ref dest, 0, 0);
                    
                    LZ.LeadTools.FileInfoMemory(dest, Convert.ToInt32(uUncompressedLength), ref width, ref height, ref cntPlanes, ref cntBitsPerPlane);

                    LogHelper.Add("Offline - ExtractBild(): width = " + width.ToString() + " height = " + height.ToString());

                    int rc = LZ.LeadTools.SaveBitmapBufferToBitmap(dest, Convert.ToInt32(uUncompressedLength), width, height, dateiname);

                    LogHelper.Add("Offline - ExtractBild() : rc = " + rc.ToString());

                }
                else if (typ == 4 || typ == 5)
                {
                    // For these types the stored bytes are used without decoding; compressedLength
                    // bytes are read, while uncompressedLength is passed on as the buffer size.
                    dest     = new byte [uUncompressedLength];
                    dest     = br.ReadBytes(Convert.ToInt32(uCompressedLength));

                    LZ.LeadTools.FileInfoMemory(dest, Convert.ToInt32(uUncompressedLength), ref width, ref height, ref cntPlanes, ref cntBitsPerPlane);

                    LogHelper.Add("Offline - [2]ExtractBild(): width = " + width.ToString() + " height = " + height.ToString());

                    int rc = LZ.LeadTools.SaveBitmapBufferToBitmap(dest, Convert.ToInt32(uUncompressedLength), width, height, dateiname);

                    LogHelper.Add("Offline - ExtractBild() : rc = " + rc.ToString());
                }
                else
                {
                    throw new ApplicationException("Offline - Unbekannter Bildtyp - " + fs.Name);
                }
            }
            catch (Exception)
            {
                LogHelper.Add("Offline - ExtractBild(): Exception");

                dateiname = "";
            }

            LogHelper.Add("Offline - Ende ExtractBild(): dest = " + dateiname);

            return dateiname;
        }
        
    }
}
