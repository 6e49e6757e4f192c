/*
 * Carries a poker table group between the transport form the server exchanges and the form the
 * editor changes, and loads and saves it. PokerTableGroupSetting copies a TPokerTableGroup into
 * typed properties, and CreateTransport writes them back. BLPokerTableGroup is a report row that
 * keeps its transport so that CreateSetting can start an edit from it. PokerTableGroupRepository
 * reads the presets and access rules a group starts from and sends a setting with
 * SET_POKER_TABLE_GROUP, and the TransportLayer classes hold the fields exchanged with the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Rules;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.TableGroups
{
    internal static class PokerTableGroupMethodIds
    {
        public static readonly MethodId GET_POKER_TABLE_GROUPS = new MethodId(nameof(GET_POKER_TABLE_GROUPS), "Get poker table groups");
        public static readonly MethodId GET_POKER_TABLE_GROUP_PRESETS = new MethodId(nameof(GET_POKER_TABLE_GROUP_PRESETS), "Get poker table group presets");
        public static readonly MethodId SET_POKER_TABLE_GROUP = new MethodId(nameof(SET_POKER_TABLE_GROUP), "Set poker table group");
        public static readonly MethodId ENABLE_POKER_TABLE_GROUP = new MethodId(nameof(ENABLE_POKER_TABLE_GROUP), "Enable or disable poker table group");
    }

    /// <summary>
    /// The settings of a poker table group as its editor changes them.
    /// </summary>
    internal class PokerTableGroupSetting
    {
        /// <summary>
        /// This constructor is used both for a server row and, for a new group, for an empty
        /// TPokerTableGroup.
        /// </summary>
        public PokerTableGroupSetting(TPokerTableGroup transport)
        {
            Guid = transport.guid.GetBaseGUID();
            Name = transport.name;
            Enabled = transport.enabled;
            GameType = transport.gameType.GetBaseGUID();
            // A null attribute array becomes an empty list. Each name must match a
            // PokerTableAttribute member, because Enum.Parse throws on an unknown name and then no
            // setting is built.
            PokerTableAttributes = (transport.attributes ?? new string[0]).Select(name => (PokerTableAttribute)Enum.Parse(typeof(PokerTableAttribute), name)).ToList();
            JackpotId = transport.jackpot.GetBaseGUID();
            // The fee travels as a double and is held as a decimal; CreateTransport casts it back
            // to a double.
            AllInCashoutFee = (decimal)transport.allInCashoutFee;
            Password = transport.password;
            ChatAccessibility = transport.chatAccessibility.GetBaseGUID();
            AccessRuleId = transport.accessRule.GetBaseGUID();
            ReconnectionAccessRuleId = transport.reconnectionAccessRule.GetBaseGUID();
            HideTable = transport.hideTable;
            Boost = transport.boost;
        }

        /// <summary>
        /// Guid, Enabled and Boost have no setters, so the editor cannot change them, and
        /// CreateTransport sends back the values read from the transport.
        /// </summary>
        public BLBaseGUID Guid { get; }

        public string Name { get; set; }

        public bool Enabled { get; }

        public BLBaseGUID GameType { get; set; }

        public IReadOnlyList<PokerTableAttribute> PokerTableAttributes { get; set; }

        public BLBaseGUID JackpotId { get; set; }

        public decimal AllInCashoutFee { get; set; }

        public string Password { get; set; }

        public BLBaseGUID ChatAccessibility { get; set; }

        public BLBaseGUID AccessRuleId { get; set; }

        public BLBaseGUID ReconnectionAccessRuleId { get; set; }

        public bool HideTable { get; set; }

        public bool Boost { get; }

        public TPokerTableGroup CreateTransport()
        {
            // Null ids stay null through the ?. calls, so a new group built from an empty
            // transport is sent without an id. PokerTableAttributes must not be null here, because
            // its Select runs without a guard.
            return new TPokerTableGroup
            {
                guid = Guid?.PrepareGuid(),
                name = Name,
                enabled = Enabled,
                gameType = GameType?.PrepareGuid(),
                attributes = PokerTableAttributes.Select(attribute => attribute.ToString()).ToArray(),
                jackpot = JackpotId?.PrepareGuid(),
                allInCashoutFee = (double)AllInCashoutFee,
                password = Password,
                chatAccessibility = ChatAccessibility?.PrepareGuid(),
                accessRule = AccessRuleId?.PrepareGuid(),
                reconnectionAccessRule = ReconnectionAccessRuleId?.PrepareGuid(),
                hideTable = HideTable,
                boost = Boost
            };
        }
    }

    /// <summary>
    /// What a new table group starts from: whether observers see it anonymized, the game types
    /// all-in cashout is offered for, and the players' take-seat rules.
    /// </summary>
    internal class PokerTableGroupPresets
    {
        public PokerTableGroupPresets(TPokerTableGroupPresets transport, CallResult<IReadOnlyList<BLAccessRuleItem>> accessRules)
        {
            AnonymizeForObservers = transport.anonymizeForObservers;
            // Missing game types become an empty list, so Contains checks on AllInCashoutGameTypes
            // never meet null.
            AllInCashoutGameTypes = (transport.allInCashoutGameTypes ?? new TGuid[0]).Select(TLConverter.GetBaseGUID).ToList();
            // This holds the access rules only when they loaded; otherwise it is CallResult.Empty.
            AccessRules = accessRules;
        }

        public bool AnonymizeForObservers { get; }

        public IReadOnlyList<BLBaseGUID> AllInCashoutGameTypes { get; }

        public CallResult<IReadOnlyList<BLAccessRuleItem>> AccessRules { get; }
    }

    /// <summary>
    /// Loads and saves table groups and their presets.
    /// </summary>
    internal class PokerTableGroupRepository : BaseRepository
    {
        public PokerTableGroupRepository(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// The presets call and the rules load run one after the other, presets first. A reply
        /// without a TPokerTableGroupPresets yields defaults: no anonymizing for observers and no
        /// all-in cashout game types.
        /// </summary>
        public async Task<PokerTableGroupPresets> GetPresets(BLBaseGUID playerType, BLBaseGUID[] accessAreas)
        {
            var presets = await SimplifiedServiceCall.AsyncCallTask(PokerTableGroupMethodIds.GET_POKER_TABLE_GROUP_PRESETS, server);
            var rules = await new AccessRuleRepository(server).LoadRules(playerType, accessAreas);

            return new PokerTableGroupPresets(presets.Objects.OfType<TPokerTableGroupPresets>().FirstOrDefault() ?? new TPokerTableGroupPresets(),
                rules.IsLoaded ? new CallResult<IReadOnlyList<BLAccessRuleItem>>(rules.Objects) : CallResult<IReadOnlyList<BLAccessRuleItem>>.Empty);
        }

        /// <summary>
        /// Returns the call's event args untouched; callers read IsLoaded to learn whether the save
        /// went through.
        /// </summary>
        public Task<AsyncCallEventArgs> Save(PokerTableGroupSetting setting)
        {
            return SimplifiedServiceCall.AsyncCallTask(PokerTableGroupMethodIds.SET_POKER_TABLE_GROUP, server, new object[] { setting.CreateTransport() }, typeof(BLPokerTableGroup));
        }
    }

    /// <summary>
    /// A row of the poker table groups report.
    /// </summary>
    internal class BLPokerTableGroup : BLReportBase
    {
        /// <summary>
        /// The whole transport is kept so that CreateSetting can rebuild every setting, not just
        /// the columns shown.
        /// </summary>
        private readonly TPokerTableGroup transport;

        protected BLPokerTableGroup(TPokerTableGroup transport, IServer server)
            : base(transport, server)
        {
            this.transport = transport;
            Name = transport.name;
            // The game type shown is the GAME_TYPES dictionary's text for the row's game type id.
            GameType = TLConverter.GetDictionaryValueByKey(RestrictionsService.GAME_TYPES, transport.gameType, server);
            Enabled = transport.enabled;
            Boost = transport.boost;
        }

        public string Name { get; }

        [DisplayText("Game type")]
        public string GameType { get; }

        public bool Enabled { get; }

        public bool Boost { get; }

        public override string GetCaption()
        {
            return Name;
        }

        /// <summary>
        /// Each call gives a fresh setting, so changes made in an editor touch neither this row nor
        /// an earlier setting.
        /// </summary>
        public PokerTableGroupSetting CreateSetting()
        {
            return new PokerTableGroupSetting(transport);
        }

        public override string[] GetOrderProperties()
        {
            // Orders the row's properties as listed: Name, then GameType, then Enabled; Boost is
            // not among them.
            return new[] { nameof(Name), nameof(GameType), nameof(Enabled) };
        }
    }
}

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TPokerTableGroup : TBaseObject
    {
        public string name;
        public bool enabled;
        public TGuid gameType;
        public string[] attributes;
        public TGuid jackpot;
        public double allInCashoutFee;
        public string password;
        public TGuid chatAccessibility;
        public TGuid accessRule;
        public TGuid reconnectionAccessRule;
        public bool hideTable;
        public bool boost;
    }

    public class TPokerTableGroupPresets
    {
        public bool anonymizeForObservers;
        public TGuid[] allInCashoutGameTypes;
    }
}
