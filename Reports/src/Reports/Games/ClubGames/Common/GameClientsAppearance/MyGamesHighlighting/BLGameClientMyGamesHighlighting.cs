/*
 * Holds the desktop and mobile text formats of one appearance section, either created new from the
 * client types or picked by client type from a list of saved formats.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;

namespace
  Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.MyGamesHighlighting {
  public class BLGameClientMyGamesHighlighting : BLGameClientAppearanceSection {
    public BLGameClientMyGamesHighlighting(BLGameClientAppearanceTypes clientTypes) {
      // Each client type gets a new format of its own.
      DesktopFormat = new BLGameClientTextFormat(clientTypes.DesktopClient);
      MobileFormat = new BLGameClientTextFormat(clientTypes.MobileClient);
    }

    public BLGameClientMyGamesHighlighting(bool enabled, IEnumerable<BLGameClientTextFormat> formats,
      BLGameClientAppearanceTypes clientTypes) : base(enabled) {
      // Matching uses Equals on the client type. If no format matches, that property stays null.
      // If several formats match, the last one wins.
      foreach (var format in formats) {
        if (format.ClientType.Equals(clientTypes.DesktopClient))
          DesktopFormat = format;

        if (format.ClientType.Equals(clientTypes.MobileClient))
          MobileFormat = format;
      }
    }

    public BLGameClientTextFormat DesktopFormat { get; }
    public BLGameClientTextFormat MobileFormat { get; }
  }
}
