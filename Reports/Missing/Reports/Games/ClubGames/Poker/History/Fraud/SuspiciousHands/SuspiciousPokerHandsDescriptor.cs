/*
 * Describes the suspicious poker hands report to the report framework. Its rows are
 * SuspiciousPokerHandReport objects loaded by the GET_SUSPICIOUS_POKER_HANDS call and filtered
 * with SuspiciousPokerHandReportFilter. The report opens in a SuspiciousPokerHandReportContext,
 * and viewing a hand's history is both its only action and its default one.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands.View;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands
{
    internal static class SuspiciousPokerHandMethodIds
    {
        /// <summary>
        /// The id pairs the field's own name with a caption, and the descriptor's LoadingMethodId
        /// returns this one shared instance.
        /// </summary>
        public static readonly MethodId GET_SUSPICIOUS_POKER_HANDS = new MethodId(nameof(GET_SUSPICIOUS_POKER_HANDS), "Get suspicious poker hands");
    }

    /// <summary>
    /// The hands in which a player did something suspicious; a row opens its hand's history.
    /// </summary>
    public class SuspiciousPokerHandsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title => "Suspicious poker hands";

        public override MethodId LoadingMethodId => SuspiciousPokerHandMethodIds.GET_SUSPICIOUS_POKER_HANDS;

        public override Type TargetObjectType => typeof(SuspiciousPokerHandReport);

        public override Type FilterReportType => typeof(SuspiciousPokerHandReportFilter);

        /// <summary>
        /// Access to the report is checked under this caption, with a new PermissionsInfo built on
        /// each read.
        /// </summary>
        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Suspicious poker hands (Server Explorer)");

        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[] { new ViewSuspiciousPokerHandHistoryAction() };

        public override Type DefaultActionType => typeof(ViewSuspiciousPokerHandHistoryAction);

        public override Type ReportContexType => typeof(SuspiciousPokerHandReportContext);
    }
}
