/*
 * Declares an abstract, configurable template type for commercial-vehicle suspension that adds no
 * members of its own.
 */
namespace MILATIA.Windows.Templates.Vehicles
{
    using System;

    using MILATIA;
    using MILATIA.Configuration;
    using MILATIA.Collections;
    using MILATIA.Windows.Templates.ErpInfo;
    using MILATIA.Globalization;

    [Serializable()]
    [ConfigureClass]
    public abstract class NkwFederung : TemplateBase
    {
    }//class
}//namespace
