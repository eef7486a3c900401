/*
 * Stores one key/value configuration entry as a serializable table record. Its validator adds no
 * rules, so any Key and Value pass.
 */
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared;

[DataContract]
[Validator(typeof(EnvironmentConfigItemValidator))]
public class EnvironmentConfigItem : TablePrerequisite, IExtensibleDataObject
{
    /// <summary>
    /// Holds data-contract members this type does not declare, so they survive a round trip through
    /// the serializer.
    /// </summary>
    private ExtensionDataObject theData;

    public virtual ExtensionDataObject ExtensionData
    {
        get
        {
            return this.theData;
        }

        set
        {
            this.theData = value;
        }
    }

    [DataMember]
    public string Key { get; set; }

    [DataMember]
    public string Value { get; set; }    
}

public class EnvironmentConfigItemValidator : AbstractValidator<EnvironmentConfigItem>
{
    public EnvironmentConfigItemValidator()
    {
    }
}
