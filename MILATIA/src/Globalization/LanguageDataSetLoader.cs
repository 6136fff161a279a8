/*
 * Fills the LanguageManager tables from a DataSet. The "sprachen" table supplies the language
 * entries and images, and the "texte" table supplies the GUI texts. Both are stored under the same
 * keys the resx loader reads from files. The base class then builds the Language objects, and the
 * first one becomes the current language.
 */
using MILATIA.Base.Helper;
using System;
using System.Linq;
using System.Data;
using System.Drawing;

namespace MILATIA.Globalization
{
    public class LanguageDataSetLoader : LanguageManager
    {
        public LanguageDataSetLoader()
        {
        }

        public LanguageDataSetLoader(object owner)
        {
        }

        public void LoadFromDataSet(object owner, DataSet ds, bool bitmapAsByte)
        {
            // Both tables are required; a missing table throws before any existing data is
            // cleared.
            if (!ds.Tables.Contains("sprachen") || !ds.Tables.Contains("texte"))
            {
                throw new ApplicationException("No Substitution or Language DataTable found");
            }
            LoadSubstitutionFromDataTable(ds.Tables["sprachen"], bitmapAsByte);
            LoadGuiLanguagesFromDataTable(ds.Tables["texte"]);
            LoadLanguageWithSubstitution();
            // This takes the first value the dictionary enumerates. It throws if no language was
            // loaded.
            _language = GetAllAllowedLanguages()[0];
        }

        private void LoadSubstitutionFromDataTable(DataTable dt, bool bitmapAsByte)
        {
            _languageCountrySubstitution.Clear();
            // Any failure ends loading silently and keeps the rows added so far. A duplicate
            // sprnr, for example, makes Add throw and skips all later rows.
            try
            {
                foreach (DataRow row in dt.Rows)
                {
                    if (row["substspr"] != null && row["substspr"] != DBNull.Value)
                    {
                        // The key is "LN" plus sprnr. For sprnr 2, codepage 1252 and substspr 1,
                        // the value is "2~{bez}~{isocode}~1252~1". The fifth field only exists
                        // when a substitute is given.
                        _languageCountrySubstitution.Add($"LN{row["sprnr"]}", $"{row["sprnr"]}~{row["bez"]}~{row["isocode"]}~{row["wincodepage"]}~{row["substspr"]}");
                    }
                    else
                    {
                        _languageCountrySubstitution.Add($"LN{row["sprnr"]}", $"{row["sprnr"]}~{row["bez"]}~{row["isocode"]}~{row["wincodepage"]}");
                    }
                    if (row["image"] != null && row["image"] != DBNull.Value)
                    {
                        if (bitmapAsByte)
                        {
                            // With bitmapAsByte the column holds encoded image bytes. Otherwise
                            // the value is stored as is, and LoadLanguageWithSubstitution later
                            // casts it to Bitmap, so it must already be one.
                            _languageCountrySubstitution.Add($"LI{row["sprnr"]}", new Bitmap(new System.IO.MemoryStream((byte[])row["image"])));
                        }
                        else
                        {
                            _languageCountrySubstitution.Add($"LI{row["sprnr"]}", row["image"]);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void LoadGuiLanguagesFromDataTable(DataTable dt)
        {
            _guiLanguages.Clear();
            try
            {
                foreach (DataRow row in dt.Rows)
                {
                    if (row["bez"] != null && row["bez"] != DBNull.Value)
                    {
                        // The key "L{sprnr}T{beznr}" is the one GetText builds. Rows with a null
                        // bez are skipped, and a non-string bez throws and ends the load.
                        _guiLanguages.Add($"L{row["sprnr"]}T{row["beznr"]}", (string)row["bez"]);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
