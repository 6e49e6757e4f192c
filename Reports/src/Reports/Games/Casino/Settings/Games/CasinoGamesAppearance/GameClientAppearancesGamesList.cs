/*
 * Holds one games list: the games it shows and its names per language, plus an Id that only the
 * three-argument constructor sets.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance
{
  using Com.Torsatra.ServiceManager.Reports.Common.Languages;
  using Com.Torsatra.ServiceManager.BizLogic;
  using System;
  using System.Collections.Generic;

  internal class GameClientAppearancesGamesList
  {
    /// <summary>
    /// Chains to the two-argument constructor and then throws if id is null. The two-argument
    /// constructor leaves Id null.
    /// </summary>
    public GameClientAppearancesGamesList(BLBaseGUID id, ICollection<GameClientAppearanceSettings> games, IDictionary<LanguageCode, string> names)
      : this(games, names)
    {
      Id = id ?? throw new ArgumentNullException();
    }

    public GameClientAppearancesGamesList(ICollection<GameClientAppearanceSettings> games, IDictionary<LanguageCode, string> names)
    {
      Games = games;
      Names = names;
    }

    public BLBaseGUID Id { get; }
    public ICollection<GameClientAppearanceSettings> Games { get; }
    public IDictionary<LanguageCode, string> Names { get; }
  }
}
