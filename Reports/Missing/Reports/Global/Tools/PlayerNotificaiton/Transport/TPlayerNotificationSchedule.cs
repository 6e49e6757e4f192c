/*
 * Wire shapes for when a notification is sent and which images go with it.
 */
using System;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// Times are milliseconds after midnight UTC.
    /// </summary>
    public class TPlayerNotificationSchedule
    {
        public TGuid scheduleType;

        /// <summary>
        /// Example: 09:30 UTC is 9.5 × 3,600,000 = 34,200,000.
        /// </summary>
        public int[] times;

        public DateTime? startDate;

        public DateTime? endDate;
    }

    public class TPlayerNotificationImage
    {
        public TGuid imageType;

        public TFileStorageItem contentOrId;
    }
}
