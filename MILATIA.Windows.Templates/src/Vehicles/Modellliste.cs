/*
 * Abstract serializable TemplateBase subtype tagged ConfigureClass that adds no members of its
 * own.
 */
using System;

using MILATIA.Collections;

using MILATIA.Configuration;
using MILATIA.Windows.Templates.Articles;

namespace MILATIA.Windows.Templates.Vehicles
{
	[Serializable()]
	[ConfigureClass()]
	public abstract class Modellliste: TemplateBase
  {
	}
}
