namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.FraudControl.SuspicionSettings
{
    /// <summary>
    /// The suspicious-player settings as they are edited; no file of this code shows them.
    /// </summary>
    internal class BLSuspicionSettingsEditable
    {
    }
}
