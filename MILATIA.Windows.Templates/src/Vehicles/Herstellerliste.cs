using System;

using MILATIA.Globalization;
using MILATIA.Configuration;
using MILATIA.Collections;
using MILATIA.Windows.Templates.Articles;

namespace MILATIA.Windows.Templates.Vehicles
{
	/// <summary>
	/// Vorlagenklasse einer Herstellerliste
	/// </summary>
	[Serializable]
	[ConfigureClass()]
	public abstract class Herstellerliste : TemplateBase
	{
	}
}
