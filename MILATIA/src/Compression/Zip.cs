using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace MILATIA.Compression
{
	/// <summary>
	/// Component zum Komprimieren und Dekomprimieren von Daten (Byte-Arrays, Streams)
	/// </summary>
	[Serializable()]
	public class Zip
	{
		/// <summary>
		/// Daten komprimieren
		/// </summary>
		/// <param name="inStream">Rohdaten (Klartext) im Format System.IO.Stream</param>
		/// <param name="outStream">Datenstrom für komprimierte Daten</param>
		public static void Compress(Stream inStream, Stream outStream) {
			Deflater deflater;
			DeflaterOutputStream dos;

			// Best compression trades speed for size; the output is a zlib-framed deflate stream.
			deflater = new Deflater(Deflater.BEST_COMPRESSION);
			dos = new DeflaterOutputStream(outStream, deflater);
			byte[] buffer = new byte[1000];
			int len;
			while ((len = inStream.Read(buffer, 0, 1000))>0)
			{
				dos.Write(buffer, 0, len);
			}
			// Finish writes the final deflate block; without it the output cannot be inflated. The
			// output stream stays open.
			dos.Finish();
			dos.Flush();
			// Rewinds so callers can read the result at once; outStream must be seekable.
			outStream.Seek(0, SeekOrigin.Begin);
		}

		/// <summary>
		/// Daten komprimieren
		/// </summary>
		/// <param name="data">Rohdaten (Klartext) im Format System.Byte[]</param>
		/// <returns>Komprimierte Daten</returns>
		public static byte[] Compress(byte[] data) {
			MemoryStream result = new MemoryStream();
			Compress(new MemoryStream(data), result);
			return result.ToArray();
		}

		/// <summary>
		/// Daten dekomprimieren
		/// </summary>
		/// <param name="inStream">Komprimierte Daten im Format System.IO.Stream</param>
		/// <param name="outStream">Datenstrom für Rohdaten (Klartext)</param>
		public static void Decompress(Stream inStream, Stream outStream) {
			InflaterInputStream iis;
			// Expects the zlib framing produced by Compress.
			iis = new InflaterInputStream(inStream);
			byte[] buffer = new byte[1000];
			int len;
			while ((len = iis.Read(buffer, 0, 1000))>0)
			{
				outStream.Write(buffer, 0, len);
			}
			outStream.Flush();
			// Rewinds for reading, so outStream must be seekable.
			outStream.Seek(0, SeekOrigin.Begin);

		}

		/// <summary>
		/// Daten dekomprimieren
		/// </summary>
		/// <param name="data">Komprimierte Daten im Format System.Byte[]</param>
		/// <returns>Rohdaten (Klartext)</returns>
public static byte[] Decompress(byte[] data) {
			MemoryStream result = new MemoryStream();
			Decompress(new MemoryStream(data), result);
			return result.ToArray();
		}
	}
}
