using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using AssemblyBuilder = System.Reflection.Emit.AssemblyBuilder;
using AssemblyBuilderAccess = System.Reflection.Emit.AssemblyBuilderAccess;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using MILATIA.Base.Helper;
using MILATIA.Diagnostics;
using MILATIA.Globalization;
using Xunit;

namespace MILATIA.Tests.Core
{
    public class TextsAndLogsTests : IDisposable
    {
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "milatia-texts-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        // An owner object whose assembly lies in the temp folder, with the Substitution and Language resx beside it.
        private object CreateOwner(Dictionary<string, object> substitution, Dictionary<string, object> language)
        {
            AssemblyName name = new AssemblyName("Owner" + Guid.NewGuid().ToString("N"));
            AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, _dir);
            ab.DefineDynamicModule(name.Name, name.Name + ".dll").DefineType("Owner", TypeAttributes.Public).CreateType();
            ab.Save(name.Name + ".dll");
            foreach (KeyValuePair<string, Dictionary<string, object>> file in new Dictionary<string, Dictionary<string, object>> { { ".Substitution.resx", substitution }, { ".Language.resx", language } })
                using (ResXResourceWriter writer = new ResXResourceWriter(Path.Combine(_dir, name.Name + file.Key)))
                    foreach (KeyValuePair<string, object> entry in file.Value)
                        writer.AddResource(entry.Key, entry.Value);
            return Activator.CreateInstance(Assembly.LoadFrom(Path.Combine(_dir, name.Name + ".dll")).GetType("Owner"));
        }

        private static Dictionary<string, object> Substitution()
        {
            return new Dictionary<string, object> {
                { "LN1", "1~Deutsch~de~1252~4" }, { "LN4", "4~Englisch~en~1252" }, { "LI4", new Bitmap(4, 3) },
                { "CN1", "1~Deutschland~DE~D~0" }, { "CN2", "2~Österreich~AT~A~4" }, { "CI2", new Bitmap(2, 2) } };
        }

        [Fact]
        public void LanguageResxLoaderReadsTextsWithFallback()
        {
            LanguageResxLoader loader = new LanguageResxLoader();
            loader.LoadFromResx(CreateOwner(Substitution(), new Dictionary<string, object> { { "L4T10", "Cancel" }, { "L4T11", "Update" }, { "L1T10", "Abbrechen" } }));

            Assert.Equal(4, loader.Language.SprachNr);
            Assert.Equal(new Size(4, 3), loader.Language.Icon.Size);
            Assert.Equal("Cancel", loader.GetText(10));
            loader.Language = loader.GetLanguageBySprNr(1);
            Assert.Equal("Abbrechen", loader.GetText(10));
            Assert.Equal("Update", loader.GetText(11));
            Assert.Equal("L4T12", loader.GetText(12));
        }

        [Fact]
        public void ResxLoadersRefuseAMissingFile()
        {
            object owner = CreateOwner(Substitution(), new Dictionary<string, object> { { "L4T1", "x" } });
            File.Delete(Path.Combine(_dir, owner.GetType().Assembly.GetName().Name + ".Language.resx"));
            Assert.Equal("No Substitution or Language Resx found", Assert.Throws<ApplicationException>(() => new LanguageResxLoader().LoadFromResx(owner)).Message);
            Assert.Throws<ApplicationException>(() => new CountryResxLoader(owner));
        }

        [Fact]
        public void CountryResxLoaderListsCountriesAndConverts()
        {
            CountryResxLoader loader = new CountryResxLoader(CreateOwner(Substitution(), new Dictionary<string, object> { { "L4T1", "x" } }));
            Country[] countries = loader.GetAllAllowedCountrys();

            Assert.Equal(2, countries.Length);
            Assert.Equal("Deutschland", loader.Country.Bez);
            Country at = Array.Find(countries, c => c.CountryNr == 2);
            Assert.Equal("A", at.Wkz);
            Assert.Equal(ECountryRefTyp.SchlüsselNr_Österreich, at.Ref);
            Assert.Equal(new Size(2, 2), at.Icon.Size);
            Assert.Null(loader.Country.Icon);

            Country changed = null;
            loader.CountryChanged += c => changed = c;
            loader.Country = at;
            Assert.Same(at, changed);

            Assert.Equal("AT", at.Lkz2ISO("A"));
            Assert.Equal("IE", at.Lkz2ISO("IRL"));
            Assert.Equal("", at.Lkz2ISO("XX"));
            Assert.Equal("de-AT", Country.BinLkz2WinCulture(262144));
            Assert.Equal("", Country.BinLkz2WinCulture(3));
        }

