/*
 * A named report-tree node that holds child report items. The params array itself is stored as the
 * collection, so the caller's array is shared.
 */
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.ReportsBase.Descriptors
{
    public class ReportFolder : ITreeConfigReportItem
    {
        private readonly string name;

        private readonly ICollection<ITreeConfigReportItem> reportTree;

        public ReportFolder(string name, params ITreeConfigReportItem[] reportTree)
        {
            this.name = name;
            // Arrays are fixed-size ICollection instances, so Add or Remove through ReportTree
            // throws NotSupportedException.
            this.reportTree = reportTree;
        }

        public string Name => name;

        public ICollection<ITreeConfigReportItem> ReportTree => reportTree;
    }
}
