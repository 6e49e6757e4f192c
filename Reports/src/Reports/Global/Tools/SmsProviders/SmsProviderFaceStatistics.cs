/*
 * Immutable statistics for one face: a per-day breakdown plus the list of send errors. Each day
 * counts successes per source as a list of counters and counts failures as a single number.
 */
using System;
using System.Collections.Generic;
using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders
{
    public class SmsProviderFaceStatistics
    {
        public SmsProviderFaceStatistics(
            string face,
            IReadOnlyList<SmsProviderFaceDayStatistics> dayStatistics,
            IReadOnlyList<SmsProviderError> errors)
        {
            Face = face;
            DayStatistics = dayStatistics;
            Errors = errors;
        }

        public string Face { get; }
        public IReadOnlyList<SmsProviderFaceDayStatistics> DayStatistics { get; }
        public IReadOnlyList<SmsProviderError> Errors { get; }
    }

    public class SmsProviderFaceDayStatistics
    {
        public SmsProviderFaceDayStatistics(
            DateTime dayStarted,
            IReadOnlyList<SmsSourceCounter> successes,
            int failures)
        {
            DayStarted = dayStarted;
            Successes = successes;
            Failures = failures;
        }

        public DateTime DayStarted { get; }
        public IReadOnlyList<SmsSourceCounter> Successes { get; }
        public int Failures { get; }
    }
}
