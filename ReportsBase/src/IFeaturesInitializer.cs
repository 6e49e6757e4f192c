/*
 * A contract that initializes features from configuration items for a server and returns a list of
 * strings.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    public interface IFeaturesInitializer
    {
        IList<string> InitFeatures(ICollection<BLFeatureConfigItem> features, IServer server);
    }
}
