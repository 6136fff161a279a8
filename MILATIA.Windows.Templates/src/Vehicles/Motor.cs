/*
 * Holds a configurable, serializable record of codes, free-text attributes and paired Von/Bis
 * numeric values, each exposed through an overridable property marked with ConfigureProperty under
 * its own name. Setters only assign, so no range is checked and nothing keeps a Von value at or
 * below its Bis value. The fields are private, so subclasses that override a property still reach
 * the stored value only through the base property.
 */
using System;
using MILATIA.Configuration;
using MILATIA.Collections;


// ReSharper disable CheckNamespace
namespace MILATIA.Windows.Templates.Vehicles
    // ReSharper restore CheckNamespace
{
    [Serializable()]
    [ConfigureClass()]
    public abstract class Motor : Typenbasis {
		#region Members
		/// <summary>
		/// Because the class is Serializable, formatter-based serialization writes these private
		/// fields by name, so renaming or retyping one changes how stored data maps back.
		/// </summary>
		private short _ccmlitersteuerbis;
		private short _ccmlitersteuervon;
		/// <summary>
		/// The CcmLiter values are short, limited to -32768..32767, while the Ccm values below are
		/// int; copying between them needs an explicit cast.
		/// </summary>
		private short _ccmlitertechbis;
		private short _ccmlitertechvon;
        private int _ccmsteuerbis;
        private int _ccmsteuervon;
        private int _ccmtechbis;
        private int _ccmtechvon;
        /// <summary>
        /// DrehmomentBis is int but DrehmomentVon is short, so assigning Bis to Von needs a cast;
        /// unchecked, 40000 becomes 40000 - 65536 = -25536.
        /// </summary>
        private int _drehmomentbis;
        private short _drehmomentvon;
        private int _bohrung;
        private int _hub;
        /// <summary>
        /// Byte fields such as this one, Ventile and Zylinder hold 0..255; an unchecked cast of 300
        /// stores 44.
        /// </summary>
        private byte _kurbelwellenlager;
        private short _kwbis;
        private short _kwvon;
		/// <summary>
		/// The string fields start as "" rather than null, so a fresh instance returns empty
		/// strings from every text property.
		/// </summary>
		private string _motorart = "";
		private string _abgasnorm = "";
		private string _kraftstoffart = "";
		private string _kraftstoffaufbereitung = "";
		private string _kuehlart = "";
		private string _motorbauform = "";
		private string _motorbeatmung = "";
		private string _motorcode = "";
		private string _motorsteuerung = "";
		private string _motorverwendung = "";
        /// <summary>
        /// The numeric fields have no initializer and start at 0, so an unset value cannot be told
        /// apart from a stored 0.
        /// </summary>
        private short _psbis;
        private short _psvon;
		private int _umdrehungmindrehmomentbis;
        private int _umdrehungmindrehmomentvon;
        private int _umdrehungminkwbis;
        private int _umdrehungminkwvon;
        private byte _ventile;
		private string _ventilsteuerung = "";
		private string _verkaufsbez = "";
        /// <summary>
        /// Verdichtung is short while VerdichtungBis is int, the same mismatch as DrehmomentVon and
        /// DrehmomentBis.
        /// </summary>
        private short _verdichtung;
		private int _verdichtungbis;
        private byte _zylinder;
		private string _zylinderbauform = "";
		#endregion

		#region Properties
		/// <summary>
		/// Every property in this class passes its own name as the ConfigureProperty key with
		/// Simple mode, and its getter and setter touch only its own field.
		/// </summary>
		[ConfigureProperty("Motorcode", ConfigMode = EConfigMode.Simple)]
        public virtual string Motorcode {
			get {
				return _motorcode;
			}
			set {
                _motorcode = value;
			}
		}

		/// <summary>
		/// KWVon and KWBis are set independently; a caller can store a Von above its Bis and the
		/// class keeps both as given.
		/// </summary>
		[ConfigureProperty("KWVon", ConfigMode = EConfigMode.Simple)]
        public virtual short KWVon {
			get {
				return _kwvon;
			}
			set {
				_kwvon = value;
			}
		}

		[ConfigureProperty("KWBis", ConfigMode = EConfigMode.Simple)]
        public virtual short KWBis {
			get {
				return _kwbis;
			}
			set {
				_kwbis = value;
			}
		}

		[ConfigureProperty("PSVon", ConfigMode = EConfigMode.Simple)]
        public virtual short PSVon {
			get {
				return _psvon;
			}
			set {
				_psvon = value;
			}
		}

		[ConfigureProperty("PSBis", ConfigMode = EConfigMode.Simple)]
        public virtual short PSBis {
			get {
				return _psbis;
			}
			set {
				_psbis = value;
			}
		}

		[ConfigureProperty("Ventile", ConfigMode = EConfigMode.Simple)]
        public virtual byte Ventile {
			get {
				return _ventile;
			}
			set {
				_ventile = value;
			}
		}

		[ConfigureProperty("Zylinder", ConfigMode = EConfigMode.Simple)]
        public virtual byte Zylinder {
			get {
				return _zylinder;
			}
			set {
				_zylinder = value;
			}
		}

		/// <summary>
		/// Verdichtung has no Von suffix and is tied to VerdichtungBis by name only; neither setter
		/// reads or changes the other.
		/// </summary>
		[ConfigureProperty("Verdichtung", ConfigMode = EConfigMode.Simple)]
        public virtual short Verdichtung {
			get {
				return _verdichtung;
			}
			set {
                _verdichtung = value;
            }
		}

		[ConfigureProperty("VerdichtungBis", ConfigMode = EConfigMode.Simple)]
        public virtual int VerdichtungBis {
			get {
				return _verdichtungbis;
			}
			set {
				_verdichtungbis = value;
			}
		}

		[ConfigureProperty("DrehmomentVon", ConfigMode = EConfigMode.Simple)]
        public virtual short DrehmomentVon {
			get {
				return _drehmomentvon;
			}
			set {
				_drehmomentvon = value;
			}
		}

		/// <summary>
		/// Widening DrehmomentVon into DrehmomentBis needs no cast, but the reverse does because
		/// this property is int.
		/// </summary>
		[ConfigureProperty("DrehmomentBis", ConfigMode = EConfigMode.Simple)]
        public virtual int DrehmomentBis {
			get {
				return _drehmomentbis;
			}
			set {
				_drehmomentbis = value;
			}
		}

		[ConfigureProperty("CcmSteuerVon", ConfigMode = EConfigMode.Simple)]
        public virtual int CcmSteuerVon {
			get {
				return _ccmsteuervon;
			}
			set {
				_ccmsteuervon = value;
			}
		}

		[ConfigureProperty("CcmSteuerBis", ConfigMode = EConfigMode.Simple)]
        public virtual int CcmSteuerBis {
			get {
				return _ccmsteuerbis;
			}
			set {
				_ccmsteuerbis = value;
			}
		}

		[ConfigureProperty("CcmTechVon", ConfigMode = EConfigMode.Simple)]
        public virtual int CcmTechVon {
			get {
				return _ccmtechvon;
			}
			set {
				_ccmtechvon = value;
			}
		}

		[ConfigureProperty("CcmTechBis", ConfigMode = EConfigMode.Simple)]
        public virtual int CcmTechBis {
			get {
				return _ccmtechbis;
			}
			set {
				_ccmtechbis = value;
			}
		}

		/// <summary>
		/// CcmLiterSteuerVon and CcmLiterSteuerBis are separate short values from CcmSteuerVon and
		/// CcmSteuerBis; setting one pair does not update the other.
		/// </summary>
		[ConfigureProperty("CcmLiterSteuerVon", ConfigMode = EConfigMode.Simple)]
        public virtual short CcmLiterSteuerVon {
			get {
				return _ccmlitersteuervon;
			}
			set {
				_ccmlitersteuervon = value;
			}
		}

		[ConfigureProperty("CcmLiterSteuerBis", ConfigMode = EConfigMode.Simple)]
        public virtual short CcmLiterSteuerBis {
			get {
				return _ccmlitersteuerbis;
			}
			set {
				_ccmlitersteuerbis = value;
			}
		}

		[ConfigureProperty("CcmLiterTechVon", ConfigMode = EConfigMode.Simple)]
        public virtual short CcmLiterTechVon {
			get {
				return _ccmlitertechvon;
			}
			set {
				_ccmlitertechvon = value;
			}
		}

		
		[ConfigureProperty("CcmLiterTechBis", ConfigMode = EConfigMode.Simple)]
        public virtual short CcmLiterTechBis {
			get {
				return _ccmlitertechbis;
			}
			set {
				_ccmlitertechbis = value;
			}
		}

		[ConfigureProperty("Motorverwendung", ConfigMode = EConfigMode.Simple)]
        public virtual string Motorverwendung {
			get {
				return _motorverwendung;
			}
			set {
				_motorverwendung = value;
			}
		}

		[ConfigureProperty("Motorbauform", ConfigMode = EConfigMode.Simple)]
        public virtual string Motorbauform {
			get {
				return _motorbauform;
			}
			set {
				_motorbauform = value;
			}
		}

		[ConfigureProperty("Kraftstoffart", ConfigMode = EConfigMode.Simple)]
        public virtual string Kraftstoffart {
			get {
				return _kraftstoffart;
			}
			set {
				_kraftstoffart = value;
			}
		}

		
		[ConfigureProperty("Kraftstoffaufbereitung", ConfigMode = EConfigMode.Simple)]
		public virtual string Kraftstoffaufbereitung {
			get {
				return _kraftstoffaufbereitung;
			}
			set {
				_kraftstoffaufbereitung = value;
			}
		}

		/// <summary>
		/// The UmdrehungMin pairs are int and so are not bound by the short range that KWVon and
		/// PSVon have.
		/// </summary>
		[ConfigureProperty("UmdrehungMinKWVon", ConfigMode = EConfigMode.Simple)]
        public virtual int UmdrehungMinKWVon {
			get {
				return _umdrehungminkwvon;
			}
			set {
				_umdrehungminkwvon = value;
			}
		}

		
		[ConfigureProperty("UmdrehungMinKWBis", ConfigMode = EConfigMode.Simple)]
        public virtual int UmdrehungMinKWBis {
			get {
				return _umdrehungminkwbis;
			}
			set {
				_umdrehungminkwbis = value;
			}
		}

		[ConfigureProperty("UmdrehungMinDrehmomentVon", ConfigMode = EConfigMode.Simple)]
        public virtual int UmdrehungMinDrehmomentVon {
			get {
				return _umdrehungmindrehmomentvon;
			}
			set {
				_umdrehungmindrehmomentvon = value;
			}
		}

		[ConfigureProperty("UmdrehungMinDrehmomentBis", ConfigMode = EConfigMode.Simple)]
        public virtual int UmdrehungMinDrehmomentBis {
			get {
				return _umdrehungmindrehmomentbis;
			}
			set {
				_umdrehungmindrehmomentbis = value;
			}
		}

		/// <summary>
		/// Kurbelwellenlager is byte, so a value above 255 must be cast before assignment and wraps
		/// when the cast is unchecked.
		/// </summary>
		[ConfigureProperty("Kurbelwellenlager", ConfigMode = EConfigMode.Simple)]
        public virtual byte Kurbelwellenlager {
			get {
				return _kurbelwellenlager;
			}
			set {
				_kurbelwellenlager = value;
			}
		}

		/// <summary>
		/// Bohrung and Hub are independent ints; nothing here computes anything from them or checks
		/// them against the Ccm values.
		/// </summary>
		[ConfigureProperty("Bohrung", ConfigMode = EConfigMode.Simple)]
        public virtual int Bohrung {
			get {
				return _bohrung;
			}
			set {
				_bohrung = value;
			}
		}

		[ConfigureProperty("Hub", ConfigMode = EConfigMode.Simple)]
        public virtual int Hub {
			get {
				return _hub;
			}
			set {
				_hub = value;
			}
		}

		/// <summary>
		/// Motorart through Motorbeatmung are free text; no setter restricts them to a set of
		/// values, and assigning null stores null in place of the empty default.
		/// </summary>
		[ConfigureProperty("Motorart", ConfigMode = EConfigMode.Simple)]
        public virtual string Motorart {
			get {
				return _motorart;
			}
			set {
				_motorart = value;
			}
		}

		[ConfigureProperty("Abgasnorm", ConfigMode = EConfigMode.Simple)]
        public virtual string Abgasnorm {
			get {
				return _abgasnorm;
			}
			set {
				_abgasnorm = value;
			}
		}

		[ConfigureProperty("Zylinderbauform", ConfigMode = EConfigMode.Simple)]
        public virtual string Zylinderbauform {
			get {
				return _zylinderbauform;
			}
			set {
				_zylinderbauform = value;
			}
		}

		[ConfigureProperty("Motorsteuerung", ConfigMode = EConfigMode.Simple)]
        public virtual string Motorsteuerung {
			get {
				return _motorsteuerung;
			}
			set {
				_motorsteuerung = value;
			}
		}

		
		[ConfigureProperty("Ventilsteuerung", ConfigMode = EConfigMode.Simple)]
		public virtual string Ventilsteuerung {
			get {
				return _ventilsteuerung;
			}
			set {
				_ventilsteuerung = value;
			}
		}

		[ConfigureProperty("Kuehlart", ConfigMode = EConfigMode.Simple)]
        public virtual string Kuehlart {
			get {
				return _kuehlart;
			}
			set {
				_kuehlart = value;
			}
		}

		
		[ConfigureProperty("VerkaufsBez", ConfigMode = EConfigMode.Simple)]
		public virtual string VerkaufsBez {
			get {
				return _verkaufsbez;
			}
			set {
				_verkaufsbez = value;
			}
		}

		/// <summary>
		/// Motorbeatmung, like the other text properties, returns "" until set, since its field is
		/// initialized to the empty string.
		/// </summary>
		[ConfigureProperty("Motorbeatmung", ConfigMode = EConfigMode.Simple)]
        public virtual string Motorbeatmung {
			get {
				return _motorbeatmung;
			}
			set {
				_motorbeatmung = value;
			}
		}
        #endregion
    }
}
