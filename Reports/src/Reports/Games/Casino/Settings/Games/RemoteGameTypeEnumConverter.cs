/*
 * Translates between the bingo, casino, club and external remote game types and their server
 * GUIDs, taking the identifiers from the server constants passed in.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games
{
  using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
  using Com.Torsatra.ServiceManager.BizLogic;
  using System.Collections.Generic;

  public class RemoteGameTypeEnumConverter : GuidEnumConverter<RemoteGameType>
  {
    /// <summary>
    /// Each of the four enum values maps to exactly one GUID.
    /// </summary>
    public RemoteGameTypeEnumConverter(RemoteGameTypeIds remoteGameTypeIds)
      : base(new Dictionary<RemoteGameType, BLBaseGUID>
      {
        {RemoteGameType.Bingo, remoteGameTypeIds.Bingo},
        {RemoteGameType.Casino, remoteGameTypeIds.Casino},
        {RemoteGameType.Club, remoteGameTypeIds.Club},
        {RemoteGameType.External, remoteGameTypeIds.External},
      })
    {
    }
  }
}
