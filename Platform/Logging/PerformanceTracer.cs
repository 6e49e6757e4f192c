namespace Com.Torsatra.ServiceManager.Logging
{
    /// <summary>
    /// Writes timed enter/exit marks of slow operations to the "Performance" log.
    /// </summary>
    public class PerformanceTracer
    {
        private PerformanceTracer()
        {
        }

        public static PerformanceTracer Instance { get; } = new PerformanceTracer();

        public void Trace(string className, string method, string phase)
        {
            Logger.Instance.GetLog("Performance").info(className + "." + method + " " + phase);
        }
    }
}
