using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.ReportsBase.Selectors
{
    /// <summary>
    /// A choice of items shown in groups (group to its items).
    /// </summary>
    public interface IGroupedMultiSelector
    {
        IReadOnlyList<object> SelectedItems { get; set; }

        IReadOnlyDictionary<object, IReadOnlyList<object>> Dictionary { get; }
    }
}
