/*
 * Abstract template, built on FzgTypenbasis, for commercial-vehicle type data: Bauart, motor
 * codes, kW and PS ranges, build years, tonnage, axle configuration, a bitmap, and lists of
 * sub-types and detail entries. Every value sits behind a property tagged for template-mode
 * configuration and is stored exactly as given. kW and PS each appear twice, as numeric bounds
 * (KWVon/KWBis, PSVon/PSBis) and as the preformatted strings KwVonBis and PsVonBis. Nothing in the
 * class keeps the two forms in step, so whoever fills one must also fill the other.
 */
using System;
using System.Drawing;

using MILATIA;
using MILATIA.Globalization;
using MILATIA.Configuration;
using MILATIA.Collections;
using MILATIA.Windows.Templates.Articles;

namespace MILATIA.Windows.Templates.Vehicles
{
    /// <summary>
	/// Vorlagenklasse eines Sattelschleppers. Enthält die gemeinsamen Eigenschaften und Methoden
    /// von Sattelschleppern und Aufliegern.
	/// </summary>
	[Serializable]
	[ConfigureClass()]
	public abstract class Nkw : FzgTypenbasis
	{
		#region Eigenschaften
		private string _bauart = "";
		/// <summary>
		/// _mcodelist, _nkwsubtypen and _detail are protected so subclasses can fill them directly;
		/// both lists start null until assigned.
		/// </summary>
		protected string _mcodelist = "";
		private short _kwvon;
		/// <summary>
		/// The upper bounds are nullable and start null, while the lower bounds are plain shorts
		/// starting at 0, so a range with no upper bound can be represented.
		/// </summary>
		private short? _kwbis = null;
		private string _kwvonbis = "";
		private short _psvon;
		private short? _psbis = null;
		private string _psvonbis = "";
		private int _tonnage;
		private string _baujahrvonbis = "";
		protected DataList<NkwSubTyp> _nkwsubtypen;
		private string _achskonfiguration = "";
		protected DataList<NkwDetail> _detail;
		private Bitmap _aw;

        /// <summary>
        /// The setter stores the Bitmap reference as given, so the caller and this object share the
        /// same image instance.
        /// </summary>
        [ConfigureProperty("Aw", ConfigMode = EConfigMode.Template)]
        public Bitmap Aw
		{
			get{ return _aw; }
			set{ _aw = value; }
		}

        [ConfigureProperty("NkwDetail", ConfigMode = EConfigMode.Template)]
        public DataList<NkwDetail> NkwDetail
		{
			get { return _detail; }
			set { _detail = value; }
		}

        [ConfigureProperty("BaujahrVonBis", ConfigMode = EConfigMode.Template)]
        public string BaujahrVonBis
		{
			set{_baujahrvonbis = value;}
			get{return _baujahrvonbis;}
		}

        [ConfigureProperty("KwVonBis", ConfigMode = EConfigMode.Template)]
        public string KwVonBis
		{
			set{_kwvonbis = value;}
			get{return _kwvonbis;}
		}

        [ConfigureProperty("PsVonBis", ConfigMode = EConfigMode.Template)]
        public string PsVonBis
		{
			set{_psvonbis = value;}
			get{return _psvonbis;}
		}

        [ConfigureProperty("MotorCodes", ConfigMode = EConfigMode.Template)]
        public virtual string MotorCodes
		{
			set{_mcodelist = value;}
			get{return _mcodelist;}
		}

        [ConfigureProperty("Bauart", ConfigMode = EConfigMode.Template)]
        public virtual string Bauart
		{
			set{_bauart = value;}
			get{return _bauart;}
		}
        [ConfigureProperty("KWVon", ConfigMode = EConfigMode.Template)]
        public virtual short KWVon
		{
			set{_kwvon = value;}
			get{return _kwvon;}
		}
        [ConfigureProperty("KWBis", ConfigMode = EConfigMode.Template)]
        public virtual short? KWBis
		{
			set{_kwbis = value;}
			get{return _kwbis;}
		}
        [ConfigureProperty("PSVon", ConfigMode = EConfigMode.Template)]
        public virtual short PSVon
		{
			set{_psvon = value;}
			get{return _psvon;}
		}
        [ConfigureProperty("PSBis", ConfigMode = EConfigMode.Template)]
        public virtual short? PSBis
		{
			set{_psbis = value;}
			get{return _psbis;}
		}
        [ConfigureProperty("Tonnage", ConfigMode = EConfigMode.Template)]
        public virtual int Tonnage
		{
			set{_tonnage = value;}
			get{return _tonnage;}
		}
        [ConfigureProperty("Achskonfiguration", ConfigMode = EConfigMode.Template)]
        public virtual string Achskonfiguration
		{
			set{_achskonfiguration = value;}
			get{
                    return _achskonfiguration;
				}
		}

        /// <summary>
        /// NkwSubTypen is virtual, while NkwDetail, Aw and the three range strings are not, so only
        /// the former can be overridden in subclasses.
        /// </summary>
        [ConfigureProperty("NkwSubTypen", ConfigMode = EConfigMode.Template)]
        public virtual DataList<NkwSubTyp> NkwSubTypen
		{
			get{
				return _nkwsubtypen;
				}
			set{
				_nkwsubtypen = value;
				}
		}
		#endregion
	}
}
