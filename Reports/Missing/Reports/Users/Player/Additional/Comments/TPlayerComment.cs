using System;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// An operator's comment on a player.
    /// </summary>
    public class TPlayerComment : TBaseObject
    {
        public TUser admin;

        public TUser player;

        public string comment;

        public DateTime? date;
    }

    /// <summary>
    /// A new comment (no commentGuid) or a changed one.
    /// </summary>
    public class TSetPlayerCommentArgs
    {
        public TGuid playerGuid;

        public TGuid commentGuid;

        public string commentText;
    }
}
