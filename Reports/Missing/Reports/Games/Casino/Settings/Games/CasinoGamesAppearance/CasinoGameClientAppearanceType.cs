/*
 * The kinds of game a game settings window is created for: casino, remote or external.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance
{
    public enum CasinoGameClientAppearanceType
    {
        Casino,
        Remote,
        External
    }
}
