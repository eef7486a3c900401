using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Carries the subscriber, the sending number and the journey behind one STOP request.
/// </summary>
[DataContract]
[EvvovelEFDataType]
public class OptOutRequest
{
    /// <summary>
    /// The person requesting the optout
    /// </summary>
    [DataMember]
    public Guid SubscriberId { get; set; }
    /// <summary>
    /// This is the long code or short code of where the STOP request was sent to, i.e. what phone number was it sent from.
    /// Since you can only request an Exact Target optout on your own long code, this info tells you where to request it from.
    /// If this is not passed in it will default to the system default Long Code
    /// </summary>
    [DataMember]
    [EvvovelIdReference(typeof(MessagingNumberRecord), false)] 
    public Guid MessagingNumberId { get; set; }
    [DataMember]
    [EvvovelIdReference(typeof(ChildJourney), false)]
    public Guid ChildJourneyId { get; set; }
    /// <summary>
    /// Links the opt-out back to the journey trace that led to it.
    /// </summary>
    [DataMember]
    public Guid JourneyTraceId { get; set; }
    /// <summary>
    /// If this is true, then when an opt out request is sent to Exact Target, we'll use a different attribute - "requestor type" - and set it to "Employee"
    /// </summary>
    [DataMember]
    public bool IsEmployee { get; set; }
}
