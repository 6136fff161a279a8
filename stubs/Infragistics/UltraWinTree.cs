// Stand-in for Infragistics.Win.UltraWinTree's tree control (Infragistics NetAdvantage, which no registry
// serves): a WinForms TreeView whose root Nodes take UltraTreeNodes and show each as a TreeNode with its ToString().
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public class UltraTree : TreeView
    {
        public UltraTree() { Nodes = new TreeNodesCollection(this); }

        public IUIElementDrawFilter DrawFilter { get; set; }
        public new TreeNodesCollection Nodes { get; private set; }

        public class TreeNodesCollection
        {
            private readonly UltraTree _tree;
            private readonly Dictionary<UltraTreeNode, TreeNode> _shown = new Dictionary<UltraTreeNode, TreeNode>();
            internal TreeNodesCollection(UltraTree tree) { _tree = tree; }

            public void Add(UltraTreeNode node)
            {
                TreeNode shown = new TreeNode(node.ToString()) { Tag = node };
                _shown[node] = shown;
                ((TreeView)_tree).Nodes.Add(shown);
            }

            public void Remove(UltraTreeNode node)
            {
                TreeNode shown;
                if (_shown.TryGetValue(node, out shown) && _shown.Remove(node))
                    ((TreeView)_tree).Nodes.Remove(shown);
            }

            public void Clear()
            {
                _shown.Clear();
                ((TreeView)_tree).Nodes.Clear();
            }
        }
    }
}
