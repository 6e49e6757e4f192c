/*
 * Holds the actual fee as the report value, plus the three fee amounts that its description
 * formatter breaks it down into.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.Reports.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.History.Report.SitNGo;

internal class ActualFeesDetails : ReportValue<Money>
{
    /// <summary>
    /// The actual fee goes to the base as the value, and the other three amounts are stored
    /// unchanged.
    /// </summary>
    public ActualFeesDetails(Money actualFee, Money totalFee, Money overlayFee, Money returnedFee)
        : base(actualFee)
    {
        TotalFee = totalFee;
        OverlayFee = overlayFee;
        ReturnedFee = returnedFee;
    }


    public Money TotalFee { get; }

    public Money OverlayFee { get; }

    public Money ReturnedFee { get; }
}
