/*
 * Lists the feature and content record ids that a module makes available. The constructor starts
 * both lists empty rather than null, so callers can add ids straight away.
 */
using FluentValidation;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

[DataContract]
[EvvovelEFDataType]
public class  ModuleConfiguration
{
    [DataMember]
    [EvvovelIdReference(typeof(SubscriptionFeatureRecord), false)]
    public List<Guid> FeaturesAvailable { get; set; }
    [DataMember]
    [EvvovelIdReference(typeof(SubscriptionContentRecord), false)]
    public List<Guid> ContentAvailable { get; set; }
    public ModuleConfiguration()
    {
        FeaturesAvailable = new List<Guid> ();
        ContentAvailable = new List<Guid>();
    }


}
