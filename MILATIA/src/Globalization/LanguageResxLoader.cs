/*
 * Loads the LanguageManager tables from two resx files in the directory of the owner's assembly.
 * Their names are the assembly file name without extension, followed by ".Substitution.resx" or
 * ".Language.resx". Entries are copied as they are, so their keys must already follow the "LN",
 * "LI" and "L…T…" scheme. After loading, the base class builds the Language objects and the first
 * one becomes current.
 */
using MILATIA.Base.Helper;
using System;
using System.IO;
using System.Resources;

namespace MILATIA.Globalization
{
    public class LanguageResxLoader : LanguageManager
    {
        protected string _path = "";
        protected string _file = "";
        protected string _substitutionResxExt = ".Substitution.resx";
        protected string _languageResxExt = ".Language.resx";

        public LanguageResxLoader()
        {
        }

        public LanguageResxLoader(object owner)
        {
        }

        public void LoadFromResx(object owner)
        {
            try
            {
                // For an owner defined in Foo.dll, the files looked for are Foo.Substitution.resx
                // and Foo.Language.resx next to it.
                string f = owner.GetType().Assembly.Location;
                _path = Path.GetDirectoryName(f);
                _file = Path.GetFileNameWithoutExtension(f);
            }
            catch (Exception ex)
            {
                MILATIA.Base.Helper.LogHelper.Add("Path Error: " + ex.Message);
                throw new ApplicationException("Path Error", ex);
            }

            // Both files must exist; otherwise an ApplicationException is thrown and no table is
            // changed.
            if (File.Exists(_path + @"\" + _file + _substitutionResxExt) && File.Exists(_path + @"\" + _file + _languageResxExt))
            {
                LoadSubstitutionFromResx();
                LoadGuiLanguagesFromResx();
                LoadLanguageWithSubstitution();
                _language = GetAllAllowedLanguages()[0];
            }
            else
            {
                throw new ApplicationException("No Substitution or Language Resx found");
            }
        }

        private void LoadSubstitutionFromResx()
        {
            ResXResourceReader rxrr;
            _languageCountrySubstitution.Clear();
            rxrr = new ResXResourceReader(_path + @"\" + _file + _substitutionResxExt);
            rxrr.BasePath = _path;
            // Any read failure or duplicate key ends loading silently and keeps the entries added
            // so far. The reader is still closed in finally.
            try
            {
                rxrr.GetEnumerator();
                foreach (System.Collections.DictionaryEntry de in rxrr)
                {
                    _languageCountrySubstitution.Add(de.Key.ToString(), de.Value);
                }
            }
            catch (Exception)
            { }
            finally
            {
                rxrr.Close();
            }
        }

        private void LoadGuiLanguagesFromResx()
        {
            ResXResourceReader rxrr;
            _guiLanguages.Clear();
            rxrr = new ResXResourceReader(_path + @"\" + _file + _languageResxExt);
            rxrr.BasePath = _path;
            try
            {
                rxrr.GetEnumerator();
                foreach (System.Collections.DictionaryEntry de in rxrr)
                {
                    // Values are stored as strings, and a null value throws here, which ends the
                    // load.
                    _guiLanguages.Add(de.Key.ToString(), de.Value.ToString());
                }
            }
            catch (Exception)
            { }
            finally
            {
                rxrr.Close();
            }
        }
    }
}
