/*
 * Abstract plain data row with a position, an article number, a quantity, a text, an available
 * quantity, an alternative article number with its own available quantity, and a memo. Unlike the
 * template classes it is not marked Serializable, has no ConfigureProperty tags, and its string
 * fields start null rather than empty.
 */
namespace MILATIA.Windows.Templates.ErpInfo
{
	public abstract class ErpCartRow
	{
		private int _posnr;
		public int PosNr
		{
			get
			{
				return _posnr;
			}
			set
			{
				_posnr = value;
			}
		}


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


		/// <summary>
		/// Quantities are double, so fractional amounts such as 2.5 are kept as given.
		/// </summary>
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


		private string _bez;
		public string Bez
		{
			get
			{
				return _bez;
			}
			set
			{
				_bez = value;
			}
		}


		private double _mengeverfuegbar;
		public double MengeVerfuegbar
		{
			get
			{
				return _mengeverfuegbar;
			}
			set
			{
				_mengeverfuegbar = value;
			}
		}


		/// <summary>
		/// Stored independently of MengeVerfuegbar; nothing here links it to whether
		/// ArtNrAlternativ is set.
		/// </summary>
		private double _mengeverfuegbaralternativ;
		public double MengeVerfuegbarAlternativ
		{
			get
			{
				return _mengeverfuegbaralternativ;
			}
			set
			{
				_mengeverfuegbaralternativ = value;
			}
		}


		private string _artnralternativ;
		public string ArtNrAlternativ
		{
			get
			{
				return _artnralternativ;
			}
			set
			{
				_artnralternativ = value;
			}
		}


		private string _memo;
		public string Memo
		{
			get
			{
				return _memo;
			}
			set
			{
				_memo = value;
			}
		}


	}
}
