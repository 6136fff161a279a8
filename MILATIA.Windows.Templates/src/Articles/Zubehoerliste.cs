using System;
using System.Data.SqlClient;
using MILATIA.Configuration;
using MILATIA;
using MILATIA.Collections;

namespace MILATIA.Windows.Templates.Articles
{
    /// <summary>
    /// Zubehoerliste Template
    /// </summary>
    [Serializable]
    [ConfigureClass]
    public abstract class Zubehoerliste
        : TemplateBase
    {
        /// <summary>
        /// Die Zubehoerlisten-Artikel.
        /// </summary>
        [ConfigureProperty("Zubehoerlistenartikel", ConfigMode=EConfigMode.Get)]
        public virtual DataList<Zubehoerlistenartikel> Zubehoerlistenartikel { get {return null; } set {} }

    } //End class Zubehoerliste
}
