using MILATIA.Globalization;
using MILATIA.Collections;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.ServiceData
{
	/// <summary>
	/// Vorlagenklasse einer Intervallrueckstellung
	/// </summary>
	public abstract class IntervallReset : TemplateBase
	{
		#region Eigenschaften
		/// <summary>
		/// A list rather than a single string, since a reset may carry several URLs or callable
		/// methods; null until assigned.
		/// </summary>
		private DataList<string> _url;

        /// <summary>
        /// Rückstellurl bzw. ansprechbare Methode der Intervallrückstellung.
        /// </summary>
		public DataList<string> Url
		{
			get{return _url;}
			set{_url = value; }
		}
		#endregion
	}
}
