/*
 * Abstract template whose only member is a protected list of InspektionsSystem items, null until a
 * subclass assigns it.
 */
using MILATIA.Collections;
using MILATIA.Windows.Templates;
using MILATIA.Windows.Templates.Articles;

namespace MILATIA.Windows.Templates.ServiceData
{
	public abstract class InspektionsSysteme: TemplateBase
	{
		#region "Felder"

		protected DataList<InspektionsSystem> _arrInspSys;

		#endregion
  }
}
