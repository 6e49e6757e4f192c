/*
 * Client-side model of a player group, with a helper that swaps its trigger actions. The private
 * constructor turns a TPlayerGroup into the model: it formats the two condition texts and maps
 * each transport action to its BL type by runtime type. CreateTransport goes back the other way.
 * The action lists have internal setters and are replaced only as whole lists, through the
 * BLPlayerGroupUpdate each group makes for itself. Usages always start empty and are filled in
 * through their public setter.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.BizLogic.Interfaces;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Conditions.Parser;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.Usages;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups
{
    /// <summary>
    /// A player group as the groups window edits it; a new one has no Guid.
    /// </summary>
    class BLPlayerGroup : BLBase, ITransportable<TPlayerGroup>
    {
        public BLPlayerGroup(string name)
        {
            Name = name;
            // The conditions stay null; both action lists point at one empty array and are later
            // replaced whole through BLPlayerGroupUpdate.
            ActionsOnInclude = ActionsOnExclude = new BLPlayerGroupTriggerAction[0];
            Usages = new BLPlayerGroupUsage[0];
            PlayerGroupUpdate = new BLPlayerGroupUpdate(this);
        }

        private BLPlayerGroup(TPlayerGroup transport, IServer server)
            : base(transport, server)
        {
            Name = transport.name;
            // ConditionsUtils formats the server's condition text, and CreateTransport sends back
            // this formatted text or whatever was edited into it.
            AutoInclusionConditions = ConditionsUtils.Format(transport.autoInclusionConditions);
            AutoExclusionConditions = ConditionsUtils.Format(transport.autoExclusionConditions);
            ActionsOnInclude = GetActions(transport.actionsOnInclude, server);
            ActionsOnExclude = GetActions(transport.actionsOnExclude, server);
            // Usages are not part of the transport; they start empty and are set later through the
            // property.
            Usages = new BLPlayerGroupUsage[0];
            PlayerGroupUpdate = new BLPlayerGroupUpdate(this);
        }

        public string Name { get; set; }

        public string AutoInclusionConditions { get; set; }

        public string AutoExclusionConditions { get; set; }

        public IReadOnlyList<BLPlayerGroupUsage> Usages { get; set; }

        public IReadOnlyList<BLPlayerGroupTriggerAction> ActionsOnInclude { get; internal set; }

        public IReadOnlyList<BLPlayerGroupTriggerAction> ActionsOnExclude { get; internal set; }

        public BLPlayerGroupUpdate PlayerGroupUpdate { get; }

        /// <summary>
        /// False when a notification action sends an email template deleted on the server.
        /// </summary>
        public bool CheckActions()
        {
            // Both lists are checked together, and a group with no notification actions passes.
            return !ActionsOnInclude.Concat(ActionsOnExclude).OfType<BLNotificationPlayerGroupTriggerAction>().Any(action => action.EmailTemplateDeleted);
        }

        /// <summary>
        /// Each action builds its own transport, and the conditions go out as the text held now.
        /// </summary>
        public TPlayerGroup CreateTransport()
        {
            return new TPlayerGroup
            {
                guid = Guid.PrepareGuid(),
                name = Name,
                autoInclusionConditions = AutoInclusionConditions,
                autoExclusionConditions = AutoExclusionConditions,
                actionsOnInclude = ActionsOnInclude.Select(action => action.CreateTransport()).ToArray(),
                actionsOnExclude = ActionsOnExclude.Select(action => action.CreateTransport()).ToArray()
            };
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// A null array from the server counts as no actions, so the lists are never null after
        /// loading.
        /// </summary>
        private static IReadOnlyList<BLPlayerGroupTriggerAction> GetActions(TPlayerGroupTriggerAction[] transports, IServer server)
        {
            return (transports ?? new TPlayerGroupTriggerAction[0]).Select(transport => GetAction(transport, server)).ToList();
        }

        /// <summary>
        /// The type switch maps each transport subtype to its BL class; the bonus, include and
        /// exclude actions also take the server.
        /// </summary>
        private static BLPlayerGroupTriggerAction GetAction(TPlayerGroupTriggerAction transport, IServer server)
        {
            switch (transport)
            {
                case TNotificationPlayerGroupTriggerAction notification:
                    return new BLNotificationPlayerGroupTriggerAction(notification);
                case TSetStatusPlayerGroupTriggerAction setStatus:
                    return new BLSetStatusPlayerGroupTriggerAction(setStatus);
                case TGiveBonusPlayerGroupTriggerAction giveBonus:
                    return new BLGiveBonusPlayerGroupTriggerAction(giveBonus, server);
                case TIncludeToGroupPlayerGroupTriggerAction include:
                    return new BLIncludeToGroupPlayerGroupTriggerAction(include, server);
                case TExcludeFromGroupPlayerGroupTriggerAction exclude:
                    return new BLExcludeFromGroupPlayerGroupTriggerAction(exclude, server);
                default:
                    // Every other transport is cast to TResetCurrentCpCountersTriggerAction. An
                    // unlisted type throws InvalidCastException, and a null element reaches this
                    // branch and is passed on as null.
                    return new BLResetCpCountersPlayerGroupTriggerAction((TResetCurrentCpCountersTriggerAction)transport);
            }
        }
    }

    /// <summary>
    /// Replaces the actions of its group with those edited in the window.
    /// </summary>
    class BLPlayerGroupUpdate
    {
        /// <summary>
        /// The group this helper writes to; each group makes exactly one helper, in its
        /// constructor.
        /// </summary>
        private readonly BLPlayerGroup playerGroup;

        internal BLPlayerGroupUpdate(BLPlayerGroup playerGroup)
        {
            this.playerGroup = playerGroup;
        }

        /// <summary>
        /// The list is stored as given, not copied.
        /// </summary>
        public void SetActionsOnInclude(IReadOnlyList<BLPlayerGroupTriggerAction> actions)
        {
            playerGroup.ActionsOnInclude = actions;
        }

        /// <summary>
        /// A fresh empty array replaces the list, so CreateTransport then sends no actions on
        /// include.
        /// </summary>
        public void ClearActionsOnInclude()
        {
            SetActionsOnInclude(new BLPlayerGroupTriggerAction[0]);
        }

        public void SetActionsOnExclude(IReadOnlyList<BLPlayerGroupTriggerAction> actions)
        {
            playerGroup.ActionsOnExclude = actions;
        }

        public void ClearActionsOnExclude()
        {
            SetActionsOnExclude(new BLPlayerGroupTriggerAction[0]);
        }
    }
}
