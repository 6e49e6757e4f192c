/*
 * Holds one comp-points level for editing: a fixed id, flags and priority, the requirements being
 * edited beside a copy taken at construction, expirations, benefits, replaceable names, and
 * settable icon and image files. IsChanged compares the two requirement sets to tell whether
 * obtain points, maintain points or the period were changed.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels
{
    /// <summary>
    /// One comp-points level as the levels window edits it.
    /// </summary>
    public class CompPointsLevel
    {
        public CompPointsLevel(BLBaseGUID id, bool isDefault, bool manual, int priority,
            BLCompPointsLevelRequirements requirements, BLCompPointsLevelExpirations expirations,
            BLCompPointsLevelBenefits benefits, IReadOnlyList<CompPointsLevelName> names)
        {
            Id = id;
            IsDefault = isDefault;
            Manual = manual;
            Priority = priority;
            Requirements = requirements;
            // Taken once from the requirements passed in; null requirements leave this null as
            // well.
            DefaultRequirements = requirements?.Copy();
            Expirations = expirations;
            Benefits = benefits;
            CompPointsLevelNames = names;
        }

        public BLBaseGUID Id { get; }

        public bool IsDefault { get; }

        public bool Manual { get; }

        public int Priority { get; }

        public BLCompPointsLevelRequirements Requirements { get; }

        /// <summary>
        /// The requirements as loaded.
        /// </summary>
        public BLCompPointsLevelRequirements DefaultRequirements { get; }

        /// <summary>
        /// A regular level is neither the default level nor a manual one.
        /// </summary>
        public bool IsRegular => !IsDefault && !Manual;

        public BLCompPointsLevelExpirations Expirations { get; }

        public BLCompPointsLevelBenefits Benefits { get; }

        public IReadOnlyList<CompPointsLevelName> CompPointsLevelNames { get; private set; }

        public FileStorageItem IconItem { get; set; }

        public FileStorageItem ImageItem { get; set; }

        /// <summary>
        /// Whether the requirements differ from those loaded.
        /// </summary>
        public bool IsChanged()
        {
            // Null requirements count as unchanged. Otherwise the point values are compared with
            // Equals and the period with inequality, so a difference in any one of the three
            // counts as a change.
            return Requirements != null && (!Requirements.ObtainCompPoints.Equals(DefaultRequirements.ObtainCompPoints)
                || !Requirements.MaintainCompPoints.Equals(DefaultRequirements.MaintainCompPoints) || Requirements.Period != DefaultRequirements.Period);
        }

        public void SetLevelNames(IReadOnlyList<CompPointsLevelName> names)
        {
            // Replaces the whole list; with a private setter, this is the only way to change the
            // names after construction.
            CompPointsLevelNames = names;
        }
    }
}
