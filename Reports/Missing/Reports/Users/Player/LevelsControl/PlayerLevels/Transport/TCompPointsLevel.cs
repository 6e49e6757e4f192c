namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// A comp-points level: names and descriptions by language, icon and image, and the rules of
    /// reaching, keeping and enjoying it.
    /// </summary>
    public class TCompPointsLevel : TBaseObject
    {
        public bool @default;

        public bool manual;

        public int priority;

        public TLocalizedString[] name;

        public TLocalizedString[] description;

        public TFileStorageItem icon;

        public TFileStorageItem image;

        public TCompPointsLevelRequirements requirements;

        public TCompPointsLevelExpirations expirations;

        public TCompPointsLevelBenefits benefits;
    }

    public class TCompPointsLevelRequirements
    {
        public TMoney obtainCompPoints;

        public TMoney maintainCompPoints;

        public TGuid period;
    }

    public class TCompPointsLevelExpirations
    {
        public TGuid type;

        public TGuid period;

        public int periodsNumber;
    }

    public class TCompPointsLevelBenefits
    {
        public double? compPointsMultiplier;

        public TAbstractBonusSetting[] bonusesSettings;
    }
}
