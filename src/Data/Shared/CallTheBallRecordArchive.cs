/*
 * Archived copy of a CallTheBallRecord that also carries a deletion flag.
 */
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

[DataContract]
public class CallTheBallRecordArchive : CallTheBallRecord, IArchiveDeletedItem
{
    [DataMember]
    public bool IsDeleted { get; set; }
}
