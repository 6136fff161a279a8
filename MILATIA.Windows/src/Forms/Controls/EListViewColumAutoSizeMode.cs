using System.Windows.Forms;

namespace MILATIA.Windows.Forms.Controls
{
    /// <summary>
    /// How ListView columns are sized automatically; none disables it.
    /// </summary>
    public enum EListViewColumAutoSizeMode
    {
        none = 0,
        /// <summary>
        /// Sizes the column to the widest item text.
        /// </summary>
        Item,
        /// <summary>
        /// Setzt die Breite der Spalte auf die Breite des Texts der Spalte.
        /// </summary>
        Head
    }
}
