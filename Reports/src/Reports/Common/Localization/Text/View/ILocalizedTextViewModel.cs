/*
 * View model contract exposing one readable and writable text value.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.Text.View
{
    internal interface ILocalizedTextViewModel
    {
        string Text { get; set; }
    }
}
