/*
 * A report-tree item that marks a separator. Reading its ReportTree throws
 * NotImplementedException, so callers must not descend into it.
 */
using System;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.ReportsBase.Descriptors
{
    public class ReportSeparator : ITreeConfigReportItem
    {
        public ICollection<ITreeConfigReportItem> ReportTree => throw new NotImplementedException();
    }
}
