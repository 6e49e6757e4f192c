/*
 * Indexes the explorer descriptors by their id and returns the action tree of an explorer looked
 * up by that id.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    /// <summary>
    /// The explorers of the program by id.
    /// </summary>
    public class ReportsRegistry : IReports
    {
        public ReportsRegistry(params ExplorerDescriptor[] explorers)
        {
            // ToDictionary throws ArgumentException if two explorers share an Id, so ids must be
            // unique.
            Explorers = explorers.ToDictionary(explorer => explorer.Id);
        }

        public IReadOnlyDictionary<string, ExplorerDescriptor> Explorers { get; }

        public IReadOnlyList<ITreeConfigActionItem> GetTreeActions(string explorerId)
        {
            // An unknown explorer id throws KeyNotFoundException.
            return Explorers[explorerId].AllActionTree;
        }
    }
}
