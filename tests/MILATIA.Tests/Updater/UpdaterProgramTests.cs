using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.CSharp;
using Microsoft.Win32;
using MILATIA.Net;
using MILATIA.Windows.Updater;
using Xunit;

namespace MILATIA.Tests.Updater
{
    /// <summary>
    /// Runs MILATIA.WinApp.Updater.exe as users start it: a mono process on a copy of its build folder,
    /// against stubs/UpdateServer on a free 127.0.0.1 port. Exit codes arrive truncated to 8 bits.
    /// </summary>
    public class UpdaterProgramTests : IDisposable
    {
        private readonly string _exeDir = Path.Combine(Path.GetTempPath(), "milatia-updater-" + Guid.NewGuid().ToString("N"));
        private readonly string _appDir = Path.Combine(Path.GetTempPath(), "milatia-app-" + Guid.NewGuid().ToString("N"));
        private readonly string _srvDir = Path.Combine(Path.GetTempPath(), "milatia-srv-" + Guid.NewGuid().ToString("N"));
        private static readonly string _repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", ".."));
        private static readonly string UpdaterGuid = ((GuidAttribute)Assembly.Load("MILATIA.WinApp.Updater").GetCustomAttributes(typeof(GuidAttribute), false)[0]).Value;
        private Process _server;
        private readonly StringBuilder _proxied = new StringBuilder();

