/*
 * Arguments for publishing avatar packs, with an optional archive date. Ids must not be null.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic;
using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars
{
    public class PublishAvatarPacksArgs
    {
        public PublishAvatarPacksArgs( BLBaseGUID[] ids, bool isArchive, LocalDateTime archiveDate, DateTimeZone timeZone )
        {
            Ids = ids ?? throw new ArgumentNullException( "ids" );

            // When isArchive is false, ArchiveDate and TimeZone stay null and the archiveDate and
            // timeZone arguments are ignored.
            if( !isArchive )
            {
                return;
            }

            ArchiveDate = archiveDate;
            // The time zone is required only in the archive case.
            TimeZone = timeZone ?? throw new ArgumentNullException( "timeZone" );
        }

        public BLBaseGUID[] Ids
        {
            get;
        }

        public LocalDateTime? ArchiveDate
        {
            get;
        }

        public DateTimeZone TimeZone
        {
            get;
        }
    }
}
