// Stand-in for the vendor's update web service and its file server, which can't be had here.
// It answers the SOAP 1.1 calls CheckForUpdate and GetFilesForUpdate (document/literal wrapped,
// namespace http://tempuri.org/) from a folder laid out as <folder>\<application GUID>\<version>\<files>
// (subfolders allowed), and serves those files by GET with a Content-Length (404 if missing).
// Start: mono UpdateServer.exe <port> <folder>; it listens on http://127.0.0.1:<port>/ only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace MILATIA.Stubs.UpdateServer
{
    static class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Tns = "http://tempuri.org/";
        static string _Root;

        static int Main(string[] args)
        {
            if (args.Length != 2 || !Directory.Exists(args[1]))
            {
                Console.Error.WriteLine("usage: mono UpdateServer.exe <port> <folder>");
                return 2;
            }
            _Root = Path.GetFullPath(args[1]);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("UpdateServer: http://127.0.0.1:" + args[0] + "/ serving " + _Root);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        static void Handle(HttpListenerContext ctx)
        {
            try
            {
                Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath);
                if (ctx.Request.HttpMethod == "POST")
                    HandleSoap(ctx);
                else if (ctx.Request.HttpMethod == "GET")
                    HandleGet(ctx);
                else
                    ctx.Response.StatusCode = 405;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                try { WriteXml(ctx, 500, Fault("soap:Server", ex.Message)); } catch { }
            }
            finally
            {
                try { ctx.Response.Close(); } catch { }
            }
        }

        #region File server
        static void HandleGet(HttpListenerContext ctx)
        {
            string[] parts = ctx.Request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            string path = Path.Combine(new[] { _Root }.Concat(parts.Select(Uri.UnescapeDataString)).ToArray());
            if (parts.Length == 0 || !File.Exists(path))
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            byte[] data = File.ReadAllBytes(path);
            ctx.Response.SendChunked = false;
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
        }
        #endregion

        #region SOAP service
        static void HandleSoap(HttpListenerContext ctx)
        {
            XDocument doc;
            using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                doc = XDocument.Parse(reader.ReadToEnd());
            XElement body = doc.Root.Elements().FirstOrDefault(e => e.Name.LocalName == "Body");
            XElement call = body == null ? null : body.Elements().FirstOrDefault();
            string op = call == null ? "" : call.Name.LocalName;
            XElement request = call == null ? null : Child(call, "request");
            string guid = Text(request, "Guid");
            string version = Text(request, "Version");
            Console.WriteLine("  " + op + " Guid=" + guid + " Version=" + version);

            string newest = NewestVersion(guid);
            if (op == "CheckForUpdate")
            {
                Version mine;
                string result = newest != null && (!Version.TryParse(version.Trim(), out mine) || new Version(newest) > mine) ? newest : "";
                WriteXml(ctx, 200, new XElement(Tns + "CheckForUpdateResponse",
                    new XElement(Tns + "CheckForUpdateResult", result)));
            }
            else if (op == "GetFilesForUpdate")
            {
                XElement files = new XElement(Tns + "Files");
                if (newest != null)
                {
                    string dir = Path.Combine(_Root, guid, newest);
                    Dictionary<string, string> held = ClientFiles(request);
                    string baseUrl = ctx.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
                    foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                    {
                        string rel = file.Substring(dir.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '\\');
                        string md5 = Md5(file);
                        string heldMd5;
                        if (held.TryGetValue(rel, out heldMd5) && string.Equals(heldMd5, md5, StringComparison.OrdinalIgnoreCase))
                            continue;
                        string url = baseUrl + string.Join("/", new[] { guid, newest }.Concat(rel.Split('\\')).Select(Uri.EscapeDataString));
                        files.Add(new XElement(Tns + "ManagedFile",
                            new XElement(Tns + "Name", Path.GetFileName(file)),
                            new XElement(Tns + "FullName", rel),
                            new XElement(Tns + "MD5", md5),
                            new XElement(Tns + "Url", url),
                            new XElement(Tns + "Size", new FileInfo(file).Length)));
                    }
                }
                WriteXml(ctx, 200, new XElement(Tns + "GetFilesForUpdateResponse",
                    new XElement(Tns + "GetFilesForUpdateResult",
                        new XElement(Tns + "Version", newest ?? ""), files)));
            }
            else
                WriteXml(ctx, 500, Fault("soap:Client", "Unknown operation '" + op + "'"));
        }

        /// <summary>
        /// The newest version folder under the GUID's folder (compared as System.Version), or null.
        /// </summary>
        static string NewestVersion(string guid)
        {
            string dir = Path.Combine(_Root, guid);
            if (guid == "" || guid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !Directory.Exists(dir))
                return null;
            Version v;
            return Directory.GetDirectories(dir).Select(Path.GetFileName)
                .Where(n => Version.TryParse(n, out v))
                .OrderByDescending(n => new Version(n)).FirstOrDefault();
        }

        /// <summary>
        /// The request's files as path relative to the app folder (backslash-separated) → MD5. On Linux the
        /// client sends absolute FullNames: those are cut behind the folder all of them share, which is the
        /// app folder, since the app file itself lies there.
        /// </summary>
        static Dictionary<string, string> ClientFiles(XElement request)
        {
            XElement list = Child(request, "Files");
            var files = (list == null ? Enumerable.Empty<XElement>() : list.Elements().Where(e => e.Name.LocalName == "ManagedFile"))
                .Select(e => new { Path = Text(e, "FullName").Replace('/', '\\'), Md5 = Text(e, "MD5").Trim() })
                .Where(f => f.Path != "").ToList();
            string[] rooted = files.Select(f => f.Path).Where(p => p.StartsWith("\\") || (p.Length > 1 && p[1] == ':')).ToArray();
            string prefix = rooted.Length == 0 ? null : rooted.Select(p => p.Substring(0, p.LastIndexOf('\\') + 1)).Aggregate(CommonDir);
            Dictionary<string, string> held = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var f in files)
                held[prefix != null && f.Path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? f.Path.Substring(prefix.Length) : f.Path] = f.Md5;
            return held;
        }

        static string CommonDir(string a, string b)
        {
            int i = 0;
            while (i < a.Length && i < b.Length && char.ToUpperInvariant(a[i]) == char.ToUpperInvariant(b[i]))
                i++;
            return a.Substring(0, a.LastIndexOf('\\', Math.Max(i - 1, 0)) + 1);
        }
        #endregion

        #region Helpers
        static XElement Child(XElement parent, string localName)
        {
            return parent == null ? null : parent.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
        }

        static string Text(XElement parent, string localName)
        {
            XElement e = Child(parent, localName);
            return e == null ? "" : e.Value;
        }

        static string Md5(string file)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(file))).Replace("-", "");
        }

        static XElement Fault(string code, string text)
        {
            return new XElement(Soap + "Fault", new XElement("faultcode", code), new XElement("faultstring", text));
        }

        static void WriteXml(HttpListenerContext ctx, int status, XElement content)
        {
            XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                    new XElement(Soap + "Body", content)));
            byte[] data = new UTF8Encoding(false).GetBytes(doc.Declaration + doc.ToString(SaveOptions.DisableFormatting));
            ctx.Response.StatusCode = status;
            ctx.Response.SendChunked = false;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
        }
        #endregion
    }
}