        public UpdaterProgramTests()
        {
            string build = Path.Combine(_repo, "MILATIA.WinApp.Updater", "bin", "Debug", "net48");
            foreach (string file in Directory.GetFiles(build, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(_exeDir, file.Substring(build.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Directory.CreateDirectory(_appDir);
            Directory.CreateDirectory(_srvDir);
            File.WriteAllText(Path.Combine(_appDir, "App.exe"), "");
        }

        public void Dispose()
        {
            if (_server != null)
            {
                _server.Kill();
                _server.WaitForExit();
                _server.Dispose();
            }
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\Milatia Gmbh", false);
            Directory.Delete(_exeDir, true);
            Directory.Delete(_appDir, true);
            Directory.Delete(_srvDir, true);
        }

        private int Run(bool display, params string[] args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(_exeDir, "MILATIA.WinApp.Updater.exe") + "\" " + string.Join(" ", args));
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (!display)
                psi.EnvironmentVariables.Remove("DISPLAY");
            using (Process p = Process.Start(psi))
            {
                if (!p.WaitForExit(90000))
                {
                    p.Kill();
                    throw new TimeoutException("the updater did not end");
                }
                return p.ExitCode;
            }
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Points the copied updater's exe.config at the given port (and host).
        /// </summary>
        private void UseServicePort(int port, string host = "127.0.0.1")
        {
            string config = Path.Combine(_exeDir, "MILATIA.WinApp.Updater.exe.config");
            File.WriteAllText(config, File.ReadAllText(config).Replace("http://127.0.0.1:8731/", "http://" + host + ":" + port + "/"));
        }

        /// <summary>
        /// Starts stubs/UpdateServer on _srvDir and points the updater at it, under the given host name.
        /// </summary>
        private int StartServer(string host = "127.0.0.1")
        {
            int port = FreePort();
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(_repo, "stubs", "UpdateServer", "bin", "Debug", "net48", "UpdateServer.exe") + "\" " + port + " \"" + _srvDir + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            _server = Process.Start(psi);
            _server.StandardOutput.ReadLine();
            UseServicePort(port, host);
            return port;
        }

        /// <summary>
        /// A small HTTP proxy on a free 127.0.0.1 port: records each request in _proxied and forwards it,
        /// one request a connection, to the stand-in server on serverPort.
        /// </summary>
        private int StartRecordingProxy(int serverPort)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (TcpClient server = new TcpClient("127.0.0.1", serverPort))
                    {
                        NetworkStream stream = client.GetStream();
                        StringBuilder head = new StringBuilder();
                        while (!head.ToString().EndsWith("\r\n\r\n"))
                            head.Append((char)stream.ReadByte());
                        Match length = Regex.Match(head.ToString(), @"Content-Length: (\d+)", RegexOptions.IgnoreCase);
                        byte[] body = new byte[length.Success ? int.Parse(length.Groups[1].Value) : 0];
                        for (int read = 0; read < body.Length; )
                            read += stream.Read(body, read, body.Length - read);
                        lock (_proxied)
                            _proxied.Append(head).Append(Encoding.UTF8.GetString(body));
                        string forward = Regex.Replace(head.ToString(), @"^(\S+) http://[^/]+", "$1 ");
                        forward = Regex.Replace(forward, @"\r\n(Host|Connection|Proxy-Connection):[^\r]*", "", RegexOptions.IgnoreCase);
                        byte[] request = Encoding.ASCII.GetBytes(forward.Replace("\r\n\r\n", "\r\nHost: 127.0.0.1:" + serverPort + "\r\nConnection: close\r\n\r\n"));
                        server.GetStream().Write(request, 0, request.Length);
                        server.GetStream().Write(body, 0, body.Length);
                        server.GetStream().CopyTo(stream);
                    }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        /// <summary>
        /// Puts a version's files on the server: relative path (with '/') and content pairs.
        /// </summary>
        private void Serve(string guid, string version, params string[] files)
        {
            for (int i = 0; i < files.Length; i += 2)
            {
                string path = Path.Combine(_srvDir, guid, version, files[i]);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, files[i + 1]);
            }
        }

        /// <summary>
        /// Writes App.exe and the libraries it calls into the app folder: started with "check &lt;guid&gt; &lt;version&gt;" it is a calling
        /// program that runs Highlander.Check on its own folder and writes the events to events.txt; started
        /// otherwise it writes its arguments to restarted.txt.
        /// </summary>
        private void BuildApp()
        {
            string source = @"
using System; using System.IO; using System.Threading; using MILATIA.Windows.Updater;
class App {
    static string Dir = AppDomain.CurrentDomain.BaseDirectory;
    static void Main(string[] a) {
        if (a.Length == 3 && a[0] == ""check"") Check(a); else File.WriteAllText(Path.Combine(Dir, ""restarted.txt""), string.Join("" "", a));
    }
    static void Log(string s) { lock (Dir) File.AppendAllText(Path.Combine(Dir, ""events.txt""), s + ""\n""); }
    static void Check(string[] a) {
        ManualResetEvent exited = new ManualResetEvent(false);
        Highlander h = new Highlander();
        h.UpdaterStarted += () => Log(""started"");
        h.ErrorRaised += e => Log(""error "" + e.UpdaterStatus);
        h.UpdaterExited += s => { Log(""exited "" + s); exited.Set(); };
        Log(""check "" + h.Check(new ProgramInfo(a[1], a[2], ""App.exe"", Dir, true, true)));
        exited.WaitOne(60000);
    }
}";
            string[] libraries = { typeof(Highlander).Assembly.Location, typeof(Proxy).Assembly.Location };
            foreach (string dll in libraries)
                File.Copy(dll, Path.Combine(_appDir, Path.GetFileName(dll)));
            CompilerParameters options = new CompilerParameters(libraries, Path.Combine(_appDir, "App.exe"));
            options.GenerateExecutable = true;
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            Assert.Empty(results.Errors);
        }

        private string Read(string file)
        {
            return File.ReadAllText(Path.Combine(_appDir, file)).Trim();
        }

        private string WaitForRead(string file)
        {
            for (int i = 0; i < 100 && !File.Exists(Path.Combine(_appDir, file)); i++)
                Thread.Sleep(100);
            Thread.Sleep(200);
            return Read(file);
        }

        /// <summary>
        /// Sets the registry values through which the library finds the updater, as its setup does.
        /// </summary>
        private void RegisterUpdater()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(UpdaterConstant.RegistryPathUpdater))
            {
                key.SetValue(UpdaterConstant.RegistryEntryUpdaterPath, _exeDir + Path.DirectorySeparatorChar);
                key.SetValue(UpdaterConstant.RegistryEntryUpdaterApplication, Path.Combine(_exeDir, "MILATIA.WinApp.Updater.exe"));
            }
        }

        private class Host : Highlander
        {
            public bool Write(string fileName, ProgramInfo programInfo)
            {
                return WriteProxySettings(fileName, programInfo);
            }
        }

        [Fact]
        public void WithoutAppOrVersionEndsWithGeneralErrorBeforeAnyWindow()
        {
            // No display: had a window been opened, the process would fail otherwise.
            Assert.Equal((int)EUpdaterStatus.ErrorGeneral & 0xFF, Run(false, "/version:1.0.0.0", "/path:" + _appDir, "/up:False"));
            Assert.Equal((int)EUpdaterStatus.ErrorGeneral & 0xFF, Run(false, "/app:App.exe", "/path:" + _appDir, "/up:False"));
        }

        [Fact]
        public void ConfigModeWithoutAppConfigEndsWithFindAppError()
        {
            Assert.Equal((int)EUpdaterStatus.ErrorFindAppInConfigFile & 0xFF, Run(true, "/app:App.exe", "/version:1.0.0.0", "/path:" + _appDir, "/nomessage"));
        }

        [Fact]
        public void ServiceNotAnsweringOpensTheWindowAndLogsNoService()
        {
            // A port that was free a moment ago: nothing answers there.
            UseServicePort(FreePort());

            Assert.Equal(0, Run(true, "/app:App.exe", "/version:1.0.0.0", "/path:" + _appDir, "/guid:G1", "/up:False", "/nomessage", "/noquestion"));
            Assert.Equal("-991003", Read("Update.txt"));
            // The window was built and shown: the grid was bound (2006) before the version check (1010).
            Assert.Contains("2006", Read("UpdateFull.txt"));
        }

        [Fact]
        public void SwitchModeUpdatesBacksUpUnpacksAndRestartsTheApp()
        {
            StartServer();
            BuildApp();
            File.WriteAllText(Path.Combine(_appDir, "a.txt"), "old");
            Directory.CreateDirectory(Path.Combine(_appDir, "sub"));
            File.WriteAllText(Path.Combine(_appDir, "sub", "b.txt"), "old b");
            Serve("G1", "1.5.0.0", "a.txt", "1.5");
            Serve("G1", "2.0.0.0", "a.txt", "new", "sub/b.txt", "new b");
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(Path.Combine(_srvDir, "G1", "2.0.0.0", "pkg.zip"))))
            {
                zip.PutNextEntry(new ZipEntry("lib/"));
                zip.PutNextEntry(new ZipEntry("lib/c.txt"));
                zip.Write(new byte[] { 0x7A }, 0, 1);
            }

