using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Use to maintain an archive of deleted roles
    /// </summary>
    /// <remarks>Use the same table - just put an is deleted on it</remarks>
    [DataContract()]
    public class RoleManagementArchive : RoleManagementRecord, IArchiveDeletedItem
    {
        /// <summary>
        /// Used to determine if an item has been deleted in the user interface, but an archive is maintained anyway for a history
        /// </summary>
        [DataMember]
        public bool IsDeleted { get; set; }

    }
}
