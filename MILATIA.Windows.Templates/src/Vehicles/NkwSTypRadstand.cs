using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Vehicles {}
