/*
 * Defines region types: delegates for country and language changes, an enum of country reference
 * kinds, and an enum of languages with fixed, non-contiguous numeric codes. It also declares an
 * interface for holding a language manager and a region manager interface that exposes the current
 * language and country, the allowed lists and their change events.
 */
namespace MILATIA.Globalization {
    public delegate void CountryChangedDelegate(Country Country);

    public delegate void LanguageChangedDelegate(Language Language);

    public enum ECountryRefTyp {
        SchlüsselNr_Deutschland = 0,
        Kennzeichen_Norwegen = 1,
        Kennzeichen_Niederlande = 2,
        SchlüsselNr_Frankreich = 3,
        SchlüsselNr_Österreich = 4,
        NKW_ID = 5,
        Kennzeichen_Finnland = 6,
        Kennzeichen_FinnlandAd = 7,
        VRM_GB = 8,
        VRM_VIN_GB = 9,
        SchlüsselNr_Schweiz = 10,
        VIN_Slownien = 11,
        Kennzeichen_Schweden = 12,
        /// <summary>
        /// Keine is -1, outside the 0 to 12 range of the other kinds.
        /// </summary>
        Keine = -1
    }

    public enum ELanguages {
        Englisch = 4,
        Französisch = 6,
        Italienisch = 7,
        Spanisch = 8,
        Niederländisch = 9,
        Dänisch = 10,
        Schwedisch = 11,
        Norwegisch = 12,
        Portugiesisch = 15,
        Russisch = 16,
        Tschechisch = 18,
        Polnisch = 19,
        Rumänisch = 21,
        Wallonisch = 88,
        Flämisch = 89
    }

    public interface ILanguageManager {
        LanguageManager LanguageManager { get; set; }
    }

    public interface IRegionManager {
        Language Language { get; set; }
        Language[] GetAllAllowedLanguages();
        event LanguageChangedDelegate LanguageChanged;
        Country Country { get; set; }
        Country[] GetAllAllowedCountrys();
        event CountryChangedDelegate CountryChanged;
    }
}
