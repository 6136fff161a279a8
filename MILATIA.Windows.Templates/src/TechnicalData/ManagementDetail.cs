/*
 * Holds the data of one detail entry as overridable get/set properties over protected fields, with
 * no logic of its own: text fields, an ID and group ID, an info flag, three bitmaps with matching
 * URL strings, and a web proxy. Nothing here loads images from the URLs or validates values, so
 * each property returns exactly what was last assigned.
 */
using System.Drawing;
using System.Net;
using MILATIA.Collections;

namespace MILATIA.Windows.Templates.TechnicalData {
    public abstract class ManagementDetail {
		#region Members
		/// <summary>
		/// No field has an initializer, so strings start as null, numbers as 0 and HasInfo as false
		/// until set.
		/// </summary>
		protected string _Bez;
		protected string _BezScope1;
		protected string _BezScope2;
		protected string _Diagnostic;
		protected string _ExtraInfo;
		protected string _Function;
		protected int _GroupID;
		protected bool _HasInfo;
		/// <summary>
		/// The bitmap setters swap the reference without disposing the previous bitmap, so disposal
		/// stays with whoever created it.
		/// </summary>
		protected Bitmap _Image;
		protected Bitmap _ImageScope1;
		protected Bitmap _ImageScope2;
		/// <summary>
		/// The URL fields are independent of the bitmaps: assigning ImageUrl leaves Image
		/// unchanged, and the reverse.
		/// </summary>
		protected string _ImageScope1Url;
		protected string _ImageScope2Url;
		protected string _ImageUrl;
		protected int _ID;
		protected IWebProxy _Proxy;
		protected string _Specification;
		#endregion

		#region Properties
		public virtual string Bez {
			get {
				return _Bez;
			}
			set {
				_Bez = value;
			}
		}

		public virtual string Diagnostic {
			get {
				return _Diagnostic;
			}
			set {
				_Diagnostic = value;
			}
		}

		public virtual bool HasInfo {
			get {
				return _HasInfo;
			}
			set {
				_HasInfo = value;
			}
		}

		public virtual string ImageUrl {
			get {
				return _ImageUrl;
			}
			set {
				_ImageUrl = value;
			}
		}

		public virtual string ImageScope1Url {
			get {
				return _ImageScope1Url;
			}
			set {
				_ImageScope1Url = value;
			}
		}

		public virtual string ImageScope2Url {
			get {
				return _ImageScope2Url;
			}
			set {
				_ImageScope2Url = value;
			}
		}

		public virtual string Specification {
			get {
				return _Specification;
			}
			set {
				_Specification = value;
			}
		}

		public virtual Bitmap Image {
			get {
				return _Image;
			}
			set {
				_Image = value;
			}
		}

		public virtual Bitmap ImageScope1 {
			get {
				return _ImageScope1;
			}
			set {
				_ImageScope1 = value;
			}
		}

		public virtual Bitmap ImageScope2 {
			get {
				return _ImageScope2;
			}
			set {
				_ImageScope2 = value;
			}
		}

		public virtual IWebProxy Proxy {
			get {
				return _Proxy;
			}
			set {
				_Proxy = value;
			}
		}

		public virtual string Function {
			get {
				return _Function;
			}
			set {
				_Function = value;
			}
		}

		public virtual int ID {
			get {
				return _ID;
			}
			set {
				_ID = value;
			}
		}

		public virtual string ExtraInfo {
			get {
				return _ExtraInfo;
			}
			set {
				_ExtraInfo = value;
			}
		}

		public virtual string BezScope1 {
			get {
				return _BezScope1;
			}
			set {
				_BezScope1 = value;
			}
		}

		public virtual string BezScope2 {
			get {
				return _BezScope2;
			}
			set {
				_BezScope2 = value;
			}
		}
		

		public virtual int GroupID {
			get {
				return _GroupID;
			}
			set {
				_GroupID = value;
			}
		}
		#endregion
	}
}
