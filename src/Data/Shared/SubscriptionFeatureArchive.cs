/*
 * Extends a feature record with a serialized IsDeleted flag for its archived copies.
 */
using FluentValidation;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

[DataContract]
public class SubscriptionFeatureArchive : SubscriptionFeatureRecord, IArchiveDeletedItem
{
    [DataMember]
    public bool IsDeleted { get; set; }
}
