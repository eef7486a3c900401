/*
 * Serializable named configuration record with a value and a type. Its validator requires all
 * three fields and caps the lengths of the name and the value.
 */
using FluentValidation;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

[DataContract]
[Validator(typeof(SFConfigurationRecordValidator))]
[EvvovelEFDataType]
public class SFConfigurationRecord : TablePrerequisite, INamed
{
    /// <summary>
    /// The name
    /// </summary>
    [DataMember]
    public string Name { get; set; }

    /// <summary>
    /// The value
    /// </summary>
    [DataMember]
    public string Value { get; set; }

    /// <summary>
    /// The configuration type
    /// </summary>
    [DataMember]
    public SFConfigurationType Type { get; set; }
}

public class SFConfigurationRecordValidator : AbstractValidator<SFConfigurationRecord>
{
    public SFConfigurationRecordValidator()
    {
        this.RuleFor(x => x.Name).NotEmpty();
        this.RuleFor(x => x.Value).NotEmpty();
        // NotEmpty on an enum rejects its default value, so Type must be set to a non-default
        // member.
        this.RuleFor(x => x.Type).NotEmpty();

        // Length caps are separate rules from the emptiness checks, so a value can fail both at
        // once.
        this.RuleFor(x => x.Name).MaximumLength(32);
        this.RuleFor(x => x.Value).MaximumLength(500);
    }
}
