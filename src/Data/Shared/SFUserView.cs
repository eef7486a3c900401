/*
 * Data contract that gathers a user's or pending invite's details, roles, entity access and
 * subscription into one view. Several members are computed rather than stored. The invite,
 * connection type and entity permissions come from User when it is set and fall back to a matching
 * invite otherwise. The four role flags test UserRoles against fixed role ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Evvovel.Core.Globals.Constants;

namespace Evvovel.Core.Data.Shared;

[DataContract]
[EvvovelEFDataType]
public class SFUserView
{
    public SFUserView()
    {
    }

    [DataMember]
    public SFUserAndInviteBase BaseInfo
    {
        get;
        set;
    }

    [DataMember]
    public SFUser User
    {
        get;
        set;
    }

    [DataMember]
    public bool IsUserModifiableInKrates
    {
        get;
        set;
    }

    [DataMember]
    public List<UserInviteRecord> UserInvites
    {
        get;
        set;
    }

    /// <summary>
    /// This will be DateTime.MinValue if the user has never logged in
    /// </summary>
    [DataMember]
    public DateTimeOffset LastLogin
    {
        get;
        set;
    }

    [DataMember]
    public BusinessEntityDashboardView AccountEntity
    {
        get;
        set;
    }

    /// <summary>
    /// This will be null if the subscription service is unavailable
    /// </summary>
    [DataMember]
    public SubscriptionView SubscriptionInfo
    {
        get;
        set;
    }

    /// <summary>
    /// These are all of the business entities that are accessible (has access to edit, NOT just view) to the user.
    /// </summary>
    [DataMember]
    public List<BusinessEntityDashboardView> AccessibleEntities
    {
        get;
        set;
    }

    [DataMember]
    public List<UserRoleClaim> UserRoles
    {
        get;
        set;
    } = [];

    /// <summary>
    /// Takes the first Invite-type record, and only when there is none the first
    /// TelvirixUserMigration record. It is null when UserInvites is null or holds neither type.
    /// </summary>
    [DataMember]
    public UserInviteRecord NewUserInvite =>
                UserInvites?.FirstOrDefault(m => m.Type == UserInviteType.Invite) ??
                UserInvites?.FirstOrDefault(m => m.Type == UserInviteType.TelvirixUserMigration);

    /// <summary>
    /// Order of choice: the user's own connection type, then the type selected on the invite, then
    /// Unknown when there is neither.
    /// </summary>
    [DataMember]
    public Auth0ConnectionType ConnectionType =>
        User != null
            ? User.ConnectionType
            : NewUserInvite?.SelectedConnectionType ?? Auth0ConnectionType.Unknown;

    [DataMember]
    public UserEntityPermissions EntityPermissions
    {
        get
        {
            // When a user is present its permissions are returned even if they are null; the
            // invite is not consulted then.
            if (User != null)
                return User.EntityPermissions;

            return NewUserInvite?.EntityPermissions;
        }
    }

    /// <summary>
    /// A null UserRoles gives false, because comparing the null result with true yields false.
    /// </summary>
    [DataMember]
    public bool IsAccountOwner => UserRoles?.Any(m => m.Id == CommonRoleIds.UserTypeAccountOwner) == true;

    [DataMember]
    public bool IsAccountAdmin => UserRoles?.Any(m => m.Id == CommonRoleIds.UserTypeAccountAdmin) == true;

    [DataMember]
    public bool IsPracticeAdmin => UserRoles?.Any(m => m.Id == CommonRoleIds.UserTypePracticeAdmin) == true;

    [DataMember]
    public bool IsTeamMember => UserRoles?.Any(m => m.Id == CommonRoleIds.UserTypeTeamMember) == true;
}
