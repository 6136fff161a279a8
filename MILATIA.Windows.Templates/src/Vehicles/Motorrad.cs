/*
 * Abstract serializable Pkw subtype tagged ConfigureClass that adds no members.
 */
using System;

using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Vehicles
{
	[Serializable()]
	[ConfigureClass()]
	public abstract class Motorrad: Pkw
	{

	}
}
