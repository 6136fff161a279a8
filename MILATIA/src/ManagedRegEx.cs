using System.Text.RegularExpressions;

namespace MILATIA
{
    /// <summary>
    /// eine Verwaltung für freqeunte benutzte reguläre Ausdrücke
    /// </summary>
    public class ManagedRegEx: Regex
    {    
        
        /// <summary>
        /// Matches runs of non-digits, including empty ones, so Replace with "" keeps only the
        /// digits. The shared static instance is compiled once and reused by every caller.
        /// </summary>
        static Regex _rxOnlyDigits = new Regex(@"\D*", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);
        /// <summary>
        /// Matches one character at a time outside ASCII letters and digits, so Replace with ""
        /// keeps only letters and digits.
        /// </summary>
        static Regex _rxOnlyAlphaNumeric = new Regex(@"[^a-zA-Z0-9]", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        /// <summary>
        /// regulärer Ausdruck um Ziffern von einem string abzuziehen
        /// </summary>
        public static Regex OnlyDigits
        {
            get { return _rxOnlyDigits; }
        }

        /// <summary>
        /// regulärer Ausdruck um nur Buchstaben zu erhalten
        /// </summary>
        public static Regex OnlyAlphaNumeric
        {
            get { return _rxOnlyAlphaNumeric; }
        }
    }
}
