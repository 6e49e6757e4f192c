/*
 * Maps SMS providers between transport and model. Create builds the full model and replaces every
 * missing array or dictionary with an empty one, so the model's lists are never null.
 * ConvertToTransport sends back only the id, the type and the face settings.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders.Transport
{
    internal static class SmsProviderTransportConverter
    {
        public static SmsProvider Create(TSmsProvider transport)
        {
            // Each nested level is copied into new lists, so the model shares no collection with
            // the transport.
            return new SmsProvider(
                transport.guid.GetBaseGUID(),
                transport.type.GetBaseGUID(),
                (transport.faceConfigs ?? new TSmsProviderFaceConfig[0])
                    .Select(config => new SmsProviderFaceConfig(config.face, config.enabled, new Dictionary<string, string>(config.properties ?? new Dictionary<string, string>())))
                    .ToList(),
                (transport.faceStatistics ?? new TSmsProviderFaceStatistics[0])
                    .Select(statistics => new SmsProviderFaceStatistics(
                        statistics.face,
                        (statistics.days ?? new TSmsProviderFaceDayStatistics[0])
                            .Select(day => new SmsProviderFaceDayStatistics(day.dayStarted, (day.successes ?? new TSmsSourceCounter[0]).Select(counter => new SmsSourceCounter(counter.source, counter.count)).ToList(), day.failures))
                            .ToList(),
                        (statistics.errors ?? new TSmsProviderError[0]).Select(error => new SmsProviderError(error.date, error.maskedPhone, error.text)).ToList()))
                    .ToList());
        }

        /// <summary>
        /// Only the settings go to the server; it keeps the statistics.
        /// </summary>
        public static TSmsProvider ConvertToTransport(SmsProvider provider)
        {
            return new TSmsProvider
            {
                guid = provider.Id.PrepareGuid(),
                type = provider.Type.PrepareGuid(),
                faceConfigs = provider.FaceConfigs
                    .Select(config => new TSmsProviderFaceConfig { face = config.Face, enabled = config.Enabled, properties = config.Properties.ToDictionary(pair => pair.Key, pair => pair.Value) })
                    .ToArray()
            };
        }
    }
}
