/*
 * Describes a subscription: its name and description, which modules it includes, and an active
 * flag. It holds one ModuleConfiguration per module, and each of these is persisted through a
 * private string member named by EFBackingMember. The constructor fills in all four configurations
 * and empty text. As a result, a new record passes the configuration rules but fails validation
 * until a name and description are given.
 */
using FluentValidation;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

[DataContract]
[Validator(typeof(SubscriptionsRecordValidator))]
[EvvovelEFDataType]
public class SubscriptionsRecord : TablePrerequisite, INamed, IDescribed
{
    [DataMember]
    public string Name { get; set; }
    [DataMember]
    public string Description { get; set; }
    [DataMember]
    public bool HasEngagementModule { get; set; }
    [DataMember]
    public bool HasAnalyticsModule { get; set; }
    [DataMember]
    public bool HasTrainingModule { get; set; }
    [DataMember]
    public bool HasCommunityModule { get; set; }
    [DataMember]
    public bool IsActive { get; set; }
    /// <summary>
    /// The private string members named by EFBackingMember hold each configuration in persisted
    /// form.
    /// </summary>
    private string _storedTrainingConfiguration { get; set; }

    [DataMember]
    [EFBackingMember("_storedTrainingConfiguration")]
    public ModuleConfiguration TrainingConfiguration { get; set; }
    private string _storedCommunityConfiguration { get; set; }

    [DataMember]
    [EFBackingMember("_storedCommunityConfiguration")]
    public ModuleConfiguration CommunityConfiguration { get; set; }

    private string _storedAnalyticsConfiguration { get; set; }

    [DataMember]
    [EFBackingMember("_storedAnalyticsConfiguration")]
    public ModuleConfiguration AnalyticsConfiguration { get; set; }
    private string _storedEngagementConfiguration { get; set; }

    [DataMember]
    [EFBackingMember("_storedEngagementConfiguration")]
    public ModuleConfiguration EngagementConfiguration { get; set; }
    /// <summary>
    /// Each module starts with an empty configuration whether or not its Has flag is set, so a
    /// configuration is never null on a new record.
    /// </summary>
    public SubscriptionsRecord()
    {
        TrainingConfiguration = new ModuleConfiguration();
        CommunityConfiguration = new ModuleConfiguration();
        AnalyticsConfiguration = new ModuleConfiguration();
        EngagementConfiguration= new ModuleConfiguration();
        Name = string.Empty;
        Description = string.Empty;
    }
}
public class SubscriptionsRecordValidator : AbstractValidator<SubscriptionsRecord>
{
    public SubscriptionsRecordValidator()
    {
        RuleFor(x => x.Name).NotEmpty();
        // MaximumLength alone accepts null, so the NotEmpty rule above is what rejects a missing
        // name, and the same pairing applies to Description.
        RuleFor(x => x.Name).MaximumLength(50);
        RuleFor(x => x.Description).NotEmpty();
        RuleFor(x => x.Description).MaximumLength(500);
        // For an object, NotEmpty only requires it to be non-null; a configuration with empty id
        // lists still passes.
        RuleFor(x => x.TrainingConfiguration).NotEmpty();
        RuleFor(x => x.EngagementConfiguration).NotEmpty();
        RuleFor(x => x.AnalyticsConfiguration).NotEmpty();
        RuleFor(x => x.CommunityConfiguration).NotEmpty();
    }
}
