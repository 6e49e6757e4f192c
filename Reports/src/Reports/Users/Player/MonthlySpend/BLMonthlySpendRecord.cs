/*
 * Report row for one player's monthly spend, filled from a TMonthlySpendRecord transport. Actual
 * spend, estimated spend, face and short ID are exposed as grid columns. The player's GUID and
 * login are kept in private fields and combined into a link column, which is also the default
 * explorer.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.ExplorerLink;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.MonthlySpend;

[ClassVersion("1.2")]
internal class BLMonthlySpendRecord : BLReportBase
{
  private readonly BLGUID playerGuid;
  private readonly string playerLogin;

  protected BLMonthlySpendRecord()
  {
  }

  protected BLMonthlySpendRecord(TMonthlySpendRecord transport, IServer server) : base(transport, server)
  {
    ActualMonthlySpend = transport.actualMonthlySpend.GetMoney();
    EstimatedMonthlySpend = transport.estimatedMonthlySpend.GetMoney();
    Face = transport.face;
    ShortId = new ShortId(transport.shortId);

    // The transport GUID is resolved through the server into a BLGUID, which the player link uses.
    playerGuid = server.GetGUID(transport.playerGuid);
    playerLogin = transport.playerLogin;
  }

  [CommonCategory]
  [DisplayText("Actual monthly spend")]
  [EditMaskString(EditMaskKeys.Money | EditMaskKeys.MaskOnlyNonZeroValue)]
  public Money ActualMonthlySpend { get; }

  [CommonCategory]
  [DisplayText("Estimated monthly spend")]
  [EditMaskString(EditMaskKeys.Money | EditMaskKeys.MaskOnlyNonZeroValue)]
  public Money EstimatedMonthlySpend { get; }

  [CommonCategory]
  [DisplayText("Face")]
  [DefaultHidden]
  public string Face { get; }

  [CommonCategory]
  [DisplayText("Short ID")]
  [Feature(FeatureKeys.SHORT_ID)]
  public ShortId ShortId { get; }

  [CommonCategory]
  [DisplayText("Player")]
  [ShowLinkButton]
  public PlayerExplorerLink PlayerLogin =>
      new(playerGuid, playerLogin, true);

  public override string DefaultExplorer => nameof(PlayerLogin);

  public override string GetCaption()
  {
    return "Monthly Spend";
  }

  /// <summary>
  /// Sets the default column order, with the spend columns last and estimated before actual.
  /// </summary>
  public override string[] GetOrderProperties()
  {
    return new[]
    {
      nameof(Face), nameof(ShortId), nameof(PlayerLogin), nameof(EstimatedMonthlySpend), nameof(ActualMonthlySpend)
    };
  }
}
