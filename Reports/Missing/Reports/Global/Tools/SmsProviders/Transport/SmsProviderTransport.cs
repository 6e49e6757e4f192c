/*
 * Wire shapes for SMS providers. The list row carries faces and send totals. The full provider
 * carries per-face settings and per-face statistics, broken down by day, by source and by error.
 * SmsProviderTransportConverter turns the full provider into the model and back.
 */
using System;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// A row of the providers list; a null type is the row of disabled SMS notifications.
    /// </summary>
    public class TSmsProviderListItem : TBaseObject
    {
        public TGuid type;

        public string[] faces;

        public int sendingStatsTotal;

        public int sendingStatsFailed;
    }

    public class TSmsProvider : TBaseObject
    {
        public TGuid type;

        public TSmsProviderFaceConfig[] faceConfigs;

        public TSmsProviderFaceStatistics[] faceStatistics;
    }

    public class TSmsProviderFaceConfig
    {
        public string face;

        public bool enabled;

        /// <summary>
        /// Free-form named settings of a face. The converter copies them, so edits made in the
        /// model never reach this instance.
        /// </summary>
        public Dictionary<string, string> properties;
    }

    public class TSmsProviderFaceStatistics
    {
        public string face;

        public TSmsProviderFaceDayStatistics[] days;

        public TSmsProviderError[] errors;
    }

    public class TSmsProviderFaceDayStatistics
    {
        public DateTime dayStarted;

        /// <summary>
        /// Successes are counted per source, failures only as one total.
        /// </summary>
        public TSmsSourceCounter[] successes;

        public int failures;
    }

    public class TSmsSourceCounter
    {
        public string source;

        public int count;
    }

    public class TSmsProviderError
    {
        public DateTime date;

        public string maskedPhone;

        public string text;
    }
}
