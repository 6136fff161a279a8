using System;
using System.IO;
using System.Drawing;
using System.Net;

namespace MILATIA.Web
{
    /// <summary>
    /// class that allow to download pictures from Websites
    /// </summary>
    public class PictureDownloader : Downloader
    {
        #region Method
        /// <summary>
        /// download the specified 'url' and return a Image or null if invalid
        /// </summary>
        /// <param name="url">valid url (image)</param>
        /// <param name="proxy">if specifeid the proxy will be used to access the web sites</param>
        /// <returns></returns>
        public static Image LoadImage(string url, IWebProxy proxy)
        {
            try
            {
                // A null url throws here, and the catch below turns that into a null result.
                if (!url.Equals(""))
                {
                    // URLs containing ".svgz" anywhere are fetched through the converter service,
                    // with the original URL escaped into its query string.
                    if (url.IndexOf(".svgz") > -1)
                        url = "http://imageconverter.example/svgconverter/default.aspx?u=" + Uri.EscapeDataString(url);
                }

                Byte[] bytes = Downloader.Download(url, proxy);
                // Image.FromStream needs its stream to stay open for the image's lifetime, so the
                // MemoryStream is not disposed here.
                if (bytes != null)
                    return Image.FromStream(new MemoryStream(bytes));

                return null;
            }
            catch { return null; }
        }

        public static Image LoadImageSVG(string url, IWebProxy proxy)
        {
            try
            {
                if (!url.Equals(""))
                {
                    // ".svg" also matches ".svgz" URLs, so both go through the converter.
                    if (url.IndexOf(".svg") > -1)
                        url = "http://imageconverter.example/svgconverter/default.aspx?u=" + Uri.EscapeDataString(url);
                }

                Byte[] bytes = Downloader.Download(url, proxy);
                if (bytes != null)
                    return Image.FromStream(new MemoryStream(bytes));
                return null;
            }
            catch { return null; }
        }
        #endregion
    }
}
