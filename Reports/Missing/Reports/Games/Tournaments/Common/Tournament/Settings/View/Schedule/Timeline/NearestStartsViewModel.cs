/*
 * Keeps an observable list of local start times for a schedule timeline. Both setters refill
 * Starts from the stored timeline and zone, so they can be called in either order. Only
 * SetScheduleTimeline updates IsVisible, and Hide clears it without touching the list.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Schedule.Timeline;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View.Schedule.Timeline
{
    /// <summary>
    /// The nearest planned starts of a periodical schedule, at most maxCount, in the shown zone.
    /// </summary>
    internal class NearestStartsViewModel : BaseViewModel
    {
        private readonly int maxCount;
        /// <summary>
        /// Until SetTimeZone is called, starts are shown in UTC.
        /// </summary>
        private DateTimeZone timeZone = DateTimeZone.Utc;
        private BLScheduleTimeline timeline;
        private bool isVisible;

        public NearestStartsViewModel(int maxCount)
        {
            this.maxCount = maxCount;
        }

        public ObservableCollection<LocalDateTime> Starts { get; } = new ObservableCollection<LocalDateTime>();

        public bool IsVisible
        {
            get => isVisible;
            set => SetPropertyValue(ref isVisible, value);
        }

        public void SetTimeZone(DateTimeZone timeZone)
        {
            this.timeZone = timeZone;
            Fill();
        }

        public void SetScheduleTimeline(BLScheduleTimeline timeline)
        {
            this.timeline = timeline;
            Fill();
            // Visibility follows the refill, so a null or empty timeline hides the view.
            IsVisible = Starts.Count > 0;
        }

        public void Hide()
        {
            IsVisible = false;
        }

        private void Fill()
        {
            // The collection is cleared and refilled in place rather than replaced, so bound views
            // keep the same instance; with no timeline it ends empty.
            Starts.Clear();
            foreach (var start in timeline?.Events ?? new TimelineEvent[0].Where(item => !item.Skipped).Take(maxCount))
            {
                Starts.Add(start.Time.InZone(timeZone).LocalDateTime);
            }
        }
    }
}
