using System;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TAvatarContent
    {
        public TGuid guid;

        public TFileStorageItem image;
    }

    /// <summary>
    /// A pack as edited: its dates are local times of its time zone; the server keeps its status.
    /// </summary>
    public class TAvatarsPack : TBaseObject
    {
        public string name;

        public TGuid status;

        public DateTime? publishDate;

        public DateTime? archiveDate;

        public TTimeZone timezone;

        public TAvatarContent[] avatars;
    }

    /// <summary>
    /// A row of the packs list: the actual dates and the planned ones, in UTC.
    /// </summary>
    public class TAvatarsPackListItem : TBaseObject
    {
        public string name;

        public TGuid status;

        public int total;

        public TAvatarContent[] avatars;

        public DateTime? publishDate;

        public DateTime? plannedPublishDate;

        public DateTime? archiveDate;

        public DateTime? plannedArchiveDate;

        public DateTime? lastEdited;

        public TAvatarsPackEditor lastEditor;

        public bool system;

        public TTimeZone timezone;
    }

    public class TAvatarsPackEditor
    {
        public string name;
    }

    public class TAvatarsPackListFilter : TBaseFilter
    {
        public string name;

        public TGuid[] statuses;
    }

    public class TPublishAvatarsPacksArgs
    {
        public TGuid[] guids;

        public DateTime? archiveDate;

        public TTimeZone timezone;
    }

    public class TPredefinedAvatarsSettingsPack : TBaseObject
    {
        public string name;

        public TGuid status;

        public int total;

        public TAvatarContent[] avatars;
    }

    public class TSetPredefinedAvatarsSettingsArgs
    {
        public TGuid[] packIds;
    }

    public class TAvatarUsageStats
    {
        public TGuid avatarId;

        public TGuid avatarType;

        public string pack;

        public TFileStorageItem image;

        public int setByPlayer;

        public int setBySystem;

        public int setByAdministrator;
    }

    /// <summary>
    /// A time zone by its tz database id.
    /// </summary>
    public class TTimeZone
    {
        public string id;
    }
}
