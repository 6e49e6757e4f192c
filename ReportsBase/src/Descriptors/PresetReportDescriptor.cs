/*
 * A report descriptor that republishes an existing ReportDescriptor under a new title for a given
 * explorer id. The constructor reads the source's list type, loading method, target and filter
 * types, permissions and action tree once and keeps those values. The source itself stays
 * reachable as OwnerType. The preset's default folder is nested under the source's folder and
 * title, and it has no report tree.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;
using System;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.ReportsBase.Descriptors
{
    public class PresetReportDescriptor : ReportDescriptor
    {
        private readonly string title;

        private readonly Type listType;

        private readonly MethodId loadingMethodId;

        private readonly Type targetObjectType;

        private readonly Type filterReportType;

        private readonly PermissionsInfo permissionsInfo;

        private readonly IList<ITreeConfigActionItem> actionTree;

        private readonly ReportDescriptor ownerType;

        private readonly string explorerId;

        public PresetReportDescriptor(ReportDescriptor reportType, string explorerId, string title)
        {
            this.explorerId = explorerId;
            this.title = title;
            this.listType = reportType.ListType;
            this.loadingMethodId = reportType.LoadingMethodId;
            this.targetObjectType = reportType.TargetObjectType;
            this.filterReportType = reportType.FilterReportType;
            this.permissionsInfo = reportType.PermissionsInfo;
            this.actionTree = reportType.ActionTree;
            // Example: a source folder "Players" with title "Balances" gives "Players\Balances". A
            // null source folder gives "\Balances", because string concatenation treats null as
            // empty.
            this.DefaultFolder = reportType.DefaultFolder + "\\" + reportType.Title;
            ownerType = reportType;
        }

        public ReportDescriptor OwnerType => ownerType;
        public override string Title => title;

        public override Type ListType => listType;

        public override MethodId LoadingMethodId => loadingMethodId;

        public override Type TargetObjectType => targetObjectType;

        public override Type FilterReportType => filterReportType;

        public override PermissionsInfo PermissionsInfo => permissionsInfo;

        /// <summary>
        /// Presets never carry child reports, unlike the base default of an empty list.
        /// </summary>
        public override ICollection<ITreeConfigReportItem> ReportTree => null;

        public override IList<ITreeConfigActionItem> ActionTree => actionTree;

        public override string ToString()
        {
            // Builds a text key from the owner's runtime type name and the "\%PRESET%\" marker. It
            // appends the hash codes of the title, the explorer id and the owner's folder as
            // digits, and a null owner folder adds nothing.
            return ownerType.GetType()?.ToString() + "\\%PRESET%\\" + title.GetHashCode() + explorerId.GetHashCode() + ownerType.DefaultFolder?.GetHashCode();
        }
    }
}
