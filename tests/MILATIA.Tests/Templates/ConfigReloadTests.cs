using System;
using System.IO;
using MILATIA.Configuration;
using MILATIA.Windows.Templates.Articles;
using MILATIA.Windows.Templates.Vehicles;
using Xunit;

namespace MILATIA.Tests.Templates
{
    public class ConfigReloadTests : IDisposable
    {
        class TestArticlesConfig : ArticlesConfig
        {
            [ConfigureProperty("Waehrung", ConfigMode = EConfigMode.ReadWrite)]
            public override string Waehrung { get { return base.Waehrung; } set { base.Waehrung = value; } }
        }

        class TestVehiclesConfig : VehiclesConfig
        {
            [ConfigureProperty("Url")]
            public string Url { get; set; }
        }

        readonly string _oldDir = Environment.CurrentDirectory;
        readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public ConfigReloadTests()
        {
            Directory.CreateDirectory(_dir);
            Environment.CurrentDirectory = _dir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _oldDir;
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void ReloadConfigLoadsTheDcfFileOfTheConfigAssembly()
        {
            TestArticlesConfig articles = new TestArticlesConfig { Waehrung = "EUR" };
            articles.ReloadConfig();
            Assert.Equal("EUR", articles.Waehrung);   // no file yet: values stay

            new ManagedConfiguration().Save(new TestArticlesConfig { Waehrung = "CHF" }, "MILATIA.Tests.dcf");
            articles.ReloadConfig();
            Assert.Equal("CHF", articles.Waehrung);

            new ManagedConfiguration().Save(new TestVehiclesConfig { Url = "http://127.0.0.1/fzg" }, "MILATIA.Tests.dcf");
            TestVehiclesConfig vehicles = new TestVehiclesConfig { Url = "alt" };
            vehicles.ReloadConfig();
            Assert.Equal("http://127.0.0.1/fzg", vehicles.Url);
        }
    }
}
