/*
 * Holds configurable, serializable data made of two strings, a nullable number, a priority integer
 * and six boolean flags, each exposed as an overridable property marked with ConfigureProperty
 * whose key equals the property name. Setters only assign, so no flag combination, number or
 * priority value is checked.
 */
using System;
using System.Drawing.Design;
using MILATIA.Configuration;
using MILATIA.Collections;

namespace MILATIA.Windows.Templates.Vehicles {
	[ConfigureClass()]
	[Serializable()]
	public abstract class Hersteller : TemplateBase{
		#region Members
		/// <summary>
		/// The strings start empty rather than null, so reading Bez or Kurzkennzeichen on a fresh
		/// instance gives "".
		/// </summary>
		protected string _bez = "";
        /// <summary>
        /// HerstellerNr starts at 0, not null; it becomes null only when null is assigned
        /// explicitly, so 0 and null are distinct states.
        /// </summary>
        protected int? _herstellerNr = 0;
        protected string _kurzKennzeichen = "";
        /// <summary>
        /// The flags are independent: setting one never clears another, so an entry can have both
        /// IsPKW and IsNKW true.
        /// </summary>
        protected bool _isAchse;
        protected bool _isGetriebe;
        protected bool _isMotor;
        protected bool _isNKW;
        protected bool _isPKW;
        protected bool _isVergleich;
        /// <summary>
        /// Prio defaults to 0, and nothing in this class orders entries by it.
        /// </summary>
        protected int _prio;
		#endregion

		#region Properties
		[ConfigureProperty("Kurzkennzeichen", ConfigMode = EConfigMode.Simple)]
        public virtual string Kurzkennzeichen {
			get {
				return _kurzKennzeichen;
			}
			set {
                _kurzKennzeichen = value;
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

		[ConfigureProperty("IsPKW", ConfigMode = EConfigMode.Simple)]
        public virtual bool IsPKW {
			get {
				return _isPKW;
			}
			set {
				_isPKW = value;
			}
		}

		[ConfigureProperty("IsNKW", ConfigMode = EConfigMode.Simple)]
        public virtual bool IsNKW {
			get {
				return _isNKW;
			}
			set {
				_isNKW = value;
			}
		}

		[ConfigureProperty("IsMotor", ConfigMode = EConfigMode.Simple)]
        public virtual bool IsMotor {
			get {
				return _isMotor;
			}
			set {
				_isMotor = value;
			}
		}

		[ConfigureProperty("IsAchse", ConfigMode = EConfigMode.Simple)]
        public virtual bool IsAchse {
			get {
				return _isAchse;
			}
			set {
				_isAchse = value;
			}
		}

		[ConfigureProperty("IsGetriebe", ConfigMode = EConfigMode.Simple)]
        public virtual bool IsGetriebe {
			get {
				return _isGetriebe;
			}
			set {
				_isGetriebe = value;
			}
		}

		[ConfigureProperty("IsVergleich", ConfigMode = EConfigMode.Simple)]
        public virtual bool IsVergleich {
			get {
				return _isVergleich;
			}
			set {
				_isVergleich = value;
			}
		}

		[ConfigureProperty("HerstellerNr", ConfigMode = EConfigMode.Simple)]
        public virtual int? HerstellerNr {
			get {
				return _herstellerNr;
			}
			set {
				_herstellerNr = value;
			}
		}

		[ConfigureProperty("Prio", ConfigMode = EConfigMode.Simple)]
        public virtual int Prio {
			get {
				return _prio;
			}
			set {
				_prio = value;
			}
		}
		#endregion
 	}
}
