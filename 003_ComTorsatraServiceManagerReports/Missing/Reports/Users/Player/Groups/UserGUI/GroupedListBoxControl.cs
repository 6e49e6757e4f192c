using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace Com.Torsatra.ServiceManager.UIComponents.UserGUI.GroupedCheckedListBoxControl
{
    /// <summary>
    /// Values listed under their group names; choosing a value closes the popup it is shown in and
    /// calls OnSelect.
    /// </summary>
    public class GroupedListBoxControl : XtraUserControl
    {
        private readonly TreeList treeList = new TreeList { Dock = DockStyle.Fill };
        private PopupContainerEdit popupContainerEdit;

        public Action OnSelect;

        public GroupedListBoxControl()
        {
            treeList.Columns.Add(new TreeListColumn { Visible = true, Width = 200 });
            treeList.OptionsView.ShowColumns = false;
            treeList.FocusedNodeChanged += OnFocusedNodeChanged;
            Controls.Add(treeList);
        }

        public void SetPopupContainerEdit(PopupContainerEdit popupContainerEdit)
        {
            this.popupContainerEdit = popupContainerEdit;
        }

        public void AddNodes<T>(IDictionary<string, IReadOnlyList<T>> groups)
        {
            treeList.BeginUpdate();
            treeList.ClearNodes();
            foreach (var group in groups)
            {
                var groupNode = treeList.AppendNode(new object[] { group.Key }, null);
                foreach (var value in group.Value)
                {
                    treeList.AppendNode(new object[] { value }, groupNode).Tag = value;
                }
                groupNode.Expanded = true;
            }
            treeList.EndUpdate();
        }

        /// <summary>
        /// The focused value; null when a group name or nothing is focused.
        /// </summary>
        public object GetFocusedValue()
        {
            return treeList.FocusedNode?.Tag;
        }

        public void ClearFocusedValue()
        {
            treeList.FocusedNode = null;
        }

        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (GetFocusedValue() != null)
            {
                popupContainerEdit?.ClosePopup();
                OnSelect?.Invoke();
            }
        }
    }

    public static class PopupContainerEditExtensions
    {
        /// <summary>
        /// Makes the control the content of the edit's popup.
        /// </summary>
        public static void InitPopupContainerEdit(this PopupContainerEdit popupContainerEdit, Control control)
        {
            var popupControl = new PopupContainerControl { Size = control.Size };
            control.Dock = DockStyle.Fill;
            popupControl.Controls.Add(control);
            popupContainerEdit.Properties.PopupControl = popupControl;
        }
    }
}
