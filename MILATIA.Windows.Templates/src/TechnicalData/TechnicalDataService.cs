using System;

using MILATIA.Collections;

namespace MILATIA.Windows.Templates.TechnicalData
{
	/// <summary>
	/// Base for services that deliver technical data.
	/// </summary>
	public abstract class TechnicalDataService
	{
		/// <summary>
		/// Dieses Objekt wird benötigt um die gelieferten Technischen Daten an
		/// Anbieter, bzw. Kunden oder Land zu binden
		/// </summary>
		[NonSerialized()]
		protected TechnicalData _TechnicalData;
	}
}
