using MILATIA.Globalization;
using MILATIA.Collections;
using MILATIA.Configuration;
using MILATIA.Windows.Templates.Vehicles;

namespace MILATIA.Windows.Templates.ServiceData
{
	/// <summary>
	/// Vorlagenklasse eines ServiceData-Objektes
	/// </summary>
	public abstract class ServiceData : DalVorlage
	{
	}
}
