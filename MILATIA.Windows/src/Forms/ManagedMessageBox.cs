using System.Windows.Forms;

using MILATIA.Globalization;

namespace MILATIA.Windows.Forms
{
	/// <summary>
	/// MessageBox whose text and caption are read from the language manager by text id.
	/// </summary>
	public static class ManagedMessageBox
	{
		public static DialogResult Show(LanguageManager languageManager, IWin32Window owner, int textID, int captionID,
			MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(owner, languageManager.GetText(textID), languageManager.GetText(captionID), buttons, icon);
		}
	}
}
