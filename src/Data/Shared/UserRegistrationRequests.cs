/*
 * Defines the invite data: a base type with practice, linked user id, invite type and connection
 * choices. A record type adds the business entity, roles, entity permissions and expiry, and is
 * checked by a FluentValidation validator that also validates the nested permissions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using FluentValidation;
using Newtonsoft.Json;

namespace Evvovel.Core.Data.Shared;

[DataContract]
[EvvovelEFDataType]
public class UserInviteBase : SFUserAndInviteBase
{
    public UserInviteBase()
    {
    }

    [DataMember]
    public string PracticeName
    {
        get;
        set;
    }

    [DataMember]
    [EvvovelIdReference(typeof(SFUser), true)]
    public Guid SFUserId
    {
        get;
        set;
    }

    [DataMember]
    public UserInviteType Type
    {
        get;
        set;
    }

    /// <summary>
    /// Private string named by the EFBackingMember attribute on the connection type list below.
    /// </summary>
    private string _storedSupportedConnectionTypes
    {
        get;
        set;
    }

    [DataMember]
    [EFBackingMember(nameof(_storedSupportedConnectionTypes))]
    public List<Auth0ConnectionType> SupportedConnectionTypes
    {
        get;
        set;
    }

    [DataMember]
    public Auth0ConnectionType SelectedConnectionType
    {
        get;
        set;
    }
}

[Validator(typeof(UserInviteRecordValidator))]
[DataContract]
[EvvovelEFDataType]
public class UserInviteRecord : UserInviteBase
{
    /// <summary>
    /// New records start with empty lists rather than null, so the permission lists meet the
    /// NotNull rules in UserEntityPermissionsValidator. AssignedRoles still fails its NotEmpty rule
    /// until a role is added.
    /// </summary>
    public UserInviteRecord()
    {
        AssignedRoles = [];

        EntityPermissions = new()
        {
            AllowedBusinessEntities = [],
            DeniedBusinessEntities = [],
        };
    }

    [DataMember]
    [EvvovelIdReference(typeof(BusinessEntity), false)]
    public Guid BusinessEntityId
    {
        get;
        set;
    }

    private string _storedAssignedRoles
    {
        get;
        set;
    }

    [DataMember]
    [EFBackingMember(nameof(_storedAssignedRoles))]
    [EvvovelIdReference(typeof(RoleManagementRecord), false)]
    public List<Guid> AssignedRoles
    {
        get;
        set;
    }

    private string _storedEntityPermissions
    {
        get;
        set;
    }

    [DataMember]
    [EFBackingMember(nameof(_storedEntityPermissions))]
    public UserEntityPermissions EntityPermissions
    {
        get;
        set;
    }

    [DataMember]
    public DateTimeOffset InviteExpiration
    {
        get;
        set;
    }
}

public class UserInviteRecordValidator : AbstractValidator<UserInviteRecord>
{
    public UserInviteRecordValidator()
    {
        // NotEmpty fails a list that is null or has zero items. On the Guid id below it fails
        // Guid.Empty.
        RuleFor(x => x.AssignedRoles).NotEmpty();
        RuleFor(x => x.BusinessEntityId).NotEmpty();
        RuleFor(x => x.Email).IsEmailAddress(false);
        RuleFor(x => x.FirstName).HasNoLeadingOrTrailingSpaces(false, "First Name");
        RuleFor(x => x.LastName).HasNoLeadingOrTrailingSpaces(false, "Last Name");
        RuleFor(x => x.LocalizationCode).NotEmpty();
        // On an enum, NotEmpty rejects the enum's default value.
        RuleFor(x => x.Type).NotEmpty();
        RuleFor(x => x.CreatedBy).NotEmpty();

        // The nested rules run only when EntityPermissions is not null.
        RuleFor(x => x.EntityPermissions)
            .SetValidator(new UserEntityPermissionsValidator());
    }
}
