/*
 * Holds one shared string constant, LogName_Main, whose value is Main.
 */
namespace Com.Torsatra.ServiceManager.Assembly
{
    public static class AppConstants
    {
        public const string LogName_Main = "Main";
    }
}
