/*
 * Pairs a games-list type with the caption shown for it. A table-banner list whose name is null or
 * empty gets a fixed default caption instead.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance
{
  public class CasinoTabContent
  {
    public CasinoTabContent(string caption, GameClientAppearanceGamesListType type)
    {
      Type = type;
      Caption = Type == GameClientAppearanceGamesListType.TableBanners && string.IsNullOrEmpty(caption) ? "Casino banners at poker table" : caption;
    }
    public string Caption { get; }
    public GameClientAppearanceGamesListType Type { get; }
  }
}
