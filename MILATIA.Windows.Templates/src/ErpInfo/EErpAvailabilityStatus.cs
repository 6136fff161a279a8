/*
 * Availability states numbered 0 to 3, where unbekannt is 0 and therefore the default.
 */
namespace MILATIA.Windows.Templates.ErpInfo
{
	public enum EErpAvailabilityStatus
	{
		unbekannt = 0,
		verfuegbar = 1,
		nichtverfuegbar = 2,
		teilvefuergbar = 3
	}
}
