namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack
{
    /// <summary>
    /// None and Draft are other names the callers give the unpublished state.
    /// </summary>
    public enum AvatarsPackStatus
    {
        Unpublished,
        Published,
        Archived,
        Deleted,
        None = Unpublished,
        Draft = Unpublished
    }
}
