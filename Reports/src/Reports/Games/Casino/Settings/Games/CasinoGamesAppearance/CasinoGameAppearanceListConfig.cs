/*
 * Holds one face's appearance configuration: a collection of casino lobby tab lists plus a single
 * table-banner list. The appearance repository returns it when reading and takes it when writing.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance
{
  using System.Collections.Generic;

  internal class CasinoGameAppearanceListConfig
  {
    public CasinoGameAppearanceListConfig(ICollection<GameClientAppearancesGamesList> casinoTabs,
      GameClientAppearancesGamesList tableBanners)
    {
      CasinoTabs = casinoTabs;
      TableBanners = tableBanners;
    }

    public ICollection<GameClientAppearancesGamesList> CasinoTabs { get; }
    public GameClientAppearancesGamesList TableBanners { get; }
  }
}
