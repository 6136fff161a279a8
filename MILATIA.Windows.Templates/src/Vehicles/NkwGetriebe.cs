using System;

using MILATIA.Globalization;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Vehicles
{
	/// <summary>
	/// Vorlagenklasse eines Nkw-Getriebes. 
	/// </summary>
	[Serializable]
	[ConfigureClass()]
	public abstract class NkwGetriebe : TemplateBase
	{
	}
}
