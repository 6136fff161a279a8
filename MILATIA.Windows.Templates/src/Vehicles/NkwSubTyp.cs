/*
 * Abstract serializable template describing a subtype. It holds a text, a sort number, nullable
 * build-year bounds, an identifier string, a chassis string, a byte array, and lists of
 * NkwSubTypMotor, NkwFahrerhaus, NkwGetriebe, NkwRadstand, NkwFederung and NkwReifen items. Every
 * property is virtual, tagged ConfigureProperty in Simple mode rather than the Advanced mode used
 * by most templates here, and only stores and returns its field.
 */
using System;
using System.Drawing.Design;
using MILATIA.Configuration;
using MILATIA.Collections;
using MILATIA.Windows.Templates.Vehicles;


// ReSharper disable CheckNamespace
namespace MILATIA.Windows.Templates.Vehicles {
    [Serializable()]
    [ConfigureClass()]
    // ReSharper restore CheckNamespace
	public abstract class NkwSubTyp : TemplateBase {
		#region Members
        /// <summary>
        /// This field and the _nkwid and _fahrgestell strings start empty, while the list fields
        /// and _volt start null.
        /// </summary>
        private string _bez = "";
        /// <summary>
        /// Nullable, so an open bound is null. NkwSubTypMotor uses non-nullable dates instead,
        /// whose unset value is DateTime.MinValue.
        /// </summary>
        private DateTime? _bjbis;
        private DateTime? _bjvon;
        /// <summary>
        /// Each list is null until assigned, so callers must create or assign one before adding
        /// items to it.
        /// </summary>
        private DataList<NkwSubTypMotor> _motoren;
        private DataList<NkwFahrerhaus> _fahrerhaeuser;
        private DataList<NkwGetriebe> _getriebe;
        private DataList<NkwRadstand> _radstaende;
        private DataList<NkwFederung> _federungen;
        private DataList<NkwReifen> _reifen;
        /// <summary>
        /// A short, so it ranges over -32768..32767, and it reads 0 until set.
        /// </summary>
        private short _sortnr;
        private string _nkwid = "";
        private string _fahrgestell  = "";
        /// <summary>
        /// Volt returns this array itself, not a copy, so any change a caller makes to its elements
        /// is seen by this object.
        /// </summary>
        private byte[] _volt;
		#endregion

		#region Properties
		[ConfigureProperty("SortNr", ConfigMode = EConfigMode.Simple)]
        public virtual short SortNr {
			get {
				return _sortnr;
			}
			set {
				_sortnr = value;
			}
		}

		[ConfigureProperty("Bez", ConfigMode = EConfigMode.Simple)]
        public virtual string Bez {
			get {
				return _bez;
			}
			set {
				_bez = value;
			}
		}

		[ConfigureProperty("BaujahrVon", ConfigMode = EConfigMode.Simple)]
        public virtual DateTime? BaujahrVon {
			get {
				return _bjvon;
			}
			set {
				_bjvon = value;
			}
		}

		[ConfigureProperty("BaujahrBis", ConfigMode = EConfigMode.Simple)]
        public virtual DateTime? BaujahrBis {
			get {
				return _bjbis;
			}
			set {
				_bjbis = value;
			}
		}

		[ConfigureProperty("Motoren", ConfigMode = EConfigMode.Simple)]
        public virtual DataList<NkwSubTypMotor> Motoren {
			get {
				return _motoren;
			}
			set {
				_motoren = value;
			}
		}

		[ConfigureProperty("NKWID", ConfigMode = EConfigMode.Simple)]
        public virtual string NKWID
        {
			get {
				return _nkwid;
			}
			set {
				_nkwid = value;
			}
		}

		[ConfigureProperty("Volt", ConfigMode = EConfigMode.Simple)]
        public virtual byte[] Volt {
			get {
				return _volt;
			}
			set {
				_volt = value;
			}
		}

		[ConfigureProperty("Fahrerhaeuser", ConfigMode = EConfigMode.Simple)]
        public virtual DataList<NkwFahrerhaus> Fahrerhaeuser {
			get {
				return _fahrerhaeuser;
			}
			set {
				_fahrerhaeuser = value;
			}
		}

		[ConfigureProperty("Getriebe", ConfigMode = EConfigMode.Simple)]
        public virtual DataList<NkwGetriebe> Getriebe {
			get {
				return _getriebe;
			}
			set {
				_getriebe = value;
			}
		}

		[ConfigureProperty("Radstaende", ConfigMode = EConfigMode.Simple)]
        public virtual DataList<NkwRadstand> Radstaende {
			get {
				return _radstaende;
			}
			set {
				_radstaende = value;
			}
		}

		[ConfigureProperty("Federungen", ConfigMode = EConfigMode.Simple)]
        public virtual DataList<NkwFederung> Federungen {
			get {
				return _federungen;
			}
			set {
				_federungen = value;
			}
		}

		[ConfigureProperty("Reifen", ConfigMode = EConfigMode.Simple)]
        public virtual DataList<NkwReifen> Reifen {
			get {
				return _reifen;
			}
			set {
				_reifen = value;
			}
		}

		[ConfigureProperty("Fahrgestell", ConfigMode = EConfigMode.Simple)]
        public virtual string Fahrgestell {
			get {
				return this._fahrgestell;
			}
			set {
				this._fahrgestell = value;
			}
		}
		#endregion
	}
}
