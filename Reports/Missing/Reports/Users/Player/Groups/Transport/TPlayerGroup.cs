namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// A player group with its auto-include and auto-exclude conditions and the actions run when a
    /// player is included or excluded.
    /// </summary>
    public class TPlayerGroup : TBaseObject
    {
        public string name;

        public string autoInclusionConditions;

        public string autoExclusionConditions;

        public TPlayerGroupTriggerAction[] actionsOnInclude;

        public TPlayerGroupTriggerAction[] actionsOnExclude;
    }

    /// <summary>
    /// A group named by an action; a deleted group comes with the object status Deleted.
    /// </summary>
    public class TPlayerGroupName : TBaseObject
    {
        public string name;
    }

    /// <summary>
    /// A promotion or access rule that names a player group; type is its kind.
    /// </summary>
    public class TPlayerGroupUsage : TBaseObject
    {
        public TGuid playerGroup;

        public TGuid type;

        public string name;
    }

    public abstract class TPlayerGroupTriggerAction
    {
        public string actionCondition;
    }

    public class TNotificationPlayerGroupTriggerAction : TPlayerGroupTriggerAction
    {
        public TGuid emailTemplateGuid;

        public bool emailTemplateDeleted;
    }

    public class TSetStatusPlayerGroupTriggerAction : TPlayerGroupTriggerAction
    {
        public TGuid playerStatus;
    }

    public class TGiveBonusPlayerGroupTriggerAction : TPlayerGroupTriggerAction
    {
        public TAbstractBonusSetting[] bonusesSettings;
    }

    public class TIncludeToGroupPlayerGroupTriggerAction : TPlayerGroupTriggerAction
    {
        public TPlayerGroupName group;
    }

    public class TExcludeFromGroupPlayerGroupTriggerAction : TPlayerGroupTriggerAction
    {
        public TPlayerGroupName group;
    }

    public class TResetCurrentCpCountersTriggerAction : TPlayerGroupTriggerAction
    {
        public int compPoints;
    }

    /// <summary>
    /// A bonus given to a player: its kind (a DYID_BONUS_SETTING_TYPES id) and amount.
    /// </summary>
}
