using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Diagnostics;

namespace Com.Torsatra.ServiceManager.Reports.Common.Server
{
    /// <summary>
    /// Writes the reports of the current server, one path a line, to a text file and opens it.
    /// </summary>
    public class CreateReportsMapTestAction : ServerTreeAction
    {
        public override string GetCaption() => "Create reports map (Test mode)";

        protected override string Permission => "SM_APPLICATION_START";

        public override bool IsTestOnly() => true;

        /// <summary>
        /// Each report of each explorer in tree order: its path and, unless minimalistic, its row
        /// type and loading method; splitters as "----"; then the unused row types if asked.
        /// </summary>
        public static IReadOnlyList<string> GetMap(IServer server)
        {
            var lines = new List<string>();
            var used = new HashSet<Type>();

            foreach (var explorer in ConfigurationManager.Instance.GetReportNodes(server))
            {
                foreach (var report in explorer.Value.Values)
                {
                    var path = report.GetPath(ConfigurationManager.Reports.Explorers[explorer.Key].Name);

                    if (report.ContainsSeparator && ReportsMapConfig.IsShowSplitters)
                    {
                        lines.Add("----");
                    }

                    used.Add(report.TargetObjectType);
                    lines.Add(ReportsMapConfig.IsMinimalistic ? path : path + "\t" + report.TargetObjectType?.Name + "\t" + report.LoadingMethodId?.Caption);
                }
            }

            if (ReportsMapConfig.IsShowUnusedTypes)
            {
                lines.AddRange(typeof(CreateReportsMapTestAction).Assembly.GetTypes()
                    .Where(type => typeof(BLBase).IsAssignableFrom(type) && !type.IsAbstract && !used.Contains(type))
                    .Select(type => "Unused\t" + type.FullName));
            }

            return lines;
        }

        protected override void Execute(IServer server)
        {
            var path = Path.Combine(Path.GetTempPath(), "Reports map of " + server.ServerName + ".txt");

            File.WriteAllLines(path, GetMap(server));
            Process.Start(path);
        }
    }
}
