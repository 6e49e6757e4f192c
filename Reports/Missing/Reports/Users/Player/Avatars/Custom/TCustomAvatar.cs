namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// A player's avatar and its approval status.
    /// </summary>
    public class TCustomAvatar : TBaseObject
    {
        public TUser player;

        public bool custom;

        public TGuid status;
    }
}
