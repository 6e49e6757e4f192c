using System;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.LevelsFilter
{
    /// <summary>
    /// Marks a filter property chosen with the players' levels; IncludeEmpty adds "no level".
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class LevelSelectorAttribute : Attribute
    {
        public LevelSelectorAttribute(bool includeEmpty = false)
        {
            IncludeEmpty = includeEmpty;
        }

        public bool IncludeEmpty { get; }
    }
}
