/*
 * Holds an avatar image together with the way it is identified: either an existing Guid or a file
 * name. Both constructors reject a null image. The Guid constructor rejects a null id, and the
 * file-name constructor rejects a null or empty name.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars
{
    public class AvatarContent : Entity
    {
        public AvatarContent( BLBaseGUID id, FileStorageItem image )
            : base( id )
        {
            // This check runs after base(id) has already received the id.
            if( id == null )
            {
                throw new ArgumentNullException();
            }

            Image = image ?? throw new ArgumentNullException();
        }

        /// <summary>
        /// This constructor calls the parameterless base, so the entity id is left unset; FileName
        /// is set only here.
        /// </summary>
        public AvatarContent( string fileName, FileStorageItem image )
        {
            if( string.IsNullOrEmpty( fileName ) )
            {
                throw new ArgumentException();
            }

            FileName = fileName;
            Image = image ?? throw new ArgumentNullException();
        }

        public string FileName
        {
            get;
        }

        public FileStorageItem Image
        {
            get;
        }
    }
}
