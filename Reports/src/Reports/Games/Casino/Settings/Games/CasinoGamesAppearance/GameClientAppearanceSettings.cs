/*
 * Holds one game's appearance settings. The identity fields are fixed at construction, while
 * category, remote system name and enabled flag are set afterwards.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance
{
  using Com.Torsatra.ServiceManager.BizLogic;
  using System;

  internal class GameClientAppearanceSettings
  {
    public GameClientAppearanceSettings(string id, CasinoGameClientAppearanceType type)
    {
      // A null or empty id is rejected, so every instance has a non-empty Id. The exception
      // carries no parameter name.
      if (string.IsNullOrEmpty(id))
      {
        throw new ArgumentNullException();
      }

      Id = id;
      Type = type;
    }

    public GameClientAppearanceSettings(string id, CasinoGameClientAppearanceType type, BLBaseGUID referenceId, string name, byte[] image) : this(id, type)
    {
      ReferenceId = referenceId;
      Name = name;
      Image = image;
    }

    public string Id { get; }
    public CasinoGameClientAppearanceType Type { get; }
    public BLBaseGUID ReferenceId { get; }
    public string Name { get; }
    public byte[] Image { get; }

    public string Category { get; set; }
    public string RemoteSystemName { get; set; }
    public bool? Enabled { get; set; }
  }
}
