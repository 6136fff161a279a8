/*
 * Abstract search-tree node that extends the Infragistics UltraTreeNode, so instances can be
 * placed directly in an UltraTree control while also carrying template fields. Each field sits
 * behind a virtual property tagged for template-mode configuration. The setters store values
 * without touching the node's own text, children or position in the tree.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

using MILATIA.Globalization;
using MILATIA.Configuration;
using MILATIA.Collections;

namespace MILATIA.Windows.Templates.RepairTimes
{
    /// <summary>
    /// Vorlagenklasse eines Suchbaumknoten
    /// </summary>
    [Serializable]
    [ConfigureClass()]
    public abstract class Suchbaumknoten : UltraTreeNode
	{
		#region Eigenschaften
		private int _tecdocTypNr;
		private ETypArt _typArt;
		private string _awnr;
		private string _bez;
		/// <summary>
		/// GenArtNr is nullable and starts null, so a node without that number is distinguishable
		/// from one holding 0.
		/// </summary>
		private int? _genartnr = null;
		/// <summary>
		/// ChildAw and ChildNodes are plain flags that start false; nothing here sets them from the
		/// node's actual child collection.
		/// </summary>
		private bool _childAw;
		private bool _childNodes;
		/// <summary>
		/// KnotenID and ParentKnotenID are plain ints defaulting to 0, and this class does not link
		/// them to the control's parent-child structure.
		/// </summary>
		private int _knotenID;
		private int _parentKnotenID;
		private short _sortnr;

        [ConfigureProperty("TypArt", ConfigMode = EConfigMode.Template)]
        public virtual ETypArt TypArt
		{
			get{return _typArt;}
			set{_typArt = value;}
		}
        [ConfigureProperty("TecdocTypNr", ConfigMode = EConfigMode.Template)]
        public virtual int TecdocTypNr
		{
			get{return _tecdocTypNr;}
			set{_tecdocTypNr = value;}
		}
        [ConfigureProperty("AwNr", ConfigMode = EConfigMode.Template)]
        public virtual string AwNr
		{
			get{return _awnr;}
			set{_awnr = value;}
		}
        [ConfigureProperty("Bez", ConfigMode = EConfigMode.Template)]
        public virtual string Bez
		{
			get{return _bez;}
			set{_bez = value;}
		}
        [ConfigureProperty("SortNr", ConfigMode = EConfigMode.Template)]
        public virtual short SortNr
		{
			get{return _sortnr;}
			set{_sortnr = value;}
		}
        [ConfigureProperty("ParentKnotenID", ConfigMode = EConfigMode.Template)]
        public virtual int ParentKnotenID
		{
			get{return _parentKnotenID;}
			set{_parentKnotenID = value;}
		}
        [ConfigureProperty("KnotenID", ConfigMode = EConfigMode.Template)]
        public virtual int KnotenID
		{
			get{return _knotenID;}
			set{_knotenID = value;}
		}
        [ConfigureProperty("ChildNodes", ConfigMode = EConfigMode.Template)]
        public virtual bool ChildNodes
		{
			get{return _childNodes;}
			set{_childNodes = value;}
		}
        [ConfigureProperty("ChildAw", ConfigMode = EConfigMode.Template)]
        public virtual bool ChildAw
		{
			get{return _childAw;}
			set{_childAw = value;}
		}
        [ConfigureProperty("GenArtNr", ConfigMode = EConfigMode.Template)]
        public virtual int? GenArtNr
		{
			get{return _genartnr;}
			set{_genartnr = value;}
		}
		#endregion
	}
}
