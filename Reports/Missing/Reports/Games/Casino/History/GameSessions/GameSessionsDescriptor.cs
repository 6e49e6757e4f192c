using System;
using System.Linq;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.GameSessions;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.CasinoGames
{
    /// <summary>
    /// The players' sessions at the casino game tables of the server; opened from a row of the
    /// games list (its session count), those of that row's table and wallet.
    /// </summary>
    public class GameSessionsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title => "Game sessions";

        public override MethodId LoadingMethodId => MethodIdCM.GET_GAME_SESSIONS;

        public override Type TargetObjectType => typeof(BLGameSessionForServer);

        public override Type FilterReportType => typeof(GameSessionsFilter);

        public override Type ListType => typeof(GameSessionsList);

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Game sessions (Server Explorer)");
    }

    /// <summary>
    /// The sessions of one table and wallet, or all when none is set; set from the report's
    /// context, so not saved with the filter.
    /// </summary>
    [Serializable]
    internal class GameSessionsFilter : BLReportBaseFilter
    {
        [NonSerialized]
        private string gameTable;

        [NonSerialized]
        private BLBaseGUID wallet;

        public GameSessionsFilter()
        {
        }

        public GameSessionsFilter(IServer server)
            : base(server)
        {
        }

        protected GameSessionsFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public string GameTable
        {
            get => gameTable;
            set => gameTable = value;
        }

        public BLBaseGUID Wallet
        {
            get => wallet;
            set => wallet = value;
        }

        public override object GetTransport()
        {
            var transport = new TGameSessionsFilter { gameTable = gameTable, wallet = wallet.PrepareGuid() };

            InitFilter(transport);

            return transport;
        }
    }

    /// <summary>
    /// The game sessions list: a games list row among its context gives the filter its table and
    /// wallet.
    /// </summary>
    internal class GameSessionsList : BLViewListBase
    {
        protected override object[] GetLoadParameters()
        {
            var game = ContextIdObjects.OfType<CasinoGamesReport>().FirstOrDefault();
            var filter = (GameSessionsFilter)FilterLoad;

            filter.GameTable = game?.Caption;
            filter.Wallet = game?.Wallet;

            return base.GetLoadParameters();
        }
    }
}