            Assert.Equal(1, Run(true, "/app:App.exe", "/version:1.0.0.0", "/path:" + _appDir, "/guid:G1", "/up:False", "\"/params:after update\"", "/nomessage", "/noquestion"));
            Assert.Equal("after update", WaitForRead("restarted.txt"));
            Assert.Equal("new", Read("a.txt"));
            Assert.Equal("new b", Read("sub/b.txt"));
            Assert.Equal("z", Read("lib/c.txt"));
            Assert.False(File.Exists(Path.Combine(_appDir, "pkg.zip")));
            Assert.Equal("old", Read("_Backup/a.txt"));
            Assert.Equal("old b", Read("_Backup/sub/b.txt"));
            // The last code is 0, which leaves Update.txt empty; the full log holds the steps in order.
            Assert.Equal("", Read("Update.txt"));
            Assert.EndsWith("1021\n2005\n2010\n2015\n2006\n20100\n2020\n2040\n3010\n3005\n3020\n5010", Read("UpdateFull.txt").Replace("\r", ""));
        }

        [Fact]
        public void ConfigModeUpdatesTheAppNamedInAppConfigThroughItsProxy()
        {
            // Only the proxy knows the service's host name.
            int proxyPort = StartRecordingProxy(StartServer("milatia-update.test"));
            RegisterUpdater();
            BuildApp();
            File.WriteAllText(Path.Combine(_appDir, "a.txt"), "old");
            Serve("G1", "2.0.0.0", "a.txt", "new");
            string appConfig = Path.Combine(_exeDir, "XML", "AppConfig.xml");
            File.WriteAllText(appConfig, "<AppConfig><Applications><item ApplicationName=\"App.exe\" ApplicationPath=\"" + _appDir + "\" GUID=\"G1\" /></Applications></AppConfig>");
            // The calling program writes language and proxy (credentials encrypted).
            Proxy proxy = new Proxy();
            proxy.UseProxy = true;
            proxy.ProxyMode = EProxyMode.Custom;
            proxy.ProxyAdress = "http://127.0.0.1:" + proxyPort;
            proxy.ProxyAuthMode = EProxyAuthMode.Custom;
            proxy.ProxyUserName = "user";
            proxy.ProxyUserPassword = "secret";
            proxy.ProxyDomain = "domain";
            ProgramInfo info = new ProgramInfo("G1", "1.0.0.0", "App.exe", _appDir);
            info.Proxy = proxy;
            Assert.True(new Host().Write(appConfig, info));
            Assert.DoesNotContain("secret", File.ReadAllText(appConfig));

            Assert.Equal(1, Run(true, "/app:App.exe", "/version:1.0.0.0", "/nomessage", "/noquestion"));
            Assert.Equal("new", Read("a.txt"));
            Assert.Equal("", WaitForRead("restarted.txt"));
            // The updater's own update check and the app's update both went through the proxy.
            Assert.Contains("<Guid>" + UpdaterGuid + "</Guid>", _proxied.ToString());
            Assert.Contains("GetFilesForUpdate", _proxied.ToString());
        }

