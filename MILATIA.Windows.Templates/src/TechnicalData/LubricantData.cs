/*
 * Abstract holder for a lubricant entry with a text, a sort number and a list of details, plus a
 * protected TechnicalData reference that has no property.
 */
using MILATIA.Collections;

namespace MILATIA.Windows.Templates.TechnicalData
{
	public abstract class LubricantData
	{
		/// <summary>
		/// Only subclasses can read or assign it, and it is null until they do.
		/// </summary>
		protected TechnicalData _TechnicalData;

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

		protected int _SortNr;

	  public virtual int SortNr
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

		/// <summary>
		/// Null until assigned, so callers iterating Details must handle null.
		/// </summary>
		protected ManagedList<LubricantDetail> _Details;

	  public virtual ManagedList<LubricantDetail> Details
	  {
		  get
		  {
			  return _Details;
		  }
		  set
		  {
			  _Details = value;
		  }
	  }
	}
}
