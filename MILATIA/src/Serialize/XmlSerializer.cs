using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ICSharpCode.SharpZipLib.Zip.Compression;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml;
using System.Text;

namespace MILATIA.Serialize
{
    /// <summary>
    /// Every failure is rethrown as SerializationException with the original as inner exception.
    /// The class shares its name with the framework serializer, so that one is always fully
    /// qualified here.
    /// </summary>
    [Serializable]
    public class XmlSerializer
    {
        #region SerializeToStream(..) Methods
        /// <summary>
        /// serialize an object to an given stream with given xmlFormatting
        /// if closeWriter is true, the created XmlWriter will be closed
        /// </summary>
        /// <param name="stream">data stream to serialize to</param>
        /// <param name="value">object to serialize</param>
        /// <param name="xmlFormatting">is the object serialized with formatting, default is none</param>
        public static void SerializeToStream(Stream stream, object value, Formatting xmlFormatting)
        {
            // The writer is closed, and with it the stream.
            SerializeToStream(stream, value, true, xmlFormatting);
        }

        [Obsolete("Function with 'xmlFormatting'-Parameter is available")]
        public static void SerializeToStream(Stream stream, object value)
        {
            SerializeToStream(stream, value, true, Formatting.None);
        }

        [Obsolete("Function with 'xmlFormatting'-Parameter is available")]
        public static void SerializeToStream(Stream stream, object value, bool closeWriter)
        {
            SerializeToStream(stream, value, closeWriter, Formatting.None);
        }

        /// <summary>
        /// serialize an object to an given stream with given xmlFormatting
        /// if closeWriter is true, the created XmlWriter will be closed
        /// </summary>
        /// <param name="stream">data stream to serialize to</param>
        /// <param name="value">object to serialize</param>
        /// <param name="closeWriter">close this writer after serialization</param>
        /// <param name="xmlFormatting">is the object serialized with formatting, default is none</param>
        public static void SerializeToStream(Stream stream, object value, bool closeWriter, Formatting xmlFormatting)
        {
            XmlWriter writer = null;
            try
            {
                // The runtime type of value is used, so a derived instance serializes with its own
                // root element. A null value throws here and is wrapped.
                System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(value.GetType());
                // Encoding.UTF8 makes the writer emit a UTF-8 byte order mark before the XML
                // declaration.
                writer = new XmlTextWriter(stream, Encoding.UTF8);
                (writer as XmlTextWriter).Formatting = xmlFormatting;
                xmlSerializer.Serialize(writer, value);
                writer.Flush();
            }
            catch (Exception ex)
            {
                throw new SerializationException("Serialize failed!", ex);
            }
            finally
            {
                // Closing the XmlTextWriter also closes the target stream. closeWriter false
                // leaves the stream open, which SerializeToString needs in order to rewind and
                // read it.
                if (closeWriter)
                {
                    if (writer != null)
                        writer.Close();
                }
            }
        }
        #endregion

        #region SerializeToFile(..) Methods
        /// <summary>
        /// serialize an object to an given file
        /// </summary>
        /// <param name="fileName">filename to use</param>
        /// <param name="value">object to serialize</param>
        /// <param name="xmlFormatting">is the object serialized with formatting, default is none</param>
        public static void SerializeToFile(string fileName, object value, Formatting xmlFormatting)
        {
            // File.Create overwrites an existing file.
            SerializeToStream(File.Create(fileName), value, true, xmlFormatting);
        }

        /// <summary>
        /// serialize an object to an given file
        /// </summary>
        /// <param name="fileName">filename to use</param>
        /// <param name="value">object to serialize</param>
        [Obsolete("Function with 'xmlFormatting'-Parameter is available")]
        public static void SerializeToFile(string fileName, object value)
        {
            SerializeToStream(File.Create(fileName), value, true, Formatting.None);
        }
        #endregion

