using System;

using MILATIA.Collections;
using MILATIA.Configuration;
using MILATIA.Globalization;

namespace MILATIA.Windows.Templates.Articles 
{
	/// <summary>
	/// Vorlagenklasse einer Artikelliste
	/// </summary>
	[Serializable]
	[ConfigureClass()]
	public abstract class Artikelliste : TemplateBase
	{
	}
}
