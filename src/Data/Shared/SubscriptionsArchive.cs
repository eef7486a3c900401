/*
 * Extends a subscription record with a serialized IsDeleted flag for its archived copies.
 */
using FluentValidation;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

[DataContract]
public class SubscriptionsArchive : SubscriptionsRecord, IArchiveDeletedItem
{
    [DataMember]
    public bool IsDeleted { get; set; }
}
