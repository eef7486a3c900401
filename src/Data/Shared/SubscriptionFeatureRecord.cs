/*
 * Describes a subscription feature by name, description, module and active flag. It can point to a
 * parent feature, and it lists the required role ids. The role list is persisted through the
 * private string member named by EFBackingMember, and the validator requires a non-default module,
 * a name and a description.
 */
using FluentValidation;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

[Validator(typeof(SubscriptionFeatureRecordValidator))]
[DataContract]
[EvvovelEFDataType]
public class SubscriptionFeatureRecord : TablePrerequisite, INamed, IDescribed
{
    [DataMember]
    [EvvovelIdReference(typeof(SubscriptionFeatureRecord), true)]
    public Guid Parent { get; set; }
    [DataMember]
    public string Name { get; set; }
    [DataMember]
    public string Description { get; set; }
    [DataMember]
    public SubscriptionModules Module { get; set; }
    [DataMember]
    public bool IsActive { get; set; }
    private string _storedRolesRequired { get; set; }
    [DataMember]
    [EFBackingMember("_storedRolesRequired")]
    [EvvovelIdReference(typeof(RoleManagementRecord), false)]
    public List<Guid> RolesRequired { get; set; }

    public SubscriptionFeatureRecord()
    {
        // Starts the role list empty, so a new feature requires no roles and the list is never
        // null.
        RolesRequired= new List<Guid>(); 
    }
}
public class SubscriptionFeatureRecordValidator : AbstractValidator<SubscriptionFeatureRecord>
{
    public SubscriptionFeatureRecordValidator()
    {
        // A module left at the enum's default value fails this rule.
        RuleFor(x => x.Module).NotEmpty() ;
        RuleFor(x => x.Name).NotEmpty();
        RuleFor(x => x.Description).NotEmpty();
    }
}
