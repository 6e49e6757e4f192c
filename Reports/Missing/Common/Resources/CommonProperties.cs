namespace Com.Torsatra.ServiceManager.Reports.Common.Resources
{
    /// <summary>
    /// Captions of the properties that many reports and filters share.
    /// </summary>
    public static class CommonProperties
    {
        public const string Initiator = "Initiator";
    }
}
