/*
 * Registers a description formatter for ActualFeesDetails values. It writes a two-line
 * explanation, then a signed breakdown: total fees added, overlay fees subtracted, and returned
 * fees subtracted only when they are positive.
 */
using System.Text;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Base.Property;
using Com.Torsatra.ServiceManager.Reports.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.History.Report.SitNGo;

internal class ActualFeesDetailsReportPropertyDescriptor : ReportPropertyDescriptor<ActualFeesDetails>
{
    public ActualFeesDetailsReportPropertyDescriptor()
    {
        HasValueDescriptionFormatter(FormatDescription);
    }


    private static string FormatDescription(ActualFeesDetails details, BLReportBase context)
    {
        // Every amount below is formatted with the server format provider taken from the report
        // context.
        var formatProvider = context.ServerFormatProvider;
        var stringBuilder = new StringBuilder("House's actual income from the tournament.");
        stringBuilder.AppendLine();
        stringBuilder.AppendLine("The rest part of the total fees was used to compensate GTD.");
        stringBuilder.AppendFormat(formatProvider, "+ {0} total fees", details.TotalFee);
        stringBuilder.AppendLine();
        stringBuilder.AppendFormat(formatProvider, "- {0} overlay fees", details.OverlayFee);
        // The returned-fee line is left out when that value is zero or negative; e.g. total 100,
        // overlay 30 and returned 0 give only the two lines "+ 100 total fees" and "- 30 overlay
        // fees".
        if (details.ReturnedFee.Value > 0) {
            stringBuilder.AppendLine();
            stringBuilder.AppendFormat(formatProvider, "- {0} remaining players fees", details.ReturnedFee);
        }

        return stringBuilder.ToString();
    }
}
