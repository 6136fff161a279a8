using MILATIA.Collections;
using MILATIA.Windows.Templates;
using MILATIA.Windows.Templates.Articles;

namespace MILATIA.Windows.Templates.ServiceData
{
	/// <summary>
	/// Fill quantity system of one vehicle type, grouped into FuellmengenGruppen.
	/// </summary>
	public abstract class FuellmengenSystem : TemplateBase
	{

		#region "Felder"

		/// <summary>
		/// Null until a derived class fills it.
		/// </summary>
		protected DataList<FuellmengenGruppe> _arrFuellmengenGruppen;

		/// <summary>
		/// KtypNr together with Typ identifies the vehicle. Neither is checked here.
		/// </summary>
		private int _ktypnr;
		/// <summary>
		/// Kennzeichen des Fahrzeugtyps
		/// </summary>
		public int KtypNr
		{
			get { return _ktypnr; }
			set { _ktypnr = value; }
		}

		private ETypArt _typ;
		/// <summary>
		/// Typ des Fahrzeugtyps
		/// </summary>
		public ETypArt Typ
		{
			get { return _typ; }
			set { _typ = value; }
		}

		/// <summary>
		/// Running number within the system.
		/// </summary>
		private int _lfdnr;
		/// <summary>
		/// Lfd.-Nr.
		/// </summary>
		public virtual int LfdNr
		{
			get { return _lfdnr; }
			set { _lfdnr = value; }
		}

		/// <summary>
		/// Null when the quantity does not depend on the production period.
		/// </summary>
		private string _krit;
		/// <summary>
		/// Kritterium für eine je nach Produktionszeitraum unterschiedliche Füllmenge
		/// </summary>
		public virtual string Krit
		{
			get { return _krit; }
			set { _krit = value; }
		}

		#endregion
	}
}
