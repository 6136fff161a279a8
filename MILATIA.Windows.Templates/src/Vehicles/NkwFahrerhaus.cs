/*
 * Abstract serializable TemplateBase subtype tagged ConfigureClass, with no members of its own.
 */
using System;

using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Vehicles
{
	[Serializable()]
	[ConfigureClass()]
	public abstract class NkwFahrerhaus: TemplateBase
	{

	}
}
