using System;

using MILATIA.Globalization;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Vehicles
{
	/// <summary>
	/// Vorlagenklasse einer Aufliegerachse. 
	/// </summary>
	[Serializable]
    [ConfigureClass()]
    public abstract class NkwAchse : TemplateBase
	{
	}
}
