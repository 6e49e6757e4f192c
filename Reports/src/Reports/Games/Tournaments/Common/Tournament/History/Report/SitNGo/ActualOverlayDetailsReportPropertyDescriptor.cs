/*
 * Registers value and description formatters for ActualOverlayDetails. The value shows a dash
 * unless it is positive, and the description lists the total overlay minus the overlay fees
 * beneath a two-line explanation.
 */
using System.Text;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Base.Property;
using Com.Torsatra.ServiceManager.Reports.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.History.Report.SitNGo;

internal class ActualOverlayDetailsReportPropertyDescriptor : ReportPropertyDescriptor<ActualOverlayDetails>
{
    public ActualOverlayDetailsReportPropertyDescriptor()
    {
        HasValueFormatter(FormatValue);
        HasValueDescriptionFormatter(FormatDescription);
    }


    private static string FormatValue(ActualOverlayDetails overlay, BLReportBase context)
    {
        // Zero or negative overlay renders as "-"; e.g. a value of 0 gives "-", while 25 is
        // printed with the server format provider.
        return !(overlay.Value > Money.ZERO) ? "-" : overlay.Value.ToString(context.ServerFormatProvider);
    }


    private static string FormatDescription(ActualOverlayDetails details, BLReportBase context)
    {
        var formatProvider = context.ServerFormatProvider;
        var stringBuilder = new StringBuilder("House's actual expenses for GTD compensation.");
        stringBuilder.AppendLine();
        stringBuilder.AppendLine("The rest of the total overlay was compensated by the players' fee.");
        // Unlike the fees breakdown, both lines are always written, even when the overlay fee is
        // zero.
        stringBuilder.AppendFormat(formatProvider, "+ {0} total overlay", details.TotalOverlay);
        stringBuilder.AppendLine();
        stringBuilder.AppendFormat(formatProvider, "- {0} overlay fees", details.OverlayFee);
        return stringBuilder.ToString();
    }
}
