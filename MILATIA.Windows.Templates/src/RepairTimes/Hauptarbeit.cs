/*
 * Abstract serializable ArbeitsWert subtype holding a bitmap, two existence flags, and lists of
 * criteria, linked jobs and preceding or following jobs, each exposed through an Advanced-mode
 * ConfigureProperty property. The flags are stored separately and are not computed from the lists,
 * so callers must keep them consistent themselves.
 */
using System;

using MILATIA.Collections;

using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.RepairTimes
{
	/// <summary>
	/// Beschreibung für Hauptarbeit.
	/// </summary>
	/// 
	[Serializable()]
	[ConfigureClass()]
	public abstract class Hauptarbeit: ArbeitsWert
	{
		
		private System.Drawing.Bitmap _wk;
		
		private bool _existvorfolgeaw;
		private bool _existvbaw;
		
		/// <summary>
		/// Protected and without a property here, like _hinweis, so only subclasses read or set it;
		/// null until assigned.
		/// </summary>
		protected int[] _genarts;
		/// <summary>
		/// The list fields all start null, so each getter returns null until a list is assigned.
		/// </summary>
		protected DataList<AwKrit> _arrAwKrit;
		protected DataList<Verbundarbeit> _arrVb;
		protected DataList<VorFolgeArbeit> _arrVorFolge;
		/// <summary>
		/// Empty string by default, unlike the list and array fields.
		/// </summary>
		protected string _hinweis="";
		
		#region "GET/SET-Methoden für das ArbeitswertDetail-Objekt"

		/// <summary>
		/// Not virtual, unlike the flag and criteria properties, so subclasses cannot override it;
		/// the same holds for Verbund and VorFolge.
		/// </summary>
		[ConfigureProperty("Wk",ConfigMode=EConfigMode.Advanced)]
		public System.Drawing.Bitmap Wk
		{
			get
			{
				return this._wk;
			}
			set
			{
				this._wk = value;
			}
		}


		[ConfigureProperty("ExistVorFolgeAw",ConfigMode=EConfigMode.Advanced)]
		public virtual bool ExistVorFolgeAw
		{
			get
			{
				return this._existvorfolgeaw;
			}
			set
			{
				this._existvorfolgeaw = value;
			}
		}


		[ConfigureProperty("ArrAwKrit",ConfigMode=EConfigMode.Advanced)]
		public virtual DataList<AwKrit> ArrAwKrit
		{
			get
			{
				return this._arrAwKrit;
			}
			set
			{
				this._arrAwKrit = value;
			}
		}


		[ConfigureProperty("Verbund",ConfigMode=EConfigMode.Advanced)]
		public DataList<Verbundarbeit> Verbund
		{
			get
			{
				return this._arrVb;
			}
			set
			{
				this._arrVb = value;
			}
		}


		[ConfigureProperty("VorFolge",ConfigMode=EConfigMode.Advanced)]
		public DataList<VorFolgeArbeit> VorFolge
		{
			get
			{
				return this._arrVorFolge;
			}
			set
			{
				this._arrVorFolge = value;
			}
		}


		[ConfigureProperty("ExistVbAw",ConfigMode=EConfigMode.Advanced)]
		public virtual bool ExistVbAw
		{
			get
			{
				return this._existvbaw;
			}
			set
			{
				this._existvbaw = value;
			}
		}

		#endregion
	}
}
