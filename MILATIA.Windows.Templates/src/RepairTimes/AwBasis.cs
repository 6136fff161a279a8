using System;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.RepairTimes
{
	/// <summary>
    /// AwBasis Template
	/// </summary>
    [Serializable]
	[ConfigureClass]
    public abstract class AwBasis
		: ArbeitsWerteBase
	{
		#region Internal fields

		/// <summary>
		/// Both values default to zero until the configuration system or a subclass assigns them.
		/// </summary>
		private int _herstellerNr = 0;
		private int _basis = 0;

		#endregion

		/// <summary>
        /// Die Herstellernummer des Fahrzeuges.
		/// </summary>
        [ConfigureProperty("HerstellerNr", ConfigMode=EConfigMode.Get)]
		public virtual int HerstellerNr
		{
			// Only a get mode is declared for configuration, but the setter stays public and
			// virtual so that derived templates can fill the value.
			get { return this._herstellerNr; }
			set { this._herstellerNr = value; }
		}

		/// <summary>
        /// Die numerische Basis für den Arbeitswert.
		/// </summary>
        [ConfigureProperty("Basis", ConfigMode=EConfigMode.Get)]
		public virtual int Basis
		{
			get { return this._basis; }
			set { this._basis = value; }
		}
	}
}
