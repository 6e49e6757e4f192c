using System;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// A period of a report filter: from its start up to (not including) its end; an open side is
    /// null.
    /// </summary>
    [Serializable]
    public class BLDateTimeRange
    {
        public BLDateTimeRange()
        {
        }

        public BLDateTimeRange(DateTime? from, DateTime? to)
        {
            From = from;
            To = to;
        }

        public virtual DateTime? From { get; set; }

        public virtual DateTime? To { get; set; }

        /// <summary>
        /// Today, from midnight to the next.
        /// </summary>
        public static BLDateTimeRange CreateDefaultRange()
        {
            return new BLDateTimeRange(DateTime.Today, DateTime.Today.AddDays(1));
        }

        public override string ToString()
        {
            return From + " - " + To;
        }
    }

    /// <summary>
    /// How finely the server keeps accounting sums: a period is read in whole steps.
    /// </summary>
    public class BLCoarseningConfig
    {
        public BLCoarseningConfig(TimeSpan step)
        {
            Step = step;
        }

        public TimeSpan Step { get; }
    }

    /// <summary>
    /// A period widened to whole steps of its coarsening config (the start down, the end up); it
    /// is kept as set, and without a config it is not widened.
    /// </summary>
    [Serializable]
    public class CoarsenedDateTimeRange : BLDateTimeRange
    {
        [NonSerialized]
        private BLCoarseningConfig config;

        private DateTime? from;

        private DateTime? to;

        public CoarsenedDateTimeRange(BLDateTimeRange range)
        {
            from = range.From;
            to = range.To;
        }

        public BLCoarseningConfig Config
        {
            get { return config; }
            set { config = value; }
        }

        public override DateTime? From
        {
            get { return Round(from, 0); }
            set { from = value; }
        }

        public override DateTime? To
        {
            get { return Round(to, 1); }
            set { to = value; }
        }

        private DateTime? Round(DateTime? value, long up)
        {
            var step = config?.Step.Ticks ?? 0;

            if (value == null || step <= 0 || value.Value.Ticks % step == 0)
            {
                return value;
            }

            return new DateTime((value.Value.Ticks / step + up) * step, value.Value.Kind);
        }
    }
}
