using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MILATIA.Design;
using MILATIA.Globalization;
using MILATIA.Security;
using MILATIA.Windows.Forms;
using MILATIA.Windows.Forms.Controls;
using MILATIA.Windows.Forms.InfragisticsControls;
using Xunit;

namespace MILATIA.Tests.Controls
{
    /// <summary>
    /// The managed controls as a program joins them: a ManagedForm whose three managers are set, the
    /// controls added to it, the form shown (under Xvfb).
    /// </summary>
    public class ManagedControlsTests : IDisposable
    {
        private readonly LanguageDataSetLoader _lm = Texts("Speichern");
        private readonly RightsManager _rm = new RightsManager();
        private readonly StyleManager _sm = new StyleManager();
        private readonly ManagedForm _form = new ManagedForm();
        private readonly string _styles = Path.Combine(Path.GetTempPath(), "milatia-sty-" + Guid.NewGuid().ToString("N"));

        /// <summary>German (1) and English (2, falling back to German); text 10 in German as given.</summary>
        private static LanguageDataSetLoader Texts(string german10)
        {
            DataSet ds = new DataSet();
            DataTable l = ds.Tables.Add("sprachen");
            foreach (string c in new[] { "sprnr", "bez", "isocode", "wincodepage", "substspr", "image" })
                l.Columns.Add(c);
            l.Rows.Add("1", "Deutsch", "de", "1252", null, null);
            l.Rows.Add("2", "English", "en", "1252", "1", null);
            DataTable t = ds.Tables.Add("texte");
            foreach (string c in new[] { "sprnr", "beznr", "bez" })
                t.Columns.Add(c);
            t.Rows.Add("1", "10", german10);
            t.Rows.Add("2", "10", "Save");
            t.Rows.Add("1", "11", "Gruppe");
            t.Rows.Add("1", "12", "Fenster");
            LanguageDataSetLoader lm = new LanguageDataSetLoader();
            lm.LoadFromDataSet(null, ds, false);
            lm.Language = lm.GetLanguageBySprNr(1);
            return lm;
        }

        public ManagedControlsTests()
        {
            _rm.RightsOkayAction = ERightsAction.Enabled;
            _rm.RightsFailedAction = ERightsAction.Disabled;
            _form.LanguageManager = _lm;
            _form.RightsManager = _rm;
            _form.StyleManager = _sm;
            _form.TextID = 12;
            Directory.CreateDirectory(_styles);
        }

        public void Dispose()
        {
            _form.Close();
            _form.Dispose();
            Directory.Delete(_styles, true);
        }

        private T Add<T>(T control) where T : Control
        {
            _form.Controls.Add(control);
            return control;
        }

        private void Show()
        {
            _form.Show();
            Application.DoEvents();
        }

        [Fact]
        public void ControlsShowTheTextOfTheirTextIdAndFollowALanguageChange()
        {
            ManagedButton button = Add(new ManagedButton { TextID = 10 });
            ManagedUltraGroupBox group = Add(new ManagedUltraGroupBox { TextID = 11 });
            ManagedLabel free = Add(new ManagedLabel { TextID = -1, Text = "frei" });
            Show();
            Assert.Equal(new[] { "Speichern", "Gruppe", "frei", "Fenster" }, new[] { button.Text, group.Text, free.Text, _form.Text });

            _lm.Language = _lm.GetLanguageBySprNr(2);
            // English has text 10; text 11 comes from its fallback language, German.
            Assert.Equal(new[] { "Save", "Gruppe", "frei" }, new[] { button.Text, group.Text, free.Text });
        }

        [Fact]
        public void AFormShownWithAnOwnerTakesTheOwnersManagersButAControlKeepsItsOwn()
        {
            Show();
            using (ManagedForm dialog = new ManagedForm { TextID = 12 })
            {
                ManagedButton shared = new ManagedButton { TextID = 10 };
                ManagedButton own = new ManagedButton { TextID = 10, LanguageManager = Texts("Sichern") };
                dialog.Controls.Add(shared);
                dialog.Controls.Add(own);
                dialog.Show(_form);
                Application.DoEvents();
                Assert.Same(_lm, dialog.LanguageManager);
                Assert.Same(_sm, shared.StyleManager);
                Assert.Equal(new[] { "Fenster", "Speichern", "Sichern" }, new[] { dialog.Text, shared.Text, own.Text });
                dialog.Close();
            }
        }

