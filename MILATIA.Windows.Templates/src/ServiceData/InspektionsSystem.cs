using System;

using MILATIA.Globalization;
using MILATIA.Collections;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.ServiceData
{
	/// <summary>
	/// Vorlage eines Inspektionssystems
	/// </summary>
	public abstract class InspektionsSystem : TemplateBase
	{
		#region Felder

		/// <summary>
		/// Filled by derived templates; stays null until a subclass or loader assigns it, so
		/// readers must allow for a missing list.
		/// </summary>
		protected DataList<InspektionsIntervall> _arrInspIntervalle;
		#endregion

		#region Eigenschaften

		/// <summary>
		/// Zero means no KTypNr was set, because the field has no initialiser.
		/// </summary>
		private int _ktypnr;
		/// <summary>
		/// TecDoc KTypNr
		/// </summary>
		public virtual int KtypNr
		{
			set { _ktypnr = value; }
			get { return _ktypnr; }
		}

		private ETypArt _typ;
		/// <summary>
		/// Typ Variable [Type Variable]
		/// </summary>
		public ETypArt Typ
		{
			set { _typ = value; }
			get { return _typ; }
		}

		private int _systemnr;
		/// <summary>
		/// ServiceData-SystemNr
		/// </summary>
		public virtual int SystemNr
		{
			set { _systemnr = value; }
			get { return _systemnr; }
		}

		/// <summary>
		/// Starts as null rather than empty, unlike the string fields of other templates, so a
		/// caller comparing or splitting it must check for null first.
		/// </summary>
		private string _krit;
		/// <summary>
		/// Inspektionssystemkriterien [Inspection System Criteria]
		/// </summary>
		public virtual string Krit
		{   
			set { _krit = value; }
			get { return _krit; }
		}

		#endregion
	}
}
