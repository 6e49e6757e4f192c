/*
 * Translates between the lobby-tab and table-banner list types and their server GUIDs, taking the
 * identifiers from the server constants.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance
{
  using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
  using Com.Torsatra.ServiceManager.BizLogic;
  using System.Collections.Generic;

  public class GameClientAppearanceGamesListTypeEnumConverter : GuidEnumConverter<GameClientAppearanceGamesListType>
  {
    /// <summary>
    /// Only these two list types are mapped. The report row uses this converter to set each tab's
    /// type.
    /// </summary>
    public GameClientAppearanceGamesListTypeEnumConverter(GameClientAppearanceGamesListTypeId typeId)
      : base(new Dictionary<GameClientAppearanceGamesListType, BLBaseGUID>
      {
        {GameClientAppearanceGamesListType.LobbyTab, typeId.LobbyTab},
        {GameClientAppearanceGamesListType.TableBanners, typeId.TableBanners},
      })
    {
    }
  }
}
