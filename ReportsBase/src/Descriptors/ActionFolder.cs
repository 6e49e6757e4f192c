/*
 * A named action-tree node that groups child action items. Its caption is the given name, and it
 * is never test-only.
 */
using System.Collections.Generic;
using System.Linq;

namespace Com.Torsatra.ServiceManager.ReportsBase.Descriptors
{
    public class ActionFolder : ITreeConfigActionItem
    {
        private readonly string name;

        public ActionFolder(string name, params ITreeConfigActionItem[] actionTree)
        {
            this.name = name;
            // ToList copies the params array into a new list, so later changes to the caller's
            // array do not reach ActionTree.
            ActionTree = actionTree.ToList();
        }

        public IReadOnlyList<ITreeConfigActionItem> ActionTree { get; }

        public string GetCaption()
        {
            return name;
        }

        public bool IsTestOnly()
        {
            return false;
        }
    }
}