        [Fact]
        public void RightsEnableDisableShowAndHideControlsAsTheRightsChange()
        {
            // Each control spells the actions its own way; the sentinel takes the manager's action.
            ManagedButton button = Add(new ManagedButton { NeededRights = new List<int> { 1 } });
            ManagedLabel label = Add(new ManagedLabel { NeededRights = new List<int> { 2 }, RightsOkayAction = ERightsAction.SetVisible, RightsFailedAction = ERightsAction.SetInVisible });
            ManagedPanel panel = Add(new ManagedPanel { NeededRights = new List<int> { 1, 2 } });
            ManagedUltraGrid grid = Add(new ManagedUltraGrid { NeededRights = new List<int> { 2 }, RightsOkayAction = ERightsAction.Show, RightsFailedAction = ERightsAction.Hide });
            ManagedRadioButton radio = Add(new ManagedRadioButton { NeededRights = new List<int> { 1 }, RightsOkayAction = ERightsAction.visible, RightsFailedAction = ERightsAction.unvisible });
            _rm.Rights = new List<int> { 1 };
            Show();
            Assert.Equal(new[] { true, false, false }, new[] { button.Enabled, label.Visible, panel.Enabled });
            Assert.Equal(new[] { false, true }, new[] { grid.Visible, radio.Visible });

            _rm.Rights = new List<int> { 2 };
            Assert.Equal(new[] { false, true, false }, new[] { button.Enabled, label.Visible, panel.Enabled });
            Assert.Equal(new[] { true, false }, new[] { grid.Visible, radio.Visible });

            _rm.Rights = new List<int> { 1, 2 };
            Assert.Equal(new[] { true, true, true }, new[] { button.Enabled, label.Visible, panel.Enabled });
        }

        private void WriteStyle(string file, string name, string version, string body)
        {
            File.WriteAllText(Path.Combine(_styles, file), "<?xml version=\"1.0\"?>\n<Style Name=\"" + name + "\" Version=\"" + version + "\">" + body + "</Style>");
        }

        [Fact]
        public void StyleManagerAppliesAStyleFileToTheControls()
        {
            WriteStyle("hell.sty", "Hell", "1.0",
                "<ClassBased><ManagedButton><BackColor Name=\"Red\"/><Font Family=\"DejaVu Sans\" Size=\"14\" Style=\"1\"/></ManagedButton>"
                + "<ManagedUltraGroupBox><Appearance><BackColor Red=\"0\" Green=\"0\" Blue=\"255\"/></Appearance></ManagedUltraGroupBox></ClassBased>"
                + "<NameBased><FormBackground><BackColor ARGB=\"-16744448\"/></FormBackground></NameBased>");
            WriteStyle("dunkel.sty", "Dunkel", "2.0",
                "<Variables><Akzent Name=\"Black\"/></Variables><ClassBased><ManagedButton><BackColor UseVar=\"Akzent\"/></ManagedButton></ClassBased>");
            _sm.LoadDirectory(_styles);
            _sm.ActiveStyle = "Hell";
            ManagedButton button = Add(new ManagedButton());
            ManagedUltraGroupBox group = Add(new ManagedUltraGroupBox());
            Show();
            Assert.Equal(Color.Red.ToArgb(), button.BackColor.ToArgb());
            Assert.Equal(14f, button.Font.Size);
            Assert.True(button.Font.Bold);
            Assert.Equal(Color.Blue.ToArgb(), group.Appearance.BackColor.ToArgb());

            // Version 2.0 fills a UseVar from the variables; the shown controls follow the switch.
            _sm.ActiveStyle = "Dunkel";
            Assert.Equal(Color.Black.ToArgb(), button.BackColor.ToArgb());
        }

