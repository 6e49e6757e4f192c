/*
 * Shows a flat list of values in a tree list without headers, each value next to a Delete link.
 * Focus changes go through BeforeSelectItem, which can refuse them, and are reported through
 * SelectedItemChanged. The link deletes the focused row unless Delete returns false. Values are
 * stored as objects in the first column and cast back to the caller's type when read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace Com.Torsatra.ServiceManager.UIComponents.UserGUI
{
    /// <summary>
    /// A list of values shown as a tree list without columns, each with a Delete link. The owner
    /// may refuse to leave the selected value (BeforeSelectItem) and to delete one (Delete).
    /// </summary>
    public class ListBoxStyledTreeListControl : XtraUserControl
    {
        private const string DELETE = "Delete";

        private readonly TreeList treeList = new TreeList { Dock = DockStyle.Fill };
        private readonly TreeListColumn valueColumn = new TreeListColumn { Visible = true, Width = 150 };
        /// <summary>
        /// SingleClick lets one click on a row's link raise OpenLink.
        /// </summary>
        private readonly RepositoryItemHyperLinkEdit deleteRepositoryItem = new RepositoryItemHyperLinkEdit { SingleClick = true };

        /// <summary>
        /// Asked before the focused row is deleted; only an explicit false keeps the row, and with
        /// no handler the row is deleted.
        /// </summary>
        public Func<bool> Delete;
        public Action SelectedItemChanged;
        /// <summary>
        /// Called with false before another value is selected; false keeps the selection.
        /// </summary>
        public Func<bool, bool> BeforeSelectItem;

        public ListBoxStyledTreeListControl()
        {
            treeList.Columns.Add(valueColumn);
            // The second column shows the Delete text as a link at a fixed width of 45, while the
            // value column keeps its own width.
            treeList.Columns.Add(new TreeListColumn { ColumnEdit = deleteRepositoryItem, Visible = true, VisibleIndex = 1, Width = 45 });
            treeList.Columns[1].OptionsColumn.FixedWidth = true;
            // Headers are hidden so the tree reads as a plain list.
            treeList.OptionsView.ShowColumns = false;
            treeList.ToolTipController = ToolTipController;
            // With no handler the move is allowed; a handler returning false keeps the current
            // node focused.
            treeList.BeforeFocusNode += (sender, e) => e.CanFocus = BeforeSelectItem?.Invoke(false) ?? true;
            treeList.FocusedNodeChanged += (sender, e) => SelectedItemChanged?.Invoke();
            deleteRepositoryItem.OpenLink += OnDeleteOpenLink;
            Controls.Add(treeList);
        }

        public ToolTipController ToolTipController { get; } = new ToolTipController();

        public bool IsEmpty => treeList.Nodes.Count == 0;

        protected void SetStateImageList(ImageCollection imageCollection)
        {
            treeList.StateImageList = imageCollection;
        }

        /// <summary>
        /// Appends a root node holding the value and the link text; derived classes can override it
        /// to change how a node is added.
        /// </summary>
        protected virtual TreeListNode AddNode<T>(T value)
        {
            return treeList.AppendNode(new object[] { value, DELETE }, null);
        }

        protected TreeListNode FindNode(object value)
        {
            // Matches by Equals on the stored value, so the first equal value wins and a missing
            // value gives null.
            return treeList.Nodes.FirstOrDefault(node => Equals(node[valueColumn], value));
        }

        /// <summary>
        /// Adds the value and selects it, unless BeforeSelectItem refuses.
        /// </summary>
        public void AddValue<T>(T value)
        {
            // If the focus change is refused, the node is still added but stays unfocused.
            treeList.FocusedNode = AddNode(value);
        }

        public void AddValues<T>(IEnumerable<T> values, T selectedValue)
        {
            foreach (var value in values)
            {
                AddNode(value);
            }

            // A selected value that is not in the list keeps the current focus instead of clearing
            // it.
            treeList.FocusedNode = FindNode(selectedValue) ?? treeList.FocusedNode;
        }

        public ICollection<T> GetValues<T>()
        {
            // Every value is cast to T, so all stored values must be of that type or the cast
            // throws.
            return treeList.Nodes.Select(node => (T)node[valueColumn]).ToList();
        }

        public T GetSelectedValue<T>()
        {
            // Returns the default of T when no row is focused.
            return treeList.FocusedNode == null ? default : (T)treeList.FocusedNode[valueColumn];
        }

        /// <summary>
        /// Shows the values' texts anew.
        /// </summary>
        public void UpdateItems()
        {
            // An empty update block makes the control redraw, so it shows the current texts of
            // values that were changed in place.
            treeList.BeginUpdate();
            treeList.EndUpdate();
        }

        private void OnDeleteOpenLink(object sender, OpenLinkEventArgs e)
        {
            // The link acts on the focused node; with no focused node nothing is deleted.
            var node = treeList.FocusedNode;
            if (node != null && Delete?.Invoke() != false)
            {
                treeList.DeleteNode(node);
            }
        }
    }
}
