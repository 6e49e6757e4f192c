/*
 * A process-wide clock singleton polls the time-zone-adjusted local time every 250 ms on the WPF
 * dispatcher. It raises TickChanged on every poll and DayChanged once at each midnight. Instance
 * creates the clock lazily. Nothing is raised until Start has been called, and the handlers run on
 * the dispatcher thread that Start ran on.
 */
using System;
using System.Windows.Threading;
using Com.Torsatra.ServiceManager.Helpers;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.Time
{
    public class SystemClock
    {
        private static SystemClock instance;
        private static readonly object mutex = new object();
        private DispatcherTimer clockTimer;
        /// <summary>
        /// Holds the date of the last midnight reported. It starts as DateTime.MinValue, so the
        /// first midnight seen always fires.
        /// </summary>
        private DateTime lastDayChange;

        private SystemClock()
        {
        }

        public static SystemClock Instance
        {
            get
            {
                if (instance == null)
                    lock (mutex)
                    {
                        // The second check inside the lock means that two threads racing past the
                        // outer null check still create only one instance.
                        if (instance == null)
                        {
                            instance = new SystemClock();
                        }
                    }

                return instance;
            }
        }

        public event Action<DateTime> TickChanged;
        public event Action DayChanged;

        public void Start()
        {
            clockTimer = new DispatcherTimer {Interval = TimeSpan.FromMilliseconds(250)};
            clockTimer.Tick += clockTimer_Tick;
            clockTimer.Start();
        }

        private void clockTimer_Tick(object sender, EventArgs e)
        {
            Tick();
        }

        private void Tick()
        {
            DateTime localNow = TimeZoneManager.Instance.GetLocalNow();
            TickChanged?.Invoke(localNow);
            TimeSpan time = localNow.TimeOfDay;

            // A day change is detected only when a tick lands in the first second of the day
            // (00:00:00.000 to 00:00:00.999). That second can hold up to four 250 ms ticks, and
            // the lastDayChange comparison lets only the first of them raise DayChanged.
            if (time.Hours == 0 && time.Minutes == 0 && time.Seconds == 0 && lastDayChange != localNow.Date)
            {
                lastDayChange = localNow.Date;
                DayChanged?.Invoke();
            }
        }
    }
}
