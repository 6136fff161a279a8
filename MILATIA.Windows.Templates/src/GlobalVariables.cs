using System.Data.SqlClient;
using MILATIA.Configuration;
using MILATIA;
using MILATIA.Globalization;

namespace MILATIA.Windows.Templates
{
    /// <summary>
    /// Zugriff DAL (Database Access Layer) Klasse definieren.
    /// </summary>
    public interface IDalConfig
    {
        /// <summary>
        /// Reloads the configuration and may replace the values behind the properties below.
        /// </summary>
        void ReloadConfig();

        MILATIA.Globalization.Language Sprache { get; set; }
        MILATIA.Globalization.Country Land { get; set; }
        string Waehrung { get; set; }
        string Benutzername { get; set; }
        /// <summary>
        /// The password is held as a plain string property with both get and set.
        /// </summary>
        string Passwort { get; set; }
    }

    public interface ITyp
    {
        /// <summary>
        /// Lets callers read or set the vehicle type without knowing the concrete template.
        /// </summary>
        MILATIA.ETypArt TypArt { get; set; }
    }
} // End namespace Templates
