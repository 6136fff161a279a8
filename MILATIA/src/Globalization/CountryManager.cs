/*
 * Keeps the set of allowed countries and the currently selected one, and notifies listeners when
 * the selection changes. CountryResxLoader fills the base class's dictionaries in its constructor
 * from a substitution resx next to the owning assembly. It turns the "CN" entries into Country
 * objects keyed by number and attaches a "CI" bitmap where one exists. The constructor then
 * selects the first allowed country without raising the event. Later assignments to Country raise
 * CountryChanged through SaveInvokeCountryChanged.
 */
using System;
using System.IO;
using System.Resources;
using System.Collections;
using System.Collections.Generic;
using MILATIA.Base.Helper;
using System.Reflection;

namespace MILATIA.Globalization
{
	[Serializable]
	public abstract class CountryManager : System.ComponentModel.Component
	{
		/// <summary>
		/// Calls each subscriber on its own, so one failing handler does not stop the rest. A
		/// handler that throws is unsubscribed and its exception is swallowed. Removing it inside
		/// the loop is allowed because GetInvocationList returns a snapshot.
		/// </summary>
		public void SaveInvokeCountryChanged(Country Country)
		{

			if (CountryChanged != null)
			{
				CountryChangedDelegate del = null;

				foreach (Delegate d in CountryChanged.GetInvocationList())
				{
					try
					{
						del = (CountryChangedDelegate)d;
						del(Country);
					}
					catch (Exception)
					{
						CountryChanged -= del;
					}
				}
			}
		}

		#region Members
		/// <summary>
		/// Raw resx entries by key: "CN..." keys hold '~'-separated country records, and "CI" plus
		/// a country number holds that country's bitmap.
		/// </summary>
		protected Dictionary<string,object> _languageCountrySubstitution = new Dictionary<string,object>();
		/// <summary>
		/// Keyed by the country number exactly as written in the record's first field.
		/// </summary>
		protected	Dictionary<string,Country>  _allAllowedCountrys = new Dictionary<string,Country>();
		protected	Country                     _country;        // selected Country
		#endregion

		#region Constructors
		protected CountryManager()
		{}
		#endregion

		#region Properties,Indexers
        public event CountryChangedDelegate CountryChanged;