        [Fact]
        public void FileWhoseBytesNeverMatchItsMD5IsFetchedTwiceMoreThenTheUpdateStops()
        {
            StartServer();
            File.WriteAllText(Path.Combine(_appDir, "a.txt"), "old");
            Serve("G1", "2.0.0.0", "a.txt", "new");
            // /proc/uptime changes every 10 ms: the bytes served never match the MD5 sent with the file list.
            Process.Start("ln", "-s /proc/uptime \"" + Path.Combine(_srvDir, "G1", "2.0.0.0", "uptime.txt") + "\"").WaitForExit();

            Assert.Equal(1, Run(true, "/app:App.exe", "/version:1.0.0.0", "/path:" + _appDir, "/guid:G1", "/up:False", "/nomessage", "/noquestion"));
            Assert.EndsWith("2020\n2040\n-992003\n2006\n2006\n2050\n2020\n2040\n-992003\n2006\n2006\n2050\n2020\n2040\n-992003", Read("UpdateFull.txt").Replace("\r", ""));
            Assert.Equal("-992003", Read("Update.txt"));
            // The run stopped there, without a crash; nothing was backed up or copied.
            Assert.False(File.Exists(Path.Combine(_exeDir, "UnhandledExceptionLog.txt")));
            Assert.Equal("old", Read("a.txt"));
            Assert.False(Directory.Exists(Path.Combine(_appDir, "_Backup")));
        }

