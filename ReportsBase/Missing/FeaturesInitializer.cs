using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    /// <summary>
    /// Enables on each server the features it lists that the program knows (the names it is made
    /// with, such as those of FeatureKeys); the others are returned as not initialized.
    /// </summary>
    public class FeaturesInitializer : IFeaturesInitializer
    {
        private readonly HashSet<string> knownFeatures;

        private readonly Dictionary<IServer, HashSet<string>> enabledFeatures = new Dictionary<IServer, HashSet<string>>();

        public FeaturesInitializer(IEnumerable<string> knownFeatures)
        {
            this.knownFeatures = new HashSet<string>(knownFeatures);
        }

        public IList<string> InitFeatures(ICollection<BLFeatureConfigItem> features, IServer server)
        {
            var names = features.Select(feature => feature.Name).ToList();

            lock (enabledFeatures)
            {
                enabledFeatures[server] = new HashSet<string>(names.Where(knownFeatures.Contains));
            }

            return names.Where(name => !knownFeatures.Contains(name)).ToList();
        }

        public bool IsEnabled(string feature, IServer server)
        {
            lock (enabledFeatures)
            {
                return enabledFeatures.TryGetValue(server, out var features) && features.Contains(feature);
            }
        }
    }
}
