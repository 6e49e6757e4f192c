/*
 * An action-tree item that marks a separator and is never test-only. GetCaption throws
 * NotImplementedException, so callers must not ask it for a caption.
 */
using System;

namespace Com.Torsatra.ServiceManager.ReportsBase.Descriptors
{
    public class ActionSeparator : ITreeConfigActionItem
    {
        public string GetCaption()
        {
            throw new NotImplementedException();
        }

        public bool IsTestOnly()
        {
            return false;
        }
    }
}
