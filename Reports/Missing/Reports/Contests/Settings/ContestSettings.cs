/*
 * Shows contest settings in a report and lets a disabled setting be enabled. TContestSetting
 * carries the data from the server, and BLContestSetting reads the name and flag into read-only
 * properties. EnableContestSettingAction is offered only for a disabled setting. It opens a window
 * whose view model runs the server call and, when the call succeeds, reloads the current report so
 * the new state shows.
 */
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Contests.Settings.EnableContestSetting.View;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TContestSetting : TBaseObject
    {
        public string name;

        public bool enabled;
    }
}

namespace Com.Torsatra.ServiceManager.Reports.Reports.Contests.Settings
{
    internal static class ContestSettingMethodIds
    {
        public static readonly MethodId GET_CONTEST_SETTINGS = new MethodId(nameof(GET_CONTEST_SETTINGS), "Get contest settings");

        public static readonly MethodId ENABLE_CONTEST_SETTING = new MethodId(nameof(ENABLE_CONTEST_SETTING), "Enable contest setting");
    }

    public class BLContestSetting : BLReportBase
    {
        protected BLContestSetting()
        {
        }

        protected BLContestSetting(TContestSetting transport, IServer server) : base(transport, server)
        {
            Name = transport.name;
            Enabled = transport.enabled;
        }

        [CommonCategory]
        [DisplayText("Name")]
        public string Name { get; }

        [CommonCategory]
        [DisplayText("Enabled")]
        public bool Enabled { get; }

        public override string GetCaption()
        {
            return Name;
        }

        public override string[] GetOrderProperties()
        {
            return new[] { nameof(Name), nameof(Enabled) };
        }
    }

    /// <summary>
    /// Asks to enable the chosen disabled contest setting; the list reloads once it is enabled.
    /// </summary>
    internal class EnableContestSettingAction : SingleSelectionAction
    {
        protected override string Permission => "Enable contest setting";

        public override string GetCaption()
        {
            return "Enable contest setting";
        }

        public static EnableContestSettingViewModel CreateViewModel(BLContestSetting setting, IController controller)
        {
            // The view model gets only the name and a callback; the server call runs only when the
            // view model invokes that callback.
            var viewModel = new EnableContestSettingViewModel(setting.Name, () => Enable(setting));
            // A failed call leaves the report as it is, and with no current report context nothing
            // reloads.
            viewModel.Saved += success =>
            {
                if (success)
                {
                    controller.CurrentReportContext?.Reload();
                }
            };
            return viewModel;
        }

        /// <summary>
        /// The action applies only while the selected setting is disabled.
        /// </summary>
        protected override bool CheckState(BLBase selectedObject)
        {
            return !((BLContestSetting)selectedObject).Enabled;
        }

        protected override void Execute(BLBase selectedObject, IController controller)
        {
            // The window is opened with Show, and the reload is left to the Saved handler.
            new EnableContestSettingWindow(CreateViewModel((BLContestSetting)selectedObject, controller)).Show();
        }

        private static async Task<bool> Enable(BLContestSetting setting)
        {
            // Only the setting's GUID is sent, to the server the setting came from; IsLoaded
            // becomes the success flag returned to the view model.
            var result = await SimplifiedServiceCall.AsyncCallTask(ContestSettingMethodIds.ENABLE_CONTEST_SETTING, setting.Server, setting.Guid.PrepareGuid());
            return result.IsLoaded;
        }
    }
}
