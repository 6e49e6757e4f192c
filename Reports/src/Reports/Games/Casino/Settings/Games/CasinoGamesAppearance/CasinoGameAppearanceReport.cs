/*
 * Represents one appearance games list of a face as a report row built from a transport item. Rows
 * whose status is deleted keep only what the base constructor sets. For other rows the constructor
 * copies face and total and converts images when they are present. It also maps the transport type
 * identifier to a list-type enum, using a converter seeded with the session's server constants,
 * and pairs that type with the list name as the casino tab.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance
{
  using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance.Transport;
  using Com.Torsatra.ServiceManager.Reports.Base;
  using Com.Torsatra.ServiceManager.BaseUI;
  using Com.Torsatra.ServiceManager.BizLogic;
  using Com.Torsatra.ServiceManager.TransportLayer;
  using System.Collections.Generic;

  [ClassVersion("1.1")]
  internal class CasinoGameAppearanceReport : BLReportBase
  {
    public CasinoGameAppearanceReport()
    {
    }

    public CasinoGameAppearanceReport(IServer server) : base(server)
    {
    }

    public CasinoGameAppearanceReport(TGameClientAppearanceGamesListItem transport, IServer server) : base(transport,
      server)
    {
      // A deleted row leaves Face, Games and CasinoTab null and Total at zero.
      if (StatusState == ObjectStatus.Deleted)
      {
        return;
      }

      Face = transport.face;
      Total = transport.totalGames;
      if (transport.images != null)
      {
        Games = transport.images.CreateList(server);
      }

      var type = new GameClientAppearanceGamesListTypeEnumConverter(SessionData.Constants
        .GameClientAppearanceGamesListTypeId).CreateEnum(transport.type);
      CasinoTab = new CasinoTabContent(transport.name, type);
    }

    [CommonCategory]
    [DisplayText("Face")]
    [GroupBy(0)]
    public string Face { get; }

    [CommonCategory]
    [DisplayText("Casino tab")]
    public CasinoTabContent CasinoTab { get; }

    [CommonCategory]
    [DisplayText("Total")]
    public int Total { get; set; }

    [CommonCategory]
    [DisplayText("Games")]
    public IReadOnlyList<ImageData> Games { get; }

    public override string GetCaption()
    {
      return "Casino games appearance";
    }

    public override string[] GetOrderProperties()
    {
      // Sets the column order; each string must match a property name above.
      return new[] {"Face", "CasinoTab", "Total", "Games"};
    }
  }
}
