using System;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// This is a read only projection of Subscriptions Record used for UI purposes
/// </summary>
[DataContract]
[EvvovelEFDataType]
public class SubscriptionView:IGloballyUnique, INamed, IDescribed
{
    /// <summary>
    /// Carries the same id as the subscription it projects, with no configuration data.
    /// </summary>
    [DataMember]
    public Guid Id { get; set; }

    [DataMember]
    public string Name { get; set; }
    [DataMember]
    public string Description { get; set; }
    /// <summary>
    /// Only the module flags are shown, enough to list which modules a subscription has.
    /// </summary>
    [DataMember]
    public bool HasEngagementModule { get; set; }
    [DataMember]
    public bool HasAnalyticsModule { get; set; }
    [DataMember]
    public bool HasTrainingModule { get; set; }
    [DataMember]
    public bool HasCommunityModule { get; set; }
 
}
