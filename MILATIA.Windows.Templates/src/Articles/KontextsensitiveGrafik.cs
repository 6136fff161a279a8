using MILATIA.Configuration;

using System;

namespace MILATIA.Windows.Templates.Articles
{
	/// <summary>
	/// Beschreibt eine Kontextsensitive Grafik. Diese Grafik enthält Hot Points, die beim Drüberfahren sichtbar und mit einem Klick
	/// selektiert werden können.
	/// </summary>
	[Serializable]
	[ConfigureClass]
	public abstract class KontextsensitiveGrafik
	{
	}
}
