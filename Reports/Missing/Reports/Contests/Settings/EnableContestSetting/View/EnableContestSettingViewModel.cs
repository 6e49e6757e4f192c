using System;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Contests.Settings.EnableContestSetting.View
{
    /// <summary>
    /// Asks to enable a contest setting; the window closes once the enable call
    /// succeeds.
    /// </summary>
    internal class EnableContestSettingViewModel : AsyncSaveViewModel
    {
        private readonly Func<Task<bool>> enable;

        public EnableContestSettingViewModel(string settingName, Func<Task<bool>> enable)
        {
            this.enable = enable;
            Message = $"Enable the contest setting \"{settingName}\"?";
        }

        public string Message { get; }

        protected override async Task Save()
        {
            OnSave(await enable());
        }
    }
}
