/*
 * Declares an empty abstract list template that is serializable and configurable, adding nothing
 * to its base.
 */
using System;
using MILATIA.Configuration;
using MILATIA.Collections;
using MILATIA.Globalization;
using MILATIA.Windows.Templates.Articles;

namespace MILATIA.Windows.Templates.Vehicles {
    [Serializable()]
    [ConfigureClass()]
	public abstract class Typenliste : TemplateBase {
	}
}
