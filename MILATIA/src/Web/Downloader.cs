using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

namespace MILATIA.Web
{
    /// <summary>
    /// class that allow to download stuff from Websites
    /// supports the download of byte[]
    /// </summary>
    public class Downloader
    {
        #region Methods
        /// <summary>
        /// download the specified 'url' and return bytes or null if invalid
        /// </summary>
        /// <param name="url">valid url (image)</param>
        /// <param name="proxy">if specifeid the proxy will be used to access the web sites</param>
        /// <returns></returns>
        public static Byte[] Download(String url, IWebProxy proxy)
        {
            // A null url throws here, outside the try, so it is not caught. Empty or
            // whitespace-only input returns null without a request.
            url = url.Trim();
            if (url.Length == 0)
                return null;
            BinaryReader reader = null;
            try
            {
                WebRequest request = WebRequest.Create(url);
                Byte[] data = null;
                // Asks caches and proxies on the way for a fresh copy instead of a stored one.
                request.Headers.Add("Cache-control", "no-cache");
                request.Headers.Add("Pragma", "no-cache");
                if (proxy != null)
                    request.Proxy = proxy;
                WebResponse response = request.GetResponse();
                reader = new BinaryReader(response.GetResponseStream());
                // ContentLength is -1 when the server sends none; the body is then read byte by
                // byte until end of stream.
                if (response.ContentLength >= 0)
                {
                    // ReadBytes returns fewer bytes if the stream ends before the announced
                    // length.
                    data = reader.ReadBytes((int)response.ContentLength);
                }
                else
                {
                    List<byte> buffer = new List<byte>();
                    try
                    {
                        while (true)
                            buffer.Add(reader.ReadByte());
                    }
                    catch (EndOfStreamException)
                    { data = buffer.ToArray(); }
                }
                reader.Close();

                return data;
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; the caller only sees null.
                Base.Helper.LogHelper.Add(String.Format("Downloader->Download: {0}", ex.Message));
                if (reader != null)
                    reader.Close();
            }
            return null;
        }
        #endregion
    }
}
