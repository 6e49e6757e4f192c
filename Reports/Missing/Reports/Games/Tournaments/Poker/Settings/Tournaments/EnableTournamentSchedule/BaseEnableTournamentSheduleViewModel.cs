using System;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Tournaments.EnableTournamentSchedule
{
    /// <summary>
    /// Asks to enable the schedule of a tournament setting; the window closes once the enable call
    /// succeeds.
    /// </summary>
    internal class BaseEnableTournamentSheduleViewModel : AsyncSaveViewModel
    {
        private readonly Func<Task<bool>> enable;

        public BaseEnableTournamentSheduleViewModel(string settingName, Func<Task<bool>> enable)
        {
            this.enable = enable;
            Message = $"Enable the schedule of \"{settingName}\"?";
        }

        public string Message { get; }

        protected override async Task Save()
        {
            OnSave(await enable());
        }
    }
}
