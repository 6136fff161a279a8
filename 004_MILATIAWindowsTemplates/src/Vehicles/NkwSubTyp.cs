using MILATIA.Configuration;
using MILATIA.Windows.Templates.Vehicles;

namespace MILATIA.Windows.Templates.Vehicles {}
