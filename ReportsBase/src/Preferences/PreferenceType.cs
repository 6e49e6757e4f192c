/*
 * Distinguishes tree preferences from table preferences.
 */
namespace Com.Torsatra.ServiceManager.ReportsBase.Preferences
{
    public enum PreferenceType
    {
        Tree,
        Tables
    }
}
