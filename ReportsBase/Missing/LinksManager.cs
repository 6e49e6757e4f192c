using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    /// <summary>
    /// Follows a link; one not enabled, or to the explorer's own root object, is not followed.
    /// When the key names a property of the first object that holds an explorer link, that object
    /// opens in its explorer; otherwise the key (or the property's ShowLinkButton key) names a
    /// report in LinkReports or is the path of one under the root of the objects' server, which is
    /// opened for those objects.
    /// </summary>
    public class LinksManager : ILinksManager
    {
        private readonly BLControllerBase controller;

        public LinksManager(BLControllerBase controller)
        {
            this.controller = controller;
        }

        /// <summary>
        /// The report (its descriptor type) that each link key opens; filled by the start.
        /// </summary>
        public static IDictionary<string, Type> LinkReports { get; } = new Dictionary<string, Type>();

        public void Goto(IReadOnlyList<BLBase> objects, string linkKey)
        {
            var property = objects[0].GetType().GetProperty(linkKey);
            var value = property?.GetValue(objects[0]);

            if (value is ILinkValue linkValue && (!linkValue.IsEnabled || controller.IsRootObject(linkValue)))
            {
                return;
            }

            if (value is IExplorerLink link)
            {
                controller.OpenExplorer(link);
                return;
            }

            var path = property?.GetCustomAttribute<ShowLinkButtonAttribute>()?.LinkKey ?? linkKey;
            var root = controller.GetRootNode(objects[0].Server);
            var node = (LinkReports.TryGetValue(path, out var report)
                    ? BLControllerBase.GetDescendants(root).OfType<BLReportNode>().FirstOrDefault(candidate => candidate.ReportType.GetType() == report)
                    : root?.GetByPath(path) as BLReportNode)
                ?? throw new TorsatraException("No report " + path + " in " + controller.ExplorerName);

            controller.OpenReport(node, objects);
        }
    }
}
