/*
 * Kinds of remote game: bingo, casino, club and external.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games
{
    public enum RemoteGameType
    {
        Bingo,
        Casino,
        Club,
        External
    }
}
