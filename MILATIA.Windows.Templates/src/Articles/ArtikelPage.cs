/*
 * Declares an empty abstract article template that is serializable and configurable, adding
 * nothing to its base.
 */
using System;
using MILATIA.Globalization;
using MILATIA.Windows.Templates.Vehicles;
using MILATIA.Configuration;
using MILATIA.Collections;


namespace MILATIA.Windows.Templates.Articles {
    [Serializable()]
    [ConfigureClass()]
    public abstract class ArtikelPage : TemplateBase {
	}

}
