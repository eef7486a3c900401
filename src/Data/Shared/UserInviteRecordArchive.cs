/*
 * Adds an IsDeleted flag to an invite record so that archived invites can be marked as deleted.
 */
using System.Runtime.Serialization;


namespace Evvovel.Core.Data.Shared;

[DataContract]
public class UserInviteRecordArchive : UserInviteRecord, IArchiveDeletedItem
{
    public UserInviteRecordArchive()
    {
    }

    [DataMember]
    public bool IsDeleted
    {
        get;
        set;
    }
}
