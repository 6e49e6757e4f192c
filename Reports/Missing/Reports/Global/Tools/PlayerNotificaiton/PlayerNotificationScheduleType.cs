namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
    public enum PlayerNotificationScheduleType
    {
        Immediately,
        OnSpecificDate,
        Daily,

        /// <summary>
        /// Named by DailyDateTimeItemViewModel alone, which validates its time only under it; the
        /// schedule offers and the server knows the three above.
        /// </summary>
        Date
    }
}
