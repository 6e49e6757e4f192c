/*
 * Field shapes for the captions of a tournament and of a tournament setting; only the tournament
 * carries an optional start date.
 */
using System;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TTournamentCaption
    {
        public string name;

        public TMoney buyIn;

        public DateTime? startDate;
    }

    public class TTournamentSettingsCaption
    {
        public string name;

        public TMoney buyIn;
    }
}
