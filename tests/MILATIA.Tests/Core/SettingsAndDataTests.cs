using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using MILATIA.Base.Collections;
using MILATIA.Collections;
using MILATIA.Compression;
using MILATIA.Configuration;
using MILATIA.Net;
using MILATIA.Serialize;
using Xunit;

namespace MILATIA.Tests.Core
{
    [ConfigureClass]
    public class UpdaterSettings
    {
        [ConfigureProperty("Proxy")]
        public Proxy Proxy { get; set; } = new Proxy();
        [ConfigureProperty("Adresse")]
        public string ProxyAdress { get; set; }
        [ConfigureProperty("Intervall")]
        public double Interval { get; set; }
        [ConfigureProperty("Server")]
        public List<string> Servers { get; set; } = new List<string>();
        [ConfigureProperty("Ports")]
        public Dictionary<string, int> Ports { get; set; } = new Dictionary<string, int>();
        [ConfigureProperty("Stand")]
        public DateTime Stamp { get; set; }
        [ConfigureProperty("Nur lesen", ConfigMode = EConfigMode.Read)]
        public string ReadOnlyText { get; set; }
        [ConfigureProperty("Modus")]
        public EProxyMode Mode { get; set; }
    }

    [Serializable]
    public class Part
    {
        public string Name { get; set; }
        public int Count { get; set; }
        public string Note;
        public DateTime? Seen { get; set; }
    }

