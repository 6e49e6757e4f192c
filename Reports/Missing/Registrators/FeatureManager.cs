using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;

namespace Com.Torsatra.ServiceManager.Reports.Registrators
{
    /// <summary>
    /// Whether a feature is on for a server: the features its logged-in session lists (or those
    /// given) checked against the Feature's keys.
    /// </summary>
    public class FeatureManager
    {
        public static FeatureManager Instance { get; } = new FeatureManager();

        public bool HasFeature(Feature feature, IServer server, ICollection<FeatureKeys> features = null)
        {
            return feature.IsEnabled(features ?? SessionDataCache.Instance[server].Features);
        }
    }
}
