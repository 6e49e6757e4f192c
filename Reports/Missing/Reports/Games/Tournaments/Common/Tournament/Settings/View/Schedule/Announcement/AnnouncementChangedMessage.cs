using System;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View.Schedule.Announcement
{
    /// <summary>
    /// How long before a start the tournament is announced and its registration opens.
    /// </summary>
    internal class AnnouncementChangedMessage
    {
        public AnnouncementChangedMessage(bool isValid, TimeSpan announcePeriod, TimeSpan registrationPeriod)
        {
            IsValid = isValid;
            AnnouncePeriod = announcePeriod;
            RegistrationPeriod = registrationPeriod;
        }

        public bool IsValid { get; }

        public TimeSpan AnnouncePeriod { get; }

        public TimeSpan RegistrationPeriod { get; }
    }
}
