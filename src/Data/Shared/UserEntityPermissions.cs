/*
 * Lists of business entity ids a user is allowed or denied, with a flag for child inheritance,
 * plus a FluentValidation validator that ties the allowed list to that flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using FluentValidation;

namespace Evvovel.Core.Data.Shared;

[DataContract]
[EvvovelEFDataType]
public class UserEntityPermissions
{
    public UserEntityPermissions()
    {
    }

    [DataMember]
    public bool AllowChildInheritance
    {
        get;
        set;
    }

    [DataMember]
    [EvvovelIdReference(typeof(BusinessEntity), false, AllowDefaultId = false)]
    public List<Guid> AllowedBusinessEntities
    {
        get;
        set;
    }

    [DataMember]
    [EvvovelIdReference(typeof(BusinessEntity), false, AllowDefaultId = false)]
    public List<Guid> DeniedBusinessEntities
    {
        get;
        set;
    }
}

public class UserEntityPermissionsValidator : AbstractValidator<UserEntityPermissions>
{
    public UserEntityPermissionsValidator()
    {
        // Both lists must be non-null whatever the inheritance flag is.
        RuleFor(x => x.AllowedBusinessEntities).NotNull();
        RuleFor(x => x.DeniedBusinessEntities).NotNull();

        RuleFor(x => x.AllowedBusinessEntities).NotNull()
            .When(m => !m.AllowChildInheritance);

        // With inheritance on, the allowed list must be empty, and by the rules above it must
        // still not be null.
        RuleFor(x => x.AllowedBusinessEntities).Empty()
            .When(m => m.AllowChildInheritance);
    }
}
