using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.PlayerExplorer;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager
{
    internal static partial class Program
    {
        private static ExplorerDescriptor CreateExplorer()
        {
            return new ServerExplorerDescriptor();
        }

        private static ExplorerDescriptor[] CreateLinkedExplorers()
        {
            return new ExplorerDescriptor[] { new PlayerExplorerDescriptor() };
        }
    }
}
