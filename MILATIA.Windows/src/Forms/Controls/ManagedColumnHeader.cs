/*
 * ListView column header subclass that adds only an empty constructor and otherwise behaves like
 * ColumnHeader.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using MILATIA.Globalization;

namespace MILATIA.Windows.Forms.Controls
{
    [ToolboxBitmap(typeof(ColumnHeader))]
    [Browsable(true)]
    public class ManagedColumnHeader : ColumnHeader
    {
        public ManagedColumnHeader()
        {
        }

    }
}
