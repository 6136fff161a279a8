using System;
using System.Data.SqlClient;

using MILATIA;
using MILATIA.Collections;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Articles
{
    /// <summary>
    /// Suchbaumliste Template
    /// </summary>
    [Serializable]
    [ConfigureClass]
    public class Suchbaumliste
        : TemplateBase
    {
    }
}
