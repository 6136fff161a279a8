using MILATIA.Collections;

namespace MILATIA.Windows.Templates.TechnicalData
{
	/// <summary>
	/// One node in a tree of adjustment values. Headers structure the tree, and leaves carry Value.
	/// </summary>
	public abstract class AdjustData
	{
		
		/// <summary>
		/// All fields start as null, including SubData and Images, so check them before iterating.
		/// </summary>
		protected string _Bez;

		/// <summary>
		/// Bezeichnung von AdjustData, z.B. Antriebsachse lt. Hersteller
		/// </summary>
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

		/// <summary>
		/// Kept apart from Value, so the display joins the two, e.g. "345" and "°".
		/// </summary>
		protected string _Unit;

	  /// <summary>
	  /// Einheit von AdjustData, z.B. °
	  /// </summary>
	  public virtual string Unit
	  {
		  get
		  {
			  return _Unit;
		  }
		  set
		  {
			  _Unit = value;
		  }
	  }

		/// <summary>
		/// When true, treat the node as structure: Bez is shown and Value is not meaningful.
		/// </summary>
		protected bool _IsHeader;

		/// <summary>
		/// Kennzeichen, ob es sich um einen Kopf handelt. Wird verwendet,
		/// um die eigentlichen Werte AdjustData.Value von den Gliederungsdaten AdjustData.Bez zu unterscheiden
		/// </summary>
		public virtual bool IsHeader
		{
			get
			{
				return _IsHeader;
			}
			set
			{
				_IsHeader = value;
			}
		}

		/// <summary>
		/// Orders nodes among their siblings. Nothing here enforces uniqueness.
		/// </summary>
		protected int _SortNr;

		/// <summary>
		/// Sortiernummer
		/// </summary>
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
		/// Children of this node. It is null on a leaf unless a list is assigned.
		/// </summary>
		protected ManagedList<AdjustData> _SubData;

		/// <summary>
		/// Beinhaltet die Gliederung der Daten
		/// </summary>
	  public virtual ManagedList<AdjustData> SubData
	  {
		  get
		  {
			  return _SubData;
		  }
		  set
		  {
			  _SubData = value;
		  }
	  }

		/// <summary>
		/// Kept as a string, so number formats and ranges are not checked here.
		/// </summary>
		protected string _Value;

		/// <summary>
		/// Inhalt von AdjustData (z.B. 345)
		/// </summary>
	  public virtual string Value
	  {
		  get
		  {
			  return _Value;
		  }
		  set
		  {
			  _Value = value;
		  }
	  }
		
		protected ManagedList<VividImage> _Images;

		public virtual ManagedList<VividImage> Images
		{
			get
			{
				return _Images;
			}
			set
			{
				_Images = value;
			}
		} 
		
	}
}