        #region SerializeTo..() Methods
        public static Byte[] SerializeToByteArray(object value, Formatting xmlFormatting)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                SerializeToStream(ms, value, true, xmlFormatting);
                // ToArray still returns the bytes after the writer has closed the MemoryStream.
                return ms.ToArray();
            }
        }

        [Obsolete("Function with 'xmlFormatting'-Parameter is available")]
        public static Byte[] SerializeToByteArray(object value)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                SerializeToStream(ms, value, true, Formatting.None);
                return ms.ToArray();
            }
        }

        public static String SerializeToString(object value, Formatting xmlFormatting)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // false keeps ms open so it can be rewound and read back; StreamReader skips the
                // byte order mark.
                SerializeToStream(ms, value, false, xmlFormatting);
                ms.Position = 0;
                using (StreamReader sr = new StreamReader(ms))
                    return sr.ReadToEnd();
            }
        }

        [Obsolete("Function with 'xmlFormatting'-Parameter is available")]
        public static String SerializeToString(object value)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                SerializeToStream(ms, value, false, Formatting.None);
                ms.Position = 0;
                using (StreamReader sr = new StreamReader(ms))
                    return sr.ReadToEnd();
            }
        }
        #endregion

        #region ZipSerializeTo.. Methods
        /// <summary>
        /// serialize an object (incl. 2 byte zlib header and 4 byte adler32 footer)
        /// </summary>
        /// <param name="stream">data stream to serialize to</param>
        /// <param name="value">object to serialize</param>
        public static void ZipSerializeToStream(Stream stream, object value)
        {
            // false writes the 2-byte zlib header and the 4-byte adler32 footer, matching
            // ZipDeserializeFromStream<T>(stream).
            ZipSerializeToStream(stream, value, false);
        }

        /// <summary>
        /// serialize an object
        /// if noZlibHeaderOrFooter is true, we dont 'add' a zlib header / footer
        /// </summary>
        /// <param name="stream">data stream to serialize to</param>
        /// <param name="value">object to serialize</param>
        /// <param name="noZlibHeaderOrFooter">no zlib header or footer is serialized</param>
        public static void ZipSerializeToStream(Stream stream, object value, bool noZlibHeaderOrFooter)
        {
            DeflaterOutputStream zipStream = null;
            XmlWriter writer = null;
            try
            {
                System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(value.GetType());
                // With noZlibHeaderOrFooter true the output is raw deflate data. It can only be
                // read with the same flag passed to ZipDeserializeFromStream, otherwise inflation
                // fails.
                zipStream = new DeflaterOutputStream(stream, new Deflater(Deflater.BEST_COMPRESSION, noZlibHeaderOrFooter));
                writer = new XmlTextWriter(zipStream, Encoding.UTF8);
                xmlSerializer.Serialize(writer, value);
                // The writer must be flushed before Finish, or XML still buffered in the writer
                // would be missing from the compressed output.
                writer.Flush();
                zipStream.Flush();
                zipStream.Finish();
            }
            catch (Exception ex)
            {
                throw new SerializationException("Serialize failed!", ex);
            }
            finally
            {
                // Closing the writer closes the deflater and the target stream too; the second
                // Close then has nothing left to do.
                if (writer != null)
                    writer.Close();
                if (zipStream != null)
                    zipStream.Close();
            }
        }
        #endregion

        #region ZipSerializeToFile Methods
        /// <summary>
        /// serialize an object to an given file (incl. zlib header and footer)
        /// </summary>
        public static void ZipSerializeToFile(string fileName, object value)
        {
            ZipSerializeToFile(fileName, value, false);
        }

        /// <summary>
        /// serialize an object to an given file 
        /// if noZlibHeaderOrFooter is true, we dont 'add' a zlib header / footer
        /// </summary>
        public static void ZipSerializeToFile(string fileName, object value, bool noZlibHeaderOrFooter)
        {
            // File.Create overwrites an existing file; the stream is closed by
            // ZipSerializeToStream.
            ZipSerializeToStream(File.Create(fileName), value, noZlibHeaderOrFooter);
        }
        #endregion

        #region ZipSerializeToByteArray Methods
        /// <summary>
        /// serialize an object to a byte[] (incl. zlib header and footer)
        /// </summary>
        public static Byte[] ZipSerializeToByteArray(object value)
        {
            return ZipSerializeToByteArray(value, false);
        }

        /// <summary>
        /// serialize an object to a byte[] (can have zlib header and footer)
        /// if noZlibHeaderOrFooter is true, we dont 'add' a zlib header / footer
        /// </summary>
        public static Byte[] ZipSerializeToByteArray(object value, bool noZlibHeaderOrFooter)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ZipSerializeToStream(ms, value, noZlibHeaderOrFooter);
                // ToArray still returns the bytes after the MemoryStream has been closed.
                return ms.ToArray();
            }
        }
        #endregion

        #region Deserialize.. Methods
        public static T DeserializeFromStream<T>(Stream stream)
        {
            T value = default(T);

            XmlReader reader = null;
            try
            {
                System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                // With no resolver, external DTDs and entities referenced by the XML are not
                // fetched.
                reader = new XmlTextReader(stream) { XmlResolver = null };
                value = (T)xmlSerializer.Deserialize(reader);
            }
            catch (Exception ex)
            {
                throw new SerializationException("Deserialize failed!", ex);
            }
            finally
            {
                // Closing the reader also closes the given stream, so callers cannot reuse it.
                if (reader != null)
                    reader.Close();
            }

            return value;
        }

        public static T DeserializeFromFile<T>(string fileName)
        {
            // A missing file returns default(T) instead of throwing.
            if (!File.Exists(fileName))
                return default(T);
            return DeserializeFromStream<T>(File.OpenRead(fileName));
        }

        public static T DeserializeFromByteArray<T>(Byte[] data)
        {
            return DeserializeFromStream<T>(new MemoryStream(data));
        }

        public static T DeserializeFromString<T>(string data)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (StreamWriter sw = new StreamWriter(ms))
                {
                    sw.Write(data);
                    sw.Flush();
                    // Rewinding after Flush is needed; otherwise the reader starts at the end and
                    // finds no XML.
                    ms.Position = 0;

                    return DeserializeFromStream<T>(ms);
                }
            }
        }

        /// <summary>
        /// error: true turns every call to this overload into a compile error.
        /// </summary>
        [Obsolete("Dieser Aufruf von DeserializeFromFile ist veraltet", true)]
        public static void DeserializeFromFile<T>(string fileName, ref T value)
        {
            value = DeserializeFromFile<T>(fileName);
        }
        #endregion

        #region ZipDeserializeFrom...  Methods
        /// <summary>
        /// deserialize an object from a stream
        /// using the noZlibHeaderOrFooter-option is faster!
        ///  Zlib or raw file format
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static T ZipDeserializeFromStream<T>(Stream stream)
        {
            // Defaults to zlib format, matching ZipSerializeToStream(stream, value).
            return ZipDeserializeFromStream<T>(stream, false);
        }

        /// <summary>
        /// deserialize an object from a stream
        ///   using the noZlibHeaderOrFooter-option is faster!
        /// </summary>
        public static T ZipDeserializeFromStream<T>(Stream stream, bool noZlibHeaderOrFooter)
        {
            // Both are closed in finally even after a successful return. Closing the inflater also
            // closes the source stream.
            InflaterInputStream inflaterStream = null;
            XmlReader reader = null;
            try
            {
                System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                // The flag must match the one used when writing: true for raw deflate, false for
                // zlib with header and footer.
                inflaterStream = new InflaterInputStream(stream, new Inflater(noZlibHeaderOrFooter));
                reader = new XmlTextReader(inflaterStream) { XmlResolver = null };
                return (T)xmlSerializer.Deserialize(reader);
            }
            catch (Exception ex)
            {
                throw new SerializationException("Deserialize failed!", ex);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (inflaterStream != null)
                    inflaterStream.Close();
            }
        }

        public static T ZipDeserializeFromFile<T>(string fileName)
        {
            return ZipDeserializeFromFile<T>(fileName, false);
        }

        public static T ZipDeserializeFromFile<T>(string fileName, bool noZlibHeaderOrFooter)
        {
            // A missing file returns default(T) instead of throwing.
            if (!File.Exists(fileName))
                return default(T);

            return ZipDeserializeFromStream<T>(File.OpenRead(fileName), noZlibHeaderOrFooter);
        }

        public static T ZipDeserializeFromByteArray<T>(byte[] data)
        {
            // Expects zlib header and footer, as written by ZipSerializeToByteArray(value).
            return ZipDeserializeFromStream<T>(new MemoryStream(data), false);
        }

        public static T ZipDeserializeFromByteArray<T>(byte[] data, bool noZlibHeaderOrFooter)
        {
            return ZipDeserializeFromStream<T>(new MemoryStream(data), noZlibHeaderOrFooter);
        }

        [Obsolete("Dieser Aufruf von ZipDeserializeFromFile ist veraltet", true)]
        public static void ZipDeserializeFromFile<T>(string fileName, ref T value)
        {
            ZipDeserializeFromFile<T>(fileName, ref value, false);
        }

        [Obsolete("Dieser Aufruf von ZipDeserializeFromFile ist veraltet", true)]
        public static void ZipDeserializeFromFile<T>(string fileName, ref T value, bool noZlibHeaderOrFooter)
        {
            if (!File.Exists(fileName))
                return;

            value = ZipDeserializeFromStream<T>(File.OpenRead(fileName), noZlibHeaderOrFooter);
        }

        [Obsolete("Dieser Aufruf von ZipDeserializeFromStream ist veraltet", true)]
        public static void ZipDeserializeFromStream<T>(Stream stream, ref T value)
        {
            value = ZipDeserializeFromStream<T>(stream, false);
        }

        [Obsolete("Dieser Aufruf von ZipDeserializeFromStream ist veraltet", true)]
        public static void ZipDeserializeFromStream<T>(Stream stream, ref T value, bool noZlibHeaderOrFooter)
        {
            value = ZipDeserializeFromStream<T>(stream, noZlibHeaderOrFooter);
        }
        #endregion
    }
}
