/*
 * Defines the Server Explorer: its identifiers, its root report, its folder tree of reports and
 * three action trees (top, main and bottom). Each tree getter allocates new containers and new
 * item objects on every read, apart from the items TopActionTree takes from the base. The class
 * therefore keeps no state, and callers get independent instances. Reports reach individual
 * ReportDescriptor subclasses through folders such as AccountingFolder, while actions are grouped
 * into titled ActionFolder instances with ActionSeparator entries between groups. Only
 * TopActionTree builds on the base class, placing whatever ExplorerDescriptor supplies between one
 * leading action and three trailing ones.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Common.Server;
using Com.Torsatra.ServiceManager.Reports.Diagnostics;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Accounting;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.AdministratorControl;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.AffiliateControl;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.AgentControl;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Cashier;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.CasinoGames;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Clans;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Comppoints;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.GameActivitySimulator;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PlayerControl;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PlayersChat;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PokerGames;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Promotions;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.RemoteSystems;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.RequestedReports;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.RummyGames;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Tools;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.GeoIP;
using Com.Torsatra.ServiceManager.Reports.Reports.Contests.Settings;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.RemoteActivity;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.RemoteGamesList;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.GameMachinesList;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.GameMachinesList.ReserveAll;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.JackpotInfo.BadBeat;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.JackpotInfo.Bounty;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.JackpotInfo.Tournament;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.PlayersChat.Advertisements;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.PlayersChat.ChatChannels;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Rooms;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Common.FindHand;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.PlayLimits;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.RakeStructure;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.TableGroups;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Rummy.Settings.TableGroups;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.LevelsStructure.Report;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.Common.PauseAll;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.Common.UnpauseAll;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Satellite.Settings.SatelliteSeries;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.LiveTournaments;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Sit_N_Go;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Tournaments;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.PayoutTables;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Actions;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Accounting.Transaction;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Cashier.PaymentMeans;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Cashier.PaymentMeans.PrepaidCard.Import;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Cashier.PaymentMeans.PrepaidCard.PrepaidCardsList;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Cashier.Settings.BlackList;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Cashier.Settings.PromotionalCodes;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Clans.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.PlayerAwards;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Promotions;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.RequestReport.CreateReport;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Shop.Products;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Statistics.CreateStatistics;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.ImportOperations;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Templates.MessageTemplates;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Admin.Administrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Agent.PersonalInfo;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Agent.PermissionsControl.PermissionsGroup;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Bot.Import;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Bot.Strategy.SummaryInfo.UniPokerSimulator;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Authorization;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RegistrationSettings;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Rules;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Rules.CheckAccess;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.PlayerPermissions.ManagePlayerPermissions;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Import;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.PersonalInfo;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Pseudonyms;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Webmaster.PersonalInfo;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Temporary;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer
{
    /// <summary>
    /// An ExplorerDescriptor subclass made only of property overrides. With no fields or
    /// constructors, any instance behaves exactly like any other.
    /// </summary>
    public class ServerExplorerDescriptor : ExplorerDescriptor
    {
        /// <summary>
        /// The Id is a compact key kept apart from the display Name below. The two differ only by a
        /// space but are separate literals, so changing one does not change the other.
        /// </summary>
        public override string Id
        {
            get { return ("ServerExplorer"); }
        }


        /// <summary>
        /// The display name "Server Explorer" also appears inside the permission keys of the
        /// accounting descriptors, for example "Summary (Server Explorer)". Those are separate
        /// literals, so renaming the explorer here leaves every permission key untouched.
        /// </summary>
        public override string Name
        {
            get { return ("Server Explorer"); }
        }


        /// <summary>
        /// An abbreviation of Name, kept as its own literal.
        /// </summary>
        public override string ShortName
        {
            get { return ("SE"); }
        }


        /// <summary>
        /// Returns a new ServerSummaryInfoDescriptor on every read. That descriptor has no loading
        /// method id and an empty filter, and its default action is EditServerAction, which the
        /// bottom tree also offers.
        /// </summary>
        public override ReportDescriptor RootReport
        {
            // Because a new descriptor is created each time, two reads of RootReport compared by
            // reference are not equal.
            get { return (new ServerSummaryInfoDescriptor()); }
        }


        /// <summary>
        /// Exposed as an ICollection backed by a plain array, so the collection has a fixed size:
        /// Add, Remove and Clear on it throw NotSupportedException. Each read constructs all 17
        /// folders and 6 separators anew, and each folder constructor in turn builds its own
        /// descriptors, as AccountingFolder does with its list.
        /// </summary>
        public override ICollection<ITreeConfigReportItem> ReportTree
        {
            get
            {
                // The separators split the folders into seven groups: administrators alone;
                // players and clans; casino, poker, rummy and remote systems; promotions and
                // comppoints; news and notifications; accounting, requested reports and cashier;
                // and finally agent control, affiliate control, the simulator and chat. The comma
                // after PlayersChatFolder is legal C# and adds no element, so the last group has
                // no trailing separator.
                return
                (
                    new ITreeConfigReportItem[]
                    {
                        new AdministratorControlFolder(),
                        new ReportSeparator(),

                        new PlayerControlFolder(),

                        new ClansFolder(),

                        new ReportSeparator(),

                        new CasinoGamesFolder(),

                        new PokerGamesFolder(),

                        new RummyGamesFolder(),

                        new RemoteSystemsFolder(),

                        new ReportSeparator(),
                        new PromotionsFolder(),
                        new ComppointsFolder(),

                        new ReportSeparator(),
                        new NewsAndNotificationsFolder(),

                        new ReportSeparator(),
                        new AccountingFolder(),
                        new RequestedReportsFolder(),
                        new CashierFolder(),

                        new ReportSeparator(),
                        new AgentControlFolder(),
                        new AffiliateControlFolder(),

                        new GameActivitySimulatorFolder(),
                        new PlayersChatFolder(),
                    }
                );
            }
        }


        /// <summary>
        /// Unlike the other trees, this one extends the base list instead of replacing it, so
        /// anything ExplorerDescriptor adds there still appears. For example, if the base returned
        /// two actions B1 and B2, the result would be six items: ShowServerInformation, B1, B2,
        /// CreateReportsMapTest, GenerateGuiElements and AccountingTransactions.
        /// </summary>
        public override IReadOnlyList<ITreeConfigActionItem> TopActionTree
        {
            get
            {
                // ShowServerInformationAction enters through the collection initializer, so it is
                // always at index 0, ahead of every base action.
                var resultTopActionTree = new List<ITreeConfigActionItem>
                {
                    new ShowServerInformationAction(),
                };

                // AddRange copies the base's items into this list in their original order, and the
                // base getter is called once per read. A null result from the base would make
                // AddRange throw ArgumentNullException.
                resultTopActionTree.AddRange(base.TopActionTree);

                // These three Add calls run after AddRange, so these actions always follow the
                // base items, in exactly this order.
                resultTopActionTree.Add(new CreateReportsMapTestAction());
                resultTopActionTree.Add(new GenerateGuiElementsAction());
                resultTopActionTree.Add(new AccountingTransactionsAction());

                // The concrete List is exposed only as an IReadOnlyList, and since it is a local
                // built fresh per read, no other code holds a reference to it.
                return (resultTopActionTree);
            }
        }


        /// <summary>
        /// Replaces the base ActionTree entirely, without consulting base, with 14 titled
        /// ActionFolder groups. Each folder's first argument is its caption and the remaining
        /// arguments are its items in order, with ActionSeparator entries dividing related actions
        /// inside a folder.
        /// </summary>
        public override IReadOnlyList<ITreeConfigActionItem> ActionTree
        {
            get
            {
                // Folders run from users and access control through the game families, remote
                // systems, simulator and chat, then promotions, news, cashier and reporting,
                // ending with fraud control. This parallels ReportTree's folders but is a separate
                // list, so adding a report folder there does not add an action folder here. Apart
                // from the ActionFolder captions, CreateAvatarsPackAction is the only item
                // constructed with an argument, namely its own caption string. Some folders hold a
                // single action, such as "Clans" with only CreateClanAction.
                return
                (
                    new ITreeConfigActionItem[]
                    {
                        new ActionFolder
                        (
                            "Users management",
                            new NewPlayerAction(),
                            new ImportPlayersAction(),
                            new AuthorizationViaUserAction(),
                            new RegistrationSettingsAction(),

                            new ActionSeparator(),
                            new CreateAvatarsPackAction("Create avatars pack"),
                            new LoadPseudonymsAction(),

                            new ActionSeparator(),
                            new CreateAgentAction(),

                            new ActionSeparator(),
                            new CreateWebmasterAction(),

                            new ActionSeparator(),
                            new NewAdminAction()
                        ),

                        new ActionFolder
                        (
                            "Access control",
                            new CreateAccessRuleAction(),
                            new CheckAccessAction(),

                            new ActionSeparator(),
                            new ManagePlayerGroupsAction(),

                            new ActionSeparator(),
                            new ManagePlayerPermissionsAction(),

                            new ActionSeparator(),
                            new CreateAgentPermissionGroupAction()
                        ),
            
                        new ActionFolder
                        (
                            "Clans",
                            new CreateClanAction()
                        ),
            
                        new ActionFolder
                        (
                            "Casino games",
                            new CreateGameRoomAction(),
                            new CreateGameMachineAction(),
                            new ReserveAllSlotMachinesAction()
                        ),
            
                        new ActionFolder
                        (
                            "Poker games",
                            new FindHandAction(),

                            new ActionSeparator(),
                            new CreatePokerTableGroupAction(),
                            new CreatePokerBoostPoolAction(),

                            new CreateSitNGoAction(),
                            new CreateTournamentAction(),
                            new CreatePokerWindfallSettingsAction(),
                            new CreateLiveTournamentAction(),

                            new CreateSatelliteSeriesAction(),

                            new ActionSeparator(),
                            new CreateRakeStructureAction(),

                            new CreatePokerLevelsStructureAction(),
                            new CreatePayoutTableAction(),

                            new ActionSeparator(),
                            new PauseAllTournamentsServerAction(),
                            new UnpauseAllTournamentsServerAction(),

                            new ActionSeparator(),
                            new ManagePlayLimitsTreeAction()
                        ),

                        new ActionFolder
                        (
                            "Rummy games",
                            new CreateRummyTableGroup(),
                            new ActionSeparator()
                        ),

                        new ActionFolder
                        (
                            "Remote systems",
                            new CreateExternalGameTreeAction(),
                            new RemoteActivityAction()
                        ),

                        new ActionFolder
                        (
                            "Activity simulator",
                            new CreateSimulatorStrategyAction(),
                            new ImportBotsAction()
                        ),

                        new ActionFolder
                        (
                            "Players chat",
                            new AddChatChannelsAction(),
                            new AddAdvertisementsAction()
                        ),

                        new ActionFolder
                        (
                            "Promotions",
                            new CreatePromotionalCodeAction(),
                            new CreateContestSettingAction(),
                            new CreatePromotionAction(),

                            new ActionSeparator(),
                            new CreateBadBeatJackpotAction(),
                            new CreateBountryJackpotAction(),
                            new CreateTournamentJackpotAction(),

                            new ActionSeparator(),
                            new CreateProductAction(),

                            new ActionSeparator(),
                            new CreateMedalAction()
                        ),

                        new ActionFolder
                        (
                            "News & notifications",
                            new SendNotificationAction(),
                            new NewTemplateAction(),
                            new CreateNewsAction()
                        ),

                        new ActionFolder
                        (
                            "Cashier",
                            new CreatePaymentMeansAction(),

                            new ActionSeparator(),
                            new ImportDataAction(),

                            new ActionSeparator(),
                            new CreatePrepaidCardsAction(),
                            new ActivatePrepaidCardsRangeAction(),
                            new AssignPrepaidCardsRangeAction(),
                            new ImportPrepaidCardsAction()
                        ),

                        new ActionFolder
                        (
                            "Reporting",
                            new CreateRequestedReportAction(),
                            new CreateStatisticsAction()
                        ),

                        new ActionFolder
                        (
                            "Fraud control",
                            new AddBlackListRecordAction(),
                            new GeoIPListAction()
                        )
                    }
                );
            }
        }


        /// <summary>
        /// Like ActionTree, this replaces the base bottom tree outright. The array opens with an
        /// ActionSeparator and holds three separators in all, which set apart LoginAction, then the
        /// documentation and logout actions, then the new, edit and delete server actions.
        /// </summary>
        public override IReadOnlyList<ITreeConfigActionItem> BottomActionTree
        {
            get
            {
                // EditServerAction is also the DefaultActionType of ServerSummaryInfoDescriptor,
                // the RootReport. Each place names the action type on its own, so changing one
                // does not affect the other.
                return
                (
                    new ITreeConfigActionItem[]
                    {
                        new ActionSeparator(),
                        new LoginAction(),
                        new ActionSeparator(),

                        new OnlineDocumentationAction(),
                        new LogoutAction(),
                        new LogoutFromAllServersAction(),
                        new ActionSeparator(),
                        new NewServerAction(),
                        new EditServerAction(),
                        new DeleteServerAction(),
                    }
                );
            }
        }
    }
}
