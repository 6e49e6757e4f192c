/*
 * Describes the Player Explorer: its id and names, the player's summary card as root report, three
 * reports below the root and three actions in the menu, plus the descriptors of the root and of
 * those reports. All four reports load with BLPlayerExplorerFilter and keep that filter hidden, so
 * the player's ids in it are their only input. Each report loads through its own MethodId into its
 * own row type. Every tree property builds new descriptor objects on each read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.GameSessions;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Authorization;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RevenueAjustments;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Wallet;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Additional.Comments;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Cashier.Summary;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.SummaryInfo;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.PlayerExplorer
{
    /// <summary>
    /// The explorer of one player, opened from a player link: the player's card as its root, the
    /// player's reports below it, the actions on the player in its menu.
    /// </summary>
    public class PlayerExplorerDescriptor : ExplorerDescriptor
    {
        public override string Id => ExplorerType.PLAYER_EXPLORER_ID;

        public override string Name => "Player Explorer";

        public override string ShortName => "PE";

        public override ReportDescriptor RootReport => new PlayerSummaryInfoDescriptor();

        /// <summary>
        /// Tree walks meet the reports in this array's order.
        /// </summary>
        public override ICollection<ITreeConfigReportItem> ReportTree => new ITreeConfigReportItem[]
        {
            new PlayerWalletsDescriptor(),
            new PlayerExplorerCommentsDescriptor(),
            new PlayerGameSessionsDescriptor()
        };

        public override IReadOnlyList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[]
        {
            new SendNotificationPlayerExplorerAction(),
            new AuthorizationViaPlayerAction(),
            new RevenueAdjustmentAction()
        };
    }

    /// <summary>
    /// The player's card, loaded for the explorer's player.
    /// </summary>
    public class PlayerSummaryInfoDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        /// <summary>
        /// The name is the field's own name taken through nameof, paired with a readable text.
        /// </summary>
        public static readonly MethodId GET_PLAYER_SUMMARY_INFO = new MethodId(nameof(GET_PLAYER_SUMMARY_INFO), "Get player summary info");

        /// <summary>
        /// The title is empty; IsShowAsCard makes the report show as a card.
        /// </summary>
        public override string Title => string.Empty;

        public override MethodId LoadingMethodId => GET_PLAYER_SUMMARY_INFO;

        /// <summary>
        /// The filter holds only the player's ids, so there is nothing here for the user to fill
        /// in.
        /// </summary>
        public override bool VisibleFilter => false;

        public override bool IsShowAsCard => true;

        public override Type TargetObjectType => typeof(BLPlayerSummaryInfo);

        public override Type FilterReportType => typeof(BLPlayerExplorerFilter);

        /// <summary>
        /// Each report has its own permission name, and every one ends in (Player Explorer).
        /// </summary>
        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Player summary (Player Explorer)");
    }

    /// <summary>
    /// The player's wallets; one of them can be made the preferred one.
    /// </summary>
    public class PlayerWalletsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public static readonly MethodId GET_PLAYER_WALLETS = new MethodId(nameof(GET_PLAYER_WALLETS), "Get player wallets");

        public override string Title => "Wallets";

        public override MethodId LoadingMethodId => GET_PLAYER_WALLETS;

        public override bool VisibleFilter => false;

        public override Type TargetObjectType => typeof(BLPlayerWallet);

        public override Type FilterReportType => typeof(BLPlayerExplorerFilter);

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Player wallets (Player Explorer)");

        /// <summary>
        /// Its only action is MakePlayerWalletPreferredAction, and a new array is built on each
        /// read.
        /// </summary>
        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[]
        {
            new MakePlayerWalletPreferredAction()
        };
    }

    /// <summary>
    /// The operators' comments on the player.
    /// </summary>
    public class PlayerExplorerCommentsDescriptor : PlayerCommentsDescriptor
    {
        /// <summary>
        /// Keeps the base comments report but swaps in the explorer's filter, hides that filter and
        /// gives the report its own permission name.
        /// </summary>
        public override bool VisibleFilter => false;

        public override Type FilterReportType => typeof(BLPlayerExplorerFilter);

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Player comments (Player Explorer)");
    }

    /// <summary>
    /// The player's sessions at the casino game tables.
    /// </summary>
    public class PlayerGameSessionsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public static readonly MethodId GET_PLAYER_GAME_SESSIONS = new MethodId(nameof(GET_PLAYER_GAME_SESSIONS), "Get player game sessions");

        public override string Title => "Game sessions";

        public override MethodId LoadingMethodId => GET_PLAYER_GAME_SESSIONS;

        public override bool VisibleFilter => false;

        public override Type TargetObjectType => typeof(BLGameSessionForPlayer);

        public override Type FilterReportType => typeof(BLPlayerExplorerFilter);

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Player game sessions (Player Explorer)");
    }

    /// <summary>
    /// The filter of the Player Explorer's reports: the ids of the explorer's player, set from the
    /// report's context and sent in its transport; they are not saved with the filter.
    /// </summary>
    [Serializable]
    public class BLPlayerExplorerFilter : BLReportBaseFilter, IGUIDListFilter
    {
        /// <summary>
        /// Because of NonSerialized, ids are left out when the filter is saved, and after loading
        /// Ids is null until it is set again.
        /// </summary>
        [NonSerialized]
        private BLGUIDList ids;

        /// <summary>
        /// Both this constructor and the one taking a server leave Ids null.
        /// </summary>
        public BLPlayerExplorerFilter()
        {
        }

        public BLPlayerExplorerFilter(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// Used for deserialization: the base restores the saved fields, and ids stays null.
        /// </summary>
        protected BLPlayerExplorerFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public BLGUIDList Ids
        {
            get => ids;
            set => ids = value;
        }

        public override object GetTransport()
        {
            // When Ids is null the transport gets a null ids array instead of an exception;
            // otherwise PrepareGUIDArray turns the list into an array.
            var transport = new TGuidListFilter { ids = ids?.PrepareGUIDArray() };

            // InitFilter adds the base filter's part to the same transport before it is returned.
            InitFilter(transport);

            return transport;
        }
    }
}
