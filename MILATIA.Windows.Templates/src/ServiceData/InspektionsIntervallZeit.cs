/*
 * Abstract template holding an interval number, a double time value and a criterion string. Its
 * protected constructor allows creation only through subclasses.
 */
using MILATIA.Collections;
using MILATIA.Windows.Templates;

namespace MILATIA.Windows.Templates.ServiceData
{
	/// <summary>
	/// Beschreibung für InspektionsIntervallZeit.
	/// </summary>
	public abstract class InspektionsIntervallZeit: TemplateBase
	{
		protected InspektionsIntervallZeit()
		{
		}

		
		private int _intervallnr;
		public int IntervallNr
		{
			get
			{
				return _intervallnr;
			}
			set
			{
				_intervallnr = value;
			}
		}
		
		
		/// <summary>
		/// A double, so fractional times are kept; no range check rejects zero or negatives.
		/// </summary>
		private double _zeit;
		public double Zeit
		{
			get
			{
				return _zeit;
			}
			set
			{
				this._zeit=value;
			}
		}
		
		
		/// <summary>
		/// Has no initializer, so it is null until set.
		/// </summary>
		private string _krit;
		public string Krit
		{
			get
			{
				return _krit;
			}
			set
			{
				this._krit=value;
			}
		}
	}
}
