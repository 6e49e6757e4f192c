using System;
using System.Linq;
using Com.Torsatra.ServiceManager.Assembly;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.BizLogic.BusinessObjects;
using Com.Torsatra.ServiceManager.Config.Settings;
using Com.Torsatra.ServiceManager.Logging;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.CasinoGames;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Preferences;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators;

namespace Com.Torsatra.ServiceManager
{
    /// <summary>
    /// Sets the program going without a window: settings, log, UI dispatcher, the explorer's
    /// reports and features, the managers, and the controller with a root per configured server.
    /// The linked explorers are those that links of the explorer's reports open.
    /// </summary>
    public static class Bootstrap
    {
        public static ExplorerController Start(ExplorerDescriptor explorer, params ExplorerDescriptor[] linked)
        {
            var settings = ClientSettingsConfig.Instance;

            Logger.Instance.GetLog(AppConstants.LogName_Main).info("Service Manager started, explorer " + explorer.Name);
            MainManager.Start();
            ConfigurationManager.Reports = new ReportsRegistry(linked.Prepend(explorer).ToArray());
            ConfigurationManager.SetFeaturesInitializer(new FeaturesInitializer(Enum.GetNames(typeof(FeatureKeys))));

            // The managers the reports and actions share, made before the first node.
            _ = new object[] { ActionManager.Instance, FilterManager.Instance, PreferenceManager.Instance, ReloadNotifyManager.Instance };
            FilterManager.Instance.FieldEditors = FilterFieldEditors.Create;
            ReportColumn.ShownColumns = BLReportBase.GetShownProperties;
            LinksManager.LinkReports["GO_TO_SESSION"] = typeof(GameSessionsDescriptor);

            var controller = new ExplorerController(explorer, settings);

            OpenExplorerService.Opener = controller.OpenExplorer;
            return controller;
        }
    }
}
