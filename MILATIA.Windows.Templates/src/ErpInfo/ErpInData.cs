/*
 * Plain data pair of an article number string (null by default) and a double quantity (0 by
 * default), with no serialization attributes.
 */
namespace MILATIA.Windows.Templates.ErpInfo
{
	public class ErpInData
	{
		private string _artnr;
		public string ArtNr
		{
			get
			{
				return _artnr;
			}
			set
			{
				_artnr = value;
			}
		}


		private double _menge;
		public double Menge
		{
			get
			{
				return _menge;
			}
			set
			{
				_menge = value;
			}
		}

	}
}