    public class SettingsAndDataTests
    {
        [Fact]
        public void ManagedConfigurationSavesAndLoadsTheProxy()
        {
            string file = Path.GetTempFileName();
            try
            {
                Proxy proxy = new Proxy { UseProxy = true, ProxyMode = EProxyMode.Custom, ProxyAdress = "http://127.0.0.1:3128",
                    ProxyAuthMode = EProxyAuthMode.Custom, ProxyUserName = "user", ProxyUserPassword = "geheim7", ProxyDomain = "dom" };
                new ManagedConfiguration().Save(proxy, file);
                Assert.DoesNotContain("geheim7", File.ReadAllText(file));

                Proxy loaded = new Proxy();
                new ManagedConfiguration().Load(loaded, file);
                Assert.True(loaded.UseProxy);
                Assert.Equal(EProxyMode.Custom, loaded.ProxyMode);
                Assert.Equal(EProxyAuthMode.Custom, loaded.ProxyAuthMode);
                Assert.Equal("http://127.0.0.1:3128", loaded.ProxyAdress);
                Assert.Equal("geheim7", loaded.ProxyUserPassword);
                Assert.Equal("dom", loaded.ProxyDomain);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ManagedConfigurationHandlesNestedListsDictionariesAndModes()
        {
            string file = Path.GetTempFileName();
            try
            {
                UpdaterSettings settings = new UpdaterSettings { Interval = 2.5, Stamp = new DateTime(2024, 5, 6, 7, 8, 9), ReadOnlyText = "not saved", ProxyAdress = "http://10.0.0.1:80", Mode = EProxyMode.Custom };
                settings.Proxy.ProxyAdress = "http://127.0.0.1:8080";
                settings.Servers.AddRange(new[] { "a", "b" });
                settings.Ports["http"] = 80;
                new ManagedConfiguration().Save(settings, file);

                UpdaterSettings loaded = new UpdaterSettings();
                new ManagedConfiguration().Load(loaded, file);
                Assert.Equal("http://127.0.0.1:8080", loaded.Proxy.ProxyAdress);
                Assert.Equal(2.5, loaded.Interval);
                Assert.Equal(new[] { "a", "b" }, loaded.Servers);
                Assert.Equal(80, loaded.Ports["http"]);
                Assert.Equal(settings.Stamp, loaded.Stamp);
                Assert.Null(loaded.ReadOnlyText);
                Assert.Equal(EProxyMode.Custom, loaded.Mode);

                // another class's file is ignored; a missing file leaves the object as it is
                Proxy other = new Proxy();
                new ManagedConfiguration().Load(other, file);
                Assert.Equal("", other.ProxyAdress ?? "");
                new ManagedConfiguration().Load(loaded, file + ".none");
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void SerializersRoundTripPlainAndCompressed()
        {
            Part part = new Part { Name = "Filter", Count = 3, Note = "ö" };
            Assert.Equal("Filter", BinarySerializer.DeserializeFromByteArray<Part>(BinarySerializer.SerializeToByteArray(part)).Name);
            Part unzipped = null;
            BinarySerializer.ZipDeserializeFromByteArr(BinarySerializer.ZipSerializeToByteArr(part), ref unzipped);
            Assert.Equal("ö", unzipped.Note);

            string xml = XmlSerializer.SerializeToString(part);
            Assert.Contains("<Name>Filter</Name>", xml);
            Assert.Equal(3, XmlSerializer.DeserializeFromString<Part>(xml).Count);
            Assert.Equal("ö", XmlSerializer.ZipDeserializeFromByteArray<Part>(XmlSerializer.ZipSerializeToByteArray(part)).Note);
            Assert.Equal("Filter", XmlSerializer.ZipDeserializeFromByteArray<Part>(XmlSerializer.ZipSerializeToByteArray(part, true), true).Name);

            string file = Path.GetTempFileName();
            try
            {
                XmlSerializer.ZipSerializeToFile(file, part);
                Assert.Equal(3, XmlSerializer.ZipDeserializeFromFile<Part>(file).Count);
                BinarySerializer.SerializeToFile(file, part);
                Assert.Equal("Filter", BinarySerializer.DeserializeFromFile<Part>(file).Name);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ZipCompressesAndRestores()
        {
            byte[] data = Encoding.UTF8.GetBytes(new string('x', 5000) + "Ende");
            byte[] zipped = Zip.Compress(data);
            Assert.True(zipped.Length < 200);
            Assert.Equal(0x78, zipped[0]);
            Assert.Equal(data, Zip.Decompress(zipped));
        }

        private static ManagedList<Part> Parts()
        {
            ManagedList<Part> list = new ManagedList<Part>();
            list.AddRange(new[] { new Part { Name = "b", Count = 2, Note = "y" }, new Part { Name = "a", Count = 3, Note = "x" }, new Part { Name = "c", Count = 2, Note = "x" } });
            return list;
        }

        [Fact]
        public void ManagedListFindsAndSortsByMember()
        {
            ManagedList<Part> list = Parts();
            Assert.Equal("a", list.Find(MemberTypes.Property, "Count", 3).Name);
            Assert.Equal(2, list.FindAll(MemberTypes.Field, "Note", "x").Count);
            Assert.True(list.Contains(MemberTypes.Property, "Name", "c"));
            Assert.Null(list.Find(MemberTypes.Property, "Name", "z"));
            Assert.Throws<Exception>(() => list.Find(MemberTypes.Property, "Missing", 1));

            list.Sort(MemberTypes.Property, "Name", false);
            Assert.Equal("cba", string.Concat(list.ConvertAll(p => p.Name)));
            list.Sort(MemberTypes.Field, "Note", true);
            Assert.Equal("x", list[0].Note);

            // a null member sorts before every value
            list.Insert(1, new Part { Name = "n" });
            list.Sort(MemberTypes.Field, "Note", true);
            Assert.Equal(new[] { null, "x", "x", "y" }, list.ConvertAll(p => p.Note));
        }

        [Fact]
        public void ManagedListAndDictionaryRaiseTheirEvents()
        {
            ManagedList<Part> list = Parts();
            List<string> seen = new List<string>();
            list.ItemsAdded += items => { foreach (Part p in items) seen.Add("+" + p.Name); };
            list.ItemsRemoved += items => { foreach (Part p in items) seen.Add("-" + p.Name); };
            list.ItemChanged += p => seen.Add("=" + p.Name);
            list.Add(new Part { Name = "d" });
            list[0] = new Part { Name = "e" };
            list.RemoveAll(p => p.Count == 2);
            Assert.Equal(new[] { "+d", "=e", "-c" }, seen);

            ManagedDictionary<string, int> dic = new ManagedDictionary<string, int>();
            Assert.Null(dic.KeysToArray());
            seen.Clear();
            dic.KeyAdded += k => seen.Add("+" + k);
            dic.ValueChanged += v => seen.Add("=" + v);
            dic.KeysRemoved += keys => seen.Add("-" + string.Concat(keys));
            dic.Add("x", 1);
            dic["x"] = 2;
            dic["y"] = 3;
            dic.Remove("x");
            Assert.Equal(new[] { "+x", "=2", "+y", "-x" }, seen);
            Assert.Equal(new[] { 3 }, dic.ValuesToArray());

            ManagedDictionary<int, string> names = ManagedDictionary<int, string>.GetFromEnum(LogLevelProbe.B);
            Assert.Equal("B", names[2]);
        }

        public enum LogLevelProbe { A = 1, B = 2 }

        [Fact]
        public void DataListGivesATypedDataTable()
        {
            DataList<Part> list = new DataList<Part>(new[] { new Part { Name = "a", Count = 1, Seen = new DateTime(2024, 1, 2) }, new Part { Name = "b", Count = 2 } });
            DataTable table = list.GetAsDataTable();
            Assert.Equal(typeof(int), table.Columns["Count"].DataType);
            Assert.Equal(typeof(string), table.Columns["Name"].DataType);
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(2, table.Rows[1]["Count"]);
            Assert.Equal(DBNull.Value, table.Rows[1]["Seen"]);
            Assert.Empty(new DataList<Part>().GetAsDataTable().Columns);
        }

        [Fact]
        public void ManagedBindingListIsAnEditableBindingList()
        {
            ManagedBindingList<Part> list = new ManagedBindingList<Part>(Parts());
            System.ComponentModel.IBindingList binding = list;
            Assert.True(binding.AllowEdit && binding.AllowNew && binding.AllowRemove);
            Assert.Equal(3, binding.Count);
            Assert.Equal("b", ((Part)binding[0]).Name);
            binding.Add(new Part { Name = "d" });
            Assert.Equal(4, list.Count);
            Assert.Same(binding.AddNew(), list[4]);

            // bound controls hear of every change made through the list
            List<string> changes = new List<string>();
            binding.ListChanged += (sender, e) => changes.Add(e.ListChangedType + " " + e.NewIndex);
            list.Add(new Part { Name = "e" });
            binding.Add(new Part { Name = "f" });
            list.Insert(0, new Part { Name = "g" });
            list[1] = new Part { Name = "h" };
            binding.Remove(list[2]);
            binding.RemoveAt(0);
            list.Clear();
            Assert.Equal(new[] { "ItemAdded 5", "ItemAdded 6", "ItemAdded 0", "ItemChanged 1", "ItemDeleted 2", "ItemDeleted 0", "Reset -1" }, changes);
        }
    }
}
