namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
    public enum PlayerNotificationScheduleType
    {
        Immediately,
        OnSpecificDate,
        Daily
    }
}
