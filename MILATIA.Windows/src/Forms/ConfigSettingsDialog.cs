using System.Windows.Forms;

namespace MILATIA.Windows.Forms
{
	/// <summary>
	/// Dialog for configuration settings; the handlers of ShowConfiguration fill it with their
	/// controls before it is shown.
	/// </summary>
	public class ConfigSettingsDialog : ManagedForm
	{
		public ConfigSettingsDialog(string text)
		{
			TextID = -1;
			Text = text;
			StartPosition = FormStartPosition.CenterParent;
		}
	}
}
