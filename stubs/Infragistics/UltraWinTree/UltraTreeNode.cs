// Stand-in for the node type of the Infragistics WinForms tree, whose assembly no registry serves.
// The search-tree templates of MILATIA.Windows.Templates only derive from it, so it holds no members.
using System;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// A node of a tree; serializable because the search-tree nodes derived from it are.
    /// </summary>
    [Serializable]
    public class UltraTreeNode
    {
    }
}
