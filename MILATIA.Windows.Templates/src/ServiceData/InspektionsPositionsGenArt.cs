/*
 * Abstract template carrying a single virtual GenArtNr integer, which reads 0 until a value is
 * assigned.
 */
using MILATIA.Collections;
using MILATIA.Configuration;
using MILATIA.Windows.Templates;
using MILATIA.Windows.Templates.Articles;

namespace MILATIA.Windows.Templates.ServiceData
{
	public abstract class InspektionsPositionsGenArt: TemplateBase
	{
		
		private int _genartnr;
		public virtual int GenArtNr
		{
			get
			{
				return _genartnr;
			}
			set
			{
				_genartnr = value;
			}
		}


	}
}
