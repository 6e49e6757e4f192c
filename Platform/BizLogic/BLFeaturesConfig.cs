/*
 * Holds the features passed at construction, each item only a name. The collection is kept by
 * reference as passed.
 */
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// Features enabled on a server.
    /// </summary>
    public class BLFeaturesConfig
    {
        public BLFeaturesConfig(ICollection<BLFeatureConfigItem> features)
        {
            Features = features;
        }

        public ICollection<BLFeatureConfigItem> Features { get; }
    }

    public class BLFeatureConfigItem
    {
        public BLFeatureConfigItem(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
