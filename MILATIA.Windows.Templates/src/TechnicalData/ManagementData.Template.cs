using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using MILATIA.Collections;
using MILATIA.Base.Windows;

namespace MILATIA.Windows.Templates.TechnicalData
{
	/// <summary>
	/// Managementdaten zum Fahrzeugtyp
	/// </summary>
	public abstract class ManagementData
	{
		#region Member
		/// <summary>
		/// Holds the proxy for web requests that load data such as the image behind ImageUrl; null
		/// until it is set.
		/// </summary>
		protected IWebProxy _Proxy;
		protected string _Bez;
		protected int _ID;
		protected int? _SortNr;
		protected int _Type;
		protected string _ImageUrl;
		/// <summary>
		/// Image and ImageUrl are stored independently; setting one does not load or clear the
		/// other.
		/// </summary>
		protected Bitmap _Image;
		/// <summary>
		/// Details and schema locations are keyed by integer and stay null until they are assigned.
		/// </summary>
		protected ManagedDictionary<int,ManagementDetail> _Details;
		protected Dictionary<int, ManagedImagePosition> _SchemaLocations;
		protected int _VividId;
		protected TechnicalData _TechnicalData;
		/// <summary>
		/// Starts false. Callers set it once components are loaded, so a repeat load can be
		/// skipped; resetting it to false allows a reload.
		/// </summary>
		protected bool _ComponentsLoaded = false;
		#endregion Member
		#region Properties
		/// <summary>
		/// Gets / Sets the Proxy
		/// </summary>
		public virtual IWebProxy Proxy {
			get { return _Proxy; }
			set { _Proxy = value; }
		}
		/// <summary>
		/// Gets / Sets the Bez
		/// </summary>
		public virtual string Bez {
			get { return _Bez; }
			set { _Bez = value; }
		}
		/// <summary>
		/// Gets / Sets the ID
		/// </summary>
		public virtual int ID {
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// Gets / Sets the SortNr
		/// </summary>
		public virtual int? SortNr {
			get { return _SortNr; }
			set { _SortNr = value; }
		}
		/// <summary>
		/// Gets / Sets the Type
		/// </summary>
		public virtual int Type {
			get { return _Type; }
			set { _Type = value; }
		}
		/// <summary>
		/// Gets / Sets the ImageUrl
		/// </summary>
		public virtual string ImageUrl {
			get { return _ImageUrl; }
			set { _ImageUrl = value; }
		}
		/// <summary>
		/// Gets / Sets the Image
		/// </summary>
		public virtual Bitmap Image {
			get { return _Image; }
			set { _Image = value; }
		}
		/// <summary>
		/// Gets / Sets the Details
		/// </summary>
		public virtual ManagedDictionary<int,ManagementDetail> Details {
			get { return _Details; }
			set { _Details = value; }
		}
		/// <summary>
		/// Gets / Sets the SchemaLocations
		/// </summary>
		public virtual Dictionary<int, ManagedImagePosition> SchemaLocations {
			get { return _SchemaLocations; }
			set { _SchemaLocations = value; }
		}
		#endregion Properties
		#region Methoden
		public virtual bool ComponentsLoaded
		{
			get { return _ComponentsLoaded; }
			set { _ComponentsLoaded = value; }
		}
		#endregion Methoden
	}
}
