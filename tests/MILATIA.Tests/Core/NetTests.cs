using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MILATIA.DITS;
using MILATIA.Net;
using MILATIA.Net.RSS;
using MILATIA.Net.Transfer;
using MILATIA.Web;
using Xunit;

namespace MILATIA.Tests.Core
{
    // A small HTTP server on 127.0.0.1: serves Files by path, answers POST with the body it got, 404 otherwise.
    internal sealed class LocalHttpServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly string Url;

        public LocalHttpServer()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            _listener.Prefixes.Add(Url);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                byte[] body;
                if (context.Request.HttpMethod == "POST")
                    body = Encoding.ASCII.GetBytes("got:" + new StreamReader(context.Request.InputStream).ReadToEnd());
                else if (!Files.TryGetValue(context.Request.Url.AbsolutePath, out body))
                    context.Response.StatusCode = 404;
                if (body != null && !context.Request.Url.Query.Contains("chunked"))
                    context.Response.ContentLength64 = body.Length;
                if (body != null)
                    context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }

    public class NetTests : IDisposable
    {
        private readonly LocalHttpServer _server = new LocalHttpServer();
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "milatia-net-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            _server.Dispose();
            Directory.Delete(_dir, true);
        }

        private static byte[] Bytes(int length)
        {
            byte[] data = new byte[length];
            new Random(length).NextBytes(data);
            return data;
        }

        [Fact]
        public void DITSJobDownloadsSeveralFilesAndCompletes()
        {
            _server.Files["/a.bin"] = Bytes(120000);
            _server.Files["/b.txt"] = Encoding.ASCII.GetBytes("klein");
            DITSManager manager = new DITSManager();
            DITSJob job = manager.CreateJob("update", true);
            job.AddFile(Path.Combine(_dir, "a.bin"), _server.Url + "a.bin");
            job.AddFile(Path.Combine(_dir, "b.txt"), _server.Url + "b.txt");
            File.WriteAllText(Path.Combine(_dir, "b.txt"), "alt");
            File.SetAttributes(Path.Combine(_dir, "b.txt"), FileAttributes.ReadOnly);
            ManualResetEvent done = new ManualResetEvent(false);
            DITSJob completed = null;
            manager.JobCompleted += j => { completed = j; done.Set(); };
            manager.JobError += (j, e) => done.Set();

            Assert.Equal(-1, job.BytesTransferred);
            job.Start();
            Assert.True(done.WaitOne(10000));
            Assert.Same(job, completed);
            Assert.Equal(EDITSStatus.Completed, job.Status);
            Assert.Equal(2, job.FilesTransferred);
            Assert.Equal(120005, job.BytesTotal);
            Assert.Equal(job.BytesTotal, job.BytesTransferred);
            Assert.Equal(_server.Files["/a.bin"], File.ReadAllBytes(Path.Combine(_dir, "a.bin")));
            Assert.Equal("klein", File.ReadAllText(Path.Combine(_dir, "b.txt")));
            Assert.Same(job, manager.Jobs["update"]);
        }

        [Fact]
        public void DITSJobReportsAMissingFile()
        {
            _server.Files["/a.bin"] = Bytes(10);
            DITSManager manager = new DITSManager();
            DITSJob job = manager.CreateJob("update", true);
            job.AddFile(Path.Combine(_dir, "a.bin"), _server.Url + "a.bin");
            job.AddFile(Path.Combine(_dir, "x.bin"), _server.Url + "x.bin");
            ManualResetEvent done = new ManualResetEvent(false);
            Exception error = null;
            manager.JobError += (j, e) => { error = e; done.Set(); };
            manager.JobCompleted += j => done.Set();

            job.Start();
            Assert.True(done.WaitOne(10000));
            Assert.Equal("Error processing job 'update'", error.Message);
            Assert.Equal("Error connecting file '" + _server.Url + "x.bin'", error.InnerException.Message);
            Assert.IsType<WebException>(error.InnerException.InnerException);
            Assert.Equal(EDITSStatus.Error, job.Status);
            Assert.False(File.Exists(Path.Combine(_dir, "a.bin")));
        }

        [Fact]
        public void HttpPostTransferPostsTheData()
        {
            HttpPostTransfer transfer = new HttpPostTransfer();
            transfer.Credentials.Url = _server.Url + "post";
            transfer.Credentials.Proxy = new Proxy();
            Assert.Equal("got:Data=a%2bb%2526c", transfer.SendRequest("a b&c"));
            Assert.Equal("got:x=1&y=2", transfer.SendRequest2("x=1&y=2"));
            Assert.Equal("0", transfer.SendRequest(""));

            transfer.Credentials.Proxy = null;
            Assert.Equal("got:x=1", transfer.SendRequest2("x=1"));
            Assert.Equal("got:Data=x", transfer.SendRequest("x"));
        }

        private const string Feed = "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>News</title><link>http://example.invalid/</link>"
            + "<description>D</description><ttl>60</ttl><image><url>i.png</url><height>31</height></image>"
            + "<item><title>One</title><category domain=\"dom\">Cat</category><guid isPermaLink=\"true\">g1</guid>"
            + "<enclosure url=\"e.mp3\" length=\"12\" type=\"audio/mpeg\"/></item><item><title>Two</title></item></channel></rss>";

        [Fact]
        public void RSSReadReadsAFeedFileAndAFeedFromTheServer()
        {
            string file = Path.Combine(_dir, "feed.xml");
            File.WriteAllText(file, Feed);
            RSS rss = new RSS();
            RSSChannel channel = rss.RSSRead(file);
            Assert.Equal("News", channel.Title);
            Assert.Equal(60, channel.TTL);
            Assert.Equal(31, channel.Image.Hight);
            Assert.Equal(2, channel.Item.Count);
            RSSItem one = channel.Item[0];
            Assert.Equal("Cat", one.Category.Category);
            Assert.Equal("dom", one.Category.Domain);
            Assert.True(one.Guid.IsPermaLink);
            Assert.Equal(12, one.Enclosure.Length);
            Assert.Null(channel.Item[1].Category);

            _server.Files["/feed.xml"] = Encoding.UTF8.GetBytes(Feed);
            Assert.Equal("Two", new RSS().RSSRead(_server.Url + "feed.xml").Item[1].Title);

            // a bad ttl fails the whole read; a reused reader keeps nothing of the feed read before
            File.WriteAllText(file, Feed.Replace("<ttl>60</ttl>", "<ttl>x</ttl>"));
            Assert.Null(new RSS().RSSRead(file));
            File.WriteAllText(file, "<feed/>");
            Assert.Null(rss.RSSRead(file));
            rss.RSSRead(_server.Url + "feed.xml");
            File.WriteAllText(file, "<rss version=\"2.0\"/>");
            Assert.Null(rss.RSSRead(file));
        }

        [Fact]
        public void DownloaderAndPictureDownloaderFetchFromTheServer()
        {
            _server.Files["/data.bin"] = Bytes(3000);
            using (MemoryStream png = new MemoryStream())
            using (Bitmap bitmap = new Bitmap(7, 5))
            {
                bitmap.Save(png, ImageFormat.Png);
                _server.Files["/bild.png"] = png.ToArray();
            }
            Assert.Equal(_server.Files["/data.bin"], Downloader.Download(" " + _server.Url + "data.bin ", null));
            Assert.Equal(_server.Files["/data.bin"], Downloader.Download(_server.Url + "data.bin?chunked", new Proxy().GetWebProxy(_server.Url)));
            Assert.Null(Downloader.Download(_server.Url + "none", null));
            Assert.Null(Downloader.Download("", null));

            using (Image image = PictureDownloader.LoadImage(_server.Url + "bild.png", null))
                Assert.Equal(new Size(7, 5), image.Size);
            Assert.Null(PictureDownloader.LoadImage(_server.Url + "data.bin", null));
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void ProxySettingsDialogShowsAProxyAndHandsBackTheEntries()
        {
            using (ProxySettingsDialog dialog = new ProxySettingsDialog())
            {
                dialog.Texte = new Dictionary<EProxySettingsBez, string> { { EProxySettingsBez.Form, "Proxy-Einstellungen" } };
                dialog.ProxySettings = new Proxy { UseProxy = true, ProxyMode = EProxyMode.Custom, ProxyAdress = "http://127.0.0.1:3128",
                    ProxyAuthMode = EProxyAuthMode.Custom, ProxyUserName = "user", ProxyUserPassword = "pw", ProxyDomain = "dom" };
                dialog.Show();
                Application.DoEvents();
                Assert.Equal("Proxy-Einstellungen", dialog.Text);
                Assert.Equal("http://127.0.0.1:3128", Find<TextBox>(dialog, "Txt_Server").Text);
                Assert.Equal("user", Find<TextBox>(dialog, "Txt_Username").Text);
                Assert.True(Find<GroupBox>(dialog, "GB_Auth_Custom").Enabled);

                Find<RadioButton>(dialog, "RB_Auth_Windows").Checked = true;
                Find<RadioButton>(dialog, "RB_Server_IE").Checked = true;
                Assert.Equal("", Find<TextBox>(dialog, "Txt_Username").Text);
                Assert.False(Find<GroupBox>(dialog, "GB_Server_Custom").Enabled);
                Assert.Equal(EProxyAuthMode.Windows, dialog.ProxySettings.ProxyAuthMode);
                Assert.Equal(EProxyMode.IE, dialog.ProxySettings.ProxyMode);

                Find<RadioButton>(dialog, "RB_Server_Custom").Checked = true;
                Find<RadioButton>(dialog, "RB_Auth_Custom").Checked = true;
                Find<TextBox>(dialog, "Txt_Server").Text = " http://127.0.0.1:8080 ";
                Find<TextBox>(dialog, "Txt_Username").Text = "neu";
                Find<TextBox>(dialog, "Txt_Password").Text = "geheim";
                Find<Button>(dialog, "But_Save").PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Proxy entered = dialog.ProxySettings;
                Assert.True(entered.UseProxy);
                Assert.Equal("http://127.0.0.1:8080", entered.ProxyAdress);
                Assert.Equal("neu", entered.ProxyUserName);
                Assert.Equal("geheim", entered.ProxyUserPassword);
                Assert.Equal("", entered.ProxyDomain);
            }
        }
    }
}
