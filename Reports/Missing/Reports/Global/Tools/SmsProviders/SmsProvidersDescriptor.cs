/*
 * Registers the SMS providers report: SmsProviderReport rows loaded by GET_SMS_PROVIDERS, with no
 * visible filter and its own permission name. Editing is both the only action and the default one.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders
{
    /// <summary>
    /// The SMS providers with their faces and 30-day statistics; it belongs in News &amp; notifications.
    /// </summary>
    public class SmsProvidersDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title => "SMS providers";

        public override MethodId LoadingMethodId => SmsProviderMethodIds.GET_SMS_PROVIDERS;

        public override Type TargetObjectType => typeof(SmsProviderReport);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        /// <summary>
        /// BLEmptyFilter has nothing to set, so the filter panel stays hidden.
        /// </summary>
        public override bool VisibleFilter => false;

        /// <summary>
        /// Uses a permission name of its own, separate from the notifications report's.
        /// </summary>
        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("SMS providers (Server Explorer)");

        public override Type DefaultActionType => typeof(EditSmsProviderAction);

        /// <summary>
        /// A new array is built on every read.
        /// </summary>
        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[]
        {
            new EditSmsProviderAction()
        };
    }
}
