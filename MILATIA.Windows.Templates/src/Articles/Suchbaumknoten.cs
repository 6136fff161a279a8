using System;
using Infragistics.Win.UltraWinTree;
using MILATIA;
using MILATIA.Collections;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Articles
{
	/// <summary>
    /// Suchbaumknoten Template.
	/// </summary>
    [Serializable]
	[ConfigureClass]
    public abstract class Suchbaumknoten
		: UltraTreeNode
	{
		#region Internal fields

		/// <summary>
		/// The two child flags default to false, so a new node reports no children until they are
		/// set.
		/// </summary>
		private bool _chnodes = false;
		private bool _chgenarts = false;
		/// <summary>
		/// The search tree id is a short, so values outside the short range cannot be stored.
		/// </summary>
		private short _suchbaumID = 0;
        private int _knotenid = 0;
        private short _sortnr = 0;
        /// <summary>
        /// Zero is the default and is indistinguishable from a real node id of zero.
        /// </summary>
        private int _parentknotenid = 0;
		/// <summary>
		/// The label starts as an empty string, not null, so reading it before assignment yields an
		/// empty value.
		/// </summary>
		private string _bez = "";
		/// <summary>
		/// Unlike the search tree template, the vehicle number here is nullable, so null marks a
		/// node with no vehicle.
		/// </summary>
		private int? _tecdocTypNr = null;
		private ETypArt _typArt;

		#endregion

		/// <summary>
		/// Information, ob mindestens ein Knoten ChildNodes oder ChildGenArts besitzt.
		/// </summary>
		[ConfigureProperty("ChildNodes", ConfigMode=EConfigMode.Get)]
		public virtual bool ChildNodes
		{
			get { return this._chnodes; }
			set { this._chnodes = value;}
		}

		/// <summary>
		/// Information, ob mindestens ein Knoten (außer ggf. ChildNodes) ChildGenArts besitzt.
		/// </summary>
		[ConfigureProperty("ChildGenArts", ConfigMode=EConfigMode.Get)]
		public virtual bool ChildGenArts
		{
			get { return this._chgenarts; }
			set { this._chgenarts = value;}
		}

		/// <summary>
		/// Die ID des zum Knoten gehörigen Suchbaumes.
		/// </summary>
		[ConfigureProperty("SuchbaumID", ConfigMode=EConfigMode.Get)]
		public virtual short SuchbaumID
		{
			get { return this._suchbaumID; }
			set { this._suchbaumID = value;}
		}

		/// <summary>
		/// Die ID des Knotens.
		/// </summary>
		[ConfigureProperty("KnotenID", ConfigMode=EConfigMode.Get)]
		public virtual int KnotenID
		{
			get { return this._knotenid; }
			set { this._knotenid = value;}
		}

		/// <summary>
		/// Sortiernummer.
		/// </summary>
		[ConfigureProperty("SortNr", ConfigMode=EConfigMode.Get)]
		public virtual short SortNr
		{
			get { return this._sortnr; }
			set { this._sortnr = value;}
		}

		/// <summary>
		/// EKNR-ID des Vorgängerknotens.
		/// </summary>
		[ConfigureProperty("ParentKnotenID", ConfigMode=EConfigMode.Get)]
		public virtual int ParentKnotenID
		{
			get { return this._parentknotenid; }
			set { this._parentknotenid = value;}
		}

		/// <summary>
		/// Bezeichnung des Knotens.
		/// </summary>
		[ConfigureProperty("Bez", ConfigMode=EConfigMode.Get)]
		public virtual string Bez
		{
			get { return this._bez; }
			set { this._bez = value;}
		}

		/// <summary>
        /// TecDoc-Fahrzeug-TypNr.
		/// </summary>
		[ConfigureProperty("TecdocTypNr", ConfigMode=EConfigMode.Get)]
		public virtual int? TecdocTypNr
		{
			get { return this._tecdocTypNr; }
			set { this._tecdocTypNr = value;}
		}

		/// <summary>
		/// Fahrzeugtyp, für den die Informationen ermittelt sind
		/// </summary>
		[ConfigureProperty("TypArt", ConfigMode=EConfigMode.Get)]
		public virtual ETypArt TypArt
		{
			get { return this._typArt; }
			set { this._typArt = value;}
		}
	}
}
