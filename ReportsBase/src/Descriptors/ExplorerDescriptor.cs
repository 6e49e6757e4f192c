/*
 * An abstract description of one explorer: its id, names, root report, and the report and action
 * trees that subclasses may override. AllActionTree joins, in this order, the top actions, one
 * separator, the main actions and the bottom actions. By default the top tree holds a single
 * LoadAllReportsTestAction and the other trees are empty.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;

namespace Com.Torsatra.ServiceManager.ReportsBase.Descriptors
{
    public abstract class ExplorerDescriptor
    {
        public abstract string Id { get; }
        public abstract string Name { get; }
        public abstract string ShortName { get; }
        public abstract ReportDescriptor RootReport { get; }

        public virtual ICollection<ITreeConfigReportItem> ReportTree => new List<ITreeConfigReportItem>();

        public virtual IReadOnlyList<ITreeConfigActionItem> TopActionTree =>
            new ITreeConfigActionItem[] {new LoadAllReportsTestAction()};

        public virtual IReadOnlyList<ITreeConfigActionItem> ActionTree => new List<ITreeConfigActionItem>();

        public virtual IReadOnlyList<ITreeConfigActionItem> BottomActionTree => new List<ITreeConfigActionItem>();

        public IReadOnlyList<ITreeConfigActionItem> AllActionTree
        {
            get
            {
                // The list is rebuilt on every read, so changes to a returned list are not seen by
                // later reads.
                var allActionTree = new List<ITreeConfigActionItem>();
                allActionTree.AddRange(TopActionTree);
                allActionTree.Add(new ActionSeparator());
                allActionTree.AddRange(ActionTree);
                allActionTree.AddRange(BottomActionTree);
                return allActionTree;
            }
        }
    }
}
