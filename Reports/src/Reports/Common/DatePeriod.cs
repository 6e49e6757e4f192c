/*
 * Ten period units from Empty (value 0, the default) up to Era.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common
{
    public enum DatePeriod
    {
        Empty,

        Minute,

        Hour,

        Day,

        Week,

        Month,

        MonthOf31Days,

        Quarter,

        Year,

        Era
    }
}
