/*
 * Abstract serializable ArbeitsWerteBase subtype tagged ConfigureClass that declares no members of
 * its own.
 */
using System;

using MILATIA.Collections;

using MILATIA.Configuration;
using MILATIA.Windows.Templates.Vehicles;

namespace MILATIA.Windows.Templates.RepairTimes
{
	[Serializable()]
	[ConfigureClass()]
	public abstract class AwBasisListe: ArbeitsWerteBase
  {
	}
}
