namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders
{
    /// <summary>
    /// The messages of one source (registration, notification, ...) sent on a day.
    /// </summary>
    public class SmsSourceCounter
    {
        public SmsSourceCounter(string source, int count)
        {
            Source = source;
            Count = count;
        }

        public string Source { get; }
        public int Count { get; }
    }
}
