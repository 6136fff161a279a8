/*
 * Abstract template holding a remark number and a remark text as virtual properties. Unlike the
 * Articles templates, it carries no Serializable or ConfigureProperty attributes.
 */
using MILATIA.Collections;
using MILATIA.Windows.Templates;

namespace MILATIA.Windows.Templates.ServiceData
{
	/// <summary>
	/// Beschreibung für Betriebsstoffbemerkung.
	/// </summary>
	public abstract class FuellmengenBemerkung: TemplateBase
	{
		protected FuellmengenBemerkung()
		{
		}
		
		private int _bemnr;
		public virtual int BemerkungsNr
		{
			get
			{
				return _bemnr;
			}
			set
			{
				_bemnr=value;
			}
		}
		
		/// <summary>
		/// Has no initializer, so Bez reads null until it is set.
		/// </summary>
		private string _bez;		
		public virtual string Bez
		{
			get
			{
				return _bez;
			}
			set
			{
				_bez=value;
			}
		}
	}
}
