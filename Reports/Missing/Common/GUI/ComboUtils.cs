using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Common.GUI
{
    public static class ComboUtils
    {
        /// <summary>
        /// An enabled, visible item for each entry of the dictionary, in its order.
        /// </summary>
        public static ObservableCollection<GuidItemViewModel> GetGuidItemViewModels(IDictionary<BLBaseGUID, string> items)
        {
            return new ObservableCollection<GuidItemViewModel>(items.Select(item => new GuidItemViewModel(item.Key, item.Value, true, true)));
        }
    }
}
