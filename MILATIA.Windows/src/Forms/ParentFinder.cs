/*
 * Walks up from a control or tool strip item to the nearest control whose type implements a given
 * interface. FindParentFromToolStripItem climbs through drop-down owner items to the top-level
 * strip, then searches from that strip, or from a managed context menu's source control, for an
 * IManagedForm.
 */
using System;
using System.Windows.Forms;
using MILATIA.Windows.Forms.Controls;

namespace MILATIA.Windows.Forms
{
    public static class ParentFinder
    {
        public static Control FindParentWithInterface(Type fType, Control source)
        {
            if (source != null)
            {
                // Interfaces are matched by simple name through GetInterface, and the recursion
                // stops with null at a control that has no Parent.
                if (source.GetType().GetInterface(fType.Name) != null)
                {
                    return source;
                }
                else if (source.Parent != null)
                {
                    return FindParentWithInterface(fType, source.Parent);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        public static Control FindParentFromToolStripItem(ToolStripItem item)
        {
            if (item != null)
            {
                Control t = null;
                // A drop-down item's Owner is the drop-down itself, so the search restarts from
                // the item that opened it.
                if (item.IsOnDropDown == true && item.OwnerItem != null)
                {
                    t = FindParentFromToolStripItem(item.OwnerItem);
                }
                else if (item.Owner != null)
                {
                    // For a managed context menu, the search starts at its SourceControl instead
                    // of at the menu strip.
                    t = FindParentWithInterface(typeof(IManagedForm),
                        item.Owner is ManagedContextMenueStrip ? ((ManagedContextMenueStrip)item.Owner).SourceControl : item.Owner);
                }
                // If no form was found, the owning strip itself is returned when it implements
                // IManagedControl.
                if (t == null && item.Owner is IManagedControl)
                {
                    t = item.Owner;
                }
                return t;
            }
            else
            {
                return null;
            }
        }
    }
}
