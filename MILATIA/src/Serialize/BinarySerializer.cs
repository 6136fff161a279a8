/*
 * Turns objects into BinaryFormatter bytes, optionally deflate-compressed at BEST_COMPRESSION with
 * a zlib header and footer, writing to byte arrays, files or streams, and reads them back through
 * the matching methods. The plain and Zip formats are not interchangeable: Zip data must be read
 * with a ZipDeserialize method and plain data with DeserializeFromByteArray or
 * DeserializeFromFile. Failures are reported in two ways: SerializeToByteArray returns null, while
 * the Zip and deserialize methods wrap the error in a SerializationException.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System.Runtime.Serialization.Formatters.Binary;

namespace MILATIA.Serialize
{
    [Serializable]
    public class BinarySerializer
    {
    #region SerializeToByteArray
        public static byte[] SerializeToByteArray(object serializeableData)
        {
            try
            {
                MemoryStream stream = new MemoryStream();
                BinaryFormatter format = new BinaryFormatter();
                format.Serialize(stream, serializeableData);
                byte[] result = stream.ToArray();
                stream.Close();
                return result;
            }
            catch
            {
                // Any failure, including a type not marked serializable, yields null instead of an
                // exception.
                return null;
            }
        }
    #endregion

    #region SerializeToFile
        public static void SerializeToFile(string filename, object serializeableData)
        {
            File.WriteAllBytes(filename, SerializeToByteArray(serializeableData));
        }
    #endregion

    #region ZipSerializeToStream
        public static void ZipSerializeToStream(Stream stream, object serializeableData)
        {
            try
            {
                // Deflater(level) writes the zlib header and adler32 footer, which matches the
                // default Inflater used in ZipDeserializeFromStream.
                DeflaterOutputStream zipStream = new DeflaterOutputStream(stream, new Deflater(Deflater.BEST_COMPRESSION));
                BinaryFormatter format = new BinaryFormatter();
                format.Serialize(zipStream, serializeableData);
                zipStream.Flush();
                // Finish writes the last compressed block and the footer before the stream is
                // closed.
                zipStream.Finish();
                zipStream.Close();
            }
            catch (Exception ex)
            {
                throw new SerializationException("Serialize failed!", ex);
            }
        }
    #endregion

    #region ZipSerializeToFile
        public static void ZipSerializeToFile(string filename, object serializeableData)
        {
            ZipSerializeToStream(File.Create(filename), serializeableData);
        }
    #endregion

    #region ZipSerializeToByteArr
        public static byte[] ZipSerializeToByteArr(object serializeableData)
        {
            MemoryStream ms = new MemoryStream();
            ZipSerializeToStream(ms, serializeableData);
            // MemoryStream.ToArray still returns the bytes after the stream has been closed, so
            // this works once the deflater stream is closed.
            return ms.ToArray();
        }
    #endregion

    #region DeserializeFromByteArray
        public static T DeserializeFromByteArray<T>(byte[] serializedData)
        {
            MemoryStream stream = new MemoryStream(serializedData);
            T result = default(T);
            try
            {
                BinaryFormatter format = new BinaryFormatter();
                // A T that does not match the stored type fails the cast inside the try and also
                // becomes a SerializationException.
                result = (T)format.Deserialize(stream);
                stream.Close();
            }
            catch (Exception ex)
            {
                throw new SerializationException("Serialize failed!", ex);
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            return result;
        }

        public static object DeserializeFromByteArray(byte[] serializedData)
        {
            MemoryStream stream = new MemoryStream(serializedData);
            object result = null;
            try
            {
                BinaryFormatter format = new BinaryFormatter();
                result = format.Deserialize(stream);
                stream.Close();
            }
            catch (Exception ex)
            {
                throw new SerializationException("Serialize failed!", ex);
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            return result;
        }
    #endregion

    #region DeserializeFromFile
        public static T DeserializeFromFile<T>(string filename)
        {
            // A missing file returns default(T) rather than throwing; read errors and a cast to
            // the wrong type are not caught here.
            if (File.Exists(filename))
                return (T)BinarySerializer.DeserializeFromByteArray(File.ReadAllBytes(filename));
            return default(T);
        }
    #endregion

    #region ZipDeserializeFromStream
        public static void ZipDeserializeFromStream<T>(Stream zipSerializedStream, ref T deserializedData)
        {
            InflaterInputStream inflater = null;
            try
            {
                BinaryFormatter format = new BinaryFormatter();
                inflater = new InflaterInputStream(zipSerializedStream, new Inflater());

                // deserializedData is assigned only on success; if deserialization throws, the
                // caller's value stays unchanged.
                deserializedData = (T)format.Deserialize(inflater);

                inflater.Close();
            }
            catch (Exception ex)
            {
                if (inflater != null)
                    inflater.Close();
                throw new SerializationException("Deserialize failed!", ex);
            }
        }
    #endregion

    #region ZipDeserializeFromFile
        public static void ZipDeserializeFromFile<T>(string zipSerializedFile, ref T deserializedData)
        {
            // A missing file leaves the ref argument as it was, so the caller's prior value serves
            // as the fallback.
            if (!File.Exists(zipSerializedFile))
                return;
            ZipDeserializeFromStream<T>(File.OpenRead(zipSerializedFile), ref deserializedData);
        }
    #endregion

    #region ZipDeserializeFromByteArr
        public static void ZipDeserializeFromByteArr<T>(Byte[] zipSerializedByteArray, ref T deserializedData)
        {
            ZipDeserializeFromStream<T>(new MemoryStream(zipSerializedByteArray), ref deserializedData);
        }
    #endregion

    #region StringToByteArray (only for support)
        /// <summary>
        /// StreamWriter's default encoding is UTF-8 without a byte order mark, and
        /// ByteArrayToString reads it back with StreamReader, which also defaults to UTF-8, so the
        /// pair round-trips text, e.g. "ä" becomes two bytes and back.
        /// </summary>
        public static byte[] StringToByteArray(string stringValue)
        {
            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(stringValue);
            writer.Flush();
            return stream.ToArray();
        }

        public static string ByteArrayToString(byte[] byteArray)
        {
            StreamReader reader = new StreamReader(new MemoryStream(byteArray));
            return reader.ReadToEnd();
        }
    #endregion
    }
}