        [Fact]
        public void ManagedLogAddsAndFindsByCategory()
        {
            string file = Path.Combine(_dir, "log.txt");
            ManagedLog log = new ManagedLog(file, false);
            log.Add("first\nline", ELogStatus.Error, "app", "net");
            log.Add("second", ELogStatus.Info, "app");
            log.Add("plain");
            log.Add("windows\r\nline", ELogStatus.Info, "win");

            List<ManagedLogElement> net = log.GetCategory("app", "net");
            Assert.Single(net);
            Assert.Equal("first\n\rline", net[0].Text);
            Assert.Equal(ELogStatus.Error, net[0].Status);
            Assert.Equal(".app.net", net[0].Category);
            Assert.Equal(2, log.GetCategory("app").Count);
            Assert.Equal("windows\n\rline", Assert.Single(log.GetCategory("win")).Text);
            Assert.Equal(4, log.GetCategory().Count);
            Assert.Equal(ELogStatus.None, log.GetCategory()[2].Status);

            new ManagedLog(file, true).Add("only", ELogStatus.Success);
            Assert.Equal("only", Assert.Single(log.GetCategory()).Text);
            Assert.Empty(new ManagedLog(Path.Combine(_dir, "none.txt"), false).GetCategory());
        }

        [Fact]
        public void ManagedLogDBCopiesLeerMdbAndReadsEntriesBackByCategory()
        {
            // ManagedLogDB copies a new file from leer.mdb in the startup folder, here the test runner's.
            string leer = Path.Combine(Application.StartupPath, "leer.mdb");
            bool placed = !File.Exists(leer);
            if (placed)
                File.Copy(Path.Combine(Path.GetDirectoryName(typeof(ManagedLogDB).Assembly.Location), "leer.mdb"), leer);
            try
            {
                string file = Path.Combine(_dir, "log.mdb");
                DateTime before = DateTime.Now;
                ManagedLogDB log = new ManagedLogDB(file, false);
                log.Add("first", ELogStatus.Error, "app", "net");
                log.Add("second", ELogStatus.Info, "app");

                Assert.Empty(log.GetCategory("nobody"));
                foreach (ManagedLogDB reader in new[] { log, new ManagedLogDB(file, false) })
                {
                    ManagedLogElement net = Assert.Single(reader.GetCategory("app", "net"));
                    Assert.Equal(".app.net", net.Category);
                    Assert.Equal(ELogStatus.Error, net.Status);
                    Assert.Equal("first", net.Text);
                    Assert.InRange(net.Time, before.AddSeconds(-1), DateTime.Now);
                    Assert.Equal(new[] { "first", "second" }, reader.GetCategory("app").Select(e => e.Text));
                }
            }
            finally
            {
                if (placed)
                    File.Delete(leer);
            }
        }

        [Fact]
        public void LogHelperFiltersByLevelAndHandsItemsToTheSubscriber()
        {
            List<LogItem> items = new List<LogItem>();
            LogNewItemDelegate handler = item => items.Add(item);
            LogHelper.CreateEvent();
            LogHelper.AddedNewLogItem += handler;
            LogLevel before = LogHelper.Level;
            try
            {
                LogHelper.Level = LogLevel.Warning;
                LogHelper.Add("kept", LogLevel.Error, "cat");
                LogHelper.Add("dropped");
                LogHelper.Level = LogLevel.Info;
                LogHelper.Add("info", (object)42);
            }
            finally
            {
                LogHelper.AddedNewLogItem -= handler;
                LogHelper.Level = before;
            }
            // CreateEvent hooks once more on each call, so another test's call repeats the items
            Assert.Equal(new[] { "kept", "info" }, new HashSet<string>(items.ConvertAll(i => i.Message)));
            Assert.Equal("cat", items[0].Category);
            Assert.Equal(LogLevel.Error, items[0].Level);
            Assert.Equal(42, items[1].ObjectToLog);
        }

        private static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs test with a TextBoxTraceListener on the TabControl of a shown form.
        /// </summary>
        private static void WithTraceTabs(Action<TabControl, TextBoxTraceListener> test)
        {
            using (Form form = new Form())
            {
                TabControl tabs = new TabControl { Dock = DockStyle.Fill };
                form.Controls.Add(tabs);
                form.Show();
                test(tabs, new TextBoxTraceListener(tabs));
            }
        }

