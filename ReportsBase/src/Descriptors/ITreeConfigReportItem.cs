/*
 * A contract for report-tree entries, where each entry exposes its own child report items.
 */
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.ReportsBase.Descriptors
{
    public interface ITreeConfigReportItem
    {
        ICollection<ITreeConfigReportItem> ReportTree { get; }
    }
}
