/*
 * Groups selectable game ids under a group name. The appearance repository returns a list of these
 * for a face's selectable games.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance
{
  using System.Collections.Generic;

  internal class GroupedGameClientAppearance
  {
    public GroupedGameClientAppearance(string groupName, IReadOnlyList<GameClientAppearanceGameId> gameIds)
    {
      GroupName = groupName;
      GameIds = gameIds;
    }

    public string GroupName { get; }
    public IReadOnlyList<GameClientAppearanceGameId> GameIds { get; }
  }
}
