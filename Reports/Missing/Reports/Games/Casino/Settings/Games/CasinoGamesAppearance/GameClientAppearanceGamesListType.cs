/*
 * The two kinds of games list in a face's casino lobby: a lobby tab or the table banners.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance
{
    public enum GameClientAppearanceGamesListType
    {
        LobbyTab,
        TableBanners
    }
}
