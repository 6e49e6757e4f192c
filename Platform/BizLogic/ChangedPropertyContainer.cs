using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// Notification that some properties of the object with this Guid changed; Data maps property
    /// names to their new values.
    /// </summary>
    public class ChangedPropertyContainer : BLBase
    {
        public ChangedPropertyContainer(BLGUID guid, IReadOnlyDictionary<string, object> data)
        {
            Guid = guid;
            Server = guid.Server;
            StatusState = ObjectStatus.Changed;
            Data = data;
        }

        public IReadOnlyDictionary<string, object> Data { get; }
    }
}