        [Fact]
        public void FileInASubfolderIsCheckedAgainstItsMD5Too()
        {
            StartServer();
            File.WriteAllText(Path.Combine(_appDir, "a.txt"), "old");
            Serve("G1", "2.0.0.0", "a.txt", "new");
            Directory.CreateDirectory(Path.Combine(_srvDir, "G1", "2.0.0.0", "sub"));
            Process.Start("ln", "-s /proc/uptime \"" + Path.Combine(_srvDir, "G1", "2.0.0.0", "sub", "uptime.txt") + "\"").WaitForExit();

            Assert.Equal(1, Run(true, "/app:App.exe", "/version:1.0.0.0", "/path:" + _appDir, "/guid:G1", "/up:False", "/nomessage", "/noquestion"));
            Assert.Equal("-992003", Read("Update.txt"));
            Assert.False(File.Exists(Path.Combine(_exeDir, "UnhandledExceptionLog.txt")));
            Assert.Equal("old", Read("a.txt"));
        }

        [Fact]
        public void UpdateUpdaterKeepsTheUpdateFolderWhenACopyTwoFoldersDownFails()
        {
            RegisterUpdater();
            Directory.CreateDirectory(Path.Combine(_exeDir, "_Update", "a", "b"));
            File.WriteAllText(Path.Combine(_exeDir, "_Update", "a", "b", "x.txt"), "new");
            // the target is a folder holding a folder of the file's name, so the copy fails
            Directory.CreateDirectory(Path.Combine(_exeDir, "a", "b", "x.txt", "x.txt"));

            Assert.Equal(EUpdaterStatus.ErrorCopyMilatiaUpdaterUpdate, new Highlander().UpdateUpdater());
            Assert.True(File.Exists(Path.Combine(_exeDir, "_Update", "a", "b", "x.txt")));
        }

        [Fact]
        public void SelfUpdateFillsUpdateFolderAndUpdateUpdaterCopiesIt()
        {
            StartServer();
            RegisterUpdater();
            AssemblyName updater = Assembly.Load("MILATIA.WinApp.Updater").GetName();
            Serve(UpdaterGuid, new Version(updater.Version.Major + 1, 0, 0, 0).ToString(), "selfupdate.txt", "next updater", "XML/x.xml", "<x/>");

            // The app itself has nothing newer: the updater updates itself, then ends with 1023.
            Assert.Equal(0, Run(true, "/app:App.exe", "/version:1.0.0.0", "/path:" + _appDir, "/guid:G1", "/up:False", "/nomessage", "/noquestion"));
            Assert.EndsWith("1023\n5010", Read("UpdateFull.txt").Replace("\r", ""));
            Assert.Equal("next updater", File.ReadAllText(Path.Combine(_exeDir, "_Update", "selfupdate.txt")));
            Assert.False(File.Exists(Path.Combine(_exeDir, "selfupdate.txt")));
            // The clock thread of the first job stopped before the window closed.
            Assert.False(File.Exists(Path.Combine(_exeDir, "UnhandledExceptionLog.txt")));

            Highlander host = new Highlander();
            Assert.True(host.IsUpdaterUpdate());
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = _exeDir;
            try
            {
                Assert.Equal(EUpdaterStatus.OK, host.ExecuteUpdateUpdater());
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
            Assert.Equal("next updater", File.ReadAllText(Path.Combine(_exeDir, "selfupdate.txt")));
            Assert.Equal("<x/>", File.ReadAllText(Path.Combine(_exeDir, "XML", "x.xml")));
            Assert.False(Directory.Exists(Path.Combine(_exeDir, "_Update")));
            Assert.False(host.IsUpdaterUpdate());
        }

        [Fact]
        public void HighlanderCheckStartsTheUpdaterAndReportsItsExit()
        {
            StartServer();
            RegisterUpdater();
            BuildApp();
            Serve("G1", "1.0.0.0", "a.txt", "same");

            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(_appDir, "App.exe") + "\" check G1 1.0.0.0");
            psi.UseShellExecute = false;
            using (Process app = Process.Start(psi))
                Assert.True(app.WaitForExit(90000));
            Assert.EndsWith("1023\n5010", Read("UpdateFull.txt").Replace("\r", ""));
            string[] events = Read("events.txt").Split('\n');
            Assert.Contains("check OK", events);
            Assert.Contains("started", events);
            Assert.Equal("exited OK", events[events.Length - 1]);
        }
    }
}