        public Country Country
		{
			get
			{
				return _country;
			}
			set
			{

				// Compared by reference, so assigning the same instance again raises nothing,
				// while a separate but equal Country does raise the event. A null value is
				// accepted and passed to the handlers.
				if (_country!=value)
				{
					_country = value;
                    SaveInvokeCountryChanged(value);
				}
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// holt alle erlaubten Länder
		/// </summary>
		/// <returns></returns>
		public Country[] GetAllAllowedCountrys()
		{
			// Returns a new array on each call, so callers may change it without touching the
			// dictionary. With no countries loaded, the array is empty.
			Country[] alc = new Country[_allAllowedCountrys.Values.Count];
            _allAllowedCountrys.Values.CopyTo(alc, 0);
			return alc;
		}
		#endregion

	}

	/// <summary>
	/// CountryResxLoader lädt die Länderdaten aus den Resx-Dateien neben der Assembly
	/// </summary>
	public class CountryResxLoader: CountryManager 
	{
		#region Members
		protected   string  _path = "";
		protected   string  _file = "";
		protected   string  _substitutionResxExt = ".Substitution.resx";
		protected   string  _languageResxExt = ".Language.resx";
		#endregion

		#region Konstruktoren
		public CountryResxLoader( object owner)
		{
			try
			{
                // A null owner throws inside this try. Any failure here is logged and rethrown as
                // ApplicationException, so no half-built loader is returned.
                string path = owner.GetType().Assembly.Location;
                _path = System.IO.Path.GetDirectoryName(path);
 				_file = System.IO.Path.GetFileNameWithoutExtension(path);
			}
			catch (Exception ex)
			{
				LogHelper.Add("Path Error: " + ex.Message);
				throw new System.ApplicationException("Path Error",ex);
			} 
			// Both files must exist. For an assembly at C:\App\Tool.dll these are
			// C:\App\Tool.Substitution.resx and C:\App\Tool.Language.resx, but only the
			// substitution file is read here.
			if (System.IO.File.Exists(_path + @"\" + _file + _substitutionResxExt) &&
				System.IO.File.Exists(_path + @"\" + _file + _languageResxExt) )
			{
				LoadSubstitutionFromResx();
                LoadCountryWithSubstitution();
				// Assigns the field, not the property, so no CountryChanged event fires. If no
				// country was loaded, indexing [0] throws out of the constructor.
				_country =  GetAllAllowedCountrys()[0];
			
			}
			else
				throw new System.ApplicationException("No Substitution or Language Resx found");
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Lädt Substitution in _languageCountrySubstitution
		/// </summary>
		private void LoadSubstitutionFromResx()
		{
			_languageCountrySubstitution.Clear();
			// BasePath lets file references inside the resx resolve relative to the assembly
			// folder.
			ResXResourceReader reader = new ResXResourceReader(_path + @"\" + _file + _substitutionResxExt );
			reader.BasePath = _path;
			try
			{
				reader.GetEnumerator();
				foreach( DictionaryEntry d in reader)
				{
					// A read error or a duplicate key ends the loop and is swallowed. The entries
					// added so far are kept, and the finally block still closes the reader.
					_languageCountrySubstitution.Add(d.Key.ToString(),d.Value);
				}

			}
			catch (Exception)
			{
			}
			finally
			{
                reader.Close();
			}
        }

        /// <summary>
        /// Vorhandene Länder laden
        /// </summary>
        private void LoadCountryWithSubstitution()
        {
            #region Loading from substitution

            List<string[]>  _listCountrys = new List<string[]> ();
            List<string[]> _orderedListCountrys = new List<string[]>();
            int maxIndex = 0 ; // Überbreite des Arrays
            foreach (string key in _languageCountrySubstitution.Keys)
            {
                // A key shorter than two characters makes Substring throw
                // ArgumentOutOfRangeException, which leaves the constructor.
                if (key.Substring(0,2) == "CN")
                {
                    string[] tempCountry = (_languageCountrySubstitution[key]).ToString().Split('~');
                    if (tempCountry.Length > maxIndex)
                        maxIndex = tempCountry.Length;
                    _listCountrys.Add(tempCountry);
                }
            }
            // Sortieren nach Signifikanz
            // root Länder sortieren nach def. Signifikanz
            for (int x = 0; x <= maxIndex; x++)
            {
                // Orders the records by field count, fewest first: records with 5, 7 and 5 fields
                // come out as 5, 5, 7. The outer loop runs to maxIndex inclusive so that the
                // longest records are included.
                foreach (string[] s in _listCountrys)
                {
                    if (s.Length == x)
                        _orderedListCountrys.Add(s);
                }
            }

            foreach (string[] s in _orderedListCountrys)
            {
                if (_languageCountrySubstitution.ContainsKey("CI" + s[0]))
                {
                    // Record layout: field 0 is the country number (parsed to Int16 and also used
                    // as the key), field 1 is Bez, field 2 IsoCode, field 3 Wkz and field 4 the
                    // integer ECountryRefTyp, while Lkz is always "". Fewer than five fields, a
                    // non-numeric number, a repeated number or a "CI" value that is not a Bitmap
                    // throws.
                    _allAllowedCountrys.Add(s[0], new Country(s[1], Convert.ToInt16(s[0]), s[2], s[3], "",  (ECountryRefTyp) Convert.ToInt32(s[4]),(System.Drawing.Bitmap) _languageCountrySubstitution["CI" + s[0]] ));
                }
                else
                {
                    _allAllowedCountrys.Add(s[0], new Country(s[1], Convert.ToInt16(s[0]), s[2], s[3], "", (ECountryRefTyp)Convert.ToInt32(s[4])));
                }
            }
            
            #endregion
        }
		#endregion
	}
}
