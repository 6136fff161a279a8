/*
 * Reads the linker timestamp from a PE file header and turns it from Unix seconds into a DateTime.
 * Any failure, such as a missing file or a bad offset, gives null.
 */
using System;
using System.IO;
using System.Reflection;

namespace MILATIA.Diagnostics
{

	public class LinkerInformation
	{
		public static DateTime? GetBuildTimestamp(Assembly assembly)
		{
			return GetBuildTimestamp(assembly.Location);
		}

		public static DateTime? GetBuildTimestamp(string filePath)
		{
			try
			{
				// Offset 0x3c of the DOS header holds the offset of the "PE\0\0" signature. The
				// timestamp sits 8 bytes past it: 4 for the signature, 2 for the machine and 2 for
				// the section count.
				const int pointerToPeLocation = 0x3c;
				const int linkerTimestampOffset = 8;

				var bytes = new byte[2048];
				Stream input = null;
				try
				{
					input = new FileStream(filePath, FileMode.Open, FileAccess.Read);
					input.Read(bytes, 0, 2048);
				}
				finally
				{
					if (input != null)
						input.Close();
				}
				int i = BitConverter.ToInt32(bytes, pointerToPeLocation);
				int j = BitConverter.ToInt32(bytes, i + linkerTimestampOffset);
				// The DateTime has unspecified kind, but the seconds count from the 1970 UTC
				// epoch.
				DateTime res = new DateTime(1970, 01, 01, 0, 0, 0);
				res = res.AddSeconds(j);
				return res;
			}
			catch
			{
				return null;
			}
		}
	}
}
