/*
 * Abstract template holding a language and a country, each created fresh for every instance, plus
 * an overridable reload hook.
 */
using MILATIA.Globalization;
using MILATIA.Windows.Templates;

namespace MILATIA.Windows.Templates.ServiceData
{
	public abstract class ServiceDataConfig: TemplateBase
	{
		/// <summary>
		/// Initialised here, so Sprache is not null by default, though the setter does accept null;
		/// _land is handled the same way.
		/// </summary>
		protected Language _sprache=new Language();
		public virtual Language Sprache
		{
			get
			{
				return _sprache;
			}
			set
			{
				_sprache=value;
			}
		}
		
		protected Country _land=new Country();
		public virtual Country Land
		{
			get
			{
				return _land;
			}
			set
			{
				_land=value;
			}
		}
		
		/// <summary>
		/// The base implementation does nothing.
		/// </summary>
		public virtual void ReloadConfig()
		{
		}
	}
}
