/*
 * Holds three tables that the loaders share. _languageCountrySubstitution has raw "LN…" and "LI…"
 * entries, _allAllowedLanguages has Language objects keyed by number string, and _guiLanguages has
 * texts keyed "L{language}T{text}". A loader fills the raw and text tables, then calls
 * LoadLanguageWithSubstitution to build languages and link their fallbacks. GetText looks a text
 * up along the SubLanguage chain and falls back to the key itself. Setting Language raises
 * LanguageChanged, and any handler that throws is removed.
 */
using MILATIA.Base.Helper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace MILATIA.Globalization
{
    public class LanguageManager : System.ComponentModel.Component
    {
        protected Dictionary<string, object> _languageCountrySubstitution = new Dictionary<string, object>();
        protected Dictionary<string, Language> _allAllowedLanguages = new Dictionary<string, Language>();
        protected Dictionary<string, string> _guiLanguages = new Dictionary<string, string>();
        protected Language _language = null;
        protected Country _country = null;
        public event LanguageChangedDelegate LanguageChanged;

        public Language Language
        {
            get { return _language; }
            set
            {
                if (_language != value)
                {
                    _language = value;
                    SaveInvokeLanguageChanged(value);
                }
            }
        }

        /// <summary>
        /// Each handler is called separately, so one that throws does not stop the rest.
        /// </summary>
        public void SaveInvokeLanguageChanged(Language Language)
        {
            if (LanguageChanged != null)
            {
                LanguageChangedDelegate lcd = null;
                foreach (Delegate del in LanguageChanged.GetInvocationList())
                {
                    try
                    {
                        lcd = (LanguageChangedDelegate)del;
                        lcd(Language);
                    }
                    catch (Exception)
                    {
                        // Removing a handler here is allowed because GetInvocationList returned a
                        // copied array.
                        LanguageChanged -= lcd;
                    }
                }
            }
        }

        public Language[] GetAllAllowedLanguages()
        {
            Language[] l = new Language[_allAllowedLanguages.Values.Count];
            _allAllowedLanguages.Values.CopyTo(l, 0);
            return l;
        }

        /// <summary>
        /// For SprachNr 2 and TextID 15 the key is "L2T15". If it is missing, the SubLanguage is
        /// tried. If there is no SubLanguage, the key string itself is returned.
        /// </summary>
        public string GetText(Language Lang, int TextID)
        {
            string strRetVal = "";
            try
            {
                if (_guiLanguages.ContainsKey("L" + Lang.SprachNr.ToString() + "T" + TextID.ToString()))
                {
                    strRetVal = _guiLanguages["L" + Lang.SprachNr.ToString() + "T" + TextID.ToString()];
                }
                else if (Lang.SubLanguage != null)
                {
                    strRetVal = GetText(Lang.SubLanguage, TextID);
                }
                else
                {
                    strRetVal = "L" + Lang.SprachNr.ToString() + "T" + TextID.ToString();
                }
            }
            catch (Exception)
            {
                strRetVal = "L" + Lang.SprachNr.ToString() + "T" + TextID.ToString();
            }
            return strRetVal;
        }

        public string GetText(int TextID)
        {
            string strRetVal = "";
            try
            {
                // TextID 0 returns an empty string.
                if (TextID != 0)
                {
                    if (_guiLanguages.ContainsKey("L" + _language.SprachNr.ToString() + "T" + TextID.ToString()))
                    {
                        strRetVal = _guiLanguages["L" + _language.SprachNr.ToString() + "T" + TextID.ToString()];
                    }
                    else if (_language.SubLanguage != null)
                    {
                        strRetVal = GetText(_language.SubLanguage, TextID);
                    }
                    else
                    {
                        strRetVal = "L" + _language.SprachNr.ToString() + "T" + TextID.ToString();
                    }
                }
            }
            catch (Exception)
            {
                strRetVal = "L" + _language.SprachNr.ToString() + "T" + TextID.ToString();
            }
            return strRetVal;
        }

        /// <summary>
        /// Searches linearly by number and returns null if no language matches.
        /// </summary>
        public Language GetLanguageBySprNr(short sprNr)
        {
            foreach (Language lang in _allAllowedLanguages.Values)
            {
                if (lang.SprachNr == sprNr) return lang;
            }
            return null;
        }

#region Helper Functions

        /// <summary>
        /// Splits each "LN" entry on '~' and orders the entries by field count, so 4-field entries
        /// (no substitute) come before 5-field ones. It then creates one Language per entry, keyed
        /// by its number string, with a Bitmap if an "LI" entry exists. A final pass links the
        /// substitutes, which works because every Language already exists by then.
        /// </summary>
        protected void LoadLanguageWithSubstitution()
        {
            List<string[]> tmp = new List<string[]>();
            List<string[]> sta = new List<string[]>();
            int maxSubst = 0;

            foreach (string key in _languageCountrySubstitution.Keys)
            {
                // Any key shorter than two characters makes Substring throw.
                if (key.Substring(0, 2) == "LN")
                {
                    string[] v = _languageCountrySubstitution[key].ToString().Split(Convert.ToChar("~"));
                    if (v.Length > maxSubst)
                    {
                        maxSubst = v.Length;
                    }
                    tmp.Add(v);
                }
            }
            for (int i = 0; i <= maxSubst; i++)
            {
                foreach (string[] v in tmp)
                {
                    if (v.Length == i)
                    {
                        sta.Add(v);
                    }
                }
            }

            foreach (string[] v in sta)
            {
                if (_languageCountrySubstitution.ContainsKey("LI" + v[0]))
                {
                    _allAllowedLanguages.Add(v[0],
                            new Language
                            (
                                v[1],
                                Convert.ToInt16(v[0]),
                                v[2],
                                Convert.ToInt16(v[3]),
                                null,
                                (Bitmap)_languageCountrySubstitution["LI" + v[0]]
                            )
                        );
                }
                else
                {
                    _allAllowedLanguages.Add(v[0],
                            new Language
                            (
                                v[1],
                                Convert.ToInt16(v[0]),
                                v[2],
                                Convert.ToInt16(v[3]),
                                null
                            )
                        );
                }
            }

            foreach (string[] v in sta)
            {
                if (v.Length > 4)
                {
                    // v[4] must be the number of a loaded language; otherwise the indexer throws
                    // KeyNotFoundException.
                    _allAllowedLanguages[v[0]].SubLanguage = _allAllowedLanguages[v[4]];
                }
            }
        }

#endregion
    }
}
