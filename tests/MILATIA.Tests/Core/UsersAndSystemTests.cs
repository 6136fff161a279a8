using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using Assembly = System.Reflection.Assembly;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using MILATIA.Base.Exceptions;
using MILATIA.Base.Globalization;
using MILATIA.Base.Helper;
using MILATIA.Base.Imaging;
using MILATIA.Base.IO;
using MILATIA.Base.Manager;
using MILATIA.Base.Net.NetworkInformation;
using MILATIA.Base.Security;
using MILATIA.Base.SystemInformation;
using MILATIA.Diagnostics;
using MILATIA.Security;
using MILATIA.User;
using Xunit;

namespace MILATIA.Tests.Core
{
    public class UsersAndSystemTests
    {
        [Fact]
        public void RightsManagerChecksRightsAndTellsOfChanges()
        {
            RightsManager manager = new RightsManager();
            Assert.False(manager.HaveRight(1));
            Assert.False(manager.HaveRights(new List<int>()));
            int changed = 0;
            manager.RightsChanged += () => changed++;
            manager.RightsChanged += () => { throw new InvalidOperationException(); };
            List<int> rights = new List<int> { 1, 5, 7 };
            manager.Rights = rights;
            manager.Rights = rights;
            manager.Rights = new List<int> { 1, 5, 7 };
            Assert.Equal(2, changed);
            Assert.True(manager.HaveRight(5));
            Assert.False(manager.HaveRight(2));
            Assert.True(manager.HaveRights(new List<int> { 1, 7 }));
            Assert.False(manager.HaveRights(new List<int> { 1, 2 }));
        }

        [Fact]
        public void ManagedUserMergeFillsOnlyGapsAndHasModReadsModules()
        {
            ManagedUser user = new ManagedUser { KndNr = "K1", Modules = new Dictionary<short, Module> { { 3, new Module { ModuleID = 3, UserHasModule = false } } } };
            ManagedUser other = new ManagedUser { KndNr = "K2", IKndNr = 42,
                Modules = new Dictionary<short, Module> {
                    { 3, new Module { ModuleID = 3, UserHasModule = true, Parameter = new Dictionary<EParameter, KeyValue> { { EParameter.KatNr, new KeyValue { Key = 0, Value = "kat" } } } } },
                    { 4, new Module { ModuleID = 4, UserHasModule = true } } },
                Parameter = new Dictionary<EParameter, KeyValue> { { EParameter.KatNr, new KeyValue { Key = 0, Value = "g" } } },
                Address = new Dictionary<int, KeyValue> { { 9, new KeyValue { Key = 2, Value = "Straße" } } },
                AddOns = new Dictionary<int, Dictionary<string, ModuleAddOn>> { { 1, new Dictionary<string, ModuleAddOn> { { "x", new ModuleAddOn { Key = "a", Bez = "A" } } } } } };

            user.Merge(other);
            Assert.Equal("K1", user.KndNr);
            Assert.Equal(42, user.IKndNr);
            Assert.Equal(0, user.HasMod(3));
            Assert.Equal(1, user.HasMod(4));
            Assert.Equal(1, user.HasMod(65540));
            Assert.Equal(-1, user.HasMod(5));
            Assert.Equal(0, user.HasMod(5, true));
            Assert.Equal("kat", user.Modules[3].Parameter[EParameter.KatNr].Value);
            Assert.Equal("g", user.Parameter[EParameter.KatNr].Value);
            Assert.Equal("Straße", user.Address[2].Value);
            Assert.Equal("A", user.AddOns[1]["a"].Bez);
            Assert.NotSame(other.Modules[4], user.Modules[4]);
            Assert.Equal(-1, new ManagedUser().HasMod(3));
        }

        [Fact]
        public void StrongNameCheckRefusesForeignAndUnsignedAssemblies()
        {
            Assembly mscorlib = typeof(object).Assembly;
            Assembly unsigned = typeof(UsersAndSystemTests).Assembly;
            StrongNameException refused = Assert.Throws<StrongNameException>(() => StrongNameCheck.CheckAssembly(mscorlib, mscorlib, mscorlib));
            Assert.StartsWith("[3]: ", refused.Message);
            // an unsigned calling assembly has an empty token, which the Microsoft-key test indexes past
            Assert.Throws<IndexOutOfRangeException>(() => StrongNameCheck.CheckAssembly(unsigned, unsigned, unsigned));
            Assert.Throws<NullReferenceException>(() => StrongNameCheck.CheckAssembly(null, mscorlib, mscorlib));
        }

        [Fact]
        public void SystemInformationReportsOsFrameworksAndScreen()
        {
            Assert.Equal(Environment.OSVersion.VersionString, ManagedSytemInfoClass.GetOSVersion());
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            Assert.Equal(screen.Width + " x " + screen.Height, ManagedSytemInfoClass.GetMaxScreenBounds());

            const string setup = @"SOFTWARE\Microsoft\NET Framework Setup";
            Assert.Null(Registry.LocalMachine.OpenSubKey(setup));
            Assert.Equal("", ManagedSytemInfoClass.GetFrameworkVersion());
            string created = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft") != null ? setup : Registry.LocalMachine.OpenSubKey("SOFTWARE") != null ? @"SOFTWARE\Microsoft" : "SOFTWARE";
            try
            {
                using (RegistryKey v2 = Registry.LocalMachine.CreateSubKey(setup + @"\NDP\v2.0.50727"))
                {
                    v2.SetValue("Install", 1);
                    v2.SetValue("SP", 2);
                    v2.SetValue("Version", "2.0.50727.4927");
                }
                using (RegistryKey v4 = Registry.LocalMachine.CreateSubKey(setup + @"\NDP\v4\Client"))
                {
                    v4.SetValue("Install", 1);
                    v4.SetValue("Version", "4.8.03761");
                }
                Registry.LocalMachine.CreateSubKey(setup + @"\NDP\v3.0").SetValue("Install", 0);
                Assert.Equal("2.0.50727.4927 SP 2;4.8.03761 Client SP 0", FrameworkVersions.AllFrameworkVersions);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(created);
            }
        }

