using System.Drawing;

namespace Com.Torsatra.ServiceManager.UIComponents
{
    /// <summary>
    /// Colours the grids give rows by their state: gray for what is disabled or past.
    /// </summary>
    public static class UserColors
    {
        public static readonly Color GrayColor = Color.Gray;
    }
}
