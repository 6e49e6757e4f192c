/*
 * Turns a DevExpress tab selection-changing event into the previously selected item, so a command
 * receives the tab being left.
 */
using System;

using DevExpress.Mvvm.UI;
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.View
{
    public class TabControlSelectionChangingEventArgsConverter : EventArgsConverterBase<DevExpress.Xpf.Core.TabControlSelectionChangingEventArgs>
    {
        protected override Object Convert(Object sender, DevExpress.Xpf.Core.TabControlSelectionChangingEventArgs args)
            => args.OldSelectedItem;
    }
}
