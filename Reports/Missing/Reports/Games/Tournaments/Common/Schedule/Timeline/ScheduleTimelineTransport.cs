/*
 * Plain field shapes that the transport layer exchanges with the server for periodical schedules,
 * their planned starts and a setting's tournaments. The BizLogic timeline types read them,
 * treating a null events array as empty and a null start as the planned one.
 */
using System;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TPeriodicalSchedule : TBaseObject
    {
        public DateTime start;

        public long repeatMinutes;

        public DateTime? end;
    }

    public class TTimelineEvent
    {
        public DateTime time;

        public bool skipped;
    }

    public class TScheduleTimeline : TBaseObject
    {
        public TTimelineEvent[] events;
    }

    public class TTournamentTimelineItem : TBaseObject
    {
        public TGuid setting;

        public DateTime plannedStart;

        public DateTime? start;

        public int status;
    }
}
