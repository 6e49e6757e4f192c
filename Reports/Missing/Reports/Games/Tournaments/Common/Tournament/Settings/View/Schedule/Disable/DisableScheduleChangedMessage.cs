/*
 * A message carrying a single IsValid flag, fixed at construction, for when the disable-schedule
 * state changes.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View.Schedule.Disable
{
    internal class DisableScheduleChangedMessage
    {
        public DisableScheduleChangedMessage(bool isValid)
        {
            IsValid = isValid;
        }

        public bool IsValid { get; }
    }
}
