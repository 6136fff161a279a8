/*
 * Answers Nein, Ja and Optional are numbered 0 to 2, with Unbekannt fixed at 9.
 */
namespace MILATIA.Windows.Templates.Vehicles
{
	public enum EFahrhilfen
	{
		Nein,
		Ja,
		Optional,
		Unbekannt = 9
	}
}
