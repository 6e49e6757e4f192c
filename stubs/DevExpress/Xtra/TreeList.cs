// Stand-in for DevExpress.XtraTreeList: a tree of nodes with cell values per column, shown in a WinForms ListView.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Cell, StateImage }

    public enum DrawFocusRectStyle { None, RowFocus }

    public enum LineStyle { None, Solid }

    /// <summary>
    /// Of these settings only ShowColumns has an effect in this stub, through the header style set
    /// in Rebuild; no expand buttons, grid lines, indicator or tree lines are drawn, unlike
    /// DevExpress, so nodes open only when code sets Expanded.
    /// </summary>
    public class TreeListOptionsView
    {
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public bool ShowButtons { get; set; }

        public bool ShowColumns { get; set; } = true;

        public bool ShowHorzLines { get; set; }

        public bool ShowIndicator { get; set; }

        public bool ShowRoot { get; set; }

        public bool ShowVertLines { get; set; }

        public LineStyle TreeLineStyle { get; set; }
    }

    public class TreeListHitInfo
    {
        internal TreeListHitInfo(HitInfoType hitInfoType, TreeListNode node)
        {
            HitInfoType = hitInfoType;
            Node = node;
        }

        public HitInfoType HitInfoType { get; }

        public TreeListNode Node { get; }
    }

    public class GetCustomNodeCellEditEventArgs : EventArgs
    {
        internal GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column)
        {
            Node = node;
            Column = column;
            RepositoryItem = column.ColumnEdit;
        }

        public TreeListNode Node { get; }

        public TreeListColumn Column { get; }

        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : EventArgs
    {
        internal GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, Font font)
        {
            Node = node;
            Column = column;
            Appearance.Font = font;
        }

        public TreeListNode Node { get; }

        public TreeListColumn Column { get; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class BeforeFocusNodeEventArgs : EventArgs
    {
        internal BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node)
        {
            OldNode = oldNode;
            Node = node;
        }

        public TreeListNode OldNode { get; }

        public TreeListNode Node { get; }

        public bool CanFocus { get; set; } = true;
    }

    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        internal FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node)
        {
            OldNode = oldNode;
            Node = node;
        }

        public TreeListNode OldNode { get; }

        public TreeListNode Node { get; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    /// <summary>
    /// Lists the nodes whose parents are expanded, one row each, indented by level, with the state image
    /// at the start. A click on a hyperlink cell focuses its node and raises the link's OpenLink.
    /// </summary>
    public class TreeList : ListView, ISupportInitialize
    {
        private readonly List<bool> fixedWidths = new List<bool>();
        private int lockCount;
        private bool selecting;
        private TreeListNode focusedNode;
        private ImageCollection stateImageList;
        private Font linkFont;

        public TreeList()
        {
            ListViews.Details(this);
        }

        public new List<TreeListColumn> Columns { get; } = new List<TreeListColumn>();

        /// <summary>
        /// The repository items are only stored in this stub; cells get their settings from the
        /// column's ColumnEdit or from CustomNodeCellEdit alone.
        /// </summary>
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();

        public TreeListNodes Nodes { get; } = new TreeListNodes();

        public ViewAppearances Appearance { get; } = new ViewAppearances();

        public OptionsBehavior OptionsBehavior { get; } = new OptionsBehavior();

        public OptionsSelection OptionsSelection { get; } = new OptionsSelection();

        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

        /// <summary>
        /// UseDisabledStatePainter is only stored here and changes nothing in how the disabled list
        /// is drawn.
        /// </summary>
        public bool UseDisabledStatePainter { get; set; }

        public ToolTipController ToolTipController { get; set; }

        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D; }
        }

        public new ImageCollection StateImageList
        {
            get { return stateImageList; }
            set
            {
                stateImageList = value;
                SmallImageList = value?.List;
                Rebuild();
            }
        }

        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;

        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;

        public event BeforeFocusNodeEventHandler BeforeFocusNode;

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public TreeListNode FocusedNode
        {
            get { return focusedNode; }
            set { FocusNode(value, true); }
        }

        /// <summary>
        /// The node data is an object[] of cell values in the order of Columns. The first node appended to
        /// an empty tree gets the focus.
        /// </summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var node = new TreeListNode(this, parentNode, nodeData as object[] ?? new[] { nodeData });
            (parentNode?.Nodes ?? Nodes).List.Add(node);
            Rebuild();
            if (focusedNode == null)
            {
                FocusNode(node, false);
            }
            return node;
        }

        public void SetNodeIndex(TreeListNode node, int index)
        {
            var siblings = Siblings(node);
            siblings.Remove(node);
            siblings.Insert(Math.Min(index, siblings.Count), node);
            Rebuild();
        }

        public void DeleteNode(TreeListNode node)
        {
            var lost = focusedNode;
            while (lost != null && lost != node)
            {
                lost = lost.ParentNode;
            }
            var next = node.NextNode ?? node.PrevNode ?? node.ParentNode;
            Siblings(node).Remove(node);
            if (lost != null)
            {
                FocusNode(next, false);
            }
            Rebuild();
        }

        public void ClearNodes()
        {
            Nodes.List.Clear();
            FocusNode(null, false);
            Rebuild();
        }

        public new void BeginUpdate()
        {
            lockCount++;
        }

        public new void EndUpdate()
        {
            lockCount = Math.Max(0, lockCount - 1);
            Rebuild();
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var item = GetItemAt(point.X, point.Y);
            var node = item?.Tag as TreeListNode;
            var hitInfoType = node == null ? HitInfoType.None
                : node.StateImageIndex >= 0 && item.GetBounds(ItemBoundsPortion.Icon).Contains(point) ? HitInfoType.StateImage
                : HitInfoType.Cell;
            return new TreeListHitInfo(hitInfoType, node);
        }

        private IList<TreeListNode> Siblings(TreeListNode node) => (node.ParentNode?.Nodes ?? Nodes).List;

        private List<TreeListColumn> VisibleColumns() => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();

        private bool FocusNode(TreeListNode node, bool cancelable)
        {
            var e = new BeforeFocusNodeEventArgs(focusedNode, node);
            if (node != focusedNode)
            {
                if (cancelable)
                {
                    BeforeFocusNode?.Invoke(this, e);
                }
                if (e.CanFocus)
                {
                    focusedNode = node;
                    FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(e.OldNode, node));
                }
            }
            SelectFocusedItem();
            return e.CanFocus;
        }

        private void SelectFocusedItem()
        {
            selecting = true;
            foreach (ListViewItem item in Items)
            {
                item.Selected = item.Focused = item.Tag == focusedNode;
            }
            selecting = false;
        }

        internal void Rebuild()
        {
            if (lockCount > 0)
            {
                return;
            }
            var columns = VisibleColumns();
            base.BeginUpdate();
            Items.Clear();
            base.Columns.Clear();
            fixedWidths.Clear();
            HeaderStyle = OptionsView.ShowColumns ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None;
            foreach (var column in columns)
            {
                base.Columns.Add(column.Caption, column.Width);
                fixedWidths.Add(column.OptionsColumn.FixedWidth);
            }
            AddItems(Nodes, columns, 0);
            base.EndUpdate();
            ListViews.Fit(this, fixedWidths);
            SelectFocusedItem();
        }

        private void AddItems(IEnumerable<TreeListNode> nodes, List<TreeListColumn> columns, int level)
        {
            foreach (var node in nodes)
            {
                var item = new ListViewItem { Tag = node, ImageIndex = node.StateImageIndex, IndentCount = level, UseItemStyleForSubItems = false };
                for (int i = 0; i < columns.Count; i++)
                {
                    var cell = i == 0 ? item.SubItems[0] : item.SubItems.Add(string.Empty);
                    var edit = CellEdit(node, columns[i]);
                    bool link = edit is RepositoryItemHyperLinkEdit;
                    var style = new GetCustomNodeCellStyleEventArgs(node, columns[i], link ? linkFont = linkFont ?? new Font(Font, FontStyle.Underline) : Font);
                    NodeCellStyle?.Invoke(this, style);
                    // Cells are shown only as text in this stub and no editor opens in them,
                    // unlike DevExpress, where a cell can be edited in place with its repository
                    // item.
                    cell.Text = edit != null ? edit.GetDisplayText(node[columns[i]]) : Convert.ToString(node[columns[i]]);
                    // Only the font of the handler's appearance reaches the cell in this stub, and
                    // the link blue or the list's fore color is set regardless of it, unlike
                    // DevExpress, which applies the whole appearance.
                    cell.Font = style.Appearance.Font;
                    cell.ForeColor = link ? Color.Blue : ForeColor;
                }
                if (columns.Count > 0)
                {
                    item.Font = item.SubItems[0].Font;
                    item.ForeColor = item.SubItems[0].ForeColor;
                }
                Items.Add(item);
                if (node.Expanded)
                {
                    AddItems(node.Nodes, columns, level + 1);
                }
            }
        }

        private RepositoryItem CellEdit(TreeListNode node, TreeListColumn column)
        {
            var e = new GetCustomNodeCellEditEventArgs(node, column);
            CustomNodeCellEdit?.Invoke(this, e);
            return e.RepositoryItem;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!selecting && SelectedItems.Count > 0)
            {
                FocusNode((TreeListNode)SelectedItems[0].Tag, true);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var item = GetItemAt(e.X, e.Y);
            if (item == null)
            {
                return;
            }
            int x = e.X, index = 0;
            while (index < base.Columns.Count - 1 && x >= base.Columns[index].Width)
            {
                x -= base.Columns[index++].Width;
            }
            var node = (TreeListNode)item.Tag;
            var column = VisibleColumns()[index];
            // SingleClick is never checked, so one click on a non-empty link cell always opens it
            // in this stub, unlike DevExpress, where without SingleClick the first click only
            // activates the editor.
            if (CellEdit(node, column) is RepositoryItemHyperLinkEdit link && node[column] != null && FocusNode(node, true))
            {
                link.RaiseOpenLink(this, node[column]);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ToolTipController?.Track(this, e.Location);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ListViews.Fit(this, fixedWidths);
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public string Caption { get; set; }

        public RepositoryItem ColumnEdit { get; set; }

        public string FieldName { get; set; }

        public string Name { get; set; }

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        /// <summary>
        /// AppearanceCell is never read in this stub, so it has no effect on how cells look, unlike
        /// DevExpress.
        /// </summary>
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();

        public bool Visible { get; set; }

        public int VisibleIndex { get; set; }

        public int Width { get; set; } = 75;
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : ReadOnlyCollection<TreeListNode>
    {
        internal TreeListNodes()
            : base(new List<TreeListNode>())
        {
        }

        internal IList<TreeListNode> List => Items;
    }

    public class TreeListNode
    {
        private readonly List<object> values;
        private int stateImageIndex = -1;
        private bool expanded;

        internal TreeListNode(TreeList treeList, TreeListNode parentNode, IEnumerable<object> values)
        {
            TreeList = treeList;
            ParentNode = parentNode;
            this.values = values.ToList();
        }

        public TreeList TreeList { get; }

        public TreeListNode ParentNode { get; }

        public TreeListNodes Nodes { get; } = new TreeListNodes();

        public object Tag { get; set; }

        public TreeListNode PrevNode => Sibling(-1);

        public TreeListNode NextNode => Sibling(1);

        public int StateImageIndex
        {
            get { return stateImageIndex; }
            set { stateImageIndex = value; TreeList.Rebuild(); }
        }

        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; TreeList.Rebuild(); }
        }

        public object this[TreeListColumn column]
        {
            get
            {
                int index = TreeList.Columns.IndexOf(column);
                return index >= 0 && index < values.Count ? values[index] : null;
            }
            set
            {
                int index = TreeList.Columns.IndexOf(column);
                if (index < 0)
                {
                    return;
                }
                while (values.Count <= index)
                {
                    values.Add(null);
                }
                values[index] = value;
                TreeList.Rebuild();
            }
        }

        private TreeListNode Sibling(int offset)
        {
            var siblings = ParentNode?.Nodes ?? TreeList.Nodes;
            int index = siblings.IndexOf(this) + offset;
            return index >= 0 && index < siblings.Count ? siblings[index] : null;
        }
    }
}
