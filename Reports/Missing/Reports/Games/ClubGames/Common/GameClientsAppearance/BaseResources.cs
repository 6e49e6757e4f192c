namespace Com.Torsatra.ServiceManager.BaseUI
{
    /// <summary>
    /// Column captions of the game client appearance report.
    /// </summary>
    internal static class BaseResources
    {
        public const string Face = "Face";

        public const string Appearance = "Appearance";
    }
}
