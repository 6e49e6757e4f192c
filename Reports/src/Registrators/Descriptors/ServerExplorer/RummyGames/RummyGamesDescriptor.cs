/*
 * Builds the Rummy games folder, made up of a nested Settings folder with the table group report
 * and a top-level table history report. The hand history report is reachable only as a child of
 * the table history report, through its ReportTree. Each descriptor pairs a GET_RUMMY_* loading
 * method with a row type and a filter type, and lists the actions offered on a row.
 */
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Rummy.History.HandsHistory;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Rummy.History.TablesHistory;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Rummy.Settings.TableGroups;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using System;
using System.Collections.Generic;
using Comm = Com.Torsatra.ServiceManager.CommManagers;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.RummyGames
{/// <summary>
/// Descriptor for the Rummy folder. 
/// </summary>
    public class RummyGamesFolder : ReportFolder
    {
        /// <summary>
        /// A ReportFolder is built inline here as an entry of the outer folder, so folders can
        /// nest. Settings holds only the table group descriptor, and table history sits beside it
        /// at the top level.
        /// </summary>
        public RummyGamesFolder()
            : base("Rummy games",
                new ITreeConfigReportItem[]{
                    new ReportFolder("Settings", new ITreeConfigReportItem[]{new RummyTableGroupDescriptor()}) ,
                    new RummyTableDescriptor() 
                    }
                    )
        {

        }
    }
/// <summary>
/// Descriptor for the Rummy Table Group report
/// </summary>
    public class RummyTableGroupDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title
        {
            get { return "Rummy table groups"; }
        }

        public override Comm.MethodId LoadingMethodId
        {
            get { return Comm.MethodIdCM.GET_RUMMY_TABLE_GROUP_LIST; }
        }

        public override System.Type TargetObjectType
        {
            get { return typeof(BLRummyTableGroup); }
        }

        public override System.Type FilterReportType
        {
            get { return typeof(BLRummyTableGroupFilter); }
        }

        public override ReportsBase.Permissions.PermissionsInfo PermissionsInfo
        {
            get { return new ReportsBase.Permissions.PermissionsInfo("Rummy table groups"); }
        }

        public override System.Collections.Generic.IList<ITreeConfigActionItem> ActionTree
        {
            get
            {
                // The separator divides the edit/view action from the enable and disable pair. The
                // edit/view action is also DefaultActionType below.
                return new ITreeConfigActionItem[] { new EditViewRummyTableGroupAction(),
                                                     new ActionSeparator(),
                                                     new EnableRumyTableGroupAction(),
                                                     new DisableRumyTableGroupAction() };
            }
        }

        public override Type DefaultActionType
        {
            get { return typeof(EditViewRummyTableGroupAction); }
        }
    }
/// <summary>
/// Descriptor for the Rummy Table report.
/// </summary>
    public class RummyTableDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title
        {
            get { return "Rummy tables history"; }
        }

        /// <summary>
        /// The default action opens the detailed hand history for the selected table, which is the
        /// first entry in ActionTree.
        /// </summary>
        public override Type DefaultActionType
        {
            get { return typeof(ViewDetailedHandHistoryForRummyTableAction); }
        }

        public override Comm.MethodId LoadingMethodId
        {
            get { return Comm.MethodIdCM.GET_RUMMY_TABLE_HISTORY; }
        }

        public override System.Type TargetObjectType
        {
            get { return typeof(BLRummyTable); }
        }

        public override System.Type FilterReportType
        {
            get { return typeof(BLRummyTableFilter); }
        }

        public override ReportsBase.Permissions.PermissionsInfo PermissionsInfo
        {
            get { return new ReportsBase.Permissions.PermissionsInfo("Rummy tables history (Server Explorer)"); }
        }

        public override System.Collections.Generic.IList<ITreeConfigActionItem> ActionTree
        {
            get
            {
                // Two actions with no separator: view the table's detailed hand history, then
                // close the table.
                return new ITreeConfigActionItem[] { 
                                                        new ViewDetailedHandHistoryForRummyTableAction(),
                                                        new CloseRummyTableAction()
                                                    };
            }
        }

        /// <summary>
        /// RummyHandDescriptor is the only child report. This nesting is the only place the hand
        /// history report is registered in this folder. The array ends with a trailing comma.
        /// </summary>
        public override ICollection<ITreeConfigReportItem> ReportTree
        {
            get
            {
                return new ITreeConfigReportItem[]{
                    new RummyHandDescriptor(),  
                };
            }
        }
    }
/// <summary>
/// Descriptor for the Rummy hands history report.
/// </summary>
    public class RummyHandDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title
        {
            get { return "Rummy hands history"; }
        }

        public override Comm.MethodId LoadingMethodId
        {
            get { return Comm.MethodIdCM.GET_RUMMY_HANDS_HISTORY; }
        }

        public override System.Type TargetObjectType
        {
            get { return typeof(BLRummyHand); }
        }

        public override System.Type FilterReportType
        {
            get { return typeof(BLRummyHandFilter); }
        }

        public override ReportsBase.Permissions.PermissionsInfo PermissionsInfo
        {
            get { return new ReportsBase.Permissions.PermissionsInfo("Rummy hands history (Server Explorer)"); }
        }

        /// <summary>
        /// The default action and the only entry in ActionTree are the same type, so opening a row
        /// and picking the action from the menu do the same thing.
        /// </summary>
        public override System.Type DefaultActionType
        {
            get { return typeof(ViewDetailedHandHistoryForRummyAction); }
        }

        public override System.Collections.Generic.IList<ITreeConfigActionItem> ActionTree
        {
            get
            {
                return new ITreeConfigActionItem[] { new ViewDetailedHandHistoryForRummyAction() };
            }
        }
    }
}
