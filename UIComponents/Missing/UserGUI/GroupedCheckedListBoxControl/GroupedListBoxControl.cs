using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Com.Torsatra.ServiceManager.UIComponents.UserGUI.GroupedCheckedListBoxControl
{
    /// <summary>
    /// Items under group nodes, shown in the popup of an edit: clicking an item closes the popup
    /// and runs OnSelect, which reads the clicked item through GetFocusedValue.
    /// </summary>
    public class GroupedListBoxControl : UserControl
    {
        private readonly TreeView treeView = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        private PopupContainerEdit popupContainerEdit;

        public GroupedListBoxControl()
        {
            Controls.Add(treeView);
            treeView.NodeMouseClick += (sender, e) =>
            {
                treeView.SelectedNode = e.Node;

                if (e.Node.Parent != null)
                {
                    popupContainerEdit?.ClosePopup();
                    OnSelect?.Invoke();
                }
            };
        }

        public Action OnSelect { get; set; }

        public void SetPopupContainerEdit(PopupContainerEdit edit)
        {
            popupContainerEdit = edit;
        }

        public void AddNodes<T>(IReadOnlyDictionary<string, IReadOnlyList<T>> groups)
        {
            treeView.Nodes.Clear();

            foreach (var group in groups)
            {
                var groupNode = treeView.Nodes.Add(group.Key);

                foreach (var item in group.Value)
                {
                    groupNode.Nodes.Add(new TreeNode(Convert.ToString(item)) { Tag = item });
                }
            }

            treeView.ExpandAll();
        }

        /// <summary>
        /// The chosen item; null when none or a group is chosen.
        /// </summary>
        public object GetFocusedValue()
        {
            return treeView.SelectedNode?.Tag;
        }

        public void ClearFocusedValue()
        {
            treeView.SelectedNode = null;
        }
    }

    public static class PopupContainerEditExtensions
    {
        /// <summary>
        /// Makes the control the content of the edit's popup.
        /// </summary>
        public static void InitPopupContainerEdit(this PopupContainerEdit edit, Control control)
        {
            var popup = new PopupContainerControl { Size = control.Size };

            control.Dock = DockStyle.Fill;
            popup.Controls.Add(control);
            edit.Properties.PopupControl = popup;
        }
    }
}
