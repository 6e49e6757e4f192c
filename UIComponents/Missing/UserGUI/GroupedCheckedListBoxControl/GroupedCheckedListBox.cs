/*
 * A WinForms tree of group nodes with checkable item nodes beneath them, filled by SetItems and
 * read back through CheckedItems. SetItems rebuilds the whole tree, ticks each item found in the
 * checked list, and ticks a group only when all its items are ticked. When there are no groups, a
 * label with ItemsNotFoundText takes the tree's place.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Com.Torsatra.ServiceManager.UIComponents.UserGUI.GroupedCheckedListBoxControl
{
    /// <summary>
    /// Items with check boxes under their group nodes; checking a group checks all its items.
    /// Without items it shows ItemsNotFoundText.
    /// </summary>
    public class GroupedCheckedListBox : UserControl
    {
        private readonly TreeView treeView = new TreeView { Dock = DockStyle.Fill, CheckBoxes = true };
        private readonly Label notFoundLabel = new Label { Dock = DockStyle.Fill, Visible = false };

        public GroupedCheckedListBox()
        {
            Controls.Add(treeView);
            Controls.Add(notFoundLabel);
            treeView.AfterCheck += (sender, e) =>
            {
                // Only checks made by the user cascade to the children. Checked set from code,
                // including the child updates made here and in SetItems, arrives with
                // TreeViewAction.Unknown, so the handler does not recurse. Unticking one item
                // leaves its group ticked.
                if (e.Action != TreeViewAction.Unknown)
                {
                    foreach (TreeNode node in e.Node.Nodes)
                    {
                        node.Checked = e.Node.Checked;
                    }
                }
            };
        }

        public string ItemsNotFoundText
        {
            get { return notFoundLabel.Text; }
            set { notFoundLabel.Text = value; }
        }

        public TreeNodeCollection Groups => treeView.Nodes;

        public void SetItems(IReadOnlyDictionary<object, IReadOnlyList<object>> groups, IReadOnlyList<object> checkedItems)
        {
            treeView.Nodes.Clear();

            foreach (var group in groups ?? new Dictionary<object, IReadOnlyList<object>>())
            {
                var groupNode = treeView.Nodes.Add(group.Key.ToString());

                foreach (var item in group.Value)
                {
                    // Items are matched with Contains, that is by Equals, and a null checked list
                    // leaves every item unticked. The item itself is kept in Tag for CheckedItems.
                    groupNode.Nodes.Add(new TreeNode(item.ToString()) { Tag = item, Checked = checkedItems?.Contains(item) == true });
                }

                // A group with no items stays unticked.
                groupNode.Checked = groupNode.Nodes.Count > 0 && groupNode.Nodes.Cast<TreeNode>().All(node => node.Checked);
            }

            // This counts groups, not items, so a group without items still hides the label.
            notFoundLabel.Visible = treeView.Nodes.Count == 0;
            treeView.Visible = !notFoundLabel.Visible;
        }

        public IReadOnlyList<object> CheckedItems
        {
            // Only second-level nodes are read, so a ticked group adds nothing by itself; items
            // come back in tree order.
            get { return treeView.Nodes.Cast<TreeNode>().SelectMany(group => group.Nodes.Cast<TreeNode>()).Where(node => node.Checked).Select(node => node.Tag).ToList(); }
        }
    }
}
