/*
 * Archived business entity that also records whether it was deleted.
 */
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

[DataContract]
public class BusinessEntityArchive : BusinessEntity, IArchiveDeletedItem
{
    [DataMember]
    public bool IsDeleted { get; set; }
}
