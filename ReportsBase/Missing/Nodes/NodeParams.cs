using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.ReportsBase.Nodes
{
    /// <summary>
    /// What a report node is made of: its report, server and explorer, and its name, which is the
    /// report's title unless given.
    /// </summary>
    public class NodeParams
    {
        public NodeParams(string explorerName, ReportDescriptor reportType, IServer server)
            : this(explorerName, reportType, server, reportType.Title)
        {
        }

        public NodeParams(string explorerName, ReportDescriptor reportType, IServer server, string name)
        {
            ExplorerName = explorerName;
            ReportType = reportType;
            Server = server;
            Name = name;
        }

        public string ExplorerName { get; }

        public ReportDescriptor ReportType { get; }

        public IServer Server { get; }

        public string Name { get; }
    }
}