        [Fact]
        public void ManagedEnvironmentBuildsAndCreatesTheAppDataPaths()
        {
            string dir = Path.Combine(Path.GetTempPath(), "milatia-env-" + Guid.NewGuid().ToString("N"));
            string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), data = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir + "/config");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir + "/data");
            try
            {
                string user = ManagedEnvironment.UserAppDataPath;
                Assert.StartsWith(dir + @"/config\", user);
                Assert.True(Directory.Exists(user.Replace('\\', '/')));
                Assert.True(Directory.Exists(ManagedEnvironment.LocalUserAppDataPath));
                Assert.StartsWith(dir + "/data", ManagedEnvironment.LocalUserAppDataPath);

                string company = user.Substring(0, user.LastIndexOf('\\')).Replace(dir + "/config", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)).Replace('\\', '/');
                bool existed = Directory.Exists(company);
                Assert.True(Directory.Exists(ManagedEnvironment.CommonAppDataPath.Replace('\\', '/')));
                if (!existed)
                    Directory.Delete(company, true);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CopyImagePartCutsTheRectangle()
        {
            using (Bitmap source = new Bitmap(10, 8, PixelFormat.Format24bppRgb))
            {
                for (int x = 0; x < 10; x++)
                    for (int y = 0; y < 8; y++)
                        source.SetPixel(x, y, Color.FromArgb(x * 20, y * 30, 7));
                using (Bitmap part = CopyImagePart.CreateCroppedImage(source, 2, 3, 4, 2))
                {
                    Assert.Equal(new Size(4, 2), part.Size);
                    Assert.Equal(Color.FromArgb(40, 90, 7), part.GetPixel(0, 0));
                    Assert.Equal(Color.FromArgb(100, 120, 7), part.GetPixel(3, 1));
                }
            }
            // the source is only read: its alpha stays
            using (Bitmap source = new Bitmap(4, 4, PixelFormat.Format32bppArgb))
            {
                source.SetPixel(1, 1, Color.FromArgb(100, 200, 50, 20));
                CopyImagePart.CreateCroppedImage(source, 0, 0, 2, 2).Dispose();
                Assert.Equal(100, source.GetPixel(1, 1).A);
            }
        }

        [Fact]
        public void LinkerInformationReadsThePeTimestamp()
        {
            string file = Path.GetTempFileName();
            try
            {
                byte[] pe = new byte[1024];
                pe[0x3c] = 0x80;
                BitConverter.GetBytes((int)(new DateTime(2021, 3, 4, 5, 6, 7) - new DateTime(1970, 1, 1)).TotalSeconds).CopyTo(pe, 0x88);
                File.WriteAllBytes(file, pe);
                Assert.Equal(new DateTime(2021, 3, 4, 5, 6, 7), LinkerInformation.GetBuildTimestamp(file));
                Assert.NotNull(LinkerInformation.GetBuildTimestamp(typeof(ManagedLog).Assembly));
                pe[0x3c] = 0xff;
                pe[0x3d] = 0x07;
                File.WriteAllBytes(file, pe);
                Assert.Null(LinkerInformation.GetBuildTimestamp(file));
            }
            finally
            {
                File.Delete(file);
            }
            Assert.Null(LinkerInformation.GetBuildTimestamp(file));
        }

        [Fact]
        public void ManagedThreadInfoDescribesTheCreatingThread()
        {
            ManagedThreadInfo info = null;
            Thread thread = new Thread(() => info = new ManagedThreadInfo()) { Name = "Lader", Priority = ThreadPriority.BelowNormal };
            thread.Start();
            thread.Join();
            Assert.Equal(thread.ManagedThreadId, info.ThreadId);
            Assert.Equal("Lader", info.ThreadName);
            Assert.Equal((int)ThreadPriority.BelowNormal, info.ThreadPriority);
        }

        [Fact]
        public void ConvertersTurnTextAndAddresses()
        {
            Assert.Equal(3232235786u, IPAddressConverter.ConvertToNumeric("192.168.1.10"));
            Assert.Equal(IPAddress.Parse("192.168.1.10"), IPAddressConverter.ConvertToIPAddress(3232235786u));
            Assert.Equal(2130706433u, IPAddressConverter.ConvertToNumeric("::1"));
            Assert.Equal(0u, IPAddressConverter.ConvertToNumeric("fe80::1"));
            Assert.Equal(0u, IPAddressConverter.ConvertToNumeric("kein"));

            Assert.Equal(1234.5m, ConvertHelper.ToDecimal("1.234,5"));
            Assert.Equal(2.25, ConvertHelper.ToDouble("2,25"));
            Assert.Equal(0m, ConvertHelper.ToDecimal("abc"));
            Assert.Equal((short)0, ConvertHelper.ToInt16("70000"));
            Assert.Equal(-12, ConvertHelper.ToInt("-12"));

            Assert.Equal(new byte[] { 65, 63 }, Converter.StringToByteArray("Aä"));
            Assert.Equal("Ab", Converter.ByteArrayToString(new byte[] { 65, 98 }));
        }

        [Fact]
        public void GlobalExceptionManagerRethrows()
        {
            InvalidOperationException error = new InvalidOperationException("x");
            Assert.Same(GlobalExceptionManager.Instance, GlobalExceptionManager.Instance);
            Assert.Same(error, Assert.Throws<InvalidOperationException>(() => GlobalExceptionManager.Instance.HandleException(error)));
        }
    }
}
