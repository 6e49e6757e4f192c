namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// An object edited in a window, identified by its server id; a new one has none yet.
    /// </summary>
    public abstract class Entity
    {
        protected Entity()
        {
        }

        protected Entity(BLBaseGUID id)
        {
            Id = id;
        }

        public BLBaseGUID Id { get; protected set; }
    }
}
