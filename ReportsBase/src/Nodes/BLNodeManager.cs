/*
 * Builds the report tree for an explorer from the supported report descriptors and the saved
 * per-report filter structure, and saves or clears those filters. LoadAndBuildNodes first loads
 * the structure through LoadStructure, which prunes ids of unsupported reports and writes the
 * pruned result back. Each descriptor then gets a node in its default folder, created on demand by
 * CreateFolder. Saved entries keyed by the descriptor's id set that node's filter, and entries
 * keyed by a preset id (the report id, then PRESET_SPLITTER, then more text) become preset child
 * nodes with their own filters.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Preferences;

namespace Com.Torsatra.ServiceManager.ReportsBase.Nodes
{
    public static class BLNodeManager
    {
        /// <summary>
        /// Marks a preset id; the text before its first occurrence is the parent report id.
        /// </summary>
        public const string PRESET_SPLITTER = @"\%PRESET%\";

        public static void LoadAndBuildNodes(BLControllerBase controller, BLNode root)
        {
            ServerConnect server = controller.GetServer(root);

            IReadOnlyList<ReportDescriptor> reportDescriptors = controller.GetSupportTypes(server);

            IDictionary<string, TreeNodeWrapper> structure = LoadStructure(server, controller);

            // Without a saved structure, every descriptor gets only a default node with a lazily
            // created default filter.
            if (structure == null || !structure.Any())
            {
                foreach (var type in reportDescriptors)
                {
                    AddDefaultNode(controller, root, type, server);
                }
            }
            else
            {
                foreach (var type in reportDescriptors)
                {
                    IDictionary<string, TreeNodeWrapper> filtersForType = new Dictionary<string, TreeNodeWrapper>();
                    
                    foreach (var nodeData in structure)
                    {
                        string reportTypeId = type.ToString();
                        string nodeReportTypeId = nodeData.Key;
                        
                        // An entry belongs to this descriptor either by its exact id or, for a
                        // preset id, by its parent id; GetPresetParentReportId returns null for
                        // ordinary ids, so only the first test can match them.
                        bool isDirectNode = reportTypeId.Equals(nodeReportTypeId);
                        bool isPresetNode = reportTypeId.Equals(GetPresetParentReportId(nodeReportTypeId));
                        
                        if (isDirectNode || isPresetNode)
                        {
                            filtersForType.Add(nodeReportTypeId, nodeData.Value);
                        }
                    }
                    // Called for every descriptor, even with no matching entries, so each
                    // supported report still gets its node.
                    AddNodeWithFilter(controller, root, type, filtersForType, server);
                }
            }
        }
        
        private static void AddFilterToNode(BLReportNode node, string nodeId, TreeNodeWrapper structureNode, 
            ServerConnect server)
        {
            BLBaseFilter filter = GetFilter(nodeId, structureNode, server);

            // The saved filter is used only if it deserialized, its version is valid and its type
            // equals the list's filter type exactly; otherwise the node keeps its lazily created
            // default filter.
            if (filter != null && !filter.IsInvalidVersion && node.List.TypeFilter == filter.GetType())
            {
                node.Filter = filter;
            }
        }

        private static BLBaseFilter GetFilter(string nodeId, TreeNodeWrapper structureNode, ServerConnect server)
        {
            BLBaseFilter filter = null;

            // Deserialization errors are logged and give null, so one corrupt entry does not stop
            // the tree from being built.
            try
            {
                filter = BLBaseFilter.DeserializeFilter(structureNode.Data, server);
            }
            catch (System.Exception ex)
            {
                MessageHelper.LogGUIError("Filter deserialization failed for " + nodeId, ex);
            }

            return filter;
        }

        private static BLReportNode AddDefaultNode(BLControllerBase controller, BLNode root, 
            ReportDescriptor type, ServerConnect server)
        {
            var node = new BLReportNode(new NodeParams(controller.ExplorerName, type, server));

            // Reuses the default folder if its path already resolves, and otherwise creates the
            // missing folders; an empty path resolves to root itself.
            BLNode folderNode = root.GetByPath(type.DefaultFolder) ?? CreateFolder(root, controller, type.DefaultFolder);

            controller.AddReportNode(node, folderNode);

            return node;
        }

        private static BLNode CreateFolder(BLNode node, BLControllerBase controller, string path)
        {
            // Walks the segments from the given node, reusing an existing child for each segment
            // and creating a folder only where none exists, so repeated calls for the same path
            // build it once.
            var names = path.Split('\\');

            BLNode currentFolderNode = node;
            
            foreach (string name in names)
            {
                if (name != string.Empty)
                {
                    string folderName = ReportDescriptor.RemoveFolderSeparator(name);
                    BLNode folderNode = currentFolderNode.FindChildByName(folderName);
                    if (folderNode == null)
                    {
                        // RemoveFolderSeparator strips a separator marker from the segment; if
                        // that changed the name, the folder is flagged to show a separator.
                        bool containsSeparator = folderName != name;
                        var newCurrentFolderNode = new BLFolderNode(folderName, containsSeparator);
                        
                        controller.AddNodeInNavigator(newCurrentFolderNode, currentFolderNode);
                        
                        currentFolderNode = newCurrentFolderNode;
                    }
                    else
                    {
                        currentFolderNode = folderNode;
                    }
                }
            }

            return currentFolderNode;
        }

        private static void AddNodeWithFilter(BLControllerBase controller, BLNode root, 
            ReportDescriptor type, IDictionary<string, TreeNodeWrapper> filters, ServerConnect server)
        {
            // The plain report node is always added first, because preset children are attached
            // under it.
            BLReportNode node = AddDefaultNode(controller, root, type, server);

            if (!filters.Any())
            {
                return;
            }

            foreach (var nodeEntry in filters)
            {
                string nodeId = nodeEntry.Key;
                TreeNodeWrapper structureNode = nodeEntry.Value;

                // Each preset entry becomes a child node named from the saved Name, registered in
                // the parent's Presets and given its saved filter before it is added to the
                // navigator.
                if (IsPresetId(nodeId))
                {
                    string presetName = structureNode.Name;
                    var descriptor = new PresetReportDescriptor(node.ReportType, controller.ExplorerId, presetName);
                    var newChildNode = new BLPresetReportNode(new NodeParams(controller.ExplorerName,
                            descriptor, controller.GetServer(node), presetName), node);
                    node.Presets.Add(newChildNode.ReportType, newChildNode);
                    AddFilterToNode(newChildNode, nodeId, structureNode, server);
                    controller.AddReportNode(newChildNode, node);
                }
                else
                {
                    // A direct entry replaces the main node's filter.
                    AddFilterToNode(node, nodeId, structureNode, server);
                }
            }
        }

        private static IDictionary<string, TreeNodeWrapper> LoadStructure(ServerConnect server, 
            BLControllerBase controller)
        {
            // The structure is returned as loaded when it is null, empty or fully supported;
            // otherwise unsupported ids are removed from it in place.
            IDictionary<string, TreeNodeWrapper> structure = PreferenceManager.Instance
                .LoadTreesPrefs(server, controller.ExplorerName);
            
            if (structure == null || !structure.Any())
            {
                return structure;
            }

            var invalidReportIds = FindUnsupportedReports(structure, controller.GetRootType(server), 
                controller.GetSupportTypes(server));

            if (!invalidReportIds.Any())
            {
                return structure;
            }
            
            foreach (var invalidId in invalidReportIds)
            {
                structure.Remove(invalidId);
                MessageHelper.LogError("Unsupported report settings removed. Report ID : " + invalidId, null);
            }

            // The pruned structure is written back, or the saved entry is deleted when nothing
            // remains, so removed ids are not logged again on the next load.
            if (structure.Any())
            {
                PreferenceManager.Instance.SaveTreesPrefs(server, controller.ExplorerName, structure);
            }
            else
            {
                PreferenceManager.Instance.DeleteTreePrefs(server, controller.ExplorerName);
            }
            
            return structure;
        }
        
        private static IReadOnlyList<string> FindUnsupportedReports(IDictionary<string, TreeNodeWrapper> structure, 
            ReportDescriptor rootNodeType, IEnumerable<ReportDescriptor> nodeTypes)
        {
            var supportedIds = new List<string>();
            var invalidIds = new List<string>();
            
            // The root type's id counts as supported, so entries stored under it are never pruned
            // here.
            supportedIds.Add(rootNodeType.ToString());
            
            foreach (var type in nodeTypes)
            {
                supportedIds.Add(type.ToString());
            }

            foreach (var nodeId in structure.Keys)
            {
                if (!supportedIds.Contains(nodeId))
                {
                    // A preset id that is not listed itself is kept when the report before its
                    // splitter is supported; e.g. an id made of R, PRESET_SPLITTER and P survives
                    // whenever R is supported.
                    if (IsPresetId(nodeId))
                    {
                        string parentSupportedId = GetPresetParentReportId(nodeId);
                        if (supportedIds.Contains(parentSupportedId))
                        {
                            //this is preset id, the parent is supported. It is OK, don't delete the filter.
                            continue;
                        }
                    }
                    invalidIds.Add(nodeId);
                }
            }

            return invalidIds;
        }

        public static void SavePreferences(BLReportNode reportNode, BLControllerBase controller, ServerConnect server)
        {
            // Nothing is saved for the root node. Since the Filter getter creates a filter on
            // demand, null here means that none could be created.
            if (reportNode is BLRootReportNode || reportNode.Filter == null)
            {
                return;
            }

            // Stored under the report type's id, holding the node name and the serialized filter,
            // which GetFilter later reads back.
            TreeNodeWrapper item = new TreeNodeWrapper()
            {
                Name = reportNode.Name,
                Data = BLBaseFilter.SerializeFilter(reportNode.Filter),
            };

            PreferenceManager.Instance.SaveTreePrefs(server, controller.ExplorerName, 
                reportNode.ReportType.ToString(), item);
        }

        public static void ClearPreferences(BLReportNode reportNode, BLControllerBase controller, ServerConnect server)
        {
            // Same guard as SavePreferences; reading Filter may create a default filter as a side
            // effect.
            if (reportNode is BLRootReportNode || reportNode.Filter == null)
            {
                return;
            }
            
            PreferenceManager.Instance.ClearTreePrefs(server, controller.ExplorerName, reportNode.ReportType.ToString());
        }

        private static bool IsPresetId(string id)
        {
            // Plain substring check, so the splitter may appear anywhere in the id.
            return id.Contains(PRESET_SPLITTER);
        }

        private static string GetPresetParentReportId(string presetId)
        {
            if (!IsPresetId(presetId))
            {
                return null;
            }

            // Example: for an id made of R1, PRESET_SPLITTER and Mine, the index points at the
            // first splitter, so the result is R1.
            var splitterIndex = presetId.IndexOf(PRESET_SPLITTER, System.StringComparison.InvariantCulture);
            var reportId = presetId.Substring(0, splitterIndex);
            return reportId;
        }
    }
}
