/*
 * Serializable preference entry that pairs a report node's name with its filter serialized into a
 * memory stream; BLNodeManager writes it when saving and deserializes Data when building nodes.
 */
using System;
using System.IO;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.UIComponents.ViewFilter.Types;

namespace Com.Torsatra.ServiceManager.ReportsBase.Nodes
{
    [Serializable]
    public class TreeNodeWrapper
    {
        private string name;
        private MemoryStream _data;

        public string Name
        {
            get => name;
            set => name = value;
        }

        public MemoryStream Data
        {
            get => _data;
            set => _data = value;
        }
    }
}
