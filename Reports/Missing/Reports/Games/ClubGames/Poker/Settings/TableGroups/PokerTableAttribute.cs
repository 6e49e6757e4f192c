namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.TableGroups
{
    /// <summary>
    /// The options a poker table group's attribute list holds.
    /// </summary>
    public enum PokerTableAttribute
    {
        Anonymous,
        AnonymousForObserver,
        RevealedForObserver,
        DisconnectionProtection,
        AllInCashout
    }
}
