/*
 * Abstract drawing node with a text, a bitmap, an optional sort number, child drawings, a web
 * proxy and an image URL. SubDrawings holds children of the same type, so drawings form a tree.
 * Nothing here fetches ImageUrl into Image or uses Proxy; both are only stored.
 */
using System.Net;

using MILATIA.Collections;

namespace MILATIA.Windows.Templates.TechnicalData
{
	public abstract class TechnicalDrawing
	{
		
		protected string _Bez;

	  public virtual string Bez
	  {
		  get
		  {
			  return _Bez;
		  }
		  set
		  {
			  _Bez = value;
		  }
	  }

		protected System.Drawing.Bitmap _Image;

	  public virtual System.Drawing.Bitmap Image
	  {
		  get
		  {
			  return _Image;
		  }
		  set
		  {
			  _Image = value;
		  }
	  }

		/// <summary>
		/// Nullable, so a drawing can have no sort position at all, which is distinct from 0.
		/// </summary>
		protected int? _SortNr;

	  public virtual int? SortNr
	  {
		  get
		  {
			  return _SortNr;
		  }
		  set
		  {
			  _SortNr = value;
		  }
	  }


		protected ManagedList<TechnicalDrawing> _SubDrawings;

	  public virtual ManagedList<TechnicalDrawing> SubDrawings
	  {
		  get
		  {
			  return _SubDrawings;
		  }
		  set
		  {
			  _SubDrawings = value;
		  }
	  }
		
		protected IWebProxy _Proxy;
		
		public virtual IWebProxy Proxy
		{
			get
			{
				return _Proxy;
			}
			set
			{
				_Proxy=value;
			}
		}
		
		
		protected string _ImageUrl;
		
		public virtual string ImageUrl
		{
			get
			{
				return _ImageUrl;
			}
			set
			{
				_ImageUrl=value;
			}
		}

	}
}
