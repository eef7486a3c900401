/*
 * Describes subscription content by name, description, module and active flag. It can point to a
 * parent content record, and it lists the ids of the roles it requires. That role list is
 * persisted through a private string member named by EFBackingMember.
 */
using FluentValidation;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

[DataContract]
[Validator(typeof(SubscriptionContentRecordValidator))]
[EvvovelEFDataType]
public class SubscriptionContentRecord : TablePrerequisite, INamed, IDescribed
{
    [DataMember]
    [EvvovelIdReference(typeof(SubscriptionContentRecord), true)]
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
    /// <summary>
    /// No constructor sets this list, so a new instance holds null here until it is assigned,
    /// unlike SubscriptionFeatureRecord, which starts its list empty.
    /// </summary>
    [DataMember]
    [EFBackingMember("_storedRolesRequired")]
    [EvvovelIdReference(typeof(RoleManagementRecord), false)]
    public List<Guid> RolesRequired { get; set; }

   

}
public class SubscriptionContentRecordValidator : AbstractValidator<SubscriptionContentRecord>
{
    public SubscriptionContentRecordValidator()
    {
        // NotEmpty on the enum rejects its default value, so the module must be set to a non-zero
        // member.
        RuleFor(x => x.Module).NotEmpty();
        RuleFor(x => x.Name).NotEmpty();
        RuleFor(x => x.Description).NotEmpty();
    }
}
