/*
 * Gives read-only access to the language, rights and style managers that belong to a form.
 */
using MILATIA.Design;
using MILATIA.Globalization;
using MILATIA.Security;

namespace MILATIA.Windows.Forms
{
    public interface IManagedForm
    {
        LanguageManager LanguageManager { get; }

        RightsManager RightsManager { get; }

        StyleManager StyleManager { get; }
    }
}
