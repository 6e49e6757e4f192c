/*
 * A check item with no name that also carries an integer Group number, which the caller sets.
 */
using System;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems
{
    public class OptionCheckToolItemViewModel : CheckToolItemViewModel
    {
        public OptionCheckToolItemViewModel(Action<ToolClickArgs> callback) : base(null, callback)
        {
        }

        public int Group { get; set; }
    }
}
