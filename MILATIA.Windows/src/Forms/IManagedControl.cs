/*
 * Declares what a managed control takes part in: language, rights and style managers, the rights
 * it needs, a text ID, and callbacks for when rights, language or style change.
 */
using MILATIA.Design;
using MILATIA.Globalization;
using MILATIA.Security;
using System.Collections.Generic;

namespace MILATIA.Windows.Forms
{
    public interface IManagedControl
    {
        LanguageManager LanguageManager { get; set; }

        RightsManager RightsManager { get; set; }

        StyleManager StyleManager { get; set; }

        List<int> NeededRights { get; set; }

        ERightsAction RightsAction { set; }

        void RightsChanged();

        int TextID { get; set; }

        void LanguageChanged(Language language);

        void StyleChanged();
    }
}
