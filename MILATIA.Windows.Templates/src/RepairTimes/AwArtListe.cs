/*
 * Abstract, configuration-tagged provider of AwArt lists keyed by ETypArt. The base GetAwArtListe
 * throws NotImplementedException, so a subclass must override it.
 */
using System;

using MILATIA.Collections;
using MILATIA.Windows.Templates;

using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.RepairTimes {
    [Serializable]
    [ConfigureClass()]
    public abstract class AwArtListe : ArbeitsWerteBase
    {
        #region Constructor

        protected AwArtListe() {
        }
        #endregion Constructor

        # region Methods 

        public virtual DataList<AwArt> GetAwArtListe(ETypArt typ)
        {
            throw new NotImplementedException();
        }
        #endregion Methods
	}

}
