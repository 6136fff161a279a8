/*
 * Declares the enumerations shared by the article templates: search sources, information types and
 * kinds, trade filter classes, criterion types and context graphic shapes.
 */
using MILATIA;

namespace MILATIA.Windows.Templates.Articles
{
	public enum ESuchQuelle
	{
		Artikel,
		GebrauchsNr,
		OENr,
        ErsatzNr,
        EAN,
        ZusatzBez
	}

	public enum EInformationsTyp
	{
		Artikelinformation,
		Verknuepfungsinformation
	}

	public enum EHandelsfilterTyp
	{
		A_Lieferant = 65,
		B_Lieferant = 66,
		C_Lieferant = 67,
		NichtAnzeigen = 90
	}

	public enum EInformationsArt
	{
		/// <summary>
		/// Numbering starts at 1 and counts up, so Kurzinformation is 9 and the default value 0 has
		/// no named member.
		/// </summary>
		TechnischeInformation = 1,
		AllgemeineInformation,
		MontageInformation,
		Arbeitswert,
		Sicherheitsinformation,
		Messfunktion,
		Lieferumfang,
		Sonderzubehör,
		Kurzinformation
	}

	public enum EKritTyp
	{
		Verkuepfungskriterium,
		Artikelkriterium,
        Stuecklistenkriterium,
        Zubehoerlistenkriterium
	}

	public enum EKontextGrafikTyp
	{
		Kreis,
		Rechteck
	}
}
