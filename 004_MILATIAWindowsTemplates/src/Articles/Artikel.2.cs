using MILATIA.Collections;
using MILATIA.Configuration;
using MILATIA.Windows.Templates.Articles;

namespace MILATIA.Windows.Templates.Articles {}
