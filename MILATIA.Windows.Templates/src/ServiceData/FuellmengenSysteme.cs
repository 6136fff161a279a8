/*
 * Abstract template giving subclasses a protected DataList of FuellmengenSystem entries, which no
 * property exposes and which starts null.
 */
using MILATIA.Globalization;
using MILATIA.Collections;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.ServiceData
{
    /// <summary>
    /// Vorlagenklasse für Füllmengensysteme
    /// </summary>
    public abstract class FuellmengenSysteme : TemplateBase
    {
        #region Felder
        protected DataList<FuellmengenSystem> _arrFuellSys;

        #endregion
    }
}
