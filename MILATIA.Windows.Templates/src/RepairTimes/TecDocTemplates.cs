/*
 * Declares two enumerations with explicit values: a direction relation in the RepairTimes
 * namespace and the detail kinds of a passenger-car record.
 */
using MILATIA;
using MILATIA.Collections;

namespace MILATIA.Windows.Templates.RepairTimes
{
	public enum EDirection
	{
		umfasst = 1,
		vor	= 2,
		folge = 3,
		umfasstnicht = 4
	}
}

namespace MILATIA.Windows.Templates.Vehicles
{
	public enum EPkwDetail
	{
		/// <summary>
		/// Userdefined is 0, so it is the default value.
		/// </summary>
		Userdefined = 0,
		Abs = 1,
		Antriebsart = 2,
		Asr = 3,
		Aufbauart = 4,
		Bremsart = 5,
		Bremssystem = 6,
		CcmSteuer = 7,
		Getriebeart = 8,
		Katalysatorart = 9,
		Kraftstoffart = 10,
		Kraftstoffaufbereitung = 11,
		Schluesselnr = 12,
		Spannung = 13,
		Tankinhalt = 14,
		Tueren = 15,
		VentieleBrennraum = 16,
		KTyp = 17
	}
}
