/*
 * Adds an IsDeleted flag to a content record for its archived copies.
 */
using FluentValidation;

namespace Evvovel.Core.Data.Shared;

public class SubscriptionContentArchive : SubscriptionContentRecord, IArchiveDeletedItem
{
    public bool IsDeleted { get; set; }
}
