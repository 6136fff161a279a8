/*
 * Holds plain data for an updater run: a value-type record of one file transfer's name,
 * transferred volume, total volume and percent, and a settings class with switches, paths,
 * identifiers, display values and proxy options. Neither type computes anything, since every
 * member is a field behind a get/set pair, so keeping values consistent, such as Percent with the
 * two volumes, is up to whoever fills them.
 */
using System;
using System.Xml.Serialization;
using MILATIA.Net;

namespace MILATIA.WinApp.Updater
{
	/// <summary>
	/// As a struct it is copied whole on each assignment or pass, so a receiver that changes its
	/// copy leaves the sender's instance unchanged.
	/// </summary>
	public struct FileProgressEventArgs{
		private string _name;
		private decimal _transferdVolume;
		private decimal _totalVolume;
		private decimal _percent;
		public string Name {
			get {
				return _name;
			}
			set {
				_name = value;
			}
		}
		
		public decimal TransferdVolume {
			get {
				return _transferdVolume;
			}
			set {
				_transferdVolume = value;
			}
		}
		
		public decimal TotalVolume {
			get {
				return _totalVolume;
			}
			set {
				_totalVolume = value;
			}
		}
		
		public decimal Percent {
			get {
				return _percent;
			}
			set {
				_percent = value;
			}
		}
	}

	/// <summary>
	/// It derives from MILATIA.Net.Proxy and also stores a separate reference in its Proxy
	/// property, so the inherited members and that property are kept apart.
	/// </summary>
	public class Aufrufparams : MILATIA.Net.Proxy
	{
		private bool _NoMessage = false;
		public bool NoMessage
		{
			get { return _NoMessage; }
			set { _NoMessage = value; }
		}

		private bool _NoQuestion = false;
		public bool NoQuestion
		{
			get { return _NoQuestion; }
			set { _NoQuestion = value; }
		}

		/// <summary>
		/// Unlike the other string settings, Name has no initializer and stays null until it is
		/// set.
		/// </summary>
		private string _Name;
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		private string _Param = "";
		public string Param
		{
			get { return _Param; }
			set { _Param = value; }
		}

		private string _Version = "";
		public string Version
		{
			get { return _Version; }
			set { _Version = value; }
		}

		private string _Path = "";
		public string Path
		{
			get { return _Path; }
			set { _Path = value; }
		}

		private string _UpdatePath = "";
		public string UpdatePath
		{
			get { return _UpdatePath; }
			set { _UpdatePath = value; }
		}

		private string _BackupPath = "";
		public string BackupPath
		{
			get { return _BackupPath; }
			set { _BackupPath = value; }
		}

		private string _GUID = "";
		public string GUID
		{
			get { return this._GUID; }
			set { this._GUID = value; }
		}

		private short _SprachID = 0x4;
		public short SprachID
		{
			get { return _SprachID; }
			set { _SprachID = value; }
		}

		/// <summary>
		/// Nullable, so null marks that no choice was made, which is distinct from an explicit true
		/// or false.
		/// </summary>
		private Nullable<bool> _useproxy = null;
		public Nullable<bool> useproxy
		{
			get { return _useproxy; }
			set { _useproxy = value; }
		}

		private bool _UseConfig = false;
		public bool UseConfig
		{
			get { return _UseConfig; }
			set { _UseConfig = value; }
		}

		/// <summary>
		/// Null until it is assigned, because nothing in this class creates it.
		/// </summary>
		private MILATIA.Net.Proxy _Proxy;
		public MILATIA.Net.Proxy Proxy
		{
			get
			{
				return _Proxy;
			}
			set
			{
				_Proxy = value;
			}
		}

		private string _AppText = "";
		public string AppText
		{
			get { return _AppText; }
			set { _AppText = value; }
		}

		private bool _TestMode = false;
		public bool TestMode
		{
			get { return _TestMode; }
			set { _TestMode = value; }
		}

		private string _ImagePfad = "";
		public string ImagePfad
		{
			get { return _ImagePfad; }
			set { _ImagePfad = value; }
		}

		private string _BGColor = "";
		public string BGColor
		{
			get { return _BGColor; }
			set { _BGColor = value; }
		}

		private string _BGColorGB = "";
		public string BGColorGB
		{
			get { return _BGColorGB; }
			set { _BGColorGB = value; }
		}

	}
}
