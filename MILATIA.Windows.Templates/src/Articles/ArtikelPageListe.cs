/*
 * Abstract article-page template whose two GetPagesArtlist overloads return a
 * DataList<ArtikelPage>. One overload narrows by search tree and node id, the other by a synonym
 * string, and both return data only through an override.
 */
using System;
using MILATIA.Configuration;
using MILATIA.Collections;

namespace MILATIA.Windows.Templates.Articles
{
    [Serializable()]
    [ConfigureClass()]
    public abstract class ArtikelPageListe: TemplateBase
    {
        #region Methoden

        public virtual DataList<ArtikelPage> GetPagesArtlist(ETypArt typ, short suchbaumId, int knotenId, int genArtNr, short einspNr, short max)
        {
            throw new NotImplementedException();
        }

        public virtual DataList<ArtikelPage> GetPagesArtlist(ETypArt typ, int genArtNr, short einspNr, string syn, short max)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
