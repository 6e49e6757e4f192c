/*
 * Wire shapes for player notifications: the full notification with its filter, schedule, images
 * and per-language texts; the lighter list row with status and counters; and one entry of sending
 * history. Ids and status values travel as TGuid rather than as the enums.
 */
using System;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TPlayerNotification : TBaseObject
    {
        /// <summary>
        /// Several type ids may be set at once.
        /// </summary>
        public TGuid[] types;

        public TPlayerNotificationFilter filter;

        public TPlayerNotificationSchedule schedule;

        public TPlayerNotificationImage[] images;

        /// <summary>
        /// One entry per language. The list row carries only a single text, in message.
        /// </summary>
        public TPlayerNotificationText[] texts;
    }

    /// <summary>
    /// Either the players or the access rule that selects them.
    /// </summary>
    public class TPlayerNotificationFilter
    {
        public TUser[] players;

        public TGuid ruleGuid;

        public string ruleName;
    }

    public class TPlayerNotificationText
    {
        public TLanguage language;

        public string text;

        public string templateId;

        public TInternalLink internalLink;
    }

    public class TPlayerNotificationListItem : TBaseObject
    {
        public DateTime? creationDate;

        public TUser creator;

        public TPlayerNotificationSchedule schedule;

        public DateTime? startedDate;

        public TPlayerNotificationFilter filter;

        /// <summary>
        /// Status travels as a TGuid, not as the MessageStatus enum.
        /// </summary>
        public TGuid status;

        public TInitiator finisher;

        public DateTime? finishedDate;

        public TGuid[] types;

        public TPlayerNotificationText message;

        /// <summary>
        /// These counters are plain ints, never null, unlike the nullable dates.
        /// </summary>
        public int numberOfViews;

        public int numberOfClicks;

        public int numberOfSendings;
    }

    /// <summary>
    /// One sending of the notification whose id is notification.
    /// </summary>
    public class TPlayerNotificationSendingHistoryItem
    {
        public TGuid notification;

        public DateTime? startedDate;

        public TGuid[] types;

        /// <summary>
        /// History lists players by login only, unlike the filter's full TUser records.
        /// </summary>
        public TUserLogin[] players;

        public string ruleName;

        public TPlayerNotificationImage[] images;

        public TPlayerNotificationText[] texts;

        public int numberOfViews;

        public int numberOfClicks;
    }

    public class TUserLogin
    {
        public string login;
    }
}
