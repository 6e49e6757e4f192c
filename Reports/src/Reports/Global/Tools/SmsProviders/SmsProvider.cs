/*
 * Immutable provider entity holding the provider's type and its per-face configurations and
 * statistics.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders
{
    /// <summary>
    /// Represents a SMS provider.
    /// </summary>
    public class SmsProvider : Entity
    {
        public SmsProvider(
            BLBaseGUID id,
            BLBaseGUID type,
            IReadOnlyList<SmsProviderFaceConfig> faceConfigs,
            IReadOnlyList<SmsProviderFaceStatistics> faceStatistics)
            : base(id)
        {
            Type = type;
            FaceConfigs = faceConfigs;
            FaceStatistics = faceStatistics;
        }

        public BLBaseGUID Type { get; }
        public IReadOnlyList<SmsProviderFaceConfig> FaceConfigs { get; }
        public IReadOnlyList<SmsProviderFaceStatistics> FaceStatistics { get; }

        /// <summary>
        /// Returns the single configuration for the face, or the shared Empty configuration when
        /// none matches. SingleOrDefault throws if two configurations share a face.
        /// </summary>
        public SmsProviderFaceConfig GetConfig(string face)
        {
            return FaceConfigs.SingleOrDefault(config => config.Face == face) ?? SmsProviderFaceConfig.Empty;
        }
    }
}