        [Fact]
        public void TextBoxTraceListenerWritesEachThreadToItsTab()
        {
            WithTraceTabs((tabs, listener) =>
            {
                Thread worker = new Thread(() =>
                {
                    listener.WriteLine("TB~start");
                    listener.WriteLine("HU~*~Start");
                    listener.WriteLine("TE");
                });
                worker.Name = "worker";
                worker.Start();
                worker.Join();
                PumpUntil(() => tabs.TabPages.ContainsKey("worker") && tabs.TabPages["worker"].Controls[0].Text.Contains("End TimeSpan"));

                Assert.Equal("Thread: worker", tabs.TabPages["worker"].Text);
                string[] lines = tabs.TabPages["worker"].Controls[0].Text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                Assert.EndsWith("| TB : Beginn TimeSpan", lines[0]);
                Assert.EndsWith("| WM : start", lines[1]);
                Assert.Equal(new string('*', 76) + " Start " + new string('*', 77), lines[2]);
                Assert.Contains("| TE : End TimeSpan (", lines[3]);
            });
        }

        private static void WriteFromThread(string name, Action write)
        {
            Thread worker = new Thread(() => write());
            worker.Name = name;
            worker.Start();
            worker.Join();
        }

        [Fact]
        public void TextBoxTraceListenerWritesTwoThreadsWriteAndWriteLineToOneTabEach()
        {
            WithTraceTabs((tabs, listener) =>
            {
                foreach (string name in new[] { "eins", "zwei" })
                    WriteFromThread(name, () => { listener.Write("teil"); listener.WriteLine("zeile"); });
                // The second tab is never shown, so its text box has no handle of its own.
                PumpUntil(() => tabs.TabPages.ContainsKey("zwei") && tabs.TabPages["zwei"].Controls[0].Text.Contains("WM : zeile"));

                Assert.Equal(2, tabs.TabPages.Count);
                Assert.Contains("Messaage: teil", tabs.TabPages["zwei"].Controls[0].Text);
            });
        }

        [Fact]
        public void TextBoxTraceListenerCloseItemClosesTheSelectedTab()
        {
            WithTraceTabs((tabs, listener) =>
            {
                foreach (string name in new[] { "eins", "zwei" })
                    WriteFromThread(name, () => listener.WriteLine("alt"));
                PumpUntil(() => tabs.TabPages.ContainsKey("zwei") && tabs.TabPages["zwei"].Controls[0].Text.Contains("WM : alt"));

                tabs.SelectedTab = tabs.TabPages["eins"];
                tabs.TabPages["eins"].Controls[0].ContextMenuStrip.Items[0].PerformClick();
                Assert.Equal(new[] { "zwei" }, tabs.TabPages.Cast<TabPage>().Select(tp => tp.Name));

                WriteFromThread("eins", () => listener.WriteLine("neu"));
                PumpUntil(() => tabs.TabPages.ContainsKey("eins") && tabs.TabPages["eins"].Controls[0].Text.Contains("neu"));
                Assert.EndsWith("| WM : neu" + Environment.NewLine, tabs.TabPages["eins"].Controls[0].Text);
                Assert.DoesNotContain("alt", tabs.TabPages["eins"].Controls[0].Text);
            });
        }

        [Fact]
        public void ManagedStartUpTracerShowsPrefixedTraceOnTheLabel()
        {
            using (Form form = new Form())
            {
                Label label = new Label();
                form.Controls.Add(label);
                form.Show();
                ManagedStartUpTracer tracer = new ManagedStartUpTracer(label) { Prefix = "SU:" };
                Trace.Listeners.Add(tracer);
                try
                {
                    Trace.WriteLine("SU:Lade Module");
                    Assert.Equal("Lade Module", label.Text);
                    Trace.WriteLine("other text");
                    Trace.WriteLine("SU:");
                    Assert.Equal("Lade Module", label.Text);
                    tracer.Append = true;
                    Thread worker = new Thread(() => Trace.WriteLine("SU:Fertig"));
                    worker.Start();
                    PumpUntil(() => !worker.IsAlive);
                    Assert.Equal("Fertig" + Environment.NewLine + "Lade Module", label.Text);
                }
                finally
                {
                    Trace.Listeners.Remove(tracer);
                }
            }
        }
    }
}
