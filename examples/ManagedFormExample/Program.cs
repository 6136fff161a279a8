using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MILATIA.Design;
using MILATIA.Globalization;
using MILATIA.Security;
using MILATIA.Windows.Forms;
using MILATIA.Windows.Forms.Controls;
using MILATIA.Windows.Forms.InfragisticsControls;

namespace ManagedFormExample
{
    /// <summary>
    /// A ManagedForm whose controls take their texts from a LanguageManager, their state from a
    /// RightsManager and their colours from a StyleManager (Example.sty beside the program).
    /// </summary>
    static class Program
    {
        private class Artikel
        {
            public string Nummer { get; set; }
            public string Bezeichnung { get; set; }
        }

        [STAThread]
        static void Main()
        {
            DataSet ds = new DataSet();
            DataTable languages = ds.Tables.Add("sprachen");
            foreach (string c in new[] { "sprnr", "bez", "isocode", "wincodepage", "substspr", "image" })
                languages.Columns.Add(c);
            languages.Rows.Add("1", "Deutsch", "de", "1252", null, null);
            languages.Rows.Add("2", "English", "en", "1252", null, null);
            DataTable texts = ds.Tables.Add("texte");
            foreach (string c in new[] { "sprnr", "beznr", "bez" })
                texts.Columns.Add(c);
            string[] de = { "Beispiel", "Sprache wechseln", "Artikel", "Bearbeiten erlaubt", "Bemerkung" };
            string[] en = { "Example", "Switch language", "Articles", "Editing allowed", "Remark" };
            for (int i = 0; i < de.Length; i++)
            {
                texts.Rows.Add("1", (i + 1).ToString(), de[i]);
                texts.Rows.Add("2", (i + 1).ToString(), en[i]);
            }
            LanguageDataSetLoader lm = new LanguageDataSetLoader();
            lm.LoadFromDataSet(null, ds, false);
            lm.Language = lm.GetLanguageBySprNr(1);

            RightsManager rm = new RightsManager { RightsOkayAction = ERightsAction.Enabled, RightsFailedAction = ERightsAction.Disabled, Rights = new List<int>() };
            StyleManager sm = new StyleManager();
            sm.LoadDirectory(AppDomain.CurrentDomain.BaseDirectory);
            sm.ActiveStyle = "Example";

            ManagedForm form = new ManagedForm { TextID = 1, Width = 480, Height = 360, LanguageManager = lm, RightsManager = rm, StyleManager = sm };
            ManagedButton language = new ManagedButton { TextID = 2, Left = 10, Top = 10, Width = 150 };
            language.Click += (s, e) => lm.Language = lm.GetLanguageBySprNr((short)(lm.Language.SprachNr == 1 ? 2 : 1));
            ManagedCheckBox allowed = new ManagedCheckBox { TextID = 4, Left = 180, Top = 10, Width = 200 };
            allowed.CheckedChanged += (s, e) => rm.Rights = allowed.Checked ? new List<int> { 1 } : new List<int>();
            ManagedLabel remark = new ManagedLabel { TextID = 5, Left = 10, Top = 50, Width = 100 };
            ManagedTextBox text = new ManagedTextBox { TextID = -1, Left = 120, Top = 48, Width = 260, NeededRights = new List<int> { 1 } };
            ManagedUltraGroupBox group = new ManagedUltraGroupBox { TextID = 3, Left = 10, Top = 90, Width = 440, Height = 200 };
            ManagedUltraGrid grid = new ManagedUltraGrid { TextID = -1, Dock = DockStyle.Fill };
            group.Controls.Add(grid);
            form.Controls.AddRange(new Control[] { language, allowed, remark, text, group });
            grid.DisplayLayout.Bands[0].ColHeadersVisible = true;
            grid.DataSource = new List<Artikel> { new Artikel { Nummer = "A-100", Bezeichnung = "Bremsscheibe" }, new Artikel { Nummer = "B-200", Bezeichnung = "Ölfilter" } };
            Application.Run(form);
        }
    }
}
