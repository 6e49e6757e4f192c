/*
 * Translates between the casino, remote and external game appearance types and their server GUIDs,
 * taking the identifiers from the server constants passed in.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance
{
  using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
  using Com.Torsatra.ServiceManager.BizLogic;
  using System.Collections.Generic;

  public class CasinoGameClientAppearanceTypeEnumConverter : GuidEnumConverter<CasinoGameClientAppearanceType>
  {
    public CasinoGameClientAppearanceTypeEnumConverter(GameClientAppearanceGameTypeId appearanceGameTypeId)
      : base(CreateEnum(appearanceGameTypeId))
    {
    }

    /// <summary>
    /// The map is built in a static helper because an instance method cannot be called in the base
    /// constructor argument. Each enum value gets exactly one GUID from the passed identifiers.
    /// </summary>
    private static IReadOnlyDictionary<CasinoGameClientAppearanceType, BLBaseGUID> CreateEnum(GameClientAppearanceGameTypeId appearanceGameTypeId)
    {
      return new Dictionary<CasinoGameClientAppearanceType, BLBaseGUID>
      {
        {CasinoGameClientAppearanceType.Casino, appearanceGameTypeId.Casino},
        {CasinoGameClientAppearanceType.Remote, appearanceGameTypeId.Remote},
        {CasinoGameClientAppearanceType.External, appearanceGameTypeId.External},
      };
    }
  }
}
