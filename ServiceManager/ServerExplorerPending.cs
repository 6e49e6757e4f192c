using System;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager
{
    // Stands in for ServerExplorer.cs until ServerExplorerDescriptor compiles; then this file and
    // the Compile Remove line of ServerExplorer.cs in ServiceManager.csproj are deleted.
    internal static partial class Program
    {
        private static ExplorerDescriptor CreateExplorer()
        {
            throw new NotSupportedException("The Server Explorer does not compile yet");
        }
    }
}
