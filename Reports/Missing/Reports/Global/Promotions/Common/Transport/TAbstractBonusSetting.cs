namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// A bonus given by a promotion, a level or a player group action, by its type.
    /// </summary>
    public class TAbstractBonusSetting
    {
        public TGuid type;

        public decimal amount;
    }

    /// <summary>
    /// How many bonuses of one kind a promotion paid out.
    /// </summary>
    public class TPromoBonusCounter
    {
        public string name;

        public long count;
    }
}
