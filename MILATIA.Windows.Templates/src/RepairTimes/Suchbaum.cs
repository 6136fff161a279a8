using System;
using MILATIA.Configuration;
using MILATIA;

namespace MILATIA.Windows.Templates.RepairTimes
{
	/// <summary>
    /// Suchbaum Template
	/// </summary>
    [Serializable]
	[ConfigureClass]
    public abstract class Suchbaum
		: ArbeitsWerteBase
	{
		#region Internal fields

		/// <summary>
		/// Defaults to zero until a vehicle number is assigned.
		/// </summary>
		private int _tecdocTypNr = 0;
        /// <summary>
        /// Null means no generic article number is set, which differs from the value zero.
        /// </summary>
        private int? _genartnr = null;
		private ETypArt _typArt;

		#endregion Internal fields

		/// <summary>
        /// TecDoc TypNr/VehicleId des Fahrzeuges
		/// </summary>
        [ConfigureProperty("TecdocTypNr", ConfigMode = EConfigMode.Get)]
		public virtual int TecdocTypNr
		{
			get { return this._tecdocTypNr; }
			set { this._tecdocTypNr = value; }
		}

		/// <summary>
        /// Nummer der Generischen Artikelgruppe
		/// </summary>
		[ConfigureProperty("GenArtNr", ConfigMode=EConfigMode.Get)]
        public virtual int? GenArtNr
		{
			get { return this._genartnr; }
			set	{ this._genartnr = value; }
		}

		/// <summary>
		/// Fahrzeugtyp, für den die Informationen ermittelt sind
		/// </summary>
		[ConfigureProperty("TypArt", ConfigMode=EConfigMode.Get)]
		public virtual ETypArt TypArt
		{
			get { return this._typArt; }
			set { this._typArt = value; }
		}
	}
}
