using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace MILATIA.Tests.Updater
{
    /// <summary>
    /// Runs MILATIA.WinApp.Updater.exe as users start it: a mono process on a copy of its build folder.
    /// Exit codes arrive truncated to 8 bits.
    /// </summary>
    public class UpdaterProgramTests : IDisposable
    {
        private readonly string _exeDir = Path.Combine(Path.GetTempPath(), "milatia-updater-" + Guid.NewGuid().ToString("N"));
        private readonly string _appDir = Path.Combine(Path.GetTempPath(), "milatia-app-" + Guid.NewGuid().ToString("N"));

        public UpdaterProgramTests()
        {
            string build = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "005_MILATIA", "bin", "Debug", "net48"));
            foreach (string file in Directory.GetFiles(build, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(_exeDir, file.Substring(build.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Directory.CreateDirectory(_appDir);
            File.WriteAllText(Path.Combine(_appDir, "App.exe"), "");
        }

        public void Dispose()
        {
            Directory.Delete(_exeDir, true);
            Directory.Delete(_appDir, true);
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

        [Fact]
        public void WithoutAppOrVersionEndsWithGeneralErrorBeforeAnyWindow()
        {
            // No display: had a window been opened, the process would fail otherwise.
            Assert.Equal(-998005 & 0xFF, Run(false, "/version:1.0.0.0", "/path:" + _appDir, "/up:False"));
            Assert.Equal(-998005 & 0xFF, Run(false, "/app:App.exe", "/path:" + _appDir, "/up:False"));
        }

        [Fact]
        public void ConfigModeWithoutAppConfigEndsWithFindAppError()
        {
            Assert.Equal(-998007 & 0xFF, Run(true, "/app:App.exe", "/version:1.0.0.0", "/path:" + _appDir, "/nomessage"));
        }

        [Fact]
        public void ServiceNotAnsweringOpensTheWindowAndLogsNoService()
        {
            // A port that was free a moment ago: nothing answers there.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string config = Path.Combine(_exeDir, "MILATIA.WinApp.Updater.exe.config");
            File.WriteAllText(config, File.ReadAllText(config).Replace("http://127.0.0.1:8731/", "http://127.0.0.1:" + port + "/"));

            Assert.Equal(0, Run(true, "/app:App.exe", "/version:1.0.0.0", "/path:" + _appDir, "/guid:G1", "/up:False", "/nomessage", "/noquestion"));
            Assert.Equal("-991003", File.ReadAllText(Path.Combine(_appDir, "Update.txt")).Trim());
            // The window was built and shown: the grid was bound (2006) before the version check (1010).
            Assert.Contains("2006", File.ReadAllText(Path.Combine(_appDir, "UpdateFull.txt")));
        }
    }
}
