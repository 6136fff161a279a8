using System;
using MILATIA.Configuration;
using MILATIA.Collections;

namespace MILATIA.Windows.Templates.Articles
{
	/// <summary>
	/// Beschreibt die fachliche Artikelnummer in Kombination mit eine Einspeisernummer
	/// </summary>
	[Serializable]
	[ConfigureClass]
	public abstract class GenArtEinspKombiListe : TemplateBase
	{
	}
}
