using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Common
{
    /// <summary>
    /// Tells whether the server has all the given features.
    /// </summary>
    internal class FeaturesService
    {
        private readonly IServer server;

        public FeaturesService(IServer server)
        {
            this.server = server;
        }

        public bool IsEnabled(params FeatureKeys[] keys)
        {
            return FeatureManager.Instance.HasFeature(new Feature(keys), server);
        }
    }
}
