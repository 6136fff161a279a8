/*
 * Abstract template storing one string under the name Bild, null until set. Its protected
 * constructor restricts creation to subclasses.
 */
using MILATIA.Collections;
using MILATIA.Windows.Templates;
using MILATIA.Windows.Templates.Articles;

namespace MILATIA.Windows.Templates.ServiceData
{
	/// <summary>
	/// Beschreibung für RiemenBild.
	/// </summary>
	public abstract class RiemenBild: TemplateBase
	{
		protected RiemenBild()
		{
		}
		
		private string _bild;
		public string Bild
		{
			get
			{
				return _bild;
			}
			set
			{
				_bild=value;
			}
		}
	}
}
