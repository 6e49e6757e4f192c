/*
 * Holds the actual overlay as the report value, plus the total overlay and overlay fee that
 * explain it.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.Reports.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.History.Report.SitNGo;

internal class ActualOverlayDetails(Money actualOverlay, Money totalOverlay, Money overlayFee)
    : ReportValue<Money>(actualOverlay)
{
    public Money TotalOverlay { get; } = totalOverlay;

    public Money OverlayFee { get; } = overlayFee;
}
