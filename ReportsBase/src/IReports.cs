/*
 * A contract that gives access to all explorer descriptors by string key, and to one explorer's
 * action tree by id.
 */
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    public interface IReports
    {
        IReadOnlyList<ITreeConfigActionItem> GetTreeActions(string explorerId);

        IReadOnlyDictionary<string, ExplorerDescriptor> Explorers { get; }
    }
}
