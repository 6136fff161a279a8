/*
 * Abstract TemplateBase subclass whose only member is a protected, initially null list of
 * RiemenSystem items that subclasses reach directly.
 */
using MILATIA.Collections;
using MILATIA;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.ServiceData
{
	/// <summary>
	/// RiemenSysteme Template
	/// </summary>
    public abstract class RiemenSysteme
        : TemplateBase
	{
		#region Internal fields

		protected DataList<RiemenSystem> _arrRiemenSys = null;

		#endregion
	}
}
