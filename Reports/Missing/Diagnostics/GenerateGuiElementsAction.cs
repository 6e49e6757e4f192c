/*
 * Flattens an explorer descriptor into a list of GUI elements and writes them to a text file.
 * GetElements walks the action tree first and the report tree second, recursing depth-first. Each
 * element's path joins the names of the explorer, folders and reports around it with ">".
 * Execute(IController) writes one tab-separated line per element to a file in the temp folder and
 * starts that file; the IServer overload does nothing.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Diagnostics.Permissions;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.Reports.Diagnostics
{
    /// <summary>
    /// Writes the reports and actions of the explorer, which permissions are given for, to a text
    /// file and opens it.
    /// </summary>
    public class GenerateGuiElementsAction : ServerTreeAction
    {
        public override string GetCaption() => "Generate GUI elements (Test mode)";

        protected override string Permission => "SM_APPLICATION_START";

        public override bool IsTestOnly() => true;

        /// <summary>
        /// The explorer's own actions, then its reports with their actions, each with the path of
        /// the explorer, folder or report it is in.
        /// </summary>
        public static IReadOnlyList<IGuiElement> GetElements(ExplorerDescriptor explorer)
        {
            var elements = new List<IGuiElement>();

            AddActions(elements, explorer.AllActionTree, explorer.Name);
            AddReports(elements, explorer.ReportTree, explorer.Name);

            return elements;
        }

        protected override void Execute(IController controller)
        {
            // There is one file per explorer name, and File.WriteAllLines replaces the file left
            // by an earlier run.
            var path = Path.Combine(Path.GetTempPath(), "GUI elements of " + controller.ExplorerName + ".txt");

            // The controller must be a BLControllerBase, or the cast throws. For a report Bets in
            // folder Games of explorer Server Explorer, the line is Report, Server Explorer>Games
            // and Bets joined by tabs.
            File.WriteAllLines(path, GetElements(((BLControllerBase)controller).Explorer).Select(element => element.Type + "\t" + element.Path + "\t" + element.Name));
            Process.Start(path);
        }

        protected override void Execute(IServer server)
        {
        }

        private static void AddReports(List<IGuiElement> elements, IEnumerable<ITreeConfigReportItem> items, string path)
        {
            // Separators are dropped. Every other item is read as a ReportDescriptor or else cast
            // to ReportFolder, and that cast throws for any third kind.
            foreach (var item in items.Where(item => !(item is ReportSeparator)))
            {
                var report = item as ReportDescriptor;
                var name = report?.Title ?? ((ReportFolder)item).Name;

                if (report != null)
                {
                    elements.Add(new GuiElement(name, GuiElementType.Report, path));
                    // A report is listed at its parent's path, but its own actions and child items
                    // carry its title in their path.
                    AddActions(elements, report.ActionTree, path + ">" + name);
                }

                AddReports(elements, item.ReportTree, path + ">" + name);
            }
        }

        private static void AddActions(List<IGuiElement> elements, IEnumerable<ITreeConfigActionItem> items, string path)
        {
            foreach (var item in items)
            {
                // Action folders add no element, only a step in the path. Items that are neither a
                // folder nor an IAction are skipped.
                if (item is ActionFolder folder)
                {
                    AddActions(elements, folder.ActionTree, path + ">" + folder.GetCaption());
                }
                else if (item is IAction)
                {
                    elements.Add(new GuiElement(item.GetCaption(), GuiElementType.Action, path));
                }
            }
        }

        private class GuiElement : IGuiElement
        {
            public GuiElement(string name, GuiElementType type, string path)
            {
                Name = name;
                Type = type;
                Path = path;
            }

            public string Name { get; }

            public GuiElementType Type { get; }

            public string Path { get; }
        }
    }
}
