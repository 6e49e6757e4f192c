namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// Id of an object on one server: equal only for the same raw id on the same server.
    /// </summary>
    public class BLGUID : BLBaseGUID
    {
        public BLGUID(BLBaseGUID guid, IServer server)
            : base(guid)
        {
            Server = server;
        }

        public IServer Server { get; }

        public BLBaseGUID GetBase()
        {
            return new BLBaseGUID(Value);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals(((BLGUID)obj).Server, Server);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