        [Fact]
        public void StyleManagerFallsBackToTheFirstStyleAndRejectsABrokenFile()
        {
            WriteStyle("a.sty", "Einzig", "1.0", "<ClassBased><ManagedButton><BackColor Name=\"Red\"/></ManagedButton></ClassBased>");
            WriteStyle("b.txt", "Anders", "1.0", "");
            _sm.LoadDirectory(_styles);
            Assert.Equal(new[] { "Einzig" }, new List<string>(_sm.AvailableStyles).ToArray());
            _sm.ActiveStyle = "Unbekannt";
            Assert.Equal("Einzig", _sm.ActiveStyle);

            File.WriteAllText(Path.Combine(_styles, "kaputt.sty"), "<Style Name=");
            Assert.Throws<ApplicationException>(() => new StyleManager().LoadDirectory(_styles));
        }

        private class Artikel
        {
            public string Nummer { get; set; }
            public int Menge { get; set; }
        }

        [Fact]
        public void ManagedUltraGridShowsABoundList()
        {
            ManagedUltraGrid grid = Add(new ManagedUltraGrid { Dock = DockStyle.Fill });
            grid.DisplayLayout.Bands[0].ColHeadersVisible = false;
            Show();
            grid.DataSource = new List<Artikel> { new Artikel { Nummer = "A-1", Menge = 3 }, new Artikel { Nummer = "B-2", Menge = 5 } };
            Application.DoEvents();
            Assert.Equal(2, grid.RowCount);
            Assert.Equal("B-2", grid[0, 1].FormattedValue);
            Assert.Equal("5", grid[1, 1].FormattedValue);
            // The header visibility set before binding survives the rebinding.
            Assert.False(grid.ColumnHeadersVisible);
        }

        [Fact]
        public void ManagedUltraGridInvertsTheBackColorSetOnAColumn()
        {
            ManagedUltraGrid grid = Add(new ManagedUltraGrid { InvertCellSelection = true });
            grid.InitializeLayout += (s, e) => e.Layout.Bands[0].Columns["Nummer"].CellAppearance.BackColor = Color.FromArgb(255, 200, 0);
            grid.DataSource = new List<Artikel> { new Artikel { Nummer = "A-1" } };
            Assert.Equal(Color.FromArgb(0, 55, 255).ToArgb(), grid.Rows[0].Cells["Nummer"].SelectedAppearance.BackColor.ToArgb());
        }

        [Fact]
        public void ManagedBindingListViewAndManagedTreeViewShowDataAddedFromAWorkerThread()
        {
            ManagedBindingListView list = Add(new ManagedBindingListView { View = View.List });
            ManagedTreeView tree = Add(new ManagedTreeView { Top = 100 });
            Show();
            Thread worker = new Thread(() =>
            {
                list.AddItem(new ListViewItem("Eintrag 1"));
                list.AddItem(new ListViewItem("Eintrag 2"));
                TreeNode root = new TreeNode("Wurzel");
                root.Nodes.Add("Kind");
                tree.AddNode(root);
                tree.ExpandAll();
            });
            worker.Start();
            while (!worker.Join(10))
                Application.DoEvents();
            Assert.Equal(new[] { "Eintrag 1", "Eintrag 2" }, new[] { list.Items[0].Text, list.Items[1].Text });
            Assert.Equal("Kind", tree.Nodes[0].Nodes[0].Text);
            Assert.True(tree.Nodes[0].IsExpanded);
        }

        [Fact]
        public void TheConfigurationDialogKeepsItsTitleAndIsDisposedWhenClosed()
        {
            ConfigSettingsDialog dialog = null;
            string title = null;
            _form.ShowConfiguration += (dlg, e) =>
            {
                dialog = dlg;
                e.Handled = true;
                dlg.Shown += (s, a) => { title = dlg.Text; dlg.DialogResult = DialogResult.OK; };
            };
            _form.ShowConfigurationDialog(300, 200, "Einstellungen");
            Assert.Equal("Einstellungen", title);
            Assert.True(dialog.IsDisposed);

            // a form without a style manager opens it too
            using (ManagedForm bare = new ManagedForm())
            {
                bare.ShowConfiguration += (dlg, e) => { e.Handled = true; dlg.Shown += (s, a) => dlg.DialogResult = DialogResult.OK; };
                bare.ShowConfigurationDialog(300, 200, "Einstellungen");
            }
        }
    }
}
