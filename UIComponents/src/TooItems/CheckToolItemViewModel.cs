/*
 * A checkable tool item whose State is copied to the attached bar item's Checked flag when that
 * bar item is a BarCheckItem.
 */
using System;
using DevExpress.XtraBars;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems
{
    public class CheckToolItemViewModel : ActionToolItemViewModel
    {
        public CheckToolItemViewModel(string name, Action<ToolClickArgs> callback) : base(name, callback)
        {
        }

        private bool state;

        public bool State
        {
            get
            {
                return state;
            }
            set
            {
                SetPropertyValue(ref state, value);
                // With no bar item attached, or with a plain BarItem, only the view-model property
                // changes.
                if (BarItem is BarCheckItem barItem)
                {
                    barItem.Checked = value;
                }
            }
        }
    }
}
