/*
 * The base for tool item view models keeps enabled and visible flags. Once a DevExpress BarItem is
 * attached with SetBarItem, it pushes those flags to the bar item. The setters push at once,
 * RefreshTools pushes both flags again after attaching, and Clear detaches the bar item so that
 * later changes update only the view model.
 */
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using DevExpress.XtraBars;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems
{
    public abstract class BaseToolItemViewModel : BaseViewModel
    {
        protected BaseToolItemViewModel()
        {
            Position = ToolTypePosition.ContextMenu;
            // The fields are set directly, so construction raises no change notification and
            // touches no BarItem. Items start out enabled and visible.
            enabled = true;
            visible = true;
        }

        public ToolTypePosition Position { get; set; }

        public bool IsRightAlignment { get; set; }

        protected BarItem BarItem { get; private set; }

        public void SetBarItem(BarItem barItem)
        {
            BarItem = barItem;
        }

        private bool enabled;

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                SetPropertyValue(ref enabled, value);
                // Only BarItem.Enabled is pushed here. For an item whose Position lacks the
                // ContextMenu flag, visibility also follows this flag, but it is reapplied only by
                // the Visible setter or by RefreshTools.
                EnableTools();
            }
        }

        private bool visible;

        public bool Visible
        {
            get { return visible; }
            set
            {
                SetPropertyValue(ref visible, value);
                VisibleTools();
            }
        }

        private void EnableTools()
        {
            if (BarItem != null)
            {
                BarItem.Enabled = Enabled;
            }
        }

        private void VisibleTools()
        {
            // Items with the ContextMenu flag show according to Visible. Any other position uses
            // Enabled instead, so a disabled item outside the context menu is hidden rather than
            // greyed out.
            bool visibleToolsInTree = Position.HasFlag(ToolTypePosition.ContextMenu) ? visible : enabled;
            if (BarItem != null)
            {
                BarItem.Visibility = visibleToolsInTree ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
        }

        public void RefreshTools()
        {
            EnableTools();
            VisibleTools();
        }

        public virtual void Clear()
        {
            BarItem = null;
        }
    }
}
