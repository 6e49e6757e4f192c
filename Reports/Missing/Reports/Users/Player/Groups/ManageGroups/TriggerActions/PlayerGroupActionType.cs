namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions
{
    public enum PlayerGroupActionType
    {
        SendNotification,
        ChangePlayerStatus,
        GiveBonus,
        IncludeToGroup,
        ExcludeFromGroup,
        ResetCpCounters
    }

    /// <summary>
    /// When a group's actions run: as a player is included in the group or excluded from it.
    /// </summary>
    public enum PlayerGroupActionTriggerType
    {
        Inclusion,
        Exclusion
    }
}
