using MILATIA.Collections;

using MILATIA.Configuration;
using MILATIA.Globalization;
using MILATIA.Windows.Templates.Articles;
using MILATIA.Windows.Templates.Vehicles;

namespace MILATIA.Windows.Templates.Vehicles {}
